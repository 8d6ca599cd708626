/*
 * Same shape as CL_00: one image at child 0 and one Idle transition, both cached once the base
 * constructor call returns; ChuShou_01 holds it at child 1.
 */
namespace PelreroBattleUI
{
	public class UI_C_Boss_21_ChuShou_CL_01: FairyGUI.GComponent
	{
		public FairyGUI.GImage m_CL_01;
		public FairyGUI.Transition m_Idle;
		public new const string URL = "ui://rkteh6xhtsgjb1zm";

		public static UI_C_Boss_21_ChuShou_CL_01 CreateInstance()
		{
			return (UI_C_Boss_21_ChuShou_CL_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_21_ChuShou_CL_01");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_CL_01 = (FairyGUI.GImage)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
