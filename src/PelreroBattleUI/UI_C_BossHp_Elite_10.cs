/*
 * Drives an elite boss health panel that shows a health number, a health bar, a localized
 * description and icons for some turrets. SetMonster stores the monster, then UpdateUI copies its
 * HP into the text and bar and rebuilds the turret list, and SetDescription fills the description
 * text. Show makes the panel visible and plays the intro transition, which then hands off to a
 * self-repeating idle transition. Every update method reads the stored monster, so SetMonster must
 * come first.
 */
using FairyGUI;
using FairyGUI.Utils;
using Utility.GameSystem.LocalizationSystem;
using UnityEngine;
using Utility;
using Pelrero;
using Pelrero.Gameplay;
using Pelrero.MonsterSystem;
using Pelrero.TurretSystem;

namespace PelreroBattleUI
{
	public class UI_C_BossHp_Elite_10 : GButton, IBossHPUI
	{
		public Controller m_button;
		public GImage m_n32;
		public GImage m_n73;
		public GImage m_n69;
		public GImage m_n45;
		public GImage m_DYD_04;
		public GImage m_n60;
		public GImage m_DYD_05;
		public GList m_List_Towers;
		public GImage m_n1;
		public GImage m_n22;
		public GTextField m_Text_HP;
		public GImage m_n3;
		public GImage m_n4;
		public GImage m_n26;
		public GImage m_n27;
		public GImage m_n21;
		public GImage m_n71;
		public UI_C_Elite_10_Show m_n64;
		public GImage m_n28;
		public GImage m_DYGD_R;
		public GImage m_DYGD_L;
		public GImage m_DYGD_M;
		public GImage m_n62;
		public GImage m_DYD_06;
		public GImage m_n37;
		public GImage m_DYD_00;
		public GImage m_n23;
		public GImage m_DYD_01;
		public GImage m_DYD_02;
		public GImage m_n43;
		public GImage m_DYD_03;
		public GImage m_n5;
		public UI_C_Elite_10_HpBackGround m_n6;
		public UI_Bar_Elite_10_BossHp m_Bar_HP;
		public GImage m_n49;
		public GImage m_DYD_07;
		public UI_C_BossHp_Elite_10_Des m_C_Des;
		public GGraph m_Img_Touch;
		public Transition m_Show;
		public Transition m_Idle;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public const string URL = "ui://rkteh6xhnxrvm8";

		/// <summary>
		/// Set only by SetMonster; UpdateUI and SetDescription dereference it, so calling them
		/// before SetMonster throws a NullReferenceException.
		/// </summary>
		private Monster m_monster;

		public static UI_C_BossHp_Elite_10 CreateInstance()
		{
			return (UI_C_BossHp_Elite_10)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_10");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_button = GetControllerAt(0);
			m_n32 = (GImage)GetChildAt(0);
			m_n73 = (GImage)GetChildAt(1);
			m_n69 = (GImage)GetChildAt(2);
			m_n45 = (GImage)GetChildAt(3);
			m_DYD_04 = (GImage)GetChildAt(4);
			m_n60 = (GImage)GetChildAt(5);
			m_DYD_05 = (GImage)GetChildAt(6);
			m_List_Towers = (GList)GetChildAt(7);
			m_n1 = (GImage)GetChildAt(8);
			m_n22 = (GImage)GetChildAt(9);
			m_Text_HP = (GTextField)GetChildAt(10);
			m_n3 = (GImage)GetChildAt(11);
			m_n4 = (GImage)GetChildAt(12);
			m_n26 = (GImage)GetChildAt(13);
			m_n27 = (GImage)GetChildAt(14);
			m_n21 = (GImage)GetChildAt(15);
			m_n71 = (GImage)GetChildAt(16);
			m_n64 = (UI_C_Elite_10_Show)GetChildAt(17);
			m_n28 = (GImage)GetChildAt(18);
			m_DYGD_R = (GImage)GetChildAt(19);
			m_DYGD_L = (GImage)GetChildAt(20);
			m_DYGD_M = (GImage)GetChildAt(21);
			m_n62 = (GImage)GetChildAt(22);
			m_DYD_06 = (GImage)GetChildAt(23);
			m_n37 = (GImage)GetChildAt(24);
			m_DYD_00 = (GImage)GetChildAt(25);
			m_n23 = (GImage)GetChildAt(26);
			m_DYD_01 = (GImage)GetChildAt(27);
			m_DYD_02 = (GImage)GetChildAt(28);
			m_n43 = (GImage)GetChildAt(29);
			m_DYD_03 = (GImage)GetChildAt(30);
			m_n5 = (GImage)GetChildAt(31);
			m_n6 = (UI_C_Elite_10_HpBackGround)GetChildAt(32);
			m_Bar_HP = (UI_Bar_Elite_10_BossHp)GetChildAt(33);
			m_n49 = (GImage)GetChildAt(34);
			m_DYD_07 = (GImage)GetChildAt(35);
			m_C_Des = (UI_C_BossHp_Elite_10_Des)GetChildAt(36);
			m_Img_Touch = (GGraph)GetChildAt(37);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
			m_UpToOver = GetTransitionAt(2);
			m_OverToUp = GetTransitionAt(3);
		}

