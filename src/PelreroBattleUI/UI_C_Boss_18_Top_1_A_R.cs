/*
 * Wraps C_Boss_18_Top_1_A_R. It holds three images, a nested UI_C_Boss_18_Top_1_A_R_Text_Des at
 * child 3, and three transitions, with ShowText at index 2.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_18_Top_1_A_R: GComponent
	{
		public GImage m_n56;
		public GImage m_n17;
		public GImage m_n16;
		public UI_C_Boss_18_Top_1_A_R_Text_Des m_Text_tip3;
		public Transition m_Show;
		public Transition m_Idle;
		public Transition m_ShowText;
		public const string URL = "ui://rkteh6xhfy90b1xj";


		public static UI_C_Boss_18_Top_1_A_R CreateInstance()
		{
			return (UI_C_Boss_18_Top_1_A_R)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_18_Top_1_A_R");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n56 = (GImage)this.GetChildAt(0);
			m_n17 = (GImage)this.GetChildAt(1);
			m_n16 = (GImage)this.GetChildAt(2);
			// This field holds the wrapper component. The GTextField with the same name lives one
			// level down, as m_Text_tip3.m_Text_tip3.
			m_Text_tip3 = (UI_C_Boss_18_Top_1_A_R_Text_Des)this.GetChildAt(3);
			m_Show = this.GetTransitionAt(0);
			m_Idle = this.GetTransitionAt(1);
			m_ShowText = this.GetTransitionAt(2);
		}
	}
}
