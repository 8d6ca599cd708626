/*
 * Binds the single image child of this part when it is built from package data; UI_Z_Slimes_A00_Y
 * holds this part as m_n14.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public partial class UI_Z_Slimes_A00_Body : GComponent
    {
        public GImage m_n29;
        public const string URL = "ui://rkteh6xhjtnwb28w";

        public static UI_Z_Slimes_A00_Body CreateInstance()
        {
            return (UI_Z_Slimes_A00_Body)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_A00_Body");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n29 = (GImage)GetChildAt(0);
        }
    }
}
