/*
 * Binds an overview package entry made of one graph and one text field, children 0 and 1;
 * CreateInstance builds it from the PelreroUI package by name and casts the result.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
	public class UI_C_Level_Map_OverView_Package_Item : GComponent
	{
		public GGraph m_n98;
		public GTextField m_n99;
		public const string URL = "ui://jsuuai76o6a1b23z";

		public static UI_C_Level_Map_OverView_Package_Item CreateInstance()
		{
			return (UI_C_Level_Map_OverView_Package_Item)UIPackage.CreateObject("PelreroUI", "C_Level_Map_OverView_Package_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n98 = (GGraph)this.GetChildAt(0);
			m_n99 = (GTextField)this.GetChildAt(1);
		}
	}
}
