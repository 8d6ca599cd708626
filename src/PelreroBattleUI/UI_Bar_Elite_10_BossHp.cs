/*
 * Progress bar with a sizing image, the fill image, a title text and twenty more images, all bound
 * one by one by child index after construction. No controller or transition is bound.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_Elite_10_BossHp : GProgressBar
	{
		public GImage m_bar_Size;
		public GImage m_bar;
		public GTextField m_title;
		public GImage m_n4;
		public GImage m_n7;
		public GImage m_n8;
		public GImage m_n9;
		public GImage m_n10;
		public GImage m_n11;
		public GImage m_n12;
		public GImage m_n13;
		public GImage m_n14;
		public GImage m_n15;
		public GImage m_n16;
		public GImage m_n17;
		public GImage m_n18;
		public GImage m_n19;
		public GImage m_n20;
		public GImage m_n21;
		public GImage m_n22;
		public GImage m_n23;
		public GImage m_n24;
		public GImage m_n25;
		public const string URL = "ui://rkteh6xhnxrvma";

		public static UI_Bar_Elite_10_BossHp CreateInstance()
		{
			return (UI_Bar_Elite_10_BossHp)UIPackage.CreateObject("PelreroBattleUI", "Bar_Elite_10_BossHp");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Only indexes 0 to 2 have named roles; indexes 3 to 22 hold the numbered images.
			this.m_bar_Size = (GImage)this.GetChildAt(0);
			this.m_bar = (GImage)this.GetChildAt(1);
			this.m_title = (GTextField)this.GetChildAt(2);
			this.m_n4 = (GImage)this.GetChildAt(3);
			// Names jump from n4 to n7, so from here on the index equals the name number minus 3:
			// m_n7 is index 4 and m_n25 is index 22.
			this.m_n7 = (GImage)this.GetChildAt(4);
			this.m_n8 = (GImage)this.GetChildAt(5);
			this.m_n9 = (GImage)this.GetChildAt(6);
			this.m_n10 = (GImage)this.GetChildAt(7);
			this.m_n11 = (GImage)this.GetChildAt(8);
			this.m_n12 = (GImage)this.GetChildAt(9);
			this.m_n13 = (GImage)this.GetChildAt(10);
			this.m_n14 = (GImage)this.GetChildAt(11);
			this.m_n15 = (GImage)this.GetChildAt(12);
			this.m_n16 = (GImage)this.GetChildAt(13);
			this.m_n17 = (GImage)this.GetChildAt(14);
			this.m_n18 = (GImage)this.GetChildAt(15);
			this.m_n19 = (GImage)this.GetChildAt(16);
			this.m_n20 = (GImage)this.GetChildAt(17);
			this.m_n21 = (GImage)this.GetChildAt(18);
			this.m_n22 = (GImage)this.GetChildAt(19);
			this.m_n23 = (GImage)this.GetChildAt(20);
			this.m_n24 = (GImage)this.GetChildAt(21);
			// Inserting a child in the editor shifts every later field onto a different image.
			this.m_n25 = (GImage)this.GetChildAt(22);
		}
	}
}
