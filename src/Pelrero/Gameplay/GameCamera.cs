/*
 * Drives the battle camera and its range overlay. In free mode, each focused frame turns mouse and
 * keyboard input into a horizontal angle, a vertical angle, a zoom distance and a planar movement,
 * then places the camera at focusPoint plus cameraDistance along cameraDirection, looking at the
 * focus. Hotkeys switch to a follow mode that clears enableControl, locks the cursor, hides
 * several HUD elements and trails a turret or monster transform; DisableSpecialMode undoes each of
 * these. The class also turns the mouse into world points and grid coordinates, and keeps a
 * per-tile Color32 buffer that OnRenderImage uploads and blits through a material; InitRange must
 * run before the buffer is used.
 */
using FairyGUI;
using Pelrero.MonsterSystem;
using Pelrero.PerformSystem;
using Pelrero.TurretSystem;
using UnityEngine;
using Utility;
using Utility.GridSystem;
using static UnityEngine.Vector3;
using CursorUtility = Utility.GameSystem.Miscellaneous.CursorUtility;

namespace Pelrero.Gameplay
{
    /// <summary>
    /// 游戏相机类
    /// </summary>
    public class GameCamera : MonoBehaviour
    {
        /// <summary>
        /// 范围源类型
        /// </summary>
        public enum RangeSourceTypes
        {
            /// <summary>
            /// 炮塔攻击范围
            /// </summary>
            [InspectorName("炮塔攻击范围")]
            TurretAttackRange,

            /// <summary>
            /// 地图物件效果范围
            /// </summary>
            [InspectorName("地图物件效果范围")]
            MapObjectEffectRange,

            /// <summary>
            /// 装备效果范围
            /// </summary>
            [InspectorName("装备效果范围")]
            EquipmentEffectRange
        }

        /// <summary>
        /// 特殊模式类型
        /// </summary>
        public enum SpecialModeType
        {
            /// <summary>
            /// 无
            /// </summary>
            None,

            /// <summary>
            /// 炮塔
            /// </summary>
            Turret,

            /// <summary>
            /// 怪物实体
            /// </summary>
            Monster
        }

        /// <summary>
        /// 主相机
        /// </summary>
        public Camera Camera { get; private set; }

        /// <summary>
        /// 地图
        /// </summary>
        public Map Map { get; set; }

        /// <summary>
        /// 移动速度
        /// </summary>
        [Range(5, 100)]
        public float moveSpeed = 30f;

        /// <summary>
        /// 摄像机距离焦点距离
        /// </summary>
        [Range(5, 25)]
        public float cameraDistance = 10;

        /// <summary>
        /// 相机方向
        /// </summary>
        public Vector3 cameraDirection = new Vector3(0, 1, 0);

        /// <summary>
        /// 焦点
        /// </summary>
        public Vector3 focusPoint;

        /// <summary>
        /// 鼠标移动速度
        /// </summary>
        public float mouseSpeed_Move = 1;

        /// <summary>
        /// 鼠标旋转速度
        /// </summary>
        public float mouseSpeed_Rotate = 1;

        /// <summary>
        /// 垂直最小角度
        /// </summary>
        public float angleVMin = 0.001f;

        /// <summary>
        /// 垂直最大角度
        /// </summary>
        public float angleVMax = 70f;

        /// <summary>
        /// 鼠标坐标
        /// </summary>
        public Vector2 mousePosition;

        /// <summary>
        /// 仿鼠标坐标
        /// </summary>
        public Vector2 fakeCursorPosition;

        /// <summary>
        /// 启用控制
        /// </summary>
        public bool enableControl = true;

        /// <summary>
        /// 启用移动
        /// </summary>
        public bool enableMove = true;

        /// <summary>
        /// 启用旋转
        /// </summary>
        public bool enableRotate = true;

        /// <summary>
        /// 启用滚轮缩放
        /// </summary>
        public bool enableScroll = true;

