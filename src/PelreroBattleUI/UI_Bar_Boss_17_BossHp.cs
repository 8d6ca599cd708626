/*
 * Progress bar that caches a graph, its fill image and one more image by child index when FairyGUI
 * constructs it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_Boss_17_BossHp : GProgressBar
	{
		public GGraph m_n0;
		public GImage m_bar;
		public GImage m_n2;
		public const string URL = "ui://rkteh6xhnxrvke";

		public static UI_Bar_Boss_17_BossHp CreateInstance()
		{
			return (UI_Bar_Boss_17_BossHp)UIPackage.CreateObject("PelreroBattleUI", "Bar_Boss_17_BossHp");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// A type change at any index in the editor makes the matching cast throw.
			this.m_n0 = (GGraph)this.GetChildAt(0);
			this.m_bar = (GImage)this.GetChildAt(1);
			this.m_n2 = (GImage)this.GetChildAt(2);
		}
	}
}
