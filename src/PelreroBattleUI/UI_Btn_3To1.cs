/*
 * Binds a button to its controller, a size graph, a shape graph, a label and five up, over and
 * down transitions. CreateInstance builds it and ConstructFromXML fills the fields by index.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_Btn_3To1 : GButton
    {
        public Controller m_button;
        public GGraph m_Size;
        public GGraph m_C_Btn_3To1;
        public GTextField m_n7;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public const string URL = "ui://rkteh6xhdfehee";

        public static UI_Btn_3To1 CreateInstance()
        {
            return (UI_Btn_3To1)UIPackage.CreateObject("PelreroBattleUI", "Btn_3To1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_button = this.GetControllerAt(0);
            this.m_Size = (GGraph)this.GetChildAt(0);
            // Child 1 is a GGraph, a drawn shape, and index 2 must be the text field. A layout
            // with a different order throws on these casts.
            this.m_C_Btn_3To1 = (GGraph)this.GetChildAt(1);
            this.m_n7 = (GTextField)this.GetChildAt(2);
            this.m_UpToOver = this.GetTransitionAt(0);
            this.m_OverToUp = this.GetTransitionAt(1);
            this.m_OverToDown = this.GetTransitionAt(2);
            this.m_DownToOver = this.GetTransitionAt(3);
            this.m_DownToUp = this.GetTransitionAt(4);
        }
    }
}
