/*
 * Fills the overview's recipe section from BattlePrepare.GetRecipeSettings: one recipe item per
 * chosen setting, then placeholder items up to MaxRecipeNumber. Hovering a recipe item shows the
 * overview's tower info panel with that setting, and leaving the item hides the panel. Init must
 * have supplied the overview before Reload runs.
 */
using System.Linq;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero.Gameplay;

namespace PelreroUI
{
	public partial class UI_C_Level_OverView_Recipe : GComponent
	{
		public GList m_List_Recipe;
		public GGraph m_n6;
		public GTextField m_n7;
		public const string URL = "ui://jsuuai76hf0j161";
		
		private UI_C_Level_OverView m_overview;
		public static UI_C_Level_OverView_Recipe CreateInstance()
		{
			return (UI_C_Level_OverView_Recipe)UIPackage.CreateObject("PelreroUI", "C_Level_OverView_Recipe");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_List_Recipe = (GList)GetChildAt(0);
			m_n6 = (GGraph)GetChildAt(1);
			m_n7 = (GTextField)GetChildAt(2);
		}
		
		private BattlePrepare BattlePrepare => Main.Game.BattlePrepare;

		public void Init(UI_C_Level_OverView overview)
		{
			m_overview = overview;
		}
		
		public void Reload()
		{
			// Clearing first keeps the list length equal to the selected items plus the empty
			// slots across reloads.
			m_List_Recipe.RemoveChildrenToPool();
			ShowSelectedTurrets();
			AddEmptySlot();
		}
		
		
		/// <summary>
		/// 显示所有已选择的塔。
		/// </summary>
		public void ShowSelectedTurrets()
		{
			foreach (var setting in BattlePrepare.GetRecipeSettings())
			{
				var item =  m_List_Recipe.AddItemFromPool("ui://jsuuai76mgmlb2qg") as UI_C_Level_Recipe_Item;
				item.SetAll(setting);
				// Pooled items keep their old listeners, so handlers are cleared before new ones
				// are added; each lambda captures its own setting.
				item.onRollOver.Clear();
				item.onRollOver.Add(() =>
				{
					m_overview.m_C_TowerIcon.SetAll(setting);
					m_overview.m_C_TowerIcon.Show();
				});
				// 添加鼠标离开信息。
				item.onRollOut.Clear();
				item.onRollOut.Add(() => { m_overview.m_C_TowerIcon.Hide(); });
			}
		}

		public void AddEmptySlot()
		{
			var settings = BattlePrepare.GetRecipeSettings();
			if (settings.Count < BattlePrepare.MaxRecipeNumber)
			{
				// Example: MaxRecipeNumber 6 with 4 settings adds 2 placeholders; 6 or more
				// settings add none.
				var needMake = BattlePrepare.MaxRecipeNumber - settings.Count;
				for (int i = 0; i < needMake; i++)
				{
					m_List_Recipe.AddItemFromPool("ui://jsuuai76qnfv7j");
				}
			}
		}
	}
}
