/*
 * Binds two image children and a single Show transition when built from package data. This part
 * has no Idle transition, so GetTransitionAt is called only with index 0.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public partial class UI_Z_Slimes_B00_R : GComponent
    {
        public GImage m_n18;
        public GImage m_n24;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhfw2wb29m";

        public static UI_Z_Slimes_B00_R CreateInstance()
        {
            return (UI_Z_Slimes_B00_R)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B00_R");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n18 = (GImage)GetChildAt(0);
            m_n24 = (GImage)GetChildAt(1);
            m_Show = GetTransitionAt(0);
        }
    }
}
