/*
 * Binds a component of fifteen images, taken in child order 0 to 14, plus a controller named
 * m_Speed. Other code can change what the component shows by setting that controller's
 * selectedIndex. The images each page shows are defined in the package layout, not here.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_C_Boss_15_Speed:GComponent
    {
		public Controller m_Speed;
		public GImage m_n36;
		public GImage m_n37;
		public GImage m_n38;
		public GImage m_n39;
		public GImage m_n40;
		public GImage m_n41;
		public GImage m_n42;
		public GImage m_n43;
		public GImage m_n44;
		public GImage m_n45;
		public GImage m_n46;
		public GImage m_n47;
		public GImage m_n48;
		public GImage m_n49;
		public GImage m_n50;
		public const string URL = "ui://rkteh6xhppqbb2q8";

		public static UI_C_Boss_15_Speed CreateInstance()
		{
			return (UI_C_Boss_15_Speed)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_15_Speed");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controllers are indexed separately from children, so m_Speed is controller 0 while
			// the images start again at child 0.
			m_Speed = GetControllerAt(0);
			m_n36 = (GImage)GetChildAt(0);
			m_n37 = (GImage)GetChildAt(1);
			m_n38 = (GImage)GetChildAt(2);
			m_n39 = (GImage)GetChildAt(3);
			m_n40 = (GImage)GetChildAt(4);
			m_n41 = (GImage)GetChildAt(5);
			m_n42 = (GImage)GetChildAt(6);
			m_n43 = (GImage)GetChildAt(7);
			m_n44 = (GImage)GetChildAt(8);
			m_n45 = (GImage)GetChildAt(9);
			m_n46 = (GImage)GetChildAt(10);
			m_n47 = (GImage)GetChildAt(11);
			m_n48 = (GImage)GetChildAt(12);
			m_n49 = (GImage)GetChildAt(13);
			m_n50 = (GImage)GetChildAt(14);
		}
    }
}
