/*
 * Wraps the C_Level_TemEffect_Item component and binds its single text-input child to m_n16 after
 * the base XML construction.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
    public class UI_C_Level_TemEffect_Item : GComponent
    {
        public GTextInput m_n16;
        public const string URL = "ui://jsuuai76yqj2b1jm";

        public static UI_C_Level_TemEffect_Item CreateInstance()
        {
            return (UI_C_Level_TemEffect_Item)UIPackage.CreateObject("PelreroUI", "C_Level_TemEffect_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The cast throws if child 0 is not a text input.
            m_n16 = (GTextInput)GetChildAt(0);
        }
    }
}
