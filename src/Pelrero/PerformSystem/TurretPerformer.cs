/*
 * Plays a turret's animation and effects. Init binds a Turret. Shoot picks an attack action by
 * comparing target and current floor, hands it the targets' positions and scales animation speed
 * so the action fits the fire interval. Reload plays the reload pose and arms a one-shot timer
 * that returns to idle. Each update syncs the time scale and counts the timer down, while
 * LateUpdate turns the rotation root toward the first living target. Targeted VFX that report hits
 * call OnHit, which collects distinct monsters for Turret.OnHit, and despawning hands the instance
 * to ResetUtility.
 */
namespace Pelrero.PerformSystem
{
    using global::Utility;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using FairyGUI;
    using Pelrero;
    using Pelrero.MonsterSystem;
    using Pelrero.PerformSystem;
    using Pelrero.TurretSystem;
    using global::Utility.GameSystem.PerformerSystem;
    using global::Utility.PoolSystem;
    using global::Utility.UpdaterSystem;

    using ET;
    using UnityEngine;

    public class TurretPerformer : Performer, global::Utility.IReset 
    {
        public const string PoseIdle = "Atk_Idle";
        public const string PoseReload = "Act_Idle";

        /// <summary>
        /// Shoot uses Level1 when the target floor is below the turret's, Level3 when it is above,
        /// and Level2 otherwise or when that action is absent.
        /// </summary>
        public const string ActionAttackLevel1 = "Atk_Down";
        public const string ActionAttackLevel2 = "Atk";
        public const string ActionAttackLevel3 = "Atk_Up";

        public const string StateActive = "Active";
        public const string StateAttack = "Attack";
        public const string StateIdle = "Idle";
        public const string StateReload = "Reload";

        public const string TimePointLoopEnd = "LoopEnd";
        public const string TimePointOnShoot = "OnShoot";

        public const string ProjectileKey = "proj";
        
        
        public const string EventPlace = "OnPlace";
        public const string EventUpgrade = "OnUpgrade";
        public const string EventRemove = "OnRemove";
        public const string EventMouseEnter = "OnMouseEnter";
        public const string EventMouseExit = "OnMouseExit";
        public const string EventMonsterEnter = "OnMonsterEnter";
        public const string EventEquipEquipment = "OnEquipEquipment";
        
        
        
        
        /// <summary>
        /// Called from SpawnVFX with every spawned effect's GameObject.
        /// </summary>
        [ResetAttribute]
        public Action<GameObject> OnSpawnVFX;
        /// <summary>
        /// Callback run once when Timer counts down to zero; SetTimer replaces it and OnTimer
        /// clears it.
        /// </summary>
        [ResetAttribute]
        public Action ActionTimer;
        [ResetAttribute]
        public bool IsLookAtTarget { get; protected set; } = false;
        [ResetAttribute]
        public bool IsInBattle { get; set; } = false;

        public override bool EnableVFX => IsInBattle;
        

        [ResetRef]
        public Turret Turret { get; private set; }
        // 防止抽搐
        public Vector3 LookForward { get; private set; } = Vector3.forward;
        /// <summary>
        /// Seconds left until ActionTimer fires; it counts only while positive and is set to -1
        /// once it has fired.
        /// </summary>
        [ResetAttribute]
        public float Timer { get; protected set; }
        
        [ResetRef]
        public Transform transformRootRotationalY;

        
        
        void OnEnable()
        {
            // Breadth-first search for the child named Root_Rotational_Y; LookForward falls back
            // to world forward when that child is not found.
            transformRootRotationalY = UnityHelper.FindBFS(transform, t => t.name == "Root_Rotational_Y");

            LookForward = transformRootRotationalY?.forward ?? Vector3.forward;
        }

        void OnDisable()
        {
        }

        void LateUpdate()
        {
            IsLookAtTarget = LookAtTarget(Time.deltaTime);
        }
        
