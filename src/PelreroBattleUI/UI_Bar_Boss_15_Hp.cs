/*
 * Progress bar that, once built from the package, caches sixteen images by position, with a sizing
 * image at index 0 and the fill image m_bar at index 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_Boss_15_Hp : GProgressBar
	{
		public GImage m_Size;
		public GImage m_bar;
		public GImage m_n0;
		public GImage m_n3;
		public GImage m_n4;
		public GImage m_n5;
		public GImage m_n6;
		public GImage m_n7;
		public GImage m_n8;
		public GImage m_n9;
		public GImage m_n11;
		public GImage m_n12;
		public GImage m_n13;
		public GImage m_n14;
		public GImage m_n15;
		public GImage m_n16;
		public const string URL = "ui://rkteh6xhnxrvt4";

		public static UI_Bar_Boss_15_Hp CreateInstance()
		{
			return (UI_Bar_Boss_15_Hp)UIPackage.CreateObject("PelreroBattleUI", "Bar_Boss_15_Hp");
		}

		/// <summary>
		/// The child lookups here rely on the children already existing when this override runs.
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.m_Size = (GImage)this.GetChildAt(0);
			this.m_bar = (GImage)this.GetChildAt(1);
			this.m_n0 = (GImage)this.GetChildAt(2);
			this.m_n3 = (GImage)this.GetChildAt(3);
			this.m_n4 = (GImage)this.GetChildAt(4);
			this.m_n5 = (GImage)this.GetChildAt(5);
			this.m_n6 = (GImage)this.GetChildAt(6);
			this.m_n7 = (GImage)this.GetChildAt(7);
			this.m_n8 = (GImage)this.GetChildAt(8);
			this.m_n9 = (GImage)this.GetChildAt(9);
			// Field names skip n10 but indexes do not: m_n11 is child 10, so names are no guide to
			// positions.
			this.m_n11 = (GImage)this.GetChildAt(10);
			this.m_n12 = (GImage)this.GetChildAt(11);
			this.m_n13 = (GImage)this.GetChildAt(12);
			this.m_n14 = (GImage)this.GetChildAt(13);
			this.m_n15 = (GImage)this.GetChildAt(14);
			this.m_n16 = (GImage)this.GetChildAt(15);
		}
	}
}
