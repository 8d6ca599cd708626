/*
 * Binds a single graph child at index 0 for an overview construct entry and nothing else;
 * CreateInstance builds it from the PelreroUI package by name.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
	public class UI_C_Level_Map_OverView_Construct_Item : GComponent
	{
		public GGraph m_n82;
		public const string URL = "ui://jsuuai76o6a1b240";

		public static UI_C_Level_Map_OverView_Construct_Item CreateInstance()
		{
			return (UI_C_Level_Map_OverView_Construct_Item)UIPackage.CreateObject("PelreroUI", "C_Level_Map_OverView_Construct_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n82 = (GGraph)this.GetChildAt(0);
		}
	}
}
