/*
 * Connects a lottery panel to the FragmentLottery and Game objects reached through Main.
 * ConstructFromXML caches child widgets and transitions by index, and ConstructFromResource wires
 * the refresh, draw-all and upgrade buttons to lottery calls that spend money. Show rebuilds the
 * panel and subscribes to the lottery's reveal and refresh events, and Hide removes those
 * subscriptions, so the two calls must be paired. Reload builds the big-prize card and a grid of
 * cards from Data.Slots and stores the cards in m_slotsUI by [row, col]. SetSlotReward and
 * OnReveal read that array with (x, y) swapped to (y, x), and UpdateUI rewrites the money, level
 * and cost labels.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    using System;
    using UnityEngine;
    using Utility;
    using Utility.GameSystem.LocalizationSystem;
    using Vector2 = UnityEngine.Vector2;
    public class UI_Btn_MainPage_Lottery : GComponent
    {
        public GImage m_n59;
        public UI_C_Lottery_Section_BigPrize m_C_BigPrize;
        public GImage m_n81;
        public GImage m_n80;
        public GTextField m_Text_Money;
        public UI_Btn_GameMenu_Lottery m_Btn_Upgrade;
        public UI_Btn_GameMenu_Lottery m_Btn_SelectAll;
        public UI_Btn_GameMenu_Lottery m_Btn_Refresh;
        public UI_C_Lottery_MessageShow m_C_MessageShow;
        public UI_C_Lottery_Section_OrdinaryPrize m_C_Cards;
        public UI_C_ShowCost m_Cost_Refresh;
        public UI_C_ShowCost m_Cost_SelectAll;
        public UI_C_ShowCost m_Cost_Upgrade;
        public UI_C_Upgrade_Cost m_C_UpgradeMessage;
        public UI_C_UI_Tip m_Tip_Money;
        public UI_C_UI_Tip m_Tip_Refresh;
        public UI_C_UI_Tip m_Tip_SelectAll;
        public UI_C_UI_Tip m_Tip_Upgrade;
        public UI_C_UI_Tip m_Tip_BigPrize;
        public UI_C_UI_Tip m_Tip_Cards;
        public UI_C_UI_Tip m_Tip_Cost;
        public Transition m_Show;
        public Transition m_Hide;
        public Transition m_Tip_Show;
        public Transition m_Tip_Hide;
        public const string URL = "ui://jsuuai76f39i14y";

        /// <summary>
        /// Refers to the same object as m_C_Cards, so it is null until ConstructFromXML has
        /// assigned that field.
        /// </summary>
        private UI_C_Lottery_Section_OrdinaryPrize m_ordinaryPrizeSectionUI => m_C_Cards;
        /// <summary>
        /// Holds the grid's cards by [row, col] to match Data.Slots. Each Reload replaces it, and
        /// it stays null until the first Reload, so SetSlotReward and OnReveal need Reload to have
        /// run first.
        /// </summary>
        UI_C_Lottery_Card[,] m_slotsUI;

        public static UI_Btn_MainPage_Lottery CreateInstance()
        {
            // Creates the component from its package and component name. The cast succeeds only if
            // that component is bound to this class.
            return (UI_Btn_MainPage_Lottery)UIPackage.CreateObject("PelreroUI", "Btn_MainPage_Lottery");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children are fetched by position, so this order must match the layout's child order.
            // If the layout puts a different kind of object at a position, the cast throws
            // InvalidCastException.
            m_n59 = (GImage)GetChildAt(0);
            m_C_BigPrize = (UI_C_Lottery_Section_BigPrize)GetChildAt(1);
            m_n81 = (GImage)GetChildAt(2);
            m_n80 = (GImage)GetChildAt(3);
            m_Text_Money = (GTextField)GetChildAt(4);
            m_Btn_Upgrade = (UI_Btn_GameMenu_Lottery)GetChildAt(5);
            m_Btn_SelectAll = (UI_Btn_GameMenu_Lottery)GetChildAt(6);
            m_Btn_Refresh = (UI_Btn_GameMenu_Lottery)GetChildAt(7);
            m_C_MessageShow = (UI_C_Lottery_MessageShow)GetChildAt(8);
            m_C_Cards = (UI_C_Lottery_Section_OrdinaryPrize)GetChildAt(9);
            m_Cost_Refresh = (UI_C_ShowCost)GetChildAt(10);
            m_Cost_SelectAll = (UI_C_ShowCost)GetChildAt(11);
            m_Cost_Upgrade = (UI_C_ShowCost)GetChildAt(12);
            m_C_UpgradeMessage = (UI_C_Upgrade_Cost)GetChildAt(13);
            m_Tip_Money = (UI_C_UI_Tip)GetChildAt(14);
            m_Tip_Refresh = (UI_C_UI_Tip)GetChildAt(15);
            m_Tip_SelectAll = (UI_C_UI_Tip)GetChildAt(16);
            m_Tip_Upgrade = (UI_C_UI_Tip)GetChildAt(17);
            m_Tip_BigPrize = (UI_C_UI_Tip)GetChildAt(18);
            m_Tip_Cards = (UI_C_UI_Tip)GetChildAt(19);
            m_Tip_Cost = (UI_C_UI_Tip)GetChildAt(20);
            // Transitions are also taken by index and have no cast. If the layout's order changes,
            // a field holds the wrong animation and no error is raised.
            m_Show = GetTransitionAt(0);
            m_Hide = GetTransitionAt(1);
            m_Tip_Show = GetTransitionAt(2);
            m_Tip_Hide = GetTransitionAt(3);
        }

        /// <summary>
        /// These properties read Main on every access, so they return whatever Main holds when they
        /// are called.
        /// </summary>
        Pelrero.Gameplay.Game Game => Main.Game;
        Pelrero.FragmentSystem.FragmentLottery FragmentLottery => Main.FragmentLottery;

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // Clearing before adding keeps a single handler per button if construction runs again
            // on the same object.
            m_Btn_Refresh.onClick.Clear();
            m_Btn_Refresh.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickOthers");
                // The click sound plays before the attempt, so it plays whether or not the refresh
                // succeeds.
                FragmentLottery.TryRefreshWithMoney();
            });
            m_Btn_SelectAll.onClick.Clear();
            m_Btn_SelectAll.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickOthers");
                FragmentLottery.DrawAll();
            });
            m_Btn_Upgrade.onClick.Clear();
            m_Btn_Upgrade.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickOthers");
                FragmentLottery.TryUpgradeWithMoney();
            });
        }

        /// <summary>
        /// Reload runs before subscribing, and it plays the jackpot show. Calling Show twice
        /// without Hide adds each handler twice, so every event would then run it twice.
        /// </summary>
        public void Show()
        {
            Reload(true);
            FragmentLottery.onReveal += OnReveal;
            FragmentLottery.onRefresh += OnRefresh;
        }

        /// <summary>
        /// Only detaches the event handlers; the panel's contents are left as they are.
        /// </summary>
        public void Hide()
        {
            FragmentLottery.onReveal -= OnReveal;
            FragmentLottery.onRefresh -= OnRefresh;
        }

        /// <summary>
        /// When playJackpotShow is true, the existing big-prize cell plays Jackpot_Show. Otherwise
        /// the big-prize list is emptied and one pooled card is set to the prize and opened. The
        /// ordinary list is then refilled in row-major order, so a 2x3 grid adds the slots in the
        /// order (0,0), (0,1), (0,2), (1,0), (1,1), (1,2).
        /// </summary>
        public void Reload(bool playJackpotShow = false)
        {
            //Rebuild slot grid
            var fragmentSlots = this.FragmentLottery.Data.Slots;
            // GetLength(0) gives the row count and GetLength(1) the column count. With zero rows
            // or columns the list ends up empty, but UpdateUI still runs.
            var rows = fragmentSlots.GetLength(0);
            var cols = fragmentSlots.GetLength(1);
            //Refresh Big prize
            var bigPrizeReward = this.FragmentLottery.GetBigPrize();
            if (playJackpotShow)
            {
                var cell = m_C_BigPrize.m_C_BigPrize;
                // If the nested cell is null, neither the jackpot show nor the big-prize text is
                // updated.
                if (cell != null)
                {
                    cell.Jackpot_Show(bigPrizeReward);
                    SetBigPrizeText(bigPrizeReward);
                }
            }
            else
            {
                GList showBoard = m_C_BigPrize.m_C_BigPrize.m_C_Item.m_C_Lottoery.m_List_Items;
                // Returning the old children to the pool first keeps a second card from being
                // added beside the previous one.
                showBoard.RemoveChildrenToPool();
                var slotUI = (UI_C_Lottery_Card)showBoard.AddItemFromPool("ui://jsuuai76hf0j16o");
                // Unlike the grid cards, this card is not given a Vector2Int position.
                slotUI.Init_Parent(this);
                slotUI.SetReward(bigPrizeReward);
                slotUI.SetStateOpen();
                SetBigPrizeText(bigPrizeReward);
            }
            //Refresh Lottery area
            GList list = m_ordinaryPrizeSectionUI.m_List_Cards;
            //Refresh Cost
            m_ordinaryPrizeSectionUI.SetDrawCost(this.FragmentLottery.DrawCost);

            // The old cards go back to the pool before the new ones are added, so AddItemFromPool
            // can reuse them.
            list.RemoveChildrenToPool();

            // A new array is made on every Reload, so references to the previous cards are
            // dropped.
            m_slotsUI = new UI_C_Lottery_Card[rows, cols];

            for (var row = 0; row < rows; row++)
            {
                for (var col = 0; col < cols; col++)
                {
                    var fragmentSlot = fragmentSlots[row, col];
                    var slotUI = (UI_C_Lottery_Card)list.AddItemFromPool("ui://jsuuai76hf0j16o");
                    // Init receives (col, row) as (x, y), which is why the click handler passes
                    // Index.x and then Index.y as column and row.
                    slotUI.Init(this, new Vector2Int(col, row));
                    m_slotsUI[row, col] = slotUI;
                    //Set reward
                    slotUI.SetReward(fragmentSlot.reward);
                    //Set interaction event
                    slotUI.onClick.Clear();
                    {
                        // Each lambda captures that iteration's slotUI, so every card reports its
                        // own Index. The Clear above stops pooled cards from keeping handlers
                        // added by an earlier Reload.
                        slotUI.onClick.Add(() =>
                        {
                            // A null reward means the draw did not happen, and only the failure
                            // sound plays. This handler does not open the card; the reveal event
                            // handled by OnReveal plays the m_Open transition.
                            var reward = this.FragmentLottery.TryDrawWithMoney(slotUI.Index.x, slotUI.Index.y);
                            if (reward != null)
                            {
                                UICenter.PlaySE("OnLottery_Pick");
                            }
                            else
                            {
                                UICenter.PlaySE("OnUnavailableClick");
                            }
                        });
                    }
                    //Set control group
                    if (fragmentSlot.revealed)
                    {
                        // Every card gets an open or closed state from its slot's revealed flag,
                        // so a reused pooled card never keeps its old state.
                        slotUI.SetStateOpen();
                    }
                    else
                    {
                        slotUI.SetStateClose();
                    }
                }
            }

            UpdateUI();
        }

        /// <summary>
        /// Takes x as the column and y as the row and reads m_slotsUI[y, x]. Values outside the
        /// grid throw IndexOutOfRangeException.
        /// </summary>
        public void SetSlotReward(int x, int y, Pelrero.FragmentSystem.FragmentLottery.Reward reward)
        {
            var slotUI = m_slotsUI[y, x];
            slotUI.SetReward(reward);
        }

        public void UpdateUI()
        {
            var lottery = this.FragmentLottery;
            // Adds up draw costs for the unrevealed slots, doubling the cost after each draw, and
            // stops once the running total exceeds current coins. Example with DrawCost 10, four
            // unrevealed slots and 25 coins: the total goes to 10, then 30, and since 30 > 25 it
            // returns 30.
            double CalculateTotalCost()
            {
                var slots = this.FragmentLottery.Data.Slots;
                var unrevealedCount = 0;
                foreach (var slot in slots)
                {
                    if (!slot.revealed)
                    {
                        unrevealedCount++;
                    }
                }
                // When no slots are unrevealed it returns 0 without reading DrawCost.
                if (unrevealedCount == 0)
                {
                    return 0;
                }

                var cost = lottery.DrawCost;
                var totalCost = 0d;
                for (var i = 0; i < unrevealedCount; i++)
                {
                    if (totalCost > Game.VarCoin)
                    {
                        return totalCost;
                    }
                    totalCost += cost;
                    cost *= 2;
                }
                return totalCost;
            }

            // Money, reveal cost and level are read again on every call, so this reflects the
            // current state.
            SetMoney(Game.VarCoin);
            SetRevealCost(lottery.DrawCost);
            SetLevel(lottery.LotteryLevel);

            m_Cost_Upgrade.m_n68.text = lottery.UpgradeCost.ToString("0");
            // Shows LotteryLevel minus one, so level 1 is displayed as 0.
            m_C_UpgradeMessage.m_Text_Level.text = $"{lottery.LotteryLevel - 1}";
            m_C_UpgradeMessage.m_Text_Effect.text = $"x{Game.VarCoin_LotteryFactor:0}";
            // At level 11 or above, the button is hidden and the labels set just above are
            // overwritten with "MAX" and "-". Below that level the button is made visible again,
            // because the same component is reused across updates.
            if(lottery.LotteryLevel >= 11) {
                m_Btn_Upgrade.visible=false;
                m_C_UpgradeMessage.m_Text_Level.text = "MAX";
                m_Cost_Upgrade.m_n68.text = "-";
            }
            else {
                m_Btn_Upgrade.visible=true;
            }

            m_Cost_Refresh.m_n68.text = lottery.RefreshCost.ToString("0");
            // The other cost labels use the "0" format, but this total is formatted through
            // DoubleToLocalization.
            m_Cost_SelectAll.m_n68.text = Pelrero.DoubleToString.DoubleToLocalization(CalculateTotalCost());
        }

        /// <summary>
        /// Only CrossReveal and GameUpgrade rewards have texts; any other type throws
        /// ArgumentOutOfRangeException, and Reload does not catch it. For GameUpgrade, the
        /// description is element 1 of GetLocalDesc's result.
        /// </summary>
        public void SetBigPrizeText(Pelrero.FragmentSystem.FragmentLottery.Reward reward)
        {
            switch (reward.rewardType)
            {
                case Pelrero.FragmentSystem.FragmentLottery.RewardTypes.CrossReveal:
                    m_C_BigPrize.m_C_Message.m_Text_Name.text = LocalizationCenter.GetText("Misc", "CrossReveal", "Name");
                    m_C_BigPrize.m_C_Message.m_Text_Des.text = LocalizationCenter.GetText("Misc", "CrossReveal", "Title");
                    break;
                case Pelrero.FragmentSystem.FragmentLottery.RewardTypes.GameUpgrade:
                    var upgradeSetting = reward.gameUpgradeSetting;
                    m_C_BigPrize.m_C_Message.m_Text_Name.text = upgradeSetting.GetLocalName();
                    m_C_BigPrize.m_C_Message.m_Text_Des.text = upgradeSetting.GetLocalDesc()[1];
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Unexpected Reward Type!");
            }
        }

        void SetMoney(double money)
        {
            // The "0" format rounds to a whole number with no group separators.
            m_Text_Money.text = $"{money:0}";
        }

        void SetRevealCost(double cost)
        {
            m_ordinaryPrizeSectionUI.SetDrawCost(cost);
        }

        void SetLevel(int level)
        {

        }

        /// <summary>
        /// Plays the card's m_Open transition if it is not null, using the same [y, x] lookup as
        /// SetSlotReward.
        /// </summary>
        void OnReveal(int x, int y)
        {
            m_slotsUI[y, x].m_Open?.Play();
        }

        /// <summary>
        /// A refresh rebuilds the whole panel and plays the jackpot show, as Show does.
        /// </summary>
        void OnRefresh()
        {
            Reload(true);
        }

        /// <summary>
        /// The OnRollOverItem overloads differ only in the setting type passed to SetMessageBox,
        /// and each one makes the message box visible first.
        /// </summary>
        public void OnRollOverItem(Pelrero.EquipmentSystem.EquipmentSetting setting)
        {
            m_C_MessageShow.visible = true;
            m_C_MessageShow.SetMessageBox(setting);
        }

        public void OnRollOverItem(Pelrero.Gameplay.SystemPluginSetting setting)
        {
            m_C_MessageShow.visible = true;
            m_C_MessageShow.SetMessageBox(setting);
        }

        public void OnRollOverItem(Pelrero.ConstructSystem.CustomPlatformMaterialSetting setting)
        {
            m_C_MessageShow.visible = true;
            m_C_MessageShow.SetMessageBox(setting);
        }

        public void OnRollOverItem(Pelrero.Gameplay.GameUpgradeSetting setting)
        {
            m_C_MessageShow.visible = true;
            m_C_MessageShow.SetMessageBox(setting);
        }

        public void OnRollOverItem_CrossReveal()
        {
            m_C_MessageShow.visible = true;
            m_C_MessageShow.SetMessageBox_CrossReveal();
        }

        /// <summary>
        /// Hides the message box that any of the rollover methods showed.
        /// </summary>
        public void OnRollOutItem()
        {
            m_C_MessageShow.visible = false;
        }
    }
}
