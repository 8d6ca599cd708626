/*
 * Exposes a FairyGUI component's two images and its Show, Idle and Start transitions as fields, so
 * callers reach them without looking them up by name.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_12_Show_07 : GComponent
    {
        public GImage m_n99;
        public GImage m_n102;
        public Transition m_Show;
        public Transition m_Idle;
        public Transition m_Start;

        public const string URL = "ui://rkteh6xhixq0b2ev";

        public static UI_C_Elite_12_Show_07 CreateInstance()
        {
            return (UI_C_Elite_12_Show_07)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_12_Show_07");
        }

        public override void ConstructFromXML(XML xml)
        {
            // This call must run first, because the base class builds the children and transitions
            // that the index lookups below read.
            base.ConstructFromXML(xml);

            m_n99 = (GImage)GetChildAt(0);
            m_n102 = (GImage)GetChildAt(1);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
            m_Start = GetTransitionAt(2);
        }
    }
}
