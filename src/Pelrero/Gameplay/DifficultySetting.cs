using System.Collections.Generic;
using System.Collections.ObjectModel;
using Utility;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Effector;
using Utility.GameSystem.LocalizationSystem;
using Utility.Serializable;
using Utility.SettingSystem;
using UnityEngine;

namespace Pelrero.Gameplay
{
    /// <summary>
    /// Serialized authoring data. DifficultySetting exposes each of these fields, either directly
    /// or through a view built in OnInit.
    /// </summary>
    public class DifficultySettingObject : SettingScriptableObject<DifficultySetting>
    {
        public MapSettingObject mapSetting;
        public bool isDefaultUnlock;
        public DifficultyTypes type;
        public TutorialTypes tutorialType;
        public int tutorialLevel;
        public Texture2D tutorialCover;
        public LevelSettingObject levelSettingObject;
        public string sheetName;
        /// <summary>
        /// Read by Difficulty.OnQuery as the value of its Monster_Boss18_SlowEffect_RequireDamage
        /// property.
        /// </summary>
        public float boss18_SlowEffect_RequireDamage;
        public bool useSpecificRecipes;
        public LogicPropertyDataTableSettingObject stats = new LogicPropertyDataTableSettingObject();
        public LogicEffectorSettingObject effector = new LogicEffectorSettingObject();
        public int level = 1;
        public List<float> variableNumberWeights = new List<float>();
        public List<VariablePositionWeightSettingObject> variablePositionWeights = new List<VariablePositionWeightSettingObject>();
        /// <summary>
        /// The outer index is the base wave and the inner list is indexed by monster, matching how
        /// Difficulty.GetBaseWaveMonsterHP reads it.
        /// </summary>
        public List<WaveMonsterHPSettingObject> waveMonsterHPSettingObjects = new List<WaveMonsterHPSettingObject>();
        /// <summary>
        /// Per-monster base HP for endless waves. It is stored unscaled because Difficulty
        /// multiplies it by 1.2 for each endless wave.
        /// </summary>
        public List<double> endlessWaveMonsterHPList = new List<double>();
        /// <summary>
        /// Indexed by base wave index; Difficulty uses it for every elite monster.
        /// </summary>
        public List<double> eliteWaveHPList = new List<double>();
        /// <summary>
        /// Keyed by a monster setting's Key; Difficulty reads it only for Boss-type monsters.
        /// </summary>
        public SerializableDictionary<string, double> specialMonsterHPDict = new SerializableDictionary<string, double>();
        public List<RecipeSettingObject> specificRecipeSettingObjects = new List<RecipeSettingObject>();
    }

    public class DifficultySetting : LogicSetting<DifficultySettingObject>
    {
        public LogicPropertyDataTableSetting Stats { get; private set; }
        public LogicEffectorSetting Effector { get; private set; }

        /// <summary>
        /// Resolves the referenced setting on every read instead of caching it in OnInit.
        /// LevelSetting below works the same way.
        /// </summary>
        public MapSetting MapSetting => SettingObject.mapSetting.GetSetting(false);
        public bool IsDefaultUnlock => SettingObject.isDefaultUnlock;
        public DifficultyTypes Type => SettingObject.type;
        public TutorialTypes TutorialType => SettingObject.tutorialType;
        public int TutorialLevel => SettingObject.tutorialLevel;
        public Texture2D TutorialCover => SettingObject.tutorialCover;
        public int Level => SettingObject.level;
        public LevelSetting LevelSetting => SettingObject.levelSettingObject.GetSetting(false);
        /// <summary>
        /// Returns the serialized list itself, typed as read-only, and is available before OnInit,
        /// unlike the properties with private setters.
        /// </summary>
        public IReadOnlyList<float> VariableNumberWeights => SettingObject.variableNumberWeights;
        public IReadOnlyList<VariablePositionWeightSetting> VariablePositionWeights { get; private set; }
        public ReadOnlyCollection<WaveMonsterHPSetting> WaveMonsterHPSettings { get; private set; }
        public ReadOnlyCollection<double> EndlessWaveMonsterHPList { get; private set; }
        public ReadOnlyCollection<double> EliteWaveHPList { get; private set; }
        public ReadOnlyDictionary<string, double> SpecialMonsterHPDict { get; private set; }
        public string SheetName => SettingObject.sheetName;
        public float Boss18_SlowEffect_RequireDamage => SettingObject.boss18_SlowEffect_RequireDamage;
        public bool UseSpecificRecipes => SettingObject.useSpecificRecipes;
        public ReadOnlyCollection<RecipeSetting> SpecificRecipeSettings { get; private set; }

        /// <summary>
        /// Builds Stats and Effector from their setting objects, wraps the nested list entries as
        /// settings, and wraps the plain lists and the dictionary as read-only views.
        /// </summary>
        protected override void OnInit()
        {
            Stats = SettingObject.stats.GetSetting(true);
            Effector = SettingObject.effector.GetSetting(true);
            VariablePositionWeights = SettingObject.variablePositionWeights.TakeSettings(false, false).ToReadOnly();
            WaveMonsterHPSettings = SettingObject.waveMonsterHPSettingObjects.TakeSettings(false, false).ToReadOnly();
            EndlessWaveMonsterHPList = SettingObject.endlessWaveMonsterHPList.ToReadOnly();
            EliteWaveHPList = SettingObject.eliteWaveHPList.ToReadOnly();
            SpecialMonsterHPDict = SettingObject.specialMonsterHPDict.ToReadOnly();
            SpecificRecipeSettings = SettingObject.specificRecipeSettingObjects.TakeSettings(false, false).ToReadOnly();
        }

        /// <summary>
        /// Runs the base collection first, then registers the two child settings under their
        /// property names. Both must already have been set by OnInit.
        /// </summary>
        protected override void OnCollectComponents(OnCollectComponentContext context)
        {
            base.OnCollectComponents(context);
            context.Add(Stats, nameof(Stats));
            context.Add(Effector, nameof(Effector));
        }

        /// <summary>
        /// Looks up the text in the "Misc" localization table, using this setting's Key and the
        /// "Name" field.
        /// </summary>
        public string GetLocalName()
        {
            return LocalizationCenter.GetText("Misc", Key, "Name");
        }
    }

    /// <summary>
    /// One entry of DifficultySettingObject.variablePositionWeights, holding a list of position
    /// weights.
    /// </summary>
    [System.Serializable]
    public class VariablePositionWeightSettingObject : SettingObject<VariablePositionWeightSetting>
    {
        public List<float> positionWeights = new List<float>();
    }

    public class VariablePositionWeightSetting : Setting<VariablePositionWeightSettingObject>
    {
        public IReadOnlyList<float> PositionWeights => SettingObject.positionWeights;
    }

    /// <summary>
    /// One base wave's HP values, indexed by monster.
    /// </summary>
    [System.Serializable]
    public class WaveMonsterHPSettingObject : SettingObject<WaveMonsterHPSetting> 
    {
        public List<double> monsterHPList = new List<double>();
    }

    public class WaveMonsterHPSetting : Setting<WaveMonsterHPSettingObject>
    {
        public ReadOnlyCollection<double> MonsterHPList { get; private set; }
        /// <summary>
        /// Calls the base OnInit first, then exposes the HP list that Difficulty indexes and takes
        /// the maximum of.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            MonsterHPList = SettingObject.monsterHPList.ToReadOnly();
        }
    }
}
