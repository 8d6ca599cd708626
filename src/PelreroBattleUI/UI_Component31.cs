/*
 * Composes two UI_Component32 instances with its own show and idle transitions. Each child has its
 * own show and idle transitions, bound separately by that class.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_Component31 : GComponent
	{
		public UI_Component32 m_n6;
		public UI_Component32 m_n7;
		public Transition m_Show;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhqefdb2jy";

		public static UI_Component31 CreateInstance()
		{
			return (UI_Component31)UIPackage.CreateObject("PelreroBattleUI", "Component31");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_n6 = (UI_Component32)GetChildAt(0);
			m_n7 = (UI_Component32)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
