/*
 * Drives a turret's ring of bullet visuals. Every frame it spins the center transform, matches the
 * particle speed of the bullet objects to the performer's animation speed and, while idle, shows
 * bullets in proportion to the magazine count. During a reload it moves a stage counter from 0 to
 * 3 as progress passes the quarter marks. Each stage spawns a short-lived trigger effect under one
 * slot and schedules ShowBullet half a second later to reveal bullets up to that slot. FindBullets
 * fills the list from the first child of each slot whenever it does not hold exactly four.
 */
using System.Collections.Generic;
using UnityEngine;
using Utility;
using Utility.PoolSystem;
using Pelrero.TurretSystem;

namespace Pelrero.PerformSystem {
    public class OTurretPerformHelper : TurretPerformHelper {
        public Transform center;

        public float rotateSpeed;

        public Transform bullet1;
        public Transform bullet2;
        public Transform bullet3;
        public Transform bullet4;

        public GameObject triggerPrefab;
        private readonly List<GameObject> m_stayBulletInstanceList = new();
        /// <summary>
        /// -1 means no reload reveal is running; 0 to 3 is the last slot whose trigger has played.
        /// It returns to -1 only when ShowBullet reveals the last slot.
        /// </summary>
        private int m_showed = -1;
        private Transform m_currentBullet;
        /// <summary>
        /// Starts at 0, so the first Update with a nonzero scale pushes that speed to the listed
        /// particles; changes of 0.01 or less are ignored.
        /// </summary>
        private float m_cachedTimeScale;

        /// <summary>
        /// TimeScale and Turret both read through TurretPerformer, so it has to be set before the
        /// first Update; OnSpawn sets it again on pool spawn.
        /// </summary>
        private void Awake() {
            if (TurretPerformer == null) {
                TurretPerformer = GetComponent<TurretPerformer>();
            }
        }

        private void Update() {
            if (Mathf.Abs(m_cachedTimeScale - TimeScale) > 0.01f) {
                m_cachedTimeScale = TimeScale;
                foreach (var bullet in m_stayBulletInstanceList) {
                    foreach (var particle in bullet.GetComponentsInChildren<ParticleSystem>()) {
                        var main = particle.main;
                        main.simulationSpeed = m_cachedTimeScale;
                    }
                }
            }

            // The angle grows with frame time multiplied by animation speed, so a TimeScale of 0
            // stops the spin.
            center.forward = center.forward.RotateAround(center.up, rotateSpeed * Time.deltaTime * TimeScale);
            if (Turret?.State is Turret.States.Idle) {
                if (m_stayBulletInstanceList.Count == 4) {
                    int max = Turret?.MagazineSize ?? 0;
                    int number = (Turret?.BulletNumber ?? 0).Clamp(0, max);
                    // After the magazine clamp and Remap, a result from 0 to 3 hides that slot and
                    // every later slot and makes it current; a result of 4 shows all four; any
                    // other result changes no visibility and makes slot 0 current. Slots before
                    // the index are not re-shown here.
                    number = number.Remap(0, max, 0, 4, RoundTypes.Floor);
                    if (number < 4 && number >= 0) {
                        var index = number.Clamp(0, 3);
                        m_currentBullet = m_stayBulletInstanceList[index].transform;
                        for (int i = index; i < m_stayBulletInstanceList.Count; i++) {
                            m_stayBulletInstanceList[i].SetActive(false);
                        }
                    } else {
                        m_currentBullet = m_stayBulletInstanceList[0].transform;
                        if (number == 4) {
                            foreach (var bullet in m_stayBulletInstanceList) {
                                bullet.SetActive(true);
                            }
                        }
                    }
                } else if (m_stayBulletInstanceList.Count != 4) {
                    FindBullets();
                }
            }

            var reloadProgress = ReloadProgress;
            if (Turret?.State is Turret.States.Reload) {
                // Each stage requires the one before it, so a large jump in progress can fire
                // several stages in one frame; for example, progress 0.3 on the first reload frame
                // fires stages 0 and 1 together. Stage 0 starts only while progress is above 0 and
                // below 0.5.
                if (reloadProgress > 0 && reloadProgress < 0.5f && m_showed == -1) {
                    m_showed = 0;
                    ShowTrigger(0);
                    // The delay is divided by TimeScale so the reveal keeps pace with the
                    // animation, for example 0.25 seconds at TimeScale 2.
                    Invoke(nameof(ShowBullet), 0.5f / TimeScale);
                }

                if (reloadProgress > 0.25f && m_showed == 0) {
                    m_showed = 1;
                    ShowTrigger(1);
                    Invoke(nameof(ShowBullet), 0.5f / TimeScale);
                }

                if (reloadProgress > 0.5f && m_showed == 1) {
                    m_showed = 2;
                    ShowTrigger(2);
                    Invoke(nameof(ShowBullet), 0.5f / TimeScale);
                }

                if (reloadProgress > 0.75f && m_showed == 2) {
                    m_showed = 3;
                    ShowTrigger(3);
                    Invoke(nameof(ShowBullet), 0.5f / TimeScale);
                }
            }
        }

