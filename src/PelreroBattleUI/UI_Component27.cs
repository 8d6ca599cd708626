/*
 * Wraps Component27, binding seven images at children 0 to 6 and the m_Show and m_Idle transitions
 * at indices 0 and 1. The field names skip m_n21, but the indices stay consecutive, so m_n22 is
 * child 6.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Component27 : GComponent
	{
		public GImage m_n15;
		public GImage m_n16;
		public GImage m_n17;
		public GImage m_n18;
		public GImage m_n19;
		public GImage m_n20;
		public GImage m_n22;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhixq0b2eg";

		public static UI_Component27 CreateInstance()
		{
			return (UI_Component27)UIPackage.CreateObject("PelreroBattleUI", "Component27");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n15 = (GImage)GetChildAt(0);
			m_n16 = (GImage)GetChildAt(1);
			m_n17 = (GImage)GetChildAt(2);
			m_n18 = (GImage)GetChildAt(3);
			m_n19 = (GImage)GetChildAt(4);
			m_n20 = (GImage)GetChildAt(5);
			m_n22 = (GImage)GetChildAt(6);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
