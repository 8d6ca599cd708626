/*
 * Sets up the level screen from a FairyGUI package and connects its buttons to the game. Children,
 * controllers and transitions are bound by index. The difficulty arrows change difficulty through
 * Game and then redraw the screen through Difficulty_Update. The side-menu buttons only send
 * signal names to Game.UIFSM. The public Show and Hide pairs are called from outside, and each
 * Show selects its page on m_State (0 recipe, 1 equip, 2 plugin, 3 level effect). While the equip
 * page is open it listens to Game.onDifficultyChange, so Equip_Hide must run to detach that
 * handler.
 */
using FairyGUI;
using Utility.GameSystem.LogicFramework;
using Pelrero;
using Pelrero.Gameplay;
using Utility.GeneralObject;

namespace PelreroUI
{
    public class UI_View_Level : GComponent
    {
        #region Fields

        public Controller m_Level;
        public Controller m_State;
        public GImage m_n56;
        public GImage m_n47;
        public UI_Btn_ChangeModel m_Btn_ChangeModel;
        public UI_C_Level_Map m_C_Map;
        public UI_Btn_Level_Recipe m_Btn_Recipe;
        public UI_Btn_Level_Equip m_Btn_Equip;
        public UI_Btn_Level_Plugin m_Btn_Plugin;
        public UI_Btn_Level_Map m_Btn_Map;
        public UI_Btn_Level_Level m_Btn_LevelEffect;
        public UI_Btn_Level_Down m_Btn_LevelDown;
        public UI_Btn_Level_Up m_Btn_LevelUp;
        public UI_C_Level_Recipe m_C_Recipe;
        public UI_C_Level_Plugin m_C_Plugin;
        public UI_C_Level_LevelEffect m_C_LevelEffect;
        public UI_C_Level_Equip m_C_Equip;
        public UI_C_Level_Guide m_C_Guide;
        public UI_C_Level_BuildingSetting m_C_Building;
        public UI_C_Level_CurVariableCoin m_C_CurVariableCoin;
        public Transition m_D_Model;
        public Transition m_C_Model;
        public Transition m_Show;
        public Transition m_Hide;
        public Transition m_Idle;
        public Transition m_ShowCurVariableCoin;
        public Transition m_HideCurVariableCoin;
        public Transition m_Recipe_Show;
        public Transition m_Recipe_Hide;
        public Transition m_Equip_Show;
        public Transition m_Equip_Hide;
        public Transition m_Plugin_Show;
        public Transition m_Plugin_Hide;
        public Transition m_LevelEffect_Show;
        public Transition m_LevelEffect_Hide;
        public Transition m_ToGuide;
        public Transition m_GuideTo;
        public const string URL = "ui://jsuuai76n25e70";

        /// <summary>
        /// This property reads Main.Game on every access, so it always uses the instance Main holds
        /// at the moment of the call.
        /// </summary>
        private Game Game => Main.Game;

        #endregion

