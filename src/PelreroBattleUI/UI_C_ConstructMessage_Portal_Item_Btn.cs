/*
 * Typed wrapper for the inner colour button of a portal item. It has two controllers, three graphs
 * and 23 transitions. ConstructFromXML binds all of them by index after base construction.
 * UI_C_ConstructMessage_Portal_Item drives m_State with its colour index to show which colour this
 * button displays.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_ConstructMessage_Portal_Item_Btn : GButton
    {
        /// <summary>
        /// Page index set by the owning portal item from its colour index.
        /// </summary>
        public Controller m_State;
        public Controller m_button;
        public GGraph m_n36;
        public GGraph m_n40;
        public GGraph m_Over;
        public Transition m_Type_01;
        public Transition m_Type_02;
        public Transition m_Type_03;
        public Transition m_Type_04;
        public Transition m_Type_05;
        public Transition m_Type_06;
        public Transition m_Type_07;
        public Transition m_Type_08;
        public Transition m_Type_09;
        public Transition m_Type_10;
        public Transition m_Type_11;
        public Transition m_Type_12;
        public Transition m_Type_13;
        public Transition m_Type_14;
        public Transition m_Type_15;
        public Transition m_Type_16;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public Transition m_Selected;
        public Transition m_Init;
        public const string URL = "ui://rkteh6xhnb4vb294";

        public static UI_C_ConstructMessage_Portal_Item_Btn CreateInstance()
        {
            return (UI_C_ConstructMessage_Portal_Item_Btn) UIPackage.CreateObject("PelreroBattleUI", "C_ConstructMessage_Portal_Item_Btn");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Controller 0 is the state, and controller 1 is the button controller that GButton
            // also uses.
            this.m_State = base.GetControllerAt(0);
            this.m_button = base.GetControllerAt(1);
            this.m_n36 = (GGraph) base.GetChildAt(0);
            this.m_n40 = (GGraph) base.GetChildAt(1);
            this.m_Over = (GGraph) base.GetChildAt(2);
            // Transitions 0 to 15 are the sixteen type transitions, bound in order, so m_Type_01
            // is at index 0 and m_Type_16 is at index 15.
            this.m_Type_01 = base.GetTransitionAt(0);
            this.m_Type_02 = base.GetTransitionAt(1);
            this.m_Type_03 = base.GetTransitionAt(2);
            this.m_Type_04 = base.GetTransitionAt(3);
            this.m_Type_05 = base.GetTransitionAt(4);
            this.m_Type_06 = base.GetTransitionAt(5);
            this.m_Type_07 = base.GetTransitionAt(6);
            this.m_Type_08 = base.GetTransitionAt(7);
            this.m_Type_09 = base.GetTransitionAt(8);
            this.m_Type_10 = base.GetTransitionAt(9);
            this.m_Type_11 = base.GetTransitionAt(10);
            this.m_Type_12 = base.GetTransitionAt(11);
            this.m_Type_13 = base.GetTransitionAt(12);
            this.m_Type_14 = base.GetTransitionAt(13);
            this.m_Type_15 = base.GetTransitionAt(14);
            this.m_Type_16 = base.GetTransitionAt(15);
            // The hover and press transitions continue directly after the type transitions,
            // starting at 0x10, which is 16.
            this.m_UpToOver = base.GetTransitionAt(0x10);
            this.m_OverToUp = base.GetTransitionAt(0x11);
            this.m_OverToDown = base.GetTransitionAt(0x12);
            this.m_DownToOver = base.GetTransitionAt(0x13);
            // Index 20 equals 0x14, so the run from 16 to 22 stays contiguous even though this one
            // is written in decimal.
            this.m_DownToUp = base.GetTransitionAt(20);
            this.m_Selected = base.GetTransitionAt(0x15);
            this.m_Init = base.GetTransitionAt(0x16);
        }
    }
}
