/*
 * Progress bar caching four images, the fill image at index 2 and a title field at index 5, each
 * by position after construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_Elite_04_1 : GProgressBar
	{
		public GImage m_n6;
		public GImage m_n3;
		public GImage m_bar;
		public GImage m_n9;
		public GImage m_n7;
		public GTextField m_title;
		public const string URL = "ui://rkteh6xhdfehdw";

		public static UI_Bar_Elite_04_1 CreateInstance()
		{
			// Needs the PelreroBattleUI package loaded first.
			return (UI_Bar_Elite_04_1)UIPackage.CreateObject("PelreroBattleUI", "Bar_Elite_04_1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.m_n6 = (GImage)this.GetChildAt(0);
			this.m_n3 = (GImage)this.GetChildAt(1);
			this.m_bar = (GImage)this.GetChildAt(2);
			this.m_n9 = (GImage)this.GetChildAt(3);
			this.m_n7 = (GImage)this.GetChildAt(4);
			// The title is last, so it draws above every image.
			this.m_title = (GTextField)this.GetChildAt(5);
		}
	}
}
