/*
 * Binds a two-image component with transitions Move_1 and Move; one instance is the bottom child
 * of UI_C_Elite_04_Show_Boss_0.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_04_Show_Linght2 : GComponent
    {
        public GImage m_n6;
        public GImage m_n5;
        public Transition m_Move_1;
        public Transition m_Move;
        public const string URL = "ui://rkteh6xhdfehdo";

        public static UI_C_Elite_04_Show_Linght2 CreateInstance()
        {
            return (UI_C_Elite_04_Show_Linght2)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_04_Show_Linght2");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n6 = (GImage)GetChildAt(0);
            m_n5 = (GImage)GetChildAt(1);
            // Move_1 is transition 0 and Move is transition 1, so the suffix does not give the
            // index.
            m_Move_1 = GetTransitionAt(0);
            m_Move = GetTransitionAt(1);
        }
    }
}
