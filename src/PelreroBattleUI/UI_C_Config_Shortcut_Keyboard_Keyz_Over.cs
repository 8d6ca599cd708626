/*
 * Over-highlight button nested in the lock, normal and space keys as their m_Img_Over child. It
 * only binds its m_button controller, one graph and five transitions by index from the package.
 * Nothing in the key classes calls it beyond that binding.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Config_Shortcut_Keyboard_Keyz_Over: GButton
    {
        public Controller m_button;
        public GGraph m_Img_Over;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
		public const string URL = "ui://rkteh6xhjw67zb2st";

        public static UI_C_Config_Shortcut_Keyboard_Keyz_Over CreateInstance()
        {
            return (UI_C_Config_Shortcut_Keyboard_Keyz_Over)UIPackage.CreateObject("PelreroBattleUI", "C_Config_Shortcut_Keyboard_Keyz_Over");
        }
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            m_button = this.GetControllerAt(0);
            m_Img_Over = (GGraph)this.GetChildAt(0);
            m_UpToOver = this.GetTransitionAt(0);
            m_OverToUp = this.GetTransitionAt(1);
            m_OverToDown = this.GetTransitionAt(2);
            m_DownToOver = this.GetTransitionAt(3);
            m_DownToUp = this.GetTransitionAt(4);
        }
    }
}
