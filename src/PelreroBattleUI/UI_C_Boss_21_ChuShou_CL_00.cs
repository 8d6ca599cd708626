/*
 * Wraps a single image at child 0, held in a field named like the class itself, and one Idle
 * transition at index 0.
 */
namespace PelreroBattleUI
{
	public class UI_C_Boss_21_ChuShou_CL_00: FairyGUI.GComponent
	{
		public FairyGUI.GImage m_CL_00;
		public FairyGUI.Transition m_Idle;
		public new const string URL = "ui://rkteh6xhtsgjb1zl";

		public static UI_C_Boss_21_ChuShou_CL_00 CreateInstance()
		{
			return (UI_C_Boss_21_ChuShou_CL_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_21_ChuShou_CL_00");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_CL_00 = (FairyGUI.GImage)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