        public static UI_View_Level CreateInstance()
        {
            return (UI_View_Level)UIPackage.CreateObject("PelreroUI", "View_Level");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Each index must match the order of controllers, children and transitions in the
            // package component. If they drift apart, a cast throws InvalidCastException during
            // construction, or a field silently binds to the wrong element.
            m_Level = GetControllerAt(0);
            m_State = GetControllerAt(1);
            m_n56 = (GImage)GetChildAt(0);
            m_n47 = (GImage)GetChildAt(1);
            m_Btn_ChangeModel = (UI_Btn_ChangeModel)GetChildAt(2);
            m_C_Map = (UI_C_Level_Map)GetChildAt(3);
            m_Btn_Recipe = (UI_Btn_Level_Recipe)GetChildAt(4);
            m_Btn_Equip = (UI_Btn_Level_Equip)GetChildAt(5);
            m_Btn_Plugin = (UI_Btn_Level_Plugin)GetChildAt(6);
            m_Btn_Map = (UI_Btn_Level_Map)GetChildAt(7);
            m_Btn_LevelEffect = (UI_Btn_Level_Level)GetChildAt(8);
            m_Btn_LevelDown = (UI_Btn_Level_Down)GetChildAt(9);
            m_Btn_LevelUp = (UI_Btn_Level_Up)GetChildAt(10);
            m_C_Recipe = (UI_C_Level_Recipe)GetChildAt(11);
            m_C_Plugin = (UI_C_Level_Plugin)GetChildAt(12);
            m_C_LevelEffect = (UI_C_Level_LevelEffect)GetChildAt(13);
            m_C_Equip = (UI_C_Level_Equip)GetChildAt(14);
            m_C_Guide = (UI_C_Level_Guide)GetChildAt(15);
            m_C_Building = (UI_C_Level_BuildingSetting)GetChildAt(16);
            m_C_CurVariableCoin = (UI_C_Level_CurVariableCoin)GetChildAt(17);
            m_D_Model = GetTransitionAt(0);
            m_C_Model = GetTransitionAt(1);
            m_Show = GetTransitionAt(2);
            m_Hide = GetTransitionAt(3);
            m_Idle = GetTransitionAt(4);
            m_ShowCurVariableCoin = GetTransitionAt(5);
            m_HideCurVariableCoin = GetTransitionAt(6);
            m_Recipe_Show = GetTransitionAt(7);
            m_Recipe_Hide = GetTransitionAt(8);
            m_Equip_Show = GetTransitionAt(9);
            m_Equip_Hide = GetTransitionAt(10);
            m_Plugin_Show = GetTransitionAt(11);
            m_Plugin_Hide = GetTransitionAt(12);
            m_LevelEffect_Show = GetTransitionAt(13);
            m_LevelEffect_Hide = GetTransitionAt(14);
            m_ToGuide = GetTransitionAt(15);
            m_GuideTo = GetTransitionAt(16);
        }

