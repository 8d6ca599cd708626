/*
 * Shows the turret lottery's current results as supply cards in three rows: indices 0 to 2 in the
 * first list, 3 to 5 in the second and 6 onward in the third. Reload rebuilds every card from
 * Battle.TurretLottery.Results, keeps m_ItemList and m_SettingList aligned by index with those
 * results, and re-enables operations on the supply panel. Each action handler (pick,
 * downgrade-and-pick, refresh, two merges) first disables operations. It then plays the card's
 * animations, with hooks that shift cards between rows and add a new card. When the animation
 * finishes it calls Reload, which restores the lists and the permit flag.
 */
using System.Collections.Generic;
using FairyGUI;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public class UI_C_Supply_List_Cards : GComponent
    {
        public Controller m_State;
        public GList m_List_Cards_0;
        public GList m_List_Cards_1;
        public GList m_List_Cards_2;
        public Transition m_3To2;
        public Transition m_2To1;
        public Transition m_Init1;
        public Transition m_Init2;
        public Transition m_Init3;
        public const string URL = "ui://rkteh6xhjwgwb2nv";

        public static UI_C_Supply_List_Cards CreateInstance()
        {
            return (UI_C_Supply_List_Cards)UIPackage.CreateObject("PelreroBattleUI", "C_Supply_List_Cards");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_State = GetControllerAt(0);
            m_List_Cards_0 = (GList)GetChildAt(0);
            m_List_Cards_1 = (GList)GetChildAt(1);
            m_List_Cards_2 = (GList)GetChildAt(2);
            m_3To2 = GetTransitionAt(0);
            m_2To1 = GetTransitionAt(1);
            m_Init1 = GetTransitionAt(2);
            m_Init2 = GetTransitionAt(3);
            m_Init3 = GetTransitionAt(4);
        }

        /// <summary>
        /// Parallel to m_SettingList and to the lottery results at the last Reload; the action
        /// handlers index all of them with the same card index.
        /// </summary>
        private List<UI_C_Supply_Item> m_ItemList = new List<UI_C_Supply_Item>();
        private List<ConstructSetting> m_SettingList = new List<ConstructSetting>();
        private Battle Battle => Main.Battle;

        /// <summary>
        /// Every card goes back to the lists' pools before the rebuild, so pooled items are reused
        /// and no old card stays visible.
        /// </summary>
        public void Reload()
        {
            m_List_Cards_0.RemoveChildrenToPool();
            m_List_Cards_1.RemoveChildrenToPool();
            m_List_Cards_2.RemoveChildrenToPool();
            m_SettingList.Clear();
            m_ItemList.Clear();
            var turretRandom = Battle.TurretLottery;
            var list = turretRandom.Results;
            for (var i = 0; i < list.Count; i++)
            {
                var setting = list[i];
                var uiItem = AddResult(setting, i);
                m_SettingList.Add(setting);
                m_ItemList.Add(uiItem);
                // Each card receives its own setting plus the downgrade, two-to-one and
                // three-to-one settings, read through GetResultSetting with offsets -1, 1 and 2;
                // SetButtonsHeight runs after all four are set.
                uiItem.SetSettingDefault(setting);
                uiItem.SetSettingDowngrade(turretRandom.GetResultSetting(i, -1));
                uiItem.SetSetting2To1(turretRandom.GetResultSetting(i, 1));
                uiItem.SetSetting3To1(turretRandom.GetResultSetting(i, 2));
                uiItem.SetButtonsHeight();
            }

            // Resizing after all cards are added makes each row fit its final count.
            m_List_Cards_0.ResizeToFit();
            m_List_Cards_1.ResizeToFit();
            m_List_Cards_2.ResizeToFit();
            // Input is re-enabled here, which is how each action's lock ends once its animation
            // reaches Reload.
            UICenter.View_Battle_Main.m_C_Supply.isPermitOperation = true;
        }

        /// <summary>
        /// The row follows resultIndex: 0 to 2 go to the first list, 3 to 5 to the second, anything
        /// else to the third, e.g. index 7 lands in the third list.
        /// </summary>
        private UI_C_Supply_Item AddResult(ConstructSetting setting, int resultIndex)
        {
            UI_C_Supply_Item uiSlot = null;
            if (resultIndex is >= 0 and < 3)
            {
                uiSlot = m_List_Cards_0.AddItemFromPool(UI_C_Supply_Item.URL) as UI_C_Supply_Item;
            }
            else if (resultIndex is >= 3 and < 6)
            {
                uiSlot = m_List_Cards_1.AddItemFromPool(UI_C_Supply_Item.URL) as UI_C_Supply_Item;
            }
            else
            {
                uiSlot = m_List_Cards_2.AddItemFromPool(UI_C_Supply_Item.URL) as UI_C_Supply_Item;
            }

            uiSlot.Init(resultIndex);
            uiSlot.SetResult(setting);
            // Handlers are cleared first because pooled items keep listeners from earlier use.
            uiSlot.onRollOver.Clear();
            uiSlot.onRollOver.Add(() =>
            {
                uiSlot.ShowButtons();
                // A null setting still shows the buttons on hover but pushes no building message.
                if (setting != null)
                {
                    var construct = Battle.ConstructLogic.GetConstructExampleBySetting(setting);
                    UICenter.View_Battle_Main.BuildingMessage_Push(uiSlot, construct, 3);
                }
            });
            uiSlot.onRollOut.Clear();
            uiSlot.onRollOut.Add(() =>
            {
                uiSlot.HideButtons();
                UICenter.View_Battle_Main.BuildingMessage_Pop(uiSlot);
            });
            return uiSlot;
        }

        /// <summary>
        /// Locks input, then plays the click and get animations; the FillSpace_Start hook shifts
        /// later cards and adds a replacement mid-animation, and completion rebuilds everything
        /// through Reload.
        /// </summary>
        public void OnPick(int index)
        {
            UICenter.View_Battle_Main.m_C_Supply.isPermitOperation = false;
            m_ItemList[index].m_ClickAction.Play();
            m_ItemList[index].m_Get.SetHook("FillSpace_Start", () =>
            {
                FillSpace(index);
                AddNewItem();
            });
            // Plays once after DelayTime seconds, then rebuilds from the lottery state.
            m_ItemList[index].m_Get.Play(1, DelayTime, () =>
            {
                Reload();
            });
        }

        /// <summary>
        /// Downgrades the picked card by one step: the secondary icon shows the target at once, the
        /// NewTurret hook swaps the main icon and shadow during m_GainDownGrade, and Reload runs
        /// when that animation completes.
        /// </summary>
        public void OnDowngradeAndPick(int index)
        {
            UI_C_Supply_Item item = m_ItemList[index];
            ConstructSetting targetSetting = m_SettingList[index].GetUpgradeTarget(-1);
            UICenter.View_Battle_Main.m_C_Supply.isPermitOperation = false;
            m_ItemList[index].m_ClickAction.Play();
            item.m_Loader_Icon_1.url = Pelrero.ResourceManager.Inst.GetTextureUrl(targetSetting.Icon);
            item.m_GainDownGrade.SetHook("NewTurret", () =>
            {
                item.m_Loader_Icon.url = Pelrero.ResourceManager.Inst.GetTextureUrl(targetSetting.Icon);
                item.m_Loader_Icon_Shadow.url = Pelrero.ResourceManager.Inst.GetTextureUrl(targetSetting.Icon);
            });
            item.SetUpdate_Text(targetSetting);
            m_ItemList[index].m_Get.SetHook("FillSpace_Start", () =>
            {
                FillSpace(index);
                AddNewItem();
            });
            m_ItemList[index].m_GainDownGrade.Play(1, DelayTime, () =>
            {
                Reload();
            });
        }

        /// <summary>
        /// Each card with a matching result gets the new setting and its refresh animation. Every
        /// finished refresh calls Reload, so Reload can run once per card. Cards beyond
        /// Results.Count are left unchanged.
        /// </summary>
        public void OnRefresh()
        {
            UICenter.View_Battle_Main.m_C_Supply.isPermitOperation = false;
            for (int i = 0; i < m_ItemList.Count; i++)
            {
                UI_C_Supply_Item item = m_ItemList[i];
                ConstructSetting setting = i < Battle.TurretLottery.Results.Count
                    ? Battle.TurretLottery.Results[i]
                    : null;
                if (setting != null)
                {
                    item.SetUpdate_Refresh(setting);
                    item.m_Refresh.Play(() =>
                    {
                        Reload();
                    });
                }
            }
        }

        /// <summary>
        /// Shows a two-to-one merge at index into GetUpgradeTarget(1); the other results are
        /// redrawn first, shifted one slot from the merge index on.
        /// </summary>
        public void OnMerge_2To1(int index)
        {
            UICenter.View_Battle_Main.m_C_Supply.isPermitOperation = false;
            m_ItemList[index].m_ClickAction.Play();
            ConstructSetting targetSetting = m_SettingList[index].GetUpgradeTarget(1);
            foreach (var oldIndex in Battle.TurretLottery.GetIndexList())
            {
                var newIndex = oldIndex;
                // Result positions at or after index map to the next card, earlier ones keep their
                // slot; e.g. with index 2, result 2 is drawn on card 3 and result 1 on card 1.
                if (oldIndex >= index)
                {
                    newIndex = oldIndex + 1;
                }
                else
                {
                    newIndex = oldIndex;
                }

                // The setting update is skipped when there are no results, but the refresh
                // animation still plays.
                if (Battle.TurretLottery.Results.Count > 0)
                {
                    m_ItemList[newIndex].SetUpdate_Refresh(Battle.TurretLottery.Results[oldIndex]);
                }
                m_ItemList[newIndex].m_Refresh.Play();
            }
            // The secondary icon shows the card's current setting, while the NewTurret hook swaps
            // the main icon and shadow to the merge target.
            m_ItemList[index].m_Loader_Icon_1.url = Pelrero.ResourceManager.Inst.GetTextureUrl(m_SettingList[index].Icon);
            m_ItemList[index].m_Gain2To1.SetHook("NewTurret", () =>
            {
                m_ItemList[index].m_Loader_Icon.url = Pelrero.ResourceManager.Inst.GetTextureUrl(targetSetting.Icon);
                m_ItemList[index].m_Loader_Icon_Shadow.url = Pelrero.ResourceManager.Inst.GetTextureUrl(targetSetting.Icon);
            });
            m_ItemList[index].m_Get.SetHook("FillSpace_Start", () =>
            {
                FillSpace(index);
                AddNewItem();
            });
            m_ItemList[index].SetUpdate_Text(targetSetting);
            m_ItemList[index].m_Gain2To1.Play(1, DelayTime, () =>
            {
                Reload();
            });
        }

        /// <summary>
        /// Same flow as OnMerge_2To1, but with GetUpgradeTarget(2), m_Gain3To1 and two secondary
        /// icons showing the current setting.
        /// </summary>
        public void OnMerge_3To1(int index)
        {
            UICenter.View_Battle_Main.m_C_Supply.isPermitOperation = false;
            m_ItemList[index].m_ClickAction.Play();
            ConstructSetting targetSetting = m_SettingList[index].GetUpgradeTarget(2);
            foreach (var oldIndex in Battle.TurretLottery.GetIndexList())
            {
                var newIndex = oldIndex;
                if (oldIndex >= index)
                {
                    newIndex = oldIndex + 1;
                }
                else
                {
                    newIndex = oldIndex;
                }

                if (Battle.TurretLottery.Results.Count > 0)
                {
                    m_ItemList[newIndex].SetUpdate_Refresh(Battle.TurretLottery.Results[oldIndex]);
                }
                m_ItemList[newIndex].m_Refresh.Play();
            }
            m_ItemList[index].m_Loader_Icon_1.url = Pelrero.ResourceManager.Inst.GetTextureUrl(m_SettingList[index].Icon);
            m_ItemList[index].m_Loader_Icon_2.url = Pelrero.ResourceManager.Inst.GetTextureUrl(m_SettingList[index].Icon);
            m_ItemList[index].m_Gain3To1.SetHook("NewTurret", () =>
            {
                m_ItemList[index].m_Loader_Icon.url = Pelrero.ResourceManager.Inst.GetTextureUrl(targetSetting.Icon);
                m_ItemList[index].m_Loader_Icon_Shadow.url = Pelrero.ResourceManager.Inst.GetTextureUrl(targetSetting.Icon);
            });
            m_ItemList[index].m_Get.SetHook("FillSpace_Start", () =>
            {
                FillSpace(index);
                AddNewItem();
            });
            m_ItemList[index].SetUpdate_Text(targetSetting);
            m_ItemList[index].m_Gain3To1.Play(1, DelayTime, () =>
            {
                Reload();
            });
        }

        /// <summary>
        /// Delay in seconds before the action animations start.
        /// </summary>
        private const float DelayTime = 0.1f;

        /// <summary>
        /// Moves cards that come after start across the row boundaries; nothing happens when start
        /// is the last card.
        /// </summary>
        private void FillSpace(int start)
        {
            if (start >= m_ItemList.Count - 1)
            {
                return;
            }

            // 最后一张时抽取卡组耗尽
            if (Battle.TurretLotteryNumber == 0)
            {
                // Every card is hidden, the picked one included, and no row shifting happens.
                foreach (var uiItem in m_ItemList)
                {
                    uiItem.m_Hide.Play();
                }

                return;
            }

            // Only cards 3 and 6, the first cards of the second and third rows, move. Each is
            // hidden, and a new card showing Results[2] or Results[5] is added to the row above,
            // so Results must already hold at least three or six entries. Example: start 1 with
            // eight cards hides card 3 and card 6.
            for (int i = start + 1; i < m_ItemList.Count; i++)
            {
                if (i == 3)
                {
                    m_ItemList[i].m_Hide.Play();
                    var newItem = m_List_Cards_0.AddItemFromPool(UI_C_Supply_Item.URL) as UI_C_Supply_Item;
                    newItem.SetResult(Battle.TurretLottery.Results[2]);
                    newItem.m_Show.Play();
                }

                if (i == 6)
                {
                    m_ItemList[i].m_Hide.Play();
                    var newItem = m_List_Cards_1.AddItemFromPool(UI_C_Supply_Item.URL) as UI_C_Supply_Item;
                    newItem.SetResult(Battle.TurretLottery.Results[5]);
                    newItem.m_Show.Play();
                }
            }
        }

        /// <summary>
        /// Adds a card only when TurretLotteryNumber is at least 9. The row follows Results.Count:
        /// 1 to 3 the first, 4 to 6 the second, otherwise the third. The card gets no setting here;
        /// the Reload that follows rebuilds the rows.
        /// </summary>
        private void AddNewItem()
        {
            if (Battle.TurretLotteryNumber < 9)
            {
                return;
            }

            var count = Battle.TurretLottery.Results.Count;
            UI_C_Supply_Item newItem = null;
            if (count > 0 && count <= 3)
            {
                newItem = m_List_Cards_0.AddItemFromPool(UI_C_Supply_Item.URL) as UI_C_Supply_Item;
            }
            else if (count > 3 && count <= 6)
            {
                newItem = m_List_Cards_1.AddItemFromPool(UI_C_Supply_Item.URL) as UI_C_Supply_Item;
            }
            else
            {
                newItem = m_List_Cards_2.AddItemFromPool(UI_C_Supply_Item.URL) as UI_C_Supply_Item;
            }

            newItem.m_Show.Play();
        }
    }
}
