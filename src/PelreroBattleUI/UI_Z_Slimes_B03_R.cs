/*
 * Sits under B03_Q and, unlike the other R components, holds a B03_Body wrapper rather than a
 * GImage directly. It reads only the Show transition.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Z_Slimes_B03_R : GComponent
    {
        public UI_Z_Slimes_B03_Body m_n12;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhfw2wb29s";

        public static UI_Z_Slimes_B03_R CreateInstance()
        {
            return (UI_Z_Slimes_B03_R)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B03_R");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n12 = (UI_Z_Slimes_B03_Body)GetChildAt(0);
            // Only transition index 0 is read, so this component has no m_Idle field.
            m_Show = GetTransitionAt(0);
        }
    }
}
