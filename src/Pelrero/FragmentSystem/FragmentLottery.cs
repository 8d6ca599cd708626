/*
 * Runs a grid-shaped lottery in which the player pays in-game coin to reveal slots and receive
 * fragments, upgrades or temporary statuses. A refresh seeds one big prize and a weighted number
 * of status prizes at random distinct positions; every other slot stays empty until it is
 * revealed, when an ordinary fragment reward is generated for it. Costs, weights and level caps
 * are read through the logic framework's local queries, and the lottery level and per-round reveal
 * counters are answered from LogicData in OnQuery. Reward holds live setting objects at runtime
 * and converts them to setting keys in OnSave and back in OnLoad, driven per slot by
 * FragmentLotterySaveData.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using Utility;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.SaveSystem;
using Utility.GeneralObject;
using Utility.PoolSystem;
using Utility.Random;
using Utility.SettingSystem;
using Pelrero.ConstructSystem;
using Pelrero.EquipmentSystem;
using Pelrero.Gameplay;

namespace Pelrero.FragmentSystem
{
    [LogicDefinition(CategoryKey, "碎片抽奖")]
    public partial class FragmentLottery : LogicGeneralObject<FragmentLottery>, ISavable
    {
        #region ---- 成员字段 ----    
        /// <summary>
        /// Plugin settings still eligible for ordinary rewards, rebuilt by
        /// UpdateSystemPluginCandidates and drained as GenerateSystemPluginFragment picks from it.
        /// </summary>
        private readonly List<SystemPluginSetting> m_systemPluginCandidates = new();   // 插件碎片候选
        /// <summary>
        /// Settings of game upgrades the game currently reports as lottery-eligible, rebuilt on
        /// each refresh; GenerateGameUpgrade only checks whether it is empty.
        /// </summary>
        private readonly List<GameUpgradeSetting> m_gameUpgradeCandidates = new();   // 游戏强化候选

        // ---- 委托 ----
        public Action<int, int> onReveal;
        /// <summary>
        /// Raised by RawRefresh and after a save is loaded; onReveal is raised with (x, y) once for
        /// each slot RawDraw reveals.
        /// </summary>
        public Action onRefresh;

        private IRandomSource Rnd => SystemRandom.Inst;     // 随机数生成器
        private Game Game => Main.Game;

        #endregion


        #region ---- 组件属性 ----
        /// <summary>
        /// Holds the FragmentLotterySetting that supplies the grid size and the length and
        /// small-prize-count weight tables; set once in Init.
        /// </summary>
        [Component] public C_LogicSettingLogic<FragmentLotterySetting> SettingLogic { get; } = new();

        #endregion



        #region ---- 定义数据结构 ----

        public const string CategoryKey = "FragmentLottery";

        /// <summary>
        /// All per-instance state, handed over as one object by the save data (stored as a
        /// reference on save, assigned back on load).
        /// </summary>
        public LogicData Data { get; set; } = new();

        public class LogicData
        {
            /// <summary>
            /// Starts at 1 and only grows through LotteryLevelUpgrade; it is the base value behind
            /// the LotteryLevel query.
            /// </summary>
            public int LotteryLevel { get; set; } = 1;

            public bool BigRewardExist { get; set; } = false;

            /// <summary>
            /// Indexed [y, x]: the first dimension is the row count LotterySize.y, the second the
            /// column count LotterySize.x.
            /// </summary>
            public FragmentLotterySlot[,] Slots { get; set; }

            /// <summary>
            /// Counts every slot revealed since the last refresh, including slots opened by a cross
            /// reveal; zeroed in RawRefresh.
            /// </summary>
            public int RevealedNumber_Round_Real { get; set; } = 0;

            /// <summary>
            /// Counts only paid draws that returned a reward; zeroed only by ResetRevealPrice, not
            /// by a refresh.
            /// </summary>
            public int RevealedNumber_Round_CountPrice { get; set; } = 0;

            public void LotteryLevelUpgrade()
            {
                ++LotteryLevel;
            }
        }

        /// <summary>
        /// The three fragment types come only from ordinary reveals, CrossReveal and GameUpgrade
        /// only from the big prize, and GameStatus only from the small prizes seeded at refresh;
        /// None marks a reward whose generator found nothing to give.
        /// </summary>
        public enum RewardTypes
        {
            None = 0,
            SystemPluginFragment = 1,
            EquipmentFragment = 2,
            CustomPlatformFragment = 6,
            CrossReveal = 3,
            GameUpgrade = 4,
            GameStatus = 5,
        }


        #endregion

        #region ---- 设定属性 ----
        public FragmentLotterySetting Setting => SettingLogic.Setting;

        #endregion

        #region ---- 游戏数值 ----

        #region ---- 花费 ----
        /// <summary>
        /// Each cost is evaluated through the logic framework on every read rather than cached, so
        /// a changed modifier takes effect on the next purchase.
        /// </summary>
        public double UpgradeCost => LocalQuery(nameof(UpgradeCost)).ExecuteAsDouble();

        public double RefreshCost => LocalQuery(nameof(RefreshCost)).ExecuteAsDouble();

        public double DrawCost => LocalQuery(nameof(DrawCost)).ExecuteAsDouble();

        public double DrawAllCost => LocalQuery(nameof(DrawAllCost)).ExecuteAsDouble();

        #endregion

        #region ---- 等级与上限 ----
        /// <summary>
        /// The query starts from Data.LotteryLevel (see OnQuery), so this is the value candidate
        /// filtering and the level cap compare against.
        /// </summary>
        public int LotteryLevel => LocalQuery(nameof(LotteryLevel)).ExecuteAsInt();

        public int MaxLotteryLevel => LocalQuery(nameof(MaxLotteryLevel)).ExecuteAsInt();

        #endregion


        #region ---- 权重 ----

        /// <summary>
        /// Ordinary-reward type weights; RandomRewardTypeByWeight only includes a type whose Can...
        /// check passes.
        /// </summary>
        public float EquipFragment_Weight => LocalQuery(nameof(EquipFragment_Weight)).ExecuteAsFloat();

        public float PluginFragment_Weight => LocalQuery(nameof(PluginFragment_Weight)).ExecuteAsFloat();

        public float CustomPlatformFragment_Weight => LocalQuery(nameof(CustomPlatformFragment_Weight)).ExecuteAsFloat();

        /// <summary>
        /// Weight of the cross-reveal big prize, weighed against the summed lottery weights of
        /// eligible game upgrades.
        /// </summary>
        public float Weight_CrossReveal => LocalQuery(nameof(Weight_CrossReveal)).ExecuteAsFloat();


        #endregion

        #region ---- 查询 ----
        /// <summary>
        /// Supplies base values for the three locally stored properties from Data; any other key
        /// falls through to the framework's default handling.
        /// </summary>
        protected override bool OnQuery(OnQueryContext context)
        {
            switch (context.LocalKey)
            {
                case Properties.LotteryLevel:
                    return context.TryAdd_Base(Data.LotteryLevel);
                case Properties.RevealNumber_Round_Real:
                    return context.TryAdd_Base(Data.RevealedNumber_Round_Real);
                case Properties.RevealNumber_Round_CountPrice:
                    return context.TryAdd_Base(Data.RevealedNumber_Round_CountPrice);
            }
            return base.OnQuery(context);
        }

        #endregion
        #endregion


        #region ---- 成员属性 ----
        public Type SaveDataType => typeof(FragmentLotterySaveData);

        #endregion


        #region ---- 逻辑过程 ----
        /// <summary>
        /// Takes an instance from the pool and runs Init with the registered lottery setting, so
        /// the slot grid exists before the caller uses it; the slots start with no rewards until a
        /// refresh.
        /// </summary>
        public static FragmentLottery Spawn()
        {
            var lottery = SimplePools.Spawn<FragmentLottery>();
            lottery.Init(SettingCenter.GetSetting<FragmentLotterySetting>(false));
            return lottery;
        }

        /// <summary>
        /// Links this lottery to the current game's logic object under CategoryKey.
        /// </summary>
        public void ConnectToGame()
        {
            LogicUtility.Connect(Game.Id, Id, CategoryKey);
        }

        /// <summary>
        /// Allocates and fills every slot so later loops can dereference slots without null checks.
        /// </summary>
        private void Init(FragmentLotterySetting setting)
        {
            SettingLogic.SetSetting(setting);

            // Rows first, then columns, matching the [y, x] indexing used everywhere else; e.g. a
            // size of (4, 3) gives 3 rows of 4 slots.
            Data.Slots = new FragmentLotterySlot[setting.LotterySize.y, Setting.LotterySize.x];
            // 填满
            var lotterySize = Setting.LotterySize;
            for (int j = 0; j < lotterySize.y; ++j)
            {
                for (int i = 0; i < lotterySize.x; ++i)
                {
                    Data.Slots[j, i] = new FragmentLotterySlot();
                }
            }
        }

        /// <summary>
        /// [大奖]若还没刷新, 刷新
        /// </summary>
        public void RefreshIfNoBigPrize()
        {
            // GetBigPrize returns null when no slot holds a big reward, and a big prize whose
            // generator failed carries type None; both cases trigger a reset refresh.
            var bigPrize = GetBigPrize();
            if (bigPrize is null || bigPrize.rewardType == RewardTypes.None) RawRefresh();
        }

        /// <summary>
        /// Rebuilds the plugin candidates as every plugin setting at or below the current lottery
        /// level that the player's plugin fragment inventory does not already contain.
        /// </summary>
        private void UpdateSystemPluginCandidates()
        {
            m_systemPluginCandidates.Clear();
            using (var fragmentSettingsSet = Buffers.SpawnSet<SystemPluginSetting>())
            {
                Game.SystemPluginFragmentInventory.CollectSetting(fragmentSettingsSet);
                var candidateSettings = SettingCenter.GetSettings<SystemPluginSetting>();
                foreach (var setting in candidateSettings)
                {
                    // For example at level 2, settings with ItemLevel 1 or 2 are eligible unless
                    // already owned; ItemLevel 3 is excluded.
                    if (setting.ItemLevel <= LotteryLevel && !fragmentSettingsSet.Contains(setting))
                    {
                        m_systemPluginCandidates.Add(setting);
                    }
                }
            }
        }


        /// <summary>
        /// Copies the setting of each upgrade the game reports as lottery-eligible.
        /// </summary>
        private void UpdateGameUpgradeCandidates()
        {
            m_gameUpgradeCandidates.Clear();
            var canLotteryUpgrades = Main.Game.Upgrade.GetAllCanLotteryGameUpgrades();
            foreach (var upgrade in canLotteryUpgrades)
            {
                m_gameUpgradeCandidates.Add(upgrade.SettingLogic.Setting);
            }
        }




        #endregion


        /// <returns>大奖. 如果未刷新, 返回null, 刷新过直接返回</returns>
        public Reward GetBigPrize()
        {
            // Scans every slot using the array's own bounds and returns the first reward flagged
            // as big, or null if none is.
            var allSlots = Data.Slots;
            var upY = allSlots.GetUpperBound(0);
            var upX = allSlots.GetUpperBound(1);

            for (int yIndex = allSlots.GetLowerBound(0); yIndex <= upY; ++yIndex)
            {
                for (int xIndex = allSlots.GetLowerBound(1); xIndex <= upX; ++xIndex)
                {
                    var slot = allSlots[yIndex, xIndex];
                    var reward = slot.reward;
                    if (reward != null && reward.isBigReward) return slot.reward;
                }
            }

            return null;
        }

        /// <summary>
        /// 刷新奖池, 消耗游戏货币
        /// </summary>
        /// <returns>是否成功刷新</returns>
        public bool TryRefreshWithMoney()
        {
            // The coin is spent before the refresh; when spending fails nothing changes and no
            // statistic is recorded.
            if (!Main.Game.TrySpendVarCoin(RefreshCost)) return false;
            RawRefresh();
            Game.Statistic_Add("Game_Sum_FragmentLottery_Refresh", 1d);
            return true;
        }

        /// <summary>
        /// 无条件重置
        /// </summary>
        /// <param name="reset">是否重置</param>
        public void RawRefresh(bool reset = true)
        {
            // Clearing every slot first returns all revealed flags to false and removes earlier
            // rewards, so ordinary rewards are generated again on reveal.
            if (reset)
            {
                Data.BigRewardExist = false;
                var allSlots = Data.Slots;
                var upY = allSlots.GetUpperBound(0);
                var upX = allSlots.GetUpperBound(1);
                for (int yIndex = allSlots.GetLowerBound(0); yIndex <= upY; ++yIndex)
                {
                    for (int xIndex = allSlots.GetLowerBound(1); xIndex <= upX; ++xIndex)
                    {
                        var slot = allSlots[yIndex, xIndex];
                        slot.Reset();
                    }
                }
            }

            // Lists every grid position once; RandomTake removes each chosen position, so the big
            // prize and small prizes land in distinct slots.
            using (var indicesList = Buffers.SpawnList<Vector2Int>())
            {
                // 生成indices
                for (int y = 0; y < Setting.LotterySize.y; ++y)
                {
                    for (int x = 0; x < Setting.LotterySize.x; ++x)
                    {
                        indicesList.Add(new Vector2Int(x, y));
                    }
                }

                // Candidates are rebuilt before any reward is generated so they reflect the
                // current inventory and lottery level.
                UpdateSystemPluginCandidates();
                UpdateGameUpgradeCandidates();

                // 生成一个大奖
                Vector2Int bigPrizePosTemp = RandomTake(indicesList);
                // Exactly one big prize per refresh.
                Data.Slots[bigPrizePosTemp.y, bigPrizePosTemp.x].reward = GenerateRewardBigPrize();

                // 生成小奖
                using var smallPrizeNumberWeights = Buffers.SpawnList<float>(Setting.SmallPrizeNumberWeights);
                // The chosen index itself is the number of small prizes: with weights [1, 2, 1]
                // the count is 0, 1 or 2, with 1 twice as likely as each of the others.
                int smallPrizeNumberIndex = Rnd.GetIndex_Weighted(smallPrizeNumberWeights, item => item);

                // Small prizes are always GameStatus rewards; every slot not picked here or for
                // the big prize keeps a null reward until it is drawn.
                for (int index = 0; index < smallPrizeNumberIndex; ++index)
                {
                    Vector2Int smallPrizePosTemp = RandomTake(indicesList);
                    Data.Slots[smallPrizePosTemp.y, smallPrizePosTemp.x].reward = GenerateRewardByType(RewardTypes.GameStatus);
                }
            }
            // Listeners run before the round counter is zeroed, so they still see the previous
            // round's RevealedNumber_Round_Real.
            onRefresh?.Invoke();
            Data.RevealedNumber_Round_Real = 0;
            // ∵ 渲染
            UICenter.View_FragmentLottery.UpdateUIReward();
            return;

            // ---- 局部函数 ----
            Vector2Int RandomTake(IList<Vector2Int> indicesList)
            {
                // Picks a uniform random entry and removes it so it cannot be chosen twice.
                var index = Rnd.GetIndex(indicesList);
                var res = indicesList[index];
                indicesList.RemoveAt(index);
                return res;
            }
        }

        /// <summary>
        /// The price-counting draw counter is reset only here, independently of refreshes.
        /// </summary>
        public void ResetRevealPrice() => Data.RevealedNumber_Round_CountPrice = 0;

        /// <summary>
        /// 升级卡池，消耗游戏货币
        /// </summary>
        /// <returns>是否成功升级</returns>
        public bool TryUpgradeWithMoney()
        {
            // The level cap is checked before any coin is spent, so a maxed pool never charges.
            if (!CanUpgrade())
            {
                Debug.Log("奖池已升至满级");
                return false;
            }
            if (!Main.Game.TrySpendVarCoin(UpgradeCost)) return false;
            Data.LotteryLevelUpgrade();

            // Read after the increment, so going from level 1 to 2 passes 1 to every unlock call
            // below.
            int lotteryLevel = LotteryLevel - 1;
            Game.Achievements.Unlock("52", lotteryLevel);
            Game.Achievements.Unlock("53", lotteryLevel);
            Game.Achievements.Unlock("54", lotteryLevel);
            Game.Achievements.Unlock("55", lotteryLevel);
            Game.Achievements.Unlock("56", lotteryLevel);
            Game.Achievements.Unlock("57", lotteryLevel);

            return true;

        }

        /// <summary>
        /// For example at level 3 with a maximum of 3, 4 &lt;= 3 fails and no further upgrade is
        /// allowed.
        /// </summary>
        private bool CanUpgrade() => LotteryLevel + 1 <= MaxLotteryLevel;

        /// <returns>这个奖池格子是否已翻开</returns>
        public bool IsRevealed(int x, int y)
        {
            // Coordinates are (x, y) here but the array is indexed [y, x].
            return Data.Slots[y, x].revealed;
        }

        // ---- 接口 ----
        /// <summary>
        /// 抽奖，消耗游戏货币
        /// </summary>
        /// <returns>奖励，无奖励返回null</returns>
        public Reward TryDrawWithMoney(int x, int y)
        {
            var game = Main.Game;
            var slots = Data.Slots;
            // An already-revealed slot returns null before any coin is spent.
            if (slots[y, x].revealed) return null;

            // A null return here means the coin could not be spent; the slot stays hidden.
            if (!game.TrySpendVarCoin(DrawCost)) return null;
            Reward res = RawDraw(x, y);
            // Only the draw the player paid for is counted toward the price counter; slots opened
            // by a cross reveal inside RawDraw are not.
            if (res != null)
            {
                ++Data.RevealedNumber_Round_CountPrice;
                if (res.isBigReward)
                {
                    Game.Statistic_Add("Game_Sum_FragmentLottery_BigPrize", 1);
                }
            }


            // ∵ 渲染
            UICenter.View_FragmentLottery.UpdateUIReward();
            return res;
        }

        /// <summary>抽奖，取全部。只有在资金足够时才有用</summary>
        public void DrawAll()
        {
            // Walks the grid row by row and pays for each hidden slot in turn.
            var slots = Data.Slots;
            var lotterySize = Setting.LotterySize;
            for (var yIndex = 0; yIndex < lotterySize.y; yIndex++)
            {
                for (var xIndex = 0; xIndex < lotterySize.x; xIndex++)
                {
                    // Checked at visit time, so slots already opened by an earlier cross reveal in
                    // the same pass are skipped without charge.
                    if (slots[yIndex, xIndex].revealed) continue;
                    // Stops at the first failed draw, usually when coin runs out, leaving the
                    // remaining slots hidden.
                    if (TryDrawWithMoney(xIndex, yIndex) is null) return;
                }
            }

            // ∵ 渲染
            UICenter.View_FragmentLottery.UpdateUIReward();
        }

        /// <summary>
        /// Reveals one slot, grants its reward and updates counters, statistics and achievements;
        /// returns null only when the slot was already revealed.
        /// </summary>
        private Reward RawDraw(int x, int y)
        {
            var game = Main.Game;

            var slots = Data.Slots;

            FragmentLotterySlot slot = slots[y, x];

            if (slot.revealed) return null;
            // Marking the slot before granting is what ends cross-reveal recursion: when a cross
            // reveal reaches this slot again, or another cross-reveal slot, the revealed check
            // returns at once.
            slot.revealed = true;  // 标记揭示

            // Slots left empty by the refresh get their ordinary reward generated at this moment,
            // and the main view is told which reward the slot now holds.
            if (slot.reward is null)
            {
                slot.reward = GenerateRewardOrdinary();
                UICenter.View_Game_Main.Lottery_SetSlotReward(x, y, slot.reward);

            }
            Reward res = slot.reward;
            // Captured before any nested reveal increments the counter, so the check below sees
            // whether this slot was the first revealed in the round.
            var rewardedNumber = Data.RevealedNumber_Round_Real;

            // 给予奖励
            switch (slot.reward.rewardType)
            {
                case RewardTypes.EquipmentFragment:
                    {
                        var setting = slot.reward.equipmentFragment;
                        // Drawn equipment and plugin fragments get the game's default lifetime
                        // before they are spawned and added.
                        setting.LifeTime_Set(game.Fragment_LifeTime_Default);

                        game.Fragment_GainEquipFragment(EquipmentFragment.Spawn(setting, false));
                    }

                    break;
                case RewardTypes.SystemPluginFragment:
                    {
                        var setting = slot.reward.systemPluginFragment;
                        setting.LifeTime_Set(game.Fragment_LifeTime_Default);
                        game.Fragment_GainPluginFragment(SystemPluginFragment.Spawn(setting, false));
                    }

                    break;
                case RewardTypes.CustomPlatformFragment:
                    {
                        // With custom platforms disabled this reward grants nothing, but the slot
                        // still counts as revealed.
                        if (!Game.CustomPlatformEnabled) break;
                        var setting = slot.reward.customPlatformFragment;
                        // Custom platform fragments get int.MaxValue as their lifetime instead of
                        // the game default.
                        setting.LifeTime_Set(int.MaxValue);
                        game.Fragment_GainCustomPlatformFragment(CustomPlatformFragment.Spawn(setting, false));
                    }
                    break;
                // Reveals every slot in row y, then every slot in column x, free of charge; each
                // of those slots grants its own reward, and a cross-reveal slot among them expands
                // its own row and column.
                case RewardTypes.CrossReveal:
                    {
                        for (int i = 0; i < Setting.LotterySize.x; i++)
                            RawDraw(i, y);
                        for (int j = 0; j < Setting.LotterySize.y; j++)
                            RawDraw(x, j);
                    }
                    break;
                case RewardTypes.GameUpgrade:
                    {
                        // Grants the upgrade chosen when the big prize was generated.
                        game.Upgrade.TryGainGameUpgrade(slot.reward.gameUpgradeSetting);
                    }
                    break;
                case RewardTypes.GameStatus:
                    {
                        Debug.Log($"获取游戏Buff: { slot.reward.gameStatusSetting.Key}");
                        // The status is added with this lottery's Id as the second argument.
                        game.StatusGroup.Add(slot.reward.gameStatusSetting.Key, Id);
                    }
                    break;
                default:
                    break;
            }
            // Raised after the reward is granted, so slots opened by a nested cross reveal fire
            // their events before this slot's.
            onReveal?.Invoke(x, y);

            ++Data.RevealedNumber_Round_Real;
            Game.Statistic_Add("Game_Sum_FragmentLotteryNumber", 1d);
            // Unlocks achievement "39" only when the first slot revealed in the round holds the
            // big prize.
            if (rewardedNumber == 0 && slot.reward.isBigReward) Game.Achievements.Unlock("39");
            // Achievement "49" receives the running lifetime total of revealed slots.
            Game.Achievements.Unlock("49", Game.Statistic_Get("Game_Sum_FragmentLotteryNumber"));
            return res;
        }

        #region ---- 生成奖励包 ----
        /// <summary>生成大奖包内容，确定大奖大致种类</summary>
        /// <returns>具体内容</returns>
        private Reward GenerateRewardBigPrize()
        {
            // Chooses between a cross reveal and a game upgrade by weight, then builds that reward
            // and flags it as big.
            using (var weights = Buffers.SpawnList<(RewardTypes type, float w)>())
            using (var gameUpgradesListCache = Buffers.SpawnList<(GameUpgradeSetting type, float w)>())
            {
                weights.Add((RewardTypes.CrossReveal, Weight_CrossReveal));
                // The upgrade weight is the sum of all eligible upgrade weights; e.g. a
                // cross-reveal weight of 10 against upgrade weights 5 and 5 gives each big-prize
                // type a 50% chance.
                weights.Add((RewardTypes.GameUpgrade, CollectGameUpgradeWeight(gameUpgradesListCache)));


                var grandPrizeType = Rnd.GetItem_Weighted(weights, item => item.Item2).Item1;

                var grandPrize = GenerateRewardByType(grandPrizeType);
                grandPrize.isBigReward = true;
                return grandPrize;
            }
        }

        /// <summary>
        /// Rebuilds plugin candidates first so ownership changes since the last refresh are
        /// respected, then builds a reward of a weighted random fragment type.
        /// </summary>
        private Reward GenerateRewardOrdinary()
        {
            UpdateSystemPluginCandidates();
            var reward = GenerateRewardByType(RandomRewardTypeByWeight());
            return reward ?? GenerateRewardByType(RewardTypes.SystemPluginFragment);
        }

        /// <summary>
        /// Always returns a new Reward; when the payload generator yields null the type is
        /// downgraded to None, while CrossReveal and None carry no payload.
        /// </summary>
        private Reward GenerateRewardByType(RewardTypes type)
        {
            Reward reward = new() { rewardType = type };

            switch (type)
            {
                case RewardTypes.EquipmentFragment:
                    reward.equipmentFragment = GenerateEquipmentFragment(RandomEquipFragmentLength());
                    if (reward.equipmentFragment == null)
                        reward.rewardType = RewardTypes.None;
                    break;
                case RewardTypes.SystemPluginFragment:
                    reward.systemPluginFragment = GenerateSystemPluginFragment(RandomPluginFragmentLength());
                    if (reward.systemPluginFragment == null)
                        reward.rewardType = RewardTypes.None;
                    break;
                case RewardTypes.CustomPlatformFragment:
                    reward.customPlatformFragment = GenerateCustomPlatformFragment(RandomCustomPlatformFragmentLength());
                    if (reward.customPlatformFragment == null)
                        reward.rewardType = RewardTypes.None;
                    break;
                case RewardTypes.GameUpgrade:
                    reward.gameUpgradeSetting = GenerateGameUpgrade();
                    if (reward.gameUpgradeSetting == null)
                        reward.rewardType = RewardTypes.None;
                    break;
                // Unlike the other types, a GameStatus reward keeps its type without a null check
                // on the looked-up setting.
                case RewardTypes.GameStatus:
                    reward.gameStatusSetting = GenerateGameStatus();
                    break;


                default:
                    break;
            }

            return reward;
        }

        /// <summary>
        /// Returns None when neither plugin nor equipment fragments can be given, even if custom
        /// platforms are enabled; otherwise only types whose Can... check passes enter the weighted
        /// pick.
        /// </summary>
        private RewardTypes RandomRewardTypeByWeight()
        {
            if (!CanGainSystemPluginFragment() && !CanGainEquipmentFragment()) return RewardTypes.None;

            using var weightsTemp = Buffers.SpawnList<(RewardTypes type, float w)>();

            if (CanGainSystemPluginFragment())
                weightsTemp.Add((RewardTypes.SystemPluginFragment, PluginFragment_Weight));

            if (CanGainEquipmentFragment())
                weightsTemp.Add((RewardTypes.EquipmentFragment, EquipFragment_Weight));

            if (CanGainCustomPlatformFragment())
                weightsTemp.Add((RewardTypes.CustomPlatformFragment, CustomPlatformFragment_Weight));
            return Rnd.GetItem_Weighted(weightsTemp, item => item.Item2).Item1;
        }

        private bool CanGainSystemPluginFragment() => Game.SystemPlugin_Enable && !CollectionHelper.IsEmpty(m_systemPluginCandidates);

        /// <summary>
        /// Equipment is available while the player's fragment inventory holds fewer equipment
        /// settings than the total number registered.
        /// </summary>
        private bool CanGainEquipmentFragment() => Game.EquipmentFragmentInventory.EquipmentSettingCount() < SettingCenter.GetSettings<EquipmentSetting>().Count;

        private bool CanGainCustomPlatformFragment() => Game.CustomPlatformEnabled;

        private bool CanGainGameUpgrade() => !CollectionHelper.IsEmpty(m_gameUpgradeCandidates);



        /// <summary>
        /// Adds each lottery-eligible upgrade with a positive weight to result and returns the sum;
        /// upgrades with zero or negative weight are excluded from both.
        /// </summary>
        private float CollectGameUpgradeWeight(IList<(GameUpgradeSetting, float)> result)
        {
            float totalWeight = 0;
            foreach (var gameUpgrade in Game.GameUpgrades)
            {
                if (!gameUpgrade.CanLottery) continue;
                var currentWeight = gameUpgrade.LotteryWeight;
                if (currentWeight > 0)
                {
                    result.Add((gameUpgrade.Setting, currentWeight));
                    totalWeight += currentWeight;
                }
            }
            return totalWeight;
        }

        private SystemPluginFragment GenerateSystemPluginFragment(int length)
        {
            // Throws rather than returning null when no plugin candidates remain;
            // RandomRewardTypeByWeight only chooses this type after checking the list is not
            // empty.
            if (CollectionHelper.IsEmpty(m_systemPluginCandidates)) throw new Exception("Not enough candidates.");
            SystemPluginFragment systemPluginFragment = new();
            using (var temp = Buffers.SpawnList<SystemPluginSetting>())
            {
                // Picks length distinct candidates into temp.
                Rnd.GetCombination_Item(m_systemPluginCandidates, length, temp);

                foreach (var setting in temp)
                {
                    systemPluginFragment.Add(setting);
                    // Removing the picks keeps later picks from the list, before it is next
                    // rebuilt, from reusing these settings.
                    m_systemPluginCandidates.Remove(setting);
                }

            }
            return systemPluginFragment;
        }

        /// <summary>
        /// Builds an equipment fragment of length distinct settings the player does not yet own,
        /// widening the pool by stage when the enabled ones are too few; returns null if even that
        /// is not enough.
        /// </summary>
        private EquipmentFragment GenerateEquipmentFragment(int length)
        {
            using (var alreadySettings = Buffers.SpawnSet<EquipmentSetting>())
            {
                Game.EquipmentFragmentInventory.AllEquipmentSetting(alreadySettings);

                using (var availableSettings = Buffers.SpawnSet<EquipmentSetting>())
                {
                    Game.Equipment_CollectEnable(availableSettings);
                    // Starts from enabled equipment minus already-owned settings.
                    availableSettings.RemoveRange(alreadySettings);


                    if (availableSettings.Count < length)
                    {
                        var equipmentSettings = SettingCenter.GetSettings<EquipmentSetting>();

                        // Each pass adds every unowned setting with StageId at or below the pass's
                        // stage and stops once enough exist; e.g. needing 3 with 1 available, the
                        // stage-2 pass may already suffice and stages 3 and 4 are never added.
                        for (int stageId = 2; stageId <= 4; ++stageId)
                        {
                            foreach (var setting in equipmentSettings)
                            {
                                if (setting.StageId <= stageId && !alreadySettings.Contains(setting))
                                {
                                    availableSettings.Add(setting);
                                }
                            }

                            if (length <= availableSettings.Count) break;
                        }
                    }

                    // Still short after stage 4: a warning is logged and GenerateRewardByType
                    // turns the reward into None.
                    if (availableSettings.Count < length)
                    {
                        Debug.LogWarning("Not enough equip candidates.");
                        return null;
                    }

                    using var availableSettingsTemp = Buffers.SpawnList<EquipmentSetting>(availableSettings);

                    var awardFragment = new EquipmentFragment();
                    // 若剩余小于需求长度
                    while (!CollectionHelper.IsEmpty(availableSettingsTemp) && awardFragment.Items.Count < length)
                    {
                        // Each pick removes the setting from the temporary list, so no setting
                        // appears twice in one fragment.
                        awardFragment.Add(RandomHelper.RandomTake(Rnd, availableSettingsTemp));
                    }

                    return awardFragment;
                }
            }
        }

        /// <summary>
        /// Builds a custom platform fragment from enabled platform materials, choosing each item by
        /// its LotteryWeight without repeats; returns null when fewer materials exist than
        /// requested.
        /// </summary>
        private CustomPlatformFragment GenerateCustomPlatformFragment(int length)
        {
            using (var availableSettings = Buffers.SpawnSet<CustomPlatformMaterialSetting>())
            {
                Game.CollectEnabledCustomPlatform(availableSettings);

                if (availableSettings.Count < length)
                {
                    Debug.LogWarning("Not enough equip candidates.");
                    return null;
                }

                using var availableSettingsTemp = Buffers.SpawnList<CustomPlatformMaterialSetting>(availableSettings);

                var awardFragment = new CustomPlatformFragment();
                // 若剩余小于需求长度
                while (!CollectionHelper.IsEmpty(availableSettingsTemp) && awardFragment.Items.Count < length)
                {
                    awardFragment.Add(RandomHelper.RandomTakeByWeight(Rnd, availableSettingsTemp, setting => setting.LotteryWeight));
                }

                return awardFragment;
            }
        }

        private GameUpgradeSetting GenerateGameUpgrade()
        {
            // Gated on the candidate list, while the pick itself uses the weights collected from
            // Game.GameUpgrades.
            if (!CanGainGameUpgrade()) return null;
            using var weightsTemp = Buffers.SpawnList<(GameUpgradeSetting, float)>();
            CollectGameUpgradeWeight(weightsTemp);
            return Rnd.GetItem_Weighted(weightsTemp, item => item.Item2).Item1;
        }

        /// <summary>
        /// Chooses one of three statuses with equal weight, so each has a one-in-three chance, and
        /// looks up its setting by key.
        /// </summary>
        private GameStatusSetting GenerateGameStatus()
        {
            var weights = new List<(string, float)>();
            weights.Add(("Lottery_GameMoneyFactor_2", 1));
            weights.Add(("Lottery_GameMoneyFactor_5", 1));
            weights.Add(("Lottery_GameMoneyFactor_10", 1));
            var index = Rnd.GetIndex_Weighted(weights, item => item.Item2);
            return SettingCenter.GetSetting<GameStatusSetting>(weights[index].Item1);
        }

        #endregion

        /// <summary>
        /// The weighted index becomes the fragment length, raised to at least 1; with three weights
        /// the indices 0, 1, 2 yield lengths 1, 1, 2.
        /// </summary>
        private int RandomEquipFragmentLength()
        {
            using var wTemp = Buffers.SpawnList<float>(Setting.EquipFragmentLengthWeights);
            return Math.Max(1, Rnd.GetIndex_Weighted(wTemp, item => item));
        }

        /// <summary>
        /// Plugin and custom platform fragments always hold a single item.
        /// </summary>
        private int RandomPluginFragmentLength() => 1;

        private int RandomCustomPlatformFragmentLength() => 1;

        #region ---- 存/取档 ----
        /// <summary>
        /// One grid cell; only the fields marked JsonProperty are serialized.
        /// </summary>
        [Serializable]
        [JsonObject(MemberSerialization.OptIn)]
        public class FragmentLotterySlot : IReset
        {
            /// <summary>
            /// Fields tagged Reset are what ResetUtility restores in Reset, which RawRefresh calls
            /// on every slot.
            /// </summary>
            [Reset]
            [SerializeField]
            [JsonProperty]
            public bool revealed = false;

            [Reset]
            [SerializeField]
            [JsonProperty]
            public Reward reward = null;

            /// <summary>
            /// Converts the reward's runtime objects to keys before serialization and returns the
            /// slot itself.
            /// </summary>
            public FragmentLotterySlot OnSave()
            {
                reward?.OnSave();
                return this;
            }

            public void OnLoad()
            {
                reward?.OnLoad();
            }

            public void Reset()
            {
                ResetUtility.Reset(this);
            }
        }

        /// <summary>
        /// The JsonProperty fields are the persisted form, storing setting keys; the runtime fields
        /// below hold the live objects and are rebuilt from those keys on load.
        /// </summary>
        [Serializable]
        [JsonObject(MemberSerialization.OptIn)]
        public class Reward
        {
            [SerializeField]
            [JsonProperty]
            public RewardTypes rewardType;
            // [A]插件碎片序列
            [SerializeField]
            [JsonProperty]
            public List<string> systemPlugins;
            // [B]装备碎片序列
            [SerializeField]
            [JsonProperty]
            public List<string> equipments;
            // [C]自定义平台碎片序列
            [SerializeField]
            [JsonProperty]
            public List<string> customPlatforms;

            [SerializeField]
            [JsonProperty]
            public string gameUpgrade;

            [SerializeField]
            [JsonProperty]
            public string gameStatus;

            /// <summary>
            /// Persisted so GetBigPrize can still find the big prize after a save is loaded.
            /// </summary>
            [SerializeField]
            [JsonProperty]
            public bool isBigReward;


            // ---- 运行时 ----
            public SystemPluginFragment systemPluginFragment;
            public EquipmentFragment equipmentFragment;
            public CustomPlatformFragment customPlatformFragment;
            public GameUpgradeSetting gameUpgradeSetting;
            public GameStatusSetting gameStatusSetting;

            /// <summary>
            /// Rewrites every key list from the runtime objects, skipping null items, so stale keys
            /// from an earlier save never survive.
            /// </summary>
            public Reward OnSave()
            {
                systemPlugins = new List<string>();
                if (systemPluginFragment != null)
                {
                    foreach (var fragment in systemPluginFragment.Items)
                    {
                        if (fragment != null)
                        {
                            systemPlugins.Add(fragment.Key);
                        }
                    }
                }


                equipments = new List<string>();
                if (equipmentFragment != null)
                {
                    foreach (var fragment in equipmentFragment.Items)
                    {
                        if (fragment != null)
                        {
                            equipments.Add(fragment.Key);
                        }
                    }
                }

                customPlatforms = new();
                if (customPlatformFragment != null)
                {
                    foreach (var fragment in customPlatformFragment.Items)
                    {
                        if (fragment != null)
                        {
                            customPlatforms.Add(fragment.Key);
                        }
                    }
                }

                gameUpgrade = gameUpgradeSetting?.Key;
                gameStatus = gameStatusSetting?.Key;
                return this;
            }

            /// <summary>
            /// Always creates fresh fragment objects, empty when no keys were saved; upgrade and
            /// status settings are looked up only when a key was stored.
            /// </summary>
            public void OnLoad()
            {
                systemPluginFragment = new SystemPluginFragment();
                if (!CollectionHelper.IsNullOrEmpty(systemPlugins))
                {
                    foreach (var key in systemPlugins)
                    {
                        systemPluginFragment.Add(SettingCenter.GetSetting<SystemPluginSetting>(key));
                    }
                }

                equipmentFragment = new EquipmentFragment();
                if (!CollectionHelper.IsNullOrEmpty(equipments))
                {
                    foreach (var key in equipments)
                    {
                        equipmentFragment.Add(SettingCenter.GetSetting<EquipmentSetting>(key));
                    }
                }

                customPlatformFragment = new CustomPlatformFragment();
                if (!CollectionHelper.IsNullOrEmpty(customPlatforms))
                {
                    foreach (var key in customPlatforms)
                    {
                        customPlatformFragment.Add(SettingCenter.GetSetting<CustomPlatformMaterialSetting>(key));
                    }
                }

                if (!CollectionHelper.IsNullOrEmpty(gameUpgrade))
                    gameUpgradeSetting = SettingCenter.GetSetting<GameUpgradeSetting>(gameUpgrade);

                if (!CollectionHelper.IsNullOrEmpty(gameStatus))
                    gameStatusSetting = SettingCenter.GetSetting<GameStatusSetting>(gameStatus);
            }

            /// <summary>
            /// True exactly for the three fragment types that ordinary reveals produce.
            /// </summary>
            public bool IsOrdinaryReward()
                => rewardType switch
                {
                    RewardTypes.SystemPluginFragment or RewardTypes.EquipmentFragment or RewardTypes.CustomPlatformFragment => true,
                    _ => false
                };
        }

        /// <summary>
        /// Persists the whole LogicData; slot rewards are converted to keys before saving and back
        /// to objects after loading.
        /// </summary>
        public class FragmentLotterySaveData : BaseSaveData<FragmentLottery>
        {
            public LogicData data;

            protected override void OnLoadObj(LoadContext context)
            {
                // The loaded data replaces Data wholesale before slot rewards are rebuilt, so
                // listeners and the view below see the restored grid.
                Obj.Data = data;
                var allSlots = Obj.Data.Slots;
                var upY = allSlots.GetUpperBound(0);
                var upX = allSlots.GetUpperBound(1);
                for (int yIndex = allSlots.GetLowerBound(0); yIndex <= upY; ++yIndex)
                {
                    for (int xIndex = allSlots.GetLowerBound(1); xIndex <= upX; ++xIndex)
                    {
                        var slot = allSlots[yIndex, xIndex];
                        slot.OnLoad();
                    }
                }
                Obj.onRefresh?.Invoke();
                UICenter.View_FragmentLottery.UpdateUIReward();
            }

            /// <summary>
            /// Each slot's reward must be converted to keys here, or its key lists would hold
            /// whatever was written by the previous save or load.
            /// </summary>
            protected override void OnSaveData(SaveContext context)
            {
                var allSlots = Obj.Data.Slots;
                var upY = allSlots.GetUpperBound(0);
                var upX = allSlots.GetUpperBound(1);
                for (int yIndex = allSlots.GetLowerBound(0); yIndex <= upY; ++yIndex)
                {
                    for (int xIndex = allSlots.GetLowerBound(1); xIndex <= upX; ++xIndex)
                    {
                        var slot = allSlots[yIndex, xIndex];
                        slot.OnSave();
                    }
                }
                data = Obj.Data;
            }

            /// <summary>
            /// A save without data is treated as invalid.
            /// </summary>
            public override bool IsValid()
                => data != null;
        }
        #endregion
    }
}
