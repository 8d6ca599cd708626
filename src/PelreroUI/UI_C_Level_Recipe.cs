/*
 * Builds the pre-battle recipe picker: one list of every enabled recipe, a parallel list of slots
 * for the same recipes, and a shared hover panel for the recipe under the cursor. Reload rebuilds
 * both lists from the settings. UpdateList and ReloadSelectedItem then copy BattlePrepare's
 * selection into each item's m_State page, and SetColor applies the difficulty's transitions.
 * Clicks in either list change the selection only through BattlePrepare and then rerun those sync
 * methods, so BattlePrepare holds the selection and the two dictionaries just map recipes to
 * items.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Pelrero.Gameplay;

namespace PelreroUI
{
    public class UI_C_Level_Recipe : GComponent
    {
        public GImage m_n24;
        public GImage m_n12;
        public GImage m_n26;
        public GImage m_n23;
        public GList m_List_Point;
        public GList m_List_Selected;
        public GImage m_n25;
        public GImage m_n13;
        public GList m_List_AllTower;
        public UI_C_Level_Recipe_TowerMessage m_C_TowerIcon;
        public Transition m_Show;
        public Transition m_Hide;
        public Transition m_C;
        public Transition m_D;
        public const string URL = "ui://jsuuai76n25e6z";

        public static UI_C_Level_Recipe CreateInstance()
        {
            return (UI_C_Level_Recipe)UIPackage.CreateObject("PelreroUI", "C_Level_Recipe");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Children are bound by index in the published layout; child 9 must be built as
            // UI_C_Level_Recipe_TowerMessage or the cast throws.
            m_n24 = (GImage)GetChildAt(0);
            m_n12 = (GImage)GetChildAt(1);
            m_n26 = (GImage)GetChildAt(2);
            m_n23 = (GImage)GetChildAt(3);
            m_List_Point = (GList)GetChildAt(4);
            m_List_Selected = (GList)GetChildAt(5);
            m_n25 = (GImage)GetChildAt(6);
            m_n13 = (GImage)GetChildAt(7);
            m_List_AllTower = (GList)GetChildAt(8);
            m_C_TowerIcon = (UI_C_Level_Recipe_TowerMessage)GetChildAt(9);
            m_Show = GetTransitionAt(0);
            m_Hide = GetTransitionAt(1);
            m_C = GetTransitionAt(2);
            m_D = GetTransitionAt(3);
        }

        #region Variables
        /// <summary>
        /// Defines the recipe order that UpdateList and ReloadSelectedItem walk; it is set by
        /// Reload, so those methods and the click handlers need Reload to have run first.
        /// </summary>
        IReadOnlyList<RecipeSetting> m_RecipeSettings;
        /// <summary>
        /// Maps each enabled recipe to its slot in m_List_Selected; ReloadSelectedItem looks slots
        /// up here and SetColor walks every entry.
        /// </summary>
        private Dictionary<RecipeSetting, UI_C_Level_Recipe_Item_Show> SelectedRecipeUIDict = new Dictionary<RecipeSetting, UI_C_Level_Recipe_Item_Show>();
        /// <summary>
        /// Maps each enabled recipe to its item in m_List_AllTower, for UpdateList and SetColor.
        /// </summary>
        private Dictionary<RecipeSetting, UI_C_Level_Recipe_Item> AllRecipeUIDict = new Dictionary<RecipeSetting, UI_C_Level_Recipe_Item>();
        
        /// <summary>
        /// Reset to zero on each ReloadSelectedItem call, then counts the selected recipes that
        /// have a slot.
        /// </summary>
        private int m_SelectedRecipesAmount;

        /// <summary>
        /// Read through Main.Game on each access rather than cached, so every handler works on the
        /// current game's BattlePrepare.
        /// </summary>
        private BattlePrepare BattlePrepare
        {
            get { return Main.Game.BattlePrepare; }
        }

        private Game Game
        {
            get { return Main.Game; }
        }
        #endregion

        #region Logic
        public void Reload()
        {
            m_RecipeSettings = Utility.SettingSystem.SettingCenter.GetSetting<Pelrero.AchievementSystem.GeneralSortSetting>(false).RecipeSettings;
            // Both lists go back to their pools and both maps are cleared together, so the maps
            // only hold items that are in the lists.
            m_List_AllTower.RemoveChildrenToPool();
            m_List_Selected.RemoveChildrenToPool();
            SelectedRecipeUIDict.Clear();
            AllRecipeUIDict.Clear();
            foreach (RecipeSetting recipeSetting in m_RecipeSettings)
            {
                // Disabled recipes get no item in either list, so map lookups for them miss and
                // the sync methods skip them.
                if (Game.Recipe_IsEnable(recipeSetting))
                {
                    // The URL equals UI_C_Level_Recipe_Item.URL.
                    UI_C_Level_Recipe_Item recipeUI = (UI_C_Level_Recipe_Item)m_List_AllTower.AddItemFromPool("ui://jsuuai76mgmlb2qg");
                    recipeUI.SetAll(recipeSetting);
                    // Pooled items keep listeners from earlier use, so each handler list is
                    // cleared before adding; otherwise one click would run several toggles.
                    recipeUI.onClick.Clear();
                    // Toggles the recipe. An unselected recipe is added only if Recipe_TryAdd
                    // accepts it; on refusal only the unavailable sound plays and the item stays
                    // on page 0. A selected recipe is removed and goes back to page 0. Either
                    // change then refreshes the selected list.
                    recipeUI.onClick.Add(() => {
                        if (!BattlePrepare.Recipe_IsSelected(recipeSetting))
                        {
                            if (BattlePrepare.Recipe_TryAdd(recipeSetting))
                            {
                                UICenter.PlaySE("OnLevel_Select");
                                recipeUI.m_State.SetSelectedIndex(1);
                                ReloadSelectedItem();
                            }
                            else
                            {
                                UICenter.PlaySE("OnUnavailableClick");
                            }
                        }
                        else
                        {
                            BattlePrepare.Recipe_Remove(recipeSetting);
                            UICenter.PlaySE("OnLevel_Cancel");
                            recipeUI.m_State.SetSelectedIndex(0);
                            ReloadSelectedItem();
                        }
                    });
                    recipeUI.onRightClick.Clear();
                    // A right click runs the same toggle as a left click.
                    recipeUI.onRightClick.Add(() => {
                        if (!BattlePrepare.Recipe_IsSelected(recipeSetting))
                        {
                            if (BattlePrepare.Recipe_TryAdd(recipeSetting))
                            {
                                UICenter.PlaySE("OnLevel_Select");
                                recipeUI.m_State.SetSelectedIndex(1);
                                ReloadSelectedItem();
                            }
                            else
                            {
                                UICenter.PlaySE("OnUnavailableClick");
                            }
                        }
                        else
                        {
                            BattlePrepare.Recipe_Remove(recipeSetting);
                            UICenter.PlaySE("OnLevel_Cancel");
                            recipeUI.m_State.SetSelectedIndex(0);
                            ReloadSelectedItem();
                        }
                    });
                    recipeUI.onRollOver.Clear();
                    recipeUI.onRollOver.Add(() =>
                    {
                        // Every item shares one panel: roll-over shows it and fills it with this
                        // recipe, and roll-out hides it.
                        m_C_TowerIcon.Show();
                        m_C_TowerIcon.SetAll(recipeSetting);
                    });
                    recipeUI.onRollOut.Clear();
                    recipeUI.onRollOut.Add(() =>
                    {
                        m_C_TowerIcon.Hide();
                    });

                    // Dictionary.Add throws if the same RecipeSetting appears twice in the
                    // settings list.
                    AllRecipeUIDict.Add(recipeSetting, recipeUI);

                    // Each enabled recipe also gets a slot in the selected list up front, with a
                    // URL equal to UI_C_Level_Recipe_Item_Show.URL. ReloadSelectedItem only
                    // switches a slot's page; it never adds or removes slots.
                    UI_C_Level_Recipe_Item_Show recipeUI_Selected = (UI_C_Level_Recipe_Item_Show)m_List_Selected.AddItemFromPool("ui://jsuuai76mgmlb2qj");
                    recipeUI_Selected.SetAll(recipeSetting);
                    SelectedRecipeUIDict.Add(recipeSetting, recipeUI_Selected);
                }
            }
            // State sync runs after both maps are full, and SetColor runs last so the newly pooled
            // items also get the difficulty transition.
            UpdateList();
            ReloadSelectedItem();
            SetColor();
        }

        /// <summary>
        /// Puts each full-list item on page 1 when BattlePrepare has its recipe selected and on
        /// page 0 otherwise; this is needed after removals from the selected list, which do not
        /// touch these items.
        /// </summary>
        private void UpdateList()
        {
            foreach (RecipeSetting recipeSetting in m_RecipeSettings)
            {
                if (AllRecipeUIDict.TryGetValue(recipeSetting, out UI_C_Level_Recipe_Item recipeUI))
                {
                    if (BattlePrepare.Recipe_IsSelected(recipeSetting))
                    {
                        recipeUI.m_State.SetSelectedIndex(1);
                    }
                    else
                    {
                        recipeUI.m_State.SetSelectedIndex(0);
                    }
                }
            }
        }

        /// <summary>
        /// Puts selected slots on page 1 with fresh click, right-click and hover handlers, and
        /// other slots on page 0. Example: with three enabled recipes where only the second is
        /// selected, only the second slot gets page 1 and handlers, and m_SelectedRecipesAmount
        /// ends at 1.
        /// </summary>
        private void ReloadSelectedItem()
        {
            m_SelectedRecipesAmount = 0;

            foreach (RecipeSetting recipeSetting in m_RecipeSettings)
            {
                if (SelectedRecipeUIDict.TryGetValue(recipeSetting, out UI_C_Level_Recipe_Item_Show recipeUI_Selected))
                {
                    if (BattlePrepare.Recipe_IsSelected(recipeSetting))
                    {
                        recipeUI_Selected.m_State.SetSelectedIndex(1);

                        m_SelectedRecipesAmount++;
                            
                        // Handlers are rebound on every call, so clearing first keeps each refresh
                        // from stacking another remove handler.
                        recipeUI_Selected.onClick.Clear();
                        recipeUI_Selected.onClick.Add(() => {
                            UICenter.PlaySE("OnLevel_Cancel");
                            // A removal here refreshes both lists: ReloadSelectedItem for the
                            // slots, and UpdateList so the matching full-list item returns to page
                            // 0.
                            BattlePrepare.Recipe_Remove(recipeSetting);
                            ReloadSelectedItem();
                            UpdateList();
                        });

                        recipeUI_Selected.onRightClick.Clear();
                        recipeUI_Selected.onRightClick.Add(() => {
                            UICenter.PlaySE("OnLevel_Cancel");
                            BattlePrepare.Recipe_Remove(recipeSetting);
                            ReloadSelectedItem();
                            UpdateList();
                        });

                        recipeUI_Selected.onRollOver.Clear();
                        recipeUI_Selected.onRollOver.Add(() =>
                        {
                            m_C_TowerIcon.Show();
                            m_C_TowerIcon.SetAll(recipeSetting);
                        });
                        recipeUI_Selected.onRollOut.Clear();
                        recipeUI_Selected.onRollOut.Add(() =>
                        {
                            m_C_TowerIcon.Hide();
                        });
                    }
                    else
                    {
                        recipeUI_Selected.m_State.SetSelectedIndex(0);
                    }
                }
            }
        }

        public void SetColor()
        {
            int index;
            // Index 2 for the Hidden difficulty type and 1 for every other type; the item classes'
            // SetColor play m_C for 1 and m_D for 2.
            if (Main.Game.Difficulty_CurrentSetting.Type == DifficultyTypes.Hidden)
            {
                index = 2;
            }
            else
            {
                index = 1;
            }

            m_C_TowerIcon.SetColor(index);
            // Each of the numItems point children is read by position and plays m_C for index 1 or
            // m_D for index 2.
            for (int i = 0; i < m_List_Point.numItems; i++)
            {
                UI_C_Level_Recipe_Item_Null UI_Item = m_List_Point.GetChildAt(i) as UI_C_Level_Recipe_Item_Null;

                if (index == 1)
                {
                    UI_Item.m_C.Play();
                }
                else
                {
                    UI_Item.m_D.Play();
                }
            }

            // Both maps are walked, so every item Reload built, selected or not, gets the same
            // index.
            foreach (KeyValuePair<RecipeSetting, UI_C_Level_Recipe_Item_Show> UI_Selected in SelectedRecipeUIDict)
            {
                UI_Selected.Value.SetColor(index);
            }

            foreach (KeyValuePair<RecipeSetting, UI_C_Level_Recipe_Item> UI in AllRecipeUIDict)
            {
                UI.Value.SetColor(index);
            }

            // The tower panel gets the index through its own SetColor, and its m_C or m_D
            // transition is also played here.
            if (index == 1)
            {
                m_C_TowerIcon.m_C.Play();
            }
            else
            {
                m_C_TowerIcon.m_D.Play();
            }
        }
        #endregion
    }
}
