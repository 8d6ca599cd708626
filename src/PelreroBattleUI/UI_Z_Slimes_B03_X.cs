/*
 * Top of the B03 wrapper tree. Child 0 is B03_Y, leading through Q, R and Body to an image; child
 * 1 is the head of the B03 face chain. It also has Show and Idle.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Z_Slimes_B03_X : GComponent
    {
        public UI_Z_Slimes_B03_Y m_n12;
        public UI_Z_Slimes_B03_Face_Y m_n13;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhjtnwb28o";

        public static UI_Z_Slimes_B03_X CreateInstance()
        {
            return (UI_Z_Slimes_B03_X)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B03_X");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The casts run in order, so a mismatch at index 0 throws before child 1 is read.
            m_n12 = (UI_Z_Slimes_B03_Y)GetChildAt(0);
            m_n13 = (UI_Z_Slimes_B03_Face_Y)GetChildAt(1);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
