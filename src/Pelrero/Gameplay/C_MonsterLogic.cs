/*
 * Builds, updates and tears down the monsters of each battle wave. GenerateCurrentWaveMonster
 * despawns the previous wave and computes each wave entry's HP from Difficulty. It spawns the
 * monsters in one of two orders, builds an enumerator over them and points the battle UI at the
 * wave's boss or elite. Each frame, OnUpdate refreshes AliveMonsters, sorted by remaining path
 * distance, which the range queries read. The wave listeners, OnWaveStart and OnWaveEnd, and the
 * core-hit flag read by IsHurtCore tie this component to the stage's wave flow.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Utility;
using Utility.GameSystem.LogicFramework;
using Utility.GeneralObject;
using Utility.GridSystem;
using Utility.PoolSystem;
using Utility.Random;
using Utility.UpdaterSystem;
using Pelrero.ConstructSystem;
using Pelrero.MonsterSystem;
using Pelrero.TurretSystem;
using Range = Pelrero.TurretSystem.Range;

namespace Pelrero.Gameplay
{
    partial class Battle
    {
        public partial class C_MonsterLogic : LogicGeneralObject<Battle>.BaseComponent
        {
            #region 生成与回收

            /// <summary>
            /// Every monster of the current wave. Its order is the spawn order, or ascending HP_Max
            /// for the Default order type, and GetMonsterEnumerator follows it.
            /// </summary>
            List<Monster> m_monsters = new List<Monster>();

            /// <summary>
            /// Per-entry spawn bookkeeping. restNum counts down in the Zigzag order until the entry
            /// is dropped.
            /// </summary>
            private class MonsterSpawnData
            {
                public MonsterSetting setting;
                public int restNum;
                public int index;
                public double hpMax;
            }

            public void GenerateCurrentWaveMonster()
            {
                var stageBattle = Battle.StageBattleLogic;
                var waveData = stageBattle.Wave_GetCurrentWaveData();
                var setting = waveData.setting;

                // Clears the core-hit flag so a new wave starts unharmed. OnWaveStart clears it
                // too before calling this.
                m_hurtCore = false;
                WavePathType = setting.GetPathType();

                // The previous wave's monsters are despawned before the list is cleared, so none
                // are left in the pool.
                foreach (var monster in m_monsters)
                {
                    DespawnMonster(monster);
                }

                m_monsters.Clear();

                using var spawnDataList = Buffers.SpawnList<MonsterSpawnData>();

                for (int i = 0; i < setting.WaveMonsters.Count; i++)
                {
                    var monsterSetting = setting.WaveMonsters[i];

                    // Ordinary waves take HP from the wave index plus the entry's position i in
                    // WaveMonsters. Other wave types take HP from the monster setting and the base
                    // wave index.
                    double hpMax;

                    if (setting.GetMonsterType() == MonsterTypes.Ordinary)
                    {
                        if (waveData.type == C_StageBattleLogic.WaveTypes.Base)
                        {
                            hpMax = Difficulty.GetBaseWaveMonsterHP(stageBattle.BaseWaveIndex, i);
                        }
                        else if (waveData.type == C_StageBattleLogic.WaveTypes.Endless)
                        {
                            hpMax = Difficulty.GetEndlessWaveMonsterHP(stageBattle.EndlessWaveIndex, i);
                        }
                        else
                        {
                            // Only Base and Endless waves are handled here; any other wave type
                            // aborts generation.
                            throw new Exception($"Unexpected wave data type value : {waveData.type}.");
                        }
                    }
                    else
                    {
                        hpMax = Difficulty.GetSpecialMonsterHP(monsterSetting.MonsterSetting,
                            stageBattle.BaseWaveIndex);
                    }

                    // The spawn count is scaled by the battle's extra-spawn factor. For example,
                    // Number 3 with a factor of 1 gives 3 × 2 = 6 monsters.
                    int num = monsterSetting.Number * (1 + Battle.Monster_ExtraSpawnNumberFactor);

                    spawnDataList.Add(new MonsterSpawnData
                    {
                        setting = monsterSetting.MonsterSetting,
                        hpMax = hpMax,
                        index = i,
                        restNum = num,
                    });
                }

                switch (setting.SpawnOrderType)
                {
                    // Default spawns every copy of one entry before moving to the next. It then
                    // sorts by HP_Max, so lower-HP monsters come first in the list and in the
                    // enumerator.
                    case WaveSetting.SpawnOrderTypes.Default:
                        foreach (var data in spawnDataList)
                        {
                            for (int j = 0; j < data.restNum; j++)
                            {
                                NewMonster(data.setting, data.hpMax);
                            }
                        }

                        spawnDataList.Clear();

                        m_monsters.Sort((l, r) => l.HP_Max.CompareTo(r.HP_Max));
                        break;
                    // Zigzag spawns one monster per entry on each pass and removes the exhausted
                    // entries. For example, entries A×2 and B×1 give the order A, B, A.
                    case WaveSetting.SpawnOrderTypes.Zigzag:
                        while (spawnDataList.Count > 0)
                        {
                            foreach (var data in spawnDataList)
                            {
                                NewMonster(data.setting, data.hpMax);
                                data.restNum--;
                            }

                            spawnDataList.RemoveAll(data => data.restNum <= 0);
                        }

                        break;
                    default:
                        throw new NotImplementedException();
                }

                // The enumerator is lazy, so the monster count is read on the first MoveNext, not
                // here.
                WaveMonsterEnumerator = GetMonsterEnumerator();

                //将关于第一波怪物的引用传送给关卡,以便初始化ui显示
                LocalEvent(nameof(Events.OnGenerateWaveMonster_End)).Execute();

                //为boss战初始化UI
                UICenter.View_Battle_Main.Boss_Clear();

                // A boss takes priority over an elite for the enemy panel. WaveBoss and WaveElite
                // are only reset in OnWaveEnd.
                if (WaveBoss != null)
                {
                    UICenter.View_Battle_Main.Boss_SetCurrentBoss(WaveBoss);
                    UICenter.View_Battle_Main.ForceToShowEnemyPanel();
                }
                else if (WaveElite != null)
                {
                    UICenter.View_Battle_Main.Boss_SetCurrentBoss(WaveElite);
                    UICenter.View_Battle_Main.ForceToShowEnemyPanel();
                }
            }

            /// <param name="hpFactor">基础波数怪物血量*该数值，以计算该怪物的血量</param>
            public Monster GenerateSpecialMonster(Construct spawner, MonsterSetting setting, double hpFactor)
            {
                // Spawns a monster on behalf of another construct, scaling HP off the wave's
                // maximum monster HP. It returns null outside ordinary waves.
                var stageBattleData = Battle.StageBattleLogic.Wave_GetCurrentWaveData();

                if (stageBattleData.setting.IsOrdinaryWave == false)
                    return null;

                // For a wave type that is neither Base nor Endless, the base HP becomes
                // double.MaxValue and a warning is logged. For example, a max HP of 200 with
                // hpFactor 0.5 gives 100.
                var medHpMax = stageBattleData.type == C_StageBattleLogic.WaveTypes.Base
                    ? Difficulty.GetBaseWaveMonsterHPMax(Battle.StageBattleLogic.BaseWaveIndex)
                    : stageBattleData.type == C_StageBattleLogic.WaveTypes.Endless
                        ? Difficulty.GetEndlessWaveMonsterHPMax(Battle.StageBattleLogic.EndlessWaveIndex)
                        : double.MaxValue;

                if (stageBattleData.type != C_StageBattleLogic.WaveTypes.Base &&
                    stageBattleData.type != C_StageBattleLogic.WaveTypes.Endless)
                {
                    Debug.LogWarning($"Unexpected wave data type value : {stageBattleData.type}.");
                }

                // This path skips NewMonster, so the handbook is not updated and the monster is
                // never tracked as the wave boss or elite.
                var monster = GenerateMonster(setting, medHpMax * hpFactor);

                monster.SetReleaseSpawner(spawner);
                monster.IsAutoRelease = true;

                return monster;
            }

            /// <summary>
            /// All monsters are despawned before the base pool handling runs.
            /// </summary>
            protected override void OnDespawn(PoolEventContext context)
            {
                DespawnAllMonster();

                base.OnDespawn(context);
            }

            /// <summary>
            /// Unlocks the monster's handbook entry, spawns it as auto-release and records the
            /// first Elite and first Boss created in the wave.
            /// </summary>
            private Monster NewMonster(MonsterSetting setting, double hpMax)
            {
                Game.Enemy_UnlockInHandBook(setting);

                var monster = GenerateMonster(setting, hpMax);

                monster.IsAutoRelease = true;

                switch (monster.Setting.Type)
                {
                    case MonsterTypes.Elite:
                        if (WaveElite == null)
                        {
                            WaveElite = monster; //只取第一个精英怪
                        }

                        break;
                    case MonsterTypes.Boss:
                        if (WaveBoss == null)
                        {
                            WaveBoss = monster; //只取第一个boss
                        }

                        break;
                }

                return monster;
            }

            #endregion

            #region 每帧更新

            protected override void OnUpdate(UpdateContext context)
            {
                base.OnUpdate(context);

                // AliveMonsters is refreshed first, so range queries made during monster updates
                // see this frame's alive set.
                UpdateAliveMonster();

                // Iterates a pooled copy, so m_monsters can change during a monster's update
                // without breaking the loop.
                using var monsterBufferList = Buffers.SpawnList(m_monsters);

                foreach (var monster in monsterBufferList)
                {
                    // Only Alive monsters are updated. NotPresent and Dead ones are skipped.
                    if (monster.State == Monster.MonsterStates.Alive)
                        context.Update(monster);
                }
            }

            #endregion

            #region 波数监听方法

            public void OnWaveStart()
            {
                m_hurtCore = false;
                GenerateCurrentWaveMonster();
            }

            public void OnWaveEnd()
            {
                // Despawns the wave and forgets its boss and elite, so the next wave's NewMonster
                // calls can record fresh ones.
                DespawnAllMonster();

                WaveBoss = null;
                WaveElite = null;
            }

            public void OnMonsterArriveCore(Monster monster)
            {
                // Only monsters flagged HurtCore count. Others can reach the core without failing
                // the wave's core-hit check.
                if (monster.HurtCore)
                {
                    m_hurtCore = true;
                }
            }

            #endregion

            #region 对外方法

            public bool IsHurtCore() => m_hurtCore;

            /// <summary>
            /// TrueForAll returns true for an empty list, so a wave with no monsters counts as all
            /// dead.
            /// </summary>
            public bool IsAllDead()
            {
                return m_monsters.TrueForAll(monster => monster.State == Monster.MonsterStates.Dead);
            }

            /// <summary>
            /// Collects the monsters not yet on the field and writes a random combination of n of
            /// them into result, as chosen by Rnd.
            /// </summary>
            public void GetRandomNotPresent(int n, IList<Monster> result)
            {
                using var buffer = Buffers.SpawnList<Monster>();

                foreach (var monster in m_monsters)
                {
                    if (monster.State == Monster.MonsterStates.NotPresent)
                    {
                        buffer.Add(monster);
                    }
                }

                Rnd.GetCombination_Item(buffer, n, result);
            }

            /// <summary>
            /// 每帧调用一次
            /// </summary>
            public void UpdateAliveMonster()
            {
                // A new list is built on every call. It is sorted by remaining path distance in
                // ascending order, so the monster closest to the end comes first.
                AliveMonsters = m_monsters.FindAll(monster => monster.State == Monster.MonsterStates.Alive);
                AliveMonsters.Sort((l, r) => {
                    var disL = l.Graphic.GetRestDistance();
                    var disR = r.Graphic.GetRestDistance();
                    return disL.CompareTo(disR);
                });
            }

            /// <summary>
            /// 如果参数为list，则结果按照怪物距离终点位置的距离排序，小的位于前
            /// </summary>
            public void CollectInRange(CubicGridCoord coord, RangeTable rangeTable, ICollection<Monster> result)
            {
                // Uses coordinates relative to coord, with the third component fixed at 0, as the
                // rangeTable key. Result order follows AliveMonsters as of its last refresh.
                foreach (var monster in AliveMonsters)
                {
                    var rltCoord = monster.GetCoord() - coord;

                    if (rangeTable.Contains((rltCoord.x, rltCoord.y, 0)))
                    {
                        result.Add(monster);
                    }
                }
            }

            /// <summary>
            /// Unlike the RangeTable overload, this one tests each monster's absolute coordinate
            /// against range.
            /// </summary>
            public void CollectInRange(Range range, ICollection<Monster> result)
            {
                foreach (var monster in AliveMonsters)
                {
                    if (range.Contains(monster.GetCoord()))
                    {
                        result.Add(monster);
                    }
                }
            }

            #endregion

            /// <summary>
            /// Yields the auto-release monsters in list order, up to the count read when iteration
            /// starts.
            /// </summary>
            private IEnumerator<Monster> GetMonsterEnumerator()
            {
                int num = m_monsters.Count;

                for (int i = 0; i < num; i++)
                {
                    if (m_monsters[i].IsAutoRelease)
                        yield return m_monsters[i];
                }
            }
        }
    }
}
