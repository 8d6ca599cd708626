/*
 * Binds the plugin effect card and fills it from a SystemPluginEffectSetting. SetSetting reads the
 * name from the owning plugin setting, the local description, the local start wave text and the
 * integer Duration, and hands each to a private setter. The two round fields are FairyGUI text
 * templates: each setter assigns the template variable val and flushes it so the new value is
 * rendered.
 */
using FairyGUI;

using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;
    
    public class UI_C_FragmentItem_Plugin_Pos : GComponent
    {
        public GGraph m_Img_BackGround;
        public GGraph m_n57;
        public GTextField m_Text_Name;
        public GGraph m_n59;
        public GTextField m_Text_Round;
        public GTextField m_Text_Description;
        public GTextField m_Text_GetRound;
        public Transition m_Get;
        public Transition m_Will;
        public const string URL = "ui://rkteh6xhago41w";

        public static UI_C_FragmentItem_Plugin_Pos CreateInstance()
        {
            return (UI_C_FragmentItem_Plugin_Pos)UIPackage.CreateObject("PelreroBattleUI", "C_FragmentItem_Plugin_Pos");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_Img_BackGround = (GGraph)GetChildAt(0);
            m_n57 = (GGraph)GetChildAt(1);
            m_Text_Name = (GTextField)GetChildAt(2);
            m_n59 = (GGraph)GetChildAt(3);
            m_Text_Round = (GTextField)GetChildAt(4);
            m_Text_Description = (GTextField)GetChildAt(5);
            m_Text_GetRound = (GTextField)GetChildAt(6);
            m_Get = GetTransitionAt(0);
            m_Will = GetTransitionAt(1);
        }

        public void SetSetting(SystemPluginEffectSetting setting)
        {
            SetName(setting.SystemPluginSetting.GetLocalName());
            SetDescription(setting.GetLocalDescription());
            SetStartRound(setting.GetLocalStartWave());
            SetEndRound(setting.Duration);
        }

        private void SetName(string name)
        {
            this.m_Text_Name.text = name;
        }
        private void SetDescription(string desc)
        {
            this.m_Text_Description.text = desc;
        }
        private void SetStartRound(string text)
        {
            // SetVar only records the value; FlushVars re-applies the template so the displayed
            // text changes.
            this.m_Text_GetRound.SetVar("val", text).FlushVars();
        }

        private void SetEndRound(int round)
        {
            // Duration fills the same val variable, this time in m_Text_Round; for example 3 is
            // shown as "3".
            this.m_Text_Round.SetVar("val", (round).ToString()).FlushVars();
        }

    }
}
