/*
 * Binds the four images and the Show and Idle transitions of the component that
 * UI_C_Elite_14_Show_Hand_L keeps as child 0 in m_n14.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_14_Show_Hand_L0 : GComponent
    {
        public GImage m_n9;
        public GImage m_n11;
        public GImage m_n12;
        public GImage m_n13;
        public Transition m_Show;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhgzh8b1x7";

        public static UI_C_Elite_14_Show_Hand_L0 CreateInstance()
        {
            return (UI_C_Elite_14_Show_Hand_L0)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_14_Show_Hand_L0");
        }

        /// <summary>
        /// FairyGUI calls this override while building the object. The base call builds the
        /// children first, then images 0 to 3 and transitions 0 and 1 are bound in stored order.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n9 = (GImage)GetChildAt(0);
            m_n11 = (GImage)GetChildAt(1);
            m_n12 = (GImage)GetChildAt(2);
            m_n13 = (GImage)GetChildAt(3);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
