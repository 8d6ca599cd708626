/*
 * Progress bar that caches its graph and two images by child index after construction, while
 * GProgressBar itself drives the fill.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_BossHp_Boss_16 : GProgressBar
	{
		public GGraph m_bar;
		public GImage m_n0;
		public GImage m_Size;
		public const string URL = "ui://rkteh6xhiucmb1y8";

		public static UI_Bar_BossHp_Boss_16 CreateInstance()
		{
			// The cast needs this class registered as the item's extension.
			return (UI_Bar_BossHp_Boss_16)UIPackage.CreateObject("PelreroBattleUI", "Bar_BossHp_Boss_16");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.m_bar = (GGraph)this.GetChildAt(0);
			this.m_n0 = (GImage)this.GetChildAt(1);
			this.m_Size = (GImage)this.GetChildAt(2);
		}
	}
}
