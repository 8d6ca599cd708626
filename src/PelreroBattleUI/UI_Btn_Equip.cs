/*
 * Task-bar button for the equipment menu. After its children are bound, it hides the m_Graph_New
 * marker. On each click it plays a sound and sends the ClickMenu_Equip signal to the battle's UI
 * state machine. ShowRedDot and HideRedDot toggle that marker, and CancelSelect returns the button
 * to its up look.
 */
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;
using Pelrero.Gameplay;

namespace PelreroBattleUI {
	public class UI_Btn_Equip : GButton {
		public const string URL = "ui://rkteh6xhaverq";

		public Controller m_button;
		public Controller m_State;
		public GGraph m_n7;
		public GLoader m_TaskBar_Loader_Equip;
		public GGraph m_Graph_New;
		public UI_C_TaskBar_Btn_Light m_n12;
		public GTextField m_n13;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToSelectedOver;
		public Transition m_SelectedOverToDown;
		public Transition m_DownToUp;
		public Transition m_Guide;
		public Transition m_GetEquipment;
		public Transition m_ShowText;
		public Transition m_HideText;
		public Transition m_DTOS;

		public static UI_Btn_Equip CreateInstance() {
			return (UI_Btn_Equip)UIPackage.CreateObject("PelreroBattleUI", "Btn_Equip");
		}

		public override void ConstructFromXML(XML xml) {
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_State = GetControllerAt(1);
			m_n7 = (GGraph)GetChildAt(0);
			m_TaskBar_Loader_Equip = (GLoader)GetChildAt(1);
			m_Graph_New = (GGraph)GetChildAt(2);
			m_n12 = (UI_C_TaskBar_Btn_Light)GetChildAt(3);
			m_n13 = (GTextField)GetChildAt(4);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToSelectedOver = GetTransitionAt(2);
			m_SelectedOverToDown = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			m_Guide = GetTransitionAt(5);
			m_GetEquipment = GetTransitionAt(6);
			m_ShowText = GetTransitionAt(7);
			m_HideText = GetTransitionAt(8);
			m_DTOS = GetTransitionAt(9);
		}

		/// <summary>
		/// Main.Battle is read on each access, so the click handler uses whichever battle is
		/// current at the moment of the click.
		/// </summary>
		public Battle Battle => Main.Battle;

		public override void ConstructFromResource() {
			// The base call runs first so that the child fields exist before HideRedDot touches
			// m_Graph_New.
			base.ConstructFromResource();

			HideRedDot();

			onClick.Add(() => {
				UICenter.PlaySE("OnClickTaskBar");
				Battle.UIFSMLogic.SendSignal("ClickMenu_Equip", null);
			});
		}

		public void Select() {
		}

		public void CancelSelect() {
			// Clears the selected flag, then plays the down-to-up transition explicitly to reset
			// the visual state.
			selected = false;
			m_DownToUp.Play();
		}

		public void ShowRedDot() {
			m_Graph_New.visible = true;
		}

		public void HideRedDot() {
			m_Graph_New.visible = false;
		}
	}
}
