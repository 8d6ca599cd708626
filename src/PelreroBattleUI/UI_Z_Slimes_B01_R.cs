/*
 * Image leaf under B01_Q, binding its GImage and two transitions. Unlike the B02, B03 and B04 R
 * components, it also takes an Idle transition.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Z_Slimes_B01_R : GComponent
    {
        public GImage m_n18;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhfw2wb29o";

        public static UI_Z_Slimes_B01_R CreateInstance()
        {
            return (UI_Z_Slimes_B01_R)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B01_R");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n18 = (GImage)GetChildAt(0);
            m_Show = GetTransitionAt(0);
            // Index 1 must exist here, since this component reads two transitions where its
            // sibling R components read one.
            m_Idle = GetTransitionAt(1);
        }
    }
}
