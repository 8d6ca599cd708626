/*
 * Task bar of the game menu. Its children, controller and transitions are bound by position from
 * the package layout, and once construction finishes, click handlers are attached. Four menu
 * buttons send signals to the game's UI state machine, while the start button signals the main
 * state machine. All five also play the same click sound. Every frame, OnUpdate keeps the Type
 * controller in step with whether the current difficulty is Hidden. It also disables the start
 * button while the difficulty type is Guide.
 */
namespace PelreroUI
{
	using Pelrero;
	using Utility.GeneralObject;
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_TaskBar : GComponent
	{
		public Controller m_Type;
		public UI_Img_Blur m_Img_Blur;
		public UI_C_TaskBar_BackGround m_n0;
		public GImage m_n15;
		public GImage m_n16;
		public GImage m_n18;
		public GImage m_n20;
		public UI_Btn_TaskBar_StartGame m_Btn_Start;
		public UI_C_GameMenu_TaskBar_BackGround m_Img_BackGround_Selected;
		public UI_C_GameMenu_TaskBar_Btns m_Btns_MainGame;
		public Transition m_ToMain;
		public Transition m_ToHandBook;
		public Transition m_ToLevel_C;
		public Transition m_ToLevel_D;
		public Transition m_ToConfig;
		public Transition m_Show;
		public Transition m_Init;
		public const string URL = "ui://jsuuai76kr5m13d";
		public const int Index_Level_C = 0;
		public const int Index_Level_D = 1;
		public const int Index_Main = 2;
		public const int Index_HandBook = 3;
		public const int Index_Config = 4;

        public UI_C_TaskBar()
        {
        }

        public static UI_C_TaskBar CreateInstance()
        {
            return (UI_C_TaskBar)UIPackage.CreateObject("PelreroUI", "C_TaskBar");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Binding is purely by index. Each child, controller and transition index must match
            // the order in the package layout, or a cast throws or a field points at the wrong
            // element.
            this.m_Type = this.GetControllerAt(0);
            this.m_Img_Blur = (UI_Img_Blur)this.GetChildAt(0);
            this.m_n0 = (UI_C_TaskBar_BackGround)this.GetChildAt(1);
            this.m_n15 = (GImage)this.GetChildAt(2);
            this.m_n16 = (GImage)this.GetChildAt(3);
            this.m_n18 = (GImage)this.GetChildAt(4);
            this.m_n20 = (GImage)this.GetChildAt(5);
            this.m_Btn_Start = (UI_Btn_TaskBar_StartGame)this.GetChildAt(6);
            this.m_Img_BackGround_Selected = (UI_C_GameMenu_TaskBar_BackGround)this.GetChildAt(7);
            this.m_Btns_MainGame = (UI_C_GameMenu_TaskBar_Btns)this.GetChildAt(8);
            this.m_ToMain = this.GetTransitionAt(0);
            this.m_ToHandBook = this.GetTransitionAt(1);
            this.m_ToLevel_C = this.GetTransitionAt(2);
            this.m_ToLevel_D = this.GetTransitionAt(3);
            this.m_ToConfig = this.GetTransitionAt(4);
            this.m_Show = this.GetTransitionAt(5);
            this.m_Init = this.GetTransitionAt(6);
        }

        public override void ConstructFromResource()
        {
            // The handlers are attached only after the base call, by which point ConstructFromXML
            // has filled m_Btns_MainGame and m_Btn_Start; attaching them earlier would reach null
            // fields.
            base.ConstructFromResource();

            // The four menu buttons go through Main.Game's UIFSM, while the start button further
            // down uses the global Main.FSM instead.
            this.m_Btns_MainGame.m_Btn_Level.onClick.Add(() =>
            {
                this.Game.UIFSM.SendSignal("Enter_GameMenu_Level", null);
                UICenter.PlaySE("OnClickTaskBar");
            });

            this.m_Btns_MainGame.m_Btn_Main.onClick.Add(() =>
            {
                this.Game.UIFSM.SendSignal("Enter_GameMenu_Main", null);
                UICenter.PlaySE("OnClickTaskBar");
            });

            this.m_Btns_MainGame.m_Btn_HandBook.onClick.Add(() =>
            {
                this.Game.UIFSM.SendSignal("Enter_GameMenu_Handbook", null);
                UICenter.PlaySE("OnClickTaskBar");
            });

            this.m_Btns_MainGame.m_Btn_Config.onClick.Add(() =>
            {
                this.Game.UIFSM.SendSignal("Enter_GameMenu_Config", null);
                UICenter.PlaySE("OnClickTaskBar");
            });

            this.m_Btn_Start.onClick.Add(() =>
            {
                Main.FSM.SendSignal("Enter_Battle", null);
                UICenter.PlaySE("OnClickTaskBar");
            });
        }

        /// <summary>
        /// Read through on every access, so it always follows whatever Main.Game holds at that
        /// moment rather than a value captured at construction.
        /// </summary>
        private Pelrero.Gameplay.Game Game => Main.Game;

        protected override void OnUpdate()
        {
            base.OnUpdate();
            // Type is only rewritten when it already shows page 0 or 1, and any other page is left
            // untouched. For example, with page 1 selected and a difficulty whose type is not
            // Hidden, the next frame switches it to 0.
            if (this.m_Type.selectedIndex == 0 || this.m_Type.selectedIndex == 1)
            {
                if (Game.Refs.DifficultyCurrent.Entity.Setting.Type != Pelrero.Gameplay.DifficultyTypes.Hidden)
                {
                    this.m_Type.selectedIndex = 0;
                }
                else
                {
                    this.m_Type.selectedIndex = 1;
                }
            }
            
            // Re-evaluated every frame, so the start button turns back on in the first frame after
            // the difficulty type stops being Guide.
            if (Game.DifficultyCurrent.Setting.Type == Pelrero.Gameplay.DifficultyTypes.Guide)
            {
                m_Btn_Start.enabled = false;
            }
            else
            {
                m_Btn_Start.enabled = true;
            }
        }
    }
}
