/*
 * Binds a rank total button from the PelreroBattleUI package to typed fields: the button
 * controller, two graphs, a text field, a rank list and nine transitions, including show and hide.
 * It adds no handlers of its own; callers create it through CreateInstance and drive the list and
 * transitions directly.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_Btn_Rank_Total : GButton
    {
        // 静态初始化
        public   FairyGUI.Controller m_button;
        public      FairyGUI.GGraph m_n36;
        public      FairyGUI.GGraph m_n37;
        public      FairyGUI.GTextField m_n38;
        public      FairyGUI.GList m_List_Rank;
        public      FairyGUI.Transition m_UpToOver;
        public      FairyGUI.Transition m_OverToUp;
        public      FairyGUI.Transition m_OverToSeleceted;
        public      FairyGUI.Transition m_SelecetedToDown;
        public      FairyGUI.Transition m_DownToSelected;
        public      FairyGUI.Transition m_DownToUp;
        public      FairyGUI.Transition m_OverToDownLongClick;
        public      FairyGUI.Transition m_Show;
        public      FairyGUI.Transition m_Hide;
        public const string URL = "ui://rkteh6xhle407e";
        public static UI_Btn_Rank_Total CreateInstance()
        {
            return (UI_Btn_Rank_Total)UIPackage.CreateObject("PelreroBattleUI", "Btn_Rank_Total");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Indices follow the layout order in the package; the list must stay at child 3 and
            // the transitions in this order, or fields point at the wrong objects.
            m_button = GetControllerAt(0);
            m_n36 = (GGraph)GetChildAt(0);
            m_n37 = (GGraph)GetChildAt(1);
            m_n38 = (GTextField)GetChildAt(2);
            m_List_Rank = (GList)GetChildAt(3);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToSeleceted = GetTransitionAt(2);
            m_SelecetedToDown = GetTransitionAt(3);
            m_DownToSelected = GetTransitionAt(4);
            m_DownToUp = GetTransitionAt(5);
            m_OverToDownLongClick = GetTransitionAt(6);
            m_Show = GetTransitionAt(7);
            m_Hide = GetTransitionAt(8);
        }
    }
}
