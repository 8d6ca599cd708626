/*
 * Binds the middle level of the A00 body chain when built from package data. It wraps one
 * UI_Z_Slimes_A00_Body with its own Show and Idle transitions.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public partial class UI_Z_Slimes_A00_Y : GComponent
    {
        public UI_Z_Slimes_A00_Body m_n14;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhjtnwb28s";

        public static UI_Z_Slimes_A00_Y CreateInstance()
        {
            return (UI_Z_Slimes_A00_Y)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_A00_Y");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n14 = (UI_Z_Slimes_A00_Body)GetChildAt(0);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
