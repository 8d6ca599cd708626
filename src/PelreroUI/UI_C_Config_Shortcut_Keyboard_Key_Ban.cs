/*
 * Binds a key button built from the PelreroUI package, with a background, line, icon, key text,
 * and a ban graph. It has two controllers, six children and nine transitions, all bound by index
 * in ConstructFromXML. It does not implement IUIKeyBoard, so the shortcut keyboard's Reload skips
 * it and never maps it to a KeyCode or gives it handlers.
 */
namespace PelreroUI
{
	public class UI_C_Config_Shortcut_Keyboard_Key_Ban : FairyGUI.GButton
	{
		public FairyGUI.Controller m_button;
		public FairyGUI.Controller m_State;
		public FairyGUI.GGraph m_Img_BackGround;
		public FairyGUI.GGraph m_Img_Line;
		public FairyGUI.GImage m_n53;
		public FairyGUI.GTextField m_Text_KeyCode;
		public FairyGUI.GGraph m_n59;
		public FairyGUI.GGraph m_Img_Ban;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public FairyGUI.Transition m_OverToSelectedOver;
		public FairyGUI.Transition m_SelectedOverToOver;
		public FairyGUI.Transition m_DownToUp;
		public FairyGUI.Transition m_Null;
		public FairyGUI.Transition m_Function;
		public FairyGUI.Transition m_Wink;
		public FairyGUI.Transition m_Ban;
		public const string URL = "ui://jsuuai76pljgzb2xf";

		public static UI_C_Config_Shortcut_Keyboard_Key_Ban CreateInstance()
		{
			return (UI_C_Config_Shortcut_Keyboard_Key_Ban)FairyGUI.UIPackage.CreateObject("PelreroUI", "C_Config_Shortcut_Keyboard_Key_Ban");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Two controllers, indices 0 and 1, counted apart from the children and transitions.
			m_button = GetControllerAt(0);
			m_State = GetControllerAt(1);
			// Six children at indices 0 to 5; a different order in the package makes a cast throw.
			m_Img_BackGround = (FairyGUI.GGraph)GetChildAt(0);
			m_Img_Line = (FairyGUI.GGraph)GetChildAt(1);
			m_n53 = (FairyGUI.GImage)GetChildAt(2);
			m_Text_KeyCode = (FairyGUI.GTextField)GetChildAt(3);
			m_n59 = (FairyGUI.GGraph)GetChildAt(4);
			m_Img_Ban = (FairyGUI.GGraph)GetChildAt(5);
			// Nine transitions at indices 0 to 8, bound in the package's order.
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToSelectedOver = GetTransitionAt(2);
			m_SelectedOverToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			m_Null = GetTransitionAt(5);
			m_Function = GetTransitionAt(6);
			m_Wink = GetTransitionAt(7);
			m_Ban = GetTransitionAt(8);
		}
	}
}
