/*
 * Binds one nested UI_Z_Slimes_A00_Face_01 and two transitions, Show at index 0 and Idle at index
 * 1, when built from package data. UI_Z_Slimes_A00_X holds this part as m_n16.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public partial class UI_Z_Slimes_A00_Face_00 : GComponent
    {
        public UI_Z_Slimes_A00_Face_01 m_n16;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhe3wvb2kd";

        public static UI_Z_Slimes_A00_Face_00 CreateInstance()
        {
            return (UI_Z_Slimes_A00_Face_00)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes_A00_Face_00");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n16 = (UI_Z_Slimes_A00_Face_01)GetChildAt(0);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
