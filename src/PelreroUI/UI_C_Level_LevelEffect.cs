/*
 * Shows a level-effect picker. Every LevelEffectSetting that Game.Unlock enables gets an item in
 * the supply list, and the ones BattlePrepare has selected also get an item in the selected list.
 * Clicking or right-clicking an item toggles its setting in BattlePrepare and calls Reload(false),
 * which rebuilds only the selected list and re-marks the supply items kept in LevelEffectUIDict.
 * Hovering an item fills and shows the one shared message panel, and leaving the item hides it.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Pelrero.Gameplay;

namespace PelreroUI
{
    public class UI_C_Level_LevelEffect : GComponent
    {
        public GImage m_n13;
        public GImage m_n6;
        public GImage m_n15;
        public GImage m_n11;
        public UI_C_Level_LevelEffect_Tip m_C_Tip_0;
        public UI_C_Level_LevelEffect_Tip m_C_Tip_1;
        public UI_C_Level_LevelEffect_Tip m_C_Tip_2;
        public GList m_List_LevelEffect;
        public GList m_List_Selected;
        public UI_C_Level_LevelEffect_Message m_C_Message;
        public Transition m_C;
        public Transition m_D;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://jsuuai76i5ie14e";

        public static UI_C_Level_LevelEffect CreateInstance()
        {
            return (UI_C_Level_LevelEffect)UIPackage.CreateObject("PelreroUI", "C_Level_LevelEffect");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children are bound by position, so these casts rely on the child order and types in
            // the package layout; a mismatch throws InvalidCastException.
            m_n13 = (GImage)this.GetChildAt(0);
            m_n6 = (GImage)this.GetChildAt(1);
            m_n15 = (GImage)this.GetChildAt(2);
            m_n11 = (GImage)this.GetChildAt(3);
            m_C_Tip_0 = (UI_C_Level_LevelEffect_Tip)this.GetChildAt(4);
            m_C_Tip_1 = (UI_C_Level_LevelEffect_Tip)this.GetChildAt(5);
            m_C_Tip_2 = (UI_C_Level_LevelEffect_Tip)this.GetChildAt(6);
            m_List_LevelEffect = (GList)this.GetChildAt(7);
            m_List_Selected = (GList)this.GetChildAt(8);
            m_C_Message = (UI_C_Level_LevelEffect_Message)this.GetChildAt(9);
            m_C = this.GetTransitionAt(0);
            m_D = this.GetTransitionAt(1);
            m_Show = this.GetTransitionAt(2);
            m_Hide = this.GetTransitionAt(3);
        }
        
        /// <summary>
        /// Both properties read Main.Game on every access, so the click handlers use whatever game
        /// object is current when they fire.
        /// </summary>
        private BattlePrepare BattlePrepare => Main.Game.BattlePrepare;
        private Game Game => Main.Game;
        
        /// <summary>
        /// With false, only the selected list is rebuilt. The supply items in LevelEffectUIDict are
        /// kept and only re-marked, so they stay as they were at the last full reload.
        /// </summary>
        public void Reload(bool isReloadSupply = true)
        {
            var battlePrepare = BattlePrepare;

            m_List_Selected.RemoveChildrenToPool();
            if (isReloadSupply)
            {
                m_List_LevelEffect.RemoveChildrenToPool();
                LevelEffectUIDict.Clear();
            }

            var list = Utility.SettingSystem.SettingCenter.GetSettings<LevelEffectSetting>();
            foreach (var temp in list)
            {
                // A setting that is not enabled gets no item in either list, even if BattlePrepare
                // has it selected.
                if (!Game.Unlock.LevelEffect_IsEnable(temp)) continue;
                
                //装备部分
                if (battlePrepare.LevelEffect_IsSelected(temp))
                {
                    var item = (UI_C_Level_LevelEffect_Item)m_List_Selected.AddItemFromPool(
                        UI_C_Level_LevelEffect_Item.URL);
                    item.m_C_Select.m_Loader_Icon.SetIcon(temp.icon);
                    item.m_C_UpState.m_C_Item.m_Loader_Icon.SetIcon(temp.icon);
                    item.m_State.selectedIndex = 0;
                    SetMouseEvent(item, temp);
                }

                //补给部分
                if (isReloadSupply)
                {
                    var item = (UI_C_Level_LevelEffect_Item)m_List_LevelEffect.AddItemFromPool(
                        UI_C_Level_LevelEffect_Item.URL);

                    item.m_C_Select.m_Loader_Icon.SetIcon(temp.icon);
                    item.m_C_UpState.m_C_Item.m_Loader_Icon.SetIcon(temp.icon);
                    SetMouseEvent(item, temp);
                    // Dictionary.Add throws on a repeated key, so each setting may appear only
                    // once in the settings list.
                    LevelEffectUIDict.Add(temp, item);
                }
            }

            //补给刷新
            foreach (var temp in LevelEffectUIDict)
            {
                var setting = temp.Key;
                var itemUI = temp.Value;
                // Example: with enabled settings A, B and C and only B selected, the selected list
                // holds one item for B, and the supply items get states 0, 1 and 0. Selected-list
                // items always use state 0.
                if (battlePrepare.LevelEffect_IsSelected(setting))
                {
                    itemUI.m_State.selectedIndex = 1;
                }
                else
                {
                    itemUI.m_State.selectedIndex = 0;
                }
            }
        }

        private void SetMouseEvent(GObject itemUI, LevelEffectSetting setting)
        {
            // Pooled items are reused, so the listeners are cleared before new ones are added;
            // otherwise a reused item would keep handlers bound to an earlier setting and fire
            // them as well.
            itemUI.onRollOver.Clear();
            itemUI.onRollOver.Add(() =>
            {
                m_C_Message.Show();
                m_C_Message.SetSetting(setting);
            });
            itemUI.onRollOut.Clear();
            itemUI.onRollOut.Add(() =>
            {
                m_C_Message.Hide();
            });
            itemUI.onRightClick.Clear();
            itemUI.onRightClick.Add(() =>
            {
                // Whether or not the Try call succeeds, Reload(false) rebuilds the selected list
                // from BattlePrepare's state. Passing false keeps the supply items in place,
                // including the one that was clicked.
                if (!BattlePrepare.LevelEffect_IsSelected(setting))
                {
                    BattlePrepare.LevelEffect_TryAddSelected(setting);
                    UICenter.PlaySE("OnLevel_Select");
                    Reload(false);
                }
                else
                {
                    BattlePrepare.LevelEffect_TryRemoveSelected(setting);
                    UICenter.PlaySE("OnLevel_Select");
                    Reload(false);
                }
            });
            itemUI.onClick.Clear();
            //把右键坐在左键上，方便点击
            itemUI.onClick.Add(() =>
            {
                if (!BattlePrepare.LevelEffect_IsSelected(setting))
                {
                    BattlePrepare.LevelEffect_TryAddSelected(setting);
                    UICenter.PlaySE("OnLevel_Select");
                    Reload(false);
                }
                else
                {
                    BattlePrepare.LevelEffect_TryRemoveSelected(setting);
                    UICenter.PlaySE("OnLevel_Select");
                    Reload(false);
                }
            });
        }
        /// <summary>
        /// Filled and cleared only when isReloadSupply is true, so Reload(false) can re-mark the
        /// supply items without rebuilding them.
        /// </summary>
        private Dictionary<LevelEffectSetting, UI_C_Level_LevelEffect_Item> LevelEffectUIDict = new Dictionary<LevelEffectSetting, UI_C_Level_LevelEffect_Item>();
    }
}
