/*
 * Shows a detail panel for the selected turret near its screen position: names, icon, size, attack
 * attributes, equipment slots, trait and mod rows, and buttons to remove, destroy or upgrade it.
 * The turret is stored only as a Guid and resolved again on each access, so once it stops
 * resolving, the update paths hide the panel. SetTurret moves event subscriptions from the old
 * turret to the new one and rebuilds everything. UpdateUI refreshes position and button states,
 * while SlowUpdateUI rebuilds the attribute texts. Equipment and mod events from the subscribed
 * turret rebuild the attached section.
 */
using FairyGUI;
using FairyGUI.Utils;
using System;
using UnityEngine;
using Utility;
using Utility.GeneralObject;
using Pelrero.TurretSystem;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;
using System.Collections.Generic;
using Pelrero;
using Pelrero.EquipmentSystem;
using Utility.GameSystem.LocalizationSystem;

namespace PelreroBattleUI
{
    public class UI_C_TowerMessage : GComponent
    {
        public UI_C_TowerMessage_Basic m_C_BasicMessage;
        public UI_C_TowerMessage_Attach m_C_AttachMessage;
        public const string URL = "ui://rkteh6xhtmr312l";

        private Guid m_turretId = Guid.Empty;
        private bool m_equipmentsDirty = false;
        /// <summary>
        /// Maps each equipped item to its slot row, so a removal can play the demount animation on
        /// the right row; it is refilled on each ReloadEquipments.
        /// </summary>
        private Dictionary<Equipment, UI_C_TowerMessage_Equip_Item> EquipUIDict = new Dictionary<Equipment, UI_C_TowerMessage_Equip_Item>();
        private UI_Btn_TowerMessage_Remove m_Btn_Remove;

        public static UI_C_TowerMessage CreateInstance()
        {
            return (UI_C_TowerMessage)UIPackage.CreateObject("PelreroBattleUI", "C_TowerMessage");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_C_BasicMessage = (UI_C_TowerMessage_Basic)GetChildAt(0);
            m_C_AttachMessage = (UI_C_TowerMessage_Attach)GetChildAt(1);
        }

        /// <summary>
        /// Resolved from m_turretId on every use; the null checks in the update methods rely on
        /// this lookup yielding null when no turret matches.
        /// </summary>
        private Turret Turret => GeneralObject.Get<Turret>(m_turretId);
        private Construct Construct => Turret?.construct;
        private Battle Battle => Main.Battle;

        // funcs

        public void Show() { visible = true; }

        public void Hide()
        {
            visible = false;
            // Clearing the selection also unsubscribes from the previous turret's events through
            // OnTurretChange.
            SetTurret(null);
        }

        public void SetTurret(Turret turret)
        {
            // The old turret must be read before m_turretId changes, because Turret is derived
            // from that id and OnTurretChange needs it to unsubscribe.
            var oldTurret = Turret;
            m_turretId =
                turret == null
                ? Guid.Empty
                : turret.Id;

            OnTurretChange(oldTurret, turret);

            // Tests the resolved Turret rather than the argument, so a turret whose id does not
            // resolve also leaves the panel hidden.
            if (Turret == null)
            {
                visible = false;
            }
            else
            {
                // Attached lists and buttons are rebuilt first, then both update paths run, so the
                // panel is complete when it opens.
                ReloadUI_Attach();
                ReloadButtons();
                UpdateUI();
                SlowUpdateUI();
            }
        }

        public Turret GetTurret() => Turret;

        /// <summary>
        /// Light refresh of position and button enable states; the equipment rebuild runs only
        /// while m_equipmentsDirty is set, and the flag is cleared before rebuilding.
        /// </summary>
        public void UpdateUI()
        {
            if (Turret == null)
            {
                Hide();
            }
            else
            {
                UpdatePosition();
                UpdateButtons();
                if (m_equipmentsDirty)
                {
                    m_equipmentsDirty = false;
                    ReloadEquipments();
                }
            }
        }

        /// <summary>
        /// Rebuilds the name, icon, size and attribute rows; SetTurret calls it once, and it hides
        /// the panel if the turret is gone.
        /// </summary>
        public void SlowUpdateUI()
        {
            if (Turret == null)
            {
                Hide();
            }
            else
            {
                UpdateUI_Basic();
            }
        }

