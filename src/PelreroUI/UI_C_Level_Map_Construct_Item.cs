/*
 * Binds a button-based row: a lifetime text, a point text, increase and decrease buttons of type
 * UI_Btn_ChangePoint, a construct loader, and transitions between the up and over states. It only
 * binds its children by index; filling the texts and handling the point buttons happens outside
 * this class.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
	public class UI_C_Level_Map_Construct_Item : GButton
	{
		public Controller m_button;
		public GGraph m_Img_Line;
		public GGraph m_BackGround;
		public GTextField m_Text_LifeTime;
		public GTextField m_Text_Point;
		public UI_Btn_ChangePoint m_Btn_Point_Increase;
		public UI_Btn_ChangePoint m_Btn_Point_Decrease;
		public GGraph m_Over;
		public GGraph m_n26;
		public GLoader m_C_Loader_Construct;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public const string URL = "ui://jsuuai76f77vb23d";

		public static UI_C_Level_Map_Construct_Item CreateInstance()
		{
			return (UI_C_Level_Map_Construct_Item)UIPackage.CreateObject("PelreroUI", "C_Level_Map_Construct_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_Img_Line = (GGraph)this.GetChildAt(0);
			m_BackGround = (GGraph)this.GetChildAt(1);
			m_Text_LifeTime = (GTextField)this.GetChildAt(2);
			m_Text_Point = (GTextField)this.GetChildAt(3);
			// Both point buttons share the UI_Btn_ChangePoint type and differ only by child index:
			// 4 for increase and 5 for decrease.
			m_Btn_Point_Increase = (UI_Btn_ChangePoint)this.GetChildAt(4);
			m_Btn_Point_Decrease = (UI_Btn_ChangePoint)this.GetChildAt(5);
			m_Over = (GGraph)this.GetChildAt(6);
			m_n26 = (GGraph)this.GetChildAt(7);
			m_C_Loader_Construct = (GLoader)this.GetChildAt(8);
			m_UpToOver = this.GetTransitionAt(0);
			m_OverToUp = this.GetTransitionAt(1);
		}
	}
}
