/*
 * Typed wrapper for Z_Slimes_B00_Y. CreateInstance builds it from the PelreroBattleUI package, and
 * ConstructFromXML binds its one child and both transitions.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Z_Slimes_B00_Y : GComponent
    {
        public UI_Z_Slimes_B00_Q m_n18;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhjtnwb28u";

        public static UI_Z_Slimes_B00_Y CreateInstance()
        {
            return (UI_Z_Slimes_B00_Y)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B00_Y");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n18 = (UI_Z_Slimes_B00_Q)GetChildAt(0);
            // Transition slot 0 becomes m_Show and slot 1 becomes m_Idle, so swapping their order
            // in the package swaps these fields.
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
