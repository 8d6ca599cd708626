/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;
using System;
using System.Collections.Generic;
using Utility;
using Pelrero;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;
using Pelrero.TurretSystem;

namespace PelreroBattleUI
{
    public partial class UI_C_Recipe : GComponent
    {
        public GGraph m_IMG_BackGround;
        public GList m_List_Items;
        public GList m_List_Materials;
        public GImage m_n14;
        public Transition m_Hide;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhtmr311x";

        public static UI_C_Recipe CreateInstance()
        {
            return (UI_C_Recipe)UIPackage.CreateObject("PelreroBattleUI", "C_Recipe");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Bound by child position, so reordering children in the package breaks these casts.
            m_IMG_BackGround = (GGraph)GetChildAt(0);
            m_List_Items = (GList)GetChildAt(1);
            m_List_Materials = (GList)GetChildAt(2);
            m_n14 = (GImage)GetChildAt(3);
            m_Hide = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
        }

        //UI
        /// <summary>
        /// 记录左侧实心塔表和底下塔之间的对应关系
        /// </summary>
        private Dictionary<Construct, int> m_ConstructIndexDict = new Dictionary<Construct, int>();

        /// <summary>
        /// 仓库对象集合
        /// 只是临时集合，仅用于显示
        /// </summary>
        private List<Construct> m_ingredients = new List<Construct>();
        /// <summary>
        /// Constructs currently picked from the materials list. Inventory_Select adds to it and
        /// Inventory_CancelSelect removes from it, and CheckCanCompound and Compound hand it to
        /// RecipeLogic.
        /// </summary>
        private List<Construct> m_tempConstructs = new List<Construct>();


        /// <summary>
        /// 仓库的对象集合
        /// </summary>
        private List<Construct> m_inventoryConstructs = new List<Construct>();

        /// <summary>
        /// 记录塔和塔图标
        /// </summary>
        private Dictionary<Construct, UI_C_Materials_TheTower_Item> m_inventoryConstructUIDict = new Dictionary<Construct, UI_C_Materials_TheTower_Item>();

        //data
        private RecipeSetting TargetSetting;
        /// <summary>
        /// Low-tower widgets returned by SetAll for fixed-slot layouts, indexed in step with
        /// TargetSetting.Slots by TryToAddIntoList. The unlimited branch does not reassign it.
        /// </summary>
        private List<UI_C_LowTower> targetUIs;

        /// <summary>
        /// Both point at parts of whichever layout SetRecipeItems last chose, and they are set
        /// there before SetRecipe plays m_HighTower.m_Cant.
        /// </summary>
        private GList m_List_LowTowers;
        private UI_C_HighTower m_HighTower;

        private Game Game => Main.Game;
        private Battle Battle => Main.Battle;
        private UI_C_Recipe_Item recipeItemUI
        {
            get
            {
                // Fetched anew on each access; it assumes m_List_Items holds a UI_C_Recipe_Item at
                // child index 1.
                return (UI_C_Recipe_Item)m_List_Items.GetChildAt(1);
            }
        }
        public static UI_View_BattleMainUI UIMain => UICenter.View_Battle_Main;

