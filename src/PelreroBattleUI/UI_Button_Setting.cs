/*
 * Wraps the Button_Setting button from the PelreroBattleUI package. ConstructFromXML binds its
 * controller, a graph, a nested UI_Btn_Setting and five transitions by index.
 * ConstructFromResource replaces the click handlers, so a click plays a sound and sends the
 * ClickMenu_Config signal to the battle's UI state machine.
 */
using FairyGUI;
using FairyGUI.Utils;
using Pelrero.Gameplay;
using Utility.GeneralObject;

namespace PelreroBattleUI
{
    public class UI_Button_Setting : GButton
    {
        public Controller m_button;
        public GGraph m_C_Menu;
        public UI_Btn_Setting m_C_Setting;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToUp;
        public Transition m_DownToOver;
        public const string URL = "ui://rkteh6xhaveri";

        public static UI_Button_Setting CreateInstance()
        {
            return (UI_Button_Setting)UIPackage.CreateObject("PelreroBattleUI", "Button_Setting");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_C_Menu = (GGraph)GetChildAt(0);
            m_C_Setting = (UI_Btn_Setting)GetChildAt(1);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToDown = GetTransitionAt(2);
            // Here transition 3 is DownToUp and transition 4 is DownToOver, the reverse of the
            // order in the other buttons.
            m_DownToUp = GetTransitionAt(3);
            m_DownToOver = GetTransitionAt(4);
        }

        //快速获取属性

        /// <summary>
        /// 获取战斗
        /// </summary>
        private Battle Battle
        {
            get
            {
                // Read on every access, so the click handler reaches the battle that Main holds at
                // click time, not at construction.
                return Main.Battle; 
            }
        }

        /// <summary>
        /// 获取战斗主ui
        /// </summary>
        private UI_View_BattleMainUI MainUI
        {
            get
            {
                return UICenter.View_Battle_Main;
            }
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            // Drops every handler already on onClick, so none registered before this point fires
            // on a click.
            onClick.Clear();
            onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickTopPanel");
                C_UIFSMLogic fsm = Battle.UIFSMLogic;
                ((C_BaseFSMLogic)fsm).SendSignal("ClickMenu_Config", null);
            });
        }
    }
}
