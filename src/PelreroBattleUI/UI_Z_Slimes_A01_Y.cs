/*
 * Binds the inner A01 level when built from package data: an image at child 0, the
 * UI_Z_Slimes_A01_Face at child 1, and the Show and Idle transitions at indexes 0 and 1.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public partial class UI_Z_Slimes_A01_Y : GComponent
    {
        public GImage m_n8;
        public UI_Z_Slimes_A01_Face m_n9;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhjtnwb290";

        public static UI_Z_Slimes_A01_Y CreateInstance()
        {
            return (UI_Z_Slimes_A01_Y)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_A01_Y");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n8 = (GImage)GetChildAt(0);
            m_n9 = (UI_Z_Slimes_A01_Face)GetChildAt(1);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
