/*
 * Drives the building button of the battle task bar. FairyGUI builds it from the package, and
 * ConstructFromXML binds its two controllers, six children and ten transitions by index.
 * ConstructFromResource then hides the red dot and attaches two handlers: a hover tooltip, and a
 * click that plays a sound and signals the battle UI state machine. CancelSelect, ShowRedDot and
 * HideRedDot let callers reset the selection and toggle the red dot.
 */
using FairyGUI;
using FairyGUI.Utils;
using Utility.GeneralObject;

namespace PelreroBattleUI
{
    public class UI_Btn_Building : GButton
    {
        public Controller m_button;
        public Controller m_State;
        public GGraph m_n7;
        public GLoader m_TaskBar_Loader_Building;
        public GGraph m_Graph_New;
        public UI_C_NewEquipment m_Loader_NewEquipment;
        public UI_C_TaskBar_Btn_Light m_n14;
        public GTextField m_n16;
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
        public const string URL = "ui://rkteh6xhaverr";

        public static UI_Btn_Building CreateInstance()
        {
            return (UI_Btn_Building)UIPackage.CreateObject("PelreroBattleUI", "Btn_Building");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_button = this.GetControllerAt(0);
            this.m_State = this.GetControllerAt(1);
            this.m_n7 = (GGraph)this.GetChildAt(0);
            this.m_TaskBar_Loader_Building = (GLoader)this.GetChildAt(1);
            this.m_Graph_New = (GGraph)this.GetChildAt(2);
            this.m_Loader_NewEquipment = (UI_C_NewEquipment)this.GetChildAt(3);
            this.m_n14 = (UI_C_TaskBar_Btn_Light)this.GetChildAt(4);
            this.m_n16 = (GTextField)this.GetChildAt(5);
            this.m_UpToOver = this.GetTransitionAt(0);
            this.m_OverToUp = this.GetTransitionAt(1);
            this.m_OverToSelectedOver = this.GetTransitionAt(2);
            this.m_SelectedOverToDown = this.GetTransitionAt(3);
            this.m_DownToUp = this.GetTransitionAt(4);
            this.m_Guide = this.GetTransitionAt(5);
            this.m_GetEquipment = this.GetTransitionAt(6);
            this.m_ShowText = this.GetTransitionAt(7);
            this.m_HideText = this.GetTransitionAt(8);
            this.m_DTOS = this.GetTransitionAt(9);
        }

        /// <summary>
        /// Reads Main.Battle on every access instead of keeping a reference.
        /// </summary>
        public Pelrero.Gameplay.Battle Battle
        {
            get
            {
                return Main.Battle;
            }
        }

        public override void ConstructFromResource()
        {
            // The base call builds the children first, so m_Graph_New is set before HideRedDot
            // touches it, and each new button starts with the dot hidden.
            base.ConstructFromResource();
            HideRedDot();
            // The tooltip title's val variable is filled at hover time, so a changed construct
            // shortcut in the system settings shows on the next hover.
            this.onRollOver.Add(() => {
                UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Title("val", Pelrero.Gameplay.BattleShortcutSetting.ToStr(Main.Game.Data.systemSetting.setting.construct));
            });
            this.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickTaskBar");
                // The click sends ClickMenu_Building with a null argument to the battle's
                // UIFSMLogic rather than opening anything here.
                Battle.UIFSMLogic.SendSignal("ClickMenu_Building", null);
            });
        }

        public void Select()
        {
        }

        public void CancelSelect()
        {
            // Clearing selected and then playing m_DownToUp puts both the state and the look back
            // to up.
            this.selected = false;
            m_DownToUp.Play();
        }

        public void ShowRedDot()
        {
            this.m_Graph_New.visible = true;
        }

        public void HideRedDot()
        {
            this.m_Graph_New.visible = false;
        }
    }
}
