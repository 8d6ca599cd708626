/*
 * Types a component made of ten nested parts, five CL parts at child indices 0 to 4 and five CR
 * parts at 5 to 9, plus Show and Idle transitions. Each part is cast to its own class, so the
 * package must create those classes for the casts to succeed.
 */
using Pelrero.MonsterSystem;

namespace PelreroBattleUI
{
	public class UI_C_Boss_21_ChuShou_01: FairyGUI.GComponent
	{
		public UI_C_Boss_21_ChuShou_CL_00 m_CL_00;
		public UI_C_Boss_21_ChuShou_CL_01 m_CL_01;
		public UI_C_Boss_21_ChuShou_CL_02 m_CL_02;
		public UI_C_Boss_21_ChuShou_CL_03 m_CL_03;
		public UI_C_Boss_21_ChuShou_CL_04 m_CL_04;
		public UI_C_Boss_21_ChuShou_CR_00 m_CR_00;
		public UI_C_Boss_21_ChuShou_CR_01 m_CR_01;
		public UI_C_Boss_21_ChuShou_CR_02 m_CR_02;
		public UI_C_Boss_21_ChuShou_CR_03 m_CR_03;
		public UI_C_Boss_21_ChuShou_CR_04 m_CR_04;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhlva6b1x2";

		public static UI_C_Boss_21_ChuShou_01 CreateInstance()
		{
			return (UI_C_Boss_21_ChuShou_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_21_ChuShou_01");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// A child of the wrong class at any index throws InvalidCastException, and the fields
			// after it are not set.
			m_CL_00 = (UI_C_Boss_21_ChuShou_CL_00)GetChildAt(0);
			m_CL_01 = (UI_C_Boss_21_ChuShou_CL_01)GetChildAt(1);
			m_CL_02 = (UI_C_Boss_21_ChuShou_CL_02)GetChildAt(2);
			m_CL_03 = (UI_C_Boss_21_ChuShou_CL_03)GetChildAt(3);
			m_CL_04 = (UI_C_Boss_21_ChuShou_CL_04)GetChildAt(4);
			m_CR_00 = (UI_C_Boss_21_ChuShou_CR_00)GetChildAt(5);
			m_CR_01 = (UI_C_Boss_21_ChuShou_CR_01)GetChildAt(6);
			m_CR_02 = (UI_C_Boss_21_ChuShou_CR_02)GetChildAt(7);
			m_CR_03 = (UI_C_Boss_21_ChuShou_CR_03)GetChildAt(8);
			m_CR_04 = (UI_C_Boss_21_ChuShou_CR_04)GetChildAt(9);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
