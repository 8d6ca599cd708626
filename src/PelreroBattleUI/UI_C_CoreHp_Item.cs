/*
 * Wraps one core HP item in the PelreroBattleUI package. It holds a type controller, two images, a
 * light sub-component and three transitions. CreateInstance builds it through UIPackage, and
 * ConstructFromXML binds every part by index after base construction. UI_C_CoreHP_Manager takes
 * these items from its pool by URL.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;


namespace PelreroBattleUI
{
    public class UI_C_CoreHp_Item : GComponent
    {
        public Controller m_Type;
        public GImage m_n26;
        public GImage m_n25;
        public UI_C_CoreHp_Item_Light m_Size;
        public Transition m_Show;
        public Transition m_Hide;
        public Transition m_UpToOver;
        public const string URL = "ui://rkteh6xhphyvb1q4";

        public static UI_C_CoreHp_Item CreateInstance()
        {
            return (UI_C_CoreHp_Item) UIPackage.CreateObject("PelreroBattleUI", "C_CoreHp_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_Type = base.GetControllerAt(0);
            this.m_n26 = (GImage) base.GetChildAt(0);
            this.m_n25 = (GImage) base.GetChildAt(1);
            // Despite the field name, child 2 is cast to the light component type, so that slot
            // must hold a UI_C_CoreHp_Item_Light.
            this.m_Size = (UI_C_CoreHp_Item_Light) base.GetChildAt(2);
            this.m_Show = base.GetTransitionAt(0);
            this.m_Hide = base.GetTransitionAt(1);
            this.m_UpToOver = base.GetTransitionAt(2);
        }
    }
}
