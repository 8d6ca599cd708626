/*
 * Wraps the blurred background image component so it can be created from the package by name.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Img_Blur : GComponent
	{
		public GImage m_Img_Blur_BackGround;
		public const string URL = "ui://jsuuai76jtt7b1ik";

		public static UI_Img_Blur CreateInstance()
		{
			return (UI_Img_Blur)UIPackage.CreateObject("PelreroUI", "Img_Blur");
		}

		public  override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The only child, the background image, at index 0.
			m_Img_Blur_BackGround = (GImage)GetChildAt(0);
		}
	}
}
