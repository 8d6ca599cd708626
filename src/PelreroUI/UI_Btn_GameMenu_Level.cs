/*
 * Binds a PelreroUI menu button with nine images, a title and a shadow to typed fields and nine
 * transitions. Along with the hover and press transitions, m_Selected and m_Up, it reads m_C and
 * m_D at indexes 7 and 8. The three m_C_D images are mixed in with the others at children 1, 4 and
 * 7, so every child index depends on where they sit.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Btn_GameMenu_Level : GButton
	{
		public Controller m_button;
		public GImage m_n21;
		public GImage m_C_D_Down;
		public GImage m_n26;
		public GImage m_Img_BackGround;
		public GImage m_C_D_Up;
		public GImage m_n24;
		public GImage m_n22;
		public GImage m_C_D_Over;
		public GImage m_n25;
		public GTextField m_Text_Title_Shadow;
		public GTextField m_Text_Title;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public Transition m_Selected;
		public Transition m_Up;
		public Transition m_C;
		public Transition m_D;
		public const string URL = "ui://jsuuai76ingyb2pq";

		public static UI_Btn_GameMenu_Level CreateInstance()
		{
			return (UI_Btn_GameMenu_Level)UIPackage.CreateObject("PelreroUI", "Btn_GameMenu_Level");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_n21 = (GImage)GetChildAt(0);
			m_C_D_Down = (GImage)GetChildAt(1);
			m_n26 = (GImage)GetChildAt(2);
			m_Img_BackGround = (GImage)GetChildAt(3);
			m_C_D_Up = (GImage)GetChildAt(4);
			m_n24 = (GImage)GetChildAt(5);
			m_n22 = (GImage)GetChildAt(6);
			m_C_D_Over = (GImage)GetChildAt(7);
			m_n25 = (GImage)GetChildAt(8);
			// The text fields come last, at 9 and 10, so a component with fewer than eleven
			// children throws at these lines.
			m_Text_Title_Shadow = (GTextField)GetChildAt(9);
			m_Text_Title = (GTextField)GetChildAt(10);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			m_Selected = GetTransitionAt(5);
			m_Up = GetTransitionAt(6);
			m_C = GetTransitionAt(7);
			m_D = GetTransitionAt(8);
		}
	}
}
