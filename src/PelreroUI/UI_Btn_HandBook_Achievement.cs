/*
 * Wraps a PelreroUI button whose only child is a nested handbook menu button. It reads two
 * controllers, including m_Level, and six transitions by index, and it adds no behavior of its
 * own.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Btn_HandBook_Achievement : GButton
	{
		public Controller m_button;
		public Controller m_Level;
		public UI_Btn_GameMenu_HandBook m_Btn_;
		public Transition m_OverToDown;
		public Transition m_DownToUp;
		public Transition m_C;
		public Transition m_D;
		public Transition m_Show;
		public Transition m_Hide;
		public const string URL = "ui://jsuuai76ukwgzb2vo";

		public static UI_Btn_HandBook_Achievement CreateInstance()
		{
			return (UI_Btn_HandBook_Achievement)UIPackage.CreateObject("PelreroUI", "Btn_HandBook_Achievement");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_Level = GetControllerAt(1);
			// The cast requires child 0 to be built as UI_Btn_GameMenu_HandBook; if the package
			// binds it to another class, this line throws.
			m_Btn_ = (UI_Btn_GameMenu_HandBook)GetChildAt(0);
			m_OverToDown = GetTransitionAt(0);
			m_DownToUp = GetTransitionAt(1);
			m_C = GetTransitionAt(2);
			m_D = GetTransitionAt(3);
			m_Show = GetTransitionAt(4);
			m_Hide = GetTransitionAt(5);
		}
	}
}
