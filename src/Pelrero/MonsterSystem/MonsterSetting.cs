/*
 * Defines a monster type's configuration. MonsterSettingObject holds the serialized asset fields,
 * and MonsterSetting exposes them read-only, builds the stats and effector sub-settings at init
 * and registers them as components. It also selects the special (non-ordinary) monster settings
 * and looks up localized name and description text by the setting key.
 */
using System.Collections.Generic;
using System.Linq;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Effector;
using Utility.GameSystem.LocalizationSystem;
using Utility.SettingSystem;
using Pelrero.Gameplay;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.Video;

namespace Pelrero.MonsterSystem
{
    public class MonsterSettingObject : SettingScriptableObject<MonsterSetting>
    {
        public GameObject prefab;
        public Animation animation;
        public Texture2D icon;
        public Texture2D handbookIcon;
        public PathTypes pathType;
        public MonsterSpecialPathTypes specialPathTypes;
        public bool moveInBevel;
        public bool disableStun;
        public bool disableMove;
        public MonsterTypes type;
        public bool isHideInHandbook;
        public HPBarTypes HPBarType;
        public bool disableHPHud;
        public VideoClip bossCutScene;
        public PostProcessProfile bossPostProcessProfile;

        /// <summary>
        /// The stats and effector objects are created inline, so a freshly constructed object
        /// already has instances to edit.
        /// </summary>
        public LogicPropertyDataTableSettingObject stats = new LogicPropertyDataTableSettingObject();
        public LogicEffectorSettingObject effector = new LogicEffectorSettingObject();
    }


    public class MonsterSetting : LogicSetting<MonsterSettingObject>
    {
        public LogicPropertyDataTableSetting Stats { get; private set; }
        public LogicEffectorSetting Effector { get; private set; }

        public GameObject Prefab => SettingObject.prefab;

        public Texture2D Icon => SettingObject.icon;

        public Texture2D HandbookIcon => SettingObject.handbookIcon;

        public PathTypes PathType => SettingObject.pathType;

        public MonsterSpecialPathTypes SpecialPathTypes => SettingObject.specialPathTypes;

        public MonsterTypes Type => SettingObject.type;

        public bool IsHideInHandbook => SettingObject.isHideInHandbook;

        public bool MoveInBevel => SettingObject.moveInBevel;

        public bool DisableStun => SettingObject.disableStun;

        public bool DisableMove => SettingObject.disableMove;

        public HPBarTypes HPBarType => SettingObject.HPBarType;

        public bool DisableHPHud => SettingObject.disableHPHud;

        public VideoClip BossCutscene => SettingObject.bossCutScene;

        public PostProcessProfile BossPostProcessProfile => SettingObject.bossPostProcessProfile;
        /// <summary>
        /// Stats and Effector stay null until this runs, and OnCollectComponents registers whatever
        /// they hold at that point.
        /// </summary>
        protected override void OnInit()
        {
            Stats = SettingObject.stats.GetSetting(true);
            Effector = SettingObject.effector.GetSetting(true);

        }
        protected override void OnCollectComponents(OnCollectComponentContext context)
        {
            // Base components are added first, then Stats and Effector under their property names.
            base.OnCollectComponents(context);
            context.Add(Stats, nameof(Stats));
            context.Add(Effector, nameof(Effector));

        }

        /// <summary>
        /// A deferred LINQ query over all registered monster settings, re-evaluated on each
        /// enumeration. Any type other than Ordinary counts as special.
        /// </summary>
        public static IEnumerable<MonsterSetting> GetSpecialMonsterSettings()
        {
            return SettingCenter.GetSettings<MonsterSetting>()
                .Where(s => s.Type != MonsterTypes.Ordinary);
        }

        /// <summary>
        /// Looks up the Name field for this setting's key in the Monster text table; the
        /// description reads the Description field in the same way.
        /// </summary>
        public string GetLocalName()
        {
            return LocalizationCenter.GetText("Monster", Key, "Name");
        }

        public string GetLocalDescription()
        {
            string localName = LocalizationCenter.GetText("Monster", Key, "Description");

            return localName;
        }
    }
}
