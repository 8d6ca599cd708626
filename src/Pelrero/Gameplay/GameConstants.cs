using Steamworks;
using UnityEngine;
using Utility.GridSystem;

namespace Pelrero.Gameplay
{
    /// <summary>
    /// 游戏常量
    /// </summary>
    public static class GameConstants
    {
        /// <summary>
        /// 启用Steam成就
        /// </summary>
        public const bool EnableSteamAchievement = true;

        /// <summary>
        /// 游戏SteamAppId
        /// </summary>
        public static AppId_t SteamAppId_Pelrero => new AppId_t(0u);

        /// <summary>
        /// 无效坐标
        /// </summary>
        public static readonly CubicGridCoord Map_InvalidCoord = (-1, -1, -1);

        /// <summary>
        /// 地板最小高度
        /// </summary>
        public const int FloorMin = 0;
        
        /// <summary>
        /// 地板最大高度
        /// </summary>
        public const int FloorMax = 2;

        /// <summary>
        /// 基础炮塔等级 最小值
        /// </summary>
        public const int BaseTurretLevel_Min = 1;

        /// <summary>
        /// 基础炮塔等级 最大值
        /// </summary>
        public const int BaseTurretLevel_Max = 5;

        /// <summary>
        /// 怪物血量最大值
        /// </summary>
        public const double MonsterHPMax = double.MaxValue;

        /// <summary>
        /// 怪物移动速度最小值
        /// </summary>
        public const float MonsterMoveSpeedMin = 0.1f;

        /// <summary>
        /// 伤害值最大值
        /// </summary>
        public const double DamageMax = double.MaxValue;

        /// <summary>
        /// VCoin上限
        /// </summary>
        public const double VCoinMax = double.MaxValue;

        /// <summary>
        /// 无限生命
        /// </summary>
        public const int InfinityLifetime = 9999;

        /// <summary>
        /// 关卡波次等级 正常难度 上限
        /// </summary>
        public const int DifficultyLevel_NormalMax = 7;

        /// <summary>
        /// 关卡波次等级 隐藏难度 上限
        /// </summary>
        public const int DifficultyLevel_HiddenMax = 5;

        /// <summary>
        /// 波次数符合的边界最小值
        /// </summary>
        public const int WaveNumberMin = 1;

        /// <summary>
        /// 波次数符合的边界最大值
        /// </summary>
        public const int WaveNumberMax = 30;

        /// <summary>
        /// 战斗准备 装备设置上限
        /// </summary>
        public const int BattlePrepare_EquipmentSettingMax = 20;

        /// <summary>
        /// 波次
        /// </summary>
        public static readonly int[] Waves = new[]
        {
            8, 11, 14, 18, 21, 24, 27
        };

        /// <summary>
        /// 无尽波次的怪物HP系数
        /// </summary>
        public const double EndlessWave_MonsterHPFactor = 1.2;

        /// <summary>
        /// 默认地图尺寸
        /// </summary>
        public static readonly Vector3Int DefaultMapSize = new Vector3Int(5, 5, 3);

        /// <summary>
        /// 建造地图尺寸
        /// </summary>
        public static readonly Vector3Int BuildingMapSize = new Vector3Int(5, 5, 3);

        /// <summary>
        /// 建造配置项 默认刷怪点名
        /// </summary>
        public const string ConstructSetting_DefaultSpawner = "spawner";

        /// <summary>
        /// 建造配置项 单门炮名
        /// </summary>
        public const string ConstructSetting_Turret_F1 = "turret_F1";

        /// <summary>
        /// 建造配置项 X炮名
        /// </summary>
        public const string ConstructSetting_Turret_X = "turret_X";

        /// <summary>
        /// X炮长度上限
        /// </summary>
        public const int TurretXLengthMax = 50;

        /// <summary>
        /// 地面模型Y轴偏移
        /// </summary>
        public const float GroundModelDeltaY = -0.01f;

        /// <summary>
        /// 刷怪延迟
        /// </summary>
        public const float MonsterSpawnDelay = 0.27f;

        /// <summary>
        /// 建造地图相机高度
        /// </summary>
        public const int BuildingCameraHeight = 0;

        /// <summary>
        /// 战斗主相机深度
        /// </summary>
        public const int MainCameraDepth = 0;

        /// <summary>
        /// 地图建造相机深度
        /// </summary>
        public const int BuildingCameraDepth = 11;

        /// <summary>
        /// 地图建造镜头距离
        /// </summary>
        public const int BuildingCameraDistance = 10;

        /// <summary>
        /// 装备存储分类
        /// </summary>
        public const string EquipmentStorageCategory = "Equipment";

        /// <summary>
        /// 游戏存储属性 解锁状态
        /// </summary>
        public const string GameStoragePropertyIsUnlocked = "isUnlocked";
    }
}
