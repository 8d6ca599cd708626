/*
 * Progress bar caching a background image, the fill image and a title text by child index after
 * FairyGUI constructs it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_Elite_09_BossHp : GProgressBar
	{
		public GImage m_n0;
		public GImage m_bar;
		public GTextField m_title;
		public const string URL = "ui://rkteh6xhnxrvl9";

		public static UI_Bar_Elite_09_BossHp CreateInstance()
		{
			// The cast fails unless the item is registered to this class.
			return (UI_Bar_Elite_09_BossHp)UIPackage.CreateObject("PelreroBattleUI", "Bar_Elite_09_BossHp");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.m_n0 = (GImage)this.GetChildAt(0);
			this.m_bar = (GImage)this.GetChildAt(1);
			this.m_title = (GTextField)this.GetChildAt(2);
		}
	}
}
