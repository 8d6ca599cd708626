/*
 * Declares the row button used by the shortcut list, a FairyGUI GButton whose controllers, text
 * fields, graph and transitions are bound by index in ConstructFromXML. UI_C_Config_Shortcut fills
 * the name and key texts and moves m_Type between index 0 (idle) and 1 (waiting for a new key).
 */
namespace PelreroUI
{
	public class UI_C_Config_Shortcut_Item : FairyGUI.GButton
	{
		public FairyGUI.Controller m_button;
		public FairyGUI.Controller m_Type;
		public FairyGUI.GImage m_Img_Over;
		public FairyGUI.GImage m_Img_Down;
		public FairyGUI.GTextField m_Text_Shortcut_Name;
		public FairyGUI.GTextField m_Text_Shortcut_Key;
		public FairyGUI.GTextField m_Text_Shortcut_Key_Wink;
		public FairyGUI.GTextField m_Text_Shortcut_Tip_0;
		public FairyGUI.GTextField m_Text_Shortcut_Tip_1;
		public FairyGUI.GGraph m_n59;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public FairyGUI.Transition m_NormalToPut;
		public FairyGUI.Transition m_PutToNormal;
		public FairyGUI.Transition m_OverToDown;
		public FairyGUI.Transition m_DownToOver;
		public FairyGUI.Transition m_DownToUp;
		public FairyGUI.Transition m_Wink;
		public const string URL = "ui://jsuuai76na5n18q";

		public static UI_C_Config_Shortcut_Item CreateInstance()
		{
			return (UI_C_Config_Shortcut_Item)FairyGUI.UIPackage.CreateObject("PelreroUI", "C_Config_Shortcut_Item");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Controllers, children and transitions are indexed separately, so index 0 here and
			// index 0 in GetChildAt refer to different objects.
			m_button = GetControllerAt(0);
			m_Type = GetControllerAt(1);
			// Child order must match the package; a child of another type makes the cast throw.
			m_Img_Over = (FairyGUI.GImage)GetChildAt(0);
			m_Img_Down = (FairyGUI.GImage)GetChildAt(1);
			m_Text_Shortcut_Name = (FairyGUI.GTextField)GetChildAt(2);
			m_Text_Shortcut_Key = (FairyGUI.GTextField)GetChildAt(3);
			// The shortcut list writes the same key text into this field and m_Text_Shortcut_Key.
			m_Text_Shortcut_Key_Wink = (FairyGUI.GTextField)GetChildAt(4);
			m_Text_Shortcut_Tip_0 = (FairyGUI.GTextField)GetChildAt(5);
			m_Text_Shortcut_Tip_1 = (FairyGUI.GTextField)GetChildAt(6);
			m_n59 = (FairyGUI.GGraph)GetChildAt(7);
			// Eight transitions, indices 0 to 7, bound by position like the children.
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_NormalToPut = GetTransitionAt(2);
			m_PutToNormal = GetTransitionAt(3);
			m_OverToDown = GetTransitionAt(4);
			m_DownToOver = GetTransitionAt(5);
			m_DownToUp = GetTransitionAt(6);
			m_Wink = GetTransitionAt(7);
		}
	}
}
