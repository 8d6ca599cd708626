/*
 * Task-bar button that caches two controllers, two children and eleven transitions by index after
 * base construction and exposes them as public fields.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_Btn_TaskBar : GButton
    {
        public Controller m_button;
        public Controller m_TaskBar;
        public GGraph m_Img_Over;
        public GTextField m_Text_Name;
        public Transition m_Main;
        public Transition m_HandBook;
        public Transition m_Level_C;
        public Transition m_Level_D;
        public Transition m_Setting;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToSelectedOver;
        public Transition m_SelectedOverToDown;
        public Transition m_DownToSelectedOver;
        public Transition m_DownToUp;
        public const string URL = "ui://jsuuai76g9nsb1ig";

        public static UI_Btn_TaskBar CreateInstance()
        {
            return (UI_Btn_TaskBar)UIPackage.CreateObject("PelreroUI", "Btn_TaskBar");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controllers, children and transitions are each counted from zero in their own
            // sequence, so index 0 appears three times here for different kinds of object.
            m_button = GetControllerAt(0);
            m_TaskBar = GetControllerAt(1);
            m_Img_Over = (GGraph)GetChildAt(0);
            m_Text_Name = (GTextField)GetChildAt(1);
            // Transitions have no cast, so if the layout's order changes, a field silently gets
            // the wrong animation.
            m_Main = GetTransitionAt(0);
            m_HandBook = GetTransitionAt(1);
            m_Level_C = GetTransitionAt(2);
            m_Level_D = GetTransitionAt(3);
            m_Setting = GetTransitionAt(4);
            m_UpToOver = GetTransitionAt(5);
            m_OverToUp = GetTransitionAt(6);
            m_OverToSelectedOver = GetTransitionAt(7);
            m_SelectedOverToDown = GetTransitionAt(8);
            m_DownToSelectedOver = GetTransitionAt(9);
            m_DownToUp = GetTransitionAt(10);
        }
    }
}
