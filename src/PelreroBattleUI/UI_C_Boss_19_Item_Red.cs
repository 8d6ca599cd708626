/*
 * Binds a component with one controller, four images and seven transitions. CreateInstance builds
 * it from the package, and ConstructFromXML stores each part in a field by index after the base
 * call. Controllers, children and transitions are numbered on three separate lists, which is why
 * index 0 appears three times.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using UnityEngine;

    public class UI_C_Boss_19_Item_Red : FairyGUI.GComponent
    {
        public FairyGUI.Controller m_Type;
        public FairyGUI.GImage m_n71;
        public FairyGUI.GImage m_n72;
        public FairyGUI.GImage m_n73;
        public FairyGUI.GImage m_n74;
        public FairyGUI.Transition m_Show;
        public FairyGUI.Transition m_DieItem;
        public FairyGUI.Transition m_Die;
        public FairyGUI.Transition m_Idel1Item;
        public FairyGUI.Transition m_Idel2Item;
        public FairyGUI.Transition m_Idle1;
        public FairyGUI.Transition m_Idle2;
        public const string URL = "ui://rkteh6xhnxrvv1";

        public static UI_C_Boss_19_Item_Red CreateInstance()
        {
            return ((UI_C_Boss_19_Item_Red)(UIPackage.CreateObject("PelreroBattleUI", "C_Boss_19_Item_Red")));
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // Controller at index 0; nothing in this class changes its selected page.
            this.m_Type = base.GetControllerAt(0);
            this.m_n71 = ((FairyGUI.GImage)(base.GetChildAt(0)));
            this.m_n72 = ((FairyGUI.GImage)(base.GetChildAt(1)));
            this.m_n73 = ((FairyGUI.GImage)(base.GetChildAt(2)));
            this.m_n74 = ((FairyGUI.GImage)(base.GetChildAt(3)));
            // Seven transitions are bound in list order, index 0 to index 6, so adding or removing
            // one in the layout shifts every later field onto a different transition.
            this.m_Show = base.GetTransitionAt(0);
            this.m_DieItem = base.GetTransitionAt(1);
            this.m_Die = base.GetTransitionAt(2);
            this.m_Idel1Item = base.GetTransitionAt(3);
            this.m_Idel2Item = base.GetTransitionAt(4);
            this.m_Idle1 = base.GetTransitionAt(5);
            this.m_Idle2 = base.GetTransitionAt(6);
        }
    }
}
