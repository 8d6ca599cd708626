/*
 * Binds a small component with two images and one idle transition, read by index right after base
 * construction.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_22_Tip_0_B_01_M1 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n17;
		public FairyGUI.GImage m_n19;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xheywpb20x";

		public static UI_C_Boss_22_Tip_0_B_01_M1 CreateInstance()
		{
			return (UI_C_Boss_22_Tip_0_B_01_M1)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_Tip_0_B_01_M1");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The field numbers differ from those in the sibling component, but the binding is the
			// same: the first child goes to the first field, the second child to the second.
			m_n17 = (FairyGUI.GImage)GetChildAt(0);
			m_n19 = (FairyGUI.GImage)GetChildAt(1);
			m_Idle = GetTransitionAt(0);
		}
	}
}
