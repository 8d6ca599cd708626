/*
 * Wraps a FairyGUI component that nests a UI_Z_Slimes as child 0 and binds m_Show and m_Idle as
 * transitions 0 and 1. CreateInstance builds it from the package, and ConstructFromXML assigns the
 * fields by index, so they stay null until that build runs.
 */
namespace PelreroBattleUI
{
    public class UI_Slime_Boss : FairyGUI.GComponent
    {
        public global::PelreroBattleUI.UI_Z_Slimes m_n8;
        public FairyGUI.Transition m_Show;
        public FairyGUI.Transition m_Idle;
        public const string URL = "ui://rkteh6xhle4089";
        public static UI_Slime_Boss CreateInstance()
        {
            return (UI_Slime_Boss)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "Slime_Boss");
        }
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_n8 = (global::PelreroBattleUI.UI_Z_Slimes)(this.GetChildAt(0));
            m_Show = this.GetTransitionAt(0);
            m_Idle = this.GetTransitionAt(1);
        }
    }
}
