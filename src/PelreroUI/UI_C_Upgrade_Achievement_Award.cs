namespace PelreroUI
{
	using Pelrero;
	using Pelrero.AchievementSystem;
	using Utility.GeneralObject;
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Upgrade_Achievement_Award : GComponent
	{
		public GTextField m_n15;
		public GList m_n24;
		public const string URL = "ui://jsuuai76hj9817t";
		/// <summary>
		/// Icons for equip stages 1 to 4, chosen by EquipStageId.
		/// </summary>
		private const string equip1_URL = "ui://jsuuai76qd6gb22v";
		private const string equip2_URL = "ui://jsuuai76qd6gb22w";
		private const string equip3_URL = "ui://jsuuai76qd6gb22x";
		private const string equip4_URL = "ui://jsuuai76qd6gb22u";
		private const string varcoin_URL = "ui://jsuuai76qd6gb230";
        public UI_C_Upgrade_Achievement_Award()
        {
        }

        public static UI_C_Upgrade_Achievement_Award CreateInstance()
        {
            return (UI_C_Upgrade_Achievement_Award)UIPackage.CreateObject("PelreroUI", "C_Upgrade_Achievement_Award");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_n15 = (GTextField)this.GetChildAt(0);
            this.m_n24 = (GList)this.GetChildAt(1);
        }

        /// <summary>
        /// Pooled rows are returned first, so the list shows exactly one row per reward setting.
        /// The icon page is reset to 0 on every row because a pooled row keeps its previous state.
        /// Page 1 is used for GameUpgrade, page 2 for LevelEffect, and page 0 for money and equip
        /// stages.
        /// </summary>
        public void SetAwardDetail(AchievementSetting setting)
        {
            var rewardSetting = setting.RewardSettings;
            m_n24.RemoveChildrenToPool();
            foreach (AchievementRewardSetting view in rewardSetting)
            {
                // The row is created from this URL with an "as" cast, so the URL must produce a
                // UI_C_Upgrade_Achievement_Award_Level.
                var level =
                    this.m_n24.AddItemFromPool(UI_C_Upgrade_Achievement_Award_Level.URL) as
                        UI_C_Upgrade_Achievement_Award_Level;
                level.m_Loader_Icon.m_State.SetSelectedIndex(0);
                switch (view.RewardType)
                {
                    case AchievementReward.Money:
                        level.m_Loader_Icon.m_Loader_Icon.url = varcoin_URL;
                        // For example, 500 VarCoin is shown as "x500".
                        level.m_Text_Effect.text="x"+view.VarCoinReward;
                        break;
                    case AchievementReward.LevelEffect:
                        level.m_Loader_Icon.m_State.SetSelectedIndex(2);
                        level.m_Loader_Icon.m_Loader_Icon.url = ResourceManager.Inst.GetTextureUrl(view.LevelEffectSetting.icon);
                        level.m_Text_Effect.text="【"+view.LevelEffectSetting.GetLocalName()+"】";
                        break;
                    case AchievementReward.GameUpgrade:
                        level.m_Loader_Icon.m_State.SetSelectedIndex(1);
                        level.m_Loader_Icon.m_Loader_Icon.url = ResourceManager.Inst.GetTextureUrl(view.GameUpgradeSetting.Icon);
                        level.m_Text_Effect.text="【"+view.GameUpgradeSetting.GetLocalName()+"】";
                        break;
                    case AchievementReward.UnlockEquipStage:
                        if (view.EquipStageId == 1)
                        {
                            level.m_Loader_Icon.m_Loader_Icon.url = equip1_URL;
                          
                        }
                        else if (view.EquipStageId == 2)
                        {
                            level.m_Loader_Icon.m_Loader_Icon.url = equip2_URL;                      
                        }
                        else if (view.EquipStageId == 3)
                        {
                            level.m_Loader_Icon.m_Loader_Icon.url = equip3_URL;                                            
                        }
                        else if (view.EquipStageId == 4)
                        {
                            level.m_Loader_Icon.m_Loader_Icon.url = equip4_URL;                                          
                        }
                        // The label carries the raw stage id. For example, stage 3 is shown as
                        // "装备阶段3".
                        level.m_Text_Effect.text = "装备阶段" + view.EquipStageId;
                        break;
                }
            }
        }
	}
}
