/*
 * Shows a boss panel that mirrors the battle's monster roster as a 12-by-5 grid of cells, plus a
 * localized description. ConstructFromXML binds the built component's children and transitions by
 * position. SetMonster then gathers the inner GList of each of the twelve row components, sets the
 * description and fills the grid. The grid pass reads the first 60 entries of the battle's monster
 * list, so it needs uiList filled first and a roster of at least 60 monsters. Show plays the entry
 * transition and hands off to Idle, which keeps replaying itself.
 */
using FairyGUI;
using FairyGUI.Utils;
using System.Collections.Generic;
using UnityEngine;
using Pelrero.Gameplay;
using Pelrero.MonsterSystem;

namespace PelreroBattleUI
{
    /// <summary>
    /// The twelve m_EnmeYlIST_* rows sit at child indices 9 to 20 and alternate between
    /// UI_C_Boss_19_List_0 and UI_C_Boss_19_List_1, with the even-numbered rows using List_0.
    /// </summary>
    public class UI_C_BossHp_Boss_19 : GButton, IBossHPUI
    {
        public Controller m_button;
        public UI_Component8 m_n51;
        public GImage m_n68;
        public GImage m_n69;
        public GImage m_n70;
        public GImage m_n54;
        public GImage m_n55;
        public GImage m_n56;
        public GImage m_n57;
        public GImage m_n58;
        public UI_C_Boss_19_List_0 m_EnmeYlIST_0;
        public UI_C_Boss_19_List_1 m_EnmeYlIST_1;
        public UI_C_Boss_19_List_0 m_EnmeYlIST_2;
        public UI_C_Boss_19_List_1 m_EnmeYlIST_3;
        public UI_C_Boss_19_List_0 m_EnmeYlIST_4;
        public UI_C_Boss_19_List_1 m_EnmeYlIST_5;
        public UI_C_Boss_19_List_0 m_EnmeYlIST_6;
        public UI_C_Boss_19_List_1 m_EnmeYlIST_7;
        public UI_C_Boss_19_List_0 m_EnmeYlIST_8;
        public UI_C_Boss_19_List_1 m_EnmeYlIST_9;
        public UI_C_Boss_19_List_0 m_EnmeYlIST_10;
        public UI_C_Boss_19_List_1 m_EnmeYlIST_11;
        public GImage m_n12;
        public GImage m_n5;
        public GTextField m_Text_Des;
        public GImage m_n3;
        public GImage m_n4;
        public GImage m_n13;
        public UI_C_Boss_19_Item_Liantiao_0 m_n115;
        public UI_Component9 m_n9;
        public GImage m_n14;
        public GImage m_n15;
        public GImage m_n16;
        public GImage m_n17;
        public GImage m_n18;
        public GImage m_n19;
        public GImage m_n20;
        public GImage m_n21;
        public GImage m_n22;
        public GImage m_n23;
        public GImage m_n24;
        public GImage m_n25;
        public GImage m_n26;
        public GImage m_n27;
        public GImage m_n28;
        public GImage m_n29;
        public GImage m_n30;
        public GImage m_n31;
        public GImage m_n32;
        public GImage m_n33;
        public GImage m_n34;
        public GImage m_n35;
        public GImage m_n36;
        public GImage m_n37;
        public GImage m_n38;
        public GImage m_n39;
        public GImage m_n40;
        public GImage m_n41;
        public GImage m_n42;
        public GImage m_n43;
        public GImage m_n44;
        public GImage m_n45;
        public GImage m_n46;
        public GImage m_n47;
        public GImage m_n48;
        public GImage m_n49;
        public GImage m_n50;
        public GImage m_n8;
        public GImage m_n7;
        public GImage m_n6;
        public GImage m_n62;
        public GImage m_n63;
        public GImage m_n64;
        public GImage m_n65;
        public GImage m_n66;
        public GImage m_n67;
        public UI_C_Boss_19_Item_B m_n114;
        public GImage m_n0;
        public GImage m_n1;
        public GImage m_n2;
        public GImage m_n59;
        public GImage m_n61;
        public GImage m_n89;
        public GImage m_n90;
        public GImage m_n60;
        public UI_Component6 m_n105;
        public UI_Component7 m_n104;
        public GGraph m_n120;
        public Transition m_Show;
        public Transition m_Idle_Item;
        public Transition m_Idle;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhnxrvv0";

        /// <summary>
        /// The cast succeeds only if the package component is bound to this class; otherwise it
        /// throws InvalidCastException.
        /// </summary>
        public static UI_C_BossHp_Boss_19 CreateInstance()
        {
            return (UI_C_BossHp_Boss_19)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_19");
        }