        public void SetRecipeItems(RecipeSetting recipeSetting)
        {
            // The slot count picks the layout controller page: 2 gives page 0, 3 gives 1, 4 gives
            // 4, 5 gives 2, and any other count, including 0 or 6, gives page 3. SelectTurret and
            // RemoveSelectedTurret treat page 3 as unlimited mode.
            switch (recipeSetting.Slots.Count)
            {
                case 2:
                    recipeItemUI.m_Type.SetSelectedIndex(0);
                    targetUIs = recipeItemUI.m_C_2to1.SetAll(recipeSetting);
                    m_HighTower = recipeItemUI.m_C_2to1.m_C_HighTower;
                    m_List_LowTowers = recipeItemUI.m_C_2to1.m_List_LowTowers;
                    break;
                case 3:
                    recipeItemUI.m_Type.SetSelectedIndex(1);
                    targetUIs = recipeItemUI.m_C_3to1.SetAll(recipeSetting);
                    m_HighTower = recipeItemUI.m_C_3to1.m_C_HighTower;
                    m_List_LowTowers = recipeItemUI.m_C_3to1.m_List_LowTowers;
                    break;
                case 4:
                    recipeItemUI.m_Type.SetSelectedIndex(4);
                    targetUIs = recipeItemUI.m_C_4to1.SetAll(recipeSetting);
                    m_HighTower = recipeItemUI.m_C_4to1.m_C_HighTower;
                    m_List_LowTowers = recipeItemUI.m_C_4to1.m_List_LowTowers;
                    break;
                case 5:
                    recipeItemUI.m_Type.SetSelectedIndex(2);
                    targetUIs = recipeItemUI.m_C_5to1.SetAll(recipeSetting);
                    m_HighTower = recipeItemUI.m_C_5to1.m_C_HighTower;
                    m_List_LowTowers = recipeItemUI.m_C_5to1.m_List_LowTowers;
                    break;
                default:
                    recipeItemUI.m_Type.SetSelectedIndex(3);
                    // The unlimited layout is filled from m_ingredients rather than through
                    // SetAll. It reads TargetSetting, which SetRecipe assigns before calling this.
                    SelectedIngredient_Reload();
                    m_HighTower = recipeItemUI.m_C_Unlimited.m_C_HighTower;
                    m_List_LowTowers = recipeItemUI.m_C_Unlimited.m_List_LowTowers;
                    break;
            }

            //显示公式
            m_HighTower.m_Text_Tip.text = recipeSetting.TargetSetting.TurretSetting.GetLocalFormula();
            // Clearing before adding keeps repeated SetRecipe calls from stacking hover handlers.
            m_HighTower.onRollOver.Clear();
            m_HighTower.onRollOver.Add(() =>
            {
                // On hover, an example construct for the recipe's target setting is pushed as
                // building info with this panel as owner; roll-out pops it for the same owner.
                Construct construct = Main.Battle.ConstructLogic.GetConstructExampleBySetting(recipeSetting.TargetSetting);
                UICenter.View_Battle_Main.BuildingMessage_Push(this, construct, 4);
            });
            m_HighTower.onRollOut.Clear();
            m_HighTower.onRollOut.Add(() =>
            {
                UICenter.View_Battle_Main.BuildingMessage_Pop(this);
            });
        }

        public void SetMaterials(RecipeSetting targetRecipe)
        {
            // Inventory_Reload only appends to m_inventoryConstructs, so the caller must clear
            // that list first, as SetRecipe does.
            m_List_Materials.RemoveChildrenToPool();
            Inventory_Reload();
            foreach (var construct in m_inventoryConstructs)
            {
                UI_C_Materials_TheTower_Item turretUI = (UI_C_Materials_TheTower_Item)m_List_Materials.AddItemFromPool("ui://rkteh6xhby9qb1q0");
                TurretSetting turretSetting = construct.Setting.TurretSetting;
                Turret turret = construct.Turret;

                turretUI.SetItem(construct);

                turretUI.onRollOver.Clear();
                turretUI.onRollOut.Clear();
                turretUI.onClick.Clear();

                // The dictionary is cleared in SetRecipe, not here; if a construct appears twice,
                // it keeps the widget it was first given.
                if (!m_inventoryConstructUIDict.ContainsKey(construct))
                {
                    m_inventoryConstructUIDict.Add(construct, turretUI);
                }

                // Placed constructs get page 3 plus extra hover handlers that drive the placed
                // turret's performer, and others get page 2. Both kinds then receive the generic
                // building-message hover below.
                if (construct.IsOnGrid)
                {
                    turretUI.m_Type.SetSelectedIndex(3);
                    turretUI.onRollOver.Add(() =>
                    {
                        turret.Performer.OnMouseEnter();
                    });

                    turretUI.onRollOut.Add(() =>
                    {
                        turret.Performer.OnMouseExit();
                    });
                }
                else
                {
                    turretUI.m_Type.SetSelectedIndex(2);
                }

                turretUI.onRollOver.Add(() =>
                {
                    UICenter.View_Battle_Main.BuildingMessage_Push(this, construct, 4);
                    construct.TurretPerformer.OnMouseEnter();
                });

                turretUI.onRollOut.Add(() =>
                {
                    UICenter.View_Battle_Main.BuildingMessage_Pop(this);
                    construct.TurretPerformer.OnMouseExit();
                });

                turretUI.onClick.Add(() =>
                {
                    // Page 1 is the selected state that Inventory_Select sets, so the click
                    // toggles between picking and unpicking; the compound button is then
                    // re-evaluated.
                    if (turretUI.m_Type.selectedIndex != 1)
                    {
                        SelectTurret(construct);
                    }
                    else
                    {
                        RemoveSelectedTurret(construct);
                    }
                    TryShowCompoundButton();
                });
            }
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            // Holding the left button while the pointer is on no UI closes the merge menu.
            if (Stage.isTouchOnUI == false && UnityEngine.Input.GetMouseButton(0))
            {
                Battle.UIFSMLogic.SendSignal("HideMenu_Merge");
            }

            // Right-clicking the materials list's own background, where touchTarget is the list
            // rather than an item, also closes it.
            if (GRoot.inst.touchTarget == m_List_Materials && MouseClickManager.Inst.MouseRightBtnState == MouseClickManager.MouseRightBtnStates.RightButton_Click)
            {
                Battle.UIFSMLogic.SendSignal("HideMenu_Merge");
            }
        }

