/*
 * Wraps Component14 from the PelreroBattleUI package. It binds two images at children 0 and 1 and
 * the m_Show and m_Idle transitions at indices 0 and 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Component14 : GComponent
	{
		public GImage m_n24;
		public GImage m_n25;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhp9slb237";

		public static UI_Component14 CreateInstance()
		{
			return (UI_Component14)UIPackage.CreateObject("PelreroBattleUI", "Component14");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n24 = (GImage)GetChildAt(0);
			m_n25 = (GImage)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
