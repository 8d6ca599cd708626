/*
 * Typed FairyGUI binding for a button containing two graphs, a text field and a GList, with one
 * controller and five transitions. ConstructFromXML caches all of them by index after the base
 * call builds the component.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_Btn_Level_Map_Item_Construct : GButton
    {
        public Controller m_button;
        public GGraph m_n79;
        public GGraph m_n74;
        public GTextField m_n80;
        public GList m_List_Item;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public const string URL = "ui://jsuuai76o6a1b23s";

        public static UI_Btn_Level_Map_Item_Construct CreateInstance()
        {
            return (UI_Btn_Level_Map_Item_Construct) UIPackage.CreateObject("PelreroUI", "Btn_Level_Map_Item_Construct");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Must run before the getters, which read the parts it creates.
            base.ConstructFromXML(xml);
            this.m_button = base.GetControllerAt(0);
            this.m_n79 = (GGraph) base.GetChildAt(0);
            this.m_n74 = (GGraph) base.GetChildAt(1);
            this.m_n80 = (GTextField) base.GetChildAt(2);
            // The list is the last child read, at index 3; inserting a child before it in the
            // package shifts this index.
            this.m_List_Item = (GList) base.GetChildAt(3);
            this.m_UpToOver = base.GetTransitionAt(0);
            this.m_OverToUp = base.GetTransitionAt(1);
            this.m_OverToDown = base.GetTransitionAt(2);
            this.m_DownToOver = base.GetTransitionAt(3);
            this.m_DownToUp = base.GetTransitionAt(4);
        }
    }
}
