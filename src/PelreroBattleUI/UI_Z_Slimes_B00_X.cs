/*
 * Typed wrapper for the package component Z_Slimes_B00_X. It exposes two child components and two
 * transitions as fields, which are filled by position once the component is built.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Z_Slimes_B00_X : GComponent
    {
        public UI_Z_Slimes_B00_Y m_n18;
        public UI_Z_Slimes_B00_Face_Y m_n19;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhjtnwb28l";

        public static UI_Z_Slimes_B00_X CreateInstance()
        {
            return (UI_Z_Slimes_B00_X)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B00_X");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children are bound by index, so reordering the first two children in the package
            // makes these explicit casts throw InvalidCastException.
            m_n18 = (UI_Z_Slimes_B00_Y)GetChildAt(0);
            m_n19 = (UI_Z_Slimes_B00_Face_Y)GetChildAt(1);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
