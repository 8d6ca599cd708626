/*
 * Tracks the system plugins a battle owns, drives their positive and negative effects from wave to
 * wave, and holds the per-wave candidate lists the player picks plugins from. At wave start, each
 * owned plugin's two effects are checked against the wave number and switched on or off. At the
 * end of every non-elite wave, each active effect's wave counter is advanced, and expired effects
 * are deactivated. Activation links an effect to the Battle through a logic relation and keeps it
 * in m_activeEffects; Load restores both lists and those links from a save. BattlePluginData
 * builds the candidate lists from fragments, tops each wave up to three with random unused
 * settings, and saves and loads them through nested SaveData classes.
 */
using System;
using System.Linq;
using Utility;
using static Utility.Buffers;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.SaveSystem;
using Utility.PoolSystem;
using Utility.Random;
using Utility.SettingSystem;
using Pelrero.FragmentSystem;
using Pelrero.MonsterSystem;

namespace Pelrero.Gameplay
{
    using System.Collections.Generic; // inside the namespace: List<> is this one, not Buffers.List<>
    public partial class Battle : LogicGeneralObject<Battle>, ISavable
    {
        public class C_SystemPluginLogic : BaseComponent
        {

            /// <summary>
            /// Candidate plugins per wave; CollectWaveAvaliablePlugins reads it to check what the
            /// player may pick.
            /// </summary>
            [Reset]
            public BattlePluginData PluginData { get; set; } = new BattlePluginData();

            /// <summary>
            /// 插件正负效果
            /// </summary>

            public IReadOnlyList<SystemPlugin> SystemPlugins => m_systemPlugins;
            /// <summary>
            /// 正在存活的插件效果
            /// </summary>
            [Reset]
            private List<SystemPluginEffect> m_activeEffects = new List<SystemPluginEffect>();

            /// <summary>
            /// 正在存活的插件效果
            /// </summary>

            public IReadOnlyList<SystemPluginEffect> ActiveEffects=> m_activeEffects;
            /// <summary>
            /// 该局拥有的插件数量
            /// </summary>

            public int OwnPluginNumber => m_systemPlugins.Count;
            #region utils

            /// <summary>
            /// Owned plugins in the order they were gained; GainSystemPlugin refuses a setting
            /// already in this list.
            /// </summary>
            [Reset] private List<SystemPlugin> m_systemPlugins = new List<SystemPlugin>();

            private Battle Battle => Obj;


            private IRandomSource Rnd => SystemRandom.Inst;

            private int CurrentBaseWaveNumber => Battle.StageBattleLogic.BaseWaveNumber;

            private int CurrentWaveNumber => Battle.StageBattleLogic.WaveNumber;
            public SystemPlugin SpawnSystemPlugin() => SimplePools.Spawn<SystemPlugin>();
            public void DespawnSystemPlugin(SystemPlugin systemPlugin) => SimplePools.Despawn(systemPlugin);

            public SystemPluginEffect SpawnSystemPluginEffect() => SimplePools.Spawn<SystemPluginEffect>();
            public void DespawnSystemPluginEffect(SystemPluginEffect effect) => SimplePools.Despawn(effect);
            #endregion

            #region 即时信号


            /// <summary>
            /// 在波开始时执行，先于所有怪物生成，以及所有法术的执行
            /// </summary>
            public void OnWaveStart()
            {
                // Uses WaveNumber rather than BaseWaveNumber, so each effect's ShouldActive is
                // asked about the wave now starting.
                UpdateSystemPluginEffects(CurrentWaveNumber);
            }

            /// <summary>
            /// 在波完成之后执行
            /// </summary>
            public void OnWaveEnd()
            {
                // An elite wave ends without advancing any active effect's wave counter, so it
                // also cannot expire one.
                if (Battle.StageBattleLogic.CurrentWaveSetting.GetMonsterType() == MonsterTypes.Elite)
                {
                    return; // 因为某些插件的特殊性，精英怪物不会为存活时间+1
                }
                Effects_AddActiveWaveNumber();

            }
            #endregion

