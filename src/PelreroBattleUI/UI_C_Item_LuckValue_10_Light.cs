/*
 * Wraps the C_Item_LuckValue_10_Light component, storing an image, a graph and one transition by
 * index once the base has built the component.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Item_LuckValue_10_Light : GComponent
    {
        public GImage m_Size;
        public GGraph m_n6;
        public Transition m_UpToOver;
        public const string URL = "ui://rkteh6xhf8s9b26z";

        public static UI_C_Item_LuckValue_10_Light CreateInstance()
        {
            return (UI_C_Item_LuckValue_10_Light)UIPackage.CreateObject("PelreroBattleUI", "C_Item_LuckValue_10_Light");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Here m_Size is cast to GImage, where the other components in this package use a
            // GGraph for that name, so the child at index 0 must be an image.
            m_Size = (GImage)GetChildAt(0);
            m_n6 = (GGraph)GetChildAt(1);
            m_UpToOver = GetTransitionAt(0);
        }
    }
}
