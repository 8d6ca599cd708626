/*
 * Wraps the Btn_Start button from the PelreroBattleUI package. ConstructFromXML binds its two
 * controllers, three children and eight transitions by index. ConstructFromResource adds a
 * roll-over handler that writes the current start-next-wave shortcut into the tooltip of the
 * battle main view.
 */
using FairyGUI;
using FairyGUI.Utils;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
	public class UI_Btn_Start : GButton
	{
		public Controller m_button;
		public Controller m_State;
		public GGraph m_n7;
		public GLoader m_TaskBar_Loader_StarGame;
		public GTextField m_n11;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToSelectedOver;
		public Transition m_SelectedOverToDown;
		public Transition m_DownToUp;
		public Transition m_Guide;
		public Transition m_ShowText;
		public Transition m_HideText;
		public const string URL = "ui://rkteh6xhsj7b10x";

		public static UI_Btn_Start CreateInstance()
		{
			return (UI_Btn_Start)UIPackage.CreateObject("PelreroBattleUI", "Btn_Start");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_State = GetControllerAt(1);
			m_n7 = (GGraph)GetChildAt(0);
			m_TaskBar_Loader_StarGame = (GLoader)GetChildAt(1);
			m_n11 = (GTextField)GetChildAt(2);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToSelectedOver = GetTransitionAt(2);
			m_SelectedOverToDown = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			m_Guide = GetTransitionAt(5);
			m_ShowText = GetTransitionAt(6);
			m_HideText = GetTransitionAt(7);
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
            // The setting is read again on every roll-over, so a changed shortcut shows on the
            // next hover. UICenter.View_Battle_Main and its m_C_ToolTip must exist before the
            // pointer first enters the button.
            onRollOver.Add(() =>
            {
                UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Title(
                    "val", BattleShortcutSetting.ToStr(Main.Game.Data.systemSetting.setting.startNextWave));
            });
		}
	}
}
