/*
 * Shows a turret's equipment slots as a panel that follows the turret on screen. SetTurret moves
 * event subscriptions from the old turret to the new one, then rebuilds one pooled item per slot
 * and sizes the list. Equipment add and remove events first grow or hide slots, play an item
 * animation, and rebuild again when it finishes. Hide detaches the turret, which unsubscribes and
 * empties the list.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using UIPackage_Main;
using Utility;
using Pelrero;
using PelreroBattleUI;
using Pelrero.TurretSystem;
using Pelrero.EquipmentSystem;

namespace UIPackage_Main
{
	public partial class UI_C_TurretEquipment : GComponent
	{
		public GGraph m_Graph_Bg;
		public UI_C_TurretEquipment_Light m_Graph_Lg;
		public GList m_List_Equipment;
		public Transition m_Small;
		public Transition m_Big;
		public Transition m_Succeed;
		public Transition m_Defeated;
		public const string URL = "ui://y3kotzkfr0dbh";

		public static UI_C_TurretEquipment CreateInstance()
		{
			return (UI_C_TurretEquipment)UIPackage.CreateObject("UIPackage_Main", "C_TurretEquipment");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Graph_Bg = (GGraph)GetChildAt(0);
			m_Graph_Lg = (UI_C_TurretEquipment_Light)GetChildAt(1);
			m_List_Equipment = (GList)GetChildAt(2);
			m_Small = GetTransitionAt(0);
			m_Big = GetTransitionAt(1);
			m_Succeed = GetTransitionAt(2);
			m_Defeated = GetTransitionAt(3);
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			// Starts hidden until Show is called.
			visible = false;
		}
		/// <summary>
		/// Maps each equipment to the item first built for it, so a removal can animate that item;
		/// entries are only added, never replaced.
		/// </summary>
		private Dictionary<Equipment, UI_C_TowerMessage_Equip_Item> EquipUIDict = new Dictionary<Equipment, UI_C_TowerMessage_Equip_Item>();
		private Turret m_turret;

		public void Show()
		{
			visible = true;
		}
		public void Hide()
		{
			visible = false;
			SetTurret(null);
		}
		public void SetTurret(Turret turret)
		{
			// Runs before the field is overwritten because it needs the old turret to unsubscribe
			// from; the reload then reads the new one.
			OnTurretChange(m_turret, turret);
			m_turret = turret;
			ReloadEquipments();
		}
		public void OnTurretChange(Turret oldTurret, Turret newTurret)
		{
			// The same turret, or null on both sides, leaves subscriptions as they are and avoids
			// subscribing twice.
			if (oldTurret == newTurret) { return; }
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
		// 装备增加
		private void OnEquipmentAdd(Equipment equipment)
		{
			UpdateSlots();
			// Picks the newest equipment's position, passed through Clamp with the list's first
			// and last index, so it names an existing item even if the count runs ahead of the
			// slots.
			int indexOfEquipment = (m_turret.Equipments.Count - 1).Clamp(0, m_List_Equipment.numItems - 1);
			UI_C_TowerMessage_Equip_Item equipItem = m_List_Equipment.GetChildAt(indexOfEquipment) as UI_C_TowerMessage_Equip_Item;
			if (equipItem != null)
			{
				equipItem.m_Loader_Equip.url = ResourceManager.Inst.GetTextureUrl(equipment.Setting.Icon);
				equipItem.PlayAnim_AddEquip(() =>
				{
					// Once the add animation ends, the list is rebuilt and scrolled to the bottom
					// so the new item is in view.
					ReloadEquipments(true);
				});
			}
		}
		// 装备移除
		private void OnEquipmentRemove(Equipment equipment)
		{
			UpdateSlots();
			// An equipment with no recorded item skips both the animation and the rebuild.
			UI_C_TowerMessage_Equip_Item item = EquipUIDict.TryGetValue(equipment);
			if (item != null)
			{
				item.m_Demount.Play(() =>
				{
					ReloadEquipments();
				});
			}
		}
		private void UpdateSlots()
		{
			// A positive difference adds pooled items with their show animation; a negative one
			// plays the hide animation on that many trailing items without removing them, e.g. 4
			// slots and 6 items hides items 5 and 4.
			int countDiff = m_turret.EquipmentSlot_Final - m_List_Equipment.numItems;
			if (countDiff > 0)
			{
				for (int i = 0; i < countDiff; ++i)
				{
					var item = m_List_Equipment.AddItemFromPool("ui://rkteh6xhm2nb12s") as UI_C_TowerMessage_Equip_Item;
					item.m_Show.Play();
				}
			}
			if (countDiff < 0)
			{
				for (int i = 0; i < -countDiff; ++i)
				{
					var item = m_List_Equipment.GetChildAt(m_List_Equipment.numItems - 1 - i) as UI_C_TowerMessage_Equip_Item;
					item?.m_Hide.Play();
				}
			}
		}
		/// <summary>
		/// 完全重新初始化所有装备控件,内含高度设置
		/// </summary>
		private void ReloadEquipments(bool scrollToBottom = false)
		{
			float offsetHeight = 50f;
			int heightCheck = 2;

			foreach (GObject item in m_List_Equipment.GetChildren())
			{
				(item as UI_C_TowerMessage_Equip_Item).Hide();
			}
			// Each item's Hide runs before the items return to the pool; with no turret the list
			// stays empty and the heights are left as they were.
			m_List_Equipment.RemoveChildrenToPool();
			if (m_turret != null)
			{
				// 创建新装备
				int max = m_turret.EquipmentSlot_Final;
				for (int i = 0; i < max; ++i)
				{
					UI_C_TowerMessage_Equip_Item item = m_List_Equipment.AddItemFromPool("ui://rkteh6xhm2nb12s") as UI_C_TowerMessage_Equip_Item;
					item.SetTurret(m_turret);
					// Slots beyond the turret's equipment count get null and show as empty.
					item.SetEquipment(i < m_turret.Equipments.Count ? m_turret.Equipments[i] : null);
					item.Show();
					if (i < m_turret.Equipments.Count && !EquipUIDict.ContainsKey(m_turret.Equipments[i]))
					{
						EquipUIDict.Add(m_turret.Equipments[i], item);
					}
				}
				// 调整高度
				float selfHeight = offsetHeight * ((max + 1) / heightCheck);
				if (selfHeight > 101f)
				{
					selfHeight = 101f;
					m_Big.Play();
				}
				else
				{
					m_Small.Play();
				}
				m_List_Equipment.height = selfHeight;
				m_Graph_Bg.height = selfHeight;
				if (scrollToBottom)
				{
					m_List_Equipment.scrollPane.SetPercY(1, true);
				}
			}
		}

		public void UpdatePositionAndScale()
		{
			// Requires a turret to be set, since it reads the center of that turret's construct.
			UpdatePositionAndScale(m_turret.construct.GetCenterPosition());
		}
		public void UpdatePositionAndScale(Vector3 worldPosition)
		{
			Vector3 newPosition = Camera.main.WorldToScreenPoint(worldPosition);
			newPosition.y = Screen.height - newPosition.y;
			this.position = GRoot.inst.GlobalToLocal(newPosition);

			float distance = Main.Battle.gameCamera.cameraDistance;
			// Scale falls as camera distance grows, e.g. a distance of 18 gives 0.5.
			float scale = 9f / distance;
			this.SetScale(scale, scale);
		}
	}
}
