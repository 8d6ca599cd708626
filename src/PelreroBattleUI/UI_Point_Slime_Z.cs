/*
 * Wraps a FairyGUI component built from two nested parts: a UI_Point_Slime_Z_Body_00 at child 0
 * and a UI_Point_Slime_Z_Face at child 1. It also binds the transitions m_Show and m_Idle.
 * CreateInstance builds it from the package, and ConstructFromXML fills the fields by index, so
 * the casts need the package children in that order.
 */
namespace PelreroBattleUI
{
    public class UI_Point_Slime_Z : FairyGUI.GComponent
    {
        public global::PelreroBattleUI.UI_Point_Slime_Z_Body_00 m_n5;
        public global::PelreroBattleUI.UI_Point_Slime_Z_Face m_n6;
        public FairyGUI.Transition m_Show;
        public FairyGUI.Transition m_Idle;
        public const string URL = "ui://rkteh6xhle408d";
        public static UI_Point_Slime_Z CreateInstance()
        {
            return (UI_Point_Slime_Z)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "Point_Slime_Z");
        }
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_n5 = (global::PelreroBattleUI.UI_Point_Slime_Z_Body_00)(this.GetChildAt(0));
            m_n6 = (global::PelreroBattleUI.UI_Point_Slime_Z_Face)(this.GetChildAt(1));
            m_Show = this.GetTransitionAt(0);
            m_Idle = this.GetTransitionAt(1);
        }
    }
}
