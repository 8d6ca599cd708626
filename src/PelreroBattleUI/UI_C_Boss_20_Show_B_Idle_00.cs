/*
 * Wraps the idle part of the show: a single nested B_Idle_01 component at child 0 and its Idle
 * transition, cached after the base constructor call.
 */
namespace PelreroBattleUI
{
	public class UI_C_Boss_20_Show_B_Idle_00: FairyGUI.GComponent
	{
		public UI_C_Boss_20_Show_B_Idle_01 m_n15;
		public FairyGUI.Transition m_Idle;
		public new const string URL = "ui://rkteh6xhv0t6b1zb";

		public static UI_C_Boss_20_Show_B_Idle_00 CreateInstance()
		{
			return (UI_C_Boss_20_Show_B_Idle_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_20_Show_B_Idle_00");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n15 = (UI_C_Boss_20_Show_B_Idle_01)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
