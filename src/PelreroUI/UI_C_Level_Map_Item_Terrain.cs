/*
 * Binds a terrain entry by child index: two graphs plus lifetime and point text fields. That is
 * the same text pair as the construct entry, but without its fragment list, and the class holds no
 * behaviour of its own.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
	public class UI_C_Level_Map_Item_Terrain : GComponent
	{
		public GGraph m_n7;
		public GGraph m_n2;
		public GTextField m_Text_LifeTime;
		public GTextField m_Text_Point;
		public const string URL = "ui://jsuuai76f77vb23g";

		public static UI_C_Level_Map_Item_Terrain CreateInstance()
		{
			return (UI_C_Level_Map_Item_Terrain)UIPackage.CreateObject("PelreroUI", "C_Level_Map_Item_Terrain");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n7 = (GGraph)this.GetChildAt(0);
			m_n2 = (GGraph)this.GetChildAt(1);
			m_Text_LifeTime = (GTextField)this.GetChildAt(2);
			m_Text_Point = (GTextField)this.GetChildAt(3);
		}
	}
}
