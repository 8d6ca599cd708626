/*
 * Binds two image children and the Show and Idle transitions when built from package data. It is
 * the innermost level of the A00 face nesting, held by UI_Z_Slimes_A00_Face_00.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public partial class UI_Z_Slimes_A00_Face_01 : GComponent
    {
        public GImage m_n16;
        public GImage m_n15;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhjtnwb28r";

        public static UI_Z_Slimes_A00_Face_01 CreateInstance()
        {
            return (UI_Z_Slimes_A00_Face_01)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_A00_Face_01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n16 = (GImage)GetChildAt(0);
            m_n15 = (GImage)GetChildAt(1);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
