/*
 * Sub-part of the HP component holding five images, one text field, and Show and Idle transitions.
 * Its fields are filled by index after the base constructor has built the children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_05_HP_00:GComponent
    {
        public GImage m_n37;
        public GImage m_n30;
        public GImage m_n27;
        public GImage m_n29;
        public GImage m_n35;
        public GTextField m_T_JiShuqi;
        public Transition m_Show;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhkvzgb2an";

        public static UI_C_Elite_05_HP_00 CreateInstance()
        {
            return (UI_C_Elite_05_HP_00)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_05_HP_00");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n37 = (GImage)GetChildAt(0);
            m_n30 = (GImage)GetChildAt(1);
            m_n27 = (GImage)GetChildAt(2);
            m_n29 = (GImage)GetChildAt(3);
            m_n35 = (GImage)GetChildAt(4);
            // Slot 5 is the one text child bound here; it is cast to GTextField, so the package
            // must keep a text object at that position.
            m_T_JiShuqi = (GTextField)GetChildAt(5);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
