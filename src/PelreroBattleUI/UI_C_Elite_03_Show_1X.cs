/*
 * Second level of the Show chain: holds one UI_C_Elite_03_Show_2R as child 0 plus its own Show and
 * Idle transitions, and is reached from UI_C_Elite_03_Show_0Y through its m_n24 field.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_03_Show_1X : GComponent
    {
        public UI_C_Elite_03_Show_2R m_n24;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhfzozb2cu";

        public static UI_C_Elite_03_Show_1X CreateInstance()
        {
            return (UI_C_Elite_03_Show_1X)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_Show_1X");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Throws InvalidCastException if child 0 is no longer a UI_C_Elite_03_Show_2R.
            m_n24 = (UI_C_Elite_03_Show_2R)GetChildAt(0);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
