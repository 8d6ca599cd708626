/*
 * Shows an elite boss health panel. Its child widgets are bound by fixed index. SetMonster then
 * stores a Monster, hooks its damage event, fills in the localized description and draws the first
 * HP state. Each later UpdateUI call redraws the HP number and the visible pips. A damage flash,
 * set on controller page 1 by SwitchToRed, drops back to page 0 after about a second. Show plays
 * an intro transition that chains into an idle transition, which replays itself when it completes.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Utility.GameSystem.LocalizationSystem;
using Pelrero;
using Pelrero.MonsterSystem;
using PelreroBattleUI;

namespace PelreroBattleUI
{
	/// <summary>
	/// Implements IBossHPUI on a button base. The public m_ fields are bound in ConstructFromXML,
	/// and the private fields hold the bound monster and the damage-flash timer.
	/// </summary>
	public class UI_C_BossHp_Elite_14:GButton, IBossHPUI
	{
		public Controller m_Elite_14;
		public Controller m_button;
		public GGraph m_Size;
		public UI_C_Elite_14_BackGround_Item m_Gz_L4;
		public UI_C_Elite_14_BackGround_Item m_Gz_L3;
		public UI_C_Elite_14_BackGround_Item m_Gz_L2;
		public UI_C_Elite_14_BackGround_Item m_Gz_L1;
		public UI_C_Elite_14_BackGround_Item m_Gz_R1;
		public UI_C_Elite_14_BackGround_Item m_Gz_R2;
		public UI_C_Elite_14_BackGround_Item m_Gz_R3;
		public UI_C_Elite_14_BackGround_Item m_Gz_R4;
		public UI_C_Elite_14_Show m_Body_Head;
		public UI_C_Elite_14_Tool_L m_Dj_Tool_L;
		public UI_C_Elite_14_Tool_R m_Dj_Tool_R;
		public UI_C_BossHp_Boss_14_HandSize m_C_HandSize;
		public UI_C_BossHp_Elite_14_Text_Des m_C_Des;
		public GImage m_List_Hp_00;
		public GImage m_List_Hp_01;
		public GImage m_n43;
		public GTextField m_Text_CurHp;
		public GList m_List_HP;
		public Transition m_Red;
		public Transition m_Blue;
		public Transition m_Show;
		public Transition m_Idle_Item;
		public Transition m_Idle;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public const string URL = "ui://rkteh6xhni2yb1rq";

		private Monster m_monster = null;
		private int m_hpItemNum;
		private float m_damageTimer = 0.0f;

		public static UI_C_BossHp_Elite_14 CreateInstance()
		{
			return (UI_C_BossHp_Elite_14)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_14");
		}

		/// <summary>
		/// Each GetChildAt, GetControllerAt and GetTransitionAt index follows the order in the
		/// package layout. If a child is reordered there, the cast throws or binds the wrong
		/// widget.
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Elite_14 = GetControllerAt(0);
			m_button = GetControllerAt(1);
			m_Size = (GGraph)GetChildAt(0);
			m_Gz_L4 = (UI_C_Elite_14_BackGround_Item)GetChildAt(1);
			m_Gz_L3 = (UI_C_Elite_14_BackGround_Item)GetChildAt(2);
			m_Gz_L2 = (UI_C_Elite_14_BackGround_Item)GetChildAt(3);
			m_Gz_L1 = (UI_C_Elite_14_BackGround_Item)GetChildAt(4);
			m_Gz_R1 = (UI_C_Elite_14_BackGround_Item)GetChildAt(5);
			m_Gz_R2 = (UI_C_Elite_14_BackGround_Item)GetChildAt(6);
			m_Gz_R3 = (UI_C_Elite_14_BackGround_Item)GetChildAt(7);
			m_Gz_R4 = (UI_C_Elite_14_BackGround_Item)GetChildAt(8);
			m_Body_Head = (UI_C_Elite_14_Show)GetChildAt(9);
			m_Dj_Tool_L = (UI_C_Elite_14_Tool_L)GetChildAt(10);
			m_Dj_Tool_R = (UI_C_Elite_14_Tool_R)GetChildAt(11);
			m_C_HandSize = (UI_C_BossHp_Boss_14_HandSize)GetChildAt(12);
			m_C_Des = (UI_C_BossHp_Elite_14_Text_Des)GetChildAt(13);
			m_List_Hp_00 = (GImage)GetChildAt(14);
			m_List_Hp_01 = (GImage)GetChildAt(15);
			m_n43 = (GImage)GetChildAt(16);
			m_Text_CurHp = (GTextField)GetChildAt(17);
			m_List_HP = (GList)GetChildAt(18);
			m_Red = GetTransitionAt(0);
			m_Blue = GetTransitionAt(1);
			m_Show = GetTransitionAt(2);
			m_Idle_Item = GetTransitionAt(3);
			m_Idle = GetTransitionAt(4);
			m_UpToOver = GetTransitionAt(5);
			m_OverToUp = GetTransitionAt(6);
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			m_hpItemNum = m_List_HP.numChildren;
		}
		
		public void Hide()
		{
			visible = false;
		}

		/// <summary>
		/// Example: with 10 children in m_List_HP, hp 350 and hpMax 1000, index is (int)(3500 /
		/// 1000) = 3. Children 0 to 3 stay visible and the text reads 350.
		/// </summary>
		public void SetHP(double hp, double hpMax)
		{
			m_Text_CurHp.text = hp.ToString("0");
			int index=(int)(hp*m_List_HP.numChildren/hpMax);
			for (int i = 0; i< m_List_HP.numChildren; i++)
			{
				GObject obj = m_List_HP.GetChildAt(i);
				obj.visible = i<= index;
			}
		}
		
		public void SetDescription()
		{
			TextFieldFontSetter.SetFont(m_C_Des.m_Text_Des);
			this.m_C_Des.m_Text_Des.text = LocalizationCenter.GetText("Monster", this.m_monster.Setting.Key, "Description");
		}
		/// <summary>
		/// Must run before UpdateUI or SetDescription, since both read m_monster. The handler it
		/// adds calls SwitchToRed each time the monster takes damage.
		/// </summary>
		public void SetMonster(Monster monster)
		{
			m_monster = monster;
			m_monster.OnApplyDamage += SwitchToRed;
			SetDescription();
			
			UpdateUI();
		}
		public void Show()
		{
			visible = true;
			this.m_Show.Play(Idle);
		}
		private bool isIdle = false;

		public void Idle()
		{
			isIdle = true;
			this.m_Idle.Play(Idle);
		}

		/// <summary>
		/// Meant for repeated calls. m_damageTimer grows by the frame's deltaTime on each call, so
		/// page 1 returns to page 0 once the calls have spanned at least one second since the last
		/// hit.
		/// </summary>
		public void UpdateUI()
		{
			SetHP(m_monster.HP, m_monster.HP_Max);

			m_damageTimer += Time.deltaTime;
			if(m_damageTimer >= 1.0f && this.m_Elite_14.selectedIndex == 1)
			{
				this.m_Elite_14.selectedIndex = 0;
			}
		}

		/// <summary>
		/// Resetting the timer here means steady hits keep page 1 showing until a full second
		/// passes without damage.
		/// </summary>
		public void SwitchToRed(Monster boss)
		{
			this.m_Elite_14.selectedIndex = 1;
			m_damageTimer = 0.0f;
		}
	}
}
