/*
 * Binds a PelreroUI quit button with an image and a description text to typed fields and five
 * transitions, all read by index after base construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Btn_Error_Quit : GButton
	{
		public Controller m_button;
		public GImage m_n12;
		public GTextField m_Text_Des;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public const string URL = "ui://jsuuai76roijb2jr";

		public static UI_Btn_Error_Quit CreateInstance()
		{
			return (UI_Btn_Error_Quit)UIPackage.CreateObject("PelreroUI", "Btn_Error_Quit");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_n12 = (GImage)GetChildAt(0);
			// Child 1 must be a text field, and the image at child 0 comes before it in the
			// component.
			m_Text_Des = (GTextField)GetChildAt(1);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
		}
	}
}
