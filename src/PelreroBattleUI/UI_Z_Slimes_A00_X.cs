/*
 * Binds the top of the A00 part: child 0 is the UI_Z_Slimes_A00_Y body chain and child 1 the
 * UI_Z_Slimes_A00_Face_00 face chain, plus the Show and Idle transitions. UI_Z_Slimes holds it as
 * m_A00.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public partial class UI_Z_Slimes_A00_X : GComponent
    {
        public UI_Z_Slimes_A00_Y m_n14;
        public UI_Z_Slimes_A00_Face_00 m_n16;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhjtnwb28k";

        public static UI_Z_Slimes_A00_X CreateInstance()
        {
            return (UI_Z_Slimes_A00_X)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_A00_X");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n14 = (UI_Z_Slimes_A00_Y)GetChildAt(0);
            m_n16 = (UI_Z_Slimes_A00_Face_00)GetChildAt(1);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