		public void Hide()
		{
			visible = false;
		}

		public void SetHP(double hp, double hpMax)
		{
			// The cast to long truncates toward zero, so an hp of 1234.9 displays as "1234" while
			// the bar still receives the unrounded value.
			m_Text_HP.text = $"{(long)hp}";
			m_Bar_HP.value = hp;
			m_Bar_HP.max = hpMax;
		}

		public void SetDescription()
		{
			TextFieldFontSetter.SetFont(m_C_Des.m_Text_Des);
			// The text is looked up under the "Monster" table by the monster's setting key and the
			// "Description" field, after the font is applied to the field.
			m_C_Des.m_Text_Des.text = LocalizationCenter.GetText("Monster", m_monster.Setting.Key, "Description");
		}

		public void SetMonster(Monster monster)
		{
			m_monster = monster;

			// UpdateUI and SetDescription run only after m_monster is assigned, because both read
			// it.
			UpdateUI();
			SetDescription();
		}

		public void Show()
		{
			visible = true;
			// Passes Idle as the completion callback, so the idle loop starts only once the intro
			// transition finishes.
			m_Show.Play(Idle);
		}

		private void Idle()
		{
			// Re-passes itself as the callback, so the idle transition restarts each time it
			// completes and loops until it is stopped elsewhere.
			m_Idle.Play(Idle);
		}

		public void UpdateUI()
		{
			SetHP(m_monster.HP, m_monster.HP_Max);
			// The turret list is rebuilt on every UpdateUI call, not only when the monster is set.
			ReloadBanList();
		}

		private void ReloadBanList()
		{
			// Returns the previous items to the list's pool first, so repeated updates reuse items
			// rather than stacking duplicates.
			m_List_Towers.RemoveChildrenToPool();
			// Iterates a list obtained from Buffers.SpawnList over the turrets on the grid; the
			// using block disposes it when the loop ends.
			using (var pool = Buffers.SpawnList<Turret>(Main.Battle.TurretsOnGrid))
			{
				foreach (var turret in pool)
				{
					// An icon is added only for turrets for which FogField_CanAttack returns false
					// against this monster; turrets that pass add nothing.
					if (!Main.Battle.StageBattleLogic.FogField_CanAttack(turret, m_monster))
					{
						// The item comes from the list pool by resource URL and its icon loader is
						// pointed at the texture for the turret's configured icon.
						UI_C_Elite_10_Tower_Item item = m_List_Towers.AddItemFromPool("ui://rkteh6xhnxrvmm") as UI_C_Elite_10_Tower_Item;
						item.m_n70.url = ResourceManager.Inst.GetTextureUrl(turret.construct.Setting.Icon);
					}
				}
			}
		}
	}
}
