/*
 * Typed FairyGUI binding for a button made of three images, one controller and seven transitions.
 * CreateInstance builds it from the PelreroUI package, and ConstructFromXML stores each part in a
 * public field by position.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_Btn_Level_Down : GButton
    {
        public Controller m_button;
        public GImage m_n21;
        public GImage m_n20;
        public GImage m_n22;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public Transition m_C;
        public Transition m_D;
        public const string URL = "ui://jsuuai76n25e78";

        public static UI_Btn_Level_Down CreateInstance()
        {
            return (UI_Btn_Level_Down) UIPackage.CreateObject("PelreroUI", "Btn_Level_Down");
        }

        public override void ConstructFromXML(XML xml)
        {
            // The base call comes first, because it creates the images and transitions that the
            // getters below index into.
            base.ConstructFromXML(xml);
            this.m_button = base.GetControllerAt(0);
            // Child indices follow package order, not field names: m_n21 is child 0 and m_n20 is
            // child 1.
            this.m_n21 = (GImage) base.GetChildAt(0);
            this.m_n20 = (GImage) base.GetChildAt(1);
            this.m_n22 = (GImage) base.GetChildAt(2);
            this.m_UpToOver = base.GetTransitionAt(0);
            this.m_OverToUp = base.GetTransitionAt(1);
            this.m_OverToDown = base.GetTransitionAt(2);
            this.m_DownToOver = base.GetTransitionAt(3);
            this.m_DownToUp = base.GetTransitionAt(4);
            this.m_C = base.GetTransitionAt(5);
            this.m_D = base.GetTransitionAt(6);
        }
    }
}
