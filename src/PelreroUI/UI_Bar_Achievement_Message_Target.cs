/*
 * A progress-bar component for the PelreroUI package, created through CreateInstance and bound to
 * its child graph and image by index.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Bar_Achievement_Message_Target: GProgressBar
	{
		public GGraph m_bar;
		public GImage m_Img;
		public const string URL = "ui://jsuuai76hj9817p";
 
		public static UI_Bar_Achievement_Message_Target CreateInstance()
		{
			return (UI_Bar_Achievement_Message_Target)UIPackage.CreateObject("PelreroUI", "Bar_Achievement_Message_Target");
		}
 
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Children are read by position, so the package layout's child order must match these
			// casts.
			m_bar = (GGraph)GetChildAt(0);
			m_Img = (GImage)GetChildAt(1);
		}
	}
}
