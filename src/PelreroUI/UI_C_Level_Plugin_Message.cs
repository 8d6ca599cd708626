/*
 * Shows a plugin's localized name and a pooled list with one row per available effect, with the
 * positive effect first and the negative second. SetMessage drives the whole refresh: it empties
 * the effect list back to its pool, sets the name, and calls SetPluginEffect once for each
 * available effect. Show and Hide only toggle visibility. The child and transition fields are
 * bound by position when the package builds the component.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero.Gameplay;

namespace PelreroUI
{
    public class UI_C_Level_Plugin_Message : GComponent
    {
        public GImage m_n37;
        public GImage m_IMG_BackGround;
        public GTextField m_Text_Name;
        public GList m_List_Effect;
        public Transition m_C;
        public Transition m_D;
        public const string URL = "ui://jsuuai76wkuk11d";

        public static UI_C_Level_Plugin_Message CreateInstance()
        {
            return (UI_C_Level_Plugin_Message)UIPackage.CreateObject("PelreroUI", "C_Level_Plugin_Message");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Children are fetched by their index in the published layout, so reordering them in
            // the editor shifts these bindings or makes the casts throw.
            m_n37 = (GImage)GetChildAt(0);
            m_IMG_BackGround = (GImage)GetChildAt(1);
            m_Text_Name = (GTextField)GetChildAt(2);
            m_List_Effect = (GList)GetChildAt(3);
            m_C = GetTransitionAt(0);
            m_D = GetTransitionAt(1);
        }

        public void SetMessage(SystemPluginSetting setting)
        {
            // The list is cleared before the null check, so a null setting leaves an empty list
            // and an empty name rather than rows from the previous plugin.
            this.m_List_Effect.RemoveChildrenToPool();
            if (setting != null)
            {
                this.m_Text_Name.text = setting.GetLocalName();
                if (setting.PositiveEffectSetting.IsAvailable)
                {
                    SetPluginEffect(setting.PositiveEffectSetting);
                }
                if (setting.NegativeEffectSetting.IsAvailable)
                {
                    SetPluginEffect(setting.NegativeEffectSetting);
                }
            }
            else
            {
                this.m_Text_Name.text = string.Empty;
            }
        }

        public void Show()
        {
            this.visible = true;
        }

        public void Hide()
        {
            this.visible = false;
        }

        void SetPluginEffect(SystemPluginEffectSetting setting)
        {
            UI_C_Level_Plugin_Message_Effect UI_Item;
            // The URL equals UI_C_Level_Plugin_Message_Effect.URL; the pool returns a reused row
            // or builds a new one.
            UI_Item = this.m_List_Effect.AddItemFromPool("ui://jsuuai76k5ytb2mb") as UI_C_Level_Plugin_Message_Effect;
            if (setting.DurationType == SystemPluginEffectDurationTypes.Wave)
            {
                UI_Item.m_State.SetSelectedIndex(0);
                UI_Item.m_Text_Time.text = Utility.GameSystem.LocalizationSystem.LocalizationCenter.
                    GetText("Misc", "PluginEffect_Duration", "Name");
                UI_Item.m_Text_Time.SetVar("val", setting.GetLocalDuration()).FlushVars();
            }
            else
            {
                // Other duration types switch to page 1, and no time text is written.
                UI_Item.m_State.SetSelectedIndex(1);
            }
                // The description is written for every effect, whatever its duration type.
                UI_Item.m_Text_Effect.text = setting.GetLocalDescription();
        }
    }
}
