/*
 * Fills the battle fragment panel from the current battle state and handles its tab buttons. Init
 * selects the first tab, hides the plugin and level lists, registers the tab click handlers and
 * sets the two lock overlays. FragmentPanel_Update then rebuilds the equipment, level effect and
 * plugin lists from Main.Battle. Each rebuild first returns every child of its GList to the pool
 * and then adds pooled items, so earlier items come back with their fields overwritten.
 * m_turretUIDict holds the turret item UIs that Turret_Clear and UpdateTurretProperty walk.
 */
using FairyGUI;
using System;
using System.Collections.Generic;
using Utility;
using Utility.SettingSystem;
using Pelrero;
using CEquipment = Pelrero.Gameplay.Battle.C_EquipmentLogic.ItemData;
using UnityEngine;
using Pelrero.Gameplay;
using Pelrero.TurretSystem;
namespace PelreroBattleUI
{
    public partial class UI_C_FragmentPanel
    {
        /// <summary>
        /// 构建装备列表，按当前场景常规可选装备集池列表
        /// </summary>
        public void UpdateUIEquipList()
        {
            // Returning children to the pool first leaves the list with one slot per battle
            // equipment item.
            m_List_Equips.RemoveChildrenToPool();

            IReadOnlyList<CEquipment> mlist = Battle.EquipmentLogic.Items;
            // Items before NextIndex get page 2. The item at NextIndex gets page 3 and an idle
            // animation. Later items get page 1, or page 0 with no hover handler if their source
            // type is Random. For example, with NextIndex 2 and four items, slots 0 and 1 take
            // page 2, slot 2 takes page 3 and slot 3 takes page 1 or 0.
            int nextIndex = Battle.EquipmentLogic.NextIndex;
            for (int i = 0; i < mlist.Count; i++)
            {
                CEquipment equip = mlist[i];
                var ui = m_List_Equips.AddItemFromPool(UI_C_FragmentItem_Equip.URL) as UI_C_FragmentItem_Equip;
                ui.SetEquipmentSetting(equip.setting);
                ui.m_State.SetSelectedIndex(1);
                if (nextIndex > i)
                {
                    ui.m_State.SetSelectedIndex(2);
                    ui.SetHovelEvent();
                }
                else if (nextIndex == i)
                {
                    ui.m_State.SetSelectedIndex(3);
                    ui.m_n67.m_Idle.Play();
                    ui.SetHovelEvent();
                }
                else
                {
                    // Only non-random upcoming equipment is given hover handlers here; random ones
                    // are set to page 0 without them.
                    if (equip.fromType != Pelrero.Gameplay.Battle.C_EquipmentLogic.EquipmentSourceTypes.Random)
                    {
                        ui.m_State.SetSelectedIndex(1);
                        ui.SetHovelEvent();
                    }
                    else
                    {
                        ui.m_State.SetSelectedIndex(0);
                    }
                }
            }

        }

        /// <summary>
        /// 构建插件列表
        /// </summary>
        public void UpdateUISystemPluginList()
        {
            m_List_PlugIn.RemoveChildrenToPool();

            var selectd = Main.Game.DifficultyCurrent;
            // When the current difficulty's full level is 2 or less, the plugin list stays empty
            // after the pool reset.
            if (Main.Game.Difficulty_GetFullLevel(selectd.Setting) <= 2)
            {
                return;
            }
            foreach (var item in Battle.SystemPluginLogic.PluginData.WavePluginDatas)
            {
                int number = item.waveNumber;
                var ui = m_List_PlugIn.AddItemFromPool(UI_C_FragmentItem_Plugin.URL) as UI_C_FragmentItem_Plugin;
                ui.m_List_Plugins.RemoveChildrenToPool();

                // Every wave group gets three entries, all starting on type page 1. The wave's
                // plugin data is laid onto them by index, so a wave is expected to hold at most
                // three plugins.
                List<UI_C_FragmentItem_Plugin_Item> pluginItems = new List<UI_C_FragmentItem_Plugin_Item>();
                //添加三个框体
                for (int i = 0; i < 3; i++)
                {
                    var pluginui = ui.m_List_Plugins.AddItemFromPool(UI_C_FragmentItem_Plugin_Item.URL) as UI_C_FragmentItem_Plugin_Item;
                    pluginui.m_Type.SetSelectedIndex(1);
                    pluginItems.Add(pluginui);
                }


                List<SystemPluginSetting> settings = new List<SystemPluginSetting>();
                // Only waves up to the current wave number are revealed; later waves keep three
                // unnamed type 1 entries and pass an empty settings list.
                if (number <= Battle.StageBattleLogic.WaveNumber)
                {
                    //添加真实存在的框体
                    for (int i = 0; i < item.pluginDatas.Count; i++)
                    {
                        SystemPluginSetting pluginSetting = item.pluginDatas[i].setting;
                        // A plugin goes to page 0 and into the hover settings if the battle has it
                        // or the recorded selection wave is below this wave; otherwise it goes to
                        // page 2. Example: for wave 3 with waveSelectedPlugin 3, only owned
                        // plugins reach page 0; with waveSelectedPlugin 2, all of the wave's
                        // plugins do.
                        if (Battle.SystemPluginLogic.HaveSystemPlugin(pluginSetting) || Battle.Data.waveSelectedPlugin < number)
                        {
                            pluginItems[i].m_Type.SetSelectedIndex(0);
                            settings.Add(pluginSetting);
                        }
                        else
                        {
                            pluginItems[i].m_Type.SetSelectedIndex(2);
                        }
                        pluginItems[i].SetName(pluginSetting);
                        ui.IsRevealed = true;
                    }
                }

                ui.SetRollOverEvent(settings, number);

            }

        }

