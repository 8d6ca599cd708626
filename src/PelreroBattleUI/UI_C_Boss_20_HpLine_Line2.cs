/*
 * Binds three images at children 0 to 2 and a Show transition, for the part that
 * UI_C_Boss_20_HpLine_margin stores in its m_n5 field. ConstructFromXML reads them by position
 * once the base call has created them, so reordering children in the layout changes which image
 * each field gets.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using UnityEngine;

    public class UI_C_Boss_20_HpLine_Line2 : FairyGUI.GComponent
    {
        public FairyGUI.GImage m_Size_2;
        public FairyGUI.GImage m_n5;
        public FairyGUI.GImage m_n8;
        public FairyGUI.Transition m_Show;
        public const string URL = "ui://rkteh6xhg6p59w";

        public static UI_C_Boss_20_HpLine_Line2 CreateInstance()
        {
            return ((UI_C_Boss_20_HpLine_Line2)(UIPackage.CreateObject("PelreroBattleUI", "C_Boss_20_HpLine_Line2")));
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_Size_2 = ((FairyGUI.GImage)(base.GetChildAt(0)));
            this.m_n5 = ((FairyGUI.GImage)(base.GetChildAt(1)));
            this.m_n8 = ((FairyGUI.GImage)(base.GetChildAt(2)));
            this.m_Show = base.GetTransitionAt(0);
        }
    }
}
