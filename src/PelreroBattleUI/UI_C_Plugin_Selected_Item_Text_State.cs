/*
 * Binds the status label that UI_C_Plugin_Selected_Item holds as m_C_Text_State: a background
 * graph, two text fields and four transitions, all taken by index in ConstructFromXML. The class
 * has no logic of its own, and its fields are public so the owning item can play the transitions.
 * Because bindings follow the editor's order, the fourth transition is m_Show even though it is
 * declared after m_Hide.
 */
using FairyGUI;

namespace PelreroBattleUI
{
    public class UI_C_Plugin_Selected_Item_Text_State : GComponent
    {
        public GGraph m_C_Text_State;
        public GTextField m_Text_State_Selected;
        public GTextField m_Text_State_Cancel;
        public Transition m_Selected;
        public Transition m_Cancel;
        public Transition m_Hide;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhk5ytb2oz";

        public static UI_C_Plugin_Selected_Item_Text_State CreateInstance()
        {
            return (UI_C_Plugin_Selected_Item_Text_State)UIPackage.CreateObject("PelreroBattleUI", "C_Plugin_Selected_Item_Text_State");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_C_Text_State = (GGraph)GetChildAt(0);
            m_Text_State_Selected = (GTextField)GetChildAt(1);
            m_Text_State_Cancel = (GTextField)GetChildAt(2);
            m_Selected = GetTransitionAt(0);
            m_Cancel = GetTransitionAt(1);
            m_Hide = GetTransitionAt(2);
            m_Show = GetTransitionAt(3);
        }
    }
}
