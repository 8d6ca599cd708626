/*
 * Typed FairyGUI binding for the button nested as child 0 of UI_Btn_HandBook_Class. Its
 * ConstructFromXML fills one controller, three children and seven transitions from fixed positions
 * after the base call has built them.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_Btn_HandBook_Class_Mod : GButton
    {
        public Controller m_button;
        public GImage m_n43;
        public GImage m_n44;
        public GGraph m_n47;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public Transition m_S;
        public Transition m_D;
        public const string URL = "ui://jsuuai76ukwgzb2v9";

        public static UI_Btn_HandBook_Class_Mod CreateInstance()
        {
            return (UI_Btn_HandBook_Class_Mod) UIPackage.CreateObject("PelreroUI", "Btn_HandBook_Class_Mod");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_button = base.GetControllerAt(0);
            // Indices follow the child order saved in the package; reordering children in the
            // editor shifts them, and the casts then throw.
            this.m_n43 = (GImage) base.GetChildAt(0);
            this.m_n44 = (GImage) base.GetChildAt(1);
            this.m_n47 = (GGraph) base.GetChildAt(2);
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