        public void Reset() => ResetUtility.Reset(this);

        
        // 调用方法， Shoot -> OnShoot -> 等待VFX 到达目标 -> OnHit
        protected void OnShoot()
        {
        }

        
        // HIT 时触发
        protected void OnHit(List<Transform> targets)
        {
            // List 缓冲
            using (Buffers.List<Monster> monsters = Buffers.SpawnList<Monster>(null))
            {
                // Several hit transforms can belong to one monster, so AddUnique keeps each
                // monster once; destroyed or empty transforms are skipped.
                foreach (var t in targets)
                {
                    if (!t)
                    {
                        continue;
                    }

                    MonsterBehaviour behaviour = t.GetComponent<MonsterBehaviour>();

                    if (behaviour && behaviour.Monster != null)
                    {
                        monsters.AddUnique(behaviour.Monster);
                    }
                }

                // Turret is null until Init is called, and then nothing receives the hit.
                Turret?.OnHit(monsters);
            }
        }

        protected void OnReLoadEnd()
        {
            EnterPose(PoseIdle);
        }
        
        /// <summary>
        /// Timer goes negative so UpdateTimer stops counting, and the callback is cleared after it
        /// runs so it fires only once.
        /// </summary>
        protected void OnTimer()
        {
            Timer = -1f;
            if (ActionTimer != null)
            {
                ActionTimer();
                ActionTimer = null;
            }
        }

        /// <summary>
        /// Attack actions restore normal speed and end the action on OnExit, idle and reload poses
        /// restore speed at LoopEnd, and the OnShoot time point forwards to OnShoot.
        /// </summary>
        protected override void OnTimePoint(Perform perform, string timePoint)
        {
            if (timePoint == "OnEnter")
            {
                var key = perform.Setting.Key;


                switch (key)
                {
                    // Reload
                    case PoseIdle:
                        break;
                    case PoseReload:
                        break;
                    // Attack
                    case ActionAttackLevel1:
                    case ActionAttackLevel2:
                    case ActionAttackLevel3:
                        break;
                    
                }
            }
            else if (timePoint == "OnExit")
            {
                var key = perform.Setting.Key;
                switch (key)
                {
                    // Attack
                    case ActionAttackLevel1:
                    case ActionAttackLevel2:
                    case ActionAttackLevel3:
                    {
                        // Shoot may have scaled AnimSpeed to fit the fire rate, so it returns to 1
                        // before the action ends.
                        AnimSpeed = 1;
                        ExitAction();
                    }
                        break;
                    case PoseIdle:
                        break;
                    case PoseReload:
                        break;
                }
            }
            else if (timePoint == TimePointLoopEnd)
            {
                var key = perform.Setting.Key;
                switch (key)
                {
                    // Reload
                    case PoseIdle:
                    case PoseReload:
                        AnimSpeed = 1;
                        break;
                    // Attack
                    // loopEnd 为动作结束时间点
                    case ActionAttackLevel1:
                    case ActionAttackLevel2:
                    case ActionAttackLevel3:
                        break;
                }
            }
            else if (timePoint == TimePointOnShoot)
            {
                OnShoot();
            }
        }

        protected override void OnSpawn(PoolEventContext context)
        {
            base.OnSpawn(context);

            EnterState(StateActive);
        }

        protected override void OnDespawn(PoolEventContext context)
        {
            base.OnDespawn(context);

            ExitState(StateActive);

            // Runs after the state exit, so attribute-marked fields are reset only once the
            // performer has left Active.
            Reset();
        }

        protected override void OnUpdate(UpdateContext context)
        {
            base.OnUpdate(context);

            // TimeScale
            TimeScale = Main.MainTimeScale;

            UpdateTimer(context.dt);
        }
        
        /// <summary>
        /// Must run before Shoot or Reload, which read Turret without a null check.
        /// </summary>
        public void Init(Turret turret)
        {
            Turret = turret;
            
            transformRootRotationalY = UnityHelper.FindBFS(transform, t => t.name == "Root_Rotational_Y");
            LookForward = transformRootRotationalY?.forward ?? Vector3.forward;
        }

