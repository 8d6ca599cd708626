/*
 * Wraps a FairyGUI component with two image children, m_Tip0_L00 and m_Tip1_L00, and one m_Idle
 * transition. CreateInstance builds it from the package, and ConstructFromXML binds each field by
 * index, so swapping the two images in the package swaps the fields.
 */
namespace PelreroBattleUI
{
    public class UI_Tip_B_L00_01 : FairyGUI.GComponent
    {
        public FairyGUI.GImage m_Tip0_L00;
        public FairyGUI.GImage m_Tip1_L00;
        public FairyGUI.Transition m_Idle;
        public const string URL = "ui://rkteh6xheywpb206";
        public static UI_Tip_B_L00_01 CreateInstance()
        {
            return (UI_Tip_B_L00_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "Tip_B_L00_01");
        }
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_Tip0_L00 = (FairyGUI.GImage)(this.GetChildAt(0));
            m_Tip1_L00 = (FairyGUI.GImage)(this.GetChildAt(1));
            m_Idle = this.GetTransitionAt(0);
        }
    }
}
