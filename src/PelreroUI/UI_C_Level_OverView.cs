/*
 * Builds the level overview panel: a list whose first five children are fixed sections, plus hover
 * info panels. Reload passes itself to the recipe, plugin and level-effect sections before
 * reloading each, so their hover handlers can reach those info panels. It then rebuilds the
 * temporary-effect section with a single item.
 */
using System;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public partial class UI_C_Level_OverView : GComponent
	{
		public GList m_n12;
		public UI_C_Level_Recipe_TowerMessage m_C_TowerIcon;
		public UI_C_Level_Equip_MessageShow m_n14;
		public UI_C_Level_Plugin_Message m_n15;
		public UI_C_Level_LevelEffect_Message m_n16;
		public const string URL = "ui://jsuuai76hf0j15w";

		public static UI_C_Level_OverView CreateInstance()
		{
			return (UI_C_Level_OverView)UIPackage.CreateObject("PelreroUI", "C_Level_OverView");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n12 = (GList)GetChildAt(0);
			m_C_TowerIcon = (UI_C_Level_Recipe_TowerMessage)GetChildAt(1);
			m_n14 = (UI_C_Level_Equip_MessageShow)GetChildAt(2);
			m_n15 = (UI_C_Level_Plugin_Message)GetChildAt(3);
			m_n16 = (UI_C_Level_LevelEffect_Message)GetChildAt(4);
		}

		/// <summary>
		/// Sections are looked up by fixed index in m_n12 on every access; a missing or differently
		/// typed child yields null and the next call on it throws.
		/// </summary>
		private UI_C_Level_OverView_Recipe m_List_Recipe => m_n12.GetChildAt(0) as UI_C_Level_OverView_Recipe;
		private UI_C_Level_OverView_Equip m_List_Equip => m_n12.GetChildAt(1) as UI_C_Level_OverView_Equip;
		private UI_C_Level_OverView_Plugin m_List_Plugin => m_n12.GetChildAt(2) as UI_C_Level_OverView_Plugin;
		private UI_C_Level_OverView_LevelEffect m_List_LevelEffect => m_n12.GetChildAt(3) as UI_C_Level_OverView_LevelEffect;
		private UI_C_Level_OverView_TemEffect m_List_TempEffect => m_n12.GetChildAt(4) as UI_C_Level_OverView_TemEffect;

		public void Reload()
		{
			m_List_Recipe.Init(this);
			m_List_Recipe.Reload();
			m_List_Plugin.Init(this);
			m_List_Plugin.Reload();
			m_List_LevelEffect.Init(this);
			m_List_LevelEffect.Reload();
			m_List_TempEffect.m_List_Recipe.RemoveChildrenToPool();
			var tempItem = (UI_C_Level_TemEffect_Item)m_List_TempEffect.m_List_Recipe.AddItemFromPool("ui://jsuuai76yqj2b1jm");
			// The factor is clamped to at least 1 before display, so 0.5 shows 1 and 2.5 shows
			// 2.5.
			tempItem.m_n16.text = "下次游戏获取变量币×" + Math.Max(1d, Main.Game.VarCoin_TempFactor).ToString();
		}
	}
}
