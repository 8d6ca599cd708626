/*
 * Typed FairyGUI binding for a button built from nine children and nine transitions under one
 * controller. CreateInstance creates it from the PelreroUI package, and ConstructFromXML then
 * reads every child and transition by index into public fields. Several children are cast to other
 * generated classes (UI_C_Btn_ItemEquip_Over, UI_Btn_ItemBuilding_Down, UI_C_ItemBuilding_Line,
 * UI_C_ItemBuilding_Line_SelectedOver), so those must be bound as well or the casts fail. The
 * transition fields are named for moves among up, over, selected-over and down, plus a NewGet
 * pair.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_Btn_ItemBuilding : GButton
    {
        public Controller m_button;
        public GGraph m_n18;
        public UI_C_Btn_ItemEquip_Over m_C_Over;
        /// <summary>
        /// Named C_Down but typed as the nested button UI_Btn_ItemBuilding_Down, which has its own
        /// controller and transitions.
        /// </summary>
        public UI_Btn_ItemBuilding_Down m_C_Down;
        public GLoader m_Loader_Building;
        public UI_C_ItemBuilding_Line m_C_NewGet;
        public UI_C_ItemBuilding_Line_SelectedOver m_n23;
        public GGraph m_n14;
        public GTextField m_Text_DevName;
        public GTextField m_Text_Num;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToSelectedOver;
        public Transition m_SelectedOverToOver;
        public Transition m_DownToUp;
        public Transition m_NewGet;
        public Transition m_NewGet_End;
        public Transition m_SelectedOverToDown;
        public Transition m_DownToSelectedOver;
        public const string URL = "ui://jsuuai76bomrzb2vz";

        public static UI_Btn_ItemBuilding CreateInstance()
        {
            return (UI_Btn_ItemBuilding) UIPackage.CreateObject("PelreroUI", "Btn_ItemBuilding");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_button = base.GetControllerAt(0);
            this.m_n18 = (GGraph) base.GetChildAt(0);
            // Indices 0 to 8 run in package child order; inserting a child in the editor shifts
            // every later index.
            this.m_C_Over = (UI_C_Btn_ItemEquip_Over) base.GetChildAt(1);
            this.m_C_Down = (UI_Btn_ItemBuilding_Down) base.GetChildAt(2);
            this.m_Loader_Building = (GLoader) base.GetChildAt(3);
            this.m_C_NewGet = (UI_C_ItemBuilding_Line) base.GetChildAt(4);
            this.m_n23 = (UI_C_ItemBuilding_Line_SelectedOver) base.GetChildAt(5);
            this.m_n14 = (GGraph) base.GetChildAt(6);
            this.m_Text_DevName = (GTextField) base.GetChildAt(7);
            this.m_Text_Num = (GTextField) base.GetChildAt(8);
            this.m_UpToOver = base.GetTransitionAt(0);
            this.m_OverToUp = base.GetTransitionAt(1);
            this.m_OverToSelectedOver = base.GetTransitionAt(2);
            this.m_SelectedOverToOver = base.GetTransitionAt(3);
            this.m_DownToUp = base.GetTransitionAt(4);
            this.m_NewGet = base.GetTransitionAt(5);
            this.m_NewGet_End = base.GetTransitionAt(6);
            this.m_SelectedOverToDown = base.GetTransitionAt(7);
            this.m_DownToSelectedOver = base.GetTransitionAt(8);
        }
    }
}
