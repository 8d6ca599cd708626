/*
 * Holds the level-effect section of the overview, binding its children by position and keeping the
 * overview passed to Init. Reload first returns every list item to the pool, then runs three
 * filling steps in order: selected entries, empty slots, locked slots.
 */
using FairyGUI;
using FairyGUI.Utils;
using Pelrero.Gameplay;

namespace PelreroUI
{
	public partial class UI_C_Level_OverView_LevelEffect : GComponent
	{
		public GGraph m_n13;
		public GTextField m_n14;
		public GList m_List_Recipe;
		public const string URL = "ui://jsuuai76hf0j164";
		private UI_C_Level_OverView Overview;
		public static UI_C_Level_OverView_LevelEffect CreateInstance()
		{
			return (UI_C_Level_OverView_LevelEffect)UIPackage.CreateObject("PelreroUI", "C_Level_OverView_LevelEffect");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n13 = (GGraph)GetChildAt(0);
			m_n14 = (GTextField)GetChildAt(1);
			m_List_Recipe = (GList)GetChildAt(2);
		}

		/// <summary>
		/// Both properties read Main.Game on each access instead of caching it.
		/// </summary>
		private BattlePrepare BattlePrepare => Main.Game.BattlePrepare;
		private Game Game => Main.Game;
		public void Init(UI_C_Level_OverView overview)
		{
			Overview = overview;
		}

		public void Reload()
		{
			m_List_Recipe.RemoveChildrenToPool();
			ShowSelectedTurrets();
			AddEmptySlot();
			AddLockedSlot();
		}

		public void ShowSelectedTurrets()
		{
		}

		public void AddEmptySlot()
		{
		}

		public void AddLockedSlot()
		{
			
		}
	}
}
