/*
 * Outermost of three nested wrappers. Its only bound child is a UI_C_Boss_21_Head_01, which in
 * turn holds a UI_C_Boss_21_Head_02, and each level binds its own Idle and Idle_Start transitions.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Boss_21_Head_00 : GComponent
    {
        public UI_C_Boss_21_Head_01 m_Head;
        public Transition m_Idle;
        public Transition m_Idle_Start;
        public const string URL = "ui://rkteh6xhtsgjb1zx";

        public static UI_C_Boss_21_Head_00 CreateInstance()
        {
            return (UI_C_Boss_21_Head_00)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_21_Head_00");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Head = (UI_C_Boss_21_Head_01)GetChildAt(0);
            m_Idle = GetTransitionAt(0);
            // Idle_Start is read from index 1, after Idle at 0, so swapping them in the package
            // swaps these fields.
            m_Idle_Start = GetTransitionAt(1);
        }
    }
}