        /// <summary>
        /// 启用鼠标移动
        /// </summary>
        public bool enableMouseMove = true;

        /// <summary>
        /// 启用鼠标旋转
        /// </summary>
        public bool enableMouseRotate = true;

        /// <summary>
        /// 启用键盘移动
        /// </summary>
        public bool enableKeyboardMove = true;

        /// <summary>
        /// 启用键盘旋转
        /// </summary>
        public bool enableKeyboardRotate = true;

        /// <summary>
        /// 游戏特殊模式类型
        /// </summary>
        public SpecialModeType GameSpecialModeType;

        /// <summary>
        /// 特殊模式高度缩放
        /// </summary>
        public float specialModeHeightScale = 1.35f;

        /// <summary>
        /// 特殊模式长度缩放
        /// </summary>
        public float specialModelLengthScale = 1.75f;

        /// <summary>
        /// 特殊模式垂直最小角度
        /// </summary>
        public float specialModeAngleVMin = -45f;

        /// <summary>
        /// 特殊模式垂直最大角度
        /// </summary>
        public float specialModeAngleVMax = 70f;

        /// <summary>
        /// 相机角度H
        /// </summary>
        private float m_angleH = 180;

        /// <summary>
        /// 相机角度V
        /// </summary>
        private float m_angleV = 20;

        /// <summary>
        /// 特殊模式目标
        /// </summary>
        private Transform m_specialModeTarget;

        /// <summary>
        /// 特殊模式高度
        /// </summary>
        private float m_specialHeight = 1f;

        /// <summary>
        /// 特殊模式长度
        /// </summary>
        private float m_specialLength = 1f;

        /// <summary>
        /// 炮塔模式快捷键
        /// </summary>
        public KeyCode turretModeHotkey = KeyCode.F1;

        /// <summary>
        /// 怪物模式快捷键
        /// </summary>
        public KeyCode monsterModeHotkey = KeyCode.F2;

        /// <summary>
        /// 上一个快捷键
        /// </summary>
        public KeyCode prevHotkey = KeyCode.LeftArrow;

        /// <summary>
        /// 下一个快捷键
        /// </summary>
        public KeyCode nextHotkey = KeyCode.RightArrow;

        /// <summary>
        /// 显示攻击范围
        /// </summary>
        public bool showAttackRange;

        /// <summary>
        /// 范围效果遮罩
        /// </summary>
        private Texture2D m_rangeEffectMask;

        /// <summary>
        /// 范围效果材质
        /// </summary>
        private Material m_rangeEffectMaterial;

        /// <summary>
        /// 范围效果数据
        /// </summary>
        private Color32[] m_rangeEffectData;

        /// <summary>
        /// 宽度
        /// </summary>
        private int m_width;

        /// <summary>
        /// 高度
        /// </summary>
        private int m_height;

        /// <summary>
        /// 快捷键设置
        /// </summary>
        private BattleShortcutSetting m_hotkeySetting => Main.Game.Data.systemSetting.setting;

        private void Awake()
        {
            Camera = GetComponent<Camera>();
            // A zero movement leaves focusPoint unmoved, because a normalized zero vector stays
            // zero, so this call only places the camera at its starting offset before the first
            // Update.
            Move(Vector2.zero);

            // Enables both depth and depth-normals textures for this camera alongside its normal
            // render.
            Camera.depthTextureMode = DepthTextureMode.Depth | DepthTextureMode.DepthNormals;
        }

        private void Update()
        {
            UpdateTransform();
        }

        private void LateUpdate()
        {
            // LateUpdate runs after every Update, so the indicator sees this frame's camera pose;
            // the null-conditional skips the call when no battle exists.
            Main.Battle?.RangeIndicator.Update();
        }

