/*
 * Exposes the C_Boss_18_Show component, which CreateInstance builds from the PelreroBattleUI
 * package. After the base build, ConstructFromXML stores sixteen images by child index and seven
 * transitions by transition index. Unlike the other boss 18 parts here, it has no Idle transition.
 * Instead it offers three level transitions and three speed transitions for a caller to choose
 * between.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_18_Show: GComponent
	{
		public GImage m_n0;
		public GImage m_n33;
		public GImage m_n34;
		public GImage m_n35;
		public GImage m_n36;
		public GImage m_n37;
		public GImage m_n38;
		public GImage m_n39;
		public GImage m_n40;
		public GImage m_n41;
		public GImage m_n42;
		public GImage m_n43;
		public GImage m_n45;
		public GImage m_n46;
		public GImage m_n47;
		public GImage m_n48;
		public Transition m_Low;
		public Transition m_Normal;
		public Transition m_High;
		public Transition m_LowSpeed;
		public Transition m_NormalSpeed;
		public Transition m_HighSpeed;
		public Transition m_Show;
		public const string URL = "ui://rkteh6xhnxrvty";


		public static UI_C_Boss_18_Show CreateInstance()
		{
			return (UI_C_Boss_18_Show)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_18_Show");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n0 = (GImage)this.GetChildAt(0);
			m_n33 = (GImage)this.GetChildAt(1);
			m_n34 = (GImage)this.GetChildAt(2);
			m_n35 = (GImage)this.GetChildAt(3);
			m_n36 = (GImage)this.GetChildAt(4);
			m_n37 = (GImage)this.GetChildAt(5);
			m_n38 = (GImage)this.GetChildAt(6);
			m_n39 = (GImage)this.GetChildAt(7);
			m_n40 = (GImage)this.GetChildAt(8);
			m_n41 = (GImage)this.GetChildAt(9);
			m_n42 = (GImage)this.GetChildAt(10);
			m_n43 = (GImage)this.GetChildAt(11);
			// The names jump from m_n43 to m_n45, so m_n45 is child 12, not 13.
			m_n45 = (GImage)this.GetChildAt(12);
			m_n46 = (GImage)this.GetChildAt(13);
			m_n47 = (GImage)this.GetChildAt(14);
			m_n48 = (GImage)this.GetChildAt(15);
			// Indices 0 to 2 hold Low, Normal and High, and 3 to 5 hold the matching Speed
			// transitions, so each level's speed variant sits three places after it. m_Show comes
			// last at 6.
			m_Low = this.GetTransitionAt(0);
			m_Normal = this.GetTransitionAt(1);
			m_High = this.GetTransitionAt(2);
			m_LowSpeed = this.GetTransitionAt(3);
			m_NormalSpeed = this.GetTransitionAt(4);
			m_HighSpeed = this.GetTransitionAt(5);
			m_Show = this.GetTransitionAt(6);
		}
	}
}