            #region 数据

            /// <summary>
            /// 恢复插件状态
            /// </summary>
            public void Load(List<SystemPlugin> systemPlugins, List<SystemPluginEffect> effects)
            {
                // Replaces the contents of both lists with the loaded ones rather than merging
                // with what was held before.
                m_systemPlugins.ClearAndAdd(systemPlugins);
                m_activeEffects.ClearAndAdd(effects);
                foreach (var effect in m_activeEffects)
                {
                    // The relation that ActiveEffect would have made is rebuilt for every restored
                    // active effect; the effects' Active flags are taken as loaded, and Load
                    // itself raises no OnActive event.
                    LogicUtility.Connect(Battle.Id, effect.Id, nameof(Relations.SystemPluginEffects));
                }
            }

            /// <summary>
            /// 在最后放置插件界面选择，以及开局的时候被作用
            /// </summary>
            public SystemPlugin GainSystemPlugin(SystemPluginSetting setting)
            {
                // A second plugin with the same setting is refused with an exception, so callers
                // that may repeat a setting must check HaveSystemPlugin first, as
                // SelectPlugin_TryGainSelected does.
                if (HaveSystemPlugin(setting))
                {
                    throw new Exception("SystemPlugin already exist.");
                }

                var plugin = SpawnSystemPlugin();
                // The plugin is initialised with the base wave number, not the current one. Its
                // effects are not activated here; that happens on the next
                // UpdateSystemPluginEffects call, either at wave start or right after selection in
                // SelectPlugin_TryGainSelected.
                plugin.Init(setting, Battle.StageBattleLogic.BaseWaveNumber);
                m_systemPlugins.Add(plugin);

                UnityEngine.Debug.Log("获得插件: " + setting.ShowName);
                return plugin;
            }

            /// <summary>
            /// 检查是否拥有插件
            /// </summary>
            
            public bool HaveSystemPlugin(SystemPluginSetting setting)
            {
                return m_systemPlugins.Exists(plugin => plugin.Setting == setting);
            }

            /// <summary>
            /// 尝试获取指定设置的系统插槽
            /// </summary>
            
            public SystemPlugin? TryGetSystemPluginBySetting(SystemPluginSetting setting)
            {
                // Same match as HaveSystemPlugin, but returns the first owned plugin with the
                // setting, or null when none is owned.
                foreach (var plugin in m_systemPlugins)
                {
                    if (plugin.Setting == setting)
                    {
                        return plugin;
                    }
                }

                return null;
            }


            /// <summary>
            /// 更新所有的插件效果
            /// </summary>
            
            public void UpdateSystemPluginEffects(int waveNumber)
            {
                // Each plugin contributes its positive and then its negative effect, and both are
                // judged against the same wave number.
                foreach (var plugin in m_systemPlugins)
                {
                    UpdateEffect(waveNumber, plugin.PositiveEffect);
                    UpdateEffect(waveNumber, plugin.NegativeEffect);
                }
            }

            private void UpdateEffect(int waveNumber, SystemPluginEffect effect)
            {
                // Four cases: should be and is active, or neither, means nothing happens; should
                // be but isn't means activation, unless it was ever activated; is but shouldn't be
                // means deactivation.
                bool shouldActive = effect.ShouldActive(waveNumber);
                bool isActive = effect.Active;
                if (!isActive && shouldActive)
                {
                    // Actived is set by ActiveEffect and never cleared in this component, so an
                    // effect that was activated once and later expired is not reactivated from
                    // here, even if ShouldActive turns true again.
                    if (effect.Actived)
                    {
                        return; // actived的情况下，不应该被禁用，直到持久时间为0
                    }
                    ActiveEffect(effect);
                }
                else if (isActive && !shouldActive)
                {
                    InactiveEffect(effect);
                }
            }

