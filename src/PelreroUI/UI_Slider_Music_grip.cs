/*
 * Music slider grip that acts as a button. It has three graphs plus a fourth touch graph.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Slider_Music_grip : GButton
	{
		public Controller m_button;
		public GGraph m_n0;
		public GGraph m_n1;
		public GGraph m_n2;
		public GGraph m_Touch;
		public const string URL = "ui://jsuuai76shzob2l5";

		public static UI_Slider_Music_grip CreateInstance()
		{
			return (UI_Slider_Music_grip)UIPackage.CreateObject("PelreroUI", "Slider_Music_grip");
		}

		public  override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The press-state controller that GButton looks up by the name "button".
			m_button = GetControllerAt(0);
			m_n0 = (GGraph)GetChildAt(0);
			m_n1 = (GGraph)GetChildAt(1);
			m_n2 = (GGraph)GetChildAt(2);
			// Child 3, a touch graph that the main menu grip does not have.
			m_Touch = (GGraph)GetChildAt(3);
		}
	}
}
