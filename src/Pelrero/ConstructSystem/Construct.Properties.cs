/*
 * Declares the string keys that the logic framework uses to reach a Construct. Properties holds
 * the values it can be asked for, Events holds the events it can raise and Actions holds the
 * commands it can run. Each constant's value is its own name. The attributes give the display
 * label, the value kind, the parameter slots and whether a value is local or configurable.
 * Construct.OnQuery and Construct.OnAction switch on these same constants, so a renamed value
 * breaks that dispatch.
 */
using Utility.GameSystem.LogicFramework.Definition;
using Pelrero.MonsterSystem;
using Pelrero.TurretSystem;

namespace Pelrero.ConstructSystem
{
    public partial class Construct
    {
        /// <summary>
        /// IsOnGrid, Rotate, Turret and the two crystal flags are answered in Construct.OnQuery
        /// from live state. The EffectRange keys are read back through LocalQuery by the
        /// EffectRange getters on Construct. Any other key falls through to base.OnQuery.
        /// </summary>
        [PropertyEnum]
        public class Properties
        {
            #region 对局

            [Bool("是否在场上")]
            [IsLocal]
            public const string IsOnGrid = "IsOnGrid";

            /// <summary>
            /// The value supplied is Rotation4.DirCode of the construct's Rotate, not an angle.
            /// </summary>
            [Number("建筑旋转 [0, 3]", true, true)]
            [IsLocal]
            public const string Rotate = "Rotate";

            /// <summary>
            /// Backed by Data.effectLayer. The Effect_Number actions raise or set it, and
            /// MapObject_03_Effect spends it.
            /// </summary>
            [Number("效果层数", true, true)]
            [IsLocal]
            public const string EffectLayer = "EffectLayer";

            /// <summary>
            /// Passed to Range.UpdateFloors by EffectRange_Get, so it picks which floors relative
            /// to the construct the effect range covers.
            /// </summary>
            [Enum("效果范围/相对层数", typeof(Pelrero.TurretSystem.Turret.AttackFloorTypes))]
            [Configurable]
            public const string EffectRange_Floor = "EffectRange_Floor";

            /// <summary>
            /// Together with EffectRange_Min and EffectRange_Max, this picks the RangeTable that
            /// EffectRange_GetRangeTable returns.
            /// </summary>
            [Enum("效果范围/类型", typeof(Pelrero.TurretSystem.Turret.AttackRangeTypes))]
            [Configurable]
            public const string EffectRange_Type = "EffectRange_Type";

            [Number("效果范围/最小值", true, true)]
            [Configurable]
            public const string EffectRange_Min = "EffectRange_Min";

            /// <summary>
            /// OnCollectRange draws a map object's effect range only when this value is above zero.
            /// </summary>
            [Number("效果范围/最大值", true, true)]
            [Configurable]
            public const string EffectRange_Max = "EffectRange_Max";

            /// <summary>
            /// Answered with the Id of the turret created in InitTurret.
            /// </summary>
            [Guid("炮塔Id")]
            [IsLocal]
            public const string Turret = "Turret";

            #region PlatformExt

            /// <summary>
            /// True for both the plain and the large luminous crystal settings in
            /// GameConfigSingletonSetting.
            /// </summary>
            [Bool("自定义平台/是发光水晶")]
            [IsLocal]
            public const string IsLuminousCrystal = "IsLuminousCrystal";

            /// <summary>
            /// True only for the plain luminous crystal setting, so a large crystal answers false
            /// here but true for IsLuminousCrystal.
            /// </summary>
            [Bool("自定义平台/是小发光水晶")]
            [IsLocal]
            public const string IsSmallLuminousCrystal = "IsSmallLuminousCrystal";


            #endregion

            #endregion
        }

        /// <summary>
        /// Each event that takes a monster carries the monster's Id in parameter slot 0. Construct
        /// raises these monster events only when its setting has HaveConstructEffect.
        /// </summary>
        [EventEnum]
        public class Events
        {
            #region 对局

            [Event("建筑放置_结束时")]
            public const string OnAddToMap_End = "OnAddToMap_End";

            [Event("建筑拆除_开始时")]
            public const string OnRemoveFromMap_Begin = "OnRemoveFromMap_Begin";

            [Event("怪物进入时")]
            [Param_Guid(0, "怪物Id")]
            public const string OnMonsterEnter = "OnMonsterEnter";

            [Event("怪物离开时")]
            [Param_Guid(0, "怪物Id")]
            public const string OnMonsterLeave = "OnMonsterLeave";

            [Event("怪物更新时")]
            [Param_Guid(0, "怪物Id")]
            public const string OnMonsterUpdate = "OnMonsterUpdate";

            [Event("上方格子/怪物进入时")]
            [Param_Guid(0, "怪物Id")]
            public const string AboveCell_OnMonsterEnter = "AboveCell_OnMonsterEnter";

            [Event("上方格子/怪物离开时")]
            [Param_Guid(0, "怪物Id")]
            public const string AboveCell_OnMonsterLeave = "AboveCell_OnMonsterLeave";

