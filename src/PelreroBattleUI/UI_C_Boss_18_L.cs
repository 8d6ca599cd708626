/*
 * Wraps the C_Boss_18_L component of the PelreroBattleUI package. CreateInstance builds it through
 * UIPackage, and ConstructFromXML stores its nine images and two transitions by index after the
 * base build.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_18_L: GComponent
	{
		public GImage m_n5;
		public GImage m_n9;
		public GImage m_n3;
		public GImage m_n4;
		public GImage m_n10;
		public GImage m_n11;
		public GImage m_n12;
		public GImage m_n13;
		public GImage m_n56;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhfy90b1xh";


		public static UI_C_Boss_18_L CreateInstance()
		{
			return (UI_C_Boss_18_L)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_18_L");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Field order does not follow name order: m_n5 is child 0 and m_n3 is child 2, so only
			// the index ties a field to a child.
			m_n5 = (GImage)this.GetChildAt(0);
			m_n9 = (GImage)this.GetChildAt(1);
			m_n3 = (GImage)this.GetChildAt(2);
			m_n4 = (GImage)this.GetChildAt(3);
			m_n10 = (GImage)this.GetChildAt(4);
			m_n11 = (GImage)this.GetChildAt(5);
			m_n12 = (GImage)this.GetChildAt(6);
			m_n13 = (GImage)this.GetChildAt(7);
			m_n56 = (GImage)this.GetChildAt(8);
			m_Show = this.GetTransitionAt(0);
			m_Idle = this.GetTransitionAt(1);
		}
	}
}
