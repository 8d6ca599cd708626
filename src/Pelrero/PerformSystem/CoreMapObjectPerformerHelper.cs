/*
 * Keeps a static registry of live core visuals and sets each one's child objects to match the
 * battle's current core HP. The pool's spawn call registers the instance and shows the model for
 * the current HP, and despawn unregisters it. OnHitCore plays a timed hit display on every active
 * registered core, then restores the HP model.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Utility.GameSystem.PerformerSystem;
using Utility.PoolSystem;

namespace Pelrero.PerformSystem {
    public class CoreMapObjectPerformerHelper : MapObjectPerformerHelper {
        public GameObject hp3;
        public GameObject hp2;
        public GameObject hp1;
        public GameObject hit;

        /// <summary>
        /// Read live on every use, so each refresh shows the battle value at that moment rather
        /// than a cached one.
        /// </summary>
        public static int CoreHp => Main.Battle.CoreHP_Current;

        /// <summary>
        /// Shared by all instances and changed only in OnSpawn and OnDespawn; the Unity null test
        /// in OnHitCore skips entries whose object has been destroyed.
        /// </summary>
        public static List<CoreMapObjectPerformerHelper> Cores { get; } =
            new List<CoreMapObjectPerformerHelper>();

        /// <summary>
        /// Each coroutine is started on its own core, so it stops if that core is disabled;
        /// inactive cores are skipped because StartCoroutine cannot run on them.
        /// </summary>
        public static void OnHitCore() {
            foreach (var core in Cores) {
                if (core && core.isActiveAndEnabled) {
                    core.StartCoroutine(core.OnHit());
                }
            }
        }

        public override void OnSpawn(PoolEventContext context) {
            base.OnSpawn(context);
            Cores.Add(this);
            SetCoreByHp();
        }

        public override void OnDespawn(PoolEventContext context) {
            base.OnDespawn(context);
            Cores.Remove(this);
        }

        private IEnumerator OnHit() {
            hp3.SetActive(false);
            hp2.SetActive(false);
            hp1.SetActive(false);
            hit.SetActive(true);
            // Real-time wait, so the hit display lasts 0.7 seconds even when Time.timeScale is
            // changed or zero; the HP read afterwards may already be lower.
            yield return new WaitForSecondsRealtime(0.7f);
            SetCoreByHp();
        }

        /// <summary>
        /// Exactly one of the four objects ends up active; any HP outside 1 to 3, such as 0 or 4,
        /// falls to the default and shows the hit object.
        /// </summary>
        private void SetCoreByHp() {
            switch (CoreHp) {
                case 3:
                    hp3.SetActive(true);
                    hp2.SetActive(false);
                    hp1.SetActive(false);
                    hit.SetActive(false);
                    break;
                case 2:
                    hp3.SetActive(false);
                    hp2.SetActive(true);
                    hp1.SetActive(false);
                    hit.SetActive(false);
                    break;
                case 1:
                    hp3.SetActive(false);
                    hp2.SetActive(false);
                    hp1.SetActive(true);
                    hit.SetActive(false);
                    break;
                default:
                    hp3.SetActive(false);
                    hp2.SetActive(false);
                    hp1.SetActive(false);
                    hit.SetActive(true);
                    break;
            }
        }
    }
}