            private void Effects_AddActiveWaveNumber()
            {
                // Iterates a list spawned from m_activeEffects instead of the field itself,
                // because InactiveEffect removes from m_activeEffects inside the loop, and
                // changing a List<T> while enumerating it throws.
                using var list = SpawnList(m_activeEffects);
                foreach (var effect in list)
                {

                    // Example: an effect whose counter was 1 goes to 2; if IsOutOfDuration then
                    // holds, it is deactivated at once, before the next wave starts.
                    effect.ActiveWaveNumber++;
                    if (effect.IsOutOfDuration)
                    {
                        InactiveEffect(effect);
                    }
                }
            }

            /// <summary>
            /// An effect that is already active is left as it is, so this path never adds it to
            /// m_activeEffects twice.
            /// </summary>
            public void ActiveEffect(SystemPluginEffect effect)
            {
                if (effect.Active)
                {
                    return;
                }
                // The flags, the relation and the list entry are all in place before OnActive
                // runs, so its handlers see the effect as active and linked to the Battle.
                effect.Active = true;
                effect.Actived = true;
                LogicUtility.Connect(Battle.Id, effect.Id, nameof(Relations.SystemPluginEffects));
                m_activeEffects.Add(effect);
                effect.LocalEvent("OnActive").Execute();

            }

            /// <summary>
            /// Also does nothing when repeated. OnBeforeInactive runs while the effect is still
            /// active, linked and listed; only afterwards are the flag, relation and list entry
            /// removed, and Actived stays true.
            /// </summary>
            public void InactiveEffect(SystemPluginEffect effect)
            {
                if (!effect.Active)
                {
                    return;
                }
                effect.LocalEvent("OnBeforeInactive").Execute();

                effect.Active = false;
                LogicUtility.Disconnect(Battle.Id, effect.Id);
                m_activeEffects.Remove(effect);
            }


            #endregion

            #region 选择激活插件

            /// <summary>
            /// 收集指定波应该会出现的插件
            /// </summary>
            
            public void CollectWaveAvaliablePlugins(int waveNumber, ICollection<SystemPluginSetting> result)
            {
                // Appends to result without clearing it; a wave with no entry in PluginData adds
                // nothing.
                var pluginData = PluginData.GetWavePluginData(waveNumber);
                if (pluginData != null)
                {
                    // Settings come in stored order, which for data built by Init is fragment
                    // settings first, then random fill-ins.
                    result.AddRange(pluginData.pluginDatas.Select(d => d.setting));
                }
            }

            public void CollectCurrentWaveAvaliablePlugins(ICollection<SystemPluginSetting> result)
            {
                CollectWaveAvaliablePlugins(CurrentWaveNumber, result);
            }

            /// <summary>
            /// 尝试获得选择的对应波的插件
            /// </summary>
            /// <param name="selectedSettings">玩家选择的插件设置</param>
            
            public bool SelectPlugin_TryGainSelected(IList<SystemPluginSetting> selectedSettings)
            {
                // 收集当前波应该提供的插件
                using var avaliableSet = SpawnSet<SystemPluginSetting>();
                // Collected into a set, so membership uses the set's equality and repeated
                // settings collapse into one.
                CollectWaveAvaliablePlugins(CurrentWaveNumber, avaliableSet);

                // 激活这几个插件
                foreach (var setting in selectedSettings)
                {
                    // 检查插件是否可用
                    if (!avaliableSet.Contains(setting) || HaveSystemPlugin(setting))
                    {
                        // The whole selection is validated before anything is gained, so one
                        // unavailable or already owned setting rejects the call with nothing
                        // changed; an empty selection passes and returns true.
                        return false;
                    }
                }

                // 依次获得插件
                foreach (var setting in selectedSettings)
                {
                    GainSystemPlugin(setting);
                }
                // Effects of the newly gained plugins are evaluated at once for the current wave
                // instead of waiting for the next OnWaveStart.
                UpdateSystemPluginEffects(CurrentWaveNumber);

                return true;
            }

            #endregion

