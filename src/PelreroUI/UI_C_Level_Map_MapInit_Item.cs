/*
 * Binds a button-based map init entry: a tower loader, a name text, two controllers and eight
 * transitions. Five transitions cover the up, over and down button states, and three more are
 * named m_Init, m_SelectedInit and m_BanInit. The class only binds children, controllers and
 * transitions by index and sets nothing itself.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
	public class UI_C_Level_Map_MapInit_Item : GButton
	{
		public Controller m_button;
		public Controller m_Type;
		public GGraph m_n23;
		public GGraph m_Img_Line;
		public GLoader m_Loader_Tower;
		public GTextField m_Text_Name;
		public GGraph m_n24;
		public GTextField m_n25;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public Transition m_Init;
		public Transition m_SelectedInit;
		public Transition m_BanInit;
		public const string URL = "ui://jsuuai76o6a1b23w";

		public static UI_C_Level_Map_MapInit_Item CreateInstance()
		{
			return (UI_C_Level_Map_MapInit_Item)UIPackage.CreateObject("PelreroUI", "C_Level_Map_MapInit_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Here m_button is at controller index 0 and m_Type at 1, while UpState uses the
			// reverse order, so controller indices cannot be copied between these classes.
			m_button = GetControllerAt(0);
			m_Type = GetControllerAt(1);
			m_n23 = (GGraph)this.GetChildAt(0);
			m_Img_Line = (GGraph)this.GetChildAt(1);
			m_Loader_Tower = (GLoader)this.GetChildAt(2);
			m_Text_Name = (GTextField)this.GetChildAt(3);
			m_n24 = (GGraph)this.GetChildAt(4);
			m_n25 = (GTextField)this.GetChildAt(5);
			m_UpToOver = this.GetTransitionAt(0);
			m_OverToUp = this.GetTransitionAt(1);
			m_OverToDown = this.GetTransitionAt(2);
			m_DownToOver = this.GetTransitionAt(3);
			m_DownToUp = this.GetTransitionAt(4);
			m_Init = this.GetTransitionAt(5);
			m_SelectedInit = this.GetTransitionAt(6);
			m_BanInit = this.GetTransitionAt(7);
		}
	}
}
