/*
 * Binds the innermost level of the B00 face chain when built from package data. It holds one image
 * plus the Show and Idle transitions.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public partial class UI_Z_Slimes_B00_Face_Y_Y : GComponent
    {
        public GImage m_n23;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhe3wvb2ke";

        public static UI_Z_Slimes_B00_Face_Y_Y CreateInstance()
        {
            return (UI_Z_Slimes_B00_Face_Y_Y)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B00_Face_Y_Y");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n23 = (GImage)GetChildAt(0);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
