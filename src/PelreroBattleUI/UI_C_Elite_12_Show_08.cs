/*
 * Wraps a one-image FairyGUI component with Idle and Start transitions. Unlike the two Show
 * components above, it has no Show transition.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_12_Show_08 : GComponent
    {
        public GImage m_n100;
        public Transition m_Idle;
        public Transition m_Start;

        public const string URL = "ui://rkteh6xhnhw2b2fh";

        public static UI_C_Elite_12_Show_08 CreateInstance()
        {
            return (UI_C_Elite_12_Show_08)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_12_Show_08");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n100 = (GImage)GetChildAt(0);
            // Transition indices are counted apart from child indices, so Idle is transition 0
            // even though the image is also child 0.
            m_Idle = GetTransitionAt(0);
            m_Start = GetTransitionAt(1);
        }
    }
}
