/*
 * Warms object pools for visual effects at startup. It loads every PerformerSettingObject under
 * Resources and queues a task that preloads each distinct VFX prefab, spreading the work over
 * frames. Update drives the task queue through its own updater, and once the queue is empty the
 * component removes itself.
 */
namespace Pelrero
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using Utility;
    using Utility.GameSystem.PerformerSystem;
    using Utility.PoolSystem;
    using Utility.TaskSystem;
    using Utility.UpdaterSystem;

    public class PreloadManager : SingletonBehaviour<PreloadManager>
    {
        private readonly Updater m_updater = new Updater();
        private readonly TaskUpdater m_taskUpdater = new TaskUpdater();

        /// <summary>
        /// With both at 5, each prefab adds 5 to the frame's count and triggers a pause, so one
        /// prefab is done per step; with 3 and 5 the pause comes after two prefabs, at 6 instances.
        /// </summary>
        public int VfxPreLoadCount { get; set; } = 5;

        public int VfxPreLoadCountPerFrame { get; set; } = 5;

        private void Start()
        {
            PreLoad();
        }

        private void Update()
        {
            m_updater.Update(Time.deltaTime);
            m_updater.UpdateTarget(m_taskUpdater);

            if (m_taskUpdater.Count == 0)
            {
                // Destroys only this component, not its GameObject.
                Destroy(this);
            }
        }

        private void PreLoad()
        {
            PreLoadVfx();
        }

        private void PreLoadVfx()
        {
            var performerSettingObjects = Resources.LoadAll<PerformerSettingObject>(string.Empty);

            // The loaded array is captured in the lambda; the iterator body runs step by step from
            // the task updater, not here.
            m_taskUpdater.AddNew(() => PreLoadOnebyOne(performerSettingObjects));

            IEnumerator PreLoadOnebyOne(IEnumerable<PerformerSettingObject> vfxSettingObjects)
            {
                int preLoadCount = 0;
                int oncePreLoadCount = 0;

                // Remembers prefabs already preloaded, so a prefab shared by several settings is
                // pooled only once.
                using (var set = Buffers.SpawnSet<GameObject>())
                {
                    foreach (var vfxSettingObject in vfxSettingObjects)
                    {
                        var resources = vfxSettingObject.resources;

                        foreach (var VFXPerformObject in resources.vfxObjects)
                        {
                            if (set.Contains(VFXPerformObject.gameObject))
                            {
                                continue;
                            }

                            set.Add(VFXPerformObject.gameObject);

                            UnityPools.PreLoad(VFXPerformObject.gameObject, VfxPreLoadCount);
                            preLoadCount += VfxPreLoadCount;
                            oncePreLoadCount += VfxPreLoadCount;

                            if (oncePreLoadCount >= VfxPreLoadCountPerFrame)
                            {
                                oncePreLoadCount = 0;
                                // Pauses the task here, so the remaining prefabs continue on a
                                // later Update.
                                yield return TaskCmds.Wait;
                            }
                        }
                    }

                    // The total counts requested instances, not distinct prefabs.
                    Debug.Log($"PreLoad complete: {preLoadCount}");
                }
            }
        }
    }
}
