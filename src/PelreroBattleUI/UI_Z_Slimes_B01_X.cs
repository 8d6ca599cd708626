/*
 * Top of the B01 wrapper tree. Child 0 is B01_Y, leading down through Q and R to an image; child 1
 * is the head of the B01 face chain. It also has Show and Idle.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Z_Slimes_B01_X : GComponent
    {
        public UI_Z_Slimes_B01_Y m_n11;
        public UI_Z_Slimes_B01_Face_Y m_n13;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhjtnwb28p";

        public static UI_Z_Slimes_B01_X CreateInstance()
        {
            return (UI_Z_Slimes_B01_X)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B01_X");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The casts run in order, so a type mismatch at index 0 throws before child 1 is even
            // read.
            m_n11 = (UI_Z_Slimes_B01_Y)GetChildAt(0);
            m_n13 = (UI_Z_Slimes_B01_Face_Y)GetChildAt(1);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
