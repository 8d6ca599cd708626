/*
 * Wraps Component24, whose child 0 is a nested UI_Component25 and whose transitions 0 and 1 are
 * m_Show and m_Idle. All are bound by index after base construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Component24 : GComponent
	{
		public UI_Component25 m_n24;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhsolbb2cg";

		public static UI_Component24 CreateInstance()
		{
			return (UI_Component24)UIPackage.CreateObject("PelreroBattleUI", "Component24");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n24 = (UI_Component25)GetChildAt(0);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
