/*
 * Wraps a FairyGUI component with one image child and two transitions, m_Show at index 0 and
 * m_Idle at index 1. CreateInstance builds it from the package, and ConstructFromXML binds each
 * field by index during that build.
 */
namespace PelreroBattleUI
{
    public class UI_Point_Slime_Z_Face : FairyGUI.GComponent
    {
        public FairyGUI.GImage m_n7;
        public FairyGUI.Transition m_Show;
        public FairyGUI.Transition m_Idle;
        public const string URL = "ui://rkteh6xhs3gxb2ag";
        public static UI_Point_Slime_Z_Face CreateInstance()
        {
            return (UI_Point_Slime_Z_Face)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "Point_Slime_Z_Face");
        }
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_n7 = (FairyGUI.GImage)(this.GetChildAt(0));
            m_Show = this.GetTransitionAt(0);
            m_Idle = this.GetTransitionAt(1);
        }
    }
}
