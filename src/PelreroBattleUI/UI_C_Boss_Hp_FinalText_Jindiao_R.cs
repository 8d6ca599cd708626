/*
 * A FairyGUI component class that exposes two image children and five transitions as typed fields;
 * CreateInstance asks the package for it, and the fields are filled when the library builds the
 * component from its package XML.
 */
namespace PelreroBattleUI
{
    using System;
    using FairyGUI;
    using UnityEngine;
    
    [Serializable]
    public class UI_C_Boss_Hp_FinalText_Jindiao_R : GComponent
    {
        public GImage m_n15;
        public GImage m_n13;
        public Transition m_Idle_A;
        public Transition m_Idle_AB00;
        public Transition m_Idle_AB01;
        public Transition m_Idle_BA;
        public Transition m_Idle_B;
        public const string URL = "ui://rkteh6xhp9slb252";
        
        public static UI_C_Boss_Hp_FinalText_Jindiao_R CreateInstance()
        {
            return (UI_C_Boss_Hp_FinalText_Jindiao_R)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_Hp_FinalText_Jindiao_R");
        }
        
        /// <summary>
        /// Binds fields by position: children 0 and 1 become the two images, and transitions 0
        /// through 4 fill the Idle fields in declaration order, so reordering children or
        /// transitions in the package shifts these bindings.
        /// </summary>
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n15 = ((GImage)(this.GetChildAt(0)));
            this.m_n13 = ((GImage)(this.GetChildAt(1)));
            this.m_Idle_A = this.GetTransitionAt(0);
            this.m_Idle_AB00 = this.GetTransitionAt(1);
            this.m_Idle_AB01 = this.GetTransitionAt(2);
            this.m_Idle_BA = this.GetTransitionAt(3);
            this.m_Idle_B = this.GetTransitionAt(4);
        }
    }
}
