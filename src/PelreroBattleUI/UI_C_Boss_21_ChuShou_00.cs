/*
 * Wraps the ChuShou_01 component at child 0 and two transitions, Idle_Start at index 0 and Idle at
 * index 1, read after the base constructor call.
 */
namespace PelreroBattleUI
{
	public class UI_C_Boss_21_ChuShou_00: FairyGUI.GComponent
	{
		public UI_C_Boss_21_ChuShou_01 m_ChuShou;
		public FairyGUI.Transition m_Idle_Start;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhv0t6b1z7";

		public static UI_C_Boss_21_ChuShou_00 CreateInstance()
		{
			return (UI_C_Boss_21_ChuShou_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_21_ChuShou_00");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_ChuShou = (UI_C_Boss_21_ChuShou_01)GetChildAt(0);
			m_Idle_Start = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
