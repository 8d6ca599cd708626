/*
 * Wraps C_Boss_18_Top_1_B_L. Three images at child indices 0 to 2 come before six GTextFields at 3
 * to 8, and Show, Idle and ShowText are transitions 0 to 2.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_18_Top_1_B_L: GComponent
	{
		public GImage m_n52;
		public GImage m_n7;
		public GImage m_n6;
		public GTextField m_n49;
		public GTextField m_n50;
		public GTextField m_Text_Time;
		public GTextField m_Text_tip3;
		public GTextField m_Text_tip4;
		public GTextField m_Text_Speed;
		public Transition m_Show;
		public Transition m_Idle;
		public Transition m_ShowText;
		public const string URL = "ui://rkteh6xhfy90b1xi";


		public static UI_C_Boss_18_Top_1_B_L CreateInstance()
		{
			return (UI_C_Boss_18_Top_1_B_L)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_18_Top_1_B_L");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n52 = (GImage)this.GetChildAt(0);
			m_n7 = (GImage)this.GetChildAt(1);
			m_n6 = (GImage)this.GetChildAt(2);
			m_n49 = (GTextField)this.GetChildAt(3);
			m_n50 = (GTextField)this.GetChildAt(4);
			// Text_Time, Text_tip3, Text_tip4 and Text_Speed sit at indices 5 to 8, after m_n49
			// and m_n50. Any child added before index 5 would move all four.
			m_Text_Time = (GTextField)this.GetChildAt(5);
			// In A_R, m_Text_tip3 is a wrapper component, but this m_Text_tip3 is the GTextField
			// itself.
			m_Text_tip3 = (GTextField)this.GetChildAt(6);
			m_Text_tip4 = (GTextField)this.GetChildAt(7);
			m_Text_Speed = (GTextField)this.GetChildAt(8);
			m_Show = this.GetTransitionAt(0);
			m_Idle = this.GetTransitionAt(1);
			m_ShowText = this.GetTransitionAt(2);
		}
	}
}
