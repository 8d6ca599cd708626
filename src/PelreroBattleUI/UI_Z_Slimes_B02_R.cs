/*
 * Image leaf under B02_Q. It binds a GImage and just one transition, Show, and has no m_Idle
 * field, unlike B01_R.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Z_Slimes_B02_R : GComponent
    {
        public GImage m_n25;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhfw2wb29k";

        public static UI_Z_Slimes_B02_R CreateInstance()
        {
            return (UI_Z_Slimes_B02_R)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B02_R");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n25 = (GImage)GetChildAt(0);
            // Only transition index 0 is read; any further transitions stay unbound.
            m_Show = GetTransitionAt(0);
        }
    }
}
