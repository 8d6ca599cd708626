/*
 * Binds the top of the A01 part, one UI_Z_Slimes_A01_Y child plus the Show and Idle transitions,
 * when built from package data. UI_Z_Slimes holds it as m_A01.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public partial class UI_Z_Slimes_A01_X : GComponent
    {
        public UI_Z_Slimes_A01_Y m_n8;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhjtnwb28n";

        public static UI_Z_Slimes_A01_X CreateInstance()
        {
            return (UI_Z_Slimes_A01_X)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_A01_X");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n8 = (UI_Z_Slimes_A01_Y)GetChildAt(0);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
