/*
 * Binds the three images and the Show and Idle transitions of the component that UI_C_Elite_13_L
 * keeps at child 0 in m_n34.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_13_L02 : GComponent
    {
        public GImage m_n34;
        public GImage m_n35;
        public GImage m_n36;
        public Transition m_Show;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhixq0b2ek";

        public static UI_C_Elite_13_L02 CreateInstance()
        {
            return (UI_C_Elite_13_L02)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_13_L02");
        }

        /// <summary>
        /// FairyGUI calls this while building the object, so the fields stay null until
        /// CreateInstance, or the parent's construction, returns.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n34 = (GImage)GetChildAt(0);
            m_n35 = (GImage)GetChildAt(1);
            m_n36 = (GImage)GetChildAt(2);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
