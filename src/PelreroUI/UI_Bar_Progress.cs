/*
 * A UI component holding a background image, the achievement progress bar and a title text, bound
 * by child index when it is constructed from the package.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Bar_Progress: GComponent
	{
		public GImage m_n43;
		public UI_Bar_Achievement_Message_Target m_Bar_Progress;
		public GTextField m_title;
		public const string URL = "ui://jsuuai76ukwgzb2vx";
 
		public static UI_Bar_Progress CreateInstance()
		{
			return (UI_Bar_Progress)UIPackage.CreateObject("PelreroUI", "Bar_Progress");
		}
 
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Binding follows child order 0 to 2, and a reordered layout would make these casts
			// throw.
			m_n43 = (GImage)GetChildAt(0);
			m_Bar_Progress = (UI_Bar_Achievement_Message_Target)GetChildAt(1);
			m_title = (GTextField)GetChildAt(2);
		}
	}
}
