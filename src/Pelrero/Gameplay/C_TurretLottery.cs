/*
 * Holds the battle's current turret offers and lets the player take one, merging duplicate offers
 * into a higher-level turret. Refresh and FillResult draw offers by weighted random from the
 * candidates that CollectCandidaties builds out of the supply-level weights and the SaveData
 * filter, using the battle's own lottery random source. TryGain removes the taken offer, rerolls
 * any duplicates an upgrade consumed, records their indices for GetIndexList, and then tops the
 * list back up from the remaining draw count. The owning object must be a Battle, because every
 * member reaches it through a cast.
 */
using System;
using System.Linq;
using UnityEngine;
using Utility;
using static Utility.Buffers;
using Utility.GameSystem.SaveSystem;
using Utility.GeneralObject;
using Utility.Random;
using Utility.SettingSystem;
using Pelrero.ConstructSystem;
using Pelrero.TurretSystem;

namespace Pelrero.Gameplay
{
    using System.Collections.Generic; // inside the namespace: List<> is this one, not Buffers.List<>
    public class C_TurretLottery : GeneralObject.BaseComponent
    {
        /// <summary>
        /// Hard cap on offers shown at once; Refresh and TryGain both clamp their target count to
        /// it.
        /// </summary>
        public const int ResultNumberMax = 9;
        
        [Reset] public SaveData Data = new();

        [Reset] private List<ConstructSetting> m_results = new();
        public IReadOnlyList<ConstructSetting> Results => m_results;

        /// <summary>
        /// Indices in m_results that the last successful TryGain rerolled; the list is cleared at
        /// the start of each successful gain.
        /// </summary>
        [Reset] private List<int> m_SelectedIndexList = new List<int>();
        
        /// <summary>
        /// Raised at the end of a successful TryGain with the taken index and the level delta.
        /// </summary>
        [Reset] public Action<int, int> onGain;

        [Reset] public Action onRefresh;

        /// <summary>
        /// The explicit cast throws InvalidCastException if the owner is not a Battle.
        /// </summary>
        private Battle Battle => (Battle)Obj;
        /// <summary>
        /// Every draw uses the battle's dedicated lottery random source.
        /// </summary>
        private IRandomSource Rnd => Battle.Data.lotteryRandom;

        #region 用户事件
        #region 购买词条池
        /// <summary>
        /// Upgrades the supply level and then rerolls the offers so they use the new level's
        /// weights; if the battle refuses the upgrade, it returns false and does not reroll.
        /// </summary>
        public bool TryUpgradeWithMoney()
        {
            if (!Battle.SupplyLevel_TryUpgradeWithMoney())
                return false;

            Refresh();
            return true;
        }
        #endregion
        #region 刷新
        /// <summary>
        /// Rerolls only after the refresh cost is paid, and the refresh counter is incremented only
        /// on success.
        /// </summary>
        public bool TryRefreshWithMoney()
        {
            if (!Battle.Money_TrySpend(Battle.TurretLottery_RefreshCost))
            {
                Debug.Log("金钱不足");
                return false;
            }

            Battle.Statistic_Add("Battle_Sum_TurretLottery_MoneyRefreshTimes", 1);
            Refresh();
            return true;
        }

        /// <summary>
        /// Discards every offer and draws a fresh set. With no draws left it returns before
        /// clearing, so the old offers stay. Before any gain has been counted, the count is raised
        /// to at least the initial offer number. Example: 2 draws left and an initial number of 5
        /// gives max(5, 2) = 5; 12 draws left gives min(12, 9) = 9.
        /// </summary>
        private void Refresh()
        {
            if (Battle.TurretLotteryNumber <= 0) return;

            m_results.Clear();

            int targetNumber = Battle.TurretLotteryNumber;
            if (Battle.Statistic_GetLevel("Battle_Sum_TurretLotteryNumber") == 0)
                targetNumber = Mathf.Max(Battle.TurretLottery_ResultNumberInitial, targetNumber);

            targetNumber = Mathf.Min(targetNumber, ResultNumberMax);

            FillResult(m_results, targetNumber);
            onRefresh?.Invoke();
        }

