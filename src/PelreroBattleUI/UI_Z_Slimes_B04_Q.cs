/*
 * Wraps Z_Slimes_B04_Q. It holds a B04_R at child 0 and exposes Show and Idle transitions, bound
 * by index when the component is built.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Z_Slimes_B04_Q : GComponent
    {
        public UI_Z_Slimes_B04_R m_n20;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhfw2wb29q";

        public static UI_Z_Slimes_B04_Q CreateInstance()
        {
            return (UI_Z_Slimes_B04_Q)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B04_Q");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Binding is positional, so the B04_R must remain the first child for this cast to
            // hold.
            m_n20 = (UI_Z_Slimes_B04_R)GetChildAt(0);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
