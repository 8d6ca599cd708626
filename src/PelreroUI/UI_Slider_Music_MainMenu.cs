/*
 * Main menu version of the music slider, with its own grip class and the same three-child layout.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Slider_Music_MainMenu : GSlider
	{
		public GGraph m_n0;
		public GGraph m_bar;
		public UI_Slider_Music_grip_MainMenu m_grip;
		public const string URL = "ui://jsuuai76rc43b2na";

		public static UI_Slider_Music_MainMenu CreateInstance()
		{
			return (UI_Slider_Music_MainMenu)UIPackage.CreateObject("PelreroUI", "Slider_Music_MainMenu");
		}

		public  override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 to 2: background, bar and grip, matching the non-menu slider.
			m_n0 = (GGraph)GetChildAt(0);
			m_bar = (GGraph)GetChildAt(1);
			// Throws InvalidCastException unless child 2 is the main menu grip class.
			m_grip = (UI_Slider_Music_grip_MainMenu)GetChildAt(2);
		}
	}
}
