/*
 * Dialog that asks whether to continue into endless waves or end the level. Each button sends the
 * matching signal to the battle state machine and hides the dialog, and SetText fills the reward
 * figures from the battle's evaluated reward.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Windows_Endless : GComponent
    {
        public GGraph m_n56;
        public GGraph m_n57;
        public GTextField m_Text_Tig;
        public UI_Btn_Windows_Confirm m_Btn_Cancel;
        public UI_Btn_Windows_Confirm m_Btn_Confirm;
        public GGraph m_n61;
        public GTextField m_Text_Target;
        public GTextField m_n64;
        public GImage m_n66;
        public const string URL = "ui://rkteh6xhhpq2b26l";

        public static UI_C_Windows_Endless CreateInstance()
        {
            return (UI_C_Windows_Endless)UIPackage.CreateObject("PelreroBattleUI", "C_Windows_Endless");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n56 = (GGraph)GetChildAt(0);
            m_n57 = (GGraph)GetChildAt(1);
            m_Text_Tig = (GTextField)GetChildAt(2);
            m_Btn_Cancel = (UI_Btn_Windows_Confirm)GetChildAt(3);
            m_Btn_Confirm = (UI_Btn_Windows_Confirm)GetChildAt(4);
            m_n61 = (GGraph)GetChildAt(5);
            m_Text_Target = (GTextField)GetChildAt(6);
            m_n64 = (GTextField)GetChildAt(7);
            m_n66 = (GImage)GetChildAt(8);
        }
        private Pelrero.Gameplay.Battle Battle => Main.Battle;
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // Handlers are added with Add during construction, so they are registered once per
            // created dialog. Both buttons hide the dialog after signalling, so the same dialog
            // object can be shown again later.
            m_Btn_Confirm.onClick.Add(() =>
            {
                Battle.FSMLogic.SendSignal("NextWavePrepare_EnterEndless");
                visible = false;
            });
            m_Btn_Cancel.onClick.Add(() =>
            {
                Battle.FSMLogic.SendSignal("NextWavePrepare_EndLevel");
                visible = false;
            });
        }

        /// <summary>
        /// Call before showing the dialog so the figures match the current battle.
        /// </summary>
        public void SetText()
        {
            var value = Battle.EvalRewardVcoin();
            // Three figures come from one reward value: pay is the full value, cost is half and
            // val is a fifth, each rounded to a whole number. A value of 150 gives 150, 75 and 30.
            m_n64.SetVar("pay", (value).ToString("0")).SetVar("cost", (value * 0.5).ToString("0")).SetVar("val", (value * 0.2).ToString("0")).FlushVars();
        }
    }
}
