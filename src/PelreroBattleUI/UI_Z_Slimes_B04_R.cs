/*
 * Image leaf under B04_Q. Like B02_R, it binds a GImage and only the Show transition, with no
 * m_Idle field.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Z_Slimes_B04_R : GComponent
    {
        public GImage m_n20;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhfw2wb29p";

        public static UI_Z_Slimes_B04_R CreateInstance()
        {
            return (UI_Z_Slimes_B04_R)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B04_R");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n20 = (GImage)GetChildAt(0);
            // Only transition index 0 is read; any further transitions stay unbound.
            m_Show = GetTransitionAt(0);
        }
    }
}