        public void Shoot(float time = 1f, float compress = 1f)
        {
            int targetFloor = Turret.TargetFloor;
            int currentFloor = Turret.CurrentFloor;

            //默认动作
            string action = ActionAttackLevel2;

            //根据目标动作判等决定攻击动作
            if (targetFloor > currentFloor && ContainsAction(ActionAttackLevel3))
            {
                action = ActionAttackLevel3;
            }
            else if (targetFloor < currentFloor && ContainsAction(ActionAttackLevel1))
            {
                action = ActionAttackLevel1;
            }


            // With no targets nothing plays, even though an action was already chosen.
            if (Turret.Targets.IsEmpty())
            {
                return;
            }

            // The chosen action has no animation perform on this performer, so nothing plays.
            if (!m_animPerformDict.TryGetValue(action, out var animPerform))
            {
                return;
            }
            
            

            PerformContext context = new(this, animPerform);

            
            
            // 提前设置target
            using (Buffers.List<PosRef> posList = Buffers.SpawnList<PosRef>(null))
            {
                foreach (var target in Turret.Targets)
                {
                    posList.Add(new PosRef(target.Graphic.gameObject));
                }
            
                // 如果只有单个、多选择
                if (posList.Count > 1)
                {
                    // 生命周期设置为Follow
                    if (Turret.TurretCategory == Turret.Category.M ||
                        Turret.TurretCategory == Turret.Category.P)
                    {
                        if (Turret.AttackRangeType != Turret.AttackRangeTypes.Ray)
                        {
                            foreach (var t in animPerform.Setting.TimePointTriggerDict.Values)
                            {
                                foreach (var seting in t.VFXList_Spawn)
                                {
                                    seting.FollowTarget = true;
                                }
                            }
                        }
                    }
                }
            
                // Replaces the context's targets with the positions of every current target's
                // graphic.
                context.ClearTargets().AddTargets(posList);
            }


            // 动作播放一次，相对射速的时间
            float actionTime = GetActionLength(action);

            // Speed makes one play last time*compress. For example, a 0.8 s action with time 0.5
            // and compress 1 gives speed 1.6; if time is 2, speed is 1/compress, which is 2 when
            // compress is 0.5.
            if (time < actionTime)
            {
                AnimSpeed = actionTime / (time * compress);
            }
            else
            {
                AnimSpeed = 1f / compress;
            }

            EnterAction(action);
        }

        // time 为重新装弹时间
        // compress 为多次射击时，缩短部分
        public void Reload(float time = 1f, float compress = 1f)
        {
            // Length of the whole reload pose; segment 0 is the reload itself and segment 2 the
            // loop that follows it.
            float defaultTime = GetPoseLength(PoseReload);

            float reloadTime = GetPoseLength(PoseReload, 0);

            float perfectTime = GetPoseLength(PoseReload, 1);

            float loop = GetPoseLength(PoseReload, 2);


            float poseLength = reloadTime + loop;

            float tempSpeed = AnimSpeed;
            float tempTime = defaultTime;


            // For example, with reload 1 s and loop 0.5 s the pose needs 1.5 s. With time 1 and
            // compress 0.8, speed becomes 1.5/0.8 = 1.875 and the timer is 0.8 s. With time 3,
            // speed is 1 and the timer is 2.5 s.
            if (time < poseLength)
            {
                // 扩大压缩
                time *= compress;

                tempSpeed = poseLength / time;

                AnimSpeed = tempSpeed;

                tempTime = reloadTime * compress;
            }
            else
            {
                AnimSpeed = 1;
                tempTime = time - loop;
            }

            EnterPose(PoseReload);

            // When the timer ends, OnReLoadEnd switches back to the idle pose.
            SetTimer(tempTime, OnReLoadEnd);
        }
        
