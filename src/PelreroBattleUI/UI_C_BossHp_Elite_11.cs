/*
 * Drives an elite boss health panel that shows HP as a numeric readout plus a row of heart items.
 * SetMonster stores the monster, fills the localized description, then calls UpdateUI, which
 * forwards the monster's HP to SetHP. SetHP writes the truncated HP number and plays a die or
 * damage transition on each heart according to how much health is gone. Show plays the intro and
 * then loops the idle transition.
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
	public class UI_C_BossHp_Elite_11 : GButton, IBossHPUI
	{
		public Controller m_button;
		public UI_C_Elite_11_BeiJing_R m_n30;
		public UI_C_Elite_11_BeiJing_R m_n9;
		public UI_Component33 m_n20;
		public UI_C_Elite_11_Show_00 m_n5;
		public UI_C_Elite_11_R m_n6;
		public GList m_List_Heart;
		public UI_C_Elite_11_Show_XianShiQi m_C_HpValue;
		public UI_C_Elite_11_R m_n29;
		public UI_C_BossHp_Elite_11_Des m_C_Des;
		public GGraph m_Img_Touch;
		public Transition m_Show;
		public Transition m_Idle;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public const string URL = "ui://rkteh6xhnxrvn7";

		private Monster m_monster;

		public static UI_C_BossHp_Elite_11 CreateInstance()
		{
			return (UI_C_BossHp_Elite_11)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_11");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_button = GetControllerAt(0);
			m_n30 = (UI_C_Elite_11_BeiJing_R)GetChildAt(0);
			m_n9 = (UI_C_Elite_11_BeiJing_R)GetChildAt(1);
			m_n20 = (UI_Component33)GetChildAt(2);
			m_n5 = (UI_C_Elite_11_Show_00)GetChildAt(3);
			m_n6 = (UI_C_Elite_11_R)GetChildAt(4);
			m_List_Heart = (GList)GetChildAt(5);
			m_C_HpValue = (UI_C_Elite_11_Show_XianShiQi)GetChildAt(6);
			m_n29 = (UI_C_Elite_11_R)GetChildAt(7);
			m_C_Des = (UI_C_BossHp_Elite_11_Des)GetChildAt(8);
			m_Img_Touch = (GGraph)GetChildAt(9);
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
			m_C_HpValue.m_Text_HP.text = ((long)hp).ToString();

			// The fraction of health left; the lost fraction (1 - progres) spread over the hearts
			// decides each heart's state below.
			float progres = (float)(hp / hpMax);
			for (int i = 0; i < m_List_Heart.numChildren; i++)
			{
				UI_C_Elite_11_Hp_Item item = (UI_C_Elite_11_Hp_Item)m_List_Heart.GetChildAt(i);
				// For each heart this gives how much of it is lost, clamped to 0..1. With 4 hearts
				// and hp 30 of 100: 0.7 * 4 = 2.8, so heart 0 gets 2.8 → 1, heart 1 gets 1.8 → 1,
				// heart 2 gets 0.8, and heart 3 gets -0.2 → 0.
				float f = NumberEX.Clamp((1f - progres) * m_List_Heart.numChildren - i, 0f, 1f);
				// A fully lost heart plays Die; in the example, hearts 0 and 1.
				if (f == 1)
				{
					item.m_Die.Play();
				}
				else if (0.5 < f)
				{
					// A heart that is more than half lost plays Damage; heart 2 at 0.8 does, while
					// exactly 0.5 plays nothing, and hearts at or below 0.5 are left as they are.
					item.m_Damage.Play();
				}
			}
		}

		public void SetDescription()
		{
			TextFieldFontSetter.SetFont(m_C_Des.m_Text_Des);
			m_C_Des.m_Text_Des.text = LocalizationCenter.GetText("Monster", m_monster.Setting.Key, "Description");
		}

		public void SetMonster(Monster monster)
		{
			m_monster = monster;

			SetDescription();
			UpdateUI();
		}

		public void Show()
		{
			visible = true;
			m_Show.Play(Idle);
		}

		private void Idle()
		{
			m_Idle.Play(Idle);
		}

		public void UpdateUI()
		{
			SetHP(m_monster.HP, m_monster.HP_Max);
		}
	}
}
