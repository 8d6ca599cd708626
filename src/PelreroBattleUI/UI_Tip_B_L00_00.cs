/*
 * Wraps a FairyGUI component that holds a UI_Tip_B_L00_01 as its first child, bound as m_Tip0_L00,
 * along with one m_Idle transition. CreateInstance builds it from the package, and
 * ConstructFromXML assigns both fields by index.
 */
namespace PelreroBattleUI
{
    public class UI_Tip_B_L00_00 : FairyGUI.GComponent
    {
        public global::PelreroBattleUI.UI_Tip_B_L00_01 m_Tip0_L00;
        public FairyGUI.Transition m_Idle;
        public const string URL = "ui://rkteh6xheywpb20i";
        public static UI_Tip_B_L00_00 CreateInstance()
        {
            return (UI_Tip_B_L00_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "Tip_B_L00_00");
        }
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_Tip0_L00 = (global::PelreroBattleUI.UI_Tip_B_L00_01)(this.GetChildAt(0));
            m_Idle = this.GetTransitionAt(0);
        }
    }
}
