/*
 * Wraps the right ring part, mirroring the left one: a nested R01 component at child 0 plus an
 * Idle transition at index 0.
 */
namespace PelreroBattleUI
{
	public class UI_C_Boss_20_Ring_R00: FairyGUI.GComponent
	{
		public UI_C_Boss_20_Ring_R01 m_n44;
		public FairyGUI.Transition m_Idle;
		public new const string URL = "ui://rkteh6xhv0t6b1z5";

		public static UI_C_Boss_20_Ring_R00 CreateInstance()
		{
			return (UI_C_Boss_20_Ring_R00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_20_Ring_R00");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n44 = (UI_C_Boss_20_Ring_R01)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