        /// <summary>
        /// Appends weighted picks until the list holds targetNumber items. Entries already present
        /// count toward the target and are never removed, so a list at or above the target is left
        /// unchanged. Candidates are gathered once and can be picked again and again, which is how
        /// duplicate offers arise.
        /// </summary>
        public void FillResult(IList<ConstructSetting> result, int targetNumber)
        {
            using var candidates = SpawnList<CandidateData>();
            CollectCandidaties(candidates);
            while (result.Count < targetNumber)
            {
                result.Add(RandomPickInCandidaties(candidates));
            }
        }
        #endregion
        #region 获取
        /// <summary>
        /// Takes the offer at index, at a level change from -1 to 2 as checked by GetResultSetting,
        /// into the inventory and spends one draw.
        /// </summary>
        public bool TryGain(int index, int levelDelta)
        {
            if (!CanGain(index, levelDelta)) return false;

            // 清除历史存档.
            m_SelectedIndexList.Clear();

            var setting = m_results[index];
            var targetSetting = setting.GetUpgradeTarget(levelDelta);
            Battle.ConstructLogic.InventoryAdd(targetSetting);
            // 抽取次数 - 1.
            Battle.TurretLotteryNumber_InternalUse(1);
            Battle.Statistic_Add("Battle_Sum_TurretLotteryNumber", 1);

            // The statistic reads 1 right after this increment only on the first counted gain;
            // that gain unlocks an achievement if the resulting turret is level 3 or higher.
            if (Battle.Statistic_GetLevel("Battle_Sum_TurretLotteryNumber") == 1
                && 3 <= targetSetting.TurretSetting.Level)
            {
                Main.Game.Achievements.Unlock("13");
            }

            // From here on, indices refer to the list after this removal.
            m_results.RemoveAt(index);
            
            // An upgrade of n levels consumes n more copies of the same offer: the first n
            // matching entries are replaced with new picks and their indices are recorded.
            // Example: [A, B, A, A], taking index 0 with delta 2, becomes [B, A, A] after removal;
            // then indices 1 and 2 are rerolled and recorded.
            if(0 < levelDelta)
            {
                using var candidates = SpawnList<CandidateData>();
                CollectCandidaties(candidates);

                for (int renewTimes = 0, i = 0; i < m_results.Count && renewTimes < levelDelta; i++)
                {
                    if (m_results[i] != setting) continue;

                    renewTimes++;
                    m_results[i] = RandomPickInCandidaties(candidates);
                    m_SelectedIndexList.Add(i);
                }

            }

            // Checked after the increment above, so it depends on the gain statistic's wave
            // reading counting this gain.
            if (Battle.LootLevel_ResetGain && Battle.Statistic_GetWave("Battle_Sum_TurretLotteryNumber") == 1)
            {
                Battle.ResetLootLevelGain();
            }

            // With no draws left, all remaining offers are dropped. Otherwise the list is topped
            // up to min(draws left, 9). Example: with 8 offers left and 5 draws left, nothing is
            // added, because FillResult never trims.
            if (Battle.TurretLotteryNumber <= 0)
            {
                m_results.Clear();
                
            }
            else
            {
                int targetNumber = Mathf.Min(Battle.TurretLotteryNumber, ResultNumberMax);
                FillResult(m_results, targetNumber);
            }

            onGain?.Invoke(index, levelDelta);
            
            return true;
        }
        bool CanGain(int index, int levelDelta)
            => GetResultSetting(index, levelDelta) != null;
        /// <summary>
        /// Returns the turret that taking offer index with levelDelta would give, or null if that
        /// is not allowed. A delta of -1 gives the offer's GetUpgradeTarget(-1) result and 0 gives
        /// the offer itself. A delta of 1 needs at least two equal offers in the list and 2 needs
        /// at least three, counting the taken one. Any other delta gives null.
        /// </summary>
        public ConstructSetting GetResultSetting(int index, int levelDelta)
        {
            if (index < 0 || m_results.Count <= index)
                return null;

            switch (levelDelta)
            {
                case -1:
                    return m_results[index].GetUpgradeTarget(-1);
                case 0:
                    return m_results[index];
                case 1:
                    if (2 > m_results.Count(item => item == m_results[index]))
                        return null;
                    return m_results[index].GetUpgradeTarget(1);
                case 2:
                    if (3 > m_results.Count(item => item == m_results[index]))
                        return null;
                    return m_results[index].GetUpgradeTarget(2);
                default:
                    return null;
            }
        }
        #endregion
        #endregion

