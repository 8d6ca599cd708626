/*
 * Exposes the five images of C_Elite_Hp_00_L, which serves as child 1 of UI_C_Elite_Hp_00. The
 * images are bound by position once the base class has built them from XML.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_Hp_00_L : GComponent
	{
		public GImage m_n18;
		public GImage m_n20;
		public GImage m_n21;
		public GImage m_n22;
		public GImage m_n23;
		public const string URL = "ui://rkteh6xhsolbb2cf";

		public static UI_C_Elite_Hp_00_L CreateInstance()
		{
			return (UI_C_Elite_Hp_00_L)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_Hp_00_L");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Positions 0 to 4 must all be images, and any other type fails the cast.
			m_n18 = (GImage)GetChildAt(0);
			m_n20 = (GImage)GetChildAt(1);
			m_n21 = (GImage)GetChildAt(2);
			m_n22 = (GImage)GetChildAt(3);
			m_n23 = (GImage)GetChildAt(4);
		}
	}
}
