/*
 * Runs the plugin selection panel in battle. SetPlugins rebuilds the list of plugin items, wires
 * each item's click to refresh it and the confirm area, and wires the show/hide toggle.
 * SetConfirmBtn picks a confirm action when any item is selected and a skip action otherwise.
 * Confirm gathers the selected settings into a pooled list, passes them to the battle's plugin
 * logic, tells the wave logic and hides the panel. SetPluginsShow lists plugins for display,
 * choosing item state by whether the select-plugin state is active.
 */
using FairyGUI;
using Pelrero.Gameplay;
using System.Collections;
using System.Collections.Generic;

namespace PelreroBattleUI
{
    public class UI_C_Selected_Plugin : FairyGUI.GComponent
    {
        public FairyGUI.Controller m_State;
        public FairyGUI.GGraph m_BackGround;
        public FairyGUI.GList m_List_Plugins;
        public UI_C_Selected_Plugin_Title m_Title;
        public UI_C_Selected_Plugin_Confirm_Skip m_C_Btn_Confirm;
        public UI_C_Selected_Plugin_Btn m_C_Btn_ShowHide;
        public FairyGUI.Transition m_Show;
        public FairyGUI.Transition m_Hide;
        public FairyGUI.Transition m_Open;
        public FairyGUI.Transition m_Close;
        public const string URL = "ui://rkteh6xhint0b2ld";

        public static UI_C_Selected_Plugin CreateInstance()
        {
            return (UI_C_Selected_Plugin)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Selected_Plugin");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_State = this.GetControllerAt(0);
            this.m_BackGround = (FairyGUI.GGraph)this.GetChildAt(0);
            this.m_List_Plugins = (FairyGUI.GList)this.GetChildAt(1);
            this.m_Title = (UI_C_Selected_Plugin_Title)this.GetChildAt(2);
            this.m_C_Btn_Confirm = (UI_C_Selected_Plugin_Confirm_Skip)this.GetChildAt(3);
            this.m_C_Btn_ShowHide = (UI_C_Selected_Plugin_Btn)this.GetChildAt(4);
            this.m_Show = this.GetTransitionAt(0);
            this.m_Hide = this.GetTransitionAt(1);
            this.m_Open = this.GetTransitionAt(2);
            this.m_Close = this.GetTransitionAt(3);
        }

        public void Hide()
        {
            visible = false;
        }
        public void SetPlugins(IReadOnlyList<SystemPluginSetting> settings)
        {
            // SetConfirmBtn runs before the list is refilled, so it reads the items still present
            // at this point; each item click below calls it again once selections change.
            SetConfirmBtn();
            SetShowHideBtn();

            m_List_Plugins.RemoveChildrenToPool();
            foreach (SystemPluginSetting setting in settings)
            {
                UI_C_Plugin_Selected_Item pluginUI = (UI_C_Plugin_Selected_Item)m_List_Plugins.AddItemFromPool("ui://rkteh6xhint0b2lb");
                pluginUI.SetPlugin(setting);

                // Pooled items can carry handlers from an earlier call, so they are cleared before
                // the new one is added.
                pluginUI.onClick.Clear();
                pluginUI.onClick.Add(() =>
                {
                    // The item is set again from its captured setting, then the confirm area is
                    // re-evaluated against the current selections.
                    pluginUI.SetPlugin(setting);
                    SetConfirmBtn();
                    // The selection flag decides between the pick and cancel sounds.
                    if (pluginUI.m_Btn_Select.selected)
                    {
                        UICenter.PlaySE("OnPickInPlugin");
                    }
                    else
                    {
                        UICenter.PlaySE("OnCancelInPlugin");
                    }
                });
            }
        }

        public void SetPluginsShow(IReadOnlyList<SystemPluginSetting> settings, int wave)
        {
            m_List_Plugins.RemoveChildrenToPool();
            foreach (SystemPluginSetting setting in settings)
            {
                UI_C_Plugin_Selected_Item pluginUI = (UI_C_Plugin_Selected_Item)m_List_Plugins.AddItemFromPool("ui://rkteh6xhint0b2lb");
                pluginUI.SetPlugin(setting);
                // Items get state 2 while the select-plugin state is active and state 1 otherwise.
                if (Main.Battle.FSMLogic.FSM.S_SelectPlugin.IsActive)
                {
                    pluginUI.m_State.SetSelectedIndex(2);
                }
                else
                {
                    pluginUI.m_State.SetSelectedIndex(1);
                }

            }
        }