        public void UpdatePosition()
        {
            // Expects a selected turret, since Turret is dereferenced without a check; the
            // projected point has y flipped for FairyGUI before conversion.
            Vector3 position = Camera.main.WorldToScreenPoint(Turret.construct.GetCenterPosition());
            position.y = Screen.height - position.y;
            position =
                GRoot.inst.GlobalToLocal(new Vector2(position.x, position.y));
            float topBound = UICenter.View_Battle_Main.m_C_TopPanel.position.y + UICenter.View_Battle_Main.m_C_TopPanel.height;
            float downBound = GRoot.inst.height - UICenter.View_Battle_Main.m_C_TaskBar.height;
            int leftBound = 0;
            float rightBound = GRoot.inst.width - UICenter.View_Battle_Main.RightUI_Bound();
            // The clamps treat position as the panel's bottom centre: the top edge is y − height
            // and the sides are x ± width/2; a top edge above the top panel is pushed down to sit
            // on topBound.
            if (position.y - height < topBound)
            {
                position.y = topBound + height;
            }
            if (position.y > downBound)
            {
                position.y = downBound;
            }
            // The left clamp puts the left edge at 0, the value of leftBound.
            if (position.x - width / 2f < leftBound)
            {
                position.x = width / 2f;
            }
            // Example: width 200, right bound 1000 and x 950 give a right edge of 1050, so x
            // becomes 900.
            if (position.x + width / 2f > rightBound)
            {
                position.x = rightBound - width / 2f;
            }
            this.position = position;
        }

        // basic

        private void UpdateUI_Basic()
        {
            var turret = Turret;
            var setting = turret.construct.Setting;

            SetName();
            SetFullName();
            SetIcon();
            SetSize(setting.GetCoveredSize());
            SetProperty(turret);

            // Resized after filling so the list height matches its current rows.
            m_C_BasicMessage.m_List_Message.ResizeToFit();
        }

        private void SetName()
        {
            var turret = Turret;
            m_C_BasicMessage.m_Text_Index.text = turret.Setting.GetLocalShortName();
        }

        private void SetFullName()
        {
            var turret = Turret;
            m_C_BasicMessage.m_Text_Name.text = turret.Setting.GetLocalFullName();
        }

        private void SetIcon()
        {
            var turret = Turret;
            m_C_BasicMessage.m_Loader_TowerIcon.m_Loader_TowerIcon.url =
                ResourceManager.Inst.GetTextureUrl(turret.construct.Setting.Icon);
        }

        private void SetSize(Vector3Int size)
        {
            m_C_BasicMessage.m_Text_Size.SetVar("x", size.x.ToString()).SetVar("y", size.y.ToString()).SetVar("z", size.z.ToString()).FlushVars();
        }

