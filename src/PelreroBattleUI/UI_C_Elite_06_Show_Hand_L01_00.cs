/*
 * Leaf of the left-hand chain: two images and no transitions, cached by index after the base class
 * builds the component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_06_Show_Hand_L01_00 : GComponent
	{
		public GImage m_n52;
		public GImage m_n56;

		public const string URL = "ui://rkteh6xhr58zb2ht";

		public static UI_C_Elite_06_Show_Hand_L01_00 CreateInstance()
		{
			return (UI_C_Elite_06_Show_Hand_L01_00)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Show_Hand_L01_00");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n52 = (GImage)GetChildAt(0);
			m_n56 = (GImage)GetChildAt(1);
		}
	}
}
