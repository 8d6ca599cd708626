/*
 * Checks and performs recipe crafting. It validates the ingredient count, the money cost, the
 * universal gear count, the recipe limit rules and the slot rules, then spends the resources and
 * crafts. A null entry in the ingredient list stands for one universal gear, and the saved gear
 * count lives in Data. TryCraft only proceeds outside battle, and it runs the same checks as
 * CanCraft before spending money, spending gears and crafting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Utility;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.SaveSystem;
using Utility.Mathematics;
using Pelrero.ConstructSystem;
using Pelrero.TurretSystem;
using Math = System.Math;

namespace Pelrero.Gameplay
{
    partial class Battle
    {
        public class C_RecipeLogic : LogicGeneralObject<Battle>.BaseComponent
        {
            /// <summary>
            /// Holds the persisted universal gear count. It is reset through [Reset].
            /// </summary>
            [Reset]
            public SaveData Data { get; set; } = new SaveData();

            public int UniversalGearNumber => Data.universalGearNumber;

            private Battle Battle => Obj;

            public bool CanCraft(RecipeSetting setting, IReadOnlyList<Construct> originalConstructs)
            {
                // Limit and slot checks see only the real constructs, while the count, cost and
                // gear checks use the full list, nulls included.
                using var nonNullConstructs =
                    Buffers.SpawnList(from c in originalConstructs where (!ReferenceEquals(c, null)) select c);


                // With a fixed count, the list length including nulls must match the slot count.
                // For example, 3 slots with [A, null, B] passes and needs one gear.
                if (setting.UnlimitNumber == false && (setting.Slots.Count != 0) && (setting.Slots.Count != originalConstructs.Count))
                {
                    Debug.Log("没凑齐");
                    return false;
                }
                if (!Battle.Money_CanSpend(GetCraftMoneyCost(setting, originalConstructs)))
                {
                    Debug.Log("没钱");
                    return false;
                }
                var usedUniversalGearNum = originalConstructs.Count(c => ReferenceEquals(c, null));
                if (Data.universalGearNumber < usedUniversalGearNum)
                {
                    Debug.Log("万能齿轮数量不足");
                    return false;
                }

                foreach (var limit in setting.LimitSettings)
                {
                    if (!CheckLimit(limit, nonNullConstructs))
                    {
                        return false;
                    }
                }

                // Slot requirements are checked only for recipes with UnlimitNumber. In
                // fixed-count recipes the slot count is already enforced by the check above.
                if (setting.Slots.Count != 0&&setting.UnlimitNumber)
                {
                    foreach (var slot in setting.Slots)
                    {
                        if (!CheckSlot(slot, nonNullConstructs))
                        {
                            return false;
                        }
                    }
                }

                return true;
            }

            #nullable enable
            public bool TryCraft(RecipeSetting setting, IReadOnlyList<Construct?> constructs)
            {
                if (Battle.StageBattleLogic.inBattle)
                    return false;
                
                if (!CanCraft(setting, constructs))
                    return false;
                
                // Money is spent after CanCraft has confirmed that the money and gears are enough.
                // The gears are then deducted before the construct logic performs the craft.
                if (!Battle.Money_TrySpend(GetCraftMoneyCost(setting, constructs)))
                    return false;
                
                var usedUniversalGearNum = constructs.Count(c => ReferenceEquals(c, null));

                if (0 < usedUniversalGearNum)
                {
                    UseUniversalGear(usedUniversalGearNum);
                }

                Battle.ConstructLogic.Craft_RawCraft(setting, constructs);

                return true;
            }

            #nullable disable
            
            private bool CheckLimit(RecipeLimitSetting setting, IReadOnlyList<Construct> constructs)
            {
                switch (setting.LimitType)
                {
                    // Fails if any two constructs share a category or share a level. For example,
                    // levels 1 and 2 in the same category fail.
                    case RecipeLimitTypes.DistinctCategoryAndLevel:
                        var category = new List<Turret.Category>();
                        var level = new List<int>();
                        foreach(Construct c in constructs) 
                        {
                            var setting2 = c.Turret.Setting;
                            if(category.Contains(setting2.Category) || level.Contains(setting2.Level)) 
                            {
                                Debug.Log("种类或等级相同");
                                return false;
                            }
                            category.Add(setting2.Category);
                            level.Add(setting2.Level);
                        }
                        break;
                    case RecipeLimitTypes.LevelSum:
                        if (GetLevelSum(constructs) != setting.TargetLevel)
                        {
                            return false;
                        }

                        break;
                    // Passes only when no two constructs share the same Setting.
                    case RecipeLimitTypes.Distinct:
                        using (var buffer = Buffers.SpawnSet(constructs.Select(construct => construct.Setting)))
                        {
                            if (buffer.Count != constructs.Count())
                                return false;
                        }

                        break;
                    // Tests whether the sum of levels is prime. For example, levels 2 and 3 sum to
                    // 5 and pass.
                    case RecipeLimitTypes.PrimeTurretNumber:
                        if (!GetLevelSum(constructs).IsPrime())
                        {
                            return false;
                        }

                        break;
                    case RecipeLimitTypes.SameCategory:
                        // An empty list passes. Otherwise every construct must match the first
                        // one's category.
                        if (constructs.IsEmpty())
                            break;
                        var first = constructs.First().Turret.Setting.Category;
                        if (constructs.Any(c => c.Turret.Setting.Category != first))
                        {
                            return false;
                        }
                        break;
                    case RecipeLimitTypes.None:
                        break;
                    default:
                        throw new NotImplementedException();
                }

                return true;
            }

            private bool CheckSlot(RecipeSlotSetting slot, IReadOnlyList<Construct> constructs)
            {
                // Slot rules are exclusive in priority. A specific setting is matched by reference
                // first, then a specific category, and only then a level rule. Each rule passes if
                // any single construct satisfies it.
                if (slot.SpecificSetting)
                {
                    foreach (var construct in constructs)
                    {
                        if (ReferenceEquals(slot.IngredientSetting, construct.Setting))
                            return true;
                    }

                    Debug.Log("没有包含指定的塔");
                    return false;
                }

                if (slot.CategoryLimitType == CategoryLimitTypes.Specific)
                {
                    foreach (var construct in constructs)
                    {
                        if (construct.Turret.TurretCategory == slot.Category)
                            return true;
                    }

                    Debug.Log("没有包含指定类型的塔");
                    return false;
                }

                switch (slot.LevelLimitType)
                {
                    case LevelLimitTypes.None:
                        return true;
                    case LevelLimitTypes.Even:
                        foreach (var construct in constructs)
                        {
                            if (construct.Turret.Setting.Level.IsEven())
                                return true;
                        }

                        break;
                    case LevelLimitTypes.Odd:
                        foreach (var construct in constructs)
                        {
                            if (construct.Turret.Setting.Level.IsOdd())
                                return true;
                        }

                        break;
                    case LevelLimitTypes.Specific:
                        foreach (var construct in constructs)
                        {
                            if (construct.Turret.Setting.Level == slot.Level)
                                return true;
                        }

                        break;
                }

                Debug.Log("没有包含指定等级的塔");
                return false;
            }

            public int GetLevelSum(IEnumerable<Construct> constructs)
            {
                int res = 0;

                foreach (Construct c in constructs)
                {
                    var setting = c.Setting.TurretSetting;

                    res += setting.Level;
                }

                return res;
            }

            /// <summary>
            /// The reduction counts every entry, universal gears included, and the cost never goes
            /// below 0. For example, a cost of 100 minus 20 per turret gives 40 with 3 entries and
            /// 0 with 6.
            /// </summary>
            public double GetCraftMoneyCost(RecipeSetting setting, IReadOnlyList<Construct> constructs)
            {
                return Math.Max(0d, setting.MoneyCost - (setting.MoneyCostReducePerTurret * constructs.Count));
            }

            public void AddUniversalGear(int num)
            {
                if(num <= 0)
                {
                    Debug.LogWarning("万能齿轮获取数量小于1");
                }
                // A non-positive amount adds nothing.
                num = Math.Max(0, num);
                Data.universalGearNumber += num;
            }

            private void UseUniversalGear(int num)
            {
                if (num < 1)
                {
                    Debug.LogWarning("万能齿轮使用数量小于1");
                }
                if(Data.universalGearNumber < num)
                {
                    Debug.LogWarning("万能齿轮数量不足");
                }
                
                // The amount is clamped to the range 0 to the current count, so the stored count
                // never goes negative. For example, having 2 and using 3 removes 2.
                num = num.Clamp(0, Data.universalGearNumber);
                Data.universalGearNumber -= num;
            }

            public class SaveData : BaseSaveData, IReset
            {

                [Reset]
                public int universalGearNumber;

                public override bool IsValid()
                {
                    // A negative gear count marks the loaded data as invalid.
                    if (universalGearNumber < 0)
                    {
                        return false;
                    }
                    return true;
                }

                public void Reset() => ResetUtility.Reset(this);

                protected override void OnLoadObj(LoadContext context)
                {

                }

                protected override void OnSaveData(SaveContext context)
                {

                }
            }
        }
    }
}
