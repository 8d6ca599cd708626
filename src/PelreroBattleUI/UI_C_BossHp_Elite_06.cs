/*
 * Shows a boss HP panel for one monster: a percentage label and bar, a localized description, and
 * a row of markers for the minions the boss summons, each placed by its distance from the boss.
 * SetMonster must come first, because SetDescription and UpdateUI read the stored monster.
 * SetMonster hooks the battle-start event, which plays the move transition once and then unhooks
 * itself. It also hooks the boss's summon event, which creates a marker, stores it under its
 * minion and hooks that minion's death. On death the marker plays an exit transition and is then
 * removed and disposed. Show plays the entry transition and then loops the idle transition.
 */
using Utility.GameSystem.LocalizationSystem;
using FairyGUI;
using UnityEngine;
using Utility;
using System.Collections.Generic;
using Pelrero;
using Pelrero.MonsterSystem;


namespace PelreroBattleUI
{
    public class UI_C_BossHp_Elite_06 : GButton, IBossHPUI
    {
        public Controller m_button;
        public GGraph m_Size;
        public GImage m_n6;
        public GImage m_n7;
        public GImage m_n8;
        public GImage m_n44;
        public GImage m_n21;
        public GImage m_Img_Line_0;
        public UI_C_Elite_06_ShowBoss m_n43;
        public UI_C_Elite_06_Tool_01 m_n2;
        public GImage m_n25;
        public GImage m_n14;
        public GImage m_n15;
        public GImage m_n58;
        public GImage m_n59;
        public UI_Bar_Elite_06_Hp m_Bar_Hp;
        public GTextField m_title;
        public UI_C_BossHp_Elite_06_Des m_C_Des;
        public GGraph m_Img_Touch;
        public Transition m_Show;
        public Transition m_Move_Item;
        public Transition m_Move;
        public Transition m_Bron;
        public Transition m_Eat;
        public Transition m_Idle;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhm6cnfe";

        private Monster m_monster;
        /// <summary>
        /// One marker per summoned minion. Entries are added in OnSummon and removed only when the
        /// die or hide transition completes, so a marker is still repositioned by
        /// UpdateMinionUIPostion while it animates out.
        /// </summary>
        private Dictionary<Monster, UI_C_Elite_06_Summon> m_MinionUIDict = new Dictionary<Monster, UI_C_Elite_06_Summon>();

        public static UI_C_BossHp_Elite_06 CreateInstance()
        {
            return (UI_C_BossHp_Elite_06)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_06");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // Indices follow the child order of the published component; if that order changes
            // without matching edits here, the casts throw InvalidCastException.
            m_button = GetControllerAt(0);
            m_Size = (GGraph)GetChildAt(0);
            m_n6 = (GImage)GetChildAt(1);
            m_n7 = (GImage)GetChildAt(2);
            m_n8 = (GImage)GetChildAt(3);
            m_n44 = (GImage)GetChildAt(4);
            m_n21 = (GImage)GetChildAt(5);
            m_Img_Line_0 = (GImage)GetChildAt(6);
            m_n43 = (UI_C_Elite_06_ShowBoss)GetChildAt(7);
            m_n2 = (UI_C_Elite_06_Tool_01)GetChildAt(8);
            m_n25 = (GImage)GetChildAt(9);
            m_n14 = (GImage)GetChildAt(10);
            m_n15 = (GImage)GetChildAt(11);
            m_n58 = (GImage)GetChildAt(12);
            m_n59 = (GImage)GetChildAt(13);
            m_Bar_Hp = (UI_Bar_Elite_06_Hp)GetChildAt(14);
            m_title = (GTextField)GetChildAt(15);
            m_C_Des = (UI_C_BossHp_Elite_06_Des)GetChildAt(16);
            m_Img_Touch = (GGraph)GetChildAt(17);
            m_Show = GetTransitionAt(0);
            m_Move_Item = GetTransitionAt(1);
            m_Move = GetTransitionAt(2);
            m_Bron = GetTransitionAt(3);
            m_Eat = GetTransitionAt(4);
            m_Idle = GetTransitionAt(5);
            m_UpToOver = GetTransitionAt(6);
            m_OverToUp = GetTransitionAt(7);
        }

        public void Hide()
        {
            visible = false;
        }

        public void SetHP(double hp, double hpMax)
        {
            // The percentage is truncated toward zero, so hp 1 of max 3 gives 33.33 and shows
            // "33%".
            m_title.text = $"{(int)(hp * 100 / hpMax)}%";
            m_Bar_Hp.value = hp;
            m_Bar_Hp.max = hpMax;
        }

