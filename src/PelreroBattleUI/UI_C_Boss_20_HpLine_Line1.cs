/*
 * Binds a small component with a GGraph at child 0, an image at child 1 and one Show transition;
 * UI_C_Boss_20_HpLine_margin holds it as m_n6. ConstructFromXML fills the fields only after the
 * base call has built the children.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using UnityEngine;

    public class UI_C_Boss_20_HpLine_Line1 : FairyGUI.GComponent
    {
        public FairyGUI.GGraph m_Size;
        public FairyGUI.GImage m_n6;
        public FairyGUI.Transition m_Show;
        public const string URL = "ui://rkteh6xhg6p59l";

        public static UI_C_Boss_20_HpLine_Line1 CreateInstance()
        {
            return ((UI_C_Boss_20_HpLine_Line1)(UIPackage.CreateObject("PelreroBattleUI", "C_Boss_20_HpLine_Line1")));
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_Size = ((FairyGUI.GGraph)(base.GetChildAt(0)));
            this.m_n6 = ((FairyGUI.GImage)(base.GetChildAt(1)));
            this.m_Show = base.GetTransitionAt(0);
        }
    }
}