        /// <summary>
        /// Every index here follows the child and transition order in the component's layout data,
        /// so reordering children there without matching these indices makes the casts throw or
        /// bind the wrong object.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_n51 = (UI_Component8)GetChildAt(0);
            m_n68 = (GImage)GetChildAt(1);
            m_n69 = (GImage)GetChildAt(2);
            m_n70 = (GImage)GetChildAt(3);
            m_n54 = (GImage)GetChildAt(4);
            m_n55 = (GImage)GetChildAt(5);
            m_n56 = (GImage)GetChildAt(6);
            m_n57 = (GImage)GetChildAt(7);
            m_n58 = (GImage)GetChildAt(8);
            // These are rows 0 to 11 of the grid; SetMonsterLights reaches the same objects again
            // through GetChildAt(9..20).
            m_EnmeYlIST_0 = (UI_C_Boss_19_List_0)GetChildAt(9);
            m_EnmeYlIST_1 = (UI_C_Boss_19_List_1)GetChildAt(10);
            m_EnmeYlIST_2 = (UI_C_Boss_19_List_0)GetChildAt(11);
            m_EnmeYlIST_3 = (UI_C_Boss_19_List_1)GetChildAt(12);
            m_EnmeYlIST_4 = (UI_C_Boss_19_List_0)GetChildAt(13);
            m_EnmeYlIST_5 = (UI_C_Boss_19_List_1)GetChildAt(14);
            m_EnmeYlIST_6 = (UI_C_Boss_19_List_0)GetChildAt(15);
            m_EnmeYlIST_7 = (UI_C_Boss_19_List_1)GetChildAt(16);
            m_EnmeYlIST_8 = (UI_C_Boss_19_List_0)GetChildAt(17);
            m_EnmeYlIST_9 = (UI_C_Boss_19_List_1)GetChildAt(18);
            m_EnmeYlIST_10 = (UI_C_Boss_19_List_0)GetChildAt(19);
            m_EnmeYlIST_11 = (UI_C_Boss_19_List_1)GetChildAt(20);
            m_n12 = (GImage)GetChildAt(21);
            m_n5 = (GImage)GetChildAt(22);
            m_Text_Des = (GTextField)GetChildAt(23);
            m_n3 = (GImage)GetChildAt(24);
            m_n4 = (GImage)GetChildAt(25);
            m_n13 = (GImage)GetChildAt(26);
            m_n115 = (UI_C_Boss_19_Item_Liantiao_0)GetChildAt(27);
            m_n9 = (UI_Component9)GetChildAt(28);
            m_n14 = (GImage)GetChildAt(29);
            m_n15 = (GImage)GetChildAt(30);
            m_n16 = (GImage)GetChildAt(31);
            m_n17 = (GImage)GetChildAt(32);
            m_n18 = (GImage)GetChildAt(33);
            m_n19 = (GImage)GetChildAt(34);
            m_n20 = (GImage)GetChildAt(35);
            m_n21 = (GImage)GetChildAt(36);
            m_n22 = (GImage)GetChildAt(37);
            m_n23 = (GImage)GetChildAt(38);
            m_n24 = (GImage)GetChildAt(39);
            m_n25 = (GImage)GetChildAt(40);
            m_n26 = (GImage)GetChildAt(41);
            m_n27 = (GImage)GetChildAt(42);
            m_n28 = (GImage)GetChildAt(43);
            m_n29 = (GImage)GetChildAt(44);
            m_n30 = (GImage)GetChildAt(45);
            m_n31 = (GImage)GetChildAt(46);
            m_n32 = (GImage)GetChildAt(47);
            m_n33 = (GImage)GetChildAt(48);
            m_n34 = (GImage)GetChildAt(49);
            m_n35 = (GImage)GetChildAt(50);
            m_n36 = (GImage)GetChildAt(51);
            m_n37 = (GImage)GetChildAt(52);
            m_n38 = (GImage)GetChildAt(53);
            m_n39 = (GImage)GetChildAt(54);
            m_n40 = (GImage)GetChildAt(55);
            m_n41 = (GImage)GetChildAt(56);
            m_n42 = (GImage)GetChildAt(57);
            m_n43 = (GImage)GetChildAt(58);
            m_n44 = (GImage)GetChildAt(59);
            m_n45 = (GImage)GetChildAt(60);
            m_n46 = (GImage)GetChildAt(61);
            m_n47 = (GImage)GetChildAt(62);
            m_n48 = (GImage)GetChildAt(63);
            m_n49 = (GImage)GetChildAt(64);
            m_n50 = (GImage)GetChildAt(65);
            m_n8 = (GImage)GetChildAt(66);
            m_n7 = (GImage)GetChildAt(67);
            m_n6 = (GImage)GetChildAt(68);
            m_n62 = (GImage)GetChildAt(69);
            m_n63 = (GImage)GetChildAt(70);
            m_n64 = (GImage)GetChildAt(71);
            m_n65 = (GImage)GetChildAt(72);
            m_n66 = (GImage)GetChildAt(73);
            m_n67 = (GImage)GetChildAt(74);
            m_n114 = (UI_C_Boss_19_Item_B)GetChildAt(75);
            m_n0 = (GImage)GetChildAt(76);
            m_n1 = (GImage)GetChildAt(77);
            m_n2 = (GImage)GetChildAt(78);
            m_n59 = (GImage)GetChildAt(79);
            m_n61 = (GImage)GetChildAt(80);
            m_n89 = (GImage)GetChildAt(81);
            m_n90 = (GImage)GetChildAt(82);
            m_n60 = (GImage)GetChildAt(83);
            m_n105 = (UI_Component6)GetChildAt(84);
            m_n104 = (UI_Component7)GetChildAt(85);
            m_n120 = (GGraph)GetChildAt(86);
            m_Show = GetTransitionAt(0);
            m_Idle_Item = GetTransitionAt(1);
            m_Idle = GetTransitionAt(2);
            m_UpToOver = GetTransitionAt(3);
            m_OverToUp = GetTransitionAt(4);
        }

