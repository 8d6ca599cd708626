/*
 * Binds one picker item by index: two controllers, two transitions, the Item_Mod child that Reload
 * sets the icon on, and the Item_UpState child whose nested Mod also gets the icon. m_State is the
 * controller Reload sets to 0 or 1 to mark a chosen setting.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
	public class UI_C_Level_LevelEffect_Item : GComponent
	{
        public Controller m_Type;
        public Controller m_State;
		public UI_C_Level_LevelEffect_Item_Mod m_C_Select;
		public UI_C_Level_LevelEffect_Item_UpState m_C_UpState;
		public Transition m_OTS;
		public Transition m_STO;
		public const string URL = "ui://jsuuai76i5ie14f";

		public static UI_C_Level_LevelEffect_Item CreateInstance()
		{
			return (UI_C_Level_LevelEffect_Item)UIPackage.CreateObject("PelreroUI", "C_Level_LevelEffect_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            m_Type = GetControllerAt(0);
            m_State = GetControllerAt(1);
			m_C_Select = (UI_C_Level_LevelEffect_Item_Mod)this.GetChildAt(0);
			m_C_UpState = (UI_C_Level_LevelEffect_Item_UpState)this.GetChildAt(1);
			m_OTS = this.GetTransitionAt(0);
			m_STO = this.GetTransitionAt(1);
		}
	}
}