        private void SetProperty(Turret turret)
        {
            // Expects the message list's first child to be the base-attribute panel and its second
            // to be the other-attribute panel.
            var baseMessageList = m_C_BasicMessage.m_List_Message.GetChildAt(0) as UI_C_BuildingMessage_Turret_BaseMessage_New;
            var advancedMessageList = m_C_BasicMessage.m_List_Message.GetChildAt(1) as UI_C_BuildingMessage_Turret_OtherMessage_New;

            // Adds one pooled row holding the localized name from the Misc table followed by ": ",
            // with the given value text.
            void AddAttribute(string key, string value)
            {
                var item = advancedMessageList.m_List_Message.AddItemFromPool(UI_C_BuildingMessage_Turret_OtherMessage_New_Item.URL) as UI_C_BuildingMessage_Turret_OtherMessage_New_Item;
                item.m_Text_Name.text = LocalizationCenter.GetText("Misc", key, "Name") + ": ";
                item.m_Text_Value.text = value;
            }

            // Earlier rows go back to the pool first, so repeated refreshes do not pile up rows.
            advancedMessageList.m_List_Message.RemoveChildrenToPool();

            baseMessageList.SetBasicAttribute(turret);

            // Most rows appear only when a value differs from the constant it is compared with;
            // Range, Floor, BulletCost and MagaSize always appear.
            if (turret.MultipleAttack != 1)
            {
                AddAttribute("DmgNum", $"{turret.MultipleAttack:0}");
            }
            if (turret.Attack_BonusEffectIntensityFactor != 1d)
            {
                // Factors are shown as whole percentages, so 1.25 shows as 125%.
                AddAttribute("AtkEnhance", $"{100d * turret.Attack_BonusEffectIntensityFactor:0}%");
            }
            if (turret.DealBuff_LayerFactor != 1d)
            {
                AddAttribute("Effect", $"{100d * turret.DealBuff_LayerFactor:0}%");
            }
            if (turret.CritJudgeTimes != 1)
            {
                AddAttribute("CritNum", $"{turret.CritJudgeTimes:0}");
            }
            if (turret.CritDamage_Factor != 1f)
            {
                AddAttribute("CritEnhance", $"{100f * turret.CritDamage_Factor:0}%");
            }
            AddAttribute("Range", $"{turret.CanAttackRange:0}");
            if (turret.DisableAttackRange != 0)
            {
                AddAttribute("MiniRange", $"{turret.DisableAttackRange:0}");
            }
            // A count of exactly 1 adds no row, counts from 2 to 998 show the number, and 999 or
            // more show ∞.
            if (turret.TargetNumberMax != 1 && turret.TargetNumberMax < 999)
            {
                AddAttribute("TargetNum", $"{turret.TargetNumberMax:0}");
            }
            if (turret.TargetNumberMax >= 999)
            {
                AddAttribute("TargetNum", "∞");
            }
            AddAttribute("Floor", LocalizationHelper.GetText(turret.GetAttackFloorType()));
            if (turret.SplashRadius != 0f)
            {
                AddAttribute("SplashR", $"{turret.SplashRadius:0}");
            }
            // This row depends only on the ratio differing from 0.25, independent of SplashRadius.
            if (turret.SplashRatio != 0.25)
            {
                AddAttribute("SplashDmg", $"{100f * turret.SplashRatio:0}%");
            }
            AddAttribute("BulletCost", $"{turret.BulletCostPerShoot:0}");
            AddAttribute("MagaSize", $"{turret.MagazineSize:0}");

            advancedMessageList.m_List_Message.ResizeToFit();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            // Refits the attached list's height whenever FairyGUI invokes this update hook, so it
            // follows its items without a separate call.
            m_C_AttachMessage.m_List_Message.ResizeToFit();
        }

        // reload

        public void ReloadUI_Attach()
        {
            // Order matters: equipment rows first, then the message list is emptied and refilled
            // with the trait row, followed by a mod row if any.
            ReloadEquipments();
            m_C_AttachMessage.m_List_Message.RemoveChildrenToPool();
            SetTrait();
            ReloadPrefix();
        }

        private void ReloadEquipments()
        {
            var List_Equips = m_C_AttachMessage.m_List_Equips;
            List_Equips.RemoveChildrenToPool();
            EquipUIDict.Clear();

            var turret = Turret;
            if (turret == null) return;

            // One row per slot, or per equipment if more are equipped than there are slots: 3
            // slots with 4 equipments give 4 rows, and 4 slots with 2 equipments give 2 filled and
            // 2 empty rows.
            int number = Math.Max(turret.EquipmentSlot_Final, turret.Equipments.Count);
            for (int i = 0; i < number; i++)
            {
                var item = (UI_C_TowerMessage_Equip_Item)List_Equips.AddItemFromPool(UI_C_TowerMessage_Equip_Item.URL);
                item.SetTurret(turret);
                item.SetEquipment(i < turret.Equipments.Count ? turret.Equipments[i] : null);
                item.Show();
                // If the same equipment appears twice, only its first row is kept in the map,
                // because a key can be added once.
                if (i < turret.Equipments.Count
                    && !EquipUIDict.ContainsKey(turret.Equipments[i]))
                {
                    EquipUIDict.Add(turret.Equipments[i], item);
                }
            }
            float scrollHeight = 155f;
            List_Equips.ResizeToFit();
            // Height fits the content but is capped at 155.
            List_Equips.height = Math.Min(List_Equips.height, scrollHeight);
        }

