/*
 * Binds one volume row of the main menu settings: a slider, a mute checkbox, and tip and name
 * texts, each by child index. The settings window uses the slider and checkbox of its music and
 * sound-effect rows to store volumes and mute flags in SystemConfig.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;

namespace PelreroUI
{
	public partial class UI_C_MainMenu_Config_Volume : GComponent
	{
		public UI_Slider_Music_MainMenu m_C_slider;
		public UI_Btn_Check_MainMenu m_C_checkbox;
		public GTextField m_Text_Tip;
		public GTextField m_Text_Name;

		public const string URL = "ui://jsuuai76rc43b2nf";

		public static UI_C_MainMenu_Config_Volume CreateInstance()
		{
			return (UI_C_MainMenu_Config_Volume)UIPackage.CreateObject("PelreroUI", "C_MainMenu_Config_Volume");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_C_slider = (UI_Slider_Music_MainMenu)GetChildAt(0);
			m_C_checkbox = (UI_Btn_Check_MainMenu)GetChildAt(1);
			m_Text_Tip = (GTextField)GetChildAt(2);
			m_Text_Name = (GTextField)GetChildAt(3);
		}
	}
}