        /// <summary>
        /// Returns true when aiming is not needed or cannot be done, so callers waiting on
        /// IsLookAtTarget are never blocked by a missing target or setting.
        /// </summary>
        bool LookAtTarget(float dt)
        {
            Vector3 GetTargetDirection()
            {
                // Only the first target is aimed at; a missing, graphic-less or non-alive target
                // yields a zero vector, which means no turning.
                Monster target = Turret.Targets.FirstOrDefault();

                if (target == null || target.Graphic == null || target.State != Monster.MonsterStates.Alive)
                {
                    return Vector3.zero;
                }

                // Y is flattened so the turret turns only about the vertical axis.
                return (target.Graphic.transform.position - transform.position).SetY(0);
            }

            if (LookForward.normalized == Vector3.zero)
            {
                return true;
            }
            
            if (transformRootRotationalY)
            {
                // On the grid, the root is snapped to the current LookForward every frame before
                // any early return, so it holds its facing even with no target.
                if (Turret?.construct.IsOnGrid ?? false)
                {
                    transformRootRotationalY.rotation = Quaternion.LookRotation(LookForward, Vector3.up);
                }
            }

            TurretSetting setting = Turret?.Setting;
            
            // A null setting, or one with LookAtTarget off, skips aiming.
            if (setting is not { LookAtTarget: true })
            {
                return true;
            }
            
            
            Vector3 direction = GetTargetDirection();

            if (direction == Vector3.zero)
            {
                return true;
            }
            
            float tempSpeed = setting.RotateSpeed * TimeScale;
            Transform tempLookAtTransform = transformRootRotationalY ?? transform;

            float angle = Vector3.Angle(LookForward, direction);
            // Each frame moves a fraction dt*speed/angle + 0.2 of the way, and Slerp clamps it to
            // 1. For example, speed 180, dt 0.02 and a 90° gap give 0.24. A zero angle jumps
            // straight to the target.
            LookForward = Vector3.Slerp(LookForward, direction, angle > 0f ? dt * tempSpeed / angle + 0.2f : 1f);
            tempLookAtTransform.rotation = Quaternion.LookRotation(LookForward, Vector3.up);
            
            // Within 2° of the target direction counts as aimed.
            float lookAtAngle = 2f;
            bool flag = Vector3.Angle(LookForward, direction) < lookAtAngle;
                

            return flag;
        }

        
        // 生成完後设置相对关系
        protected override VFXPerformObject SpawnVFX(Perform perform, PerformVFXSetting vfx)
        {
            VFXPerformObject content = base.SpawnVFX(perform, vfx);

            if (content is TargetedPerformObject targetObject)
            {
                if (vfx.UseConstantRange)
                {
                    targetObject.SetAbsoluteDistance((float)Turret.CanAttackRange);
                }

                if (targetObject.InvokeHitAction)
                {
                    targetObject.ActionOnHitTarget += OnHit;
                }
            }

            OnSpawnVFX?.Invoke(content.gameObject);
            return content;
        }
        
        /// <summary>
        /// Scaled by TimeScale and fires once on crossing zero; for example, 0.1 s left with dt
        /// 0.05 and scale 2 reaches 0 and fires.
        /// </summary>
        protected void UpdateTimer(float dt)
        {
            if (Timer > 0)
            {
                Timer -= dt * TimeScale;
                if (Timer <= 0)
                {
                    OnTimer();
                }
            }
        }

        /// <summary>
        /// Negative times clamp to 0, and any pending callback is replaced, so only the latest
        /// call's action runs.
        /// </summary>
        protected void SetTimer(float time, Action action)
        {
            Timer = Mathf.Clamp(time, 0, float.MaxValue);

            ActionTimer = null;
            ActionTimer += action;
        }

        public void OnMouseEnter()
        {
            InvokeEvent(EventMouseEnter);
        }

        public void OnMouseExit()
        {
            InvokeEvent(EventMouseExit);
        }
    }
}
