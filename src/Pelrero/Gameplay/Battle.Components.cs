/*
 * Battle keeps a loot level that grows as waves finish, and it tracks statistics. Its other
 * members are the component properties and the per-battle state. Each change to the loot level
 * goes through one of three setters. Each setter then checks whether the level has reached the
 * queried maximum. If it has, the next equipment is granted and the level drops back to zero.
 * Statistic additions go to Main.Game, while the wave and level getters read the dictionaries held
 * in Data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FairyGUI;
using Newtonsoft.Json;
using UnityEngine;
using Utility;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.SaveSystem;
using Utility.GeneralObject;
using Utility.GridSystem;
using Utility.Random;
using Utility.TaskSystem;
using Pelrero.AchievementSystem;
using Pelrero.ConstructSystem;
using Pelrero.EquipmentSystem;
using Pelrero.MonsterSystem;
using Pelrero.PerformSystem;
using Pelrero.TurretSystem;
using Object = UnityEngine.Object;

namespace Pelrero.Gameplay
{
    public partial class Battle : LogicGeneralObject<Battle>, ISavable
    {
        public int LootLevelGainIncrease
        {
            get => Data.lootLevelGainIncrease;
            set => Data.lootLevelGainIncrease = value;
        }

        /// <summary>
        /// The level counts as full once the current level reaches or passes the maximum. The
        /// maximum comes from a local query that runs again on every access.
        /// </summary>
        private bool IsFullLootLevel => LootLevel_Max <= LootLevelCurrent;
        public int LootLevel_Max => LocalQuery("LootLevelMax").ExecuteAsInt();

        private IRandomSource Rnd => SystemRandom.Inst;

        /// <summary>
        /// The current gain plus the wave reward is added first, and only then does the base grow
        /// by LootLevelGainIncrease. The increase therefore has no effect on this wave's award.
        /// </summary>
        public void GainWaveFinishLootLevelBonus()
        {
            LootLevel_Add(LootLevelGain + LootLevel_WaveReward);
            LootLevelGainBase += LootLevelGainIncrease;
        }

        public void ResetLootLevelGain()
        {
            // Integer division truncates, so a base of 5 becomes 2 and a base of 1 becomes 0.
            LootLevelGainBase /= 2;
        }

        private void LootLevel_Add(int add)
        {
            // Any amount above the maximum is dropped rather than carried over. For example, with
            // current 8, add 5 and max 10, the level clamps to 10. That counts as full, so
            // equipment is granted and the level resets to 0. A negative add stops at 0.
            LootLevelCurrent = (LootLevelCurrent + add).Clamp(0, LootLevel_Max);
            if (IsFullLootLevel) OnFullLootLevel();
        }

        private void LootLevel_Set(int val)
        {
            // Only the lower bound is enforced here. A value above the maximum still counts as
            // full and resets to 0 through OnFullLootLevel.
            LootLevelCurrent = Math.Max(0, val);
            if (IsFullLootLevel) OnFullLootLevel();
        }

        private void SetLootLevelCurrent(int lootLevel)
        {
            LootLevelCurrent = lootLevel.Clamp(0, LootLevel_Max);
            if (IsFullLootLevel) OnFullLootLevel();
        }

        private void OnFullLootLevel()
        {
            // Each time the level fills, exactly one equipment is granted before the level returns
            // to 0.
            EquipmentLogic.GainNextEquipment();
            LootLevelCurrent = 0;
        }

        private IDictionary<string, double> LevelStatisticDict => Data.levelStatisticDict;
        private IDictionary<string, double> WaveStatisticDict => Data.waveStatisticDict;

        /// <summary>
        /// The value is written to the game-wide statistics only. Nothing here writes it into the
        /// wave or level dictionaries that the getters below read.
        /// </summary>
        public void Statistic_Add(string key, double val)
        {
            Main.Game.Statistic_Add(key, val);
        }

        public void Statistic_TakeMax(string key, double val)
        {
            Main.Game.Statistic_TakeMax(key, val);
        }

        /// <summary>
        /// A key that was never recorded reads as 0 instead of throwing.
        /// </summary>
        public double Statistic_GetWave(string key) =>
            WaveStatisticDict.TryGetValue(key, out var val) ? val : 0;

        public double Statistic_GetLevel(string key) =>
            LevelStatisticDict.TryGetValue(key, out var val) ? val : 0;

        /// <summary>
        /// Clears only the level dictionary. Wave statistics are kept until Statistic_ClearWave is
        /// called.
        /// </summary>
        public void Statistic_ClearLevel()
        {
            LevelStatisticDict.Clear();
        }

        public void Statistic_ClearWave()
        {
            WaveStatisticDict.Clear();
        }

        #region Components

        [Component]
        public C_LogicSettingLogic<BattleSetting> SettingLogic { get; } =
            new C_LogicSettingLogic<BattleSetting>();

        [Component]
        public C_Refs Refs { get; } = new C_Refs();
        [Component] public C_BattleStatusGroup StatusGroup { get; } = new C_BattleStatusGroup();
        [Component] public C_StageConstructLogic StageConstructLogic { get; } = new C_StageConstructLogic();
        [Component] public C_StageBattleLogic StageBattleLogic { get; } = new C_StageBattleLogic();
        [Component] public C_ConstructLogic ConstructLogic { get; } = new C_ConstructLogic();
        [Component] public C_RecipeLogic RecipeLogic { get; } = new C_RecipeLogic();
        [Component] public C_MonsterLogic MonsterLogic { get; } = new C_MonsterLogic();
        [Component] public C_PathLogic PathLogic { get; } = new C_PathLogic();

        [Component] public C_SystemPluginLogic SystemPluginLogic { get; } = new C_SystemPluginLogic();

        [Component] public C_ShopLogic ShopLogic { get; } = new C_ShopLogic();
        [Component] public C_FSMLogic FSMLogic { get; } = new C_FSMLogic();

        [Component] public C_TurretLottery TurretLottery { get; } = new C_TurretLottery();

        [Component] public C_UIFSMLogic UIFSMLogic { get; } = new C_UIFSMLogic();

        [Component] public RangeIndicator RangeIndicator { get; } = new RangeIndicator();

        [Component]
        public C_EquipmentLogic EquipmentLogic { get; } = new C_EquipmentLogic();

        #endregion

        [Reset] public LogicData Data { get; set; } = new LogicData();

        [Reset] public bool IsHotkeyEnabled { get; set; } = true;

        public TaskUpdater TaskUpdater { get; } = new TaskUpdater();

        public TurretCraft TurretCraft { get; } = new TurretCraft();
        [Reset] private readonly List<Turret> m_turrets = new List<Turret>();
        private readonly List<Equipment> m_equipments = new List<Equipment>();
        private List<LevelEffect> m_levelEffects = new List<LevelEffect>();
        [Reset] private HashSet<AchievementSetting> m_achievementUnlockOnWaveSuccessSet = new HashSet<AchievementSetting>();
        [Reset] private readonly HashSet<Equipment> m_oldEquipments = new HashSet<Equipment>();
        public EquipmentInventory EquipmentInventory { get; set; } = new EquipmentInventory();
        public readonly Type saveDataType = typeof(BattleSaveData);

        /// <summary>
        /// Looks only at the four orthogonal neighbours of the monster's cell in the XY plane, so a
        /// diagonal turret does not count. It returns true at the first turret found.
        /// </summary>
        private bool IsAdjacentToTurret(Monster monster)
        {
            var coord = monster.GetCoord();
            var map = ConstructLogic.Map;
            foreach (var dir in CubicGridCoord.Neighbors4XY)
            {
                var turret = map.GetTurret(coord + dir);
                if (turret != null) return true;
            }

            return false;
        }
    }
}
