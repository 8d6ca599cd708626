/*
 * Binds two nested parts, UI_C_Elite_11_Show_Hand0_0 and UI_C_Elite_11_Show_Hand1, plus m_Show and
 * m_Idle. It appears twice inside UI_C_Elite_11_Show_01, and each instance binds its own copies.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_11_Show_Hand0 : GComponent
	{
		public UI_C_Elite_11_Show_Hand0_0 m_n17;
		public UI_C_Elite_11_Show_Hand1 m_n18;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhpgr5b2j9";

		public static UI_C_Elite_11_Show_Hand0 CreateInstance()
		{
			return (UI_C_Elite_11_Show_Hand0)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_Show_Hand0");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The two nested parts are cast to different classes, so swapping their order in the
			// package breaks both casts.
			m_n17 = (UI_C_Elite_11_Show_Hand0_0)GetChildAt(0);
			m_n18 = (UI_C_Elite_11_Show_Hand1)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
