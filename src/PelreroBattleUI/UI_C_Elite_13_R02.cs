/*
 * Binds the two images and the single Show transition of the component that UI_C_Elite_13_R keeps
 * as child 1. It has no Idle transition.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_13_R02 : GComponent
    {
        public GImage m_n13;
        public GImage m_n14;
        public Transition m_Show;

        public const string URL = "ui://rkteh6xhixq0b2em";

        public static UI_C_Elite_13_R02 CreateInstance()
        {
            return (UI_C_Elite_13_R02)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_13_R02");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n13 = (GImage)GetChildAt(0);
            m_n14 = (GImage)GetChildAt(1);
            // With one transition, index 0 is the only valid one. A timeline inserted ahead of it
            // in the package would take this slot.
            m_Show = GetTransitionAt(0);
        }
    }
}
