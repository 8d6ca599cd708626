/*
 * Binds a component with two images and one idle transition, looked up by position during
 * construction.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_22_Tip_0_B_01_M2_R1 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n26;
		public FairyGUI.GImage m_n31;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xheywpb21e";

		public static UI_C_Boss_22_Tip_0_B_01_M2_R1 CreateInstance()
		{
			return (UI_C_Boss_22_Tip_0_B_01_M2_R1)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_22_Tip_0_B_01_M2_R1");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Both casts assume image children. A different object type at either index throws
			// InvalidCastException.
			m_n26 = (FairyGUI.GImage)GetChildAt(0);
			m_n31 = (FairyGUI.GImage)GetChildAt(1);
			m_Idle = GetTransitionAt(0);
		}
	}
}