        /// <summary>
        /// Reveals slots 0 through m_showed as it stands when the invoke fires, not when it was
        /// scheduled, so an earlier invoke can already show slots from later stages.
        /// </summary>
        private void ShowBullet() {
            if (m_showed < 0) return;
            int index = m_showed.Clamp(0, m_stayBulletInstanceList.Count - 1);
            for (int i = 0; i <= index; i++) {
                m_stayBulletInstanceList[i].SetActive(true);
            }

            // Reaching the last slot ends the cycle so the next reload can start at stage 0;
            // invokes still pending then stop at the guard above.
            if (m_showed == m_stayBulletInstanceList.Count - 1) {
                m_showed = -1;
            }
        }

        /// <summary>
        /// Spawns the trigger effect as a child of the slot for the given stage, sets its particles
        /// to the current animation speed and destroys it after one second divided by TimeScale;
        /// without a prefab nothing happens.
        /// </summary>
        private void ShowTrigger(int index) {
            if (triggerPrefab) {
                index = index.Clamp(0, m_stayBulletInstanceList.Count - 1);
                switch (index) {
                    case 0: {
                        var go = Instantiate(triggerPrefab, bullet1); // 魔法触发特效
                        foreach (var particle in go.GetComponentsInChildren<ParticleSystem>()) {
                            var main = particle.main;
                            main.simulationSpeed = TimeScale;
                        }

                        Destroy(go, 1f / TimeScale);
                        break;
                    }

                    case 1: {
                        var go = Instantiate(triggerPrefab, bullet2); // 魔法触发特效
                        foreach (var particle in go.GetComponentsInChildren<ParticleSystem>()) {
                            var main = particle.main;
                            main.simulationSpeed = TimeScale;
                        }

                        Destroy(go, 1f / TimeScale);
                        break;
                    }

                    case 2: {
                        var go = Instantiate(triggerPrefab, bullet3); // 魔法触发特效
                        foreach (var particle in go.GetComponentsInChildren<ParticleSystem>()) {
                            var main = particle.main;
                            main.simulationSpeed = TimeScale;
                        }

                        Destroy(go, 1f / TimeScale);
                        break;
                    }

                    case 3: {
                        var go = Instantiate(triggerPrefab, bullet4); // 魔法触发特效
                        foreach (var particle in go.GetComponentsInChildren<ParticleSystem>()) {
                            var main = particle.main;
                            main.simulationSpeed = TimeScale;
                        }

                        Destroy(go, 1f / TimeScale);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Takes only the first child of each slot, in slot order 1 to 4, so list index i matches
        /// slot i+1 only while every slot has a child; an empty slot shifts later entries down.
        /// </summary>
        private void FindBullets() {
            void AddBullet(Transform bulletParent) {
                if (bulletParent.childCount > 0) {
                    m_stayBulletInstanceList.Add(bulletParent.GetChild(0).gameObject);
                }
            }

            m_stayBulletInstanceList.Clear();
            AddBullet(bullet1);
            AddBullet(bullet2);
            AddBullet(bullet3);
            AddBullet(bullet4);
        }
    }
}
