// A task of a game task procedure (tutorial steps); missing from the sources, written from this game's callers.
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GeneralObject;
using Utility.PoolSystem;

namespace Pelrero.GameTaskSystem
{
    /// <summary>
    /// 游戏任务：由GameTaskProcedure按配置生成，进入时执行Start动作（效果由配置的Effector响应）
    /// </summary>
    [LogicDefinition(GameTask.CategoryKey, "游戏任务")]
    public class GameTask : LogicGeneralObject<GameTask>
    {
        /// <summary>
        /// Used as the relation and logic category name for game tasks; keep it in step with
        /// GameTaskProcedure.Relations.GameTask.
        /// </summary>
        public const string CategoryKey = "GameTask";

        /// <summary>
        /// Applies the setting before returning, so every task the procedure builds from its list
        /// is already configured.
        /// </summary>
        public static GameTask Spawn(GameTaskSetting setting)
        {
            var task = SimplePools.Spawn<GameTask>();
            task.SettingLogic.SetSetting(setting);
            return task;
        }

        /// <summary>
        /// 逻辑配置
        /// </summary>
        [Component]
        public C_LogicSettingLogic<GameTaskSetting> SettingLogic { get; } = new C_LogicSettingLogic<GameTaskSetting>();

        [RelationEnum]
        public class Relations { }

        /// <summary>
        /// 自定义动作
        /// </summary>
        [ActionEnum]
        public class Actions
        {
            /// <summary>
            /// Executed by GameTaskProcedure.EnterTask each time the task becomes current.
            /// </summary>
            [Action("开始任务")]
            public const string Start = nameof(Start);
        }
    }

    /// <summary>
    /// 逻辑对象的数据组件基类
    /// </summary>
    public abstract class C_BaseData<T> : GeneralObject.BaseComponent where T : GeneralObject
    {
    }
}
