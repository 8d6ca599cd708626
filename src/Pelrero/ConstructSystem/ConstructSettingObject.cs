/*
 * Serialized definition of one construct type, edited in the inspector and read through its
 * ConstructSetting. It groups stats and effects, placement and rotation rules, icons, upgrade and
 * split links, and the item layout that makes up the construct.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using Utility;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Effector;
using Utility.GridSystem;
using Utility.SettingSystem;
using Pelrero.Gameplay;
using Pelrero.TurretSystem;

namespace Pelrero.ConstructSystem
{
    public class ConstructSettingObject : SettingScriptableObject<ConstructSetting>
    {
        public string editorGroupPath;
        public LogicPropertyDataTableSettingObject stats = new();
        public LogicEffectorSettingObject effector = new();
        public Vector3 center;
        public bool showInHandbook = true;
        public ConstructTypes constructType;
        public RemoveTypes removeType;
        public GroupPlaceRequireTypes groupPlaceRequire;
        public bool canRotate;
        public bool canRotateOnGrid;
        public bool allowPartialPlace;
        public bool isDynamicItems;
        public int groupId;
        public Texture2D icon;
        public Texture2D largeIcon;
        public bool isGlobalAdjacency;
        public bool isCreatedByPlayer;
        public bool isContinuousConstruct;
        public bool isTelpher;
        public List<SubConstructSettingObject> subConstructSettingObjects = new();
        public ConstructItemSettingObject platformItemSettingObject;
        public int repeatNumber;
        public ConstructItemSettingObject repeatItemSettingObject;
        public TurretSettingObject turretSettingObject;
        public bool isMapObject;
        public bool haveConstructEffect;
        public ConstructSettingObject upgradeTarget;
        public ConstructSettingObject downgradeTarget;
        public int upgradeCost;
        public bool alwaysUpgrade;
        public bool canSplit;
        public int splitNumber;
        /// <summary>
        /// Each entry places one item: ConstructItem.Spawn reads its setting object, local
        /// coordinate, rotation and position offset from it.
        /// </summary>
        public ConstructItemSettingObject sharedItem;
        public List<ConstructSetting.ConstructItemData> items = new();
    }
}
