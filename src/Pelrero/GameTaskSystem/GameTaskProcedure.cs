/*
 * Runs a sequence of game tasks defined by a configured setting. Spawn binds a pooled procedure to
 * its setting, records the task count, and has C_GameTasks build one GameTask per configured
 * entry; it picks the saved current task, or else the first. A switch goes through
 * ExitCurrentTask, which unlinks the current task through the GameTasks group reference and clears
 * it. EnterTask then looks up the new task by key, saves that key in Data, links the task and runs
 * its Start action. The ChangeCurrentTask action drives this switch from the logic framework, and
 * the setting classes turn edited setting objects into the task list and effector settings the
 * procedure reads.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Definition;
using Utility.GeneralObject;
using Utility.PoolSystem;
using Utility.SettingSystem;

namespace Pelrero.GameTaskSystem
{
    /// <summary>
    /// 游戏任务流程
    /// </summary>
    [LogicDefinition(GameTaskProcedure.CategoryKey, "游戏任务流程")]
    public class GameTaskProcedure : LogicGeneralObject<GameTaskProcedure>
    {
        public const string CategoryKey = "GameTaskProcedure";

        /// <summary>
        /// 当前游戏任务
        /// </summary>
        public GameTask CurrentTask => GameTasks.CurrentGameTask;

        #region Entity

        /// <summary>
        /// 生成游戏任务流程
        /// </summary>
        /// <returns></returns>
        public static GameTaskProcedure Spawn(string key)
        {
            // The setting must be bound before GameTasks.Init, because Init reads the task list
            // from SettingLogic.Setting.
            var newTower = SimplePools.Spawn<GameTaskProcedure>();
            newTower.SettingLogic.SetSetting(key);
            
            newTower.Data.taskCount = newTower.SettingLogic.Setting.GameTaskList.Count;
            // The key in Data.currentGameTask chooses which spawned task starts as current. When
            // no entry matches it, the first configured task is used.
            newTower.GameTasks.Init(newTower.Data.currentGameTask);
            return newTower;
        }
        
        /// <summary>
        /// 生成游戏任务流程
        /// </summary>
        /// <returns></returns>
        public static GameTaskProcedure Spawn()
        {
            var newTower = SimplePools.Spawn<GameTaskProcedure>();
            // Same steps as the keyed overload, but it uses the parameterless SetSetting overload
            // to choose the setting.
            newTower.SettingLogic.SetSetting();
            
            newTower.Data.taskCount = newTower.SettingLogic.Setting.GameTaskList.Count;
            newTower.GameTasks.Init(newTower.Data.currentGameTask);
            return newTower;
        }

        public void OnAddGameTask(GameTask gameTask)
        {
            // Links the task to this procedure under the GameTask relation, using the group
            // reference built in C_Refs.OnCreate.
            LogicUtility.Connect(Refs.GameTasks, gameTask);
        }

        public void OnRemoveGameTask(GameTask gameTask)
        {
            LogicUtility.Disconnect(Refs.GameTasks, gameTask);
        }

        public void ExitCurrentTask()
        {
            // Only the link and the in-memory pointer are cleared. Data.currentGameTask still
            // holds the key of the task that was left.
            OnRemoveGameTask(CurrentTask);
            GameTasks.CurrentGameTask = null;
        }

        public void EnterTask(string key)
        {
            // An unknown key does nothing, so after ExitCurrentTask the procedure is left with no
            // current task.
            if (GameTasks.GameTaskDict.TryGetValue(key, out var task))
            {
                GameTasks.CurrentGameTask = task;
                // Saving the key in the JSON-serialized data lets a later Spawn pick the same task
                // again through GameTasks.Init.
                Data.currentGameTask = key;
                OnAddGameTask(CurrentTask);
                // Start runs last, so when the task's start logic executes it is already current
                // and linked.
                CurrentTask.LocalAction(GameTask.Actions.Start).Execute();
            }
        }
        
        public void EnterTask()
        {
            // Re-enters the task that is already current, using its own setting key. This throws
            // NullReferenceException if CurrentGameTask is null, for example right after
            // ExitCurrentTask.
            EnterTask(GameTasks.CurrentGameTask.SettingLogic.Key);
        }

        #endregion
        
        /// <summary>
        /// 关系枚举
        /// </summary>
        [RelationEnum]
        public class Relations
        {
            /// <summary>
            /// Relation key under which C_Refs keeps the group of linked GameTask objects.
            /// </summary>
            [Standard("游戏任务流程", "游戏任务", "GameTask", true)]
            public const string GameTask = "GameTask";
        }

        #region CustomAction

        /// <summary>
        /// 自定义动作
        /// </summary>
        [ActionEnum]
        public class Actions
        {
            /// <summary>
            /// Parameter 0 is the GameTaskSetting of the target task, read as its key string when
            /// the action runs.
            /// </summary>
            [Action("切换当前任务")]
            [Param_Setting(0, typeof(GameTaskSetting), "目标任务")]
            public const string ChangeCurrentTask = "ChangeCurrentTask";
        }

        protected override bool OnAction(OnActionContext context)
        {
            // Non-local actions are left to the base class; only this object's own action keys are
            // handled here.
            if (!context.IsLocal)
                return base.OnAction(context);

            var paras = context.Parameters;
            switch (context.LocalKey)
            {
                case Actions.ChangeCurrentTask:
                {
                    // The old task is exited before the lookup. If the key is unknown, the
                    // procedure ends with no current task, yet the action still reports true.
                    var nextTask = paras[0].AsString();
                    ExitCurrentTask();
                    EnterTask(nextTask);
                    return true;
                }
                default:
                    return base.OnAction(context);
            }
        }

        #endregion

        #region Component

        /// <summary>
        /// 逻辑配置
        /// </summary>
        [Component]
        public C_LogicSettingLogic<GameTaskProcedureSetting> SettingLogic { get; } =
            new C_LogicSettingLogic<GameTaskProcedureSetting>();

        /// <summary>
        /// 数据
        /// </summary>
        [Component]
        public C_Data Data { get; } = new C_Data();

        /// <summary>
        /// Both fields are marked for JSON serialization. currentGameTask is the key Spawn passes
        /// to GameTasks.Init to restore the current task.
        /// </summary>
        public class C_Data : C_BaseData<GameTaskProcedure>
        {
            [JsonProperty]
            public int taskCount;
            [JsonProperty]
            public string currentGameTask;
        }

        /// <summary>
        /// 引用
        /// </summary>
        [Component]
        public C_Refs Refs { get; } = new C_Refs();

        public class C_Refs : C_BaseEntityRefs
        {
            public GroupRef<GameTask> GameTasks { get; private set; }

            protected override void OnCreate(GeneralObject obj)
            {
                base.OnCreate(obj);
                // Created after base.OnCreate, under the GameTask relation key that OnAddGameTask
                // and OnRemoveGameTask connect through.
                GameTasks = AddNewGroupRef<GameTask>(Relations.GameTask);
            }
        }
        
        /// <summary>
        /// 游戏任务数据
        /// </summary>
        [Component]
        public C_GameTasks GameTasks { get; } = new C_GameTasks();

        public class C_GameTasks : BaseComponent
        {
            public GameTask CurrentGameTask { get; set; }
            public Dictionary<string, GameTask> GameTaskDict { get; set; } = new Dictionary<string, GameTask>();

            public void Init(string currentGameTask)
            {
                // Rebuilds the lookup from the owner's setting, so SettingLogic must already hold
                // a setting when this runs.
                GameTaskDict.Clear();
                foreach (var gt in Obj.SettingLogic.Setting.GameTaskList)
                {
                    var newTask = GameTask.Spawn(gt);
                    // Dictionary.Add throws ArgumentException if two configured tasks share a key.
                    GameTaskDict.Add(gt.Key, newTask);
                    if (currentGameTask == gt.Key)
                    {
                        CurrentGameTask = newTask;
                    }
                }

                // Falls back to the first configured task. With an empty GameTaskList, First()
                // throws InvalidOperationException.
                if (CurrentGameTask is null)
                    CurrentGameTask = GameTaskDict.First().Value;
            }
        }
        #endregion


    }

    public class GameTaskProcedureSettingObject : SettingScriptableObject<GameTaskProcedureSetting>
    {
        public List<GameTaskSettingObject> gameTaskList = new List<GameTaskSettingObject>();
        public Utility.GameSystem.LogicFramework.Effector.LogicEffectorSettingObject effector = new Utility.GameSystem.LogicFramework.Effector.LogicEffectorSettingObject();
    }
    
    public class GameTaskProcedureSetting : LogicSetting<GameTaskProcedureSettingObject>
    {
        public List<GameTaskSetting> GameTaskList = new List<GameTaskSetting>();
        public Utility.GameSystem.LogicFramework.Effector.LogicEffectorSetting Effector { get; protected set; }
        protected override void OnInit()
        {
            base.OnInit();
            // Turns each setting object in the edited list into its GameTaskSetting, keeping list
            // order, so GameTasks.Init spawns tasks in that order.
            GameTaskList = SettingObject.gameTaskList.Select(gt => gt.GetSetting(false)).ToList();
            Effector = SettingObject.effector.GetSetting();
        }
        
        protected override void OnCollectComponents(OnCollectComponentContext context)
        {
            base.OnCollectComponents(context);
            // Registers the effector setting as a named component of this setting.
            context.Add(Effector, nameof(Effector));
        }
    }

    public class GameTaskSettingObject : SettingScriptableObject<GameTaskSetting>
    {
        public Utility.GameSystem.LogicFramework.Effector.LogicEffectorSettingObject effector = new Utility.GameSystem.LogicFramework.Effector.LogicEffectorSettingObject();
    }
    
    public class GameTaskSetting : LogicSetting<GameTaskSettingObject>
    {
        public Utility.GameSystem.LogicFramework.Effector.LogicEffectorSetting Effector { get; protected set; }
        protected override void OnInit()
        {
            base.OnInit();
            // Each task setting builds its effector setting from its setting object during
            // initialization.
            Effector = SettingObject.effector.GetSetting();
        }
        
        protected override void OnCollectComponents(OnCollectComponentContext context)
        {
            base.OnCollectComponents(context);
            context.Add(Effector, nameof(Effector));
        }
    }

}
