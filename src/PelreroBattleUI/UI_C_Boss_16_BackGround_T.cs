/*
 * Wraps the C_Boss_16_BackGround_T component: an image, a nested UI_C_BossHp_Boss_16_BackGround
 * component and one transition, all bound by position when the library constructs the object.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_16_BackGround_T : GComponent
    {
        public GImage m_n0;
        public UI_C_BossHp_Boss_16_BackGround m_n18;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhp9slb23t";

        public static UI_C_Boss_16_BackGround_T CreateInstance()
        {
            return (UI_C_Boss_16_BackGround_T)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_BackGround_T");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n0 = (GImage)GetChildAt(0);
            // Child 1 must be built as UI_C_BossHp_Boss_16_BackGround, or this cast throws.
            m_n18 = (UI_C_BossHp_Boss_16_BackGround)GetChildAt(1);
            m_Idle = GetTransitionAt(0);
        }
    }
}
