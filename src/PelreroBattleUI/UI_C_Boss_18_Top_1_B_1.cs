/*
 * Wraps C_Boss_18_Top_1_B_1: four images plus Show and Idle transitions. UI_C_Boss_18_Top_1_B_0
 * holds this component as its m_n67 child.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_18_Top_1_B_1: GComponent
	{
		public GImage m_n67;
		public GImage m_n59;
		public GImage m_n62;
		public GImage m_n66;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhfy90b1xl";


		public static UI_C_Boss_18_Top_1_B_1 CreateInstance()
		{
			return (UI_C_Boss_18_Top_1_B_1)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_18_Top_1_B_1");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// This m_n67 is a GImage inside B_1. It is distinct from the m_n67 of B_0, which is
			// the B_1 component itself.
			m_n67 = (GImage)this.GetChildAt(0);
			m_n59 = (GImage)this.GetChildAt(1);
			m_n62 = (GImage)this.GetChildAt(2);
			m_n66 = (GImage)this.GetChildAt(3);
			m_Show = this.GetTransitionAt(0);
			m_Idle = this.GetTransitionAt(1);
		}
	}
}
