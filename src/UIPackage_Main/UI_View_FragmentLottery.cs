/*
 * Drives the fragment lottery screen. Child objects are bound to fields by index, the page starts
 * hidden, and the upgrade, refresh and draw-all buttons call into Main.FragmentLottery. The slot
 * grid is built once, lazily, on the first UpdateUI. It has one item per slot, kept in a
 * dictionary keyed by (x, y), and each item's click draws that slot. Afterwards UpdateUI refreshes
 * money, level and costs, UpdateUIReward re-reads every slot's reward, and both reset the length
 * of the game-upgrade list, whose items RenderGameUpgradeListItem fills.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;
using Pelrero.FragmentSystem;
using Pelrero.Gameplay;

namespace UIPackage_Main
{
	public class UI_View_FragmentLottery : GComponent
	{
		public GGraph m_Background;
		public GGraph m_n28;
		public GButton m_Btn_ReturnMainMenu;
		public GTextField m_n17;
		public GList m_List_FragmentLottery;
		public GTextField m_n14;
		public GTextField m_Text_DrawCost;
		public GButton m_Btn_SelectAll;
		public GTextField m_n22;
		public GTextField m_Text_DrawAllCost;
		public GButton m_Btn_Refresh;
		public GTextField m_n20;
		public GTextField m_Text_RefreshCost;
		public GButton m_Btn_Upgrade;
		public GTextField m_n18;
		public GTextField m_Text_UpgradeCost;
		public GTextField m_n0;
		public GTextField m_Text_Money;
		public GTextField m_n2;
		public GTextField m_Text_LotteryLevel;
		public GList m_List_GameUpgrade;
		public const string URL = "ui://y3kotzkf6y6rr";

		public static UI_View_FragmentLottery CreateInstance()
		{
			return (UI_View_FragmentLottery)UIPackage.CreateObject("UIPackage_Main", "View_FragmentLottery");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			// Fields are bound by child position, so the indices must match the package's child
			// order, or a cast throws InvalidCastException.
			base.ConstructFromXML(xml);

			m_Background = (GGraph)GetChildAt(0);
			m_n28 = (GGraph)GetChildAt(1);
			m_Btn_ReturnMainMenu = (GButton)GetChildAt(2);
			m_n17 = (GTextField)GetChildAt(3);
			m_List_FragmentLottery = (GList)GetChildAt(4);
			m_n14 = (GTextField)GetChildAt(5);
			m_Text_DrawCost = (GTextField)GetChildAt(6);
			m_Btn_SelectAll = (GButton)GetChildAt(7);
			m_n22 = (GTextField)GetChildAt(8);
			m_Text_DrawAllCost = (GTextField)GetChildAt(9);
			m_Btn_Refresh = (GButton)GetChildAt(10);
			m_n20 = (GTextField)GetChildAt(11);
			m_Text_RefreshCost = (GTextField)GetChildAt(12);
			m_Btn_Upgrade = (GButton)GetChildAt(13);
			m_n18 = (GTextField)GetChildAt(14);
			m_Text_UpgradeCost = (GTextField)GetChildAt(15);
			m_n0 = (GTextField)GetChildAt(16);
			m_Text_Money = (GTextField)GetChildAt(17);
			m_n2 = (GTextField)GetChildAt(18);
			m_Text_LotteryLevel = (GTextField)GetChildAt(19);
			m_List_GameUpgrade = (GList)GetChildAt(20);
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();

			// close page by default
			visible = false;

			m_Btn_Upgrade.onClick.Add(() =>
			{
				Main.FragmentLottery.TryUpgradeWithMoney();
			});
			m_Btn_Refresh.onClick.Add(() =>
			{
				Main.FragmentLottery.TryRefreshWithMoney();
			});
			m_Btn_SelectAll.onClick.Add(() =>
			{
				Main.FragmentLottery.DrawAll();
			});

			// GList calls this renderer for each index whenever numItems is set, so it must be in
			// place before InitUI or UpdateUI assign numItems.
			m_List_GameUpgrade.itemRenderer = RenderGameUpgradeListItem;
		}

		/// <summary>
		/// Keyed (x, y) while Data.Slots is indexed [y, x]; every lookup below swaps the order to
		/// match.
		/// </summary>
		readonly Dictionary<(int x, int y), UI_C_FragmentLotterySlot> m_slotUiDict = new();
		/// <summary>
		/// Set at the start of InitUI so the grid is built only once. UpdateUIReward does not check
		/// it, and if called before InitUI it finds an empty dictionary and updates only the
		/// upgrade list.
		/// </summary>
		bool m_init;

		public void InitUI()
		{
			m_init = true;
			var fragmentLottery = Main.FragmentLottery;
			Vector2Int size = fragmentLottery.Setting.LotterySize;
			// Rows are the outer loop and columns the inner one, so list items are added row by
			// row. For a size of (3, 2) the order is (0,0), (1,0), (2,0), (0,1), (1,1), (2,1).
			for (int y = 0; y < size.y; y++)
			{
				for (int x = 0; x < size.x; x++)
				{
					var slot = fragmentLottery.Data.Slots[y, x];

					var item = m_List_FragmentLottery.AddItemFromPool("ui://y3kotzkf6y6ru") as UI_C_FragmentLotterySlot;
					m_slotUiDict.Add((x, y), item);

					// Unrevealed slots are shown with a null reward.
					item.SetReward(slot.revealed ? slot.reward : null);

					// Fresh copies for each iteration are needed because the for-loop variables
					// are shared by all iterations. Capturing x and y directly would give every
					// handler their final values, size.x and size.y.
					int cx = x, cy = y;
					item.onClick.Add(() =>
					{
						// Clicks on already revealed slots do nothing.
						if (fragmentLottery.IsRevealed(cx, cy))
						{
							return;
						}

						FragmentLottery.Reward draw = fragmentLottery.TryDrawWithMoney(cx, cy);
						// The returned reward goes straight into this slot; the money and cost
						// labels change only on the next UpdateUI.
						item.SetReward(draw);
					});
				}
			}
			m_List_GameUpgrade.numItems = Main.Game.GameUpgrades.Count;
		}

		public void UpdateUI()
		{
			if (!m_init)
			{
				InitUI();
			}

			var game = Main.Game;
			var fragmentLottery = Main.FragmentLottery;

			SetMoney(game.VarCoin);
			SetLotteryLevel(fragmentLottery.LotteryLevel);
			SetUpgradeCost(fragmentLottery.UpgradeCost);
			SetRefreshCost(fragmentLottery.RefreshCost);
			SetDrawAllCost(fragmentLottery.DrawAllCost);
			SetDrawCost(fragmentLottery.DrawCost);
			m_List_GameUpgrade.numItems = game.GameUpgrades.Count;
		}

		public void UpdateUIReward()
		{
			var game = Main.Game;
			var fragmentLottery = Main.FragmentLottery;

			foreach (var pair in m_slotUiDict)
			{
				var (x, y) = pair.Key;
				var slot = fragmentLottery.Data.Slots[y, x];
				pair.Value.SetReward(slot.revealed ? slot.reward : null);
			}
			m_List_GameUpgrade.numItems = game.GameUpgrades.Count;
		}

		void SetMoney(double money)
		{
			// The cast to long drops the fraction toward zero, so 1234.9 shows as 1234; the cost
			// setters below print the double unrounded.
			m_Text_Money.text = ((long)money).ToString();
		}

		void SetLotteryLevel(int level)
		{
			m_Text_LotteryLevel.text = level.ToString();
		}

		void SetUpgradeCost(double upgradeCost)
		{
			m_Text_UpgradeCost.text = upgradeCost.ToString();
		}

		void SetRefreshCost(double refreshCost)
		{
			m_Text_RefreshCost.text = refreshCost.ToString();
		}

		void SetDrawAllCost(double drawAllCost)
		{
			m_Text_DrawAllCost.text = drawAllCost.ToString();
		}

		void SetDrawCost(double drawCost)
		{
			m_Text_DrawCost.text = drawCost.ToString();
		}

		void RenderGameUpgradeListItem(int index, GObject obj)
		{
			// index runs from 0 to numItems - 1, and numItems is set from GameUpgrades.Count in
			// each place it is assigned.
			var gameUpgrade = Main.Game.GameUpgrades[index];
			var item = (UI_C_GameUpgrade)obj;
			item.SetGameUpgrade(gameUpgrade);
		}
	}
}