        public void OnTurretChange(Turret oldTurret, Turret newTurret)
        {
            // Returning when the turret is unchanged keeps the handlers from being attached twice,
            // which would run each one twice per event.
            if (oldTurret == newTurret)
            {
                return;
            }
            if (oldTurret != null)
            {
                oldTurret.onEquipmentRemoved -= OnEquipmentRemove;
                oldTurret.onEquipmentAdd -= OnEquipmentAdd;
                // Mod add and mod remove events both go to OnModChange, which rebuilds the
                // attached section.
                oldTurret.onAddModEnd -= OnModChange;
                oldTurret.onRemoveModEnd -= OnModChange;
            }
            if (newTurret != null)
            {
                newTurret.onEquipmentRemoved += OnEquipmentRemove;
                newTurret.onEquipmentAdd += OnEquipmentAdd;
                newTurret.onAddModEnd += OnModChange;
                newTurret.onRemoveModEnd += OnModChange;
            }
        }

        private void OnEquipmentAdd(Equipment equipment)
        {
            UpdateEquipSlots();
            // The newest equipment is taken as the last in Equipments, clamped to the existing
            // rows: with 5 rows and 6 equipments, index 5 becomes 4.
            int index = NumberEX.Clamp(Turret.Equipments.Count - 1, 0, m_C_AttachMessage.m_List_Equips.numItems - 1);
            var item = m_C_AttachMessage.m_List_Equips.GetChildAt(index) as UI_C_TowerMessage_Equip_Item;
            if (item != null)
            {
                item.m_Loader_Equip.url =
                    ResourceManager.Inst.GetTextureUrl(equipment.Setting.Icon);
                // The icon is shown at once, and a full ReloadEquipments is passed to the add
                // animation as its callback.
                item.PlayAnim_AddEquip(ReloadEquipments);
            }
        }

        private void OnEquipmentRemove(Equipment equipment)
        {
            UpdateEquipSlots();
            // Finds the row mapped to the removed equipment; without one, no demount animation or
            // rebuild runs here.
            var item = DictionaryEX.TryGetValue(EquipUIDict, equipment, false);
            // Transition.Play runs ReloadEquipments when the demount animation completes.
            item?.m_Demount.Play(ReloadEquipments);
        }

        private void UpdateEquipSlots()
        {
            // Compares the row count with EquipmentSlot_Final: missing rows come from the pool
            // with the show transition, and surplus rows at the end play the hide transition but
            // stay in the list until the next rebuild.
            int numItem = m_C_AttachMessage.m_List_Equips.numItems;
            int needed = Turret.EquipmentSlot_Final - numItem;
            if (needed > 0)
            {
                for (int i = 0; i < needed; i++)
                {
                    var item = m_C_AttachMessage.m_List_Equips.AddItemFromPool(UI_C_TowerMessage_Equip_Item.URL) as UI_C_TowerMessage_Equip_Item;
                    if (item != null)
                    {
                        item.m_Show.Play();
                    }
                }
            }
            else if (needed < 0)
            {
                for (int i = 0; i < -needed; i++)
                {
                    // Rows are taken from the end: with 5 rows and 3 slots, i = 0 hides row 4 and
                    // i = 1 hides row 3.
                    var item = m_C_AttachMessage.m_List_Equips.GetChildAt(numItem - 1 - i) as UI_C_TowerMessage_Equip_Item;
                    if (item != null)
                    {
                        item.m_Hide.Play();
                    }
                }
            }
        }

        private void OnModChange(TurretMod mod)
        {
            ReloadUI_Attach();
        }

        private void SetTrait()
        {
            var trait = m_C_AttachMessage.m_List_Message.AddItemFromPool(UI_C_BuildingMessage_Turret_Character.URL) as UI_C_BuildingMessage_Turret_Character;
            // The trait row is always added, while ReloadPrefix adds a mod row only when the
            // turret has mods.
            trait.SetTrait(Turret);
        }

        private void ReloadPrefix()
        {
            if (CollectionHelper.IsNullOrEmpty(Turret.Mods))
            {
                return;
            }
            var prefix = m_C_AttachMessage.m_List_Message.AddItemFromPool(UI_C_BuildingMessage_Turret_Prefix.URL) as UI_C_BuildingMessage_Turret_Prefix;
            prefix.SetPrefix(Turret, false);
        }

