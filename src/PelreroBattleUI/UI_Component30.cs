/*
 * Binds eight image children plus show and idle transitions by index, with show at transition 0.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_Component30 : GComponent
	{
		public GImage m_n9;
		public GImage m_n11;
		public GImage m_n12;
		public GImage m_n13;
		public GImage m_n14;
		public GImage m_n15;
		public GImage m_n16;
		public GImage m_n17;
		public Transition m_Show;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhpgr5b2jk";

		public static UI_Component30 CreateInstance()
		{
			return (UI_Component30)UIPackage.CreateObject("PelreroBattleUI", "Component30");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// Child fields follow package order, not the numbers in their names: m_n9 is child 0
			// and m_n11 is child 1.
			m_n9 = (GImage)GetChildAt(0);
			m_n11 = (GImage)GetChildAt(1);
			m_n12 = (GImage)GetChildAt(2);
			m_n13 = (GImage)GetChildAt(3);
			m_n14 = (GImage)GetChildAt(4);
			m_n15 = (GImage)GetChildAt(5);
			m_n16 = (GImage)GetChildAt(6);
			m_n17 = (GImage)GetChildAt(7);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
