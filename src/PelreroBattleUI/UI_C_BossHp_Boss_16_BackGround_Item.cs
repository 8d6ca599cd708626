/*
 * Binds one background icon of the boss 16 panel, taking its inner component from child 0 and its
 * idle transition from transition 0. The panel toggles its visibility to count monsters beyond
 * four.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_BossHp_Boss_16_BackGround_Item : GComponent
    {
        public UI_Component15 m_n0;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhp9slb234";

        public static UI_C_BossHp_Boss_16_BackGround_Item CreateInstance()
        {
            return (UI_C_BossHp_Boss_16_BackGround_Item)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_16_BackGround_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n0 = (UI_Component15)GetChildAt(0);
            m_Idle = GetTransitionAt(0);
        }
    }
}
