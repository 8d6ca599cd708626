/*
 * Binds a Show_Boss component whose first child is a UI_C_Elite_04_Show_Linght2 with its own two
 * transitions, followed by four images and one transition spelled Linght.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_04_Show_Boss_0 : GComponent
    {
        public UI_C_Elite_04_Show_Linght2 m_n3;
        public GImage m_n0;
        public GImage m_n1;
        public GImage m_n2;
        public GImage m_n4;
        public Transition m_Linght;
        public const string URL = "ui://rkteh6xhdfehdp";

        public static UI_C_Elite_04_Show_Boss_0 CreateInstance()
        {
            return (UI_C_Elite_04_Show_Boss_0)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_04_Show_Boss_0");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // As child 0, the Linght2 instance is drawn beneath the four images. Its Move and
            // Move_1 transitions stay on that instance, apart from m_Linght here.
            m_n3 = (UI_C_Elite_04_Show_Linght2)GetChildAt(0);
            m_n0 = (GImage)GetChildAt(1);
            m_n1 = (GImage)GetChildAt(2);
            m_n2 = (GImage)GetChildAt(3);
            m_n4 = (GImage)GetChildAt(4);
            m_Linght = GetTransitionAt(0);
        }
    }
}
