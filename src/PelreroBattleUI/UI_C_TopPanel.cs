/*
 * Holds the battle screen's top panel, which switches between enemy, overview, recipe and hidden
 * views through the m_Type controller. It also passes setup and refresh calls on to the overview's
 * fragment panel. Init refreshes the fragment lists, rewinds their scrolling and hooks the
 * equip-pool event, while UpdateUI and Clear only pass calls on to the overview. The Show methods
 * and Hide only set the controller index.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    using System;
    using Pelrero.Gameplay;

    public class UI_C_TopPanel : GComponent
    {
        public Controller m_Type;
        public GGraph m_Background;
        public UI_C_NextRoundPanel m_C_NextRoundPanel;
        public UI_C_OverviewPanel m_C_Overview;
        public UI_C_RecipePanel m_C_RecipePanel;
        public GGraph m_Background_1;
        public Transition m_ShowRecipe;
        public Transition m_HideRecipe;
        public Transition m_ShowOverview;
        public Transition m_HideOverview;
        public Transition m_Test;
        public Transition m_Anim;
        public Transition m_ShowNextRound;
        public Transition m_HideNextRound;
        public Transition m_Show;
        public Transition m_Hide;
        public Transition m_ShowBossHp;
        public Transition m_HideBossHp;
        public Transition m_BossHpToNextRound;
        public Transition m_NextRoundToBossHp;
        public Transition m_CloseToNextRound;
        public const string URL = "ui://rkteh6xhaver8";

        public static UI_C_TopPanel CreateInstance()
        {
            return (UI_C_TopPanel) UIPackage.CreateObject("PelreroBattleUI", "C_TopPanel");
        }

        /// <summary>
        /// Transitions are bound by index in package order, 15 in all, so inserting one shifts
        /// every later field.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_Type = base.GetControllerAt(0);
            this.m_Background = (GGraph) base.GetChildAt(0);
            this.m_C_NextRoundPanel = (UI_C_NextRoundPanel) base.GetChildAt(1);
            this.m_C_Overview = (UI_C_OverviewPanel) base.GetChildAt(2);
            this.m_C_RecipePanel = (UI_C_RecipePanel) base.GetChildAt(3);
            this.m_Background_1 = (GGraph) base.GetChildAt(4);
            this.m_ShowRecipe = base.GetTransitionAt(0);
            this.m_HideRecipe = base.GetTransitionAt(1);
            this.m_ShowOverview = base.GetTransitionAt(2);
            this.m_HideOverview = base.GetTransitionAt(3);
            this.m_Test = base.GetTransitionAt(4);
            this.m_Anim = base.GetTransitionAt(5);
            this.m_ShowNextRound = base.GetTransitionAt(6);
            this.m_HideNextRound = base.GetTransitionAt(7);
            this.m_Show = base.GetTransitionAt(8);
            this.m_Hide = base.GetTransitionAt(9);
            this.m_ShowBossHp = base.GetTransitionAt(10);
            this.m_HideBossHp = base.GetTransitionAt(11);
            this.m_BossHpToNextRound = base.GetTransitionAt(12);
            this.m_NextRoundToBossHp = base.GetTransitionAt(13);
            this.m_CloseToNextRound = base.GetTransitionAt(14);
        }

        public void Init()
        {
            Battle battle = Main.Battle;
            this.m_C_Overview.m_C_Fragment.FragmentPanel_Update();
            // All three fragment lists are scrolled back to their left edge (percX 0) on every
            // Init.
            this.m_C_Overview.m_C_Fragment.m_List_Equips.scrollPane.percX = 0f;
            this.m_C_Overview.m_C_Fragment.m_List_PlugIn.scrollPane.percX = 0f;
            this.m_C_Overview.m_C_Fragment.m_List_Level.scrollPane.percX = 0f;
            // Removing before adding keeps exactly one subscription: a delegate to the same method
            // on the same object compares equal, so a second Init does not make UpdateUIEquipList
            // run twice per event.
            battle.onGainNextEquipFromPool -= new Action(this.m_C_Overview.m_C_Fragment.UpdateUIEquipList);
            battle.onGainNextEquipFromPool += new Action(this.m_C_Overview.m_C_Fragment.UpdateUIEquipList);
            this.m_C_Overview.m_C_Fragment.Init();
        }

        public void UpdateUI()
        {
            this.m_C_Overview.m_C_Fragment.FragmentPanel_Update();
        }

        public void Clear()
        {
            this.m_C_Overview.Clear();
        }

        public void ShowEnemy()
        {
            // Index 4 is chosen when the current wave has a boss or an elite, and index 0
            // otherwise; both are read from the current Main.Battle.
            if ((this.Battle.MonsterLogic.WaveBoss != null) || (this.Battle.MonsterLogic.WaveElite != null))
            {
                this.m_Type.SetSelectedIndex(4);
            }
            else
            {
                this.m_Type.SetSelectedIndex(0);
            }
        }

        /// <summary>
        /// The controller indices used here are 0 for the plain enemy view, 1 for overview, 2 for
        /// recipe, 3 for hidden, and 4 for the enemy view with a boss or elite.
        /// </summary>
        public void ShowRecipe()
        {
            this.m_Type.SetSelectedIndex(2);
        }

        public void ShowOverview()
        {
            this.m_Type.SetSelectedIndex(1);
        }

        public void Hide()
        {
            this.m_Type.SetSelectedIndex(3);
        }

        /// <summary>
        /// Main.Battle is read on each access instead of being stored, so this always follows the
        /// current battle.
        /// </summary>
        private Battle Battle =>
            Main.Battle;
    }
}
