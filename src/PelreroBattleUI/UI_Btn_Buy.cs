/*
 * Wraps a buy button with a size graph, tip graphs, a light background, a label, a line child and
 * ten transitions: tip loops, press-state moves and Pay. CreateInstance builds it from the
 * package, and ConstructFromXML binds everything by index, casting children 2 and 6 to their own
 * generated types.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_Btn_Buy : GButton
    {
        public Controller m_button;
        public GGraph m_Size;
        public GGraph m_Tip_0;
        public UI_C_LightBackGround m_Tip_1;
        public GGraph m_Tip_Over;
        public GTextField m_n18;
        public GGraph m_n27;
        public UI_C_BtnLine m_C_Btn_Line;
        public Transition m_Tip_Loop_Item;
        public Transition m_Tip_Up;
        public Transition m_Tip_Over_2;
        public Transition m_Tip_Loop;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public Transition m_Pay;
        public const string URL = "ui://rkteh6xhreih13a";

        public static UI_Btn_Buy CreateInstance()
        {
            return (UI_Btn_Buy)UIPackage.CreateObject("PelreroBattleUI", "Btn_Buy");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_button = this.GetControllerAt(0);
            this.m_Size = (GGraph)this.GetChildAt(0);
            this.m_Tip_0 = (GGraph)this.GetChildAt(1);
            // Child 2 has to be created as UI_C_LightBackGround and child 6 as UI_C_BtnLine. A
            // child of any other type makes the cast throw.
            this.m_Tip_1 = (UI_C_LightBackGround)this.GetChildAt(2);
            this.m_Tip_Over = (GGraph)this.GetChildAt(3);
            this.m_n18 = (GTextField)this.GetChildAt(4);
            this.m_n27 = (GGraph)this.GetChildAt(5);
            this.m_C_Btn_Line = (UI_C_BtnLine)this.GetChildAt(6);
            // The transition indices start with the four tip transitions, so the press-state ones
            // begin at 4 and Pay is last at 9.
            this.m_Tip_Loop_Item = this.GetTransitionAt(0);
            this.m_Tip_Up = this.GetTransitionAt(1);
            this.m_Tip_Over_2 = this.GetTransitionAt(2);
            this.m_Tip_Loop = this.GetTransitionAt(3);
            this.m_UpToOver = this.GetTransitionAt(4);
            this.m_OverToUp = this.GetTransitionAt(5);
            this.m_OverToDown = this.GetTransitionAt(6);
            this.m_DownToOver = this.GetTransitionAt(7);
            this.m_DownToUp = this.GetTransitionAt(8);
            this.m_Pay = this.GetTransitionAt(9);
        }
    }
}
