/*
 * Sets up the root menu component, which holds the start menu, main page, level screen, handbook,
 * config panel and task bar, and routes show and hide requests to them. Page switching goes
 * through the m_MainUI controller: index 0 is the start-menu state checked in OnUpdate, 1 is the
 * main page, 2 is battle preparation, 3 is the handbook and 4 is config. OnEnterGame chooses what
 * the start button does, either a new-game signal or the continue path that checks the save state.
 * While on page 0, OnUpdate closes the mini config window on any mouse press outside it.
 */
using FairyGUI;
using UnityEngine;
using Utility.GameSystem.LogicFramework;
using Pelrero;
using Pelrero.Gameplay;
using Pelrero.FragmentSystem;
using Utility.GeneralObject;

namespace PelreroUI
{
    public class UI_View_MainUI : GComponent
    {
        #region Fields

        public FairyGUI.Controller m_MainUI;
        public GLoader m_n36;
        public UI_View_Level m_C_Level;
        public UI_C_Config m_C_Config;
        public UI_HandBook_MainUI m_C_HandBook;
        public UI_C_MainPage m_C_Main;
        public UI_C_TaskBar m_C_TaskBar;
        public UI_C_MainMenu m_C_Start;
        public UI_C_AchievementTip m_C_AchievementTip;
        public FairyGUI.Transition m_StartGame;
        public FairyGUI.Transition m_StartToLevel;
        public FairyGUI.Transition m_Level_Show;
        public FairyGUI.Transition m_Level_Hide;
        public FairyGUI.Transition m_HandBook_Show;
        public FairyGUI.Transition m_HandBook_Hide;
        public FairyGUI.Transition m_Config_Show;
        public FairyGUI.Transition m_Config_Hide;
        public FairyGUI.Transition m_Main_Show;
        public FairyGUI.Transition m_Main_Hide;
        public FairyGUI.Transition m_ToBattle;
        public const string URL = "ui://jsuuai76xo520";

        #endregion
        
        #region Methods

        public static UI_View_MainUI CreateInstance()
        {
            return (UI_View_MainUI)UIPackage.CreateObject("PelreroUI", "View_MainUI");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_MainUI = GetControllerAt(0);
            m_n36 = (GLoader)GetChildAt(0);
            // As in the level view, these indices and casts are tied to the element order in the
            // package component.
            m_C_Level = (UI_View_Level)GetChildAt(1);
            m_C_Config = (UI_C_Config)GetChildAt(2);
            m_C_HandBook = (UI_HandBook_MainUI)GetChildAt(3);
            m_C_Main = (UI_C_MainPage)GetChildAt(4);
            m_C_TaskBar = (UI_C_TaskBar)GetChildAt(5);
            m_C_Start = (UI_C_MainMenu)GetChildAt(6);
            m_C_AchievementTip = (UI_C_AchievementTip)GetChildAt(7);
            m_StartGame = GetTransitionAt(0);
            m_StartToLevel = GetTransitionAt(1);
            m_Level_Show = GetTransitionAt(2);
            m_Level_Hide = GetTransitionAt(3);
            m_HandBook_Show = GetTransitionAt(4);
            m_HandBook_Hide = GetTransitionAt(5);
            m_Config_Show = GetTransitionAt(6);
            m_Config_Hide = GetTransitionAt(7);
            m_Main_Show = GetTransitionAt(8);
            m_Main_Hide = GetTransitionAt(9);
            m_ToBattle = GetTransitionAt(10);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            #region StartMenu
            
            // At this point the start button has only its visual state set. Its click handler is
            // attached later, by OnEnterGame.
            m_C_Start.m_Btn_Start.m_State.SetSelectedIndex(0);

            //游戏设置
            m_C_Start.m_Btn_Setting.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickOthers");
                Config_Show(true);
            });

            //退出游戏
            m_C_Start.m_Btn_Quit.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickOthers");
                
                // 退出以保存游戏
                SaveManager.SaveGame();
                SaveManager.SaveToFile();
                
