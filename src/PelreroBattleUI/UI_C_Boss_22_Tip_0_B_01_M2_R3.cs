/*
 * Binds a component with two images and one idle transition. The fields are assigned only inside
 * ConstructFromXML, so they are null before FairyGUI finishes building it.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_22_Tip_0_B_01_M2_R3 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n25;
		public FairyGUI.GImage m_n33;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xheywpb21d";

		public static UI_C_Boss_22_Tip_0_B_01_M2_R3 CreateInstance()
		{
			return (UI_C_Boss_22_Tip_0_B_01_M2_R3)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_Tip_0_B_01_M2_R3");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// This component sits at index 3 of its parent, even though its name ends in R3.
			m_n25 = (FairyGUI.GImage)GetChildAt(0);
			m_n33 = (FairyGUI.GImage)GetChildAt(1);
			m_Idle = GetTransitionAt(0);
		}
	}
}
