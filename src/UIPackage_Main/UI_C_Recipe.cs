/*
 * Binds a recipe panel's background graph and list from the package by child index; CreateInstance
 * builds it through UIPackage.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace UIPackage_Main
{
	public partial class UI_C_Recipe : GComponent
	{
		public GGraph m_Graph_Bg;
		public GList m_List;
		public const string URL = "ui://y3kotzkfjd94o";

		public static UI_C_Recipe CreateInstance()
		{
			return (UI_C_Recipe)UIPackage.CreateObject("UIPackage_Main", "C_Recipe");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Graph_Bg = (GGraph)GetChildAt(0);
			m_List = (GList)GetChildAt(1);
		}
	}
}
