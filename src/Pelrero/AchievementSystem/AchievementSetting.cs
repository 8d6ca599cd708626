/*
 * Defines an achievement's configuration: its icon, guide behaviour, visibility rule, progress
 * display and reward items. The setting wraps the serialized object and builds its reward settings
 * once in OnInit. It also answers visibility and localized-text queries. Keys gives the string
 * keys that code uses to name specific achievements.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Utility;
using Utility.GameSystem.LocalizationSystem;
using Utility.GameSystem.UnlockSystem;
using Utility.GameSystem.UnlockSystem.Logic;
using Utility.SettingSystem;

namespace Pelrero.AchievementSystem
{
    public class AchievementSettingObject : LogicUnlockableSettingObject<AchievementSetting>
    {
        public UnityEngine.Texture2D icon;
        /// <summary>
        /// Checked by AchievementCollection.Unlock; when false, the achievement cannot unlock while
        /// the game is in its guide.
        /// </summary>
        public bool unlockInGuide;
        public AchievementShowTypes showType;
        /// <summary>
        /// Consulted only when showType is Preconditions, in which case IsReveal shows this
        /// achievement once the referenced achievement is unlocked.
        /// </summary>
        public AchievementSettingObject precondition;
        public bool showProgress = false;
        public int nextRewardId = 1;
        /// <summary>
        /// Turned into reward settings in OnInit, and each entry's rewardId becomes part of its
        /// claim key.
        /// </summary>
        public List<AchievementRewardSettingObject> rewardSettingObjects = new List<AchievementRewardSettingObject>();
    }

    public class AchievementSetting : LogicUnlockableLogicSetting<AchievementSettingObject>
    {
        /// <summary>
        /// The key strings are not contiguous. AchievementCollection.OnUnlock checks 26 through 33
        /// and 60 directly as the set that leads to CleanWorld, "34".
        /// </summary>
        public static class Keys
        {
            public const string GoodStart = "13";
            public const string TheRich = "14";
            public const string AllAreWelcome = "15";
            public const string Sprint = "16";
            public const string HalfMarathon = "17";
            public const string FullMarathon = "18";
            public const string Firecracker = "19";
            public const string Bomb = "20";
            public const string AtomicBomb = "21";
            public const string HeavilyArmed = "22";
            public const string CompletelyCorroded = "23";
            public const string TenPulls = "24";
            public const string TwentyPulls = "25";
            public const string BossSlime = "26";
            public const string BossMasochism = "27";
            public const string BossCrazyRacer = "28";
            public const string BossEternalBall = "29";
            public const string BossCrazyAI = "30";
            public const string BossCreator = "31";
            public const string BossOctopusBuilder = "32";
            public const string BossSuperHero = "33";
            public const string CleanWorld = "34";
            public const string Countless = "35";
            public const string Innumerable = "36";
            public const string MountainsOfCoin = "37";
            public const string Inexhaustible = "38";
            public const string BetterToBuyALottery = "39";
            public const string ItIsNotTrue = "42";
            public const string ItIsImpossible = "43";
            public const string YouAreOutOfLine = "44";
            public const string NewAttempt = "45";
            public const string Combination = "46";
            public const string ExtremelyCrazy = "47";
            public const string JourneyToAnotherWorld = "48";
            public const string LotteryTime = "49";
            public const string CarryAllBeforeOne = "50";
            public const string Invincible = "51";
            public const string Shell = "52";
            public const string CopperCoin = "53";
            public const string SliverIngot = "54";
            public const string GoldIngot = "55";
            public const string Check = "56";
            public const string WealthCode = "57";
            public const string BossMechanicalSnake = "60";
            public const string Lonely = "61";
            public const string Suffering = "62";
            public const string CrazySuffering = "63";
            public const string EndlessSuffering = "64";
            public const string Decuplets = "65";
            public const string Magnus = "66";
            public const string MagnusInNightmare = "67";
            public const string Bog = "68";
            public const string Miser = "69";
            public const string StandHighAndSeeFar = "70";
            public const string ItsAcidNotPoison = "71";
            public const string AcidOfAcidLiquid = "72";
        }

        public UnityEngine.Texture2D Icon => SettingObject.icon;
        public bool UnlockInGuide => SettingObject.unlockInGuide;
        public AchievementShowTypes ShowType => SettingObject.showType;
        public AchievementSettingObject Precondition => SettingObject.precondition;

        /// <summary>
        /// Shows progress only when it is requested and the achievement unlocks from data; every
        /// other unlock type returns false.
        /// </summary>
        public bool ShowProgress =>
            SettingObject.showProgress && SettingObject.unlockType == UnlockableSetting.UnlockTypes.Data;


        public ReadOnlyCollection<AchievementRewardSetting> RewardSettings { get; private set; }

        protected override void OnInit()
        {
            base.OnInit();
            // Built once during initialization, so RewardSettings is null until OnInit has run.
            RewardSettings =  SettingUtility.TakeSettings<AchievementRewardSetting>(SettingObject.rewardSettingObjects).ToReadOnly();
        }

        /// <summary>
        /// Maps the show type to visibility. AlwaysShow gives true and AlwaysHide gives false.
        /// Preconditions depends on whether the precondition achievement is unlocked, and any other
        /// value gives false.
        /// </summary>
        public bool IsReveal()
        {
            if (ShowType == AchievementShowTypes.AlwaysShow)
            {
                return true;
            }

            if (ShowType == AchievementShowTypes.AlwaysHide)
            {
                return false;
            }

            if (ShowType == AchievementShowTypes.Preconditions)
            {
                if (Main.Game.Achievements.IsUnlocked(Precondition.Key))
                {
                    return true;
                }
                return false;
            }

            return false;
        }

        public string GetLocalName()
        {
            // Both texts are looked up in the Achievement table by this setting's key, with Name
            // or Description as the field.
            return LocalizationCenter.GetText("Achievement", Key, "Name");
        }

        public string GetLocalDescription()
        {
            return LocalizationCenter.GetText("Achievement", Key, "Description");
        }
    }
}
