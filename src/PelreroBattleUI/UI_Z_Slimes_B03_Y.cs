/*
 * Wraps Z_Slimes_B03_Y, child 0 of B03_X. It binds the B03_Q beneath it and two transitions; the
 * fields stay null until ConstructFromXML runs.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Z_Slimes_B03_Y : GComponent
    {
        public UI_Z_Slimes_B03_Q m_n12;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhjtnwb28x";

        public static UI_Z_Slimes_B03_Y CreateInstance()
        {
            // The created object is cast straight to this class, so the package must produce this
            // type.
            return (UI_Z_Slimes_B03_Y)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B03_Y");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n12 = (UI_Z_Slimes_B03_Q)GetChildAt(0);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