                Main.FSM.SendSignal("ExitApp");
            });
            #endregion
        }

        public void Show()
        {
            visible = true;
        }

        public void Hide()
        {
            visible = false;
        }
        
        public void OnEnterGame()
        {
            if (Main.Game.HaveBattleSave())
            {
                ReplaceStartBtnWithContinue();
            }
            else
            {
                m_C_Start.m_Btn_Start.m_State.SetSelectedIndex(0);
                // Clear removes every click listener on the button, not just ones added here, so
                // repeated OnEnterGame calls never stack handlers.
                m_C_Start.m_Btn_Start.onClick.Clear();
                
                m_C_Start.m_Btn_Start.onClick.Add(() =>
                {
                    UICenter.PlaySE("OnClickOthers");
                    Main.Game.UIFSM.SendSignal("Enter_GameMenu");
                });
            }
        }

        public void ReplaceStartBtnWithContinue()
        {
            m_C_Start.m_Btn_Start.m_State.SetSelectedIndex(1);
            m_C_Start.m_Btn_Start.onClick.Clear();
            
            var btn = m_C_Start.m_Btn_Start;
            // A method group is attached rather than a lambda, and the next Clear detaches it.
            btn.onClick.Add(ContinueGame);
        }

        private void ContinueGame()
        {
            // Valid, GameObsolete and GameError all continue into battle. BattleObsolete and
            // BattleError open the warning window instead, and any other value throws.
            var result = SaveManager.CheckSaveState();
            switch (result)
            {
                case SaveStates.Valid:
                case SaveStates.GameObsolete:
                case SaveStates.GameError:
                    Debug.Log("继续游戏");
                    UICenter.PlaySE("OnClickOthers");
                    Main.Game.BattlePrepare_TryInit();
                    Main.FSM.SendSignal("Enter_Battle");
                    break;
                case SaveStates.BattleObsolete:
                case SaveStates.BattleError:
                    ShowWarningWindow();
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }

            void ShowWarningWindow()
            {
                var component = UI_C_SaveTip.CreateInstance();
                // The tip is added to GRoot rather than to this component, so it stays on top
                // regardless of which m_MainUI page is active.
                GRoot.inst.AddChild(component);
                
                component.Init(result);
            }
        }
        
        public void MainMenu_Show()
        {
            m_C_Start.Show();
        }

        public void MainMenu_Hide()
        {
            m_C_Start.Hide();
        }

        public void BattlePrepare_Show()
        {
            //设定难度按钮状态
            m_C_Level.Difficulty_Update();

            //设定主菜单页面状态
            m_MainUI.SetSelectedIndex(2);
            
            m_C_Level.Update();
            
            //update引导提示
            m_C_Level.m_C_Guide.Reload();
        }

        public void BattlePrepare_Hide()
        {

        }
        
        public void BattlePrepare_Plugin_Reload()
        {
            m_C_Level.Plugin_Reload();
        }

        public void TaskBar_Show()
        {
        }

        public void TaskBar_Hide()
        {
        }

        public void MainPage_Show()
        {
            //设定主菜单页面状态
            m_MainUI.SetSelectedIndex(1);
        }

        public void MainPage_Hide()
        {
        }

        public void Lottery_Show()
        {
            m_C_Main.Show();
        }

        public void Lottery_Hide()
        {
            m_C_Main.Hide();
        }

        public void Lottery_UpdateUI()
        {
            m_C_Main.Update();
        }

        public void Lottery_SetSlotReward(int x, int y, FragmentLottery.Reward reward)
        {
            m_C_Main.m_C_Lottery.SetSlotReward(x, y, reward);
        }

        public bool isFirstTimeEnterHandbook = true;
        
        public void Handbook_Show()
        {
            //设定主菜单页面状态
            m_MainUI.SetSelectedIndex(3);
            
            m_C_HandBook.Reload();

            if (isFirstTimeEnterHandbook)
            {
                isFirstTimeEnterHandbook = false;
            }
        }
        
        public void Handbook_Hide()
        {
        }

        public void Config_Show(bool IsFromMainMenu = false)
        {
            // When opened from the main menu, only the mini config window is set up and m_MainUI
            // keeps its page. Otherwise the full panel opens on page 4.
            if (IsFromMainMenu)
            {
                MiniConfig_Set();
            }
            else
            {
                m_C_Config.Show();
                m_C_Config.Setup();

                //设定主菜单页面状态
                m_MainUI.SetSelectedIndex(4);
            }
        }

        public void Config_Hide(bool IsToMainMenu = false)
        {
            // Only the return to the main menu saves the system config here. Hiding the full panel
            // saves nothing.
            if (IsToMainMenu)
            {
                m_C_Start.m_ConfigState.selectedIndex = 0;
                SaveManager.SaveSystemConfig(Main.Game.Data.systemSetting);
            }
            else
            {
                m_C_Config.Hide();
            }
        }

        public void MiniConfig_Set()
        {
            m_C_Start.m_C_ConfigWindow.Set();
        }
        
        protected override void OnUpdate()
        {
            base.OnUpdate();
            
            var item = GRoot.inst.touchTarget;
            // Clicks are handled only on page 0, and only when FairyGUI reports something under
            // the pointer.
            if (m_MainUI.selectedIndex != 0 || item == null) return;
            if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
            {
                // The check climbs at most four parents. A target five or more levels below the
                // config window counts as an outside click and closes it. Every outside left or
                // right click also runs Config_Hide(true), which saves the system config even when
                // the window is already closed.
                if (item != m_C_Start.m_C_ConfigWindow && item.parent != m_C_Start.m_C_ConfigWindow &&
                    item.parent?.parent != m_C_Start.m_C_ConfigWindow &&
                    item.parent?.parent?.parent != m_C_Start.m_C_ConfigWindow &&
                    item.parent?.parent?.parent?.parent != m_C_Start.m_C_ConfigWindow)
                {
                    Config_Hide(true);
                }
            }
        }
        
        #endregion
    }
}
