/*
 * Gives typed access to the parts of a FairyGUI component: ten images, two nested custom
 * components and two transitions. CreateInstance builds the component from its package.
 * ConstructFromXML then fills every field from child and transition indexes, so those indexes must
 * stay in the package's order.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_23_XueLiangCao_D : GComponent
	{
		public GImage m_n38;
		public GImage m_n39;
		public GImage m_n40;
		public GImage m_n41;
		public GImage m_n42;
		public GImage m_n43;
		public GImage m_n44;
		public GImage m_n45;
		public GImage m_n46;
		public GImage m_n47;
		public UI_C_Boss_23_P m_n157;
		public UI_Component29 m_n155;
		public Transition m_Show;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhr58zb2ib";

		public static UI_C_Boss_23_XueLiangCao_D CreateInstance()
		{
			// The cast expects this package item to be built as this class. Any other object type
			// throws InvalidCastException, and a null result passes through as null.
			return (UI_C_Boss_23_XueLiangCao_D)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_23_XueLiangCao_D");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// This runs after base.ConstructFromXML so the children already exist. Each index must
			// match the child order in the package. For example, index 10 must be a UI_C_Boss_23_P
			// or the cast throws.
			m_n38 = (GImage)GetChildAt(0);
			m_n39 = (GImage)GetChildAt(1);
			m_n40 = (GImage)GetChildAt(2);
			m_n41 = (GImage)GetChildAt(3);
			m_n42 = (GImage)GetChildAt(4);
			m_n43 = (GImage)GetChildAt(5);
			m_n44 = (GImage)GetChildAt(6);
			m_n45 = (GImage)GetChildAt(7);
			m_n46 = (GImage)GetChildAt(8);
			m_n47 = (GImage)GetChildAt(9);
			m_n157 = (UI_C_Boss_23_P)GetChildAt(10);
			m_n155 = (UI_Component29)GetChildAt(11);
			// Transitions have their own index list, separate from the children, so index 0 here
			// is not child 0.
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