            [Event("上方格子/怪物更新时")]
            [Param_Guid(0, "怪物Id")]
            public const string AboveCell_OnMonsterUpdate = "AboveCell_OnMonsterUpdate";

            [Event("上方格子/怪物经过一格")]
            [Param_Guid(0, "怪物Id")]
            public const string AboveCell_OnMonsterPassOneCell = "AboveCell_OnMonsterPassOneCell";

            #region 连接

            /// <summary>
            /// The connection events carry the other construct's Id in slot 0. Add events are named
            /// for after the add and remove events for before the removal.
            /// </summary>
            [Event("连接/上方建筑/添加_结束时")]
            [Param_Guid(0, "建筑Id")]
            public const string Connection_Up_OnAdd_End = "Connection_Up_OnAdd_End";

            [Event("连接/上方建筑/移除_开始时")]
            [Param_Guid(0, "建筑Id")]
            public const string Connection_Up_OnRemove_Begin = "Connection_Up_OnRemove_Begin";

            [Event("连接/下方建筑/添加_结束时")]
            [Param_Guid(0, "建筑Id")]
            public const string Connection_Down_OnAdd_End = "Connection_Down_OnAdd_End";

            [Event("连接/下方建筑/移除_开始时")]
            [Param_Guid(0, "建筑Id")]
            public const string Connection_Down_OnRemove_Begin = "Connection_Down_OnRemove_Begin";

            [Event("连接/相邻建筑/添加_结束时")]
            [Param_Guid(0, "建筑Id")]
            public const string Connection_Adjacent_OnAdd_End = "Connection_Adjacent_OnAdd_End";

            [Event("连接/相邻建筑/移除_开始时")]
            [Param_Guid(0, "建筑Id")]
            public const string Connection_Adjacent_OnRemove_Begin = "Connection_Adjacent_OnRemove_Begin";

            [Event("连接/六方向相邻建筑/添加_结束时")]
            [Param_Guid(0, "建筑Id")]
            public const string Connection_6DirAdjacent_OnAdd_End = "Connection_6DirAdjacent_OnAdd_End";

            [Event("连接/六方向相邻建筑/移除_开始时")]
            [Param_Guid(0, "建筑Id")]
            public const string Connection_6DirAdjacent_OnRemove_Begin = "Connection_6DirAdjacent_OnRemove_Begin";

            #endregion

            #endregion
        }

        /// <summary>
        /// The Param indices match the positions Construct.OnAction reads from context.Parameters.
        /// </summary>
        [ActionEnum]
        public class Actions
        {
            /// <summary>
            /// The delta is read as an int and added to the effect layer, so a negative delta
            /// lowers it.
            /// </summary>
            [Action("效果层数/增加")]
            [Param_Number(0, "delta")]
            public const string Effect_Number_Add = "Effect_Number_Add";

            [Action("效果层数/设置")]
            [Param_Number(0, "value")]
            public const string Effect_Number_Set = "Effect_Number_Set";
            
            /// <summary>
            /// Picks the turret closest by Manhattan distance and adds the status to it with no
            /// expiry.
            /// </summary>
            [Action("效果范围/向效果范围内最近的炮塔添加效果")]
            [Param_Setting(0, typeof(TurretStatusSetting), "效果setting")]
            public const string EffectRange_AddStatusForNearestTurret = "EffectRange_AddStatusForNearestTurret";

            /// <summary>
            /// The status goes on every turret in range, with the given lifetime.
            /// </summary>
            [Action("效果范围/向范围内的炮塔添加效果")]
            [Param_Setting(0, typeof(TurretStatusSetting), "效果setting")]
            [Param_Number(1, "lifeTime")]
            public const string EffectRange_AddStatusForTurrets = "EffectRange_AddStatusForTurrets";

            /// <summary>
            /// Strips from the turrets now in range every status whose source is this construct's
            /// Id.
            /// </summary>
            [Action("效果范围/向范围内的炮塔移除来自自身的效果")]
            public const string EffectRange_RemoveStatusFromSelf = "EffectRange_RemoveStatusFromSelf";

            /// <summary>
            /// Does nothing unless the effect layer covers the cost and at least one monster is
            /// inside the circle.
            /// </summary>
            [Action("地图物件/眩晕地块效果")]
            [Param_Number(0, "消耗效果层数")]
            [Param_Number(1, "范围")]
            [Param_Setting(2, typeof(MonsterStatusSetting), "眩晕Setting")]
            [Param_Number(3, "持续时间")]
            public const string MapObject_03_Effect = "MapObject_03_Effect";

            /// <summary>
            /// Adds the status to each monster in the effect range with a fixed short lifetime.
            /// </summary>
            [Action("地图物件/易伤信号效果")]
            [Param_Setting(0, typeof(MonsterStatusSetting), "易伤Setting")]
            public const string MapObject_09_Effect = "MapObject_09_Effect";
        }
    }
}
