/*
 * Binds a line graph, a character list and three transitions to fields after FairyGUI constructs
 * the component. It holds no logic, so callers fill m_List_Character and play the transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_C_BuildingMessage_Turret_Character : GComponent
    {
        public GGraph m_Img_Line3;
        public GList m_List_Character;
        public Transition m_C;
        public Transition m_D;
        public Transition m_HandBook;
        public const string URL = "ui://jsuuai76t56cb2le";

        public static UI_C_BuildingMessage_Turret_Character CreateInstance()
        {
            return (UI_C_BuildingMessage_Turret_Character)UIPackage.CreateObject("PelreroUI", "C_BuildingMessage_Turret_Character");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_Img_Line3 = (GGraph)this.GetChildAt(0);
            // Child index 1 must be a GList in the package layout or this cast fails.
            this.m_List_Character = (GList)this.GetChildAt(1);
            this.m_C = this.GetTransitionAt(0);
            this.m_D = this.GetTransitionAt(1);
            this.m_HandBook = this.GetTransitionAt(2);
        }
    }
}
