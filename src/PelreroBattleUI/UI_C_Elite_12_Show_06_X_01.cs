/*
 * Binds a FairyGUI component's three images and its Show, Idle and Start transitions to typed
 * fields. ConstructFromXML fills them after the base class has built the display list.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_12_Show_06_X_01 : GComponent
    {
        public GImage m_n95;
        public GImage m_n97;
        public GImage m_n103;
        public Transition m_Show;
        public Transition m_Idle;
        public Transition m_Start;

        public const string URL = "ui://rkteh6xhixq0b2et";

        public static UI_C_Elite_12_Show_06_X_01 CreateInstance()
        {
            // The cast succeeds only if the package builds this class for the item. A different
            // GComponent type there makes it throw InvalidCastException.
            return (UI_C_Elite_12_Show_06_X_01)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_12_Show_06_X_01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n95 = (GImage)GetChildAt(0);
            m_n97 = (GImage)GetChildAt(1);
            m_n103 = (GImage)GetChildAt(2);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
            m_Start = GetTransitionAt(2);
        }
    }
}
