/*
 * Configures how one construct item is drawn and how it affects the cells it sits on. The
 * serialized object holds inspector fields, and the runtime setting wraps each one in a read-only
 * property, with a few derived rules. The prefab type chooses a single prefab, a simple atlas or
 * an adjacency atlas. The adjacency type chooses whether ConstructItem looks up neighbours inside
 * its construct or across the whole map.
 */
using System;
using UnityEngine;
using Utility.GameSystem.TilingSystem;
using Utility.SettingSystem;
using Pelrero.Gameplay;
using Pelrero.GridSystem;

namespace Pelrero.ConstructSystem
{
    public class ConstructItemSettingObject : SettingScriptableObject<ConstructItemSetting>
    {
        public ConstructItemSetting.PrefabTypes prefabType;
        public GameObject prefab;
        public ConstructSimpleAtlasSettingObject simpleAtlas;
        public ConstructAdjacencyAtlasSettingObject adjacencyAtlas;
        public ConstructItemSetting.AdjacencyTypes adjacencyType;
        /// <summary>
        /// When true, a neighbour with the same item stacked above it counts as connected in the
        /// adjacency pattern.
        /// </summary>
        public bool adjacencyToWall = true;
        public PositionTypes positionType;
        public bool hideFloor;
        public ConstructItemTypes constructItemType;
        public ConstructItemSetting.FoundationTypes buildableFoundation = ConstructItemSetting.FoundationTypes.Platform;
        public Vector3 displayOffset;
        public ConstructItemSetting.FoundationTypes foundationType = ConstructItemSetting.FoundationTypes.None;
        public CellProperty thisCellProperty;
        public bool affectTop;
        public ConstructItemSetting.FoundationTypes topFoundationType = ConstructItemSetting.FoundationTypes.None;
        public CellProperty topCellProperty;
        public ConstructItemSetting.PathAtlasTypes pathAtlasType = ConstructItemSetting.PathAtlasTypes.Default;
        public ConstructAdjacencyAtlasSettingObject pathAtlasSettingObject;
    }

    public class ConstructItemSetting : Setting<ConstructItemSettingObject>
    {
        public enum PrefabTypes
        {
            [InspectorName("简单")]
            Simple,
            [InspectorName("简单图集")]
            SimpleAtlas,
            [InspectorName("邻接图集")]
            AdjacencyAtlas,
        }
        public enum AdjacencyTypes
        {
            [InspectorName("构造体内部")]
            ConstructInternal,
            [InspectorName("全局")]
            Global
        }
        /// <summary>
        /// None is a real bit (1), not zero, so it can be combined with the others in a mask, for
        /// example Ground | None = 3.
        /// </summary>
        [Flags]
        public enum FoundationTypes
        {
            [InspectorName("无")]
            None = 1 << 0,
            [InspectorName("地面")]
            Ground = 1 << 1,
            [InspectorName("平台")]
            Platform = 1 << 2
        }
        public enum PathAtlasTypes
        {
            [InspectorName("无图集")]
            None,
            [InspectorName("默认图集")]
            Default,
            [InspectorName("自定义图集")]
            Custom,
        }
        
        public PrefabTypes PrefabType => SettingObject.prefabType;
        public GameObject Prefab => SettingObject.prefab;
        /// <summary>
        /// Each access resolves the setting from the referenced object through GetSetting.
        /// </summary>
        public ConstructSimpleAtlasSetting SimpleAtlas => SettingObject.simpleAtlas.GetSetting();
        public ConstructAdjacencyAtlasSetting AdjacencyAtlas => SettingObject.adjacencyAtlas.GetSetting();
        public AdjacencyTypes AdjacencyType => SettingObject.adjacencyType;
        public bool AdjacencyToWall => SettingObject.adjacencyToWall;
        public PositionTypes PositionType => SettingObject.positionType;
        public bool HideFloor => SettingObject.hideFloor;
        public ConstructItemTypes ConstructItemType => SettingObject.constructItemType;
        public FoundationTypes BuildableFoundation => SettingObject.buildableFoundation;
        public Vector3 DisplayOffset => SettingObject.displayOffset;
        public FoundationTypes FoundationType => SettingObject.foundationType;
        public CellProperty CellProperty => SettingObject.thisCellProperty;
        public bool AffectTop => SettingObject.affectTop;
        /// <summary>
        /// While AffectTop is off, the configured top foundation is ignored and None is reported.
        /// </summary>
        public FoundationTypes TopFoundationType => AffectTop ? SettingObject.topFoundationType : FoundationTypes.None;
        public CellProperty TopCellProperty => SettingObject.topCellProperty;

        /// <summary>
        /// Returns null for None, so callers must handle a missing atlas. Default uses the shared
        /// path atlas from the battle singleton setting, and Custom uses this item's own atlas
        /// object.
        /// </summary>
        public ConstructAdjacencyAtlasSetting GetAtlasSetting()
        {
            switch (SettingObject.pathAtlasType)
            {
                case PathAtlasTypes.None:
                    return null;
                case PathAtlasTypes.Default:
                {
                    var battleSetting = SettingCenter.GetSetting<BattleModelSingletonSetting>();
                    return battleSetting.PathAtlas;
                }
                case PathAtlasTypes.Custom:
                    return SettingObject.pathAtlasSettingObject.GetSetting();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
