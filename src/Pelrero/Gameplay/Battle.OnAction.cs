/*
 * Turns named actions and events from the logic framework into changes to the battle: money, loot
 * and supply levels, turret lottery counts, inventory constructs, equipment, waves, shop items,
 * monsters, fog fields and status effects. OnAction matches context.LocalKey against string keys,
 * reads its arguments from context.Parameters by position, and hands the work to Battle members or
 * to the logic objects (ConstructLogic, EquipmentLogic, StageBattleLogic, ShopLogic, MonsterLogic,
 * TurretLottery). A key that matches no case falls through to the base class. OnEvent does the
 * same for events and pays the monster kill reward. The two MapObjectEffect helpers spawn a
 * special monster and tag it with its spawner's Id, which the Monster_DestroyBySourceId action
 * later uses to find and despawn it.
 */
using System;
using Pelrero.AchievementSystem;
using Pelrero.ConstructSystem;
using Pelrero.EquipmentSystem;
using Pelrero.MonsterSystem;
using Utility;
using Utility.DataStruct;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.SaveSystem;
using Utility.Random;
using Utility.SettingSystem;
using Utility.GridSystem;
using Utility.PoolSystem;

namespace Pelrero.Gameplay
{
    public partial class Battle
        : LogicGeneralObject<Battle>
        , ISavable
    {

        /// <summary>
        /// Each handled key returns true once its work is done; no case here returns false.
        /// Parameters are read by position, so the order of arguments a caller supplies must match
        /// the order each case reads them in.
        /// </summary>
        protected override bool OnAction(OnActionContext context)
        {
            // The key is matched exactly, case included, so a misspelled key skips every case and
            // goes to base.OnAction.
            switch (context.LocalKey)
            {
                case "Money_Add":
                    {
                        int value = context.Parameters[0].AsInt();
                        // Goes through Money_AddWithFactor rather than adding the raw amount,
                        // unlike Money_Set below, which sets the value as given.
                        Money_AddWithFactor(value);
                        return true;
                    }
                case "Money_Set":
                    {
                        int value = context.Parameters[0].AsInt();
                        Money_Set(value);
                        return true;
                    }
                case "VarCoin_GoldenEagleFactor_Add":
                    {
                        double value = context.Parameters[0].AsDouble();
                        // The bonus is added to the stored factor, so repeated actions stack: two
                        // actions of 0.1 on a factor of 1.0 leave 1.2.
                        Data.varCoinGoldenEagleFactor += value;
                        return true;
                    }
                case "Gain_Construct_BySetting":
                    {
                        var parameters = context.Parameters;
                        var setting = SettingCenter.GetSetting<ConstructSetting>(parameters[0].AsString(), false);
                        var number = parameters[1].AsInt();
                        // The dirty flag is optional here: a null third parameter counts as false,
                        // so callers may pass only a setting key and a count.
                        var dirty = !parameters[2].IsNull && parameters[2].AsBool();
                        // Adds one inventory construct per pass; a count of 0 or below adds
                        // nothing.
                        for (int i = 0; i < number; i++)
                        {
                            ConstructLogic.InventoryAdd(setting, dirty);
                        }
                        return true;
                    }
                case "Gain_Construct_ByGroupSetting":
                    {
                        var parameters = context.Parameters;
                        var setting = SettingCenter.GetSetting<ConstructSetSetting>(parameters[0].AsString(), false);
                        var number = parameters[1].AsInt();
                        for (int i = 0; i < number; i++)
                        {
                            // A fresh random setting is drawn from the group on each pass, so a
                            // count of 3 can give three different constructs. These are always
                            // added with dirty set to false.
                            var c_setting = setting.GetRandomSetting();
                            ConstructLogic.InventoryAdd(c_setting, false);
                        }
                        return true;
                    }
                case "Gain_Construct_ById":
                    {
                        var parameters = context.Parameters;
                        var id = parameters[0].AsGuid();
                        var dirty = parameters[1].AsBool();
                        var construct = Utility.GeneralObject.GeneralObject.Get<Construct>(id);
                        // Only the construct's Setting is used, so this adds a new inventory
                        // construct of the same kind; the construct found by id is left as it is.
                        ConstructLogic.InventoryAdd(construct.Setting, dirty);
                        return true;
                    }
                case "Gain_Equipment_BySetting":
                    {
                        var parameters = context.Parameters;
                        var setting = SettingCenter.GetSetting<EquipmentSetting>(parameters[0].AsString(), false);
                        var parameter_setting = setting;
                        var number = parameters[1].AsInt();
                        var dirty = parameters[2].AsBool();
                        // One call to GainEquipment handles the whole count, unlike the construct
                        // cases, which loop here.
                        GainEquipment(parameter_setting, number, dirty);
                        return true;
                    }
                case "Gain_Equipment_ById":
                    {
                        var parameters = context.Parameters;
                        var equipment = LogicCenter.GetEntity<Equipment>(parameters[0].AsGuid(), false);
                        // The looked-up equipment only supplies its Setting; exactly one new item
                        // of that setting is gained, not dirty.
                        GainEquipment(equipment.Setting, 1, false);
                        return true;
                    }
                case "Gain_Equipment_Random":
                    {
                        var parameters = context.Parameters;
                        var number = parameters[0].AsInt();
                        using (var list = Utility.Buffers.SpawnList<EquipmentSetting>())
                        {
                            // The list starts empty, so the inner while is skipped on the first
                            // pass; the for statement's step, Game.Equipment_CollectEnable, fills
                            // the list, and the condition is then checked again. Whenever the list
                            // runs empty while number is still above 0, the step collects again.
                            for (; 0 < number; Game.Equipment_CollectEnable(list))
                            {
                                // Example: number 3 with five collected settings draws three times
                                // through RandomTake and leaves the loop with number 0. With
                                // number 7 and five settings, five are drawn, the list is
                                // collected again, and the last two are drawn.
                                while (0 < number && 0 < list.Count)
                                {
                                    var setting = RandomHelper.RandomTake(this.Rnd, list);
                                    GainEquipment(setting, 1, false);
                                    number--;
                                }
                            }
                        }
                        return true;
                    }
                case "Gain_Equipment_Next":
                    {
                        var parameters = context.Parameters;
                        var number = parameters[0].AsInt();
                        for (int i = 0; i < number; i++)
                        {
                            // Each call gains the next equipment as decided inside EquipmentLogic;
                            // this case only repeats the call number times.
                            EquipmentLogic.GainNextEquipment();
                        }
                        return true;
                    }
                case "Core_AddImmuneTimes":
                    {
                        var parameters = context.Parameters;
                        var value = parameters[0].AsInt();
                        Core_AddImmuneTimes(value);
                        return true;
                    }
                case "TurretLotteryNumber_Add":
                    {
                        var parameters = context.Parameters;
                        var value = parameters[0].AsInt();
                        // Only a strictly positive value counts as a gain; 0 and negative values
                        // both go to TurretLotteryNumber_InternalUse, so an action of -2 is passed
                        // on as -2.
                        if (0 < value)
                        {
                            TurretLotteryNumber_Gain(value);
                        }
                        else
                        {
                            TurretLotteryNumber_InternalUse(value);
                        }
                        return true;
                    }
                case "TurretLotteryNumber_Set":
                    {
                        var parameters = context.Parameters;
                        var value = parameters[0].AsInt();
                        TurretLotteryNumber_InternalSet(value);
                        return true;
                    }
                case "TurretLotteryNumber_ExchangeLootLevel":
                    {
                        var parameters = context.Parameters;
                        // ln and ll are passed in the same order to
                        // TurretLotteryNumber_ExchangeLootLevel; the
                        // LootLevel_ExchangeTurretLotteryNumber case below reads its two arguments
                        // in the same order.
                        var ln = parameters[0].AsInt();
                        var ll = parameters[1].AsInt();
                        TurretLotteryNumber_ExchangeLootLevel(ln, ll);
                        return true;
                    }
                case "TurretLottery_AddDisableCategory":
                    {
                        var parameters = context.Parameters;
                        // Category.A is the default value given to AsEnum, and the same default
                        // appears in the matching remove case.
                        var category = parameters[0].AsEnum<Pelrero.TurretSystem.Turret.Category>(Pelrero.TurretSystem.Turret.Category.A);
                        TurretLottery.Data.AddDisableCategory(category);
                        return true;
                    }
                case "TurretLottery_RemoveDisableCategory":
                    {
                        var parameters = context.Parameters;
                        var category = parameters[0].AsEnum<Pelrero.TurretSystem.Turret.Category>(Pelrero.TurretSystem.Turret.Category.A);
                        TurretLottery.Data.RemoveDisableCategory(category);
                        return true;
                    }
                case "SupplyLevel_Add":
                    {
                        var parameters = context.Parameters;
                        var value = parameters[0].AsInt();
                        SupplyLevel_Add(value);
                        return true;
                    }
                case "SupplyLevel_Set":
                    {
                        var parameters = context.Parameters;
                        var value = parameters[0].AsInt();
                        SupplyLevel_Set(value);
                        return true;
                    }
                case "SupplyLevel_UpgradeToMax":
                    {
                        // Needs no parameters: the target level comes from SupplyLevel_GetMax and
                        // goes through the same SupplyLevel_Set path as an explicit set.
                        var value = SupplyLevel_GetMax();
                        SupplyLevel_Set(value);
                        return true;
                    }
                case "LootLevel_Add":
                    {
                        var parameters = context.Parameters;
                        var value = parameters[0].AsInt();
                        LootLevel_Add(value);
                        return true;
                    }
                case "LootLevel_Set":
                    {
                        var parameters = context.Parameters;
                        var value = parameters[0].AsInt();
                        LootLevel_Set(value);
                        return true;
                    }
                case "LootLevel_ExchangeTurretLotteryNumber":
                    {
                        var parameters = context.Parameters;
                        var ln = parameters[0].AsInt();
                        var ll = parameters[1].AsInt();
                        LootLevel_ExchangeTurretLotteryNumber(ln, ll);
                        return true;
                    }
                case "SplitInventoryConstruct":
                    {
                        // Splittable constructs are gathered into a separate list first, so that
                        // the later adds and destroys run outside the foreach over
                        // Inventory.Items.
                        using (var list = Utility.Buffers.SpawnList<Construct>())
                        {
                            foreach (var item in ConstructLogic.Inventory.Items)
                            {
                                if (item.Setting.CanSplit)
                                {
                                    list.Add(item);
                                }
                            }
                            foreach (var item in list)
                            {
                                // The split count is read once per construct. Example: a construct
                                // with SplitNumber 3 adds three constructs of
                                // GameSetting.SplitTargetSetting and is then destroyed, so the
                                // inventory gains a net two entries.
                                for (int i = 0, number = item.Setting.SplitNumber; i < number; i++)
                                {
                                    var setting = SettingCenter.GetSetting<GameSetting>();
                                    ConstructLogic.InventoryAdd(setting.SplitTargetSetting, false);
                                }
                                // The original is destroyed only after all of its pieces have been
                                // added.
                                ConstructLogic.InventoryDestroy(item);
                            }
                        }
                        return true;
                    }
                case "Level_InstantFinish":
                    {
                        var parameters = context.Parameters;
                        var isImmediate = parameters[0].AsBool();
                        // The flag is passed straight to Level_InstantFinish; what it changes is
                        // decided there.
                        Level_InstantFinish(isImmediate);
                        return true;
                    }
                case "Wave_InsertExtra":
                    {
                        var parameters = context.Parameters;
                        var insertIndex = parameters[0].AsInt();
                        var setting = SettingCenter.GetSetting<WaveSetting>(parameters[1].AsString(), false);
                        // The index and setting are passed on as read; the setting lookup uses
                        // false as its second argument, like the other lookups in this method.
                        StageBattleLogic.Wave_InsertExtraWave(insertIndex, setting);
                        return true;
                    }
                case "Wave_GainFixedReward":
                    {
                        var parameters = context.Parameters;
                        var start = parameters[0].AsInt();
                        var finish = parameters[1].AsInt();
                        // The range is inclusive at both ends: start 2, finish 4 visits waves 2, 3
                        // and 4. A start above finish visits none.
                        for (int i = start; i <= finish; i++)
                        {
                            var wave_data = StageBattleLogic.Wave_GetData(i);
                            // The per-wave isFixedRewardReceived flag makes this repeatable: a
                            // wave already paid is skipped, so overlapping ranges never pay a wave
                            // twice.
                            if (!wave_data.isFixedRewardReceived)
                            {
                                GainWaveFixedReward(wave_data.setting);
                                // The flag is set after the reward is granted, on the wave_data
                                // returned by Wave_GetData.
                                wave_data.isFixedRewardReceived = true;
                            }
                        }
                        return true;
                    }
                case "FinishWave":
                    {
                        var parameters = context.Parameters;
                        // The wave result is stored first, and only then is the FSM sent the
                        // Level_ToNextWavePrepare signal.
                        StageBattleLogic.Wave_SetCurrentWaveResult(parameters[0].AsBool());
                        FSMLogic.SendSignal("Level_ToNextWavePrepare");
                        return true;
                    }
                case "Turret_Upgrade":
                    {
                        var parameters = context.Parameters;
                        var turret = LogicCenter.GetEntity<Pelrero.TurretSystem.Turret>(parameters[0].AsGuid(), false);
                        // Upgrades the turret's construct by exactly one step through
                        // Upgrade_RawUpgrade.
                        ConstructLogic.Upgrade_RawUpgrade(turret.construct, 1);
                        return true;
                    }
                case "Turret_EquipSlot_SetNumberDirty":
                    {
                        var parameters = context.Parameters;
                        var turret = LogicCenter.GetEntity<Pelrero.TurretSystem.Turret>(parameters[0].AsGuid(), false);
                        // Only marks the turret's equip slot count as dirty; no slots are added or
                        // removed here.
                        turret.EquipSlots.SetNumberDirty();
                        return true;
                    }
                case "Equipment_RemoveSettingFromPool":
                    {
                        var parameters = context.Parameters;
                        var setting = SettingCenter.GetSetting<EquipmentSetting>(parameters[0].AsString(), false);
                        EquipmentLogic.RemoveAvaliableSetting(setting);
                        return true;
                    }
                case "Equipment_GainByEquipment":
                    {
                        var parameters = context.Parameters;
                        var source = parameters[0].AsGuid();
                        var dirty = parameters[1].AsBool();
                        var equipment = Utility.GeneralObject.GeneralObject.Get<Equipment>(source);
                        // As with Gain_Equipment_ById, only the Setting of the source equipment is
                        // used, and one new item is gained, with dirty taken from the second
                        // parameter.
                        GainEquipment(equipment.Setting, 1, dirty);
                        return true;
                    }
                case "DamageContext_ApplyDamageFactor":
                    {
                        var parameters = context.Parameters;
                        // The factor goes straight to DamageContext.ApplyDamageFactor; any current
                        // damage context is handled there.
                        DamageContext.ApplyDamageFactor(parameters[0].AsDouble());
                        return true;
                    }
                case "Shop_AddShopItem":
                    {
                        var parameters = context.Parameters;
                        var setting = SettingCenter.GetSetting<ShopItemSetting>(parameters[0].AsString(), false);
                        ShopLogic.ShopItem_Add(setting);
                        return true;
                    }
                case "Shop_ShopItemDisable":
                    {
                        var parameters = context.Parameters;
                        var key = parameters[0].AsGuid();
                        var setting = SettingCenter.GetSetting<ShopItemSetting>(parameters[1].AsString(), false);
                        // The shop item is looked up by its setting, and nothing happens when no
                        // item of that setting is in the shop.
                        var item = ShopLogic.ShopItem_GetBySetting(setting);
                        if (item != null)
                        {
                            // The Disable status is stored under the caller's Guid, so the
                            // matching cancel action must pass the same Guid to remove this entry.
                            item.StatusGroup.Add("Disable", key, GameConstants.InfinityLifetime, 1, 0, 0, 0, 0);
                        }
                        return true;
                    }
                case "Shop_ShopItemCancelDisable":
                    {
                        var parameters = context.Parameters;
                        var key = parameters[0].AsGuid();
                        var setting = SettingCenter.GetSetting<ShopItemSetting>(parameters[1].AsString(), false);
                        var item = ShopLogic.ShopItem_GetBySetting(setting);
                        if (item != null)
                        {
                            // RemoveByKey is given both the status name and the caller's Guid; a
                            // Disable entry that another caller added with a different key is not
                            // passed here.
                            item.StatusGroup.RemoveByKey("Disable", key);
                        }
                        return true;
                    }
                case "TurretLottery_AddResultByGroup":
                    {
                        var parameters = context.Parameters;
                        var setting = SettingCenter.GetSetting<ConstructSetSetting>(parameters[0].AsString(), false);
                        TurretLottery.AddResultByGroup(setting);
                        return true;
                    }
                case "TurretLottery_GainTurretByCurrentSupplyLevel":
                    {
                        var parameters = context.Parameters;
                        var number = parameters[0].AsInt();
                        using (var list = Utility.Buffers.SpawnList<ConstructSetting>())
                        {
                            // FillResult writes number lottery results into the buffer, and each
                            // result is then added to the inventory as a construct, not dirty.
                            TurretLottery.FillResult(list, number);
                            foreach (var item in list)
                            {
                                ConstructLogic.InventoryAdd(item, false);
                            }
                        }
                        return true;
                    }
                case "Craft_GainUniversalGear":
                    {
                        var parameters = context.Parameters;
                        var number = parameters[0].AsInt();
                        // A count of 0 or below is ignored instead of being passed to
                        // RecipeLogic.AddUniversalGear.
                        if (0 < number)
                        {
                            RecipeLogic.AddUniversalGear(number);
                        }
                        return true;
                    }
                case "MapObjectEffect_18":
                    {
                        var parameters = context.Parameters;
                        var spawnerId = parameters[0].AsGuid();
                        var spawner = Utility.GeneralObject.GeneralObject.Get<Construct>(spawnerId);
                        // The spawner is the construct whose Id is read from the first parameter;
                        // MapObjectEffect_18 below spawns the special monster for it.
                        MapObjectEffect_18(spawner);
                        return true;
                    }
                case "MapObjectEffect_19":
                    {
                        var parameters = context.Parameters;
                        var spawnerId = parameters[0].AsGuid();
                        var spawner = Utility.GeneralObject.GeneralObject.Get<Construct>(spawnerId);
                        MapObjectEffect_19(spawner);
                        return true;
                    }
                case "Monster_DestroyBySourceId":
                    {
                        var parameters = context.Parameters;
                        var sourceId = parameters[0].AsGuid();
                        // The foreach runs over a list spawned from MonsterLogic.Monsters, not
                        // over Monsters itself, while despawning.
                        using (var list = Utility.Buffers.SpawnList(MonsterLogic.Monsters))
                        {
                            foreach (var item in list)
                            {
                                // Matches the SourceId that MapObjectEffect_18 and
                                // MapObjectEffect_19 set to the spawner's Id, so this clears every
                                // monster one spawner produced.
                                if (item.SourceId == sourceId)
                                {
                                    MonsterLogic.DespawnMonster(item);
                                }
                            }
                        }
                        return true;
                    }
                case "Achievement_AddUnlockOnWaveSuccess":
                    {
                        var parameters = context.Parameters;
                        var setting = SettingCenter.GetSetting<AchievementSetting>(parameters[0].AsString(), false);
                        // Passes the achievement setting to Achievement_Wave_AddUnlockOnSuccess;
                        // the unlock is tied to wave success there, not granted here.
                        Achievement_Wave_AddUnlockOnSuccess(setting);
                        return true;
                    }
                case "Special_LevelEffect_Tall":
                    {
                        var parameters = context.Parameters;
                        var statusKey = parameters[0].AsString();
                        var statusKey2 = parameters[1].AsString();
                        // tall stays null and max stays 0 until a living monster with HP_Max above
                        // 0 is found.
                        Monster tall = null; double max = 0;
                        foreach (var monster in MonsterLogic.Monsters)
                        {
                            if (monster.IsDead) { continue; }
                            var max0 = monster.HP_Max;
                            // The comparison is strict, so on a tie the first monster found keeps
                            // the place. Example: living monsters with HP_Max 100, 250 and 250
                            // make the first 250 monster tall.
                            if (max < max0) { max = max0; tall = monster; }
                        }
                        foreach (var monster in MonsterLogic.Monsters)
                        {
                            if (monster.IsDead) { continue; }
                            // Ordinary monsters other than the tallest get statusKey2. The
                            // tallest, and every living monster that is not Ordinary, get
                            // statusKey. Both are keyed by the invoking entity's Id.
                            if (monster != tall && monster.Setting.Type == MonsterTypes.Ordinary) { monster.StatusGroup.Add(statusKey2, context.InvokerEntity.Id, GameConstants.InfinityLifetime, 1, 0, 0, 0, 0); }
                            else { monster.StatusGroup.Add(statusKey, context.InvokerEntity.Id, GameConstants.InfinityLifetime, 1, 0, 0, 0, 0); }
                        }
                        return true;
                    }
                case "UI_Hint_SetMain":
                    {
                        var parameters = context.Parameters;
                        var txt = parameters[0].AsString();
                        // Replaces the main guide tip on the battle view, whereas UI_Hint_Add
                        // below goes through Guide_AddUniqueTips.
                        UICenter.View_Battle_Main.Guide_SetMainTip(txt);
                        return true;
                    }
                case "UI_Hint_Add":
                    {
                        var parameters = context.Parameters;
                        var txt = parameters[0].AsString();
                        UICenter.View_Battle_Main.Guide_AddUniqueTips(txt);
                        return true;
                    }
                case "EquipmentSetting_PermanentLayer_Add":
                    {
                        var parameters = context.Parameters;
                        var key = parameters[0].AsString();
                        var layer = parameters[1].AsDouble();
                        // The storage key is built from the equipment key plus "PermanentLayer",
                        // and the value is kept in Game.Data.
                        var GS_key = EquipmentSetting.GetGameStorageKey(key, "PermanentLayer");
                        // A missing entry reads as Data.Zero, so the first add starts from zero.
                        // Example: stored 2, layer 1.5 gives 3.5; no stored value, layer 1.5 gives
                        // 1.5.
                        var V = Game.Data.Storage_GetOrDefault(GS_key, Utility.DataStruct.Data.Zero).AsDouble();
                        Game.Data.Storage_AddOrSet(GS_key, V + layer);
                        return true;
                    }
                case "TurretMod_MoveToRandomBaseTurret":
                    {
                        var parameters = context.Parameters;
                        var mod = Utility.GeneralObject.GeneralObject.Get<Pelrero.TurretSystem.TurretMod>(parameters[0].AsGuid());
                        // The mod is taken off its current turret before a new owner is chosen, so
                        // it is never attached to two turrets at once.
                        mod.turret.Mod_Remove(mod);
                        using (var list = Utility.Buffers.SpawnList<Construct>())
                        {
                            // Only owned turret constructs whose TurretSetting is a base turret
                            // are candidates.
                            ConstructLogic.CollectOwnTurretConstruct(list, p => p.Setting.TurretSetting.IsBaseTurret());
                            if (0 < list.Count)
                            {
                                // One candidate is chosen through the battle's Rnd, and the mod is
                                // attached to that construct's Turret.
                                var randomItem = this.Rnd.GetItem(list);
                                randomItem.Turret.Mod_Add(mod);
                            }
                            else
                            {
                                // With no base turret to receive it, the detached mod is returned
                                // to its pool.
                                SimplePools.Despawn(mod);
                            }
                        }
                        return true;
                    }
                    case "MapPlaceConstructEverywhere":
                    {
                        var parameters = context.Parameters;
                        var setting = SettingCenter.GetSetting<ConstructSetting>(parameters[0].AsString(), false);
                        // An unknown setting key is ignored.
                        if (setting != null)
                        {
                            // The construct is built from the map terrain's BuildSurface and then
                            // placed with all three flags set to false.
                            var construct = ConstructLogic.Map.Terrain.BuildSurface(setting);
                            ConstructLogic.PlaceConstruct(construct, false, false, false);
                        }
                        return true;
                    }
                case "Construct_RemoveTurretInInventory":
                    {
                        var parameters = context.Parameters;
                        var quality = parameters[0].AsInt();
                        var level = parameters[1].AsInt();
                        var includeBanned = parameters[2].AsBool();
                        var randomSelect = parameters[3].AsBool();
                        // The count has a lower bound of 0, so a negative count removes nothing.
                        var count = NumberEX.Clamp(parameters[4].AsInt(), 0, null);
                        using (var list = Utility.Buffers.SpawnList(ConstructLogic.GetConstructs_Turret(ConstructStates.Inventory, quality, level, includeBanned, randomSelect)))
                        {
                            // At most count turrets are removed, taken from the front of the list.
                            // Example: count 5 with three matching turrets destroys three; count 2
                            // with three destroys the first two. With randomSelect set, which ones
                            // come first is decided by GetConstructs_Turret.
                            for (int i = 0, end = Math.Min(count, list.Count); i < end; i++)
                            {
                                ConstructLogic.InventoryDestroy(list[i]);
                            }
                            // The buffer is cleared before it is disposed at the end of the using
                            // block.
                            list.Clear();
                        }
                        return true;
                    }
                case "FogField_Create":
                    {
                        var parameters = context.Parameters;
                        var m_id = parameters[0].AsGuid();
                        var m = Utility.GeneralObject.GeneralObject.Get<Monster>(m_id);
                        var effectBase = parameters[1].AsInt();
                        // Circle and None are the AsEnum default values for the range type and
                        // floor type parameters.
                        var effectRangeType = parameters[2].AsEnum(Pelrero.TurretSystem.Turret.AttackRangeTypes.Circle);
                        var effectFloorType = parameters[3].AsEnum(Pelrero.TurretSystem.Turret.AttackFloorTypes.None);
                        // The fog field takes the monster as its source and is placed at the
                        // monster's current coordinate with size CubicGridCoord.One and a default
                        // Rotation4.
                        StageBattleLogic.FogField_Create(m, m.GetCoord(), CubicGridCoord.One, new Rotation4(), effectRangeType, 0, effectBase, effectFloorType);
                        return true;
                    }
                case "FogField_UpdateOrigin":
                    {
                        var parameters = context.Parameters;
                        var m_id = parameters[0].AsGuid();
                        var m = Utility.GeneralObject.GeneralObject.Get<Monster>(m_id);
                        // Moves the field owned by this monster to its current coordinate; calling
                        // this as the monster moves keeps the fog on it.
                        StageBattleLogic.FogField_SetOriginBySource(m, m.GetCoord());
                        return true;
                    }
                case "FogField_Destroy":
                    {
                        var parameters = context.Parameters;
                        var m_id = parameters[0].AsGuid();
                        var m = Utility.GeneralObject.GeneralObject.Get<Monster>(m_id);
                        // The field is found and destroyed by its source monster, the same monster
                        // passed when it was created.
                        StageBattleLogic.FogField_DestroyBySource(m);
                        return true;
                    }
                case "Special_CP_AddEffect":
                    {
                        var parameters = context.Parameters;
                        var target = Utility.GeneralObject.GeneralObject.Get<Construct>(parameters[0].AsGuid());
                        var settingKey = parameters[1].AsString();
                        var targetTurret = target.Turret;
                        // A construct without a Turret is skipped, so this action is harmless on
                        // other constructs.
                        if (targetTurret != null)
                        {
                            // The status source is context.CurrentEntity, whereas the Tall effect
                            // uses context.InvokerEntity.
                            targetTurret.StatusGroup.Add(settingKey, context.CurrentEntity.Id, GameConstants.InfinityLifetime, 1, 0, 0, 0, 0);
                        }
                        return true;
                    }
                case "Special_CP_RemoveEffect":
                    {
                        var parameters = context.Parameters;
                        var target = Utility.GeneralObject.GeneralObject.Get<Construct>(parameters[0].AsGuid());
                        var settingKey = parameters[1].AsString();
                        var targetTurret = target.Turret;
                        if (targetTurret != null)
                        {
                            // RemoveFirst takes off only one status with this key, so an effect
                            // added twice needs two remove actions.
                            targetTurret.StatusGroup.RemoveFirst(v => v.Setting.Key == settingKey);
                        }
                        return true;
                    }
                case "Special_CP_LuminousCrystal_UpdateEffect":
                    {
                        var parameters = context.Parameters;
                        var construct = Utility.GeneralObject.GeneralObject.Get<Construct>(parameters[0].AsGuid());
                        var settingKey = parameters[1].AsString();
                        // The status lives on the Battle's own StatusGroup, keyed by the
                        // construct's Id, with its layer count equal to the construct's
                        // EffectLayer. Example: EffectLayer 3 adds the status with 3 layers.
                        if (0 < construct.EffectLayer)
                        {
                            this.StatusGroup.Add(settingKey, construct.Id, GameConstants.InfinityLifetime, construct.EffectLayer, 0, 0, 0, 0);
                        }
                        else
                        {
                            // When EffectLayer is 0 or below, RemoveIf drops every status with
                            // this setting key from the Battle, not only the one keyed by this
                            // construct.
                            StatusGroup.RemoveIf(v => v.Setting.Key == settingKey);
                        }
                        return true;
                    }
                default:
                    break;
            }
            // Keys not handled above are passed to the base class, which decides the return value.
            return base.OnAction(context);
        }
        protected override bool OnEvent(OnEventContext context)
        {
            switch (context.LocalKey)
            {
                case "Monster_OnDeath":
                    {
                        // Any nonzero reward is paid, including a negative one; only a reward of
                        // exactly 0 skips the money change.
                        var price = this.Money_MonsterKillReward;
                        if (price != 0)
                        {
                            // Kill rewards go through the same factor path as the Money_Add
                            // action.
                            Money_AddWithFactor(price);
                        }
                        return true;
                    }
                default:
                    break;
            }
            return base.OnEvent(context);
        }
        private void MapObjectEffect_18(Construct spawner)
        {
            // The effect value 1 is passed to GenerateSpecialMonster; MapObjectEffect_19 passes 2
            // instead.
            double effect = 1;
            // The monster setting is chosen by the current wave's path type: Standard picks the
            // ground setting and Fly the flying setting.
            var pt = StageBattleLogic.Wave_GetCurrentSetting().GetPathType();
            MonsterSetting setting;
            switch (pt)
            {
                case PathTypes.Standard:
                    setting = GameConfigSingletonSetting.Inst.MonsterSetting_GoldSpawner_Ground;
                    break;
                case PathTypes.Fly:
                    setting = GameConfigSingletonSetting.Inst.MonsterSetting_GoldSpawner_Flying;
                    break;
                default:
                    // Any other path type throws, so this effect is only valid in waves with a
                    // Standard or Fly path.
                    throw new Exception("unexpected value.");
            }
            var result = MonsterLogic.GenerateSpecialMonster(spawner, setting, effect);
            // A null result means no monster was generated, and the tagging, buff and event below
            // are all skipped.
            if (result == null) { return; }
            // Setting SourceId to the spawner's Id lets Monster_DestroyBySourceId later despawn
            // every monster from this spawner.
            result.SourceId = spawner.Id;
            result.StatusGroup.Add("MapObject_18_Buff", spawner.Id, GameConstants.InfinityLifetime, 1, 0, 0, 0, 0);
            // The OnSpawnMonster local event carries the new monster's Id as its parameter.
            var e = LocalEvent("OnSpawnMonster");
            e = e.SetParams(result.Id);
            e.Execute();
        }
        private void MapObjectEffect_19(Construct spawner)
        {
            // Same steps as MapObjectEffect_18, with effect 2, the diamond spawner settings and
            // the MapObject_19_Buff status.
            double effect = 2;
            var pt = StageBattleLogic.Wave_GetCurrentSetting().GetPathType();
            MonsterSetting setting;
            switch (pt)
            {
                case PathTypes.Standard:
                    setting = GameConfigSingletonSetting.Inst.MonsterSetting_DiamondSpawner_Ground;
                    break;
                case PathTypes.Fly:
                    setting = GameConfigSingletonSetting.Inst.MonsterSetting_DiamondSpawner_Flying;
                    break;
                default:
                    // As in MapObjectEffect_18, a path type other than Standard or Fly throws.
                    throw new Exception("unexpected value.");
            }
            var result = MonsterLogic.GenerateSpecialMonster(spawner, setting, effect);
            if (result == null) { return; }
            // Tagged with the spawner's Id so Monster_DestroyBySourceId can find it.
            result.SourceId = spawner.Id;
            result.StatusGroup.Add("MapObject_19_Buff", spawner.Id, GameConstants.InfinityLifetime, 1, 0, 0, 0, 0);
            var e = LocalEvent("OnSpawnMonster");
            e = e.SetParams(result.Id);
            e.Execute();
        }
        /// <summary>
        /// Reads and writes Data.lootLevelCurrent directly, so setting it skips whatever
        /// LootLevel_Set does.
        /// </summary>
        public int LootLevelCurrent
        {
            get => Data.lootLevelCurrent;
            set => Data.lootLevelCurrent = value;
        }
        /// <summary>
        /// Reads and writes Data.lootLevelGainBase directly, with no checks on the value.
        /// </summary>
        public int LootLevelGainBase
        {
            get => Data.lootLevelGainBase;
            set => Data.lootLevelGainBase = value;
        }
    }
}