        /// <summary>
        /// 刷新转换
        /// </summary>
        private void UpdateTransform()
        {
            // While the window is unfocused no input is read, so the camera keeps its last pose
            // and special mode is not stepped.
            if (!Application.isFocused)
                return;

            // Hotkeys are checked before the branch below, so a mode change in this frame already
            // picks the branch, since it flips enableControl.
            CheckCameraMode();

            if (enableControl)
            {
                // MouseRotate hides the cursor and shows a fake one while the middle button is
                // held, so this restores the real cursor and the default mouse state whenever
                // neither the right nor the middle button is down.
                if (!Input.GetMouseButton(1) && !Input.GetMouseButton(2))
                {
                    UICenter.View_Battle_Main.FakeCursor_Hide();
                    MouseClickManager.Inst.SetMouseState(MouseClickManager.MouseStates.Default);
                    Cursor.visible = true;
                }

                // Only keyboard input adds to movement; mouse dragging changes angles, not the
                // focus point.
                Vector2 movement = Vector2.zero;

                if (enableRotate)
                {
                    if (enableMouseRotate)
                        MouseRotate();

                    if (enableKeyboardRotate)
                        KeyboardRotate();
                }

                if (enableMove)
                {
                    if (enableKeyboardMove)
                        movement = KeyboardMove(movement);
                }

                if (enableScroll)
                    MouseScroll();

                // The clamp runs after both rotation sources, so their combined change stays in
                // range. A minimum of 0.001 rather than 0 keeps the direction from being exactly
                // parallel to up, which LookAt cannot resolve.
                m_angleV = Mathf.Clamp(m_angleV, angleVMin, angleVMax);

                // Up is tilted by angleV around x, then turned by angleH around y. With the
                // defaults V=20 and H=180 this gives about (0, 0.94, -0.34), so at distance 10 the
                // camera sits about 9.4 above and 3.4 toward -z from the focus.
                cameraDirection = Quaternion.Euler(new Vector3(m_angleV, m_angleH)) * up;

                // Rotates the keyboard vector by the yaw so that Up always moves away from the
                // camera. At H=180 the rotation is -360, the identity, so Up moves the focus
                // toward +z. At H=90 the camera sits on +x, and Up becomes (-1,0), moving the
                // focus toward -x.
                movement = Quaternion.Euler(0, 0, -m_angleH - 180) * movement;

                Move(movement);

                // LookAt runs after Move, so the camera faces the focus as it was after clamping.
                transform.LookAt(focusPoint);
            }
            else
            {
                // In follow mode a target that is null or has been destroyed returns the camera to
                // free mode.
                if (m_specialModeTarget == null)
                    DisableSpecialMode();
                else
                {
                    // An inactive target is replaced by stepping to the next one. The second null
                    // check is needed because that step can end in DisableSpecialMode.
                    if (!m_specialModeTarget.gameObject.activeInHierarchy)
                        TryChangeCameraTargetNext();

                    if (m_specialModeTarget == null)
                        DisableSpecialMode();
                    else
                        UpdateSpecialMode();
                }
            }
        }

        /// <summary>
        /// 记录鼠标位置
        /// </summary>
        public void RecordMousePosition()
        {
            // Stores the OS cursor position as the anchor for rotation. It flips y because
            // Input.mousePosition counts from the bottom edge while the fake cursor counts from
            // the top; with a 1080-pixel screen, y 100 becomes 980.
            mousePosition = CursorUtility.GetCursorPos();
            fakeCursorPosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
        }

