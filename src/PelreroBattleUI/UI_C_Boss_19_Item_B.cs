/*
 * Wraps C_Boss_19_Item_B. Child 0 is read as a GGraph rather than an image and is followed by
 * three images. The transitions are Idle at 0 and Idle_Start at 1.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_19_Item_B: GComponent
	{
		public GGraph m_n114;
		public GImage m_n111;
		public GImage m_n112;
		public GImage m_n113;
		public Transition m_Idle;
		public Transition m_Idle_Start;
		public const string URL = "ui://rkteh6xhjh39b1xe";


		public static UI_C_Boss_19_Item_B CreateInstance()
		{
			return (UI_C_Boss_19_Item_B)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_19_Item_B");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n114 = (GGraph)this.GetChildAt(0);
			m_n111 = (GImage)this.GetChildAt(1);
			m_n112 = (GImage)this.GetChildAt(2);
			m_n113 = (GImage)this.GetChildAt(3);
			// Index 0 here is Idle, not a Show transition as in most of the boss 18 parts, so code
			// that plays transition 0 gets different behavior.
			m_Idle = this.GetTransitionAt(0);
			m_Idle_Start = this.GetTransitionAt(1);
		}
	}
}
