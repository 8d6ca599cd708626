/*
 * EquipmentSettingObject is the authored asset for one equipment item, and EquipmentSetting
 * exposes its fields as read-only properties. In OnInit, EquipmentSetting builds Stats and
 * Effector from the nested setting objects. OnCollectComponents then registers them, so OnInit has
 * to run before collection or null components are added. The localization helpers read up to eight
 * effect slots, Effect0 through Effect7, from the "Equipment" table under the setting's Key. They
 * return them in three shapes: typed tuples, one joined string, or a pooled list.
 */
using System;
using System.Linq;
using UnityEngine;
using Utility;
using static Utility.Buffers;
using Utility.GameSystem.LocalizationSystem;
using Utility.GameSystem.LogicFramework.Effector;
using Utility.GameSystem.LogicFramework;
using Utility.SettingSystem;
using Pelrero.TurretSystem;
using Component = Utility.GameSystem.LogicFramework.Component;

namespace Pelrero.EquipmentSystem
{
    public class EquipmentSettingObject : SettingScriptableObject<EquipmentSetting>
    {
        public string groupKey;
        /// <summary>
        /// Initialized inline so a freshly created asset already has a nested object for OnInit to
        /// call GetSetting on.
        /// </summary>
        public LogicPropertyDataTableSettingObject stats = new LogicPropertyDataTableSettingObject();
        public LogicEffectorSettingObject effector = new LogicEffectorSettingObject();
        public Texture2D icon;
        public bool hasLifetime;
        public int defaultLifetime;
        public bool disableRemove;

        public int itemLevel;

        /// <summary>
        /// Defaults to 1 rather than 0 for new assets.
        /// </summary>
        public float lotteryWeight = 1;
        /// <summary>
        /// 描述
        /// </summary>
        public string description;
        public bool autoMerge;
        public bool canEquip;
        public bool canUse;
        public int useTime;
        public EquipmentSetting.TargetNumberTypes targetNumberType;
        public int targetNumber;
        public EquipmentSetting.TargetTypes targetType;
        public int effectRange_Min;
        public int effectRange_Max;

        public Turret.AttackRangeTypes effectRange_RangeType;
        public Turret.AttackFloorTypes effectRange_FloorType;

        public int stageId;
        public bool isDefaultUnlock;
    }

    public class EquipmentSetting : LogicSetting<EquipmentSettingObject>
    {
        public class GameStoragePropertyKeys
        {
            public const string PermanentLayer = "PermanentLayer";
        }

        public string GroupKey => SettingObject.groupKey;
        /// <summary>
        /// Stays null until OnInit runs; only the setter here assigns it.
        /// </summary>
        public LogicPropertyDataTableSetting Stats { get; private set; }
        public LogicEffectorSetting Effector { get; private set; }
        public Texture2D Icon => SettingObject.icon;
        public bool HasLifetime => SettingObject.hasLifetime;
        public int DefaultLifetime => SettingObject.defaultLifetime;
        public bool DisableRemove => SettingObject.disableRemove;

        public int ItemLevel => SettingObject.itemLevel;
        public float LotteryWeight => SettingObject.lotteryWeight;

        public string Description => SettingObject.description;
        public bool AutoMerge => SettingObject.autoMerge;

        public bool CanEquip => SettingObject.canEquip;
        public bool CanUse => SettingObject.canUse;
        public int UseTime => SettingObject.useTime;
        public TargetNumberTypes TargetNumberType => SettingObject.targetNumberType;
        public int TargetNumber => SettingObject.targetNumber;
        public TargetTypes TargetType => SettingObject.targetType;

        public int EffectRange_Min => SettingObject.effectRange_Min;
        public int EffectRange_Max => SettingObject.effectRange_Max;
        public Turret.AttackRangeTypes EffectRange_RangeType => SettingObject.effectRange_RangeType;
        public Turret.AttackFloorTypes EffectRange_FloorType => SettingObject.effectRange_FloorType;

        public int StageId => SettingObject.stageId;
        public bool IsDefaultUnlock => SettingObject.isDefaultUnlock;

        protected override void OnInit()
        {
            // Both sub-settings come from the nested objects, so they reflect the asset contents
            // at init time.
            Stats = SettingObject.stats.GetSetting(true);
            Effector = SettingObject.effector.GetSetting(true);
        }

        protected override void OnCollectComponents(OnCollectComponentContext context)
        {
            // The base components are collected first, and Stats and Effector are appended after
            // them. nameof keeps the registered names in step with the property names.
            base.OnCollectComponents(context);

            context.Add(Stats, nameof(Stats));
            context.Add(Effector, nameof(Effector));
        }

        public static string GetGameStorageKey(string settingKey,string propertyKey)
        {
            // Plain concatenation with ':' separators. For example, ("Gun",
            // GameStoragePropertyKeys.PermanentLayer) gives "EquipmentSetting:Gun:PermanentLayer".
            return "EquipmentSetting:" + settingKey + ":" + propertyKey;
        }
        public string GetLocalName()
        {
            return LocalizationCenter.GetText("Equipment", Key, "Name");
        }