        /// <summary>
        /// 鼠标旋转 中键旋转相机视角
        /// </summary>
        private void MouseRotate()
        {
            if (Input.GetMouseButtonDown(2))
            {
                // The anchor is taken only under the same UI condition that allows rotation, so a
                // drag that starts over FairyGUI content does not rotate the camera.
                if (MouseClickManager.Inst.ignoreUi || GRoot.inst.touchTarget == null)
                {
                    mousePosition = CursorUtility.GetCursorPos();
                    fakeCursorPosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
                }
            }

            if (Input.GetMouseButton(2))
            {
                if (MouseClickManager.Inst.ignoreUi || GRoot.inst.touchTarget == null)
                {
                    // Each frame the OS cursor is put back on the anchor and hidden, so the axes
                    // deliver deltas while the pointer stays still. The fake cursor at the
                    // recorded spot shows the motion instead, with the vertical delta negated.
                    CursorUtility.SetCursorPos(mousePosition);
                    Cursor.visible = false;

                    float deltaAngleH = mouseSpeed_Rotate * Input.GetAxis("Mouse X");
                    float deltaAngleV = mouseSpeed_Rotate * Input.GetAxis("Mouse Y");
                    m_angleH += deltaAngleH;
                    // The vertical angle is not clamped here; UpdateTransform clamps it after all
                    // input has been added.
                    m_angleV += deltaAngleV;
                    UICenter.View_Battle_Main.FakeCursor_Show(new Vector2(deltaAngleH, -deltaAngleV), fakeCursorPosition);

                    MouseClickManager.Inst.SetMouseState(MouseClickManager.MouseStates.CameraOperation);
                }
            }
        }

        /// <summary>
        /// 鼠标滚轮缩放
        /// </summary>
        private void MouseScroll()
        {
            // The axis is negated so scrolling forward brings the camera closer. An axis value of
            // 0.1 gives -0.1 × 30 = -3, so a distance of 10 becomes 7; the result is kept to
            // 5..25, the same range as the field's Range attribute.
            float deltaMaxMiniValue = 30;
            float deltaCameraDistance = -Input.GetAxis("Mouse ScrollWheel");
            if ((MouseClickManager.Inst.ignoreUi || GRoot.inst.touchTarget == null)
                && deltaCameraDistance != 0)
                cameraDistance = Mathf.Clamp(
                    value: cameraDistance + (deltaMaxMiniValue * deltaCameraDistance),
                    min: 5f,
                    max: 25f);
        }

        /// <summary>
        /// 键盘相机旋转
        /// </summary>
        private void KeyboardRotate()
        {
            // The steps are fixed per frame while a key is held, 2 degrees horizontally and 1
            // vertically, with no deltaTime scaling; the keys come from the player's shortcut
            // settings.
            float sampleAngleH = 2f;
            if (Input.GetKey(m_hotkeySetting.rotateCamera_Clockwise))
                m_angleH += sampleAngleH;
            if (Input.GetKey(m_hotkeySetting.rotateCamera_CounterClockwise))
                m_angleH -= sampleAngleH;

            float sampleAngelV = 1f;
            if (Input.GetKey(m_hotkeySetting.rotateCamera_AngleUp))
                m_angleV += sampleAngelV;
            if (Input.GetKey(m_hotkeySetting.rotateCamera_AngleDown))
                m_angleV -= sampleAngelV;
        }

        /// <summary>
        /// 键盘移动
        /// </summary>
        /// <param name="movement"></param>
        /// <returns></returns>
        private Vector2 KeyboardMove(Vector2 movement)
        {
            // Opposing keys cancel out, so each axis ends at -1, 0 or 1. A diagonal (1,1) is
            // normalized in Move, so it moves no faster than a straight press.
            if (Input.GetKey(m_hotkeySetting.camera_Left))
                movement.x -= 1;
            if (Input.GetKey(m_hotkeySetting.camera_Right))
                movement.x += 1;
            if (Input.GetKey(m_hotkeySetting.camera_Down))
                movement.y -= 1;
            if (Input.GetKey(m_hotkeySetting.camera_Up))
                movement.y += 1;

            return movement;
        }

        /// <summary>
        /// 相机移动
        /// </summary>
        /// <param name="movement"></param>
        private void Move(Vector2 movement)
        {
            // With moveSpeed 30 and a deltaTime of 0.02, the focus moves 0.6 units per frame in
            // any direction; the vector's y is applied to world z.
            Vector2 position = movement.normalized * moveSpeed * Time.deltaTime;
            focusPoint.x += position.x;
            focusPoint.z += position.y;

            // When a map is set, the focus is passed through Map.Clamp before the camera is
            // positioned from it.
            if (Map != null)
                focusPoint = Map.Clamp(focusPoint);

            // Uses the cameraDirection already stored, so during Awake and MoveToHome it reflects
            // the last computed angles.
            transform.position = focusPoint + cameraDistance * cameraDirection;
        }

