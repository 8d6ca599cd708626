/*
 * Typed view of a package component with two graph children, m_Img_Size and m_Img_BackGround, and
 * four transitions for hide, show, over and up states. The fields hold values only after
 * ConstructFromXML runs during creation.
 */
namespace PelreroBattleUI
{
    using System;
    using FairyGUI;
    using UnityEngine;
    
    [Serializable]
    public class UI_C_Btn_ItemEquip_Over : GComponent
    {
        public GGraph m_Img_Size;
        public GGraph m_Img_BackGround;
        public Transition m_Hide;
        public Transition m_Show;
        public Transition m_Over;
        public Transition m_Up;
        public const string URL = "ui://rkteh6xhxz2lb2mw";
        
        public static UI_C_Btn_ItemEquip_Over CreateInstance()
        {
            return (UI_C_Btn_ItemEquip_Over)UIPackage.CreateObject("PelreroBattleUI", "C_Btn_ItemEquip_Over");
        }
        
        /// <summary>
        /// Transition indices follow declaration order: Hide 0, Show 1, Over 2, Up 3. The package's
        /// transition order must match, or the wrong animation plays.
        /// </summary>
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_Img_Size = ((GGraph)(this.GetChildAt(0)));
            this.m_Img_BackGround = ((GGraph)(this.GetChildAt(1)));
            this.m_Hide = this.GetTransitionAt(0);
            this.m_Show = this.GetTransitionAt(1);
            this.m_Over = this.GetTransitionAt(2);
            this.m_Up = this.GetTransitionAt(3);
        }
    }
}
