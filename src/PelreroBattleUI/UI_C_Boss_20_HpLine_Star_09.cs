/*
 * Binds the star that UI_C_Boss_20_HpLine places as m_C_Hp_28, m_C_Hp_18 and m_C_Hp_08. Its two
 * images and Show transition are stored by position, and like every star but Star_01 it has no
 * Dead flag.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using UnityEngine;

    public class UI_C_Boss_20_HpLine_Star_09 : FairyGUI.GComponent
    {
        public FairyGUI.GImage m_n17;
        public FairyGUI.GImage m_n18;
        public FairyGUI.Transition m_Show;
        public const string URL = "ui://rkteh6xhobgvb230";

        public static UI_C_Boss_20_HpLine_Star_09 CreateInstance()
        {
            return ((UI_C_Boss_20_HpLine_Star_09)(UIPackage.CreateObject("PelreroBattleUI", "C_Boss_20_HpLine_Star_09")));
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // Base construction comes first so that children 0 and 1 and transition 0 are present
            // for the lookups.
            base.ConstructFromXML(xml);
            this.m_n17 = ((FairyGUI.GImage)(base.GetChildAt(0)));
            this.m_n18 = ((FairyGUI.GImage)(base.GetChildAt(1)));
            this.m_Show = base.GetTransitionAt(0);
        }
    }
}
