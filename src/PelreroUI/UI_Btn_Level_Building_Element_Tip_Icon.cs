/*
 * Typed FairyGUI binding for an icon button. ConstructFromXML keeps its controller, an image at
 * child 0, a GLoader at child 1 and five transitions in public fields by index, after the base
 * call builds them.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_Btn_Level_Building_Element_Tip_Icon : GButton
    {
        public Controller m_button;
        public GImage m_n163;
        public GLoader m_Icon;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public const string URL = "ui://jsuuai76ejfqb251";

        public static UI_Btn_Level_Building_Element_Tip_Icon CreateInstance()
        {
            // Throws InvalidCastException if the factory does not create this class for the item.
            return (UI_Btn_Level_Building_Element_Tip_Icon) UIPackage.CreateObject("PelreroUI", "Btn_Level_Building_Element_Tip_Icon");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_button = base.GetControllerAt(0);
            this.m_n163 = (GImage) base.GetChildAt(0);
            // The loader is child 1, after the image; swapping their order in the package makes
            // both casts throw.
            this.m_Icon = (GLoader) base.GetChildAt(1);
            this.m_UpToOver = base.GetTransitionAt(0);
            this.m_OverToUp = base.GetTransitionAt(1);
            this.m_OverToDown = base.GetTransitionAt(2);
            this.m_DownToOver = base.GetTransitionAt(3);
            this.m_DownToUp = base.GetTransitionAt(4);
        }
    }
}
