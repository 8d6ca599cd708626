/*
 * Binds the sub-component repeated thirty-nine times inside UI_C_Boss_19_Item_Liantiao_0: once the
 * base has built it, ConstructFromXML stores its image (child 0) and its Idle transition
 * (transition 0).
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using UnityEngine;

    public class UI_C_Boss_19_Item_Liantiao_1 : FairyGUI.GComponent
    {
        public FairyGUI.GImage m_n152;
        public FairyGUI.Transition m_Idle;
        public const string URL = "ui://rkteh6xhjh39b1xg";

        public static UI_C_Boss_19_Item_Liantiao_1 CreateInstance()
        {
            return ((UI_C_Boss_19_Item_Liantiao_1)(UIPackage.CreateObject("PelreroBattleUI", "C_Boss_19_Item_Liantiao_1")));
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n152 = ((FairyGUI.GImage)(base.GetChildAt(0)));
            this.m_Idle = base.GetTransitionAt(0);
        }
    }
}
