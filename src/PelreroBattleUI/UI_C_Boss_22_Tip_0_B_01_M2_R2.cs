/*
 * Binds a component with two images and one idle transition. Each field is read by index after the
 * base construction.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_22_Tip_0_B_01_M2_R2 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n27;
		public FairyGUI.GImage m_n32;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xheywpb21g";

		public static UI_C_Boss_22_Tip_0_B_01_M2_R2 CreateInstance()
		{
			return (UI_C_Boss_22_Tip_0_B_01_M2_R2)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_Tip_0_B_01_M2_R2");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The first image goes to m_n27 and the second to m_n32, matching their display order
			// in the component.
			m_n27 = (FairyGUI.GImage)GetChildAt(0);
			m_n32 = (FairyGUI.GImage)GetChildAt(1);
			m_Idle = GetTransitionAt(0);
		}
	}
}