        /// <summary>
        /// 检查相机模式
        /// </summary>
        private void CheckCameraMode()
        {
            // Each key is tested on its own, so several presses in one frame are all handled in
            // this order.
            if (Input.GetKeyDown(turretModeHotkey))
                TryChangeCameraTurretMode();

            if (Input.GetKeyDown(monsterModeHotkey))
                TryChangeCameraMonsterMode();

            if (Input.GetKeyDown(prevHotkey))
                TryChangeCameraTargetNext(false);

            if (Input.GetKeyDown(nextHotkey))
                TryChangeCameraTargetNext();
        }

        /// <summary>
        /// 尝试切换相机炮塔模式
        /// </summary>
        private void TryChangeCameraTurretMode()
        {
            // Pressing the hotkey while already following clears enableControl's false state via
            // DisableSpecialMode, so the key toggles follow mode off.
            if (!enableControl)
            {
                DisableSpecialMode();
                return;
            }

            // The turret to follow is the one under the hovered construct; if none is hovered, the
            // key only ensures free mode.
            Turret turret = Main.Battle?.StageConstructLogic.HoverConstruct?.Turret;

            if (turret == null)
            {
                DisableSpecialMode();
                return;
            }

            SetSpecialModeTurret(turret);
        }

        /// <summary>
        /// 尝试切换相机怪物模式
        /// </summary>
        private void TryChangeCameraMonsterMode()
        {
            // Works like the turret toggle; a fresh monster follow always starts from the first
            // alive monster.
            if (!enableControl)
            {
                DisableSpecialMode();
                return;
            }

            var monsters = Main.Battle?.MonsterLogic.AliveMonsters;

            if (monsters == null || monsters.Count < 1)
            {
                DisableSpecialMode();
                return;
            }

            SetSpecialModeMonster(monsters[0]);
        }

        /// <summary>
        /// 尝试切换相机目标到下一个
        /// </summary>
        /// <param name="next"></param>
        private void TryChangeCameraTargetNext(bool next = true)
        {
            // Called from the arrow keys and when the followed target becomes inactive. In None
            // mode it still runs DisableSpecialMode, which resets the cursor and HUD settings even
            // when the camera is already free.
            switch (GameSpecialModeType)
            {
                case SpecialModeType.None:
                    DisableSpecialMode();
                    break;

                case SpecialModeType.Turret:
                    // The current turret is recovered from the followed transform through its
                    // parent TurretPerformer, because only the transform is stored.
                    Turret turret = m_specialModeTarget.GetComponentInParent<TurretPerformer>()?.Turret;
                    if (turret == null)
                    {
                        DisableSpecialMode();
                        break;
                    }

                    // The pooled list is released by the using block even when break leaves it
                    // early.
                    using (var turretList = Buffers.SpawnList<Turret>(Main.Battle?.TurretsOnGrid))
                    {
                        if (turretList.Count < 1)
                        {
                            DisableSpecialMode();
                            break;
                        }

                        // If the current turret is missing from the list, IndexOf gives -1, so
                        // stepping forward lands on index 0. The result is then passed through
                        // Clamp with the Loop type before indexing.
                        int index = turretList.IndexOf(turret) + (next ? 1 : -1);
                        index = index.Clamp(0, turretList.Count, ClampTypes.Loop);

                        SetSpecialModeTurret(turretList[index]);
                    }
                    break;

                case SpecialModeType.Monster:
                    var monsters = Main.Battle?.MonsterLogic.AliveMonsters;
                    if (monsters == null || monsters.Count < 1)
                    {
                        DisableSpecialMode();
                        break;
                    }

                    // When the current target is inactive, the search is skipped and the camera
                    // falls to the first monster. When the target is found, the return stops the
                    // fallback below from running.
                    if (m_specialModeTarget.gameObject.activeSelf)
                        for (int i = 0, length = monsters.Count; i < length; i++)
                        {
                            if (monsters[i].Performer.transform == m_specialModeTarget)
                            {
                                int index = (i + (next ? 1 : -1)).Clamp(0, monsters.Count, ClampTypes.Loop);

                                SetSpecialModeMonster(monsters[index]);
                                return;
                            }
                        }

                    SetSpecialModeMonster(monsters[0]);
                    break;

                default:
                    DisableSpecialMode();
                    break;
            }
        }

