/*
 * Supplies per-difficulty monster hit points and one tuning value to the gameplay logic, all read
 * from the DifficultySetting held by the SettingLogic component. Base waves read a configured
 * table, endless waves scale a per-monster base by 1.2 for each endless wave, and elites and
 * bosses come from their own tables. A missing entry makes each HP lookup return 0 instead of
 * throwing, though the two Max methods do no such check. OnQuery answers the boss slow-damage
 * property and passes every other key to the base class.
 */
using Pelrero.MonsterSystem;
using System;
using System.Linq;
using Utility;
using Utility.DataStruct;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GeneralObject;
using UnityEngine;

namespace Pelrero.Gameplay
{
    [LogicDefinition("Difficulty", "难度")]
    public class Difficulty : LogicGeneralObject<Difficulty>
    {
        public const string CategoryKey = "Difficulty";

        [Component] public C_LogicSettingLogic<DifficultySetting> SettingLogic { get; } = new C_LogicSettingLogic<DifficultySetting>();

        public DifficultySetting Setting => SettingLogic.Setting;

        #region 怪物血量计算

        /// <summary>
        /// Checks both indices before reading, so a missing wave or a short monster list gives a
        /// warning and 0 rather than an exception.
        /// </summary>
        public double GetBaseWaveMonsterHP(int waveIndex, int monsterIndex)
        {
            var list = Setting.WaveMonsterHPSettings;
            if (!list.ValidIndex(waveIndex))
            {
                Debug.LogWarning($"未配置该难度的普通怪物HP");
                return 0;
            }
            if(!list[waveIndex].MonsterHPList.ValidIndex(monsterIndex))
            {
                Debug.LogWarning($"该难度的普通怪物HP配置数量不足");
                return 0;
            }
            return Setting.WaveMonsterHPSettings[waveIndex].MonsterHPList[monsterIndex];
        }

        /// <summary>
        /// The HP grows geometrically: a base of 100 gives 100 at endless wave 0 and 100 × 1.44 =
        /// 144 at wave 2. A bad monster index returns 0 without a warning.
        /// </summary>
        public double GetEndlessWaveMonsterHP(int endlessWaveIndex, int monsterIndex)
        {
            var list = Setting.EndlessWaveMonsterHPList;
            if (!list.ValidIndex(monsterIndex))
            {
                return 0;
            }
            return list[monsterIndex] * Math.Pow(1.2, endlessWaveIndex);
        }

        /// <summary>
        /// Has no bounds check, so waveIndex must be valid and that wave's list must be non-empty
        /// for Max to succeed.
        /// </summary>
        public double GetBaseWaveMonsterHPMax(int waveIndex)
        {
            return Setting.WaveMonsterHPSettings[waveIndex].MonsterHPList.Max();
        }

        /// <summary>
        /// Uses the same 1.2^n factor as GetEndlessWaveMonsterHP, so the result is the largest
        /// value that method can return for this wave.
        /// </summary>
        public double GetEndlessWaveMonsterHPMax(int endlessWaveIndex)
        {
            return Setting.EndlessWaveMonsterHPList.Max() * Math.Pow(1.2, endlessWaveIndex);
        }
        
        /// <summary>
        /// Indexed by base wave; returns 0 without a warning when that wave has no entry.
        /// </summary>
        public double GetEliteBaseHP(int baseWaveIndex)
        {
            var list = Setting.EliteWaveHPList;
            if(!list.ValidIndex(baseWaveIndex))
            {
                return 0;
            }
            return list[baseWaveIndex];
        }

        /// <summary>
        /// Bosses look up HP by their setting key, and elites by wave index. Any other monster type
        /// is rejected with 0.
        /// </summary>
        public double GetSpecialMonsterHP(MonsterSetting setting, int baseWaveIndex)
        {
            if(setting.Type == MonsterTypes.Boss)
            {
                if(!Setting.SpecialMonsterHPDict.TryGetValue(setting.Key, out double value))
                {
                    Debug.LogWarning($"当前难度未配置怪物 {setting.Key} 的血量");
                    return 0;
                }
                return value;
            }
            if(setting.Type == MonsterTypes.Elite)
            {
                return GetEliteBaseHP(baseWaveIndex);
            }
            Debug.LogWarning("怪物类型错误");
            return 0;
        }
        #endregion

        /// <summary>
        /// Only the local slow-damage key is answered here; it adds the configured value as a base
        /// value.
        /// </summary>
        protected override bool OnQuery(OnQueryContext context)
        {
            switch (context.LocalKey)
            {
                case Properties.Monster_Boss18_SlowEffect_RequireDamage:
                    return context.TryAdd_Base(Setting.Boss18_SlowEffect_RequireDamage);
            }
            return base.OnQuery(context);
        }

        [PropertyEnum]
        public class Properties 
        { 
            [Number("怪物设定/永铸球每减速0.05需要的伤害", true, true)]
            [IsLocal]
            public const string Monster_Boss18_SlowEffect_RequireDamage = nameof(Monster_Boss18_SlowEffect_RequireDamage);
        }

    }
}
