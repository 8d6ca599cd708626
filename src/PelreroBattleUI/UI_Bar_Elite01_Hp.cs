/*
 * Progress bar with just a fill image and a title text, bound by index after FairyGUI constructs
 * the component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_Elite01_Hp : GProgressBar
	{
		public GImage m_bar;
		public GTextField m_title;
		public const string URL = "ui://rkteh6xhle405x";

		public static UI_Bar_Elite01_Hp CreateInstance()
		{
			return (UI_Bar_Elite01_Hp)UIPackage.CreateObject("PelreroBattleUI", "Bar_Elite01_Hp");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// The fill is first and the title second, so the text draws over the fill.
			this.m_bar = (GImage)this.GetChildAt(0);
			this.m_title = (GTextField)this.GetChildAt(1);
		}
	}
}
