/*
 * Binds eleven images and five transitions to typed fields. The images are stored in an order
 * unrelated to their numbered names. Because every child is a GImage, a reorder in the package
 * would not throw. It would only bind the wrong images.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_Hp_FinalText_Jindiao_M : GComponent
	{
		public GImage m_n8;
		public GImage m_n10;
		public GImage m_n11;
		public GImage m_n4;
		public GImage m_n5;
		public GImage m_n7;
		public GImage m_n6;
		public GImage m_n3;
		public GImage m_n12;
		public GImage m_n9;
		public GImage m_n14;
		public Transition m_Idle_A;
		public Transition m_Idle_AB00;
		public Transition m_Idle_AB01;
		public Transition m_Idle_B;
		public Transition m_Idle_BA;

		public const string URL = "ui://rkteh6xhp9slb251";

		public static UI_C_Boss_Hp_FinalText_Jindiao_M CreateInstance()
		{
			return (UI_C_Boss_Hp_FinalText_Jindiao_M)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_Hp_FinalText_Jindiao_M");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Example: m_n8 is child 0 and m_n3 is child 7. The numbers in the names are not
			// indexes.
			m_n8 = (GImage)GetChildAt(0);
			m_n10 = (GImage)GetChildAt(1);
			m_n11 = (GImage)GetChildAt(2);
			m_n4 = (GImage)GetChildAt(3);
			m_n5 = (GImage)GetChildAt(4);
			m_n7 = (GImage)GetChildAt(5);
			m_n6 = (GImage)GetChildAt(6);
			m_n3 = (GImage)GetChildAt(7);
			m_n12 = (GImage)GetChildAt(8);
			m_n9 = (GImage)GetChildAt(9);
			m_n14 = (GImage)GetChildAt(10);
			// The five transitions take indexes 0 to 4 in declaration order. m_Idle_B is index 3,
			// after both m_Idle_AB transitions.
			m_Idle_A = GetTransitionAt(0);
			m_Idle_AB00 = GetTransitionAt(1);
			m_Idle_AB01 = GetTransitionAt(2);
			m_Idle_B = GetTransitionAt(3);
			m_Idle_BA = GetTransitionAt(4);
		}
	}
}
