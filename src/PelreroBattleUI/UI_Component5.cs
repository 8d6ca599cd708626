/*
 * Wraps one UI_C_Boss_18_Show child with normal and show transitions, bound by index with normal
 * first.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_Component5 : GComponent
	{
		public UI_C_Boss_18_Show m_n0;
		public Transition m_Normal;
		public Transition m_Show;

		public const string URL = "ui://rkteh6xhdfhtb1yu";

		public static UI_Component5 CreateInstance()
		{
			return (UI_Component5)UIPackage.CreateObject("PelreroBattleUI", "Component5");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// The cast needs child 0 to be created as UI_C_Boss_18_Show.
			m_n0 = (UI_C_Boss_18_Show)GetChildAt(0);
			m_Normal = GetTransitionAt(0);
			m_Show = GetTransitionAt(1);
		}
	}
}