        /// <summary>
        /// 构建等级效果UI
        /// </summary>
        public void UpdateUILevelList()
        {
            m_List_Level.RemoveChildrenToPool();

            // Writes the row fields directly: the name, the icon through the nested loader,
            // GetLocalEffect0 as the positive text and GetLocalEffect1 as the negative text.
            foreach (var item in Battle.LevelEffects)
            {
                var ui = m_List_Level.AddItemFromPool(UI_C_FragmentItem_Level.URL) as UI_C_FragmentItem_Level;
                ui.m_Text_Name.text = item.Setting.GetLocalName();
                ui.m_n94.m_n94.url = ResourceManager.Inst.GetTextureUrl(item.Setting.icon);
                ui.m_Text_Description_Pos.text = item.Setting.GetLocalEffect0();
                ui.m_Text_Description_Neg.text = item.Setting.GetLocalEffect1();

            }
        }




        /// <summary>
        /// 清理回收所有的投掷炮台UI对象至对象池
        /// </summary>
        public void Turret_Clear()
        {
            // Loops over the list Utility.Buffers.SpawnList builds from the keys instead of
            // enumerating m_turretUIDict.Keys while RemoveTurret runs; the list is disposed when
            // the using block ends.
            using (var removeTurrets = Utility.Buffers.SpawnList(m_turretUIDict.Keys))
            {
                foreach (var item in removeTurrets)
                {
                    RemoveTurret(item);
                }
            }
        }

        public void Turret_Show()
        {
        }

        public void Turret_Hide()
        {
        }

        /// <summary>
        /// 更新所有炮塔的属性UI
        /// </summary>
        public void UpdateTurretProperty()
        {
            foreach (var item in m_turretUIDict.Values)
            {
                item.m_n0.UpdateProperty();
            }
        }

        /// <summary>
        /// Forwards the turret carried by the event arguments to AddTurret.
        /// </summary>
        private void OnPlaceTurret(object sender, TurretBaseEventArgs args)
        {
            AddTurret(args.Turret);
        }
        private void OnRemoveTurret(object sender, TurretBaseEventArgs args)
        {
            RemoveTurret(args.Turret);
        }

        private void AddTurret(Turret turret)
        {
        }
        private void RemoveTurret(Turret turret)
        {

        }
        private Dictionary<Turret, UI_C_OverView_Turret_Item> m_turretUIDict = new Dictionary<Turret, UI_C_OverView_Turret_Item>();
        /// <summary>
        /// 初始化战局的UI(游戏逻辑启动UI)
        /// </summary>
        public void Init()
        {
            //活动面板按钮初始化
            var btns = this.m_List_Fragment_Btns;
            // Marks the first tab, the equipment tab, as selected and hides the other two lists;
            // m_List_Equips keeps its current visibility.
            btns.GetChildAt(0).asButton.selected = true;
            m_List_PlugIn.visible = false;
            m_List_Level.visible = false;
            // Btns_Init adds click handlers without clearing, so each further Init call registers
            // another copy of each handler.
            Btns_Init();
            Locks_Init();
        }


        /// <summary>
        /// 更新战局碎片信息面板，包括装备，插件，场地效果列表
        /// </summary>
        public void FragmentPanel_Update()
        {
            UpdateUIEquipList();
            UpdateUILevelList();
            UpdateUISystemPluginList();
        }

        /// <summary>
        /// 初始化背包栏的页面按钮
        /// </summary>
        private void Btns_Init()
        {
            // Child 0 shows the equipment list, child 1 the plugin list and child 2 the level
            // list. Each handler plays the click sound, calls Turret_Hide and leaves only its own
            // list visible.
            var btns = this.m_List_Fragment_Btns;
            (btns.GetChildAt(0).asButton).onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickTopPanel");
                Turret_Hide();
                m_List_Equips.visible = true;
                m_List_PlugIn.visible = false;
                m_List_Level.visible = false;
            });

            (btns.GetChildAt(1).asButton).onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickTopPanel");
                Turret_Hide();
                m_List_Equips.visible = false;
                m_List_PlugIn.visible = true;
                m_List_Level.visible = false;
            });

            (btns.GetChildAt(2).asButton).onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickTopPanel");
                Turret_Hide();
                m_List_Equips.visible = false;
                m_List_PlugIn.visible = false;
                m_List_Level.visible = true;
            });
        }
        /// <summary>
        /// 初始化隐藏元素
        /// </summary>
        void Locks_Init()
        {
            //隐藏插件列表
            var doff = Main.Game.Difficulty_GetMaxEnable();
            // The plugin lock overlay hides when the highest enabled difficulty has full level 3
            // or more. The plugin list itself is built only when the current difficulty's full
            // level is above 2.
            if (Main.Game.Difficulty_GetFullLevel(doff) >= 3)
            {
                this.m_Btn_Plugin_Unable.visible = false;
            }
            else
            {
                this.m_Btn_Plugin_Unable.visible = true;
            }

            // The level effect lock overlay is shown whenever LevelEffect_Enable is false.
            if (Main.Game.LevelEffect_Enable == true)
            {
                this.m_Btn_LevelEffect_Unable.visible = false;
            }
            else
            {
                this.m_Btn_LevelEffect_Unable.visible = true;
            }

        }
    }
}