        /// <summary>
        /// Re-read from Main.Battle on every access, so it follows whatever battle is current at
        /// the time of the call.
        /// </summary>
        private Battle Battle => Main.Battle;
        /// <summary>
        /// The battle's full monster roster indexed by position; UpdateSummonedMonster treats
        /// positions 0 to 59 as grid cells.
        /// </summary>
        IReadOnlyList<Monster> monsters => Battle.MonsterLogic.Monsters;

        /// <summary>
        /// Set by SetMonster; SetDescription and UpdateUI dereference it, so both need SetMonster
        /// to have run with a non-null monster.
        /// </summary>
        private Monster m_monster;

        private bool isIdle;

        /// <summary>
        /// Row lists in grid order, so uiList[row] is one row of five cells; filled by
        /// SetMonsterLights.
        /// </summary>
        private List<GList> uiList = new List<GList>(); //具体UIList列表

        public void Hide()
        {
            this.visible = false;
        }

        public void SetHP(double hp, double hpMax)
        {
        }

        /// <summary>
        /// Applies the project font to the field before setting its text, then looks up the string
        /// with the "Monster" group, the boss setting's Key and the "Description" field.
        /// </summary>
        public void SetDescription()
        {
            Pelrero.TextFieldFontSetter.SetFont(m_Text_Des);
            m_Text_Des.text = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Monster",m_monster.Setting.Key, "Description");
        }

        /// <summary>
        /// Order matters: uiList must be filled before UpdateUI, whose grid pass indexes
        /// uiList[row].
        /// </summary>
        public void SetMonster(Monster monster)
        {
            m_monster = monster;
            SetMonsterLights();
            SetDescription();
            UpdateUI();
        }

        /// <summary>
        /// Idle is the completion callback, so the entry animation flows straight into the idle
        /// loop.
        /// </summary>
        public void Show()
        {
            this.visible = true;
            m_Show.Play(Idle);
        }

        /// <summary>
        /// Passing itself as the completion callback restarts m_Idle each time it finishes, which
        /// gives a continuous loop.
        /// </summary>
        public void Idle()
        {
            isIdle = true;
            m_Idle.Play(Idle);
        }

        public void UpdateUI()
        {
            SetHP(m_monster.HP, m_monster.HP_Max);
            UpdateSummonedMonster();
        }

        /// <summary>
        /// Maps 60 roster entries onto 12 rows of 5 with row = i / 5 and col = i % 5; for example,
        /// i = 37 gives row 7, col 2.
        /// </summary>
        private void UpdateSummonedMonster()
        {
            for (int i = 0; i < 60; i++)
            { 
                var type = 0;
                int row = i/5;
                int col = i % 5;
                // Any state other than the three listed keeps type 0, the same look as NotPresent.
                switch (monsters[i].State)
                {
                    case Monster.MonsterStates.NotPresent:
                        type = 0;
                        break;
                    case Monster.MonsterStates.Alive:
                        type = 1;
                        break;
                    case Monster.MonsterStates.Dead:
                        type = 2;
                        break;
                }

                // Because i = row * 5 + col, the parity of i matches that of row + col. Cells
                // therefore alternate Red and Blue along a row, and the starting colour flips per
                // row: row 0 starts Red (i = 0) and row 1 starts Blue (i = 5). The cast throws if
                // the item at that spot is of the other type.
                if(i % 2== 0)
                {
                    ((UI_C_Boss_19_Item_Red)uiList[row].GetChildAt(col)).m_Type.selectedIndex = type;
                }
                else
                {
                    ((UI_C_Boss_19_Item_Blue)uiList[row].GetChildAt(col)).m_Type.selectedIndex = type;
                }

            }
        }


        /// <summary>
        /// Takes children 9 to 20 and treats each as a component whose first child is its GList of
        /// cells. It appends them in order, so uiList[0] is row 0; each call appends twelve more
        /// entries.
        /// </summary>
        private void SetMonsterLights()
        {
            // 遍历 GList
            for (int i = 9; i <= 20; i++)
            {
                var list = ((GList)((GComponent)this.GetChildAt(i)).GetChildAt(0));
                uiList.Add(list); // 添加到列表
            }
        }

    }
}
