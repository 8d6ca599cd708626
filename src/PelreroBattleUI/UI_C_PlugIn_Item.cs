/*
 * Shows one owned system plugin in the battle plugin list: its localized name plus one description
 * row for each available positive or negative effect. SetPlugin stores the setting and looks up
 * the live plugin through Main.Battle.SystemPluginLogic. AddEffect then rebuilds m_List_Effects
 * from pooled UI_C_Plugin_Item_Des rows. GetEffectDuration turns an effect's Actived and Active
 * flags, its duration type and the current wave number into a status line in Chinese or English.
 */
using FairyGUI;
using FairyGUI.Utils;
using Pelrero.Gameplay;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using Utility.GameSystem.LocalizationSystem;

namespace PelreroBattleUI
{
    public class UI_C_PlugIn_Item : GComponent
    {
        public Controller m_Type;
        public Controller m_State;
        public GGraph m_Img_BackGround;
        public UI_C_Img_BackGround_Line m_Img_BackGround_Line;
        public GTextField m_Text_Name;
        public GImage m_n41;
        public GList m_List_Effects;
        public Transition m_Selected;
        public Transition m_Show;
        public Transition m_OverToSelectedOver;
        public Transition m_SelectedOverToOver;
        public Transition m_ShowShort;
        public const string URL = "ui://rkteh6xhrzckb27g";

        private SystemPluginSetting m_setting;

        public static UI_C_PlugIn_Item CreateInstance()
        {
            return (UI_C_PlugIn_Item)UIPackage.CreateObject("PelreroBattleUI", "C_PlugIn_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_Type = GetControllerAt(0);
            m_State = GetControllerAt(1);
            m_Img_BackGround = (GGraph)GetChildAt(0);
            m_Img_BackGround_Line = (UI_C_Img_BackGround_Line)GetChildAt(1);
            m_Text_Name = (GTextField)GetChildAt(2);
            m_n41 = (GImage)GetChildAt(3);
            m_List_Effects = (GList)GetChildAt(4);
            m_Selected = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
            m_OverToSelectedOver = GetTransitionAt(2);
            m_SelectedOverToOver = GetTransitionAt(3);
            m_ShowShort = GetTransitionAt(4);
        }

        /// <summary>
        /// 设置插件
        /// </summary>
        /// <param name="setting"></param>
        public void SetPlugin(SystemPluginSetting setting)
        {
            m_setting = setting;

            // The lookup may return null. The null-conditional reads then leave both effects null,
            // so only the name is shown and the effect list stays empty.
            SystemPlugin plugin = Main.Battle.SystemPluginLogic.TryGetSystemPluginBySetting(m_setting);
            SystemPluginEffect positiveEffect = plugin?.PositiveEffect;
            SystemPluginEffect negativeEffect = plugin?.NegativeEffect;
            
            m_Text_Name.text = setting.GetLocalName();
            // Returning existing rows to the pool first keeps a reused item from piling up rows
            // across calls.
            m_List_Effects.RemoveChildrenToPool();
            AddEffect(positiveEffect);
            AddEffect(negativeEffect);
        }

        private void AddEffect(SystemPluginEffect effect)
        {
            // Missing effects, and effects whose setting is marked unavailable, add no row.
            if (effect == null)
            {
                return;
            }
            if (effect.Setting.IsAvailable == false)
            {
                return;
            }

            UI_C_Plugin_Item_Des item = (UI_C_Plugin_Item_Des) m_List_Effects.AddItemFromPool(UI_C_Plugin_Item_Des.URL);
            item.m_Text_Duration.text = GetEffectDuration(effect);
            item.m_Text_Description.text = effect.Setting.GetLocalDescription();
        }

        private string GetEffectDuration(SystemPluginEffect effect)
        {
            // Actived true with Active false means the effect has already run. Wave and StageEnd
            // effects report expired, and Consume effects report activated.
            if (effect.Actived && effect.Active == false)
            {
                switch (effect.Setting.DurationType)
                {
                    case SystemPluginEffectDurationTypes.Wave:
                    case SystemPluginEffectDurationTypes.StageEnd:
                    {
                        // Only a CurrentLanguage of exactly "Chinese" selects the Chinese text;
                        // every other language gets English.
                        if (LocalizationCenter.CurrentLanguage == "Chinese")
                            return "已失效";
                        return "Expired";
                    }
                    case SystemPluginEffectDurationTypes.Consume:
                    {
                        if (LocalizationCenter.CurrentLanguage == "Chinese")
                            return "已生效";
                        return "Activated";
                    }
                    default:
                        // A duration type other than the three handled here throws.
                        throw new ArgumentOutOfRangeException();
                }
            }

            if (effect.Actived == false && effect.Active == false)
            {
                // The effect has not been activated yet, so the wave count comes from the effect
                // itself, given the battle's current wave number.
                int wave = effect.WaveNumberToActive(Main.Battle.StageBattleLogic.WaveNumber);
                if (LocalizationCenter.CurrentLanguage == "Chinese")
                    return $"{wave}波后生效";
                return $"Activated After {wave} Waves";
            }

            if (effect.Active)
            {
                switch (effect.Setting.DurationType)
                {
                    case SystemPluginEffectDurationTypes.Wave:
                    {
                        // Remaining waves are the configured duration minus ActiveWaveNumber. With
                        // Duration 5 and ActiveWaveNumber 2, the line reads "Expired After 3
                        // Waves".
                        int wave = effect.Setting.Duration - effect.ActiveWaveNumber;
                        if(LocalizationCenter.CurrentLanguage == "Chinese")
                            return $"{wave}波后失效";
                        return $"Expired After {wave} Waves";
                    }
                    case SystemPluginEffectDurationTypes.Consume:
                    // Consume and StageEnd effects have no wave countdown while active, so they
                    // just report activated.
                    case SystemPluginEffectDurationTypes.StageEnd:
                    {
                        if (LocalizationCenter.CurrentLanguage == "Chinese")
                            return "生效";
                        return "Activated";
                    }
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            return "???";
        }
    }
}
