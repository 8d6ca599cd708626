/*
 * Binds a component of twenty-eight images and four transitions to typed fields. The field names
 * come in left/right and numbered groups, but the package stores the children in a mixed order.
 * Every binding in ConstructFromXML therefore rests on a fixed index. Moving any child in the
 * package silently changes which image each field refers to, since every child has the same GImage
 * type and no cast would fail.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_FinalText_B_Caibao_01 : GComponent
	{
		/// <summary>
		/// The declaration order matches the child index order (0 to 27), not the numbering inside
		/// the names.
		/// </summary>
		public GImage m_Jin_L03;
		public GImage m_Jin_L05;
		public GImage m_Jin_L00;
		public GImage m_Jin_R03;
		public GImage m_Daoju_L04;
		public GImage m_Daoju_R05;
		public GImage m_Daoju_L01;
		public GImage m_n5;
		public GImage m_n6;
		public GImage m_n8;
		public GImage m_n9;
		public GImage m_n10;
		public GImage m_Daoju_L05;
		public GImage m_Jin_L04;
		public GImage m_Jin_L02;
		public GImage m_Jin_L01;
		public GImage m_Jin_R01;
		public GImage m_Jin_R00;
		public GImage m_Jin_R02;
		public GImage m_Jin_R04;
		public GImage m_Jin_R05;
		public GImage m_Daoju_R03;
		public GImage m_Daoju_R02;
		public GImage m_Daoju_R01;
		public GImage m_Daoju_R00;
		public GImage m_Daoju_L00;
		public GImage m_Daoju_L03;
		public GImage m_Daoju_L02;
		public Transition m_Show;
		public Transition m_Idle_A;
		public Transition m_Idle_B;
		public Transition m_Idle_B0;

		public const string URL = "ui://rkteh6xhp9slb24u";

		public static UI_C_Boss_FinalText_B_Caibao_01 CreateInstance()
		{
			return (UI_C_Boss_FinalText_B_Caibao_01)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_FinalText_B_Caibao_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Example: m_Jin_L03 is child 0 while m_Jin_L00 is child 2. Code that walks these
			// fields by name number must not assume it matches the index.
			m_Jin_L03 = (GImage)GetChildAt(0);
			m_Jin_L05 = (GImage)GetChildAt(1);
			m_Jin_L00 = (GImage)GetChildAt(2);
			m_Jin_R03 = (GImage)GetChildAt(3);
			m_Daoju_L04 = (GImage)GetChildAt(4);
			m_Daoju_R05 = (GImage)GetChildAt(5);
			m_Daoju_L01 = (GImage)GetChildAt(6);
			// The five images named by number sit at indexes 7 through 11, in the middle of the
			// named groups.
			m_n5 = (GImage)GetChildAt(7);
			m_n6 = (GImage)GetChildAt(8);
			m_n8 = (GImage)GetChildAt(9);
			m_n9 = (GImage)GetChildAt(10);
			m_n10 = (GImage)GetChildAt(11);
			m_Daoju_L05 = (GImage)GetChildAt(12);
			m_Jin_L04 = (GImage)GetChildAt(13);
			m_Jin_L02 = (GImage)GetChildAt(14);
			m_Jin_L01 = (GImage)GetChildAt(15);
			m_Jin_R01 = (GImage)GetChildAt(16);
			m_Jin_R00 = (GImage)GetChildAt(17);
			m_Jin_R02 = (GImage)GetChildAt(18);
			m_Jin_R04 = (GImage)GetChildAt(19);
			m_Jin_R05 = (GImage)GetChildAt(20);
			m_Daoju_R03 = (GImage)GetChildAt(21);
			m_Daoju_R02 = (GImage)GetChildAt(22);
			m_Daoju_R01 = (GImage)GetChildAt(23);
			m_Daoju_R00 = (GImage)GetChildAt(24);
			m_Daoju_L00 = (GImage)GetChildAt(25);
			m_Daoju_L03 = (GImage)GetChildAt(26);
			m_Daoju_L02 = (GImage)GetChildAt(27);
			// Four transitions are bound by index 0 to 3. Only the index decides which animation
			// each field plays.
			m_Show = GetTransitionAt(0);
			m_Idle_A = GetTransitionAt(1);
			m_Idle_B = GetTransitionAt(2);
			m_Idle_B0 = GetTransitionAt(3);
		}
	}
}
