/*
 * Shows a turret's stats in a panel placed at a screen point. Building from the resource adds it
 * to the root, and each setter formats one value into its text field. Mod descriptions are pooled
 * labels in the prefix list, tracked by mod so they can be removed one at a time. Reset returns
 * all prefix labels to the pool and hands the object to ResetUtility.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Utility;
using Pelrero.TurretSystem;

namespace UIPackage_Main
{
	public partial class UI_C_TurretProperty : GComponent, IReset
	{
		public GGraph m_bg;
		public GTextField m_n1;
		public GTextField m_n2;
		public GTextField m_n3;
		public GTextField m_n4;
		public GTextField m_n5;
		public GTextField m_n6;
		public GTextField m_n7;
		public GTextField m_n8;
		public GTextField m_n9;
		public GTextField m_n10;
		public GTextField m_n11;
		public GTextField m_Text_Attack;
		public GTextField m_Text_CritChance;
		public GTextField m_Text_CritDamage;
		public GTextField m_Text_AttackRange;
		public GTextField m_Text_ShootInterval;
		public GTextField m_Text_ReloadTime;
		public GTextField m_Text_BulletCost;
		public GTextField m_Text_MagazineSize;
		public GTextField m_Text_TargetNumber;
		public GTextField m_Text_MultipleAttack;
		public GTextField m_Text_Equipment;
		public GList m_List_Prefix;
		public GTextField m_Text_Title;
		public GTextField m_n29;
		public GTextField m_n30;
		public GList m_List_Buff;
		public GTextField m_n31;
		public GTextField m_Text_AcidDamage;
		public const string URL = "ui://y3kotzkfm6hxe";

		public static UI_C_TurretProperty CreateInstance()
		{
			return (UI_C_TurretProperty)UIPackage.CreateObject("UIPackage_Main", "C_TurretProperty");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Fields are filled by child index, so this order must match the component's layout in
			// the package; unnamed children keep their generated names.
			m_bg = (GGraph)GetChildAt(0);
			m_n1 = (GTextField)GetChildAt(1);
			m_n2 = (GTextField)GetChildAt(2);
			m_n3 = (GTextField)GetChildAt(3);
			m_n4 = (GTextField)GetChildAt(4);
			m_n5 = (GTextField)GetChildAt(5);
			m_n6 = (GTextField)GetChildAt(6);
			m_n7 = (GTextField)GetChildAt(7);
			m_n8 = (GTextField)GetChildAt(8);
			m_n9 = (GTextField)GetChildAt(9);
			m_n10 = (GTextField)GetChildAt(10);
			m_n11 = (GTextField)GetChildAt(11);
			m_Text_Attack = (GTextField)GetChildAt(12);
			m_Text_CritChance = (GTextField)GetChildAt(13);
			m_Text_CritDamage = (GTextField)GetChildAt(14);
			m_Text_AttackRange = (GTextField)GetChildAt(15);
			m_Text_ShootInterval = (GTextField)GetChildAt(16);
			m_Text_ReloadTime = (GTextField)GetChildAt(17);
			m_Text_BulletCost = (GTextField)GetChildAt(18);
			m_Text_MagazineSize = (GTextField)GetChildAt(19);
			m_Text_TargetNumber = (GTextField)GetChildAt(20);
			m_Text_MultipleAttack = (GTextField)GetChildAt(21);
			m_Text_Equipment = (GTextField)GetChildAt(22);
			m_List_Prefix = (GList)GetChildAt(23);
			m_Text_Title = (GTextField)GetChildAt(24);
			m_n29 = (GTextField)GetChildAt(25);
			m_n30 = (GTextField)GetChildAt(26);
			m_List_Buff = (GList)GetChildAt(27);
			m_n31 = (GTextField)GetChildAt(28);
			m_Text_AcidDamage = (GTextField)GetChildAt(29);
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();

			(GRoot.inst).AddChild(this);
		}
		[Reset]
		private Dictionary<TurretMod, UI_Label_Default> m_labelDict = new Dictionary<TurretMod, UI_Label_Default>();

		public void UpdatePosition(Vector2 screenPosition)
		{
			// Takes a position already in screen space, flips y for FairyGUI's top-down axis, and
			// shifts it one unit on each axis.
			screenPosition.y = Screen.height - screenPosition.y;
			screenPosition += Vector2.one;
			this.position = GRoot.inst.GlobalToLocal(screenPosition);
		}
		public void SetTitle(string title) { m_Text_Title.text = title; }
		public void SetAttack(decimal attack) { m_Text_Attack.text = attack.ToString(); }
		/// <summary>
		/// Ratios become percentages, e.g. 0.25 shows 25%.
		/// </summary>
		public void SetCritChance(float critChance) { m_Text_CritChance.text = (critChance * 100f).ToString() + "%"; }
		public void SetCritDamage(float critDamage) { m_Text_CritDamage.text = (critDamage * 100f).ToString() + "%"; }
		/// <summary>
		/// For example, min 3 and max 8 show "3 - 8".
		/// </summary>
		public void SetAttackRange(int min, int max) { m_Text_AttackRange.text = string.Format("{0} - {1}", min, max); }
		public void SetShootInterval(float interval) { m_Text_ShootInterval.text = interval.ToString(); }
		public void SetReloadTime(float reloadTime) { m_Text_ReloadTime.text = reloadTime.ToString(); }
		public void SetBulletCost(int bulletCost) { m_Text_BulletCost.text = bulletCost.ToString(); }
		public void SetMagazineSize(int magazineSize) { m_Text_MagazineSize.text = magazineSize.ToString(); }
		public void SetTargetNumber(int targetNumber) { m_Text_TargetNumber.text = targetNumber.ToString(); }
		public void SetMultipleAttack(int multipleAttack) { m_Text_MultipleAttack.text = multipleAttack.ToString(); }
		/// <summary>
		/// For example, 2 of 4 slots used shows "2/4".
		/// </summary>
		public void SetEquipmentNumber(int current, int max) { m_Text_Equipment.text = string.Format("{0}/{1}", current, max); }
		public void SetAcidDamage(decimal acidDamage) { m_Text_AcidDamage.text = acidDamage.ToString(); }

		public void AddMod(TurretMod turretMod)
		{
			UI_Label_Default label = m_List_Prefix.AddItemFromPool("ui://y3kotzkfnc9oq") as UI_Label_Default;
			label.text = turretMod.SettingLogic.Setting.Description;
			// AddItemFromPool has already placed the label in the list; the dictionary Add throws
			// if the same mod is added twice.
			m_List_Prefix.AddChild(label);
			m_labelDict.Add(turretMod, label);
		}
		public void RemoveMod(TurretMod turretMod)
		{
			// The mod must have been added first, because the indexer throws for an unknown key.
			m_List_Prefix.RemoveChildToPool(m_labelDict[turretMod]);
			m_labelDict.Remove(turretMod);
		}

		public void Reset()
		{
			// Labels go back to the pool before the reset utility runs on this object.
			m_List_Prefix.RemoveChildrenToPool();
			ResetUtility.Reset(this);
		}
	}
}
