/*
 * Fills the achievement tip card for one achievement: its icon, its localized name and one list
 * row per reward. SetDetail sets the icon and name, then SetAwardDetail rebuilds the reward list
 * from pooled rows, choosing each row's icon state, image and text by reward type.
 * ConstructFromXML binds the controller, children and transitions by index, so the fields are
 * usable only after the package has built the component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_C_AchievementTip_Item : GComponent
    {
        public Controller m_State;
        public GImage m_n2;
        public GImage m_n12;
        public GImage m_n13;
        public UI_C_AchievementTip_Light m_n4;
        public UI_C_AchievementTip_Icon m_n6;
        public GImage m_n11;
        public GTextField m_n7;
        public GTextField m_n8;
        public GGraph m_n9;
        public GList m_n10;
        public GImage m_n14;
        public Transition m_Show;
        public Transition m_Idle;
        public Transition m_Idle_2;
        public Transition m_Award;
        public Transition m_NoAward;
        public const string URL = "ui://jsuuai76io0ob2kv";

        public static UI_C_AchievementTip_Item CreateInstance()
        {
            return (UI_C_AchievementTip_Item)UIPackage.CreateObject("PelreroUI", "C_AchievementTip_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            m_n2 = (GImage)GetChildAt(0);
            m_n12 = (GImage)GetChildAt(1);
            m_n13 = (GImage)GetChildAt(2);
            m_n4 = (UI_C_AchievementTip_Light)GetChildAt(3);
            m_n6 = (UI_C_AchievementTip_Icon)GetChildAt(4);
            m_n11 = (GImage)GetChildAt(5);
            m_n7 = (GTextField)GetChildAt(6);
            m_n8 = (GTextField)GetChildAt(7);
            m_n9 = (GGraph)GetChildAt(8);
            m_n10 = (GList)GetChildAt(9);
            m_n14 = (GImage)GetChildAt(10);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
            m_Idle_2 = GetTransitionAt(2);
            m_Award = GetTransitionAt(3);
            m_NoAward = GetTransitionAt(4);
        }

        /// <summary>
        /// UI_C_AchievementTip calls this for each tip it shows, so the reward list below is
        /// rebuilt each time rather than appended to.
        /// </summary>
        public void SetDetail(Pelrero.AchievementSystem.AchievementSetting setting)
        {
            m_n6.m_Loader_Icon.url = Pelrero.ResourceManager.Inst.GetTextureUrl(setting.Icon);
            m_n7.text = setting.GetLocalName();
            SetAwardDetail(setting);
        }

        /// <summary>
        /// With no rewards the list is left empty.
        /// </summary>
        private void SetAwardDetail(Pelrero.AchievementSystem.AchievementSetting setting)
        {
            var rewards = setting.RewardSettings;
            // Returns the previous tip's rows to the pool so AddItemFromPool below can reuse them.
            m_n10.RemoveChildrenToPool();
            const string varcoin_URL = "ui://jsuuai76qd6gb230";
            foreach (var reward in rewards)
            {
                // The row is cast with as, so the URL must name a component of type
                // UI_C_Upgrade_Achievement_Award_Level or the next line throws a null reference.
                var m_Upgrade_Award_item = m_n10.AddItemFromPool("ui://jsuuai76pxgnb1kb") as UI_C_Upgrade_Achievement_Award_Level;
                // Pooled rows keep their old state, so the icon state is reset to 0 first. Money
                // keeps 0, GameUpgrade switches to 1 and LevelEffect to 2.
                m_Upgrade_Award_item.m_Loader_Icon.m_State.SetSelectedIndex(0);
                // A reward type not listed here leaves the row at state 0 with whatever icon and
                // text the pooled row last had.
                switch (reward.RewardType)
                {
                    case Pelrero.AchievementSystem.AchievementReward.Money:
                        m_Upgrade_Award_item.m_Loader_Icon.m_Loader_Icon.url = varcoin_URL;
                        // Shows the coin count with an x prefix; for example, a VarCoinReward of
                        // 50 displays as x50.
                        m_Upgrade_Award_item.m_Text_Effect.text = "x" + reward.VarCoinReward;
                        break;
                    case Pelrero.AchievementSystem.AchievementReward.LevelEffect:
                        m_Upgrade_Award_item.m_Loader_Icon.m_State.SetSelectedIndex(2);
                        m_Upgrade_Award_item.m_Loader_Icon.m_Loader_Icon.url = Pelrero.ResourceManager.Inst.GetTextureUrl(reward.LevelEffectSetting.icon);
                        // Level-effect and upgrade rewards show their localized name inside 【】
                        // brackets.
                        m_Upgrade_Award_item.m_Text_Effect.text = "【" + reward.LevelEffectSetting.GetLocalName() + "】";
                        break;
                    case Pelrero.AchievementSystem.AchievementReward.GameUpgrade:
                        m_Upgrade_Award_item.m_Loader_Icon.m_State.SetSelectedIndex(1);
                        m_Upgrade_Award_item.m_Loader_Icon.m_Loader_Icon.url = Pelrero.ResourceManager.Inst.GetTextureUrl(reward.GameUpgradeSetting.Icon);
                        m_Upgrade_Award_item.m_Text_Effect.text = "【" + reward.GameUpgradeSetting.GetLocalName() + "】";
                        break;
                }
            }
        }
    }
}
