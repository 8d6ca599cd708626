/*
 * Third layer of the B01 face chain, between Face_Y_X and the image-holding Face_Y_Z. It binds
 * that child and two transitions when constructed.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Z_Slimes_B01_Face_Y_Y : GComponent
    {
        public UI_Z_Slimes_B01_Face_Y_Z m_n17;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhjtnwb295";

        public static UI_Z_Slimes_B01_Face_Y_Y CreateInstance()
        {
            return (UI_Z_Slimes_B01_Face_Y_Y)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B01_Face_Y_Y");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // A wrong type at child 0 throws here, during construction, rather than later when the
            // field is used.
            m_n17 = (UI_Z_Slimes_B01_Face_Y_Z)GetChildAt(0);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
