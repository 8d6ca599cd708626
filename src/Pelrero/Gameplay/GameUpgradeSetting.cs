/*
 * Pairs an authored settings asset with its runtime setting. GameUpgradeSettingObject holds the
 * serialized fields. GameUpgradeSetting exposes them, builds the stats, effector and
 * unlock-condition sub-settings in OnInit, and registers stats and effector as components during
 * component collection. It also reads the localized name, description lines and max-level text
 * from the "Upgrade" table under its own key.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using Utility;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Effector;
using Utility.GameSystem.LocalizationSystem;
using Utility.SettingSystem;
using Pelrero.AchievementSystem;

namespace Pelrero.Gameplay
{
    public class GameUpgradeSettingObject : SettingScriptableObject<GameUpgradeSetting>
    {
        /// <summary>
        /// These nested setting objects are turned into runtime settings in OnInit.
        /// </summary>
        public LogicPropertyDataTableSettingObject stats = new();
        public LogicEffectorSettingObject effector = new();

        public Texture2D icon;
        public string desc;
        public bool canLottery;
        public int lockTime;
        /// <summary>
        /// Converted into a read-only collection in OnInit; GameUpgrade.IsUnlocked passes it to the
        /// unlock-condition check.
        /// </summary>
        public List<UnlockConditionSubSettingObject> unlockConditions = new List<UnlockConditionSubSettingObject>();
        public UnlockSources unlockSource;
        public AchievementSettingObject unlockAchievement;

        /// <summary>
        /// The InspectorName attributes set the labels shown for each value in the Unity inspector.
        /// </summary>
        public enum UnlockSources
        {
            [InspectorName("成就")]
            Achievement,
            [InspectorName("抽奖")]
            Lottery,
        }
    }


    public class GameUpgradeSetting : LogicSetting<GameUpgradeSettingObject>
    {
        /// <summary>
        /// Stays null until OnInit runs, so OnInit must happen before OnCollectComponents adds it.
        /// </summary>
        public LogicPropertyDataTableSetting Stats { get; private set; }

        public LogicEffectorSetting Effector { get; private set; }

        public Texture2D Icon => SettingObject.icon;
        public string Desc => SettingObject.desc;
        /// <summary>
        /// Combined with IsUnlocked and the level cap in GameUpgrade.CanLottery.
        /// </summary>
        public bool CanLottery => SettingObject.canLottery;
        /// <summary>
        /// Exposed by GameUpgrade as MaxLockTime.
        /// </summary>
        public int LockTime => SettingObject.lockTime;
        public ReadOnlyCollection<UnlockConditionSubSetting> UnlockConditions { get; private set; }
        public GameUpgradeSettingObject.UnlockSources UnlockSource => SettingObject.unlockSource;
        public AchievementSettingObject UnlockAchievementSetting => SettingObject.unlockAchievement;



        #region 继承

        protected override void OnInit()
        {
            Stats = SettingObject.stats.GetSetting();
            Effector = SettingObject.effector.GetSetting();
            UnlockConditions = SettingUtility.TakeSettings(SettingObject.unlockConditions).ToReadOnly();
        }

        #endregion


        #region Logic



        protected override void OnCollectComponents(OnCollectComponentContext context)
        {
            base.OnCollectComponents(context);

            // Adds the stats and effector settings built in OnInit to the component context.
            context.Add(Stats);
            context.Add(Effector);
        }

        #endregion




        #region 查询

        public string GetLocalName()
        {
            return LocalizationCenter.GetText("Upgrade", Key, "Name");
        }

        /// <summary>
        /// Always returns seven entries, Description_0 through Description_6, however many the
        /// table actually defines.
        /// </summary>
        public List<string> GetLocalDesc()
        {
            List<string> list = new List<string>();
            list.Add(LocalizationCenter.GetText("Upgrade", Key, "Description_0"));
            list.Add(LocalizationCenter.GetText("Upgrade", Key, "Description_1"));
            list.Add(LocalizationCenter.GetText("Upgrade", Key, "Description_2"));
            list.Add(LocalizationCenter.GetText("Upgrade", Key, "Description_3"));
            list.Add(LocalizationCenter.GetText("Upgrade", Key, "Description_4"));
            list.Add(LocalizationCenter.GetText("Upgrade", Key, "Description_5"));
            list.Add(LocalizationCenter.GetText("Upgrade", Key, "Description_6"));
            return list;
        }

        public string GetLocalMaxLevel()
        {
            return LocalizationCenter.GetText("Upgrade", Key, "MaxLevel");
        }

        #endregion
    }
}
