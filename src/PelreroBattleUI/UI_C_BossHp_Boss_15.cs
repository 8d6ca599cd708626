/*
 * Boss HP panel implementing IBossHPUI. ConstructFromXML binds twenty-seven children, one
 * controller and six transitions by index; SetMonster then stores the monster and refreshes the HP
 * and speed text. Show makes the panel visible, loads the localized description and plays the show
 * transition, whose end sets isIdle and starts the idle loop. From then on, each UpdateUI also
 * eases the dial pointer toward the monster's real move speed. SetMonster has to come before Show
 * and UpdateUI, which read m_monster.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Pelrero.MonsterSystem;

namespace PelreroBattleUI
{
	public class UI_C_BossHp_Boss_15 : GButton, IBossHPUI
	{
		public Controller m_button;
		public GGraph m_n32;
		public GImage m_n1;
		public GImage m_n2;
		public GImage m_n3;
		public GImage m_n34;
		public GImage m_n0;
		public GImage m_n14;
		public GImage m_n15;
		public GImage m_n21;
		public GImage m_n16;
		public GImage m_n4;
		public UI_C_Boss_15_ShowBackGround m_n11;
		public GImage m_n6;
		public GImage m_n9;
		public GImage m_n10;
		public UI_Bar_Boss_15_Hp m_Bar_Hp;
		public UI_C_Boss_15_Speed m_C_Dial;
		public GImage m_n12;
		public GImage m_n23;
		public GTextField m_Text_HP;
		public GImage m_n25;
		public GImage m_n7;
		public GImage m_n27;
		public GTextField m_n28;
		public GTextField m_Text_Speed;
		public UI_C_BossHp_Boss_15_Des m_C_Des;
		public GGraph m_Img_Touch;
		public Transition m_Show;
		public Transition m_Idle_Idle;
		public Transition m_PointerShake;
		public Transition m_Idle;
		public Transition m_UpToOver;
		public Transition m_OverToUp;

		public const string URL = "ui://rkteh6xhnxrvt0";

		public static UI_C_BossHp_Boss_15 CreateInstance()
		{
			return (UI_C_BossHp_Boss_15)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_15");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_button = GetControllerAt(0);
			m_n32 = (GGraph)GetChildAt(0);
			m_n1 = (GImage)GetChildAt(1);
			m_n2 = (GImage)GetChildAt(2);
			m_n3 = (GImage)GetChildAt(3);
			m_n34 = (GImage)GetChildAt(4);
			m_n0 = (GImage)GetChildAt(5);
			m_n14 = (GImage)GetChildAt(6);
			m_n15 = (GImage)GetChildAt(7);
			m_n21 = (GImage)GetChildAt(8);
			m_n16 = (GImage)GetChildAt(9);
			m_n4 = (GImage)GetChildAt(10);
			m_n11 = (UI_C_Boss_15_ShowBackGround)GetChildAt(11);
			m_n6 = (GImage)GetChildAt(12);
			m_n9 = (GImage)GetChildAt(13);
			m_n10 = (GImage)GetChildAt(14);
			m_Bar_Hp = (UI_Bar_Boss_15_Hp)GetChildAt(15);
			m_C_Dial = (UI_C_Boss_15_Speed)GetChildAt(16);
			m_n12 = (GImage)GetChildAt(17);
			m_n23 = (GImage)GetChildAt(18);
			m_Text_HP = (GTextField)GetChildAt(19);
			m_n25 = (GImage)GetChildAt(20);
			m_n7 = (GImage)GetChildAt(21);
			m_n27 = (GImage)GetChildAt(22);
			m_n28 = (GTextField)GetChildAt(23);
			m_Text_Speed = (GTextField)GetChildAt(24);
			m_C_Des = (UI_C_BossHp_Boss_15_Des)GetChildAt(25);
			m_Img_Touch = (GGraph)GetChildAt(26);
			m_Show = GetTransitionAt(0);
			m_Idle_Idle = GetTransitionAt(1);
			m_PointerShake = GetTransitionAt(2);
			m_Idle = GetTransitionAt(3);
			m_UpToOver = GetTransitionAt(4);
			m_OverToUp = GetTransitionAt(5);
		}

		/// <summary>
		/// Set by SetMonster and null until then; UpdateUI or SetDescription would throw before it
		/// is set.
		/// </summary>
		Monster m_monster;
		/// <summary>
		/// Becomes true once the show transition finishes; before that, UpdateUI leaves the pointer
		/// untouched.
		/// </summary>
		bool isIdle=false;
		public void Hide()
		{
			visible = false;
		}
		public void SetHP(double hp,double hpMax)
		{
			// Casting to long truncates, so 12.9 HP shows as 12 while the bar keeps the fractional
			// value.
			m_Text_HP.text = ((long)hp).ToString();
			m_Bar_Hp.value = hp;
			m_Bar_Hp.max = hpMax;
		}
		public void SetDescription()
		{
			Pelrero.TextFieldFontSetter.SetFont(this.m_C_Des.m_Text_Des);
			m_C_Des.m_Text_Des.text = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Monster", m_monster.Setting.Key, "Description");
		}
		public void SetMonster(Monster monster)
		{
			this.m_monster = monster;
			this.UpdateUI();
		}
		public void Show()
		{
			this.visible = true;
			this.SetDescription();
			m_Show.Play(OnShowAnimEnd);
		}
		public void UpdateUI()
		{
			SetHP(m_monster.HP,m_monster.HP_Max);
			SetSpeed(m_monster.MoveSpeed_Real);
			if (isIdle)
			{
				// Passes 85 degrees per second as the pointer's top turning rate.
				SetPointer(m_monster.MoveSpeed_Real,85f);
			}
		}
		void SetSpeed(float speed)
		{
			// One decimal place, so 3.14 shows as 3.1.
			m_Text_Speed.text = $"{speed:0.0}";
		}
		void OnShowAnimEnd()
		{
			isIdle = true;
			m_Idle.Play();
		}
		void SetPointer(float speed,float rotatingSpeed)
		{
			// Maps speed to an angle. Speed 1 gives 70.6 - 504 = -433.4 degrees; 0 gives -504,
			// clamped up to -490; 5 gives -151, clamped down to -303.
			float rotation = speed * 70.6f - 504f;
			if(rotation<-490f)
			{
				rotation = -490f;
			}
			if(rotation > -303f)
			{
				rotation = -303f;
			}
			// Steps the pointer toward the target by at most rotatingSpeed times the frame time
			// (85 * 0.02 = 1.7 degrees) without overshooting. It therefore reaches the target only
			// across repeated calls.
			if(rotation> m_n25.rotation )
			{
				m_n25.rotation = Mathf.Min(rotation, m_n25.rotation + rotatingSpeed * Time.deltaTime);
			}
			else if(rotation < m_n25.rotation)
			{
				m_n25.rotation = Mathf.Max(rotation, m_n25.rotation - rotatingSpeed * Time.deltaTime);
			}
			// Splits the 187-degree range into 13.35-degree steps for dial frames 0 to 14. For
			// example, -433.4 gives 56.6 / 13.35 = 4.24, so index 4. The clamps cover a pointer
			// still outside the range.
			int index = (int)((m_n25.rotation - (-490f))/13.35f);
			index = index < 0 ? 0 : index;
			index = index > 14 ? 14 : index;
			m_C_Dial.m_Speed.SetSelectedIndex(index);
		}
	}
}
