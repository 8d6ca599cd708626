/*
 * Button component that, after base construction from layout data, caches its controller, five
 * children and five state-change transitions by index so other code can reach them by field name.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_Btn_SaveTip_0 : GButton
    {
        public Controller m_button;
        public GGraph m_touch;
        public GLoader m_Img_BackGround;
        public GImage m_n7;
        public GTextField m_Text_Name_Shadow;
        public GTextField m_Text_Name;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public const string URL = "ui://jsuuai76dv9tb2m7";

        public static UI_Btn_SaveTip_0 CreateInstance()
        {
            return (UI_Btn_SaveTip_0)UIPackage.CreateObject("PelreroUI", "Btn_SaveTip_0");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Indices must match the layout: controller 0, children 0 to 4 and transitions 0 to 4.
            // A different kind of child at a position makes its cast throw.
            m_button = GetControllerAt(0);
            m_touch = (GGraph)GetChildAt(0);
            m_Img_BackGround = (GLoader)GetChildAt(1);
            m_n7 = (GImage)GetChildAt(2);
            m_Text_Name_Shadow = (GTextField)GetChildAt(3);
            m_Text_Name = (GTextField)GetChildAt(4);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToDown = GetTransitionAt(2);
            m_DownToOver = GetTransitionAt(3);
            m_DownToUp = GetTransitionAt(4);
        }
    }
}
