/*
 * Binds the shortcut restore control's background, custom over-state child, line graph and key
 * label by index after base construction. It has no controllers or transitions. m_Text_KeyCode is
 * the text callers write to.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_Btn_Shortcut_Restore : GComponent
	{
		public FairyGUI.GGraph m_Img_BackGround;
		public UI_C_Config_Shortcut_Keyboard_Keyz_Over m_Img_Over;
		public FairyGUI.GGraph m_Img_Line;
		public FairyGUI.GTextField m_Text_KeyCode;
		public const string URL = "ui://rkteh6xhjw67zb2ty";

		public static UI_Btn_Shortcut_Restore CreateInstance()
		{
			return (UI_Btn_Shortcut_Restore)UIPackage.CreateObject("PelreroBattleUI", "Btn_Shortcut_Restore");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Img_BackGround = (FairyGUI.GGraph)GetChildAt(0);
			// Child 1 must be an instance of the custom over-state component, or this cast throws.
			m_Img_Over = (UI_C_Config_Shortcut_Keyboard_Keyz_Over)GetChildAt(1);
			m_Img_Line = (FairyGUI.GGraph)GetChildAt(2);
			m_Text_KeyCode = (FairyGUI.GTextField)GetChildAt(3);

		}
	}
}
