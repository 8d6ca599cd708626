/*
 * Wraps the C_Boss_17_HpPoint component: three images and the transitions m_Live, m_Die and
 * m_Wink. Right after the object is built from the package it starts m_Wink looping, and callers
 * can play m_Live or m_Die.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_17_HpPoint : GComponent
    {
        public GImage m_n16;
        public GImage m_n15;
        public GImage m_n17;
        public Transition m_Live;
        public Transition m_Die;
        public Transition m_Wink;
        /// <summary>
        /// An auto-property with no logic; it stays false until code outside this class sets it.
        /// </summary>
        public bool Dead { get; set; }
        public const string URL = "ui://rkteh6xhnxrvka";

        public static UI_C_Boss_17_HpPoint CreateInstance()
        {
            return (UI_C_Boss_17_HpPoint)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_17_HpPoint");
        }

        /// <summary>
        /// Runs when the package builds the object, for example through CreateInstance.
        /// </summary>
        public override void ConstructFromResource()
        {
            // The base call builds the children and transitions and then calls ConstructFromXML,
            // so m_Wink is set before the Play line below; putting Play first would act on a null
            // field.
            base.ConstructFromResource();
            // Times −1 loops without end, with no delay and no completion callback.
            m_Wink.Play(-1, 0, null);
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n16 = (GImage)GetChildAt(0);
            m_n15 = (GImage)GetChildAt(1);
            m_n17 = (GImage)GetChildAt(2);
            // Transition order is 0 m_Live, 1 m_Die, 2 m_Wink; the looping call above depends on
            // index 2.
            m_Live = GetTransitionAt(0);
            m_Die = GetTransitionAt(1);
            m_Wink = GetTransitionAt(2);
        }
    }
}
