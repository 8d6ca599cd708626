/*
 * Holds game-wide configuration in two layers: a serialized object with audio mixer groups, a
 * range material and references to difficulty, construct, construct-item and monster setting
 * objects, and a runtime setting that exposes them. Callers reach the runtime side through the
 * static Inst accessor. Most getters resolve their referenced setting object with GetSetting() on
 * every read. The portal construct list is built once in OnInit and backs the two portal lookup
 * methods, so initialization must come before either of them is called.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using UnityEngine.Audio;
using Utility;
using Utility.GameSystem.LogicFramework;
using Utility.SettingSystem;
using Pelrero.ConstructSystem;
using Pelrero.MonsterSystem;

// ReSharper disable InvalidXmlDocComment

namespace Pelrero.Gameplay
{
    //===================================================
    /// <summary>
    /// SingletonSetting设置
    /// </summary>
    public class GameConfigSingletonSettingObject : SingletonSettingObject<GameConfigSingletonSetting>
    {
        /// <summary>
        /// 是否启用实验性功能
        /// </summary>
        public bool enableExperimentalFeature;

        /// <summary>
        /// 主音频
        /// </summary>
        public AudioMixerGroup masterAudioMixerGroup;

        /// <summary>
        /// 特效音频
        /// </summary>
        public AudioMixerGroup effectAudioMixerGroup;

        /// <summary>
        /// 炮塔音频
        /// </summary>
        public AudioMixerGroup turretAudioMixerGroup;

        /// <summary>
        /// 怪物音频
        /// </summary>
        public AudioMixerGroup monsterAudioMixerGroup;

        /// <summary>
        /// 地图物体音频
        /// </summary>
        public AudioMixerGroup mapObjectAudioMixerGroup;

        /// <summary>
        /// 视频播放音频
        /// </summary>
        public AudioMixerGroup videoAudioMixerGroup;

        /// <summary>
        /// 界面音频
        /// </summary>
        public AudioMixerGroup uiAudioMixerGroup;

        /// <summary>
        /// Bgm音频
        /// </summary>
        public AudioMixerGroup bgmAudioMixerGroup;

        /// <summary>
        /// 范围提示材质
        /// </summary>
        public Material material_EffectRange;

        /// <summary>
        /// 第一次进入游戏的难度
        /// </summary>
        public DifficultySettingObject difficultySetting_FirstTimeEnterGame;

        /// <summary>
        /// 核心
        /// </summary>
        public ConstructSettingObject constructSetting_Core;

        /// <summary>
        /// 刷怪
        /// </summary>
        public ConstructSettingObject constructSetting_Spawner;

        /// <summary>
        /// 魔纹物体设置
        /// </summary>
        public ConstructSettingObject constructSO_LuminousCrystal;

        /// <summary>
        /// 大魔纹物体设置
        /// </summary>
        public ConstructSettingObject constructSO_LargeLuminousCrystal;

        /// <summary>
        /// 17关boss怪物设置
        /// </summary>
        public MonsterSettingObject monsterSettingObject_Boss_17;

        #region 随身刷怪

        /// <summary>
        /// 随身地面刷钱怪
        /// </summary>
        public MonsterSettingObject monsterSO_GoldSpawner_Ground;

        /// <summary>
        /// 随身飞行刷钱怪
        /// </summary>
        public MonsterSettingObject monsterSO_GoldSpawner_Flying;

        /// <summary>
        /// 随身地面刷水晶刷怪
        /// </summary>
        public MonsterSettingObject monsterSO_DiamondSpawner_Ground;

        /// <summary>
        /// 随身飞行刷水晶刷怪
        /// </summary>
        public MonsterSettingObject monsterSO_DiamondSpawner_Flying;

        #endregion

        /// <summary>
        /// 地板
        /// </summary>
        public ConstructItemSettingObject constructItemFloor;

        /// <summary>
        /// 平台
        /// </summary>
        public ConstructItemSettingObject constructItemPlatform;

        /// <summary>
        /// 传送门建筑列表
        /// </summary>
        public List<ConstructSettingObject> portalConstructSettingObjects = new List<ConstructSettingObject>();
    }

    //===================================================
    /// <summary>
    /// SingletonSetting设置
    /// </summary>
    public class GameConfigSingletonSetting : SingletonSetting<GameConfigSingletonSettingObject>
    {
        /// <summary>
        /// Each read goes through SettingCenter.GetSetting rather than a stored field. The getters
        /// below call GetSetting() directly on the referenced setting objects, so every reference
        /// in the asset must be assigned; an unassigned one only shows up when its property is
        /// first read.
        /// </summary>
        public static GameConfigSingletonSetting Inst => SettingCenter.GetSetting<GameConfigSingletonSetting>();

        #region 公共参数

        /// <summary>
        /// 是否启用实验性功能
        /// </summary>
        public bool EnableExperimentalFeature => SettingObject.enableExperimentalFeature;

        /// <summary>
        /// 主音频
        /// </summary>
        public AudioMixerGroup MasterAudioMixerGroup => SettingObject.masterAudioMixerGroup;

        /// <summary>
        /// 特效音频
        /// </summary>
        public AudioMixerGroup EffectAudioMixerGroup => SettingObject.effectAudioMixerGroup;

        /// <summary>
        /// 炮塔音频
        /// </summary>
        public AudioMixerGroup TurretAudioMixerGroup => SettingObject.turretAudioMixerGroup;

        /// <summary>
        /// 怪物音频
        /// </summary>
        public AudioMixerGroup MonsterAudioMixerGroup => SettingObject.monsterAudioMixerGroup;

        /// <summary>
        /// 地图物体音频
        /// </summary>
        public AudioMixerGroup MapObjectAudioMixerGroup => SettingObject.mapObjectAudioMixerGroup;

        /// <summary>
        /// Bgm音频
        /// </summary>
        public AudioMixerGroup BgmAudioMixerGroup => SettingObject.bgmAudioMixerGroup;

        /// <summary>
        /// 视频播放音频
        /// </summary>
        public AudioMixerGroup VideoAudioMixerGroup => SettingObject.videoAudioMixerGroup;

        /// <summary>
        /// 界面音频
        /// </summary>
        public AudioMixerGroup UiAudioMixerGroup => SettingObject.uiAudioMixerGroup;

        /// <summary>
        /// 范围提示材质
        /// </summary>
        public Material Material_EffectRange => SettingObject.material_EffectRange;

        /// <summary>
        /// 第一次进入游戏的难度
        /// </summary>
        public DifficultySetting DifficultySetting_FirstTimeEnterGame
            => SettingObject.difficultySetting_FirstTimeEnterGame.GetSetting();

        #endregion

        #region 建筑

        /// <summary>
        /// 核心
        /// </summary>
        public ConstructSetting ConstructSetting_Core => SettingObject.constructSetting_Core.GetSetting();


        /// <summary>
        /// 刷怪
        /// </summary>
        public ConstructSetting ConstructSetting_Spawner => SettingObject.constructSetting_Spawner.GetSetting();


        /// <summary>
        /// 魔纹物体设置
        /// </summary>
        public ConstructSetting ConstructSetting_LuminousCrystal => SettingObject.constructSO_LuminousCrystal.GetSetting();

        /// <summary>
        /// 大魔纹物体设置
        /// </summary>
        public ConstructSetting ConstructSetting_LargeLuminousCrystal
            => SettingObject.constructSO_LargeLuminousCrystal.GetSetting();

        #endregion

        #region 怪物

        /// <summary>
        /// 17关boss怪物设置
        /// </summary>
        public MonsterSetting MonsterSetting_Boss_17 => SettingObject.monsterSettingObject_Boss_17.GetSetting();

        #region 随身刷怪

        /// <summary>
        /// 随身地面刷钱怪
        /// </summary>
        public MonsterSetting MonsterSetting_GoldSpawner_Ground => SettingObject.monsterSO_GoldSpawner_Ground.GetSetting();


        /// <summary>
        /// 随身飞行刷钱怪
        /// </summary>
        public MonsterSetting MonsterSetting_GoldSpawner_Flying => SettingObject.monsterSO_GoldSpawner_Flying.GetSetting();


        /// <summary>
        /// 随身地面刷水晶刷怪
        /// </summary>
        public MonsterSetting MonsterSetting_DiamondSpawner_Ground => SettingObject.monsterSO_DiamondSpawner_Ground.GetSetting();


        /// <summary>
        /// 随身飞行刷水晶刷怪
        /// </summary>
        public MonsterSetting MonsterSetting_DiamondSpawner_Flying => SettingObject.monsterSO_DiamondSpawner_Flying.GetSetting();

        #endregion

        #endregion

        #region 地图物体

        /// <summary>
        /// 传送门建筑列表
        /// </summary>
        public ReadOnlyCollection<ConstructSetting> PortalConstructSettingObjects { get; private set; }

        /// <summary>
        /// 地板
        /// </summary>
        public ConstructItemSetting ConstructItemFloor => SettingObject.constructItemFloor.GetSetting();

        /// <summary>
        /// 平台
        /// </summary>
        public ConstructItemSetting ConstructItemPlatform => SettingObject.constructItemPlatform.GetSetting();

        #endregion


        /// <summary>
        /// PortalConstructSettingObjects is assigned only here, so it stays null until
        /// initialization has run. GetPortalConstructSetting and GetPortalConstructColorIndex both
        /// dereference it without a null check, so neither may be called before this point. The
        /// base initialization is kept ahead of reading SettingObject, so the order of these two
        /// steps should be preserved.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();

            //传送门建筑列表
            PortalConstructSettingObjects =
                SettingObject.portalConstructSettingObjects.TakeSettings().ToReadOnly();
        }

        #region 公共方法

        /// <summary>
        /// 获取传送门的建筑设置
        /// </summary>
        /// <param name="index">范围自动限制在传送门建筑列表的索引范围</param>
        public ConstructSetting GetPortalConstructSetting(int index)
        {
            // With an empty portal list the clamp bounds would become 0 and -1, which leaves no
            // valid index. Returning null here avoids an out-of-range access, so callers must
            // handle a null setting when no portals are configured.
            if (PortalConstructSettingObjects.Count <= 0)
                return null;

            // Out-of-range input is pulled to the nearest end rather than rejected. With three
            // portals, index 5 becomes 2 and index -1 becomes 0, while index 1 stays 1.
            index = index.Clamp(0, PortalConstructSettingObjects.Count - 1);
            // Once the list is non-empty, any int yields some portal setting, so callers cannot
            // tell a clamped request from an exact one.
            return PortalConstructSettingObjects[index];
        }

        /// <summary>
        /// 返回传送门建筑的颜色的索引
        /// </summary>
        public int GetPortalConstructColorIndex(Construct construct)
        {
            // The property pattern checks that construct is not null and that its Setting is not
            // null before the list search. Either missing value falls through to the -1 result
            // instead of searching for a null entry.
            if (construct is { Setting: { } }
                && PortalConstructSettingObjects.Contains(construct.Setting))
            {
                // The portal's position in the list serves as its color index. If the same setting
                // appears twice in the list, IndexOf gives the first position, so both entries
                // share one index. Contains and IndexOf each scan the list, which is two linear
                // passes per call.
                return PortalConstructSettingObjects.IndexOf(construct.Setting);
            }

            // -1 marks any construct that is not a configured portal, including a null construct
            // or one with no setting, so callers must test for it before indexing colors.
            return -1;
        }

        #endregion
    }
}
