/*
 * Groups three parts that UI_C_Boss_20_HpLine holds as its child 2: a UI_C_Boss_20_HpLine_Line2 at
 * child 0 in m_n5, a UI_C_Boss_20_HpLine_Line1 at child 1 in m_n6 and a UI_C_Boss_20_HpLine_SIze
 * at child 2 in m_n50, plus its own Show transition. ConstructFromXML casts each child to its
 * class after the base call, so a child of another type at one of those indices makes the cast
 * throw.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using UnityEngine;

    public class UI_C_Boss_20_HpLine_margin : FairyGUI.GComponent
    {
        public UI_C_Boss_20_HpLine_Line2 m_n5;
        public UI_C_Boss_20_HpLine_Line1 m_n6;
        public UI_C_Boss_20_HpLine_SIze m_n50;
        public FairyGUI.Transition m_Show;
        public const string URL = "ui://rkteh6xhg6p59r";

        public static UI_C_Boss_20_HpLine_margin CreateInstance()
        {
            return ((UI_C_Boss_20_HpLine_margin)(UIPackage.CreateObject("PelreroBattleUI", "C_Boss_20_HpLine_margin")));
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n5 = ((UI_C_Boss_20_HpLine_Line2)(base.GetChildAt(0)));
            this.m_n6 = ((UI_C_Boss_20_HpLine_Line1)(base.GetChildAt(1)));
            this.m_n50 = ((UI_C_Boss_20_HpLine_SIze)(base.GetChildAt(2)));
            this.m_Show = base.GetTransitionAt(0);
        }
    }
}
