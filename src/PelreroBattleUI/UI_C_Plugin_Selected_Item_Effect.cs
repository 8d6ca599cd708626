/*
 * Binds one effect block inside a selectable plugin item: a State controller, a divider, the
 * description text, the list of timing rows and two transitions, all assigned by index in
 * ConstructFromXML. UI_C_Plugin_Selected_Item fills the description and adds timing rows. It sets
 * State to 1 when no timing row was added, and to 0 otherwise.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Plugin_Selected_Item_Effect : GComponent
    {
        public Controller m_State;
        public GGraph m_Img_Line;
        public GTextField m_Text_PosDescription;
        public GList m_List_Time;
        public Transition m_Type_0;
        public Transition m_Type_1;
        public const string URL = "ui://rkteh6xhint0b2le";

        public static UI_C_Plugin_Selected_Item_Effect CreateInstance()
        {
            return (UI_C_Plugin_Selected_Item_Effect)UIPackage.CreateObject("PelreroBattleUI", "C_Plugin_Selected_Item_Effect");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_State = GetControllerAt(0);
            m_Img_Line = (GGraph)GetChildAt(0);
            m_Text_PosDescription = (GTextField)GetChildAt(1);
            m_List_Time = (GList)GetChildAt(2);
            m_Type_0 = GetTransitionAt(0);
            m_Type_1 = GetTransitionAt(1);
        }
    }
}
