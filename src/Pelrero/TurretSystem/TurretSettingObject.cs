/*
 * Defines a serializable turret settings record and the runtime setting built from it.
 * TurretSetting exposes the record's fields as read-only properties, builds stats and effector
 * settings from nested records on init, and registers them as named components. It also classifies
 * turrets by category and level and builds localized text from the Turret table, under a key made
 * from the category and level.
 */
using global::Utility;
using global::Utility.SettingSystem;
using global::Utility.GameSystem.LogicFramework;
using global::Utility.GameSystem.LogicFramework.Effector;

namespace Pelrero.TurretSystem {
    [System.Serializable]
    public class TurretSettingObject : SettingObject<TurretSetting> {
        public Turret.Category category;
        public int level;

        public int supplyLevel;

        public bool disableHud;
        public bool isTurretTelescope;
        public bool isAcidTurret;
        public bool isMaxLevel;

        /// <summary>
        /// These nested records are turned into runtime settings by TurretSetting.OnInit, and they
        /// start non-null here.
        /// </summary>
        public LogicPropertyDataTableSettingObject stats = new();

        public LogicEffectorSettingObject effector = new();

        public bool lookAtTarget = true;

        public float rotateSpeed = 10;

        public bool canAttack = true;
    }

    public class TurretSetting : LogicSetting<TurretSettingObject> {
        public LogicPropertyDataTableSetting Stats { get; private set; }
        public LogicEffectorSetting Effector { get; private set; }
        public Turret.Category Category => SettingObject.category;
        public int Level => SettingObject.level;
        public bool LookAtTarget => SettingObject.lookAtTarget;
        public float RotateSpeed => SettingObject.rotateSpeed;
        public int SupplyLevel => SettingObject.supplyLevel;
        public bool DisableHud => SettingObject.disableHud;
        public bool IsTurretTelescope => SettingObject.isTurretTelescope;
        public bool IsAcidTurret => SettingObject.isAcidTurret;
        public bool CanAttack => SettingObject.canAttack;
        public bool IsMaxLevel => SettingObject.isMaxLevel;

        /// <summary>
        /// OnCollectComponents registers whatever Stats and Effector hold, so both are null there
        /// unless this has run first.
        /// </summary>
        protected override void OnInit() {
            Stats = SettingObject.stats.GetSetting();
            Effector = SettingObject.effector.GetSetting();
        }

        protected override void OnCollectComponents(OnCollectComponentContext context) {
            base.OnCollectComponents(context);
            // Stats and Effector are registered under these names.
            context.Add(Stats, "Stats");
            context.Add(Effector, "Effector");
        }

        /// <summary>
        /// Only categories A to E count as base; every other category counts as advanced.
        /// </summary>
        public bool IsBaseTurret() {
            switch (Category) {
                case Turret.Category.A:
                case Turret.Category.B:
                case Turret.Category.C:
                case Turret.Category.D:
                case Turret.Category.E:
                    return true;
            }

            return false;
        }

        public bool IsAdvancedTurret() {
            return !IsBaseTurret();
        }

        /// <summary>
        /// True only when both share a category and this setting's level is strictly higher, so
        /// equal levels give false; a null argument throws when its Category is read.
        /// </summary>
        public bool IsSameCategoryAndHigherLevel(TurretSetting setting) {
            return Category == setting.Category && setting.Level < Level;
        }

        /// <summary>
        /// Collects Feature0 through Feature3 in order and skips texts that are null or empty;
        /// Feature4 is not read here.
        /// </summary>
        public Utility.Buffers.List<string> GetLocalDescriptionList() {
            var list = Utility.Buffers.SpawnList<string>();

            static void Add(string text, ref Utility.Buffers.List<string> list) {
                if (!text.IsNullOrEmpty()) {
                    list.Add(text);
                }
            }

            Add(
                Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Turret", GetLocalKey(), "Feature0"),
                ref list);
            Add(
                Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Turret", GetLocalKey(), "Feature1"),
                ref list);
            Add(
                Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Turret", GetLocalKey(), "Feature2"),
                ref list);
            Add(
                Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Turret", GetLocalKey(), "Feature3"),
                ref list);
            return list;
        }

        /// <summary>
        /// Joins Feature0 to Feature4 with newlines, empty ones included, then trims, so blank
        /// features at either end leave no blank lines there, while a blank middle feature still
        /// leaves one.
        /// </summary>
        public string GetLocalDescription() {
            return string.Join("\n",
                Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Turret", GetLocalKey(), "Feature0"),
                Utility.GameSystem.LocalizationSystem.LocalizationCenter
                    .GetText("Turret", GetLocalKey(), "Feature1"),
                Utility.GameSystem.LocalizationSystem.LocalizationCenter
                    .GetText("Turret", GetLocalKey(), "Feature2"),
                Utility.GameSystem.LocalizationSystem.LocalizationCenter
                    .GetText("Turret", GetLocalKey(), "Feature3"),
                Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Turret", GetLocalKey(), "Feature4"))
                .Trim();
        }

        public string GetLocalFormula() {
            return Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Turret", GetLocalKey(),
                "DescriptionOfCompositionFormula");
        }

        public string GetLocalShortName() {
            return Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Turret", GetLocalKey(), "Name");
        }

        public string GetLocalFullName() {
            return Utility.GameSystem.LocalizationSystem.LocalizationCenter
                .GetText("Turret", GetLocalKey(), "FullName");
        }

        /// <summary>
        /// Lazily yields a (type, text) pair for each of Feature0 to Feature4 whose text is not
        /// blank, in that order; every enumeration looks the texts up again.
        /// </summary>
        public System.Collections.Generic.IEnumerable<(DescriptionTypes, string)> GetLocalDescriptions() {
            if (TryGetLocalDescription("Feature0Type", "Feature0", out var result)) {
                yield return result;
            }

            if (TryGetLocalDescription("Feature1Type", "Feature1", out result)) {
                yield return result;
            }

            if (TryGetLocalDescription("Feature2Type", "Feature2", out result)) {
                yield return result;
            }

            if (TryGetLocalDescription("Feature3Type", "Feature3", out result)) {
                yield return result;
            }

            if (TryGetLocalDescription("Feature4Type", "Feature4", out result)) {
                yield return result;
            }
        }

        /// <summary>
        /// The type text is parsed as a DescriptionTypes name; a missing or unknown type falls back
        /// to Interpretive, while blank description text leaves the entry out whatever its type.
        /// </summary>
        private bool TryGetLocalDescription(string typeName, string featureName,
            out (DescriptionTypes, string) result) {
            var typeText =
                Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Turret", GetLocalKey(), typeName);
            var descText =
                Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Turret", GetLocalKey(), featureName);
            if (!descText.IsNullOrWhiteSpace()) {
                if (System.Enum.TryParse(typeText, out DescriptionTypes typeEnum)) {
                    result = (typeEnum, descText);
                } else {
                    result = (DescriptionTypes.Interpretive, descText);
                }

                return true;
            }

            result = default;
            return false;
        }


        /// <summary>
        /// Level 0 uses the bare category name and any other level appends the level; for example,
        /// category B gives B at level 0 and B2 at level 2.
        /// </summary>
        private string GetLocalKey() {
            if (Level == 0) {
                return Category.ToString();
            }

            return $"{Category}{Level}";
        }
    }
}
