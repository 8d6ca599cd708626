/*
 * Binds one labelled settings row of the main menu: a combo box at child 0 and its name text at
 * child 1. The settings window reaches it through its resolution, display-mode and language items.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;

namespace PelreroUI
{
	public partial class UI_C_MainMenu_Config_Item : GComponent
	{
		public UI_ComboBox_Config_MainMenu m_C_ComboBox;
		public GTextField m_Text_Name;

		public const string URL = "ui://jsuuai76rc43b2n9";

		public static UI_C_MainMenu_Config_Item CreateInstance()
		{
			return (UI_C_MainMenu_Config_Item)UIPackage.CreateObject("PelreroUI", "C_MainMenu_Config_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_C_ComboBox = (UI_ComboBox_Config_MainMenu)GetChildAt(0);
			m_Text_Name = (GTextField)GetChildAt(1);
		}
	}
}
