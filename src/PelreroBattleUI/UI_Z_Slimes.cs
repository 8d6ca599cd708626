/*
 * Binds a container of seven slime parts and its Show and Idle transitions when it is built from
 * package data. The fields are filled by child index, and that order (A01, B02, B04, B03, A00,
 * B01, B00) follows the layout, not the names.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public partial class UI_Z_Slimes : GComponent
    {
        public UI_Z_Slimes_A01_X m_A01;
        public UI_Z_Slimes_B02_X m_B02;
        public UI_Z_Slimes_B04_X m_B04;
        public UI_Z_Slimes_B03_X m_B03;
        public UI_Z_Slimes_A00_X m_A00;
        public UI_Z_Slimes_B01_X m_B01;
        public UI_Z_Slimes_B00_X m_B00;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhjtnwb29j";

        public static UI_Z_Slimes CreateInstance()
        {
            return (UI_Z_Slimes)UIPackage.CreateObject("PelreroBattleUI", "Z_Slimes");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Each cast needs the child at that index to be exactly that part type, or
            // construction throws.
            m_A01 = (UI_Z_Slimes_A01_X)GetChildAt(0);
            m_B02 = (UI_Z_Slimes_B02_X)GetChildAt(1);
            m_B04 = (UI_Z_Slimes_B04_X)GetChildAt(2);
            m_B03 = (UI_Z_Slimes_B03_X)GetChildAt(3);
            m_A00 = (UI_Z_Slimes_A00_X)GetChildAt(4);
            m_B01 = (UI_Z_Slimes_B01_X)GetChildAt(5);
            m_B00 = (UI_Z_Slimes_B00_X)GetChildAt(6);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