            /// <summary>
            /// 战斗中的插件数据。在选关界面确定。表示战斗中插件的具体内容
            /// </summary>
            public partial class BattlePluginData : IReset, ISavable
            {
                public IReadOnlyList<WavePluginData> WavePluginDatas => m_wavePluginDatas;
                IRandomSource Rnd => SystemRandom.Inst;
                [Reset]
                private List<WavePluginData> m_wavePluginDatas = new();
                public Type SaveDataType => typeof(SaveData);


                /// <summary>
                /// 依据文本配置初始化插件数据
                /// </summary>
                public void Init(IDictionary<int, List<SystemPluginFragment>> waveFragmentDict)
                {

                    // Appends to m_wavePluginDatas and does not clear entries from an earlier
                    // Init.
                    foreach (var (waveNumber, fragments) in waveFragmentDict)
                    {
                        var waveData = new WavePluginData();
                        waveData.waveNumber = waveNumber;

                        foreach (var fragment in fragments)
                        {
                            foreach (var setting in fragment.Items)
                            {
                                var data = new PluginData();
                                // Fragment settings are marked so that saves can tell them apart
                                // from the random fill-ins added later, which keep isFromFragment
                                // false.
                                data.isFromFragment = true;
                                data.setting = setting;
                                waveData.pluginDatas.Add(data);
                            }
                        }
                        m_wavePluginDatas.Add(waveData);
                    }


                    using var avaliableSettings = SpawnList<SystemPluginSetting>();

                    // 总计可用的插件(去除重复)
                    CollectAvaliablePlugin(avaliableSettings);

                    // 然后，生成动态生成剩下没有达到三个的波

                    foreach (var waveData in m_wavePluginDatas)
                    {
                        // Every wave goes through the fill, and all waves draw from one shared
                        // candidate list. Waves already at three or more keep all their fragment
                        // settings. Example: a wave with one fragment setting and five candidates
                        // available gets two random ones.
                        FillRandomPlugin(waveData, 3, avaliableSettings);
                    }
                }

                /// <summary>
                /// 是否指定波可以选择插件
                /// </summary>
                public bool IsWaveCanSelectPlugin(int waveNumber)
                {
                    // True when any wave entry has this number, even one with no plugins.
                    return m_wavePluginDatas.Any(d => d.waveNumber == waveNumber);
                }

                public WavePluginData? GetWavePluginData(int waveNumber)
                {
                    // Returns the first entry for the wave, or null when the wave offers no
                    // selection; later entries with the same number are ignored.
                    return m_wavePluginDatas.FirstOrDefault(d => d.waveNumber == waveNumber);
                }


                /// <summary>
                /// 为输入的波数据数量填充随机插件至目标数量
                /// </summary>

                public void FillRandomPlugin(WavePluginData waveData, int targetNum, IList<SystemPluginSetting> candidaties)
                {
                    // Stops at targetNum or when the candidates run out, whichever comes first;
                    // entries beyond targetNum are never removed.
                    while (waveData.pluginDatas.Count < targetNum && !candidaties.IsEmpty())
                    {
                        var data = new PluginData();
                        data.setting = RandomHelper.RandomTake<SystemPluginSetting>(Rnd, candidaties);
                        waveData.pluginDatas.Add(data);
                    }
                }

                /// <summary>
                /// 收集当前存于各波数据中的合法插件的设置
                /// </summary>
                
                public void CollectAvaliablePlugin(IList<SystemPluginSetting> result)
                {
                    // Starts from every registered SystemPluginSetting and removes those already
                    // offered by any wave, so the result holds only settings that no wave offers
                    // yet; they are appended to result in the set's order.
                    using var avaliableSet = SpawnSet(SettingCenter.GetSettings<SystemPluginSetting>());
                    foreach (var waveData in m_wavePluginDatas)
                    {
                        avaliableSet.RemoveRange(waveData.pluginDatas.Select(d => d.setting));
                    }
                    result.AddRange(avaliableSet);
                }

