/*
 * Wraps Z_Slimes_B02_Q, child 0 of B02_Y. It holds a B02_R at its own child 0 and exposes Show and
 * Idle transitions.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Z_Slimes_B02_Q : GComponent
    {
        public UI_Z_Slimes_B02_R m_n19;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhfw2wb29t";

        public static UI_Z_Slimes_B02_Q CreateInstance()
        {
            return (UI_Z_Slimes_B02_Q)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B02_Q");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Binding is positional, so the B02_R must remain the first child for this cast to
            // hold.
            m_n19 = (UI_Z_Slimes_B02_R)GetChildAt(0);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
