/*
 * Pooled pieces of a construct. Each item stores a coordinate and rotation local to its owning
 * Construct, derives its world placement from the construct's, and owns a pooled display object.
 * SpawnUObj picks the prefab from the setting's prefab type. For adjacency atlases it samples the
 * eight XY neighbours, either inside the construct or across the map, to choose a tile and a
 * pattern rotation. Items come from the Spawn overloads and go back through Despawn, which clears
 * every field so a reused instance starts from defaults; ToSaveData and the save-data overload of
 * Spawn rebuild the same placement.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Serialization;
using Utility;
using Utility.GameSystem.TilingSystem;
using Utility.GeneralObject;
using Utility.GridSystem;
using Utility.PoolSystem;
using Pelrero.Gameplay;
using static Pelrero.Gameplay.Map;
using Pelrero.PerformSystem;
using Object = UnityEngine.Object;

namespace Pelrero.ConstructSystem
{
    public class ConstructItem : PoolItem
	{
		public GameObject UObj { get; private set; }
		public Cell Cell { get; private set; }
		public CubicGridCoord LocalCoord { get; private set; }
		public Rotation4 ItemRotate { get; private set; }
		public Rotation4 PatternRotate { get; set; }
		/// <summary>
		/// The displayed rotation is the item's own rotation plus the rotation chosen by the tile
		/// atlas. UpdateUObjPosition applies this sum about the Y axis.
		/// </summary>
		public Rotation4 LocalRotate => ItemRotate + PatternRotate;
		public Construct Construct { get; private set; }
		public ConstructItemSetting Setting { get; private set; }
		public Vector3 LocalPositionOffset { get; set; }
		/// <summary>
		/// The local coordinate is rotated in the XY plane by the construct's rotation and then
		/// offset by the construct coordinate. This needs Construct to be set.
		/// </summary>
		public CubicGridCoord WorldCoord => Construct.Coord + LocalCoord.RotateAroundOnXY(Construct.Rotate);
		public Rotation4 WorldRotate => Construct.Rotate + LocalRotate;
		public MapObjectPerformer Performer { get; private set; }
		/// <summary>
		/// Main.Battle may be null; UpdateUObjPosition checks the battle it is given before using
		/// it.
		/// </summary>
		private Battle Battle => Main.Battle;

		/// <summary>
		/// This overload leaves LocalCoord, both rotations and the offset at whatever the pooled
		/// instance holds, which OnDespawn resets to defaults.
		/// </summary>
		public static ConstructItem Spawn(Construct construct, ConstructItemSetting setting)
		{
			var item = SimplePools.Spawn<ConstructItem>();
			item.Construct = construct;
			item.Setting = setting;
			return item;
		}
		
		public static ConstructItem Spawn(Construct construct, ConstructItemSetting setting,
			CubicGridCoord localCoord, Rotation4 itemRotate = default)
		{
			var item = SimplePools.Spawn<ConstructItem>();
			item.Setting = setting;
			item.Construct = construct;
			item.LocalCoord = localCoord;
			item.ItemRotate = itemRotate;
			return item;
		}

		public static ConstructItem Spawn(Construct construct, ConstructSetting.ConstructItemData data)
		{
			var item = SimplePools.Spawn<ConstructItem>();
			item.Construct = construct;
			item.Setting = data.settingObject.GetSetting();
			item.LocalCoord = new CubicGridCoord(data.coord);
			item.ItemRotate = new Rotation4(data.rotate);
			item.LocalPositionOffset = data.position;
			return item;
		}

		/// <summary>
		/// PatternRotate is restored as well, so a loaded item starts with the tile rotation it had
		/// when saved.
		/// </summary>
		public static ConstructItem Spawn(Construct construct, ConstructItemSaveData data)
		{
			var item = SimplePools.Spawn<ConstructItem>();
			item.Construct = construct;
			item.Setting = data.setting;
			item.LocalCoord = data.localCoord;
			item.ItemRotate = data.itemRotate;
			item.PatternRotate = data.patternRotate;
			item.LocalPositionOffset = data.localPositionOffset;
			return item;
		}

		public void Despawn() => SimplePools.Despawn(this);
		
		/// <summary>
		/// The display object is released before the references are cleared, because DespawnUObj
		/// needs nothing but UObj.
		/// </summary>
		protected override void OnDespawn(PoolEventContext context)
		{
			base.OnDespawn(context);
			DespawnUObj();
			Cell = null;
			LocalCoord = default;
			ItemRotate = default;
			PatternRotate = default;
			Construct = null;
			Setting = null;
			LocalPositionOffset = default;
		}

		/// <summary>
		/// If the construct has a building directly above and the atlas has an under-ground prefab,
		/// that prefab wins with default rotation. Otherwise the tile comes from the neighbour
		/// pattern, taken from the atlas chosen by height: local z for internal adjacency, world z
		/// for global, and 0 for any other type.
		/// </summary>
		private SquareTileRotationPair<GameObject> GetAdjacencyPair(out bool isWorldRotate)
		{
			isWorldRotate = false;
			var atlas = Setting.AdjacencyAtlas;
			if (Construct.Items.GetBuilding(LocalCoord + CubicGridCoord.PosZ) != null)
			{
				//在上层有建筑
				if (atlas.UnderGround)
				{
					//且配置了底面
					return (atlas.UnderGround, default);
				}
			}

			var pattern = GetAdjacencyPattern(out isWorldRotate);
			return atlas.AtlasList.TryGet(GetHeight())
				.GetTileObj(pattern);

			int GetHeight()
			{
				switch (Setting.AdjacencyType)
				{
					case ConstructItemSetting.AdjacencyTypes.ConstructInternal:
						return LocalCoord.z;
					case ConstructItemSetting.AdjacencyTypes.Global:
						return WorldCoord.z;
				}
				return 0;
			}
		}

		#region 显示

		public void SpawnUObj()
		{
			// Any previous object is released first, so calling this again to refresh the look
			// does not leave a stale instance behind.
			DespawnUObj();

			switch (Setting.PrefabType)
			{
				case ConstructItemSetting.PrefabTypes.Simple:
					SpawnUObj(Setting.Prefab);
					break;
				case ConstructItemSetting.PrefabTypes.SimpleAtlas:
					// The simple atlas hands back an object and its rotation together, and the
					// rotation overwrites PatternRotate.
					var tile = Setting.SimpleAtlas.Atlas.GetTileObj();
					SpawnUObj(tile.obj);
					PatternRotate = tile.rotation;
					break;
				case ConstructItemSetting.PrefabTypes.AdjacencyAtlas:
					var adjacencyTile = GetAdjacencyPair(out var isWorldRotate);
					SpawnUObj(adjacencyTile.obj);
					// World rotate cancels the construct's rotation: the new pattern equals tile
					// minus construct minus item rotation, so WorldRotate ends up equal to the
					// tile rotation. For example, with the construct turned one step, the item not
					// turned and a tile of two steps, the pattern becomes one step and the world
					// rotation two.
					if (isWorldRotate)
					{
						PatternRotate += adjacencyTile.rotation - WorldRotate;
					}
					else
					{
						// In construct-internal mode the tile rotation is relative to the
						// construct, so it replaces the pattern rotation as is.
						PatternRotate = adjacencyTile.rotation;
					}
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			// This runs after PatternRotate is set, so the transform uses the new LocalRotate.
			UpdateUObjPosition(Battle);
		}

		/// <summary>
		/// Performer lives on the released object, so it is dropped together with it.
		/// </summary>
		public void DespawnUObj()
		{
			if (UObj)
			{
				UnityPools.Despawn(UObj);
				UObj = null;
				Performer = null;
			}
		}

		public void SetUObjActive(bool enable)
		{
			if (UObj)
			{
				UObj.SetActive(enable);
			}
		}

		/// <summary>
		/// Only active display objects are moved. The position is local to the construct's object
		/// (see SpawnUObj parenting): the grid position of LocalCoord plus the per-item offset and
		/// the setting's display offset.
		/// </summary>
		public void UpdateUObjPosition(Battle battle)
		{
			if (UObj && UObj.activeSelf && battle is not null)
			{
				var tran = UObj.transform;
				tran.localPosition = battle.ConstructLogic.Map.Grid.CoordToGridPos(LocalCoord) + LocalPositionOffset + Setting.DisplayOffset;
				tran.localRotation = Quaternion.Euler(0, LocalRotate.Angle, 0);
			}
		}

		#endregion

		#region 更新
		/// <summary>
		/// The construct's item collection is marked dirty so it can account for the new
		/// coordinate. Items without a construct just take the value.
		/// </summary>
		public void SetLocalCoord(CubicGridCoord coord)
		{
			LocalCoord = coord;
			Construct?.Items.SetDirty(this);
		}

		public void OnAddToCell(Cell cell)
		{
			Cell = cell;
		}

		public void OnRemovedFromCell()
		{
			Cell = null;
		}
		#endregion
		
		#region 事件交互

        /// <summary>
        /// These events reach only objects whose prefab has a MapObjectPerformer somewhere in its
        /// children.
        /// </summary>
        public void OnPlayerPlaceConstruct()
        {
            if (Performer)
            {
                Performer.InvokeEvent("OnPlace");
            }
        }

        public void OnPlayerRemoveConstruct()
        {
            if (Performer)
            {
                Performer.InvokeEvent("OnRemove");
            }
        }

        public void OnPlayerUpgradeConstruct()
        {
            if (Performer)
            {
                Performer.InvokeEvent("OnUpgrade");
            }
        }
		#endregion

		#region 存读档

		/// <summary>
		/// The setting is stored by reference; IsValid on the result only checks that it is
		/// present.
		/// </summary>
		public ConstructItemSaveData ToSaveData()
		{
			return new ConstructItemSaveData
			{
				localCoord = LocalCoord,
				itemRotate = ItemRotate,
				patternRotate = PatternRotate,
				setting = Setting,
				localPositionOffset = new Vector3(LocalPositionOffset.x, LocalPositionOffset.y, LocalPositionOffset.z),
			};
		}

		#endregion
		#region 私有
		/// <summary>
		/// One bool is added per entry of Neighbors8XY, in that order, and the pattern is built
		/// from that list. Global adjacency looks at the map only when the construct is on the
		/// grid, and in that case it also sets isWorldRotate. Off the grid it falls back to the
		/// construct's own items.
		/// </summary>
		private SquareAdjacencyPattern GetAdjacencyPattern(out bool isWorldRotate)
        {
	        isWorldRotate = false;
	        using var context = Buffers.SpawnList<bool>();
	        foreach (var coord in CubicGridCoord.Neighbors8XY)
	        {
		        switch (Setting.AdjacencyType)
		        {
			        case ConstructItemSetting.AdjacencyTypes.ConstructInternal:
				        context.Add(GetAdjacency(coord));
				        break;
			        case ConstructItemSetting.AdjacencyTypes.Global:
				        if (Construct.IsOnGrid)
				        {
					        //设置为世界旋转，此物将会使用世界旋转抵消地形旋转
					        isWorldRotate = true;
					        context.Add(GetAdjacencyGlobal(coord));
				        }
				        else
				        {
					        context.Add(GetAdjacency(coord));
				        }
				        break;
		        }
	        }

	        return new SquareAdjacencyPattern(context);
        }
        
        /// <summary>
        /// A neighbour that has an item of the same setting stacked one level above counts as
        /// AdjacencyToWall. Otherwise the neighbour counts as connected only if it holds an item of
        /// the same setting itself.
        /// </summary>
        private bool GetAdjacency(CubicGridCoord dCoord)
		{
			if (Construct.Items.Contains(Setting, LocalCoord + dCoord + CubicGridCoord.PosZ))
			{
				return Setting.AdjacencyToWall;
			}
			else
			{
				return Construct.Items.Contains(Setting, LocalCoord + dCoord);
			}
		}

		/// <summary>
		/// Same rule as GetAdjacency, but checked against the whole map at world coordinates.
		/// </summary>
		private bool GetAdjacencyGlobal(CubicGridCoord dCoord)
		{
			if (Construct.Map.Contains(Setting, WorldCoord + dCoord + CubicGridCoord.PosZ))
			{
				return Setting.AdjacencyToWall;
			}
			else
			{
				return Construct.Map.Contains(Setting, WorldCoord + dCoord);
			}
		}

		/// <summary>
		/// A null prefab leaves UObj and Performer null. The object is parented under the
		/// construct's object, so Construct.UObj must exist before this is called.
		/// </summary>
		private void SpawnUObj(GameObject prefab)
		{
			if (prefab)
			{
				UObj = UnityPools.Spawn(prefab).gameObject;
				UObj.transform.SetParent(Construct.UObj.transform);
				Performer = UObj.GetComponentInChildren<MapObjectPerformer>();
			}
		}
		#endregion

		public class ConstructItemSaveData
		{
			public CubicGridCoord localCoord;
			public Rotation4 itemRotate;
			public Rotation4 patternRotate;
			public ConstructItemSetting setting;
			public Vector3 localPositionOffset;

			public bool IsValid()
			{
				return setting != null;
			}
		}
	}
}