        /// <summary>
        /// Lazy iterator: nothing is read from LocalizationCenter until it is enumerated, and slots
        /// come out in order 0 to 7. A slot is skipped when its text is blank. With isStatic true,
        /// a slot is also skipped when its text contains '{'. So an Effect1 text of "Deals {0}
        /// damage" is dropped for isStatic true and yielded for false.
        /// </summary>
        public System.Collections.Generic.IEnumerable<(DescriptionTypes type, string)> GetLocalDescriptions(bool isStatic = false)
        {
            if (TryGetLocalDescription("Effect0Type", "Effect0", out (DescriptionTypes type, string text) d0))
            {
                if (!d0.text.Contains("{") || !isStatic)
                    yield return d0;
            }
            if (TryGetLocalDescription("Effect1Type", "Effect1", out (DescriptionTypes type, string text) d1))
            {
                if (!d1.text.Contains("{") || !isStatic)
                    yield return d1;
            }
            if (TryGetLocalDescription("Effect2Type", "Effect2", out (DescriptionTypes type, string text) d2))
            {
                if (!d2.text.Contains("{") || !isStatic)
                    yield return d2;
            }
            if (TryGetLocalDescription("Effect3Type", "Effect3", out (DescriptionTypes type, string text) d3))
            {
                if (!d3.text.Contains("{") || !isStatic)
                    yield return d3;
            }
            if (TryGetLocalDescription("Effect4Type", "Effect4", out (DescriptionTypes type, string text) d4))
            {
                if (!d4.text.Contains("{") || !isStatic)
                    yield return d4;
            }
            if (TryGetLocalDescription("Effect5Type", "Effect5", out (DescriptionTypes type, string text) d5))
            {
                if (!d5.text.Contains("{") || !isStatic)
                    yield return d5;
            }
            if (TryGetLocalDescription("Effect6Type", "Effect6", out (DescriptionTypes type, string text) d6))
            {
                if (!d6.text.Contains("{") || !isStatic)
                    yield return d6;
            }
            if (TryGetLocalDescription("Effect7Type", "Effect7", out (DescriptionTypes type, string text) d7))
            {
                if (!d7.text.Contains("{") || !isStatic)
                    yield return d7;
            }
        }
        /// <summary>
        /// Looks up both the type entry and the text entry, but only the text decides success.
        /// Whitespace-only or missing text returns false with a default tuple. When text exists,
        /// the type string is parsed with Enum.TryParse; an unparsable type such as "foo" falls
        /// back to DescriptionTypes.Interpretive, so a slot with text always succeeds.
        /// </summary>
        private bool TryGetLocalDescription(string typeName,string featureName, out (DescriptionTypes type, string text) result)
        {
            string type = LocalizationCenter.GetText("Equipment", Key, typeName);
            string text = LocalizationCenter.GetText("Equipment", Key, featureName);
            if (!text.IsNullOrWhiteSpace())
            {
                if (Enum.TryParse<DescriptionTypes>(type, out var de))
                    result = (de, text);
                else
                    result = (DescriptionTypes.Interpretive, text);
                return true;
            }
            result = default;
            return false;
        }
        public string GetLocalDescription()
        {
            // All eight slots are joined without filtering, so empty slots still add a "\n"
            // separator and can leave blank lines.
            string text = string.Join("\n",
                LocalizationCenter.GetText("Equipment", Key, "Effect0"),
                LocalizationCenter.GetText("Equipment", Key, "Effect1"),
                LocalizationCenter.GetText("Equipment", Key, "Effect2"),
                LocalizationCenter.GetText("Equipment", Key, "Effect3"),
                LocalizationCenter.GetText("Equipment", Key, "Effect4"),
                LocalizationCenter.GetText("Equipment", Key, "Effect5"),
                LocalizationCenter.GetText("Equipment", Key, "Effect6"),
                LocalizationCenter.GetText("Equipment", Key, "Effect7"));
            return text;
        }
        public string GetLocalTsukkomi()
        {
            // Reads the "Description" entry, which is separate from the Effect0 to Effect7 slots
            // used by the other helpers.
            return LocalizationCenter.GetText("Equipment", Key, "Description");
        }
        public List<string> GetLocalDescriptionList(bool template = false)
        {
            // The list comes from the Buffers pool via SpawnList rather than new.
            List<string> list = SpawnList<string>(null);
            void AddDescription(string text)
            {
                // Checks IsNullOrEmpty, not whitespace, so unlike GetLocalDescriptions a
                // whitespace-only slot is kept.
                if (!text.IsNullOrEmpty())
                {
                    // When template is true, text containing '{' is left out; when false, every
                    // non-empty slot is added.
                    if (text.Contains("{") && template)
                        return;
                    list.Add(text);
                }

            }
            AddDescription(LocalizationCenter.GetText("Equipment", Key, "Effect0"));
            AddDescription(LocalizationCenter.GetText("Equipment", Key, "Effect1"));
            AddDescription(LocalizationCenter.GetText("Equipment", Key, "Effect2"));
            AddDescription(LocalizationCenter.GetText("Equipment", Key, "Effect3"));
            AddDescription(LocalizationCenter.GetText("Equipment", Key, "Effect4"));
            AddDescription(LocalizationCenter.GetText("Equipment", Key, "Effect5"));
            AddDescription(LocalizationCenter.GetText("Equipment", Key, "Effect6"));
            AddDescription(LocalizationCenter.GetText("Equipment", Key, "Effect7"));
            return list;
        }

        /// <summary>
        /// InspectorName sets the label Unity's inspector shows for each value in the enum
        /// dropdown.
        /// </summary>
        public enum TargetNumberTypes
        {
            [InspectorName("指定数量")]
            Specific,
            [InspectorName("所有")]
            All,
        }
        public enum TargetTypes
        {
            /// <summary>
            /// As the first member, None is the default value, so a new asset's targetType starts
            /// as None.
            /// </summary>
            [InspectorName("无")]
            None,
            /// <summary>
            /// 指定一定范围内场上的炮塔
            /// </summary>
            [InspectorName("场上炮塔")]
            GridTurret,
            [InspectorName("仓库炮塔")]
            InventoryTurret,
            [InspectorName("所有炮塔")]
            AllTurret,
            [InspectorName("仓库装备")]
            InventoryEquipment
        }
    }
}
