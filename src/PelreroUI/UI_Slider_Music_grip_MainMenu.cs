/*
 * Main menu music slider grip that acts as a button. It has three graph children and no separate
 * touch graph.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Slider_Music_grip_MainMenu : GButton
	{
		public Controller m_button;
		public GGraph m_n0;
		public GGraph m_n1;
		public GGraph m_n2;
		public const string URL = "ui://jsuuai76rc43b2nb";

		public static UI_Slider_Music_grip_MainMenu CreateInstance()
		{
			return (UI_Slider_Music_grip_MainMenu)UIPackage.CreateObject("PelreroUI", "Slider_Music_grip_MainMenu");
		}

		public  override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The "button" controller for press states, followed by graphs at indices 0 to 2.
			m_button = GetControllerAt(0);
			m_n0 = (GGraph)GetChildAt(0);
			m_n1 = (GGraph)GetChildAt(1);
			m_n2 = (GGraph)GetChildAt(2);
		}
	}
}
