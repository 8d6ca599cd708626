/*
 * Outer layer of the B04 face chain, which nests Face_Y_X, Face_Y_Y and Face_Y_Z down to a single
 * GImage. Each layer holds the next one at child 0.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Z_Slimes_B04_Face_Y : GComponent
    {
        public UI_Z_Slimes_B04_Face_Y_X m_n22;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xho52jb2aa";

        public static UI_Z_Slimes_B04_Face_Y CreateInstance()
        {
            return (UI_Z_Slimes_B04_Face_Y)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B04_Face_Y");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // A type mismatch at index 0 throws here during construction.
            m_n22 = (UI_Z_Slimes_B04_Face_Y_X)GetChildAt(0);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
