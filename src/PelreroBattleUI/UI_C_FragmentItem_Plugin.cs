/*
 * Binds the per-wave plugin group button and wires its hover behaviour. UpdateUISystemPluginList
 * fills m_List_Plugins with plugin entries, then calls SetRollOverEvent with the settings to
 * reveal and the wave number. Rolling over plays each entry's UpToOver transition and opens the
 * battle view's plugin detail for those settings. Rolling out plays OverToUp on each entry and
 * hides the detail.
 */
using FairyGUI;
using System;
using System.Collections.Generic;
using UnityEngine;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    
    public class UI_C_FragmentItem_Plugin : GButton
    {
        public Controller m_button;
        public Controller m_State;
        public GGraph m_Img_BackGround;
        public GList m_List_Plugins;
        public GTextField m_Text_Level;
        public Transition m_Up;
        public Transition m_Over;
        public Transition m_Get;
        public Transition m_Init;
        public const string URL = "ui://rkteh6xhie7211d";

        public static UI_C_FragmentItem_Plugin CreateInstance()
        {
            return (UI_C_FragmentItem_Plugin)UIPackage.CreateObject("PelreroBattleUI", "C_FragmentItem_Plugin");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_State = GetControllerAt(1);
            m_Img_BackGround = (GGraph)GetChildAt(0);
            m_List_Plugins = (GList)GetChildAt(1);
            m_Text_Level = (GTextField)GetChildAt(2);
            m_Up = GetTransitionAt(0);
            m_Over = GetTransitionAt(1);
            m_Get = GetTransitionAt(2);
            m_Init = GetTransitionAt(3);
        }
        /// <summary>
        /// Set to true by the panel when the group's wave has been reached and has plugin entries;
        /// starts false.
        /// </summary>
        public bool IsRevealed = false;
        public void SetRollOverEvent(List<SystemPluginSetting> settings,int waveNumber)
        {
            m_Text_Level.text = waveNumber.ToString();
            onRollOver.Clear();
            // Handlers are cleared before adding so a reused group keeps one of each, and the
            // lambdas capture settings and waveNumber from this call. Every list child must be a
            // UI_C_FragmentItem_Plugin_Item, or the as cast yields null and the Play call throws.
            onRollOver.Add(() =>
            {
                for (int i = 0; i < m_List_Plugins.numItems; i++)
                {
                    (m_List_Plugins.GetChildAt(i) as UI_C_FragmentItem_Plugin_Item).m_UpToOver.Play();
                }
                UICenter.View_Battle_Main.PluginDetail_Show(settings.Count);
                UICenter.View_Battle_Main.PluginDetail_SetPlugins(settings, waveNumber);
            });
            onRollOut.Clear();
            onRollOut.Add(() =>
            {
                for (int i = 0; i < m_List_Plugins.numItems; i++)
                {
                    (m_List_Plugins.GetChildAt(i) as UI_C_FragmentItem_Plugin_Item).m_OverToUp.Play();
                }
                UICenter.View_Battle_Main.PluginDetail_Hide();
            });
        }
    }
}
