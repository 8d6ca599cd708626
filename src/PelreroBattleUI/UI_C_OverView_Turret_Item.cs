/*
 * Binds a collapsible turret entry in an overview list and wires two click toggles. After the
 * package builds the component, ConstructFromResource attaches OpenAndFold to the item body and
 * SwitchMessage to the change button. OpenAndFold flips this component's own Type controller,
 * while SwitchMessage flips the Type controller of m_n6 inside m_n0. Both toggles only move
 * between pages 0 and 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_OverView_Turret_Item : GComponent
    {
        public Controller m_Type;
		public UI_C_TurretItem_Item m_n0;
		public UI_Btn_TurretMessage m_Btn_Change;
		public Transition m_Open;
		public Transition m_Hide;
		public const string URL = "ui://rkteh6xhbgy9b1q6";

		public static UI_C_OverView_Turret_Item CreateInstance()
		{
			return (UI_C_OverView_Turret_Item)UIPackage.CreateObject("PelreroBattleUI", "C_OverView_Turret_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_Type = GetControllerAt(0);
			m_n0 = (UI_C_TurretItem_Item)GetChildAt(0);
			m_Btn_Change = (UI_Btn_TurretMessage)GetChildAt(1);
			m_Open = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
		}

        public override void ConstructFromResource()
        {
            // The base call builds the children and runs ConstructFromXML, so m_n0 and
            // m_Btn_Change are only set once it returns.
            base.ConstructFromResource();
            // Clearing first keeps exactly one handler on each click event.
            m_n0.onClick.Clear();
            m_n0.onClick.Add(OpenAndFold);

            m_Btn_Change.onClick.Clear();
            m_Btn_Change.onClick.Add(SwitchMessage);
        }
        
        public void OpenAndFold()
        {
            // Pages 0 and 1 swap with each other; a controller on any other page is left where it
            // is.
            switch (m_Type.selectedIndex)
            {
                case 0:
                    m_Type.selectedIndex = 1;
                    break;
                case 1:
                    m_Type.selectedIndex = 0;
                    break;
                default:
                    break;
            }
        }

        public void SwitchMessage()
        {
            Controller controller = m_n0.m_n6.m_Type;
            switch (controller.selectedIndex)
            {
                case 0:
                    controller.selectedIndex = 1;
                    break;
                case 1:
                    controller.selectedIndex = 0;
                    break;
                default:
                    break;
            }
        }
    }
}
