/*
 * Binds the task-bar shop button and wires its hover and click behavior. ConstructFromXML binds
 * two controllers, five children and nine transitions by index. ConstructFromResource then adds a
 * roll-over handler that writes the shop shortcut text into the battle tooltip title, and a click
 * handler that plays a sound and sends a signal to the battle UI state machine. CancelSelect lets
 * callers drop the selected state and play the matching transition.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
	public class UI_Btn_Shop : GButton
	{
		public FairyGUI.Controller m_button;
		public FairyGUI.Controller m_State;
		public FairyGUI.GGraph m_n7;
		public FairyGUI.GLoader m_TaskBar_Loader_Shop;
		public FairyGUI.GImage m_n11;
		public FairyGUI.GImage m_n12;
		public FairyGUI.GTextField m_n13;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public FairyGUI.Transition m_OverToSelectedOver;
		public FairyGUI.Transition m_SelectedOverToDown;
		public FairyGUI.Transition m_DownToUp;
		public FairyGUI.Transition m_Guide;
		public FairyGUI.Transition m_DownToSelectedOver;
		public FairyGUI.Transition m_ShowText;
		public FairyGUI.Transition m_HideText;
		public const string URL = "ui://rkteh6xhvejcb1yl";

		public static UI_Btn_Shop CreateInstance()
		{
			return (UI_Btn_Shop)UIPackage.CreateObject("PelreroBattleUI", "Btn_Shop");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Creates the children and transitions that the index lookups need.
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_State = GetControllerAt(1);
			m_n7 = (FairyGUI.GGraph)GetChildAt(0);
			m_TaskBar_Loader_Shop = (FairyGUI.GLoader)GetChildAt(1);
			m_n11 = (FairyGUI.GImage)GetChildAt(2);
			m_n12 = (FairyGUI.GImage)GetChildAt(3);
			m_n13 = (FairyGUI.GTextField)GetChildAt(4);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToSelectedOver = GetTransitionAt(2);
			m_SelectedOverToDown = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			m_Guide = GetTransitionAt(5);
			m_DownToSelectedOver = GetTransitionAt(6);
			m_ShowText = GetTransitionAt(7);
			m_HideText = GetTransitionAt(8);

		}
        public override void ConstructFromResource()
        {
            // The base construction runs before the handlers are attached.
            base.ConstructFromResource();
            this.onRollOver.Add(() =>
            {
                // Reads the shortcut from the current system settings on each hover, so a rebound
                // key shows immediately in the tooltip's "val" variable.
                UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Title(
                    "val",
                    BattleShortcutSetting.ToStr(Main.Game.Data.systemSetting.setting.shop)
                );
            });
            this.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickTaskBar");
                // The UI state machine decides what opening the shop means; the signal carries no
                // data.
                Main.Battle.UIFSMLogic.SendSignal("ClickMenu_Shop", null);
            });
        }
        public void Select() 
        {
        }
        /// <summary>
        /// Clears selected from code and plays DownToUp directly, without going through pointer
        /// events.
        /// </summary>
        public void CancelSelect() 
        {
            this.selected = false;
            this.m_DownToUp.Play();
        }
    }
}