                /// <summary>
                /// 重置插件数据，以便下一轮新游戏进行
                /// </summary>
                public void Reset()
                {
                    ResetUtility.Reset(this);
                }

                public bool IsValid()
                {
                    // Uses &= instead of returning early, so every wave's IsValid runs; the result
                    // is false if any wave is invalid and true when there are no waves.
                    bool isValid = true;
                    foreach (var waveData in m_wavePluginDatas)
                    {
                        isValid &= waveData.IsValid();
                    }

                    return isValid;
                }

                public class SaveData : BaseSaveData<BattlePluginData>
                {
                    public List<WavePluginData.SaveData> wavePluginDatas = new();

                    /// <summary>
                    /// Unlike BattlePluginData.IsValid, this stops at the first invalid wave.
                    /// </summary>
                    public override bool IsValid()
                    {
                        foreach (var wavePluginData in wavePluginDatas)
                        {
                            if (!wavePluginData.IsValid())
                            {
                                return false;
                            }
                        }
                        return true;
                    }

                    protected override void OnLoadObj(LoadContext context)
                    {
                        foreach (var wavePluginData in wavePluginDatas)
                        {
                            // Each wave is loaded into a fresh WavePluginData and appended;
                            // existing entries are not cleared here.
                            Obj.m_wavePluginDatas.Add(context.LoadObj(wavePluginData, new WavePluginData()));
                        }
                    }

                    protected override void OnSaveData(SaveContext context)
                    {
                        foreach (var wavePluginData in Obj.m_wavePluginDatas)
                        {
                            // The cast relies on WavePluginData.SaveDataType naming
                            // WavePluginData.SaveData.
                            wavePluginDatas.Add((WavePluginData.SaveData)context.SaveData(wavePluginData));
                        }
                    }
                }
            }

            /// <summary>
            /// 储存指定波的插件数据
            /// </summary>

            public partial class BattlePluginData
            {

                public class WavePluginData : ISavable
                {



                    public int waveNumber;
                    public readonly List<PluginData> pluginDatas = new();

                    public Type SaveDataType => typeof(SaveData);

                    public bool IsValid()
                    {
                        bool isValid = true;

                        // A wave is valid only with a non-negative number and a setting on every
                        // plugin entry; an empty plugin list passes.
                        isValid &= waveNumber >= 0;
                        foreach (var data in pluginDatas)
                        {
                            isValid &= data.IsValid();
                        }

                        return isValid;
                    }

                    public class SaveData : BaseSaveData<WavePluginData>
                    {
                        public int waveNumber;
                        public readonly List<PluginData> pluginDatas = new();

                        public override bool IsValid()
                        {
                            foreach (var pluginData in pluginDatas)
                            {
                                if (!pluginData.IsValid())
                                {
                                    return false;
                                }
                            }
                            return true;
                        }

                        protected override void OnLoadObj(LoadContext context)
                        {
                            Obj.waveNumber = waveNumber;
                            Obj.pluginDatas.Clear();
                            // PluginData is a class, so the save data and the live wave share the
                            // same PluginData objects rather than copies; OnSaveData below shares
                            // them the same way.
                            Obj.pluginDatas.AddRange(pluginDatas);
                        }

                        protected override void OnSaveData(SaveContext context)
                        {
                            waveNumber = Obj.waveNumber;
                            pluginDatas.Clear();
                            pluginDatas.AddRange(Obj.pluginDatas);
                        }
                    }
                }
                public class PluginData
                {
                    /// <summary>
                    /// 该插件是否已经被玩家选择并激活
                    /// </summary>
                    public bool isGained;

                    /// <summary>
                    /// 该插件是否来自碎片，为了存档时识别方便使用
                    /// </summary>
                    public bool isFromFragment;

                    public SystemPluginSetting setting = default!;

                    public bool IsValid()
                    {
                        // The null! only silences the nullable warning; this is a plain null test
                        // on setting, which starts as default! and stays null until assigned.
                        return setting != null!;
                    }
                }
            }
        }
    }
}
