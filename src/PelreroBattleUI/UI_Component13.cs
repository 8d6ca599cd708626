/*
 * Wraps Component13. It binds child 0 as a UI_C_Boss_16_Jixielan_Up_L and transitions 0 and 1 as
 * m_Show and m_Idle once the base class has built the component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Component13 : GComponent
	{
		public UI_C_Boss_16_Jixielan_Up_L m_C_Boss_16_Jixielan_L;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhp9slb236";

		public static UI_Component13 CreateInstance()
		{
			return (UI_Component13)UIPackage.CreateObject("PelreroBattleUI", "Component13");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_C_Boss_16_Jixielan_L = (UI_C_Boss_16_Jixielan_Up_L)GetChildAt(0);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
