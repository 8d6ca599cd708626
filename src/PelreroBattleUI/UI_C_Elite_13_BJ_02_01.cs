/*
 * Binds the two images and the Show and Idle transitions of the component that UI_C_Elite_13_BJ
 * keeps as child 6 in m_n37.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_13_BJ_02_01 : GComponent
    {
        public GImage m_n37;
        public GImage m_n38;
        public Transition m_Show;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhp829b2fu";

        public static UI_C_Elite_13_BJ_02_01 CreateInstance()
        {
            // Looks the item up by package name and component name rather than by URL. A null
            // result from CreateObject passes through the cast as null.
            return (UI_C_Elite_13_BJ_02_01)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_13_BJ_02_01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n37 = (GImage)GetChildAt(0);
            m_n38 = (GImage)GetChildAt(1);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
