/*
 * Binds the button layer of a picker item: two controllers, a touch area, a shadow, the nested
 * Item_Mod card and five transitions between the up, over and down states. Reload goes through
 * m_C_Item.m_Loader_Icon to set the icon on this second copy of the card.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
	public class UI_C_Level_LevelEffect_Item_UpState : GButton
	{
		public Controller m_Type;
        public Controller m_button;
		public GGraph m_Touch;
		public GGraph m_Img_Shadow;
		public UI_C_Level_LevelEffect_Item_Mod m_C_Item;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public const string URL = "ui://jsuuai76qy9gzb2tv";

		public static UI_C_Level_LevelEffect_Item_UpState CreateInstance()
		{
			return (UI_C_Level_LevelEffect_Item_UpState)UIPackage.CreateObject("PelreroUI", "C_Level_LevelEffect_Item_UpState");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Type = GetControllerAt(0);
            m_button = GetControllerAt(1);
            m_Touch = (GGraph)this.GetChildAt(0);
			m_Img_Shadow = (GGraph)this.GetChildAt(1);
			// The nested card is the third child, and Reload depends on this field being bound to
			// reach the card's icon loader.
			m_C_Item = (UI_C_Level_LevelEffect_Item_Mod)this.GetChildAt(2);
			m_UpToOver = this.GetTransitionAt(0);
			m_OverToUp = this.GetTransitionAt(1);
			m_OverToDown = this.GetTransitionAt(2);
			m_DownToOver = this.GetTransitionAt(3);
			m_DownToUp = this.GetTransitionAt(4);
		}
	}
}