        public void Init()
        {
            // Removing before adding keeps exactly one subscription however often Init is called.
            Battle.onGainConstruct -= UpdateUI;
            Battle.onGainConstruct += UpdateUI;
            //其他的语句在SetRecipe中
        }

        public void SetRecipe(RecipeSetting setting)
        {
            //先清场
            TargetSetting = setting;
            recipeItemUI.m_C_Unlimited.Init(this);
            m_ingredients.Clear();
            // Both lists are cleared before SetRecipeItems and SetMaterials refill them, since the
            // reload paths only append.
            m_inventoryConstructs.Clear();

            SetRecipeItems(setting);
            m_HighTower.m_Cant.Play();

            // Clearing picks and the construct-to-widget map drops every previous selection before
            // the materials list is rebuilt.
            m_tempConstructs.Clear();
            m_inventoryConstructUIDict.Clear();
            SetMaterials(setting);

            // SelectedIngredient_Light uses Dictionary.Add, which throws on a key that is already
            // present, so stale slot mappings must be removed here.
            m_ConstructIndexDict.Clear();

            TryShowCompoundButton();
        }

        /// <summary>
        /// The construct argument is ignored; the whole recipe is rebuilt, and only while the panel
        /// is visible, which resets all current picks.
        /// </summary>
        public void UpdateUI(Construct construct)
        {
            if (this.visible)
            {
                SetRecipe(TargetSetting);
            }
        }