        /// <summary>
        /// 设置特殊模式炮塔
        /// </summary>
        /// <param name="turret"></param>
        private void SetSpecialModeTurret(Turret turret)
        {
            if (turret == null)
            {
                DisableSpecialMode();
                return;
            }

            // The follow height is the collider's y size and the length is the smaller of x and z,
            // with 1 when there is no collider. A 2 × 3 × 1.5 collider gives a height of 3 and a
            // length of 1.5, so the camera sits 4.05 above the pivot and 2.625 behind it.
            BoxCollider collider = turret.Performer?.GetComponent<BoxCollider>();

            // Prefers transformRootRotationalY as the follow transform and falls back to the
            // performer's own transform when it is null.
            Transform target = turret.Performer?.transformRootRotationalY;
            if (target == null)
                target = turret.Performer?.transform;

            EnableSpecialMode(SpecialModeType.Turret,
                target,
                height: collider?.size.y ?? 1f,
                length: Mathf.Min(collider?.size.x ?? 1f, collider?.size.z ?? 1f));
        }

        /// <summary>
        /// 设置特殊模式怪物
        /// </summary>
        /// <param name="monster"></param>
        private void SetSpecialModeMonster(Monster monster)
        {
            if (monster == null)
            {
                DisableSpecialMode();
                return;
            }

            // Monsters use the default height of 1 and a fixed length of 1.5, which places the
            // camera 1.35 above the target and 2.625 behind it.
            EnableSpecialMode(SpecialModeType.Monster, monster.Performer?.transform, length: 1.5f);
        }

        /// <summary>
        /// 启用特殊模式
        /// </summary>
        /// <param name="modeType"></param>
        /// <param name="target"></param>
        /// <param name="height"></param>
        /// <param name="length"></param>
        private void EnableSpecialMode(SpecialModeType modeType, Transform target, float height = 1f, float length = 1f)
        {
            m_specialModeTarget = target;
            // The view direction is copied at once, so the first follow frame already faces the
            // target's way.
            transform.forward = m_specialModeTarget.forward;
            m_specialHeight = height;
            m_specialLength = length;
            GameSpecialModeType = modeType;
            // Clearing enableControl routes UpdateTransform to the follow branch and makes
            // OnRenderImage skip the range effect.
            enableControl = false;

            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;

            SystemConfig systemConfig = Main.Game.Data.systemSetting;
            systemConfig.SetBuildingMessageActive(false);
            // The monster HUD is hidden directly here, but DisableSpecialMode restores it from the
            // player's setting rather than forcing it visible.
            UICenter.View_Battle_Main.m_C_MonsterHudManager.visible = false;
            systemConfig.SetPathIndicatorLineActive(false);
            systemConfig.SetMonsterDamageNumberActive(false);
        }

