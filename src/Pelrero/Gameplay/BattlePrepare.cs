/*
 * Holds a player's pre-battle choices: equipment fragments placed at start indices on a slot
 * strip, plugin fragments assigned to waves, level effects and recipes. Each add method checks its
 * own rules before storing anything. Equipment placement also rejects any span that covers a slot
 * index fixed by the current difficulty's variable dictionary. While the instance is spawned it is
 * subscribed to the game's onRefreshVariables, and each refresh removes placed equipment fragments
 * that now cover a fixed slot. The nested save data flattens the dictionaries into parallel key
 * and value lists and reloads them through the same add methods, so the rules apply again on load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Utility;
using Utility.DataSystem;
using Utility.GameSystem.SaveSystem;
using Utility.PoolSystem;
using Utility.SettingSystem;
using Pelrero;
using Pelrero.EquipmentSystem;
using Pelrero.FragmentSystem;

namespace Pelrero.Gameplay
{
    public class BattlePrepare : DataItem, ISavable
    {
        public readonly int MaxEquipmentNumber = 15;
        public readonly int MaxRecipeNumber = 10;

        /// <summary>
        /// Keyed by wave number and enumerated in ascending order because SortedList sorts its
        /// keys; PluginFragment_Init creates one list per wave, and reading a wave that is not a
        /// key throws, since the SortedList indexer is used by the add and count methods.
        /// </summary>
        [Reset]
        public SortedList<int, List<SystemPluginFragment>> wavePluginFragmentDict = new();

        /// <summary>
        /// Maps each placed equipment fragment to its start index; the fragment covers the span
        /// from that start to start plus its Length, and no two placed spans may intersect.
        /// </summary>
        [Reset]
        Dictionary<EquipmentFragment, int> m_equipFragmentIndexDict = new();

        /// <summary>
        /// Union of the Items of every selected plugin fragment, kept so a plugin setting can be
        /// selected through only one fragment at a time.
        /// </summary>
        [Reset]
        HashSet<SystemPluginSetting> m_selectPluginSettingSet = new();

        /// <summary>
        /// Maps each selected plugin fragment to its wave; it mirrors the per-wave lists in
        /// wavePluginFragmentDict, and both are changed together.
        /// </summary>
        [Reset]
        Dictionary<SystemPluginFragment, int> m_selectPluginWaveDict = new();

        /// <summary>
        /// Raised after each equipment fragment add or remove, just before the battle prepare view
        /// refreshes.
        /// </summary>
        public Action onSelectedEquipFragmentUpdate;

        [Reset]
        List<LevelEffectSetting> m_selectedLevelEffectSettings = new();

        /// <summary>
        /// Kept in the order the setting table lists recipes; see Recipe_Reorder.
        /// </summary>
        [Reset]
        List<RecipeSetting> m_selectedRecipeSettings = new();

        public IReadOnlyDictionary<EquipmentFragment, int> EquipFragmentIndexDict => m_equipFragmentIndexDict;

        public IReadOnlyCollection<SystemPluginSetting> SelectPluginSettingSet => m_selectPluginSettingSet;

        public IReadOnlyDictionary<SystemPluginFragment, int> SelectPluginWaveDict => m_selectPluginWaveDict;
        public IReadOnlyList<RecipeSetting> SelectedRecipeSettings => m_selectedRecipeSettings;

        public IReadOnlyList<LevelEffectSetting> SelectedLevelEffectSettings => m_selectedLevelEffectSettings;

        public IEnumerable<EquipmentFragment> SelectedEquipmentFragments => m_equipFragmentIndexDict.Keys;

        Game Game  => Main.Game ;

        /// <summary>
        /// Recreates the per-wave lists and subscribes to variable refreshes; OnDespawn removes the
        /// same handler, so a despawned pooled instance stops reacting to difficulty changes.
        /// </summary>
        protected override void OnSpawn(PoolEventContext context)
        {
            base.OnSpawn(context);
            PluginFragment_Init();
            Game.onRefreshVariables += OnRefreshVariables;
        }

        protected override void OnDespawn(PoolEventContext context)
        {
            base.OnDespawn(context);
            Game.onRefreshVariables -= OnRefreshVariables;
        }

        public DifficultySetting DifficultySetting_Current => Main.Game.DifficultyCurrent.Setting;
        public Type SaveDataType => typeof(BattlePrepareSaveData);

        #region 装备碎片

        public void EquipFragment_Clear()
        {
            m_equipFragmentIndexDict.Clear();
        }

        // 去除已经被更新难度的选项覆盖的碎片
        public void EquipFragment_CheckSelected()
        {
            // Indices in this dictionary are fixed by the difficulty and may not lie under any
            // placed fragment.
            var viewDict = Game.Difficulty_GetVariableDict(DifficultySetting_Current);
            // Works on a copy of the keys, because removing from the dictionary while enumerating
            // it directly would throw.
            using var removeList = Buffers.SpawnList<EquipmentFragment>(m_equipFragmentIndexDict.Keys);

            foreach (var selectedKV in removeList)
            {
                var index = m_equipFragmentIndexDict[selectedKV];
                // Checks every covered index from start to start plus Length minus one; for a
                // fragment at 4 with Length 3 that is 4, 5 and 6, and a single hit removes the
                // fragment.
                for (var i = index; i < index + selectedKV.Length; i++)
                {
                    if (viewDict.ContainsKey(i))
                    {
                        EquipFragment_TryRemoveSelected(selectedKV);
                        break;
                    }
                }
            }
        }


        // 尝试添加。如果对应规则槽位都空缺，则自动添加到前面
        public bool EquipFragment_TryAddSelected(EquipmentFragment fragment)
        {
            // Tries start indices 0 through 19 in order, so the fragment lands at the lowest start
            // that passes every check of the two-argument overload.
            for (var i = 0; i < 20; i++)
                if (EquipFragment_TryAddSelected(fragment, i))
                    return true;

            return false;
        }

        // 尝试始终添加。如果规则槽位有占用，则不添加。
        // 以选中的碎片作为尺子，会有判定需求。选中的地方会被占用-》没选到地方，是没办法继续使用的。
        // 已选到的碎片存在相交区间，被规则范围覆盖的情况，加一个强制刷新函数。
        public bool EquipFragment_TryAddSelected(EquipmentFragment fragment, int index)
        {
            // A fragment can be placed only once; to move it, remove it and add it again.
            if (m_equipFragmentIndexDict.ContainsKey(fragment))
                return false;

            var fragmentRange = new Vector2Int(index, index + fragment.Length);
            // The span must lie inside 0 to 20 as judged by the range Contains extension.
            if (!new Vector2Int(0, 20).Contains(fragmentRange))
                return false;

            foreach (var selectedKV in m_equipFragmentIndexDict)
            {
                var rangeInSelected = new Vector2Int(selectedKV.Value, selectedKV.Value + selectedKV.Key.Length);
                // Rejects any overlap with an already placed span.
                if (fragmentRange.Intersect(rangeInSelected))
                    return false;
            }

            foreach (var viewKV in Game.Difficulty_GetVariableDict(DifficultySetting_Current))
            {
                var i = viewKV.Key;
                if (fragmentRange.Contains(i))
                    return false;
            }

            // The event and the view refresh below run only after a successful add.
            m_equipFragmentIndexDict.Add(fragment, index);

            onSelectedEquipFragmentUpdate?.Invoke();
            UICenter.View_BattlePrepare.EquipmentFragment_UpdateUI();
            return true;
        }

        public void EquipFragment_TryRemoveSelected(EquipmentFragment fragment)
        {
            // Removing an absent fragment leaves the dictionary unchanged but still fires the
            // event and refreshes the view.
            m_equipFragmentIndexDict.Remove(fragment);

            onSelectedEquipFragmentUpdate?.Invoke();
            UICenter.View_BattlePrepare.EquipmentFragment_UpdateUI();
        }

        public bool EquipFragment_IsSelected(EquipmentFragment fragment)
        {
            return m_equipFragmentIndexDict.ContainsKey(fragment);
        }

        // 已配置 项数量
        public int EquipFragment_SelectedSettingNumber()
        {
            var count = 0;
            // Counts the settings the fragments carry, not the fragments; two fragments with 3 and
            // 2 items give 5.
            foreach (var fragment in m_equipFragmentIndexDict.Keys) count += fragment.Items.Count;
            return count;
        }
        
        public List<EquipmentSetting> EquipmentFragment_ToConfig()
        {
            var resultList = new List<EquipmentSetting>();
            // Sizes the result to the fixed slot count, then writes each fragment's items from its
            // start index onward; a fragment at 6 with 3 items fills 6, 7 and 8, and slots no
            // fragment writes keep whatever Resize left there.
            resultList.Resize(GameConstants.BattlePrepare_EquipmentSettingMax);
            foreach (var kv in m_equipFragmentIndexDict)
            {
                var list = kv.Key.Items;
                for (var i = 0; i < list.Count; i++)
                    resultList[kv.Value + i] = list[i];
            }

            return resultList;
        }

        public IReadOnlyDictionary<int, EquipmentSetting> EquipFragment_GetVariableDict()
        {
            return Game.Difficulty_GetVariableDict(DifficultySetting_Current);
        }

        public EquipmentSetting EquipFragment_GetVariable(int index)
        {
            EquipFragment_GetVariableDict().TryGetValue(index, out var result);
            return result;
        }

        public EquipmentFragment EquipFragment_GetFragmentByIndex(int index)
        {
            // Matches only a fragment's start index, so an index inside a span but not at its
            // start returns null.
            foreach (var kv in m_equipFragmentIndexDict)
                if (kv.Value == index)
                    return kv.Key;

            return null;
        }

        // 根据更新后的难度设定调整碎片配置内容
        public void OnRefreshVariables(DifficultySetting setting)
        {
            // The setting argument is not read; the current difficulty's variables are queried
            // again.
            EquipFragment_RemoveInvalidFragment();
        }

        void EquipFragment_RemoveInvalidFragment()
        {
            // Collects matches first and removes them afterwards, since removing inside the loop
            // over the dictionary would invalidate the enumeration.
            using var removeList = Buffers.SpawnList<EquipmentFragment>();
            foreach (var kv in m_equipFragmentIndexDict)
            {
                var fragmentRange = new Vector2Int(kv.Value, kv.Value + kv.Key.Length);
                foreach (var viewKV in Game.Difficulty_GetVariableDict(DifficultySetting_Current))
                {
                    var i = viewKV.Key;
                    if (fragmentRange.Contains(i))
                        removeList.Add(kv.Key);
                }
            }

            foreach (var f in removeList) EquipFragment_TryRemoveSelected(f);
        }

        #endregion

        #region 插件碎片

        public void PluginFragment_Clear()
        {
            // Empties each wave's list but keeps the wave keys, so the waves stay addressable
            // without calling PluginFragment_Init again.
            foreach (var kv in wavePluginFragmentDict.Values)
                kv.Clear();
            m_selectPluginWaveDict.Clear();
            m_selectPluginSettingSet.Clear();
        }

        public void PluginFragment_Init()
        {
            // Replaces any existing list for each wave in GameConstants.Waves with a new empty
            // one.
            foreach (var i in GameConstants.Waves)
                wavePluginFragmentDict[i] = new List<SystemPluginFragment>();
        }

        public int PluginFragment_FindNextEmptySlot()
        {
            // SortedList enumerates keys in ascending order, so this returns the lowest wave with
            // no fragment, or -1 when every wave has one.
            foreach (var kv in wavePluginFragmentDict)
                if (kv.Value.IsNullOrEmpty())
                    return kv.Key;

            return -1;
        }

        public bool PluginFragment_AddSelected(int wave, SystemPluginFragment fragment)
        {
            // -1 is what PluginFragment_FindNextEmptySlot returns when no wave is free, so callers
            // can pass its result straight in.
            if (wave == -1)
            {
                Debug.Log("找不到下一个空位");
                return false;
            }

            if (m_selectPluginWaveDict.ContainsKey(fragment))
            {
                Debug.Log("碎片已选择");
                return false;
            }

            // Rejects the fragment if any one of its plugin settings is already selected through
            // another fragment.
            foreach (var setting in fragment.Items)
                if (m_selectPluginSettingSet.Contains(setting))
                {
                    Debug.Log("插件重复");
                    return false;
                }

            // With the per-wave limit at 1, a wave that already holds one plugin setting rejects
            // any further fragment: 1 < 1 + 1.
            if (PluginFragment_GetWavePluginLimit(wave) < PluginFragment_GetWavePluginNumber(wave) + fragment.Items.Count)
            {
                Debug.Log("可配置数量不足");
                return false;
            }

            // All checks have passed; the wave map, the wave list and the setting set are updated
            // together so they stay in step.
            m_selectPluginWaveDict.Add(fragment, wave);
            wavePluginFragmentDict[wave].Add(fragment);

            foreach (var setting in fragment.Items)
                m_selectPluginSettingSet.Add(setting);

            return true;
        }

        public int PluginFragment_GetIndex(SystemPluginFragment fragment)
        {
            // Gives the same answer as a key lookup in m_selectPluginWaveDict, with -1 when the
            // fragment is not selected.
            foreach (var kv in m_selectPluginWaveDict)
                if (kv.Key == fragment)
                    return kv.Value;

            return -1;
        }

        public bool PluginFragment_RemoveSelected(SystemPluginFragment fragment)
        {
            if (!m_selectPluginWaveDict.ContainsKey(fragment))
                return false;

            var wave = m_selectPluginWaveDict[fragment];
            m_selectPluginWaveDict.Remove(fragment);
            wavePluginFragmentDict[wave].Remove(fragment);

            // Removes each of the fragment's settings from the set; this relies on the add check
            // that no setting is shared between selected fragments.
            foreach (var setting in fragment.Items)
                m_selectPluginSettingSet.Remove(setting);

            return true;
        }

        public bool PluginFragment_IsSelected(SystemPluginFragment fragment)
        {
            return m_selectPluginWaveDict.ContainsKey(fragment);
        }

        public int PluginFragment_GetWavePluginNumber(int waveNumber)
        {
            var count = 0;

            // Sums item counts, so a fragment with two settings counts as two against the wave
            // limit.
            foreach (var fragment in wavePluginFragmentDict[waveNumber])
                count += fragment.Items.Count;

            return count;
        }

        public int PluginFragment_GetWavePluginLimit(int waveNumber)
        {
            // Every wave allows one plugin setting, whatever the wave number.
            return 1;
        }

        public void PluginFragment_CollectSelectedFragment(IList<SystemPluginFragment> result)
        {
            // Appends without clearing the caller's list.
            foreach (var fragment in m_selectPluginWaveDict.Keys)
                result.Add(fragment);
        }

        #endregion

        #region 关卡效果

        public List<LevelEffectSetting> GetSelectedSettings()
        {
            // Returns the live list, so changes made through it skip the checks in
            // LevelEffect_TryAddSelected.
            return m_selectedLevelEffectSettings;
        }

        public bool LevelEffect_IsSelected(LevelEffectSetting setting)
        {
            return m_selectedLevelEffectSettings.Contains(setting);
        }

        public void LevelEffect_TryAddSelected(LevelEffectSetting setting)
        {
            // Checks run in this order: system enabled, capacity, unlock state, then duplicate;
            // each failure returns without changing the selection.
            if (!Game.LevelEffect_Enable)
            {
                Debug.Log("未开启关卡效果系统");
                return;
            }

            var max = Game.LevelEffect_ConfigNumber_Max;
            // At capacity, even an already selected effect reaches this message, because the
            // duplicate check comes later.
            if (max <= m_selectedLevelEffectSettings.Count)
            {
                Debug.Log($"关卡效果配置数量已达上限: {max}");
                return;
            }

            if (!Game.Unlock.LevelEffect_IsEnable(setting))
            {
                Debug.Log("关卡效果未解锁");
                return;
            }

            if (LevelEffect_IsSelected(setting))
                return;

            m_selectedLevelEffectSettings.Add(setting);
        }

        public void LevelEffect_TryRemoveSelected(LevelEffectSetting setting)
        {
            if (!LevelEffect_IsSelected(setting))
                return;

            m_selectedLevelEffectSettings.Remove(setting);
        }

        public void SetLevelEffects(ICollection<string> keys)
        {
            // Adds to the current selection without clearing it; each key goes through the same
            // checks as a manual pick.
            foreach (var key in keys)
            {
                var setting = SettingCenter.GetSetting<LevelEffectSetting>(key);
                LevelEffect_TryAddSelected(setting);
            }
        }

        public void SetLevelEffects(ICollection<LevelEffectSetting> settings)
        {
            foreach (var setting in settings) LevelEffect_TryAddSelected(setting);
        }

        #endregion

        #region 配方

        public List<RecipeSetting> GetRecipeSettings()
        {
            // Returns the live list, so changes made through it skip the count limit and the
            // reordering.
            return m_selectedRecipeSettings;
        }

        public void SetRecipeSettings(ICollection<string> keys)
        {
            foreach (var key in keys)
                Recipe_TryAdd(SettingCenter.GetSetting<RecipeSetting>(key));
        }

        public void SetRecipeSettings(ICollection<RecipeSetting> settings)
        {
            foreach (var setting in settings)
                Recipe_TryAdd(setting);
        }

        public bool Recipe_IsSelected(RecipeSetting setting)
        {
            return m_selectedRecipeSettings.Contains(setting);
        }

        public bool Recipe_TryAdd(RecipeSetting setting)
        {
            // Only the count is checked, not duplicates; the Reorder call that follows rebuilds
            // the list from the setting table.
            if (m_selectedRecipeSettings.Count < MaxRecipeNumber)
            {
                m_selectedRecipeSettings.Add(setting);
                Recipe_Reorder();
                return true;
            }

            Debug.Log("配方数量已至上限！");
            return false;
        }

        public void Recipe_Remove(RecipeSetting setting)
        {
            // Removing keeps the remaining order, so no reorder is needed.
            m_selectedRecipeSettings.Remove(setting);
        }

        // 为了保证配置表内容稳定。已选配方顺序调整为配置表配置顺序
        public void Recipe_Reorder()
        {
            // Walks the full recipe table and keeps each entry that is selected, so the list ends
            // up in table order; a setting is kept once per appearance in the table, and a
            // selected setting the table does not return is dropped.
            var settings = SettingCenter.GetSettings<RecipeSetting>();
            var list = new List<RecipeSetting>();
            foreach (var setting in settings)
                if (Recipe_IsSelected(setting))
                    list.Add(setting);
            m_selectedRecipeSettings.Clear();
            m_selectedRecipeSettings.AddRange(list);
        }

        #endregion


        /// <summary>
        /// Stores the selections in serializable form; each dictionary becomes two lists of equal
        /// length, where the key at position i pairs with the value at position i.
        /// </summary>
        public class BattlePrepareSaveData : BaseSaveData<BattlePrepare>
        {
            public List<EquipmentFragment.FragmentSaveData> equipFragmentIndexDictKeys = new();
            public List<int> equipFragmentIndexDictValues = new();
            public List<SystemPluginSetting> selectPluginSettingSet = new();

            public List<SystemPluginFragment.FragmentSaveData> selectPluginWaveDictKeys = new();
            public List<int> selectPluginWaveDictValues = new();

            public List<RecipeSetting> selectedRecipes = new();
            public List<LevelEffectSetting> selectedLevelEffects = new();

            public override bool IsValid()
            {
                // Uses &= instead of returning early, so every entry is checked; one invalid
                // fragment or null setting makes the whole save invalid.
                var res = true;
                foreach (var fragmentSaveData in equipFragmentIndexDictKeys)
                    res &= fragmentSaveData.IsValid();

                foreach (var setting in selectPluginSettingSet)
                    res &= setting != null;

                foreach (var fragmentSaveData in selectPluginWaveDictKeys)
                    res &= fragmentSaveData.IsValid();

                foreach (var recipeSetting in selectedRecipes)
                    res &= recipeSetting != null;

                foreach (var levelEffectSetting in selectedLevelEffects)
                    res &= levelEffectSetting != null;

                return res;
            }

            protected override void OnLoadObj(LoadContext context)
            {
                // Reloads by replaying the normal add methods in this order, so limits, unlocks
                // and overlap rules apply again, and entries rejected now are dropped without
                // error because the return values are ignored. The plugin setting set is rebuilt
                // by PluginFragment_AddSelected, not read from selectPluginSettingSet.
                Obj.SetRecipeSettings(selectedRecipes);
                Obj.SetLevelEffects(selectedLevelEffects);

                for (var i = 0; i < selectPluginWaveDictKeys.Count; i++)
                    Obj.PluginFragment_AddSelected(selectPluginWaveDictValues[i],
                        context.LoadObj<SystemPluginFragment>(selectPluginWaveDictKeys[i]));
                // Equipment is placed last and each fragment is restored at its saved start index;
                // the lambda passed to LoadObj creates a new EquipmentFragment for each saved
                // entry.
                for (var i = 0; i < equipFragmentIndexDictKeys.Count; i++)
                    Obj.EquipFragment_TryAddSelected(context.LoadObj(equipFragmentIndexDictKeys[i],
                        data => new EquipmentFragment()), equipFragmentIndexDictValues[i]);
            }

            protected override void OnSaveData(SaveContext context)
            {
                // Clears both lists first so that saving twice does not append duplicates, then
                // adds keys and values in the same loop to keep their positions paired.
                equipFragmentIndexDictKeys.Clear();
                equipFragmentIndexDictValues.Clear();
                foreach (var kv in Obj.EquipFragmentIndexDict)
                {
                    equipFragmentIndexDictKeys.Add((EquipmentFragment.FragmentSaveData)context.SaveData(kv.Key));
                    equipFragmentIndexDictValues.Add(kv.Value);
                }

                selectPluginWaveDictKeys.Clear();
                selectPluginWaveDictValues.Clear();

                foreach (var kv in Obj.SelectPluginWaveDict)
                {
                    selectPluginWaveDictKeys.Add((SystemPluginFragment.FragmentSaveData)context.SaveData(kv.Key));
                    selectPluginWaveDictValues.Add(kv.Value);
                }

                selectPluginSettingSet.ClearAndAdd(Obj.SelectPluginSettingSet);

                selectedRecipes.ClearAndAdd(Obj.SelectedRecipeSettings);
                selectedLevelEffects.ClearAndAdd(Obj.SelectedLevelEffectSettings);
            }
        }
    }
}
