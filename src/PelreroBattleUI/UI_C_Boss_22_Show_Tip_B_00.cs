/*
 * Binds a component made of one nested wrapper, two further child components and one idle
 * transition. All are looked up by index during ConstructFromXML.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_22_Show_Tip_B_00 : FairyGUI.GComponent
	{
		public UI_C_Boss_22_Show_Tip_B_01 m_Tip0_R00;
		public UI_Tip_B_M01 m_Tip0_M01;
		public UI_Tip_B_M00 m_Tip0_M00;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xheywpb1zz";

		public static UI_C_Boss_22_Show_Tip_B_00 CreateInstance()
		{
			return (UI_C_Boss_22_Show_Tip_B_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_Show_Tip_B_00");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The R00 field here holds a different type from the R00 field inside its child. Each
			// is bound to index 0 of its own component.
			m_Tip0_R00 = (UI_C_Boss_22_Show_Tip_B_01)GetChildAt(0);
			m_Tip0_M01 = (UI_Tip_B_M01)GetChildAt(1);
			m_Tip0_M00 = (UI_Tip_B_M00)GetChildAt(2);
			m_Idle = GetTransitionAt(0);
		}
	}
}
