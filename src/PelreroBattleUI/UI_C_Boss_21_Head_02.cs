/*
 * Innermost head level. It binds two images, m_Head and m_n63, at slots 0 and 1, plus the Idle and
 * Idle_Start transitions, and has no nested components of its own.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Boss_21_Head_02 : GComponent
    {
        /// <summary>
        /// Shares the name m_Head with the outer levels, but here it is a GImage rather than a
        /// component.
        /// </summary>
        public GImage m_Head;
        public GImage m_n63;
        public Transition m_Idle;
        public Transition m_Idle_Start;
        public const string URL = "ui://rkteh6xhv0t6b1z6";

        public static UI_C_Boss_21_Head_02 CreateInstance()
        {
            return (UI_C_Boss_21_Head_02)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_21_Head_02");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Head = (GImage)GetChildAt(0);
            m_n63 = (GImage)GetChildAt(1);
            m_Idle = GetTransitionAt(0);
            m_Idle_Start = GetTransitionAt(1);
        }
    }
}
