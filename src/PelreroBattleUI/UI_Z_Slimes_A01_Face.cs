/*
 * Binds the single image child of the A01 face when built from package data; UI_Z_Slimes_A01_Y
 * holds this part as m_n9.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public partial class UI_Z_Slimes_A01_Face : GComponent
    {
        public GImage m_n9;
        public const string URL = "ui://rkteh6xhjtnwb293";

        public static UI_Z_Slimes_A01_Face CreateInstance()
        {
            return (UI_Z_Slimes_A01_Face)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_A01_Face");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n9 = (GImage)GetChildAt(0);
        }
    }
}