        // btn
        private UI_C_TowerMessage_Upgrade m_Btn_Upgrade;

        public void ReloadButtons()
        {
            // Rebuilds the buttons: one remove button whose look and action depend on whether the
            // map allows removal, plus an upgrade button only when a paid upgrade is allowed.
            m_C_AttachMessage.m_List_Btns.RemoveChildrenToPool();
            // The construct is captured here, so each click handler acts on this construct even
            // after the selection changes.
            var construct = Construct;

            m_Btn_Remove = (UI_Btn_TowerMessage_Remove)m_C_AttachMessage.m_List_Btns.AddItemFromPool(UI_Btn_TowerMessage_Remove.URL);
            // Pooled buttons keep listeners from earlier use, so handlers are cleared before the
            // new one is added.
            m_Btn_Remove.onClick.Clear();
            if (Battle.ConstructLogic.Map_CanRemoveConstruct(construct))
            {
                m_Btn_Remove.m_Remove.Play();
                m_Btn_Remove.onClick.Add(() =>
                {
                    // Removal is refused with a sound during battle; otherwise the construct is
                    // removed and the panel is deselected.
                    if (Battle.StageBattleLogic.inBattle)
                    {
                        UICenter.PlaySE("OnUnavailableClick");
                    }
                    else
                    {
                        Battle.ConstructLogic.Map_RemoveConstruct(construct, true, true);
                        UICenter.PlaySE("OnRemoveTurret");
                        SetTurret(null);
                    }
                });
            }
            else
            {
                m_Btn_Remove.m_Destroy.Play();
                m_Btn_Remove.onClick.Add(() =>
                {
                    if (Battle.StageBattleLogic.inBattle)
                    {
                        return;
                    }
                    // Destroying asks for confirmation through the shared tip window, whose
                    // confirm and cancel handlers are replaced on each click so only this
                    // construct's action remains.
                    var messageBox = UICenter.View_Battle_Main.m_C_Window_Tip;
                    messageBox.SetMessageContent("ConfirmDestroy");

                    messageBox.m_Btn_Confirm.onClick.Clear();
                    messageBox.m_Btn_Confirm.onClick.Add(() =>
                    {
                        Battle.ConstructLogic.DestroyConstructFromGrid(construct);
                        UICenter.PlaySE("OnMessageBoxConfirm");
                        SetTurret(null);
                        messageBox.Hide();
                    });

                    messageBox.m_Btn_Cancel.onClick.Clear();
                    messageBox.m_Btn_Cancel.onClick.Add(() =>
                    {
                        UICenter.PlaySE("OnMessageBoxCancel");
                        messageBox.Hide();
                    });

                    messageBox.Show();
                });
            }

            if (Battle.ConstructLogic.Upgrade_AllowMoneyUpgrade(construct))
            {
                m_Btn_Upgrade = (UI_C_TowerMessage_Upgrade)m_C_AttachMessage.m_List_Btns.AddItemFromPool(UI_C_TowerMessage_Upgrade.URL);
                m_Btn_Upgrade.SetUpgradeCost(construct.Setting.UpgradeCost);
                m_Btn_Upgrade.onClick.Clear();
                m_Btn_Upgrade.onClick.Add(() =>
                {
                    construct.Setting.GetUpgradeTarget(1);
                    var upgrade = Battle.ConstructLogic.Upgrade_TryUpgradeWithMoney(construct);
                    // A non-null result carries the upgraded turret, which becomes the new
                    // selection so the panel follows the upgrade.
                    if (upgrade != null)
                    {
                        SetTurret(upgrade.Turret);
                        UICenter.PlaySE("OnUpgradeTurret");
                        Show();
                    }
                    else
                    {
                        UICenter.PlaySE("OnUnavailableClick");
                    }
                });
            }
        }

        private void UpdateButtons()
        {
            // Buttons are enabled only while Battle.IsInStageConstruct is true; the null checks
            // cover the time before ReloadButtons has created them.
            bool isInCombat = Battle.IsInStageConstruct;
            if (m_Btn_Remove != null)
            {
                m_Btn_Remove.enabled = isInCombat;
            }
            if (m_Btn_Upgrade != null)
            {
                m_Btn_Upgrade.enabled = isInCombat;
            }
        }
    }
}
