/*
 * Binds a small component with two images and one idle transition. The fields are null until
 * FairyGUI calls ConstructFromXML during creation.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_22_Tip_0_B_01_M0 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n16;
		public FairyGUI.GImage m_n18;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xheywpb20w";

		public static UI_C_Boss_22_Tip_0_B_01_M0 CreateInstance()
		{
			return (UI_C_Boss_22_Tip_0_B_01_M0)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_Tip_0_B_01_M0");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Both images are cast to GImage. If a child at index 0 or 1 is another object type,
			// the cast throws.
			m_n16 = (FairyGUI.GImage)GetChildAt(0);
			m_n18 = (FairyGUI.GImage)GetChildAt(1);
			m_Idle = GetTransitionAt(0);
		}
	}
}
