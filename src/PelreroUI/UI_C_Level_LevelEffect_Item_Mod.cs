/*
 * Binds the inner card of a picker item by child and transition index. Its m_Loader_Icon is the
 * Item_Loader that Reload sets a setting's icon on. The same card type appears both as
 * Item.m_C_Select and inside Item_UpState.m_C_Item, so each item shows the icon twice.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
	public class UI_C_Level_LevelEffect_Item_Mod : GComponent
	{
		public Controller m_Type;
		public UI_C_Level_LevelEffect_Item_Loader m_Loader_Icon;
		public GGraph m_Size;
		public GTextField m_n6;
		public GGraph m_n11;
		public GGraph m_n8;
		public GTextField m_n9;
		public GImage m_n10;
		public GImage m_n12;
		public Transition m_Init;
		public Transition m_Ban;
		public Transition m_Unfinished;
		public Transition m_Finished;
		public const string URL = "ui://jsuuai76qy9gzb2tu";

		public static UI_C_Level_LevelEffect_Item_Mod CreateInstance()
		{
			return (UI_C_Level_LevelEffect_Item_Mod)UIPackage.CreateObject("PelreroUI", "C_Level_LevelEffect_Item_Mod");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Type = GetControllerAt(0);
			// The child at index 0 must be an Item_Loader instance; any other type throws
			// InvalidCastException here.
			m_Loader_Icon = (UI_C_Level_LevelEffect_Item_Loader)this.GetChildAt(0);
			m_Size = (GGraph)this.GetChildAt(1);
			m_n6 = (GTextField)this.GetChildAt(2);
			m_n11 = (GGraph)this.GetChildAt(3);
			m_n8 = (GGraph)this.GetChildAt(4);
			m_n9 = (GTextField)this.GetChildAt(5);
			m_n10 = (GImage)this.GetChildAt(6);
			m_n12 = (GImage)this.GetChildAt(7);
			m_Init = this.GetTransitionAt(0);
			m_Ban = this.GetTransitionAt(1);
			m_Unfinished = this.GetTransitionAt(2);
			m_Finished = this.GetTransitionAt(3);
		}
	}
}
