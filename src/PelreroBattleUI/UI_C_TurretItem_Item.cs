/*
 * Panel that shows one turret: its icon, stats text and equipment slots. SetTurret moves the
 * equipment add and remove subscriptions from the old turret to the new one, then fills the icon,
 * the stats and the slot list. Equipment events rebuild the slot list through ReloadEquipments.
 * Hide clears the turret, which also drops the subscriptions, and the panel starts hidden until
 * Show is called.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_TurretItem_Item : GButton
    {
        public Controller m_button;
        public Controller m_Type;
        public GGraph m_Img_Shadow;
        public GGraph m_Img_BackGround;
        public GLoader m_Loader_Tower;
        public GTextField m_Text_Name;
        public GGraph m_Img_Line;
        public UI_C_TurretItem_Item_Message m_n6;
        public GList m_n9;
        public Transition m_Open;
        public Transition m_Hide;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public const string URL = "ui://rkteh6xhfmxyjn";

        public static UI_C_TurretItem_Item CreateInstance()
        {
            return (UI_C_TurretItem_Item)UIPackage.CreateObject("PelreroBattleUI", "C_TurretItem_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_Type = GetControllerAt(1);
            m_Img_Shadow = (GGraph)GetChildAt(0);
            m_Img_BackGround = (GGraph)GetChildAt(1);
            m_Loader_Tower = (GLoader)GetChildAt(2);
            m_Text_Name = (GTextField)GetChildAt(3);
            m_Img_Line = (GGraph)GetChildAt(4);
            m_n6 = (UI_C_TurretItem_Item_Message)GetChildAt(5);
            m_n9 = (GList)GetChildAt(6);
            m_Open = GetTransitionAt(0);
            m_Hide = GetTransitionAt(1);
            m_UpToOver = GetTransitionAt(2);
            m_OverToUp = GetTransitionAt(3);
            m_OverToDown = GetTransitionAt(4);
            m_DownToOver = GetTransitionAt(5);
            m_DownToUp = GetTransitionAt(6);
        }
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // Starts hidden; callers must call Show after construction.
            visible = false;
        }
        /// <summary>
        /// The turret shown, or null. Equipment events are subscribed on it while it is set.
        /// </summary>
        Pelrero.TurretSystem.Turret m_turret;
        public void Show()
        {
            visible = true;
        }
        public void Hide()
        {
            visible = false;
            // SetTurret(null) unsubscribes from the old turret's equipment events and then returns
            // early, leaving the displayed content as it was.
            SetTurret(null);
        }
        private void OnEquipmentAdd(Pelrero.EquipmentSystem.Equipment equipment)
        {
            ReloadEquipments();
        }
        private void OnEquipmentRemove(Pelrero.EquipmentSystem.Equipment equipment)
        {
            ReloadEquipments();
        }
        /// <summary>
        /// Keeps the equipment subscriptions on exactly the current turret. Passing the same turret
        /// returns early, which prevents a second subscription when SetTurret is called again with
        /// it.
        /// </summary>
        private void OnTurretChange(Pelrero.TurretSystem.Turret oldTurret, Pelrero.TurretSystem.Turret newTurret)
        {
            if (oldTurret == newTurret)
            {
                return;
            }
            if (oldTurret != null)
            {
                oldTurret.onEquipmentAdd -= OnEquipmentAdd;
                oldTurret.onEquipmentRemoved -= OnEquipmentRemove;
            }
            if (newTurret != null)
            {
                newTurret.onEquipmentAdd += OnEquipmentAdd;
                newTurret.onEquipmentRemoved += OnEquipmentRemove;
            }
        }

        public void SetTurret(Pelrero.TurretSystem.Turret turret)
        {
            // Must run before m_turret is replaced, since it needs the previous turret to
            // unsubscribe from it.
            OnTurretChange(m_turret, turret);
            m_turret = turret;
            if (m_turret == null)
            {
                return;
            }
            m_Loader_Tower.url = Pelrero.ResourceManager.Inst.GetTextureUrl(m_turret.construct.Setting.Icon);
            UpdateProperty();
            ReloadEquipments();
            // Hover handlers are reset for every non-null turret so they always refer to the
            // turret now shown.
            SetRollOver(turret);
        }

        private void SetRollOver(Pelrero.TurretSystem.Turret turret)
        {
            // Both events are cleared first, so a turret that is not on the grid ends up with no
            // hover behaviour instead of handlers left from an earlier turret.
            onRollOver.Clear();
            onRollOut.Clear();
            if (turret.construct.IsOnGrid)
            {
                onRollOver.Add(() =>
                {
                    turret.Performer.OnMouseEnter();
                });

                onRollOut.Add(() =>
                {
                    turret.Performer.OnMouseExit();
                });
            }
        }

        /// <summary>
        /// Fills the stats text from the current turret and does nothing when no turret is set.
        /// </summary>
        public void UpdateProperty()
        {
            if (m_turret == null)
            {
                return;
            }
            var g = m_turret.Setting;
            m_Text_Name.text = g.GetLocalShortName();
            // Chance and damage are multiplied by 100 and rounded, so 0.25 shows as "25".
            // ShootInterval keeps up to three decimals, e.g. 1.25 gives "1.25" and 1.0 gives "1".
            // Ranges and attack are rounded to whole numbers.
            m_n6.m_Text_BaseMessage
                .SetVar("attack", m_turret.Attack.ToString("0"))
                .SetVar("shoot_interval", m_turret.ShootInterval.ToString("0.###"))
                .SetVar("crit_chance", (m_turret.CritChance * 100).ToString("0"))
                .SetVar("crit_damage", (m_turret.CritDamage * 100).ToString("0"))
                .SetVar("range_min", m_turret.DisableAttackRange.ToString("0"))
                .SetVar("range_max", m_turret.CanAttackRange.ToString("0"))
                .SetVar("range_type", m_turret.AttackRangeType.ToString())
                .SetVar("attack_level", m_turret.GetAttackFloorType().ToString())
                .SetVar("attack_monster_type", "所有")
                .FlushVars(); // 立即应用修改
            m_n6.m_Text_BulletMessage
               .SetVar("PerNum", m_turret.BulletCostPerShoot.ToString())
               .SetVar("allBullet", m_turret.MagazineSize.ToString())
               .FlushVars();
            // The acid line is hidden when AcidDamage is exactly zero and shown with its rounded
            // value otherwise.
            if (m_turret.AcidDamage == 0)
            {
                m_n6.m_Text_BaseMessage_Acid.visible = false;
            }
            else
            {
                m_n6.m_Text_BaseMessage_Acid.visible = true;
                m_n6.m_Text_BaseMessage_Acid
                    .SetVar("acid", m_turret.AcidDamage.ToString("0"))
                    .FlushVars();
            }
        }
        /// <summary>
        /// Rebuilds one slot item per equipment slot of the current turret. It reads m_turret
        /// directly, so it requires a turret to be set.
        /// </summary>
        public void ReloadEquipments()
        {
            // Each item is hidden before pooling, which closes its tooltip and clears its
            // equipment so a reused item starts empty.
            foreach (GObject i in m_n9.GetChildren())
            {
                (i as UI_C_TowerMessage_Equip_Item).Hide();
            }
            m_n9.RemoveChildrenToPool();
            {
                // The slot count comes from the turret's final slot value, not from how many
                // equipments it holds.
                int equipmentCount = m_turret.EquipmentSlot_Final;
                for (int i = 0; i < equipmentCount; i++)
                {
                    UI_C_TowerMessage_Equip_Item item =
                        m_n9.AddItemFromPool(UI_C_TowerMessage_Equip_Item.URL) as UI_C_TowerMessage_Equip_Item;
                    item.SetTurret(m_turret);
                    // Slots are filled in order and the rest stay empty. With 3 slots and 1
                    // equipment, slot 0 shows it and slots 1 and 2 get null. Equipments beyond the
                    // slot count are not shown.
                    item.SetEquipment(i < m_turret.Equipments.Count ? m_turret.Equipments[i] : null);
                    item.Show();
                }
            }
        }
    }
}