        public void SetDescription()
        {
            TextFieldFontSetter.SetFont(this.m_C_Des.m_Text_Des);
            Debug.Log(this.m_C_Des.m_Text_Des.textFormat.font);
            // Looks up the "Description" entry in the "Monster" table under the monster's setting
            // key, so it throws NullReferenceException if SetMonster has not stored a monster yet.
            m_C_Des.m_Text_Des.text = LocalizationCenter.GetText("Monster", m_monster.Setting.Key, "Description");
        }

        public void SetMonster(Monster monster)
        {
            m_monster = monster;
            SetDescription();
            // OnBattleStart unhooks itself after its first call, so the move transition starts
            // only once.
            Main.Battle.onStageBattleStart += OnBattleStart;
            m_monster.OnSummon += OnSummon;
            UpdateUI();
        }

        public void Show()
        {
            visible = true;
            // Idle is the completion callback, and Idle passes itself again, so the idle
            // transition keeps repeating after the entry animation.
            m_Show.Play(Idle);
        }

        private void Idle()
        {

            m_Idle.Play(Idle);
        }

        private void MinionDeath(Monster minion, Monster.DeathTypes deathType)
        {
            // Fetches the marker that OnSummon stored for this minion.
            UI_C_Elite_06_Summon minionUI = m_MinionUIDict.TryGetValue(minion);
            // Kill plays the die transition and Swallow plays the hide transition. In both cases
            // removal and disposal wait for the transition's completion callback. Any other death
            // type leaves the marker in the dictionary.
            if (deathType == Monster.DeathTypes.Kill)
            {
                minionUI.m_Die.Play(() => {
                    m_MinionUIDict.Remove(minion);
                    minionUI.Dispose();
                });
            }
            if (deathType == Monster.DeathTypes.Swallow)
            {
                Debug.Log("Eat Play!" + Main.Battle.StageBattleLogic.BattleTime.ToString());
                minionUI.m_Hide.Play(() => {
                    m_MinionUIDict.Remove(minion);
                    minionUI.Dispose();
                });
            }

            // Unhooks for every death type, so each minion's death is handled at most once.
            minion.OnDeath -= MinionDeath;
        }

        public void UpdateUI()
        {
            this.SetHP(m_monster.HP, m_monster.HP_Max);
            // The move animation speed is the global time scale times the boss's actual move
            // speed, so 1.0 × 1.5 plays it at 1.5×.
            m_Move.timeScale = Main.MainTimeScale * m_monster.MoveSpeed_Real;
            UpdateMinionUIPostion();
        }

        private void OnBattleStart()
        {
            m_Move.Play();
            // Unhooks so that a later battle-start event does not restart the move transition.
            Main.Battle.onStageBattleStart -= OnBattleStart;
        }

        private void OnSummon(Monster boss, Monster minion)
        {
            UI_C_Elite_06_Summon minionUI = UI_C_Elite_06_Summon.CreateInstance();
            // The marker becomes a child of this panel, so the position set in
            // UpdateMinionUIPostion is in this panel's coordinates.
            AddChild(minionUI);
            // Dictionary.Add throws ArgumentException if the same minion is reported as summoned
            // twice.
            m_MinionUIDict.Add(minion, minionUI);
            minionUI.m_Show_Item.Play();
            minion.OnDeath += MinionDeath;
        }

        private void UpdateMinionUIPostion()
        {
            // Starts at 5 and is overwritten on each pass, so it ends as the distance of the last
            // minion enumerated. With no minions the counter shows "5".
            float minDistance = 5;
            // The local function captures minDistance, so it formats the value as it stands when
            // called after the loop; 2.4 shows as "2".
            void UpdateStepCounter() => m_n2.m_Text_Num.text = minDistance.ToString("0");
            foreach (KeyValuePair<Monster, UI_C_Elite_06_Summon> pair in m_MinionUIDict)
            {
                Monster minion = pair.Key;
                UI_C_Elite_06_Summon ui = pair.Value;
                // The minion's distance to the origin minus the boss's, in path units.
                float distance = minion.Graphic.DistanceToOrigin - this.m_monster.Graphic.DistanceToOrigin;
                // Each unit of distance is 100 pixels from a base x of 405, with a fixed y of 78;
                // a difference of 1.5 puts the marker at x = 555.
                ui.position = new Vector3(405 + distance * 100, 78);
                minDistance = distance;
            }
            UpdateStepCounter();
        }
    }
}