        public override void ConstructFromResource()
        {
            // The base call has to come first because it builds the children and fills the fields
            // that the handlers below use.
            base.ConstructFromResource();

            m_Btn_LevelUp.onClick.Add(() =>
            {
                // If TrySetNext returns false, difficulty did not change, so no sound plays and
                // the screen is not redrawn. The down arrow below follows the same pattern.
                if (Game.Difficulty_TrySetNext())
                {
                    UICenter.PlaySE("OnClickOthers");
                    Difficulty_Update();
                }
            });
            m_Btn_LevelDown.onClick.Add(() =>
            {
                if (Game.Difficulty_TrySetPrev())
                {
                    UICenter.PlaySE("OnClickOthers");
                    Difficulty_Update();
                }
            });

            // These buttons do not open panels themselves. They send a signal name, which must
            // match a transition in Game.UIFSM, or the click has no visible effect.
            m_Btn_Recipe.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickTaskBar");
                Game.UIFSM.SendSignal("Enter_GameMenu_Level_Recipe");
            });
            m_Btn_Equip.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickTaskBar");
                Game.UIFSM.SendSignal("Enter_GameMenu_Level_Equip");
            });
            m_Btn_Plugin.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickTaskBar");
                Game.UIFSM.SendSignal("Enter_GameMenu_Level_Plugin");
            });
            m_Btn_LevelEffect.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickTaskBar");
                Game.UIFSM.SendSignal("Enter_GameMenu_Level_LevelEffect");
            });
            m_Btn_Map.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickTaskBar");
                Game.UIFSM.SendSignal("Enter_GameMenu_Level_Building");
            });
            
            // 设置颜色随变量改变
            m_D_Model.SetHook("Change", SetColor);
            // The hook calls SetColor when either model transition reaches its "Change" label, so
            // panel colours switch partway through the animation rather than at its end.
            m_C_Model.SetHook("Change", SetColor);
        }

        /// <summary>
        /// This is not FairyGUI's OnUpdate. It runs only when another component calls it, as
        /// BattlePrepare_Show does. It re-evaluates the visibility of three side buttons against
        /// the current game flags.
        /// </summary>
        public void Update()
        {
            LeftMenu_BtnLevelEffect_Update();
            LeftMenu_BtnPlugin_Update();
            LeftMenu_BtnBuilding_Update();
        }
        
        #region Methods
        
        #region Equip

        /// <summary>
        /// Each call adds Equip_OnDifficultyChange again. If Equip_Show runs twice without
        /// Equip_Hide in between, every difficulty change reloads the list twice.
        /// </summary>
        public void Equip_Show()
        {
            m_State.SetSelectedIndex(1);
            m_ShowCurVariableCoin.Play();
            m_C_Equip.Reload(true);
            m_Btn_Equip.m_OverToDown.Play();
            m_Btn_Equip.selected = true;
            Game.onDifficultyChange += Equip_OnDifficultyChange;
        }

        public void Equip_Hide()
        {
            // This removes the handler added in Equip_Show. Like the other Hide methods, it leaves
            // m_State untouched, because the next Show sets its own index.
            m_HideCurVariableCoin.Play();
            m_Btn_Equip.selected = false;
            Game.onDifficultyChange -= Equip_OnDifficultyChange;
        }
        
        private void Equip_OnDifficultyChange()
        {
            m_C_Equip.Reload(true);
        }

        #endregion

        #region Plugin
        
        public void Plugin_Show()
        {
            m_State.SetSelectedIndex(2);
            m_C_Plugin.Reload(true);
            m_Btn_Plugin.m_OverToDown.Play();
            m_Btn_Plugin.selected = true;
        }

        public void Plugin_Hide()
        {
            m_Btn_Plugin.selected = false;
        }

        public void Plugin_Reload()
        {
            m_C_Plugin.Reload(true);
        }

        #endregion

        #region Recipe
        
        /// <summary>
        /// Unlike the other panels, the recipe list is reloaded with no argument and only after the
        /// button state changes.
        /// </summary>
        public void Recipe_Show()
        {
            m_State.SetSelectedIndex(0);
            m_Btn_Recipe.m_OverToDown.Play();
            m_Btn_Recipe.selected = true;
            m_C_Recipe.Reload();
        }

        public void Recipe_Hide()
        {
            m_Btn_Recipe.selected = false;
        }

        #endregion
        
        #region LevelEffect

        public void LevelEffect_Show()
        {
            m_State.SetSelectedIndex(3);
            m_Btn_LevelEffect.m_OverToDown.Play();
            m_Btn_LevelEffect.selected = true;
            m_C_LevelEffect.Reload(true);
        }
        
        public void LevelEffect_Hide()
        {
            m_Btn_LevelEffect.selected = false;
        }

        #endregion
        
        #region Difficulty

        /// <summary>
        /// Each arrow is shown only if a neighbouring setting exists and Game.Unlock enables it.
        /// For example, at Normal level 3, with level 2 unlocked and level 4 locked, only the down
        /// arrow appears and the label reads "3". m_Level then picks the look: 2 for Guide, 0 for
        /// Normal, 1 for any other type.
        /// </summary>
        public void Difficulty_Update()
        {
            var curSetting = Game.DifficultyCurrent.Setting;

            // LevelDown
            var prevSetting = Game.Difficulty_GetPrevSetting(curSetting);
            m_Btn_LevelDown.visible = prevSetting != null && Game.Unlock.Difficulty_IsEnable(prevSetting);

            // LevelUp
            var nextSetting = Game.Difficulty_GetNextSetting(curSetting);
            m_Btn_LevelUp.visible = nextSetting != null && Game.Unlock.Difficulty_IsEnable(nextSetting);
                
            if (curSetting.Type == DifficultyTypes.Guide)
            {
                // The Guide branch shows "0" and neither calls BackgroundColor_Update nor resets
                // the per-button m_Level. Those buttons therefore keep whatever background the
                // previous difficulty left on them.
                m_Level.selectedIndex = 2;
                this.m_Btn_ChangeModel.m_Text_Level_Normal.text = "0";
            }
            else if (curSetting.Type == DifficultyTypes.Normal)
            {
                m_Level.selectedIndex = 0;
                this.m_Btn_ChangeModel.m_Text_Level_Normal.text = curSetting.Level.ToString();
                
                // This call sets m_Level again from Game.Refs rather than Game.DifficultyCurrent.
                // In this branch and the next, the final index therefore comes from that setting,
                // not from the assignment just above.
                BackgroundColor_Update();
                
                // 清空自定义的灰底
                m_Btn_Recipe.m_Level.SetSelectedIndex(0);
                m_Btn_Equip.m_Level.SetSelectedIndex(0);
                m_Btn_Plugin.m_Level.SetSelectedIndex(0);
                m_Btn_LevelEffect.m_Level.SetSelectedIndex(0);
                m_Btn_Map.m_Level.SetSelectedIndex(0);
            }
            else
            {
                m_Level.selectedIndex = 1;
                this.m_Btn_ChangeModel.m_Text_Level_Hidden.text = curSetting.Level.ToString();
                
                BackgroundColor_Update();
                
                // 设置自定义的背景
                m_Btn_Recipe.m_Level.SetSelectedIndex(1);
                m_Btn_Equip.m_Level.SetSelectedIndex(1);
                m_Btn_Plugin.m_Level.SetSelectedIndex(1);
                m_Btn_LevelEffect.m_Level.SetSelectedIndex(1);
                m_Btn_Map.m_Level.SetSelectedIndex(1);
            }
        }

        #endregion
        
        #region Color

        /// <summary>
        /// Only the recipe, equip and plugin panels are recoloured. The level-effect panel is left
        /// as it is.
        /// </summary>
        public void SetColor()
        {
            m_C_Recipe.SetColor();
            m_C_Equip.SetColor();
            m_C_Plugin.SetColor();
        }

        /// <summary>
        /// This maps to index 0 or 1 only. Any non-Normal type, Guide included, ends up on 1.
        /// </summary>
        public void BackgroundColor_Update()
        {
            var setting = Game.Refs.DifficultyCurrent.Entity.Setting;
            if (setting.Type == DifficultyTypes.Normal)
            {
                m_Level.SetSelectedIndex(0);
            }
            else
            {
                m_Level.SetSelectedIndex(1);
            }
        }
        
        #endregion

        #region Overview

        public void Overview_Show()
        {

        }

        public void Overview_Hide()
        {

        }

        #endregion

        #region Building

        public void Building_Show()
        {
            // Without the test UI flag this returns before anything changes, so the panel stays
            // hidden and the button stays unselected. Building_Hide has no such check and always
            // hides.
            if (!UICenter.IsTestUIDisplay) return;
            m_C_Building.Show();
            m_Btn_Map.m_OverToDown.Play();
            m_Btn_Map.selected = true;
        }

        public void Building_Hide()
        {
            m_C_Building.Hide();
            m_Btn_Map.selected = false;
        }

        #endregion

        #region LeftMenu

        public void LeftMenu_BtnPlugin_Update()
        {
            // The button is visible only when the plugin system is enabled and the current level
            // is not 0. At level 0 it is hidden whatever the flag says.
            m_Btn_Plugin.visible = Game.SystemPlugin_Enable && Game.Difficulty_CurrentSetting.Level != 0;
        }

        public void LeftMenu_BtnLevelEffect_Update()
        {
            m_Btn_LevelEffect.visible = Game.LevelEffect_Enable && Game.Difficulty_CurrentSetting.Level != 0;
        }
        
        public void LeftMenu_BtnBuilding_Update()
        {
            // The map button's visibility follows the same test flag that Building_Show checks, so
            // a visible button always leads to a panel that can open.
            m_Btn_Map.visible = UICenter.IsTestUIDisplay;
        }
        
        #endregion

        #endregion
    }
}
