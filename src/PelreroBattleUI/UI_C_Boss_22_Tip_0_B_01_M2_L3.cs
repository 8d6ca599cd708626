/*
 * Binds a component with two images and one idle transition. All three are bound by index once the
 * base has built the children.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_22_Tip_0_B_01_M2_L3 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n24;
		public FairyGUI.GImage m_n30;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xheywpb21c";

		public static UI_C_Boss_22_Tip_0_B_01_M2_L3 CreateInstance()
		{
			return (UI_C_Boss_22_Tip_0_B_01_M2_L3)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_Tip_0_B_01_M2_L3");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The field order follows the child order: m_n24 takes index 0 and m_n30 takes index
			// 1.
			m_n24 = (FairyGUI.GImage)GetChildAt(0);
			m_n30 = (FairyGUI.GImage)GetChildAt(1);
			m_Idle = GetTransitionAt(0);
		}
	}
}
