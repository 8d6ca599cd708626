/*
 * Binds two graphs and a show transition by index for the light element that the turret equipment
 * panel holds as its second child.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace UIPackage_Main
{
	public partial class UI_C_TurretEquipment_Light : GComponent
	{
		public GGraph m_Graph_Bg;
		public GGraph m_n3;
		public Transition m_Show;
		public const string URL = "ui://y3kotzkfw8e014";

		public static UI_C_TurretEquipment_Light CreateInstance()
		{
			return (UI_C_TurretEquipment_Light)UIPackage.CreateObject("UIPackage_Main", "C_TurretEquipment_Light");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Graph_Bg = (GGraph)GetChildAt(0);
			m_n3 = (GGraph)GetChildAt(1);
			m_Show = GetTransitionAt(0);
		}
	}
}
