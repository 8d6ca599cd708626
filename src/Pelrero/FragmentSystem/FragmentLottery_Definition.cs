/*
 * Declares the key names the logic framework uses for this lottery's properties, with empty
 * holders for relations, events and actions. The Configurable keys are the costs, level cap and
 * weights that FragmentLottery reads through LocalQuery; the three IsLocal keys are exactly those
 * OnQuery answers from LogicData.
 */
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;

namespace Pelrero.FragmentSystem
{
    public partial class FragmentLottery
    {
        /// <summary>
        /// Declares no relations; the class exists only so the framework has a relation holder.
        /// </summary>
        [RelationEnum]
        public class Relations
        {

        }

        /// <summary>
        /// Each constant equals its own name via nameof, matching the nameof keys passed to
        /// LocalQuery in FragmentLottery.
        /// </summary>
        [PropertyEnum]
        public class Properties
        {
            #region ---- 花费 ----
            /// <summary>
            /// Charged by TryDrawWithMoney for each paid draw.
            /// </summary>
            [NumberStandard("抽取一次花费")]
            [Configurable()]
            public const string DrawCost = nameof(DrawCost);

            [NumberStandard("抽取所有花费")]
            [Configurable()]
            public const string DrawAllCost = nameof(DrawAllCost);
            #endregion

            #region ---- 等级 ----

            /// <summary>
            /// At least 1; CanUpgrade blocks an upgrade once level + 1 would exceed it.
            /// </summary>
            [Number("最大卡池等级", true)]
            [Min(1)]
            [Configurable()]
            public const string MaxLotteryLevel = nameof(MaxLotteryLevel);

            /// <summary>
            /// <see cref="LogicData.LotteryLevel"/>
            /// </summary>
            [Number("卡池等级", true)]
            [IsLocal()]
            public const string LotteryLevel = nameof(LotteryLevel);

            #region ---- 升级花费 ----
            /// <summary>
            /// Spent by TryUpgradeWithMoney only after the level cap check passes.
            /// </summary>
            [Number("升级花费", true)]
            [Configurable()]
            public const string UpgradeCost = nameof(UpgradeCost);
            #endregion
            #endregion

            [Number("刷新花费", true)]
            [Configurable()]
            public const string RefreshCost = nameof(RefreshCost);


            /// <summary>
            /// Counts every revealed slot in the current refresh, cross reveals included.
            /// </summary>
            [Number("本轮抽取次数", true)]
            [IsLocal()]
            public const string RevealNumber_Round_Real = nameof(RevealNumber_Round_Real);

            /// <summary>
            /// Counts only paid draws and survives refreshes until ResetRevealPrice.
            /// </summary>
            [Number("本轮计算价格的抽取次数", true)]
            [IsLocal()]
            public const string RevealNumber_Round_CountPrice = nameof(RevealNumber_Round_CountPrice);



            #region ---- 权重 ----
            /// <summary>
            /// Weighed against the summed game-upgrade weights when the big prize type is chosen.
            /// </summary>
            [Number("大奖权重/十字翻开")]
            [Configurable()]
            public const string Weight_CrossReveal = nameof(Weight_CrossReveal);

            [Number("装备碎片权重")]
            [Configurable()]
            public const string EquipFragment_Weight = nameof(EquipFragment_Weight);

            [Number("插件碎片权重")]
            [Configurable()]
            public const string PluginFragment_Weight = nameof(PluginFragment_Weight);

            [Number("自定义平台碎片权重")]
            [Configurable()]
            public const string CustomPlatformFragment_Weight = nameof(CustomPlatformFragment_Weight);

            #endregion
        }

        /// <summary>
        /// No events or actions are declared for this lottery.
        /// </summary>
        [EventEnum]
        public class Events
        {

        }
        [ActionEnum]
        public class Actions
        {

        }

    }
}
