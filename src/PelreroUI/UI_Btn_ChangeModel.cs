/*
 * Maps a PelreroUI button with two level text fields onto typed fields. Construction reads one
 * controller, four children and seven transitions by index. The class adds no behavior, so callers
 * set the texts and play transitions such as m_D_Model and m_C_Model themselves.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Btn_ChangeModel : GButton
	{
		public Controller m_button;
		public GTextField m_Text_Level_Normal;
		public GTextField m_Text_Level_Hidden;
		public GImage m_n4;
		public GImage m_n17;
		public Transition m_D_Model;
		public Transition m_C_Model;
		public Transition m_Over;
		public Transition m_Up;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public const string URL = "ui://jsuuai76n25e74";

		public static UI_Btn_ChangeModel CreateInstance()
		{
			return (UI_Btn_ChangeModel)UIPackage.CreateObject("PelreroUI", "Btn_ChangeModel");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Index n is the nth item in the component, so inserting a child before index 0 shifts
			// every cast below.
			m_button = GetControllerAt(0);
			m_Text_Level_Normal = (GTextField)GetChildAt(0);
			m_Text_Level_Hidden = (GTextField)GetChildAt(1);
			m_n4 = (GImage)GetChildAt(2);
			m_n17 = (GImage)GetChildAt(3);
			m_D_Model = GetTransitionAt(0);
			m_C_Model = GetTransitionAt(1);
			m_Over = GetTransitionAt(2);
			m_Up = GetTransitionAt(3);
			m_OverToDown = GetTransitionAt(4);
			m_DownToOver = GetTransitionAt(5);
			m_DownToUp = GetTransitionAt(6);
		}
	}
}