        /// <summary>
        /// 刷新特殊模式
        /// </summary>
        private void UpdateSpecialMode()
        {
            // The camera is lifted above the target's pivot by the scaled height; a height of 1
            // gives 1.35.
            transform.position = m_specialModeTarget.position + up * m_specialHeight * specialModeHeightScale;

            // Orbiting only lasts while the middle button is held; otherwise the view snaps back
            // to the target's forward each frame.
            if (Input.GetMouseButton(2)
                && (MouseClickManager.Inst.ignoreUi || GRoot.inst.touchTarget == null))
            {
                float deltaAngleH = mouseSpeed_Rotate * Input.GetAxis("Mouse X");
                float deltaAngleV = mouseSpeed_Rotate * Input.GetAxis("Mouse Y");
                transform.forward = transform.forward.RotateAround(up, deltaAngleH);
                // angle is the current pitch, measured about the camera's right axis between
                // forward and its horizontal projection. deltaV is trimmed so pitch plus delta
                // stays within -45..70 by default; at a pitch of 65, a delta of 10 is cut to 5.
                var angle = SignedAngle(transform.forward, transform.forward.SetY(0), transform.right);
                if (angle + deltaAngleV < specialModeAngleVMin)
                    deltaAngleV = specialModeAngleVMin - angle;
                else if (angle + deltaAngleV > specialModeAngleVMax)
                    deltaAngleV = specialModeAngleVMax - angle;

                transform.forward = transform.forward.RotateAround(-transform.right, deltaAngleV);
            }
            else
                transform.forward = m_specialModeTarget.forward;

            // The camera is pushed back along the horizontal part of its view only, so pitching
            // changes neither its height nor its distance; a monster ends 1.5 × 1.75 = 2.625
            // behind.
            transform.position += transform.forward.SetY(0).normalized * -m_specialLength * specialModelLengthScale;
        }

        /// <summary>
        /// 关闭特殊模式
        /// </summary>
        public void DisableSpecialMode()
        {
            // Public so other code can leave follow mode; it resets every value that
            // EnableSpecialMode set.
            m_specialModeTarget = null;
            m_specialHeight = 1f;
            m_specialLength = 1f;
            GameSpecialModeType = SpecialModeType.None;
            enableControl = true;

            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;

            SystemConfig systemConfig = Main.Game.Data.systemSetting;
            systemConfig.SetBuildingMessageActive(true);
            systemConfig.SetMonsterHudActiveAsSetting();
            systemConfig.SetPathIndicatorLineActive(true);
            systemConfig.SetMonsterDamageNumberActive(true);
        }

        /// <summary>
        /// 回到家
        /// </summary>
        public void MoveToHome()
        {
            // Does nothing without a map.
            if (Map == null) return;

            focusPoint = Map.CenterPosition;
            // UpdateTransform applies the new focus at once, but it returns early while the window
            // is unfocused and does not use the focus in follow mode.
            UpdateTransform();
        }

        /// <summary>
        /// 获取鼠标在Y坐标上的位置
        /// </summary>
        /// <param name="y"></param>
        /// <returns></returns>
        public Vector3 GetMousePositionAtY(float y = 0f)
        {
            var planeNormal = new Vector3(0, -1, 0);
            var ray = Camera.ScreenPointToRay(Input.mousePosition);
            // Intersects the mouse ray with the horizontal plane at height y. With the origin at y
            // 10, a direction y of -0.5 and a target of 0, the distance is 10 / 0.5 = 20, and the
            // point lands at y 0.
            var distance = (ray.origin.y - y) / Dot(ray.direction, planeNormal);

            return ray.origin + ray.direction * distance;
        }

        /// <summary>
        /// 获取鼠标表示的坐标
        /// </summary>
        /// <returns></returns>
        public CubicGridCoord GetMouseCoord()
        {
            Ray ray = Camera.ScreenPointToRay(Input.mousePosition);
            // Only building and floor layers are hit; when nothing is hit, the mouse is projected
            // onto the ground plane at y 0.
            if (Physics.Raycast(ray, out RaycastHit hit, float.MaxValue, LayerUtility.LayerMaskBuilding | LayerUtility.LayerMaskFloor))
            {
                // The hit point is nudged 0.01 toward the hit object's pivot so that a point on a
                // face falls inside that object's cell. Its height is then floored to a whole
                // level no lower than 0, so 1.999 becomes 1.
                var position = hit.point + (hit.transform.position - hit.point).normalized * 0.01f;
                position.y = Mathf.Max(0f, Mathf.Floor(position.y));
                return Map.PosToCoord(position);
            }
            else
                return Map.PosToCoord(GetMousePositionAtY());
        }