        #region 游戏事件
        /// <summary>
        /// Each wave starts with a fresh roll of offers.
        /// </summary>
        public void OnWaveStart()
        {
            Refresh();
        }
        public void OnStageConstructEnd()
        {
            
        }
        #endregion

        /// <summary>
        /// Appends one random member of the set to the current offers, outside the count clamp that
        /// Refresh applies.
        /// </summary>
        public void AddResultByGroup(ConstructSetSetting setting)
        {
            m_results.Add(setting.GetRandomSetting());
        }

        #region Internal Methods
        /// <summary>
        /// Builds the weighted candidate list. Each turret's weight is the current supply level's
        /// LevelWeights entry at the turret's SupplyLevel index. Example: weights [5, 3, 0] give
        /// supply-level-0 turrets weight 5 and supply-level-2 turrets none. Settings that the
        /// SaveData filter rejects are skipped, and so are zero or negative weights.
        /// </summary>
        public void CollectCandidaties(IList<CandidateData> result)
        {
            var supplyLevelSetting = Battle.SupplyLevel_GetSetting(Battle.SupplyLevel);
            using var supplyLevelDict = SpawnDict<int, float>();
            for (int i = 0; i < supplyLevelSetting.LevelWeights.Count; ++i)
                supplyLevelDict.Add(i, supplyLevelSetting.LevelWeights[i]);

            foreach (var setting in SettingCenter.GetSettings<ConstructSetting>())
            {
                // 只获取可投入炮塔.
                if (!setting.IsTurret || !Data.AllowSetting(setting)) continue;

                var turretSetting = setting.TurretSetting;

                // 获取权重.
                var weight = supplyLevelDict[turretSetting.SupplyLevel];
                if (weight <= 0) continue;

                var info = new CandidateData { setting = setting, weight = weight };
                result.Add(info);
            }            
        }
        /// <summary>
        /// Picks one candidate with a chance proportional to its weight.
        /// </summary>
        ConstructSetting RandomPickInCandidaties(IList<CandidateData> candidates)
            => Rnd.GetItem_Weighted(candidates, item => item.weight).setting;
        #endregion

        #region 
        /// <summary>
        /// Returns the live list, not a copy, so its contents change on the next successful gain.
        /// </summary>
        public List<int> GetIndexList()
        {
            return m_SelectedIndexList;
        }
        #endregion

        #region SaveData
        /// <summary>
        /// Per-battle lottery filter that can disable turret categories.
        /// </summary>
        public class SaveData
            : BaseSaveData
                , IReset
        {
            public override bool IsValid() => true;

            #region 炮塔禁用
            /// <summary>
            /// Counts the active disables for each category; a category is blocked while it has an
            /// entry.
            /// </summary>
            [Reset] private Dictionary<Turret.Category, int> m_disabledCategoryDict = new();
            public void AddDisableCategory(Turret.Category category)
            {
                m_disabledCategoryDict.TryGetValue(category, out var count);
                m_disabledCategoryDict[category] = count + 1;
            }
            /// <summary>
            /// Decrements the count and removes the entry at 1 or below, which allows the category
            /// again. Removing an absent category leaves the dictionary unchanged. Example: two
            /// adds and one remove keep the category disabled.
            /// </summary>
            public void RemoveDisableCategory(Turret.Category category)
            {
                m_disabledCategoryDict.TryGetValue(category, out var count);
                if (1 < count)
                    m_disabledCategoryDict[category] = count - 1;
                else
                    m_disabledCategoryDict.Remove(category);
            }
            #endregion
            #region 筛选
            /// <summary>
            /// Only base-level turrets whose category is not disabled pass.
            /// </summary>
            public bool AllowSetting(ConstructSetting setting)
            {
                return setting.IsTurret
                    && setting.TurretSetting.IsBaseTurret()
                    && !m_disabledCategoryDict.ContainsKey(setting.TurretSetting.Category);
            }
            #endregion

            public void Reset() => ResetUtility.Reset(this);

            protected override void OnSaveData(SaveContext context)
            {

            }

            protected override void OnLoadObj(LoadContext context)
            {

            }
        }

        /// <summary>
        /// A selectable turret paired with the draw weight that CollectCandidaties gave it.
        /// </summary>
        public struct CandidateData
        {
            public ConstructSetting setting;
            public float weight;
        }
        #endregion
    }
}
