/*
 * Scanning-light effect on a supply card: two images and one Scan transition, bound by index when
 * built from XML, with no further logic here.
 */
using UnityEngine;
using FairyGUI;


namespace PelreroBattleUI
{
	public class UI_C_Supply_Item_ScanLight : GComponent
	{
		public GImage m_n24;
		public GImage m_n26;
		public Transition m_Scan;
		public const string URL = "ui://rkteh6xhjwgwb2ny";

		public static UI_C_Supply_Item_ScanLight CreateInstance()
		{
			return (UI_C_Supply_Item_ScanLight)UIPackage.CreateObject("PelreroBattleUI", "C_Supply_Item_ScanLight");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n24 = (GImage)GetChildAt(0);
			m_n26 = (GImage)GetChildAt(1);
			m_Scan = GetTransitionAt(0);
		}
	}
}
