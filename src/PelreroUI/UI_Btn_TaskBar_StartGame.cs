/*
 * Start-game task-bar button that, after base construction from layout data, caches two
 * controllers, nine children (mostly images) and eleven transitions by position.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_Btn_TaskBar_StartGame : GButton
    {
        public Controller m_button;
        public Controller m_TaskBar;
        public GImage m_Img_BackGround;
        public GImage m_n18;
        public GImage m_n13;
        public GImage m_n14;
        public GImage m_n15;
        public GImage m_n16;
        public GTextField m_Text_Name;
        public GImage m_n11;
        public GImage m_n12;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToUp;
        public Transition m_DownToOver;
        public Transition m_Mian;
        public Transition m_Level_C;
        public Transition m_Level_D;
        public Transition m_Setting;
        public Transition m_HandBook;
        public Transition m_Show;
        public const string URL = "ui://jsuuai76i5ie14c";

        public static UI_Btn_TaskBar_StartGame CreateInstance()
        {
            // Builds a new instance from the package by component name. The cast fails if that
            // component is not bound to this class.
            return (UI_Btn_TaskBar_StartGame)UIPackage.CreateObject("PelreroUI", "Btn_TaskBar_StartGame");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_TaskBar = GetControllerAt(1);
            // The nine children sit at indices 0 to 8, and each GImage or GTextField cast throws
            // if the layout holds a different kind at that position.
            m_Img_BackGround = (GImage)GetChildAt(0);
            m_n18 = (GImage)GetChildAt(1);
            m_n13 = (GImage)GetChildAt(2);
            m_n14 = (GImage)GetChildAt(3);
            m_n15 = (GImage)GetChildAt(4);
            m_n16 = (GImage)GetChildAt(5);
            m_Text_Name = (GTextField)GetChildAt(6);
            m_n11 = (GImage)GetChildAt(7);
            m_n12 = (GImage)GetChildAt(8);
            // Transitions are assigned without a cast, so if the layout's order changes, a field
            // gets the wrong animation and no error is raised.
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToDown = GetTransitionAt(2);
            m_DownToUp = GetTransitionAt(3);
            m_DownToOver = GetTransitionAt(4);
            m_Mian = GetTransitionAt(5);
            m_Level_C = GetTransitionAt(6);
            m_Level_D = GetTransitionAt(7);
            m_Setting = GetTransitionAt(8);
            m_HandBook = GetTransitionAt(9);
            m_Show = GetTransitionAt(10);
        }
    }
}
