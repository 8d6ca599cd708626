/*
 * Drop-down component built on GComboBox. After base construction it caches its controller, eight
 * graph and text children, and four transitions by index.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_ComboBox_Config : GComboBox
    {
        public Controller m_button;
        public GGraph m_Size;
        public GGraph m_Img_Line_0;
        public GGraph m_Img_Down;
        public GGraph m_Img_Line_1;
        public GTextField m_n10;
        public GTextField m_title;
        public GGraph m_Img_Over;
        public GGraph m_Img_Touch;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToUp;
        public const string URL = "ui://jsuuai76na5n18t";

        public static UI_ComboBox_Config CreateInstance()
        {
            return (UI_ComboBox_Config)UIPackage.CreateObject("PelreroUI", "ComboBox_Config");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            // There are eight children at indices 0 to 7, and each GGraph or GTextField cast
            // throws if the layout changes the kind at that position.
            m_Size = (GGraph)GetChildAt(0);
            m_Img_Line_0 = (GGraph)GetChildAt(1);
            m_Img_Down = (GGraph)GetChildAt(2);
            m_Img_Line_1 = (GGraph)GetChildAt(3);
            m_n10 = (GTextField)GetChildAt(4);
            m_title = (GTextField)GetChildAt(5);
            m_Img_Over = (GGraph)GetChildAt(6);
            m_Img_Touch = (GGraph)GetChildAt(7);
            // There are four transitions here, with no DownToOver, unlike the item buttons.
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToDown = GetTransitionAt(2);
            m_DownToUp = GetTransitionAt(3);
        }
    }
}
