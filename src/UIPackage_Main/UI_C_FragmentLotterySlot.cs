/*
 * Shows one lottery reward. A null reward shows only the question mark. Otherwise all three parts
 * are hidden, and the reward type switches on one: the nested fragment view for fragment rewards,
 * or the title text for the rest.
 */
using UIPackage_Main;
using Utility.GameSystem.LocalizationSystem;
using Pelrero.FragmentSystem;
using FairyGUI;

namespace UIPackage_Main
{
    // Package name: UIPackage_Main
    // Asset: C_FragmentLotterySlot
    // Note: This class is generated. Don't change it.
    // Export url: ui://y3kotzkf6y6ru
    public class UI_C_FragmentLotterySlot : FairyGUI.GComponent
    {
        public const string URL = "ui://y3kotzkf6y6ru";
        public FairyGUI.GGraph m_n3;
        public UI_C_Fragment m_C_Fragment;
        public FairyGUI.GTextField m_Label_QuestionMark;
        public FairyGUI.GTextField m_Text_Title;

        public static UI_C_FragmentLotterySlot CreateInstance()
        {
            return (UI_C_FragmentLotterySlot)FairyGUI.UIPackage.CreateObject("UIPackage_Main", "C_FragmentLotterySlot");
        }

        public override void ConstructFromXML( FairyGUI.Utils.XML xml )
        {
            base.ConstructFromXML( xml );

            this.m_n3 = ( ( FairyGUI.GGraph )this.GetChildAt( 0 ) );
            this.m_C_Fragment = ( (UI_C_Fragment)this.GetChildAt( 1 ) );
            this.m_Label_QuestionMark = ( ( FairyGUI.GTextField )this.GetChildAt( 2 ) );
            this.m_Text_Title = ( ( FairyGUI.GTextField )this.GetChildAt( 3 ) );
        }
        public void SetReward( FragmentLottery.Reward reward )
        {
            // When the reward is null, only the question mark is visible and nothing is read from
            // the reward.
            if (reward == null)
            {
                this.m_Label_QuestionMark.visible = true;
                this.m_C_Fragment.visible = false;
                this.m_Text_Title.visible = false;
                return;
            }
            // Hiding all three parts first means only the matched branch shows something. A reward
            // type missing from the switch leaves the slot blank.
            this.m_Text_Title.visible = false;
            this.m_C_Fragment.visible = false; 
            this.m_Label_QuestionMark.visible = false;
            switch ( reward.rewardType )
            {
                case FragmentLottery.RewardTypes.None:
                    this.m_Text_Title.visible = true;
                    // The None reward shows a fixed title meaning "none".
                    this.m_Text_Title.text = "无";
                    break;
                case FragmentLottery.RewardTypes.EquipmentFragment:
                    this.m_C_Fragment.visible = true; 
                    // SetFragment resets the nested view first, so content from an earlier reward
                    // does not remain.
                    this.m_C_Fragment.SetFragment(reward.equipmentFragment);
                    break;
                case FragmentLottery.RewardTypes.SystemPluginFragment:
                    this.m_C_Fragment.visible = true; 
                    this.m_C_Fragment.SetFragment(reward.systemPluginFragment);
                    break;
                case FragmentLottery.RewardTypes.CrossReveal:
                    this.m_Text_Title.visible = true;
                    // The title is looked up by the keys Misc, CrossReveal and Title.
                    this.m_Text_Title.text = LocalizationCenter.GetText( "Misc", "CrossReveal", "Title" );
                    break;
                case FragmentLottery.RewardTypes.GameUpgrade:
                    this.m_Text_Title.visible = true;
                    // A null upgrade setting gives an empty title instead of throwing.
                    this.m_Text_Title.text = reward.gameUpgradeSetting?.GetLocalName()??"";
                    break;
            }
        }
    }
}
