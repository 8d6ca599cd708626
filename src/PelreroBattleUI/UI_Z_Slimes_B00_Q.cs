/*
 * Binds one UI_Z_Slimes_B00_R child when built from package data, giving that part its own Show
 * and Idle transitions at indexes 0 and 1.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public partial class UI_Z_Slimes_B00_Q : GComponent
    {
        public UI_Z_Slimes_B00_R m_n18;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhfw2wb29l";

        public static UI_Z_Slimes_B00_Q CreateInstance()
        {
            return (UI_Z_Slimes_B00_Q)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B00_Q");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n18 = (UI_Z_Slimes_B00_R)GetChildAt(0);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
