/*
 * Progress bar holding a background image, a fill image and title text, each cached by child index
 * after FairyGUI builds it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_Elite_05 : GProgressBar
	{
		public GImage m_backGround;
		public GImage m_bar;
		public GTextField m_title;
		public const string URL = "ui://rkteh6xhwgeyyn";

		public static UI_Bar_Elite_05 CreateInstance()
		{
			return (UI_Bar_Elite_05)UIPackage.CreateObject("PelreroBattleUI", "Bar_Elite_05");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Index order is background, fill, title, which is also the back-to-front draw order.
			this.m_backGround = (GImage)this.GetChildAt(0);
			this.m_bar = (GImage)this.GetChildAt(1);
			this.m_title = (GTextField)this.GetChildAt(2);
		}
	}
}
