/*
 * Wraps Component25, binding a UI_C_Elite_Hp_00_Down, an image and the m_C_HpList list at children
 * 0 to 2. Transitions 0 and 1 are m_Idle then m_Show, the reverse of UI_Component24's order.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Component25 : GComponent
	{
		public UI_C_Elite_Hp_00_Down m_n24;
		public GImage m_n15;
		public GList m_C_HpList;
		public Transition m_Idle;
		public Transition m_Show;
		public const string URL = "ui://rkteh6xhsolbb2ch";

		public static UI_Component25 CreateInstance()
		{
			return (UI_Component25)UIPackage.CreateObject("PelreroBattleUI", "Component25");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n24 = (UI_C_Elite_Hp_00_Down)GetChildAt(0);
			m_n15 = (GImage)GetChildAt(1);
			m_C_HpList = (GList)GetChildAt(2);
			m_Idle = GetTransitionAt(0);
			m_Show = GetTransitionAt(1);
		}
	}
}
