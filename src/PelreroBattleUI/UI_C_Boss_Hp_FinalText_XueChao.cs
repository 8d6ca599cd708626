/*
 * Wraps a package component built from seven children (two nested custom components, a middle
 * component, two bar instances, one image and one graph) plus Show and Idle transitions.
 * CreateInstance asks the package for the component, and ConstructFromXML then binds each typed
 * field.
 */
namespace PelreroBattleUI
{
    using System;
    using FairyGUI;
    using UnityEngine;
    
    [Serializable]
    public class UI_C_Boss_Hp_FinalText_XueChao : GComponent
    {
        public UI_C_BossHp_FinalText_Xuechao_L m_C_HpNumber;
        public UI_C_BossHp_FinalText_Xuechao_R m_C_HpValue;
        public UI_C_Boss_Hp_FinalText_XueChao_M m_n16;
        public UI_Bar_BossHp_FinalTest m_Bar_BossHp_1;
        public GImage m_n22;
        public UI_Bar_BossHp_FinalTest m_Bar_BossHp_0;
        public GGraph m_n20;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhp9slb253";
        
        public static UI_C_Boss_Hp_FinalText_XueChao CreateInstance()
        {
            return (UI_C_Boss_Hp_FinalText_XueChao)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_Hp_FinalText_XueChao");
        }
        
        /// <summary>
        /// Children are bound by index 0 to 6. Both bar fields share one type, so index 3 feeds
        /// m_Bar_BossHp_1 and index 5 feeds m_Bar_BossHp_0. A swap of those two in the package
        /// still casts, and the fields would exchange without any error.
        /// </summary>
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_C_HpNumber = ((UI_C_BossHp_FinalText_Xuechao_L)(this.GetChildAt(0)));
            this.m_C_HpValue = ((UI_C_BossHp_FinalText_Xuechao_R)(this.GetChildAt(1)));
            this.m_n16 = ((UI_C_Boss_Hp_FinalText_XueChao_M)(this.GetChildAt(2)));
            this.m_Bar_BossHp_1 = ((UI_Bar_BossHp_FinalTest)(this.GetChildAt(3)));
            this.m_n22 = ((GImage)(this.GetChildAt(4)));
            this.m_Bar_BossHp_0 = ((UI_Bar_BossHp_FinalTest)(this.GetChildAt(5)));
            this.m_n20 = ((GGraph)(this.GetChildAt(6)));
            this.m_Show = this.GetTransitionAt(0);
            this.m_Idle = this.GetTransitionAt(1);
        }
    }
}
