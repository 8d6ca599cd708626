/*
 * Binds a recipe panel's controller, background, name text, turret list, ten numbered graphs and
 * eight transitions to fields after FairyGUI constructs it. It sets no values and plays no
 * transitions itself. Code that uses it fills m_Text_Name and m_List_Turrets and selects m_State
 * or plays a transition. Everything is bound by index, so the field layout depends wholly on the
 * child and transition order in the package.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_C_BuildingMessage_Recipe : GComponent
    {
        public Controller m_State;
        public GGraph m_IMG_BackGround_Line;
        public GTextField m_Text_Name;
        public GList m_List_Turrets;
        public GGraph m_n44;
        public GGraph m_n45;
        public GGraph m_n46;
        public GGraph m_n47;
        public GGraph m_n48;
        public GGraph m_n49;
        public GGraph m_n50;
        public GGraph m_n51;
        public GGraph m_n52;
        public GGraph m_n53;
        public Transition m_Have3;
        public Transition m_Have5;
        public Transition m_Text;
        public Transition m_Have4;
        public Transition m_C;
        public Transition m_D;
        public Transition m_HandBook;
        public Transition m_Have2;
        public const string URL = "ui://jsuuai76ul9jb2mh";

        public static UI_C_BuildingMessage_Recipe CreateInstance()
        {
            return (UI_C_BuildingMessage_Recipe)UIPackage.CreateObject("PelreroUI", "C_BuildingMessage_Recipe");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_State = this.GetControllerAt(0);
            // Children 0 to 12 are bound in package order. The graphs m_n44 to m_n53 take indices
            // 3 to 12.
            this.m_IMG_BackGround_Line = (GGraph)this.GetChildAt(0);
            this.m_Text_Name = (GTextField)this.GetChildAt(1);
            this.m_List_Turrets = (GList)this.GetChildAt(2);
            this.m_n44 = (GGraph)this.GetChildAt(3);
            this.m_n45 = (GGraph)this.GetChildAt(4);
            this.m_n46 = (GGraph)this.GetChildAt(5);
            this.m_n47 = (GGraph)this.GetChildAt(6);
            this.m_n48 = (GGraph)this.GetChildAt(7);
            this.m_n49 = (GGraph)this.GetChildAt(8);
            this.m_n50 = (GGraph)this.GetChildAt(9);
            this.m_n51 = (GGraph)this.GetChildAt(10);
            this.m_n52 = (GGraph)this.GetChildAt(11);
            this.m_n53 = (GGraph)this.GetChildAt(12);
            // Transitions are bound by index, not by the digit in their names. m_Have3 is index 0
            // and m_Have2 is index 7, so renaming or reordering in the package shifts these
            // bindings.
            this.m_Have3 = this.GetTransitionAt(0);
            this.m_Have5 = this.GetTransitionAt(1);
            this.m_Text = this.GetTransitionAt(2);
            this.m_Have4 = this.GetTransitionAt(3);
            this.m_C = this.GetTransitionAt(4);
            this.m_D = this.GetTransitionAt(5);
            this.m_HandBook = this.GetTransitionAt(6);
            this.m_Have2 = this.GetTransitionAt(7);
        }
    }
}
