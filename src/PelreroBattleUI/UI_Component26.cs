/*
 * Wraps Component26, binding six images at children 0 to 5 and the m_Idle and m_Show transitions
 * at indices 0 and 1. Each image cast fails if the package places a non-image at that index.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Component26 : GComponent
	{
		public GImage m_n26;
		public GImage m_n27;
		public GImage m_n28;
		public GImage m_n29;
		public GImage m_n30;
		public GImage m_n31;
		public Transition m_Idle;
		public Transition m_Show;
		public const string URL = "ui://rkteh6xhsolbb2cr";

		public static UI_Component26 CreateInstance()
		{
			return (UI_Component26)UIPackage.CreateObject("PelreroBattleUI", "Component26");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n26 = (GImage)GetChildAt(0);
			m_n27 = (GImage)GetChildAt(1);
			m_n28 = (GImage)GetChildAt(2);
			m_n29 = (GImage)GetChildAt(3);
			m_n30 = (GImage)GetChildAt(4);
			m_n31 = (GImage)GetChildAt(5);
			m_Idle = GetTransitionAt(0);
			m_Show = GetTransitionAt(1);
		}
	}
}
