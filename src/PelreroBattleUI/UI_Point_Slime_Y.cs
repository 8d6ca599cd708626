/*
 * Wraps a FairyGUI component that nests a UI_Point_Slime_Z as its first child and binds two
 * transitions, m_Show at index 0 and m_Idle at index 1. CreateInstance builds it from the package,
 * and ConstructFromXML fills the fields by index during that build.
 */
namespace PelreroBattleUI
{
    public class UI_Point_Slime_Y : FairyGUI.GComponent
    {
        public global::PelreroBattleUI.UI_Point_Slime_Z m_n5;
        public FairyGUI.Transition m_Show;
        public FairyGUI.Transition m_Idle;
        public const string URL = "ui://rkteh6xhs3gxb2af";
        public static UI_Point_Slime_Y CreateInstance()
        {
            return (UI_Point_Slime_Y)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "Point_Slime_Y");
        }
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_n5 = (global::PelreroBattleUI.UI_Point_Slime_Z)(this.GetChildAt(0));
            m_Show = this.GetTransitionAt(0);
            m_Idle = this.GetTransitionAt(1);
        }
    }
}
