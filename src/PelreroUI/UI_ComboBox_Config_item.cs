/*
 * Single drop-down entry button that, after base construction, caches its controller, background
 * graph, title text and five transitions by index.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_ComboBox_Config_item : GButton
    {
        public Controller m_button;
        public GGraph m_n4;
        public GTextField m_title;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public const string URL = "ui://jsuuai76na5n18r";

        public static UI_ComboBox_Config_item CreateInstance()
        {
            return (UI_ComboBox_Config_item)UIPackage.CreateObject("PelreroUI", "ComboBox_Config_item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // These index-based lookups depend on the layout keeping its child and transition
            // order.
            m_button = GetControllerAt(0);
            m_n4 = (GGraph)GetChildAt(0);
            m_title = (GTextField)GetChildAt(1);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToDown = GetTransitionAt(2);
            m_DownToOver = GetTransitionAt(3);
            m_DownToUp = GetTransitionAt(4);
        }
    }
}
