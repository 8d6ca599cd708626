/*
 * Declares the keys of the relations a Battle logic object holds to other logic objects, a record
 * of the damage a turret dealt, and the battle's state-machine component typed to BattleFSM. Each
 * relation key is a string constant whose attribute gives two display names, the key of the
 * related category and a flag. DamageData.Greater has the shape of Comparison<DamageData>, so it
 * can be passed straight to a sort to rank damage records from highest to lowest.
 */
using UnityEngine;

using Utility;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GameSystem.SaveSystem;

using Pelrero;
using Pelrero.ConstructSystem;
using Pelrero.TurretSystem;

namespace Pelrero.Gameplay
{
    public partial class Battle : LogicGeneralObject<Battle>, ISavable
    {
        /// <summary>
        /// Standard and Contains mark two kinds of relation; the last argument is true for every
        /// key here except the achievement collection and the task procedure.
        /// </summary>
        [RelationEnum]
        public static class Relations
        {
            [Standard("战斗", "怪物", Relations.Monster, true)]
            public const string Monster = "Monster";
            [Standard("战斗", "炮塔", Relations.Turret, true)]
            public const string Turret = "Turret";
            [Standard("战斗", "装备", "Equipment", true)]
            public const string BattleEquipments = "BattleEquipments";
            [Contains("战斗", "系统插件效果", "SystemPluginEffect", true)]
            public const string SystemPluginEffects = "SystemPluginEffects";
            [Standard("战斗", "商店物品", "ShopItem", true)]
            public const string ShopItems = "ShopItems";
            [Standard("战斗", "地图物件(有效果器的建筑)", "Construct", true)]
            public const string MapObjects = "MapObjects";
            [Contains("战斗", "关卡效果", "LevelEffect", true)]
            public const string LevelEffects = "LevelEffects";
            [Contains("战斗", "游戏升级", "GameUpgrade", true)]
            public const string GameUpgrades = "GameUpgrades";
            [Standard("战斗", "成就集合", Relations.AchievementCollection, false)]
            public const string AchievementCollection = "AchievementCollection";
            [Standard("战斗", "游戏任务流程", Relations.GameTaskProcedure, false)]
            public const string GameTaskProcedure = "GameTaskProcedure";
        }
    }

    /// <summary>
    /// One damage entry: the name it is listed under, the turret that dealt it and the amount.
    /// </summary>
    public struct DamageData
    {
        public string         name;
        public Turret         turret;
        public double         damage;

        public DamageData(string _name, Turret _turret, double _damage)
        {
            name   = _name;
            turret = _turret;
            damage = _damage;
        }

        /// <summary>
        /// Sorts by damage from high to low, then by name in ordinal order. Example: damages 5 and
        /// 3 give 5.CompareTo(3) positive, negated to negative, so 5 comes first; equal damages
        /// with names "A" and "B" fall through to the name compare, which is negative, so "A" comes
        /// first. double.CompareTo ranks NaN below every number, so a NaN damage sorts last.
        /// </summary>
        public static int Greater(DamageData l, DamageData r)
        {
            var cmp = -l.damage.CompareTo(r.damage); //从大到小
            if (cmp != 0)
                return cmp;
            return string.Compare(l.name, r.name, System.StringComparison.Ordinal); //从小到大
        }
    }

    //战斗的状态机
    public class C_FSMLogic : Utility.GeneralObject.C_BaseFSMLogic<C_FSMLogic, BattleFSM>
    {
        /// <summary>
        /// Exposes the base class's fsm as BattleFSM so callers can use it without a cast.
        /// </summary>
        public BattleFSM FSM => (BattleFSM)base.fsm;
    }
}
