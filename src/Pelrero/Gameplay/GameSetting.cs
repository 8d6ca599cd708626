/*
 * Defines the general game setting: a serialized object with a split-target construct reference, a
 * reveal icon and two component setting objects, plus its runtime side. Initialization resolves
 * the stats table and effector settings and stores them. Component collection then registers those
 * two objects under fixed names. Since they are assigned only in OnInit, collection depends on
 * initialization having run first.
 */
using UnityEngine;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Effector;
using Utility.SettingSystem;
using Pelrero.ConstructSystem;

namespace Pelrero.Gameplay
{
    //===================================================
    /// <summary>
    /// 游戏设置
    /// <para>不什么类型的建筑，怪物，npc等都能用的设置，需要扩展请在SO中添加</para>
    /// </summary>
    public class GameSettingObject : SettingScriptableObject<GameSetting>
    {
        /// <summary>
        /// 双劈目标的设置
        /// </summary>
        public ConstructSettingObject splitTargetSetting;

        /// <summary>
        /// 探测器显示范围
        /// </summary>
        public Texture2D crossRevealIcon;

        #region 组件

        /// <summary>
        /// Stats配置
        /// </summary>
        public LogicPropertyDataTableSettingObject stats = new LogicPropertyDataTableSettingObject();

        /// <summary>
        /// 效果处理
        /// </summary>
        public LogicEffectorSettingObject effector = new LogicEffectorSettingObject();

        #endregion
    }

    //===================================================
    /// <summary>
    /// 游戏设置
    /// </summary>
    public class GameSetting : LogicSetting<GameSettingObject>
    {
        #region 公共参数

        /// <summary>
        /// Stats配置
        /// </summary>
        public LogicPropertyDataTableSetting Stats { get; private set; }

        /// <summary>
        /// 效果处理
        /// </summary>
        public LogicEffectorSetting Effector { get; private set; }

        /// <summary>
        /// 双劈目标的设置
        /// </summary>
        public ConstructSetting SplitTargetSetting => SettingObject.splitTargetSetting.GetSetting();

        /// <summary>
        /// 探测器显示范围
        /// </summary>
        public Texture2D CrossRevealIcon => SettingObject.crossRevealIcon;

        #endregion


        /// <summary>
        /// Both component settings are resolved once with autoInit: true and kept in properties.
        /// SplitTargetSetting, by contrast, calls GetSetting() on every read.
        /// </summary>
        protected override void OnInit()
        {
            //赋值
            Stats = SettingObject.stats.GetSetting(autoInit: true);
            Effector = SettingObject.effector.GetSetting(autoInit: true);
        }

        /// <summary>
        /// The base components are collected first, then the two resolved settings are added under
        /// the keys "Stats" and "Effector"; anything looking them up by name depends on those exact
        /// strings.
        /// </summary>
        protected override void OnCollectComponents(OnCollectComponentContext context)
        {
            base.OnCollectComponents(context);

            //添加组件
            context.Add(Stats, "Stats");
            context.Add(Effector, "Effector");
        }
    }
}
