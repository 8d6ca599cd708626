/*
 * Wraps C_Boss_18_Top_1, which mixes plain images with three nested components at child indices 1,
 * 2 and 5, plus its own Show and Idle transitions.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_18_Top_1: GComponent
	{
		public GImage m_n60;
		public UI_C_Boss_18_Top_1_B_L m_n7;
		public UI_C_Boss_18_Top_1_A_R m_n17;
		public GImage m_n69;
		public GImage m_n18;
		public UI_C_Boss_18_Top_1_B_0 m_n67;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhfy90b1xk";


		public static UI_C_Boss_18_Top_1 CreateInstance()
		{
			return (UI_C_Boss_18_Top_1)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_18_Top_1");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n60 = (GImage)this.GetChildAt(0);
			// Each nested cast needs the child at that index to be built as the named class. An
			// image there makes the cast throw InvalidCastException.
			m_n7 = (UI_C_Boss_18_Top_1_B_L)this.GetChildAt(1);
			m_n17 = (UI_C_Boss_18_Top_1_A_R)this.GetChildAt(2);
			m_n69 = (GImage)this.GetChildAt(3);
			m_n18 = (GImage)this.GetChildAt(4);
			m_n67 = (UI_C_Boss_18_Top_1_B_0)this.GetChildAt(5);
			m_Show = this.GetTransitionAt(0);
			m_Idle = this.GetTransitionAt(1);
		}
	}
}
