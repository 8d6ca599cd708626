/*
 * Wraps a FairyGUI component with one image child and two transitions, m_Show then m_Idle.
 * CreateInstance builds it from the package, and ConstructFromXML binds each field by index, so
 * the fields are null until that build runs.
 */
namespace PelreroBattleUI
{
    public class UI_Point_Slime_Z_Body_00 : FairyGUI.GComponent
    {
        public FairyGUI.GImage m_n5;
        public FairyGUI.Transition m_Show;
        public FairyGUI.Transition m_Idle;
        public const string URL = "ui://rkteh6xhe3wvb2kc";
        public static UI_Point_Slime_Z_Body_00 CreateInstance()
        {
            return (UI_Point_Slime_Z_Body_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "Point_Slime_Z_Body_00");
        }
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_n5 = (FairyGUI.GImage)(this.GetChildAt(0));
            m_Show = this.GetTransitionAt(0);
            m_Idle = this.GetTransitionAt(1);
        }
    }
}
