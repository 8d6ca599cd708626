/*
 * Innermost B02 face layer. Its child 0 is a GImage, which ends the chain of nested wrapper types.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Z_Slimes_B02_Face_Y_Z : GComponent
    {
        public GImage m_n24;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhu2tdb2kg";

        public static UI_Z_Slimes_B02_Face_Y_Z CreateInstance()
        {
            return (UI_Z_Slimes_B02_Face_Y_Z)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B02_Face_Y_Z");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Index 0 must hold an image; reordering children in the package breaks this cast.
            m_n24 = (GImage)GetChildAt(0);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
