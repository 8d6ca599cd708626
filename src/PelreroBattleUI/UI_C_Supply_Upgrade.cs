/*
 * Drives the supply upgrade button on the battle screen: hovering previews the next supply level,
 * clicking tries a paid upgrade, and a cost label plus a three-way state show whether the upgrade
 * is possible. The hover and click handlers reach the shared supply panel through
 * UICenter.View_Battle_Main. Callers must invoke SetCost from outside to refresh the cost text and
 * pick the state.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;
    using Utility;
    using Utility.GameSystem.LocalizationSystem;
    using Pelrero;
    using Pelrero.Gameplay;
    using BattleMainPanel = UI_View_BattleMainUI;

    public class UI_C_Supply_Upgrade : GComponent
    {
        public Controller m_State;
        public UI_Btn_Upgrade m_Btn_Upgrade;
        public UI_Btn_Upgrade_MaxLevel m_n1;
        public Transition m_able;
        public Transition m_unadble;
        public Transition m_MaxLevel;
        public const string URL = "ui://rkteh6xhgrqsb221";

        public static UI_C_Supply_Upgrade CreateInstance()
        {
            return (UI_C_Supply_Upgrade) UIPackage.CreateObject("PelreroBattleUI", "C_Supply_Upgrade");
        }

        /// <summary>
        /// Children and transitions are bound by index, so the package layout must keep this order
        /// or the casts throw InvalidCastException.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_State = base.GetControllerAt(0);
            this.m_Btn_Upgrade = (UI_Btn_Upgrade) base.GetChildAt(0);
            this.m_n1 = (UI_Btn_Upgrade_MaxLevel) base.GetChildAt(1);
            this.m_able = base.GetTransitionAt(0);
            this.m_unadble = base.GetTransitionAt(1);
            this.m_MaxLevel = base.GetTransitionAt(2);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // Rolling over previews the level one above the current SupplyLevel, and rolling out
            // restores the current level, so the preview lasts only while the pointer is over the
            // button.
            base.onRollOver.Add(delegate () {
                BattleMainPanel panel = UICenter.View_Battle_Main;
                panel.m_C_Supply.m_n25.UpgradeTransition(Main.Battle.SupplyLevel + 1);
            });
            base.onRollOut.Add(delegate () {
                BattleMainPanel panel = UICenter.View_Battle_Main;
                panel.m_C_Supply.m_n25.UpgradeTransition(Main.Battle.SupplyLevel);
            });
            base.onClick.Add(delegate () {
                BattleMainPanel panel = UICenter.View_Battle_Main;
                // When the panel does not permit operation, the click does nothing and no sound
                // plays.
                if (panel.m_C_Supply.isPermitOperation)
                {
                    if (Main.Battle.TurretLottery.TryUpgradeWithMoney())
                    {
                        // SupplyLevel is read after the upgrade call, so this replaces the hover
                        // preview with the level the battle now reports.
                        panel.m_C_Supply.m_n25.UpgradeTransition(Main.Battle.SupplyLevel);
                        UICenter.PlaySE("OnUpgradeSupply");
                    }
                    else
                    {
                        UICenter.PlaySE("OnUnavailableClick");
                    }
                }
            });
        }

        public void SetCost(double cost)
        {
            // The checks run in priority order: a blocked upgrade gives state 2 even when money is
            // short, too little money gives 1, and anything else gives 0.
            void SetState()
            {
                if (!Main.Battle.SupplyLevel_CanUpgrade(1))
                {
                    this.m_State.SetSelectedIndex(2);
                }
                else if (Main.Battle.Money < cost)
                {
                    this.m_State.SetSelectedIndex(1);
                }
                else
                {
                    this.m_State.SetSelectedIndex(0);
                }
            }
            // The "{0:0}" format rounds to a whole number, so a cost of 149.6 shows as 150, and
            // both buttons get the same text.
            this.m_Btn_Upgrade.m_Text_Cost.SetVar("val", string.Format("{0:0}", cost)).FlushVars();
            this.m_n1.m_Text_Cost.SetVar("val", string.Format("{0:0}", cost)).FlushVars();
            SetState();
        }
    }
}
