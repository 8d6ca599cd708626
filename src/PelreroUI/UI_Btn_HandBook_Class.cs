/*
 * Typed FairyGUI binding for a button component. CreateInstance asks UIPackage for the item. When
 * FairyGUI builds it, ConstructFromXML stores its controller, two children and seven transitions
 * in public fields by position, so callers reach them without name lookups.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_Btn_HandBook_Class : GButton
    {
        public Controller m_button;
        public UI_Btn_HandBook_Class_Mod m_Btn_Class;
        public GTextField m_Text_Name;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public Transition m_S;
        public Transition m_D;
        public const string URL = "ui://jsuuai76ukwgzb2va";

        public static UI_Btn_HandBook_Class CreateInstance()
        {
            // The cast holds only when the package item is built as this class; otherwise it
            // throws InvalidCastException.
            return (UI_Btn_HandBook_Class) UIPackage.CreateObject("PelreroUI", "Btn_HandBook_Class");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Runs first because it creates the children, controllers and transitions that the
            // indexed getters below read.
            base.ConstructFromXML(xml);
            this.m_button = base.GetControllerAt(0);
            // Child 0 must be a UI_Btn_HandBook_Class_Mod, so that nested component needs its own
            // binding for this cast to work.
            this.m_Btn_Class = (UI_Btn_HandBook_Class_Mod) base.GetChildAt(0);
            this.m_Text_Name = (GTextField) base.GetChildAt(1);
            this.m_UpToOver = base.GetTransitionAt(0);
            this.m_OverToUp = base.GetTransitionAt(1);
            this.m_OverToDown = base.GetTransitionAt(2);
            this.m_DownToOver = base.GetTransitionAt(3);
            this.m_DownToUp = base.GetTransitionAt(4);
            this.m_S = base.GetTransitionAt(5);
            this.m_D = base.GetTransitionAt(6);
        }
    }
}
