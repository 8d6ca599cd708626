/*
 * Binds thirty-seven children and two transitions of a FairyGUI component to public fields. The
 * children are a run of thirty-two images, three further images, a UI_C_Boss_18_Conveyor and a
 * UI_C_Boss_18_L. CreateInstance builds the component from the PelreroBattleUI package.
 * ConstructFromXML binds everything by index after the base class has created the children.
 * UI_C_Boss_18_Down holds an instance of this component as its child 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_18_Down_0 : GComponent
	{
		/// <summary>
		/// The m_Lian_L fields count down as the child index counts up. m_Lian_L31 is child 0 and
		/// m_Lian_L00 is child 31, so the name number plus the index always equals 31.
		/// </summary>
		public GImage m_Lian_L31;
		public GImage m_Lian_L30;
		public GImage m_Lian_L29;
		public GImage m_Lian_L28;
		public GImage m_Lian_L27;
		public GImage m_Lian_L26;
		public GImage m_Lian_L25;
		public GImage m_Lian_L24;
		public GImage m_Lian_L23;
		public GImage m_Lian_L22;
		public GImage m_Lian_L21;
		public GImage m_Lian_L20;
		public GImage m_Lian_L19;
		public GImage m_Lian_L18;
		public GImage m_Lian_L17;
		public GImage m_Lian_L16;
		public GImage m_Lian_L15;
		public GImage m_Lian_L14;
		public GImage m_Lian_L13;
		public GImage m_Lian_L12;
		public GImage m_Lian_L11;
		public GImage m_Lian_L10;
		public GImage m_Lian_L09;
		public GImage m_Lian_L08;
		public GImage m_Lian_L07;
		public GImage m_Lian_L06;
		public GImage m_Lian_L05;
		public GImage m_Lian_L04;
		public GImage m_Lian_L03;
		public GImage m_Lian_L02;
		public GImage m_Lian_L01;
		public GImage m_Lian_L00;
		public GImage m_n172;
		public GImage m_n173;
		public GImage m_n174;
		/// <summary>
		/// This nested component sits at index 35. Its own transition belongs to that child, not to
		/// this component's transition list.
		/// </summary>
		public UI_C_Boss_18_Conveyor m_n185;
		public UI_C_Boss_18_L m_n56;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhdfhtb1yq";

		public static UI_C_Boss_18_Down_0 CreateInstance()
		{
			return (UI_C_Boss_18_Down_0)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_18_Down_0");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Base construction runs first, then binding by position. Indices 0 to 36 must hold
			// these exact types in this order, or a cast throws InvalidCastException.
			base.ConstructFromXML(xml);

			m_Lian_L31 = (GImage)GetChildAt(0);
			m_Lian_L30 = (GImage)GetChildAt(1);
			m_Lian_L29 = (GImage)GetChildAt(2);
			m_Lian_L28 = (GImage)GetChildAt(3);
			m_Lian_L27 = (GImage)GetChildAt(4);
			m_Lian_L26 = (GImage)GetChildAt(5);
			m_Lian_L25 = (GImage)GetChildAt(6);
			m_Lian_L24 = (GImage)GetChildAt(7);
			m_Lian_L23 = (GImage)GetChildAt(8);
			m_Lian_L22 = (GImage)GetChildAt(9);
			m_Lian_L21 = (GImage)GetChildAt(10);
			m_Lian_L20 = (GImage)GetChildAt(11);
			m_Lian_L19 = (GImage)GetChildAt(12);
			m_Lian_L18 = (GImage)GetChildAt(13);
			m_Lian_L17 = (GImage)GetChildAt(14);
			m_Lian_L16 = (GImage)GetChildAt(15);
			m_Lian_L15 = (GImage)GetChildAt(16);
			m_Lian_L14 = (GImage)GetChildAt(17);
			m_Lian_L13 = (GImage)GetChildAt(18);
			m_Lian_L12 = (GImage)GetChildAt(19);
			m_Lian_L11 = (GImage)GetChildAt(20);
			m_Lian_L10 = (GImage)GetChildAt(21);
			m_Lian_L09 = (GImage)GetChildAt(22);
			m_Lian_L08 = (GImage)GetChildAt(23);
			m_Lian_L07 = (GImage)GetChildAt(24);
			m_Lian_L06 = (GImage)GetChildAt(25);
			m_Lian_L05 = (GImage)GetChildAt(26);
			m_Lian_L04 = (GImage)GetChildAt(27);
			m_Lian_L03 = (GImage)GetChildAt(28);
			m_Lian_L02 = (GImage)GetChildAt(29);
			m_Lian_L01 = (GImage)GetChildAt(30);
			m_Lian_L00 = (GImage)GetChildAt(31);
			m_n172 = (GImage)GetChildAt(32);
			m_n173 = (GImage)GetChildAt(33);
			m_n174 = (GImage)GetChildAt(34);
			m_n185 = (UI_C_Boss_18_Conveyor)GetChildAt(35);
			m_n56 = (UI_C_Boss_18_L)GetChildAt(36);
			// These are transitions 0 and 1 of this component. They are separate objects from the
			// transitions of the same name on UI_C_Boss_18_Down.
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