        /// <summary>
        /// Placed turrets are listed first and inventory turrets after them, keeping only those
        /// whose setting is an ingredient. This order becomes the order of the materials list.
        /// </summary>
        public List<Construct> GetAllTurretsConstruct()
        {
            List<Construct> results = new List<Construct>();

            foreach (var construct in Battle.ConstructLogic.Constructs.Turrets)
            {
                if (Battle.TurretCraft.IsIngredientSetting(construct.Setting))
                {
                    results.Add(construct);
                }
            }
            foreach (var construct in Battle.ConstructLogic.Inventory.Turrets)
            {
                if (Battle.TurretCraft.IsIngredientSetting(construct.Setting))
                {
                    results.Add(construct);
                }
            }
            return results;
        }
        /// <summary>
        /// Unlimited recipes test only RepeatSlot; others accept a construct if any slot allows it,
        /// and Contains prevents duplicates. Results are grouped by slot order: with slots [A, B]
        /// and inventory [b1, a1], the list becomes a1 then b1.
        /// </summary>
        private void FilterInventory(List<Construct> tempInventory)
        {
            UnityEngine.Debug.Log(Battle.Craft_EnableHigherLevelReplacement);
            //若配方为无限制，则只要构筑物类别在SetAll时已经过滤则可以放进
            if (TargetSetting.UnlimitNumber)
            {
                foreach (var construct in tempInventory)
                {
                    //只要是符合条件的Ingredient，就可以放进m_inventoryConstructs中
                    if (TargetSetting.RepeatSlot.Allow(construct.Setting, Battle.Craft_EnableHigherLevelReplacement) && !m_inventoryConstructs.Contains(construct))
                    {
                        m_inventoryConstructs.Add(construct);
                    }
                }
                return;
            }
            //不能有重复，需要滤重
            foreach (var slot in TargetSetting.Slots)
            {
                foreach (var construct in tempInventory)
                {
                    if (slot.Allow(construct.Setting, Battle.Craft_EnableHigherLevelReplacement) && !m_inventoryConstructs.Contains(construct))
                    {
                        m_inventoryConstructs.Add(construct);
                    }
                }
            }
        }
        /// <summary>
        /// A value of -1 works as a wildcard for both category and level; category is cast to int
        /// to compare it with -1. For example, category -1 and level 2 adds every level-2 turret
        /// not already listed.
        /// </summary>
        private void SearchTargetTurret(Turret.Category category, int level, List<Construct> tempInventory)
        {
            for (int i = 0; i < tempInventory.Count; i++)
            {
                var construct = tempInventory[i];
                var turret = construct.Turret;
                //未指定种类或种类相符
                if ((int)category == -1 || category == turret.Setting.Category)
                {
                    //未指定等级或等级相符
                    if (level == -1 || level == turret.Setting.Level)
                    {
                        if (!m_inventoryConstructs.Contains(construct))
                        {
                            m_inventoryConstructs.Add(construct);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds only constructs whose setting is exactly the given one, skipping those already
        /// listed.
        /// </summary>
        private void SearchTargetTurret(ConstructSetting constructSetting, List<Construct> tempInventory)
        {
            for (int i = 0; i < tempInventory.Count; i++)
            {
                var construct = tempInventory[i];
                if (construct.Setting == constructSetting && !m_inventoryConstructs.Contains(construct))
                {
                    m_inventoryConstructs.Add(construct);
                }
            }
        }

        #region SelectedIngredient无限制区块用的方法
        /// <summary>
        /// Redraws the unlimited layout from TargetSetting and the current m_ingredients list.
        /// </summary>
        public void SelectedIngredient_Reload()
        {
            recipeItemUI.m_C_Unlimited.SetRecipeSetting(TargetSetting);
            recipeItemUI.m_C_Unlimited.SetIngredientConstructs(m_ingredients);
        }

        public void SelectedIngredient_Remove(Construct construct)
        {
            // Removes the first occurrence; SelectedIngredient_Add does not check for duplicates.
            m_ingredients.Remove(construct);
        }

        public void SelectedIngredient_Add(Construct construct)
        {
            m_ingredients.Add(construct);
        }
        #endregion


        #region SelectedIngredient有限制区块用的方法
        public void SelectedIngredient_Light(Construct construct, int index, bool isCompatibility)
        {
            // The slot index doubles as the child index in m_List_LowTowers. Slots without a
            // specific setting display the picked construct's setting.
            UI_C_LowTower lowTower = (UI_C_LowTower)m_List_LowTowers.GetChildAt(index);
            if (!TargetSetting.Slots[index].SpecificSetting)
            {
                lowTower.SetLowTower(construct.Setting);
            }
            // Page 2 plus the construct's icon marks a compatible substitute, and page 1 marks a
            // normal fill. Any page other than 0 counts as occupied in TryToAddIntoList.
            if (isCompatibility)
            {
                lowTower.m_Type.SetSelectedIndex(2);
                lowTower.m_Loader_Tower_Compatibility.url = ResourceManager.Inst.GetTextureUrl(construct.Setting.Icon);
            }
            else
            {
                lowTower.m_Type.SetSelectedIndex(1);
            }
            // Records which slot this construct filled so SelectedIngredient_Dark can find and
            // reset it.
            m_ConstructIndexDict.Add(construct, index);
            SelectedIngredient_CancelSelect(lowTower, construct);
        }

        public void SelectedIngredient_Dark(Construct construct)
        {
            // Looks up the slot index that SelectedIngredient_Light recorded for this construct.
            int index = m_ConstructIndexDict.TryGetValue(construct);
            UI_C_LowTower lowTower = (UI_C_LowTower)m_List_LowTowers.GetChildAt(index);
            if (!TargetSetting.Slots[index].SpecificSetting)
            {
                lowTower.ClearLowTower();
            }
            // Page 0 marks the slot as free again, which TryToAddIntoList checks before filling
            // it.
            lowTower.m_Type.SetSelectedIndex(0);
            m_ConstructIndexDict.Remove(construct);
        }

        public void SelectedIngredient_CancelSelect(UI_C_LowTower lowTower, Construct construct)
        {
            lowTower.onClick.Clear();
            lowTower.onClick.Add(() =>
            {
                // A click on an empty slot, page 0, does nothing.
                if (lowTower.m_Type.selectedIndex != 0)
                {
                    RemoveSelectedTurret(construct);
                    TryShowCompoundButton();
                }
            });
        }
        #endregion
        #region Inventory仓库用的方法
        public void Inventory_Reload()
        {
            var tempInventory = GetAllTurretsConstruct();
            FilterInventory(tempInventory);
        }

        public void Inventory_Add(Construct construct)
        {
        }

        public void Inventory_Remove(Construct construct)
        {
        }

        public void Inventory_Select(Construct construct)
        {
            // The dictionary indexer throws KeyNotFoundException if the construct has no widget
            // from SetMaterials. Page 1 is what the material click handler reads as selected.
            m_inventoryConstructUIDict[construct].m_Type.SetSelectedIndex(1);
            m_tempConstructs.Add(construct);
            UnityEngine.Debug.Log(m_tempConstructs.Count);
        }

        public void Inventory_CancelSelect(Construct construct)
        {
            m_inventoryConstructUIDict[construct].m_Type.SetSelectedIndex(0);
            m_tempConstructs.Remove(construct);
            UnityEngine.Debug.Log(m_tempConstructs.Count);
        }
        #endregion


        #region 选择和取消的操作
        public void SelectTurret(Construct construct)
        {
            // In unlimited mode every pick is accepted; otherwise TryToAddIntoList must find a
            // free slot, and -1 plays the unavailable sound.
            if (recipeItemUI.m_Type.selectedIndex == 3)
            {
                Inventory_Select(construct);
                SelectedIngredient_Add(construct);
                SelectedIngredient_Reload();
                UICenter.PlaySE("OnPickInMerge");
                return;
            }
            var (slot, isCompatibility) = TryToAddIntoList(construct.Setting);
            if (slot != -1)
            {
                // The slot is lit before the inventory entry is marked, and both record the
                // construct.
                SelectedIngredient_Light(construct, slot, isCompatibility);
                Inventory_Select(construct);
                UICenter.PlaySE("OnPickInMerge");
                return;
            }
            UICenter.PlaySE("OnUnavailableClick");
        }

        public void RemoveSelectedTurret(Construct construct)
        {
            UnityEngine.Debug.Log("取消");
            UICenter.PlaySE("OnCancelInMerge");
            // Unlimited mode removes from m_ingredients and redraws; fixed mode resets the slot
            // through SelectedIngredient_Dark, which needs the slot mapping to still exist.
            if (recipeItemUI.m_Type.selectedIndex == 3)
            {
                SelectedIngredient_Remove(construct);
                SelectedIngredient_Reload();
                Inventory_CancelSelect(construct);
                return;
            }
            SelectedIngredient_Dark(construct);
            Inventory_CancelSelect(construct);
        }

        /// <summary>
        /// 检查是否可以放进槽中
        /// </summary>
        /// <param name="constructSetting"></param>
        /// <returns></returns>
        private (int slot, bool isCompatibility) TryToAddIntoList(ConstructSetting constructSetting)
        {
            //只有无限制的时候才会这样走下去
            if (TargetSetting.Slots.Count == 0)
            {
                // With no slots, the returned slot is the number already picked, for example 2
                // after two picks.
                return (m_tempConstructs.Count, false);
            }

            //检查已经有放进去的建筑物
            for (int i = 0; i < TargetSetting.Slots.Count; i++)
            {
                // First pass: a free slot, page 0, whose ingredient setting is exactly this one
                // wins with no compatibility flag.
                ConstructSetting ingreSetting = TargetSetting.Slots[i].IngredientSetting;
                if (constructSetting == ingreSetting
                    && targetUIs[i].m_Type.selectedIndex == 0)
                {
                    return (i, false);
                }
            }

            //先检查无LowTower
            for (int i = 0; i < TargetSetting.Slots.Count; i++)
            {
                // Second pass: the first free slot whose Allow accepts the setting; the
                // compatibility flag mirrors Craft_EnableHigherLevelReplacement. With slots [exact
                // A, any level-2] and A's slot already filled, a second A can land in slot 1 here.
                if (TargetSetting.Slots[i].Allow(constructSetting, Battle.Craft_EnableHigherLevelReplacement) && targetUIs[i].m_Type.selectedIndex == 0)
                {
                    return (i, Battle.Craft_EnableHigherLevelReplacement);
                }
            }

            //再检查有LowTower，且
            for (int i = 0; i < TargetSetting.Slots.Count; i++)
            {
                //是空位则跳过
                if (TargetSetting.Slots[i].SpecificSetting == false
                    && targetUIs[i].m_Type.selectedIndex == 0 &&
                    TargetSetting.Slots[i].Allow(constructSetting, Battle.Craft_EnableHigherLevelReplacement))
                {
                    UnityEngine.Debug.Log("通过");
                    return (i, Battle.Craft_EnableHigherLevelReplacement);
                }
            }
            UnityEngine.Debug.Log("不通过");
            //全部不符合则返回-1;
            return (-1, false);
        }

        private bool CheckCanCompound()
        {
            // Delegates the craftability check to RecipeLogic, using the target recipe and the
            // current picks.
            return Battle.RecipeLogic.CanCraft(TargetSetting, m_tempConstructs);
        }

        private int LevelSum()
        {
            // Adds the turret levels of all picks; for example, levels 1, 2 and 2 give 5.
            int sum = 0;
            foreach (var construct in m_tempConstructs)
            {
                TurretSetting turretSetting = construct.Setting.TurretSetting;
                if (construct != null)
                {
                    sum += turretSetting.Level;
                }
            }
            return sum;
        }

        private void Compound()
        {
            // TryCraft checks again at click time; on failure only the unavailable sound plays.
            if (!Battle.RecipeLogic.TryCraft(TargetSetting, m_tempConstructs))
            {
                UICenter.PlaySE("OnUnavailableClick");
                return;
            }
            UICenter.PlaySE("OnMerge");
            // After a successful craft, the merge menu closes only if the player's
            // autoCloseMergeUI setting is on.
            if (Main.Game.Data.systemSetting.autoCloseMergeUI)
            {
                Battle.UIFSMLogic.SendSignal("HideMenu_Merge");
            }
        }

        public void TryShowCompoundButton()
        {
            // The Cant branch leaves any earlier onClick binding in place; Compound then relies on
            // TryCraft to reject the craft.
            if (CheckCanCompound())
            {
                m_HighTower.m_Can.Play();
                m_HighTower.m_Btn_Compound.onClick.Clear();
                m_HighTower.m_Btn_Compound.onClick.Add(() =>
                {
                    Compound();
                });
            }
            else
            {
                m_HighTower.m_Cant.Play();
            }
        }
        #endregion



        private Construct GetKeyByValue(int index)
        {
            // A linear reverse lookup that returns the first construct mapped to this slot index
            // in dictionary enumeration order, or null if none is.
            foreach (var keyValuePair in m_ConstructIndexDict)
            {
                if (keyValuePair.Value == index)
                {
                    return keyValuePair.Key;
                }
            }
            return null; // 如果没有找到匹配的值
        }

        private bool CheckSlot(RecipeSlotSetting slot)
        {
            // A slot with a specific setting needs an exact setting match among the picks;
            // otherwise a Specific category limit needs a category match.
            if (slot.SpecificSetting)
            {
                foreach (var construct in m_tempConstructs)
                {
                    if (slot.IngredientSetting == construct.Setting)
                    {
                        return true;
                    }
                }
                UnityEngine.Debug.Log("没有包含指定的塔");
                return false;
            }
            else if (slot.CategoryLimitType == CategoryLimitTypes.Specific)
            {
                foreach (var construct in m_tempConstructs)
                {
                    if (construct.Turret.TurretCategory == slot.Category)
                    {
                        return true;
                    }
                }
                UnityEngine.Debug.Log("没有包含指定类型的塔");
                return false;
            }
            else
            {
                // With no setting or category limit, the level rule decides. None always passes;
                // Even, Odd and Specific pass if any pick matches, so Odd with picked levels 2 and
                // 3 passes. Any other limit value falls through to false.
                switch (slot.LevelLimitType)
                {
                    case LevelLimitTypes.None:
                        return true;
                    case LevelLimitTypes.Even:
                        foreach (var construct in m_tempConstructs)
                        {
                            if (construct.Turret.Setting.Level.IsEven())
                            {
                                return true;
                            }
                        }
                        break;
                    case LevelLimitTypes.Odd:
                        foreach (var construct in m_tempConstructs)
                        {
                            if (construct.Turret.Setting.Level.IsOdd())
                            {
                                return true;
                            }
                        }
                        break;
                    case LevelLimitTypes.Specific:
                        foreach (var construct in m_tempConstructs)
                        {
                            if (construct.Turret.Setting.Level == slot.Level)
                            {
                                return true;
                            }
                        }
                        break;
                }
                UnityEngine.Debug.Log("没有包含指定等级的塔");
                return false;
            }
        }
    }
}
