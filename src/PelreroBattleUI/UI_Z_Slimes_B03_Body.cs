/*
 * Wraps Z_Slimes_B03_Body, which B03_R holds as child 0. It binds one GImage and reads no
 * transitions.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_Z_Slimes_B03_Body : GComponent
    {
        public GImage m_n12;
        public const string URL = "ui://rkteh6xhjtnwb298";

        public static UI_Z_Slimes_B03_Body CreateInstance()
        {
            return (UI_Z_Slimes_B03_Body)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_B03_Body");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 must be an image, or this cast throws while the component is built.
            m_n12 = (GImage)GetChildAt(0);
        }
    }
}
