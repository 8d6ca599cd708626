/*
 * Binds a turret stat panel, with a state controller, one line graph, six value and name text
 * pairs, a cannot-attack text and six transitions, to fields after FairyGUI builds it. It has no
 * logic, so other code must fill the texts and select the m_State page or play the transitions.
 * Every binding is by index, which ties the fields to the child and transition order in the
 * package.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_C_BuildingMessage_Turret_BaseMessage_New : GComponent
    {
        public Controller m_State;
        public GGraph m_Img_Line3;
        public GTextField m_Text_Value_Atk;
        public GTextField m_Text_Name_Atk;
        public GTextField m_Text_Value_Crit;
        public GTextField m_Text_Name_Crit;
        public GTextField m_Text_Value_CritDamge;
        public GTextField m_Text_Name_CritDamge;
        public GTextField m_Text_Value_ShootTime;
        public GTextField m_Text_Name_ShootTime;
        public GTextField m_Text_Value_Acid;
        public GTextField m_Text_Name_Acid;
        public GTextField m_Text_Value_Range;
        public GTextField m_Text_Name_Range;
        public GTextField m_Text_CantAtk;
        public Transition m_Acid;
        public Transition m_CantAcid;
        public Transition m_CantAtk;
        public Transition m_C;
        public Transition m_D;
        public Transition m_HandBook;
        public const string URL = "ui://jsuuai76t56cb2lc";

        public static UI_C_BuildingMessage_Turret_BaseMessage_New CreateInstance()
        {
            return (UI_C_BuildingMessage_Turret_BaseMessage_New)UIPackage.CreateObject("PelreroUI", "C_BuildingMessage_Turret_BaseMessage_New");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_State = this.GetControllerAt(0);
            this.m_Img_Line3 = (GGraph)this.GetChildAt(0);
            // Each stat occupies two children, its value text followed by its name text, across
            // indices 1 to 12. m_Text_CantAtk is last at 13.
            this.m_Text_Value_Atk = (GTextField)this.GetChildAt(1);
            this.m_Text_Name_Atk = (GTextField)this.GetChildAt(2);
            this.m_Text_Value_Crit = (GTextField)this.GetChildAt(3);
            this.m_Text_Name_Crit = (GTextField)this.GetChildAt(4);
            this.m_Text_Value_CritDamge = (GTextField)this.GetChildAt(5);
            this.m_Text_Name_CritDamge = (GTextField)this.GetChildAt(6);
            this.m_Text_Value_ShootTime = (GTextField)this.GetChildAt(7);
            this.m_Text_Name_ShootTime = (GTextField)this.GetChildAt(8);
            this.m_Text_Value_Acid = (GTextField)this.GetChildAt(9);
            this.m_Text_Name_Acid = (GTextField)this.GetChildAt(10);
            this.m_Text_Value_Range = (GTextField)this.GetChildAt(11);
            this.m_Text_Name_Range = (GTextField)this.GetChildAt(12);
            this.m_Text_CantAtk = (GTextField)this.GetChildAt(13);
            // Transition indices 0 to 5 in package order. Changing that order rebinds these fields
            // silently, because transitions are not cast.
            this.m_Acid = this.GetTransitionAt(0);
            this.m_CantAcid = this.GetTransitionAt(1);
            this.m_CantAtk = this.GetTransitionAt(2);
            this.m_C = this.GetTransitionAt(3);
            this.m_D = this.GetTransitionAt(4);
            this.m_HandBook = this.GetTransitionAt(5);
        }
    }
}
