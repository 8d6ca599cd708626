/*
 * Binds a PelreroUI button whose down, up and over looks are three loaders, plus a title and its
 * shadow text. ConstructFromXML assigns them and five transitions by index. Nothing here sets the
 * loaders' urls.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Btn_Config_Window : GButton
	{
		public Controller m_button;
		public GLoader m_Img_Down;
		public GLoader m_Img_Up;
		public GLoader m_Img_Over;
		public GTextField m_Text_Title_Shadow;
		public GTextField m_Text_Title;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public const string URL = "ui://jsuuai76r7m7zb2x1";

		public static UI_Btn_Config_Window CreateInstance()
		{
			return (UI_Btn_Config_Window)UIPackage.CreateObject("PelreroUI", "Btn_Config_Window");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			// The loaders come first, at indexes 0 to 2 in down, up, over order, which differs
			// from the transition order below.
			m_Img_Down = (GLoader)GetChildAt(0);
			m_Img_Up = (GLoader)GetChildAt(1);
			m_Img_Over = (GLoader)GetChildAt(2);
			m_Text_Title_Shadow = (GTextField)GetChildAt(3);
			m_Text_Title = (GTextField)GetChildAt(4);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
		}
	}
}
