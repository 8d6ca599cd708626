/*
 * Music volume slider with a background graph, a bar graph and a custom grip, bound by position.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Slider_Music : GSlider
	{
		public GGraph m_n0;
		public GGraph m_bar;
		public UI_Slider_Music_grip m_grip;
		public const string URL = "ui://jsuuai76shzob2l4";

		public static UI_Slider_Music CreateInstance()
		{
			return (UI_Slider_Music)UIPackage.CreateObject("PelreroUI", "Slider_Music");
		}

		public  override void ConstructFromXML(XML xml)
		{
			// GSlider itself finds its bar and grip by name during base construction. These fields
			// only give typed access to them.
			base.ConstructFromXML(xml);

			m_n0 = (GGraph)GetChildAt(0);
			m_bar = (GGraph)GetChildAt(1);
			// The grip must be a UI_Slider_Music_grip, or this cast throws.
			m_grip = (UI_Slider_Music_grip)GetChildAt(2);
		}
	}
}
