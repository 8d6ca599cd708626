/*
 * Declares a keyboard key button that implements IUIKeyBoard, so the shortcut keyboard can map it
 * to a KeyCode by its name and drive its look. m_State marks whether the key has a binding (index
 * 1) or not (index 0). m_Type marks whether it is selected for rebinding (index 1) or not (index
 * 0). Reload resets both to 0, then sets bound keys on, and a click sets the key selected.
 */
namespace PelreroUI
{
	public class UI_C_Config_Shortcut_Keyboard_Key_Lock : FairyGUI.GButton, IUIKeyBoard
	{
		public FairyGUI.Controller m_button;
		public FairyGUI.Controller m_State;
		public FairyGUI.Controller m_Type;
		public FairyGUI.GGraph m_Img_BackGround;
		public UI_C_Config_Shortcut_Keyboard_Keyz_Over m_Img_Over;
		public FairyGUI.GGraph m_Img_Line;
		public FairyGUI.GImage m_n53;
		public FairyGUI.GTextField m_Text_KeyCode;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public FairyGUI.Transition m_OverToSelectedOver;
		public FairyGUI.Transition m_SelectedOverToOver;
		public FairyGUI.Transition m_DownToUp;
		public FairyGUI.Transition m_Null;
		public FairyGUI.Transition m_Function;
		public const string URL = "ui://jsuuai76ppqbb2p1";

		public static UI_C_Config_Shortcut_Keyboard_Key_Lock CreateInstance()
		{
			return (UI_C_Config_Shortcut_Keyboard_Key_Lock)FairyGUI.UIPackage.CreateObject("PelreroUI", "C_Config_Shortcut_Keyboard_Key_Lock");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_State = GetControllerAt(1);
			m_Type = GetControllerAt(2);
			m_Img_BackGround = (FairyGUI.GGraph)GetChildAt(0);
			// This child is itself a component class, so the package must build it as
			// UI_C_Config_Shortcut_Keyboard_Keyz_Over or the cast throws.
			m_Img_Over = (UI_C_Config_Shortcut_Keyboard_Keyz_Over)GetChildAt(1);
			m_Img_Line = (FairyGUI.GGraph)GetChildAt(2);
			m_n53 = (FairyGUI.GImage)GetChildAt(3);
			m_Text_KeyCode = (FairyGUI.GTextField)GetChildAt(4);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToSelectedOver = GetTransitionAt(2);
			m_SelectedOverToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			m_Null = GetTransitionAt(5);
			m_Function = GetTransitionAt(6);
		}

		/// <summary>
		/// Called by the keyboard's Reload only for keys that have a bound action.
		/// </summary>
		public void SetOn()
		{
			m_State.SetSelectedIndex(1);
		}

		public void SetOff()
		{
			m_State.SetSelectedIndex(0);
		}

		/// <summary>
		/// Set on click; it stays until the next Reload calls SetUnselected.
		/// </summary>
		public void SetSelected()
		{
			m_Type.SetSelectedIndex(1);
		}

		public void SetUnselected()
		{
			m_Type.SetSelectedIndex(0);
		}
	}
}
