/*
 * Binds a component of six images and five transitions named m_Normal_00 to m_Normal_04, with no
 * Show or Idle transition. Many copies of it are placed inside UI_C_Boss_Hp_FinalText_B_Dengdai_1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_Hp_FinalText_B_Dengdai_D : GComponent
	{
		public GImage m_n44;
		public GImage m_n45;
		public GImage m_n46;
		public GImage m_n47;
		public GImage m_n54;
		public GImage m_n59;
		public Transition m_Normal_00;
		public Transition m_Normal_01;
		public Transition m_Normal_02;
		public Transition m_Normal_03;
		public Transition m_Normal_04;

		public const string URL = "ui://rkteh6xhp9slb24y";

		public static UI_C_Boss_Hp_FinalText_B_Dengdai_D CreateInstance()
		{
			return (UI_C_Boss_Hp_FinalText_B_Dengdai_D)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_Hp_FinalText_B_Dengdai_D");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n44 = (GImage)GetChildAt(0);
			m_n45 = (GImage)GetChildAt(1);
			m_n46 = (GImage)GetChildAt(2);
			m_n47 = (GImage)GetChildAt(3);
			m_n54 = (GImage)GetChildAt(4);
			m_n59 = (GImage)GetChildAt(5);
			// The five transitions map to indexes 0 to 4 in the same order as their name suffixes.
			// Reordering them in the package would play a different one under each name.
			m_Normal_00 = GetTransitionAt(0);
			m_Normal_01 = GetTransitionAt(1);
			m_Normal_02 = GetTransitionAt(2);
			m_Normal_03 = GetTransitionAt(3);
			m_Normal_04 = GetTransitionAt(4);
		}
	}
}
