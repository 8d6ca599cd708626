/*
 * Defines the button used as the plugin panel's show/hide toggle; CreateInstance builds it from
 * the package, and ConstructFromXML binds its button controller, five children and four
 * transitions by position.
 */
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Selected_Plugin_Btn : FairyGUI.GButton
    {
        public FairyGUI.Controller m_button;
        public FairyGUI.GImage m_n19;
        public UI_Btn_C_Selected_Plugin_BtnBackGround m_n15;
        public FairyGUI.GImage m_n16;
        public FairyGUI.GImage m_n17;
        public UI_C_Selected_Plugin_Btn_Icon m_n18;
        public FairyGUI.Transition m_Idle_Open;
        public FairyGUI.Transition m_Idle_Close;
        public FairyGUI.Transition m_OverToSelectedOver;
        public FairyGUI.Transition m_SelectedOverToOver;
        public const string URL = "ui://rkteh6xhjwgwb2nk";

        public static UI_C_Selected_Plugin_Btn CreateInstance()
        {
            return (UI_C_Selected_Plugin_Btn)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Selected_Plugin_Btn");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // The base call creates the children, controller and transitions, so it must come
            // before the index lookups below.
            base.ConstructFromXML(xml);

            this.m_button = this.GetControllerAt(0);
            // The casts rely on child order: positions 1 and 4 must hold the two nested component
            // types and positions 0, 2 and 3 images, or construction throws InvalidCastException.
            this.m_n19 = (FairyGUI.GImage)this.GetChildAt(0);
            this.m_n15 = (UI_Btn_C_Selected_Plugin_BtnBackGround)this.GetChildAt(1);
            this.m_n16 = (FairyGUI.GImage)this.GetChildAt(2);
            this.m_n17 = (FairyGUI.GImage)this.GetChildAt(3);
            this.m_n18 = (UI_C_Selected_Plugin_Btn_Icon)this.GetChildAt(4);
            this.m_Idle_Open = this.GetTransitionAt(0);
            this.m_Idle_Close = this.GetTransitionAt(1);
            this.m_OverToSelectedOver = this.GetTransitionAt(2);
            this.m_SelectedOverToOver = this.GetTransitionAt(3);
        }
    }
}
