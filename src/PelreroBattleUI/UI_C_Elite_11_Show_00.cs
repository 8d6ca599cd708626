/*
 * Upper layer of a third tree. It binds a UI_Component31 child and a UI_C_Elite_11_Show_01 child,
 * which holds body, head and two hand parts, plus m_Show and m_Idle.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_11_Show_00 : GComponent
	{
		public UI_Component31 m_n5;
		public UI_C_Elite_11_Show_01 m_n1;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhpgr5b2jf";

		public static UI_C_Elite_11_Show_00 CreateInstance()
		{
			return (UI_C_Elite_11_Show_00)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_Show_00");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n5 = (UI_Component31)GetChildAt(0);
			// Child 1 must be created as UI_C_Elite_11_Show_01, or the cast throws.
			m_n1 = (UI_C_Elite_11_Show_01)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