        public void CollectSelectedSettings(IList<SystemPluginSetting> settings)
        {
            // Walks children by index and casts each to a plugin item; selected settings are
            // appended to the caller's list, which is not cleared first.
            for (int i = 0; i < m_List_Plugins.numChildren; i++)
            {
                UI_C_Plugin_Selected_Item pluginUI = (UI_C_Plugin_Selected_Item)m_List_Plugins.GetChildAt(i);
                if (pluginUI.m_Btn_Select.selected)
                {
                    settings.Add(pluginUI.GetSetting());
                }
            }
        }

        private void SetConfirmBtn()
        {
            UI_C_Selected_Plugin_Confirm_Skip btns = m_C_Btn_Confirm;
            // Only the confirm handler is cleared; the method adds one and returns at the first
            // selected item, so at most one confirm handler is attached per call.
            btns.m_Btn_Confirm.onClick.Clear();
            foreach (GObject item in m_List_Plugins.GetChildren())
            {
                UI_C_Plugin_Selected_Item pluginUI = (UI_C_Plugin_Selected_Item)item;
                if (pluginUI.m_Btn_Select.selected)
                {
                    // State 1 is what the skip click sets, so selecting a plugin after skipping
                    // moves the confirm component back to state 0.
                    if (m_C_Btn_Confirm.m_State.selectedIndex == 1)
                    {
                        m_C_Btn_Confirm.m_State.SetSelectedIndex(0);
                    }
                    // Controller index 1 goes with this confirm branch and index 0 with the skip
                    // branch below.
                    btns.m_Btn.SetSelectedIndex(1);
                    btns.m_Btn_Confirm.onClick.Add(() =>
                    {
                        // The pooled list exists only inside this using block: it is filled,
                        // passed to the plugin logic, then disposed.
                        using (Utility.Buffers.List<SystemPluginSetting> store = Utility.Buffers.SpawnList<SystemPluginSetting>(null))
                        {
                            CollectSelectedSettings(store);
                            Main.Battle.SystemPluginLogic.SelectPlugin_TryGainSelected(store);
                            UICenter.PlaySE("OnPluginConfirm");
                            Main.Battle.StageBattleLogic.Wave_OnSelectPluginConfirm();
                            UICenter.View_Battle_Main.SelectPlugin_Hide();
                        }
                    });
                    return;
                }

            }
            // Reached only when no item is selected, including when the list is empty.
            btns.m_Btn.SetSelectedIndex(0);
            btns.m_Btn_Skip.onClick.Add(() =>
            {
                m_C_Btn_Confirm.m_State.SetSelectedIndex(1);
            });
        }

        private void SetShowHideBtn()
        {
            m_C_Btn_ShowHide.onClick.Clear();
            m_C_Btn_ShowHide.onClick.Add(() =>
            {
                // An open menu state is exited first, then the building and equipment messages are
                // hidden before the view state changes.
                if (Main.Battle.UIFSM.S_Menu.IsActive)
                {
                    Utility.FSMSystem.FSMUtility.Exit(Main.Battle.UIFSM.S_Menu, null);
                }
                UICenter.View_Battle_Main.m_C_BuildingMessage.Hide();
                UICenter.View_Battle_Main.m_C_EquipMessage.visible = false;
                // Toggles the main view: state 0 becomes 2, and any other state, including 1,
                // becomes 0.
                if (UICenter.View_Battle_Main.m_State.selectedIndex == 0)
                {
                    UICenter.View_Battle_Main.m_State.selectedIndex = 2;
                }
                else
                {
                    UICenter.View_Battle_Main.m_State.selectedIndex = 0;
                }
            });
        }

        public void SetCardAnim()
        {
            foreach (FairyGUI.GObject child in m_List_Plugins.GetChildren())
            {
                UI_C_Plugin_Selected_Item pluginItem = child as UI_C_Plugin_Selected_Item;
                // Selected items play their Selected transition and unselected ones their Cancel
                // transition.
                if (pluginItem.m_Btn_Select.selected)
                {
                    pluginItem.m_Selected.Play();
                }
                else
                {
                    pluginItem.m_Cancel.Play();
                }
            }
        }
    }
}