        /// <summary>
        /// 初始化范围
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public void InitRange(int width, int height)
        {
            // The buffer and the texture share the same width × height layout. Point filtering
            // stops a tile's texel from blending with its neighbours. AddRangeTile, ClearRange and
            // OnRenderImage all expect this call to have been made.
            m_width = width;
            m_height = height;

            m_rangeEffectData = new Color32[width * height];
            m_rangeEffectMask = new Texture2D(width, height, TextureFormat.RGBA32, false)
            {
                filterMode = FilterMode.Point,
                wrapMode = TextureWrapMode.Clamp,
            };
            m_rangeEffectMaterial = GameConfigSingletonSetting.Inst.Material_EffectRange;
        }
        /// <summary>
        /// 添加范围图块
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void AddRangeTile(int x, int y, RangeSourceTypes type)
        {
            // Tiles outside the grid are ignored. The buffer is row-major: with a width of 5, tile
            // (2,3) is at index 17. Each channel is a byte counter of overlapping sources: r for
            // turrets, g for map objects, b for equipment.
            if (x < 0 || m_width <= x || y < 0 || m_height <= y)
                return;

            switch (type)
            {
                case RangeSourceTypes.TurretAttackRange:
                    m_rangeEffectData[(y * m_width) + x].r++;
                    break;

                case RangeSourceTypes.MapObjectEffectRange:
                    m_rangeEffectData[(y * m_width) + x].g++;
                    break;

                case RangeSourceTypes.EquipmentEffectRange:
                    m_rangeEffectData[(y * m_width) + x].b++;
                    break;
            }
        }
        /// <summary>
        /// 清理范围
        /// </summary>
        public void ClearRange()
        {
            for (int i = 0; i < m_rangeEffectData.Length; i++)
            {
                // Color.black converts to Color32 (0,0,0,255), so clearing zeroes every counter
                // but leaves alpha at 255.
                m_rangeEffectData[i] = Color.black;
            }
        }

        private void OnRenderImage(RenderTexture source, RenderTexture destination)
        {
            // Without a map, with the overlay off, in follow mode, or before InitRange, the frame
            // is copied through unchanged.
            if (Map == null || !showAttackRange || !enableControl || m_rangeEffectData.IsNullOrEmpty())
            {
                Graphics.Blit(source, destination);
                return;
            }

            var worldToCameraMatrix = Camera.worldToCameraMatrix;
            // The GPU version of the projection matches the platform's clip conventions. Its
            // view-projection inverse and the camera-to-world matrix are published globally for
            // shaders to use.
            var projectionMatrix = GL.GetGPUProjectionMatrix(Camera.projectionMatrix, false);
            var viewProjectionMatrix = projectionMatrix * worldToCameraMatrix;
            Shader.SetGlobalMatrix("_ViewProjInv", viewProjectionMatrix.inverse);

            Matrix4x4 matrix = Camera.cameraToWorldMatrix;
            Shader.SetGlobalMatrix("_ViewToWorld", matrix);

            // The buffer is uploaded on every rendered frame, so changes from AddRangeTile and
            // ClearRange show on the next render with no other call.
            m_rangeEffectMask.SetPixels32(m_rangeEffectData);
            m_rangeEffectMask.Apply();
            m_rangeEffectMaterial.SetTexture("_Range", m_rangeEffectMask);

            // The map's x and y sizes are sent as the material's grid width and height floats.
            var gridSize = Map.Size;
            m_rangeEffectMaterial.SetFloat("_GridWidth", gridSize.x);
            m_rangeEffectMaterial.SetFloat("_GridHeight", gridSize.y);

            Graphics.Blit(source, destination, m_rangeEffectMaterial);
        }
    }
}
