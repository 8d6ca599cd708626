/*
 * Achievement scrollbar grip that acts as a button. It binds a press-state controller, one graph
 * and five state transitions by position.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_ScrollBar_Level_grip_Achievement : GButton
	{
		public Controller m_button;
		public GGraph m_n0;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public const string URL = "ui://jsuuai76u62zb1jv";

		public static UI_ScrollBar_Level_grip_Achievement CreateInstance()
		{
			return (UI_ScrollBar_Level_grip_Achievement)UIPackage.CreateObject("PelreroUI", "ScrollBar_Level_grip_Achievement");
		}

		public  override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controller 0 is the "button" controller that GButton uses for its press states.
			m_button = GetControllerAt(0);
			m_n0 = (GGraph)GetChildAt(0);
			// Indices 0 to 4: up to over, over to up, over to down, down to over, down to up.
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
		}
	}
}
