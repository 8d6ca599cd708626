/*
 * Fills the overview's plugin section with one UI_C_Level_Plugin_Item_Down per entry of
 * BattlePrepare.wavePluginFragmentDict, in the dictionary's enumeration order. Each item receives
 * its wave key, the owning overview and that wave's fragment list. Init must be called before
 * Reload so the items get a non-null overview.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero.FragmentSystem;
using Pelrero.Gameplay;

namespace PelreroUI
{
	public partial class UI_C_Level_OverView_Plugin : GComponent
	{
		public GList m_List_WavePlugin;
		public GGraph m_Img_TimeLine;
		public GGraph m_n10;
		public GTextField m_n11;
		public const string URL = "ui://jsuuai76hf0j163";
		
		private UI_C_Level_OverView m_overview;
		public static UI_C_Level_OverView_Plugin CreateInstance()
		{
			return (UI_C_Level_OverView_Plugin)UIPackage.CreateObject("PelreroUI", "C_Level_OverView_Plugin");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_List_WavePlugin = (GList)GetChildAt(0);
			m_Img_TimeLine = (GGraph)GetChildAt(1);
			m_n10 = (GGraph)GetChildAt(2);
			m_n11 = (GTextField)GetChildAt(3);
		}
		
		private BattlePrepare BattlePrepare => Main.Game.BattlePrepare;
		
		public void Init(UI_C_Level_OverView overview)
		{
			m_overview = overview;
		}
		
		public void Reload()
		{
			// Pooled items are returned first so repeated reloads do not stack rows; each row then
			// comes back from the pool and is set up again.
			m_List_WavePlugin.RemoveChildrenToPool();
			int waveIndex = 1;
			foreach (var single in BattlePrepare.wavePluginFragmentDict)
			{
				int wave = single.Key;
				List<SystemPluginFragment> fragments = single.Value;    
				var item = m_List_WavePlugin.AddItemFromPool("ui://jsuuai76wkuk119") as UI_C_Level_Plugin_Item_Down;
				item.SetWave(wave);
				item.Init(m_overview);
				item.SetFragments(fragments);
				waveIndex++;
			}
		}
	}
}
