/*
 * Wraps a PelreroUI back button that holds a single text field and five hover and press
 * transitions, all bound by index after the base build.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Btn_Config_Makers_Back : GButton
	{
		public Controller m_button;
		public GTextField m_n16;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public const string URL = "ui://jsuuai76ctomb1at";

		public static UI_Btn_Config_Makers_Back CreateInstance()
		{
			return (UI_Btn_Config_Makers_Back)UIPackage.CreateObject("PelreroUI", "Btn_Config_Makers_Back");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			// Child 0 is the only child read; if the component's first child is not a text field,
			// this line throws.
			m_n16 = (GTextField)GetChildAt(0);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
		}
	}
}
