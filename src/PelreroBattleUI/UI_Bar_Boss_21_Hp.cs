/*
 * Minimal progress bar with only the fill image and a sizing image, bound by child index after
 * construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_Boss_21_Hp : GProgressBar
	{
		public GImage m_bar;
		public GImage m_Size;
		public const string URL = "ui://rkteh6xhnxrvw3";

		public static UI_Bar_Boss_21_Hp CreateInstance()
		{
			return (UI_Bar_Boss_21_Hp)UIPackage.CreateObject("PelreroBattleUI", "Bar_Boss_21_Hp");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// The fill image sits at index 0, so it draws beneath m_Size.
			this.m_bar = (GImage)this.GetChildAt(0);
			this.m_Size = (GImage)this.GetChildAt(1);
		}
	}
}
