/*
 * Detail panel for one GameUpgrade, hidden as soon as it is constructed. SetMessageBox caches the
 * upgrade and its setting and fills in the name and icon. It then runs Reload, SetProgressBar and
 * SetSource, which all read that cached state, so they only work after a SetMessageBox call.
 * Reload rebuilds up to two effect rows from a pool, the progress bar and a transition reflect
 * current against maximum level, and the source line names where the next level comes from. Show
 * and Hide only toggle visibility and never refill the content.
 */
namespace PelreroUI
{
	using Pelrero;
	using Pelrero.Gameplay;
	using Utility.GeneralObject;
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Upgrade_Message : GComponent
	{
		public Controller m_State;
		public GImage m_n31;
		public GImage m_n29;
		public GTextField m_n14;
		public GGraph m_n24;
		public GTextField m_n22;
		public UI_Bar_Progress m_Bar_Progress;
		public GList m_List_Effects;
		public UI_C_Upgrade_MaxLevelTip m_n27;
		public GTextField m_Text_Source;
		public UI_C_BuildingMessage_Loader_Icon m_Loader_Icon;
		public Transition m_MaxLevel;
		public Transition m_Init;
		public const string URL = "ui://jsuuai76hj98178";
		/// <summary>
		/// Both are null until SetMessageBox runs, and the private helpers below dereference them
		/// without checks.
		/// </summary>
		private GameUpgrade m_Upgrade;
        private GameUpgradeSetting m_Setting;

        public UI_C_Upgrade_Message()
        {
        }

        public static UI_C_Upgrade_Message CreateInstance()
        {
            return (UI_C_Upgrade_Message)UIPackage.CreateObject("PelreroUI", "C_Upgrade_Message");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_State = this.GetControllerAt(0);
            this.m_n31 = (GImage)this.GetChildAt(0);
            this.m_n29 = (GImage)this.GetChildAt(1);
            this.m_n14 = (GTextField)this.GetChildAt(2);
            this.m_n24 = (GGraph)this.GetChildAt(3);
            this.m_n22 = (GTextField)this.GetChildAt(4);
            this.m_Bar_Progress = (UI_Bar_Progress)this.GetChildAt(5);
            this.m_List_Effects = (GList)this.GetChildAt(6);
            this.m_n27 = (UI_C_Upgrade_MaxLevelTip)this.GetChildAt(7);
            this.m_Text_Source = (GTextField)this.GetChildAt(8);
            this.m_Loader_Icon = (UI_C_BuildingMessage_Loader_Icon)this.GetChildAt(9);
            this.m_MaxLevel = this.GetTransitionAt(0);
            this.m_Init = this.GetTransitionAt(1);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            // The panel starts invisible, so it appears only after a caller runs Show.
            this.Hide();
        }
        
        /// <summary>
        /// The setting is read from the upgrade at call time. Later changes to the upgrade are not
        /// reflected until this is called again.
        /// </summary>
        public void SetMessageBox(GameUpgrade upgrade)
        {
            this.m_Upgrade = upgrade;
            m_Setting = m_Upgrade.Setting;
            m_n14.text = m_Setting.GetLocalName();
            m_Loader_Icon.m_Loader_TowerIcon.url = ResourceManager.Inst.GetTextureUrl(m_Setting.Icon);
            this.Reload();
            this.SetProgressBar();
            this.SetSource();
        }

        public void Show()
        {
            this.visible = true;
        }

        public void Hide()
        {
            this.visible = false;
        }

        private void Reload()
        {
            // Returning the previous rows to the pool first stops repeated SetMessageBox calls
            // from stacking extra rows.
            m_List_Effects.RemoveChildrenToPool();

            // Up to two rows are built. A current-level row (state 0) appears only when at least
            // one level is owned. A next-level row appears while below max, in state 2 if nothing
            // is owned yet and state 1 otherwise. For example, at level 0 of 3 there is one row in
            // state 2 with description 1. Level 1 of 3 gives two rows, with descriptions 1 and 2.
            // Level 3 of 3 gives one row in state 0 with description 3.
            if (this.m_Upgrade.CurrentLevel > 0)
            {
                var current =
                    this.m_List_Effects.AddItemFromPool(UI_C_Upgrade_Message_Effect.URL) as
                        UI_C_Upgrade_Message_Effect;
                current.m_State.SetSelectedIndex(0);
                // Descriptions are indexed directly by level, so the array needs at least MaxLevel
                // + 1 entries. Index 0 is never read here.
                current.m_Text_Explain.text = this.m_Setting.GetLocalDesc()[m_Upgrade.CurrentLevel];
            }

            if (this.m_Upgrade.CurrentLevel < this.m_Upgrade.MaxLevel)
            {
                var next =
                    this.m_List_Effects.AddItemFromPool(UI_C_Upgrade_Message_Effect.URL) as
                        UI_C_Upgrade_Message_Effect;
                if (this.m_Upgrade.CurrentLevel == 0)
                {
                    next.m_State.SetSelectedIndex(2);
                }
                else
                {
                    next.m_State.SetSelectedIndex(1);
                }
				next.m_Text_Explain.text = this.m_Setting.GetLocalDesc()[m_Upgrade.CurrentLevel + 1];
            }
        }

        private void SetProgressBar()
        {
            // For example, level 2 of 5 sets the bar to 2 out of 5, and the label reads "2/5"
            // because the 0 format prints whole numbers only.
            this.m_Bar_Progress.m_Bar_Progress.value = this.m_Upgrade.CurrentLevel;
            this.m_Bar_Progress.m_Bar_Progress.max = this.m_Upgrade.MaxLevel;
            this.m_Bar_Progress.m_title.text = string.Format("{0:0}/{1:0}",
                this.m_Upgrade.CurrentLevel, this.m_Upgrade.MaxLevel);
            // The MaxLevel transition plays when the upgrade is full; otherwise Init plays, so
            // each refresh resets the panel's animated state.
            if (this.m_Upgrade.CurrentLevel == this.m_Upgrade.MaxLevel)
            {
                this.m_MaxLevel.Play();
            }
            else
            {
                this.m_Init.Play();
            }
        }

        private void SetSource()
        {
            // At max level there is nothing left to unlock, so the source line is hidden and no
            // lookup happens.
            if (m_Upgrade.CurrentLevel == m_Upgrade.MaxLevel)
            {
                m_Text_Source.visible = false;
                return;
            }
            this.m_Text_Source.visible = true;
            var source = this.m_Upgrade.Setting.UnlockSource;
            string from = "";
            // For an Achievement source, the achievement's name is shown only once it is revealed,
            // with a localized placeholder otherwise. A Lottery source shows a fixed localized
            // text. Any other source throws after the text has already been made visible.
            switch (source)
            {
                case GameUpgradeSettingObject.UnlockSources.Achievement:
                    var achieve = this.m_Upgrade.Setting.UnlockAchievementSetting.GetSetting(false);
                    if (achieve.IsReveal())
                    {
                        from = achieve.GetLocalName();
                    }
                    else
                    {
                        from = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Misc",
                            "Upgrade_UnKnownAchievement", "Name");
                    }
                    break;
                case GameUpgradeSettingObject.UnlockSources.Lottery:
                    from = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Misc",
                        "Upgrade_Lottery", "Name");
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
            // The chosen label fills the "val" template variable of the source text, and FlushVars
            // applies it.
            this.m_Text_Source.SetVar("val", from).FlushVars();
        }
    }
}
