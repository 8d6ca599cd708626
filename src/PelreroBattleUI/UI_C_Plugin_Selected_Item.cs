/*
 * Shows one selectable plugin offer as a button: its name, plus one effect block per available
 * positive or negative effect setting. Each block can carry a start-wave row and a duration row.
 * SetPlugin stores the setting, replays m_Init, rebuilds the effect list and then sets m_State
 * from whether m_Btn_Select is selected. GetSetting hands the stored setting back to callers, and
 * when the item leaves the stage the select button is reset to unselected.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using Utility.GameSystem.LocalizationSystem;
using Pelrero.Gameplay;

using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Plugin_Selected_Item : GButton
    {
        public Controller m_State;
        public Controller m_button;
        public GGraph m_Img_BackGround;
        public GGraph m_n44;
        public GTextField m_Text_Name;
        public GList m_n43;
        public UI_C_Plugin_Selected_Item_Text_State m_C_Text_State;
        public UI_Btn_Plugin_Select m_Btn_Select;
        public UI_C_Img_BackGround_Line m_Img_BackGround_Line;
        public Transition m_OverToSelectedOver;
        public Transition m_SelectedOverToOver;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_Selected;
        public Transition m_Init;
        public Transition m_Cancel;
        public const string URL = "ui://rkteh6xhint0b2lb";

        private SystemPluginSetting m_setting;

        public static UI_C_Plugin_Selected_Item CreateInstance()
        {
            return (UI_C_Plugin_Selected_Item)UIPackage.CreateObject("PelreroBattleUI", "C_Plugin_Selected_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_State = GetControllerAt(0);
            m_button = GetControllerAt(1);
            m_Img_BackGround = (GGraph)GetChildAt(0);
            m_n44 = (GGraph)GetChildAt(1);
            m_Text_Name = (GTextField)GetChildAt(2);
            m_n43 = (GList)GetChildAt(3);
            m_C_Text_State = (UI_C_Plugin_Selected_Item_Text_State)GetChildAt(4);
            m_Btn_Select = (UI_Btn_Plugin_Select) GetChildAt(5);
            m_Img_BackGround_Line = (UI_C_Img_BackGround_Line)GetChildAt(6);
            m_OverToSelectedOver = GetTransitionAt(0);
            m_SelectedOverToOver = GetTransitionAt(1);
            m_UpToOver = GetTransitionAt(2);
            m_OverToUp = GetTransitionAt(3);
            m_Selected = GetTransitionAt(4);
            m_Init = GetTransitionAt(5);
            m_Cancel = GetTransitionAt(6);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            // The handler is registered once per construction, so the reset runs every time the
            // item is removed from the stage, including when a list returns it to the pool while
            // shown.
            m_Btn_Select.onRemovedFromStage.Add(() =>
            {
                m_Btn_Select.selected = false;
                // Playing and then stopping with FairyGUI's default Stop jumps the release
                // transition to its end state, so the button looks released at once instead of
                // animating.
                m_Btn_Select.m_DownToUp.Play();
                m_Btn_Select.m_DownToUp.Stop();
            });
        }

        /// <summary>
        /// 设置插件
        /// </summary>
        /// <param name="setting"></param>
        public void SetPlugin(SystemPluginSetting setting)
        {
            m_setting = setting;
            
            // The initial transition is replayed on every bind, not only the first.
            m_Init.Play();
            
            // Old effect blocks go back to the pool before the new ones are added.
            m_n43.RemoveChildrenToPool();
            SetName();
            SetEffect(m_setting.PositiveEffectSetting);
            SetEffect(m_setting.NegativeEffectSetting);
            
            // This runs after both SetEffect calls, which also write m_State, so the select
            // button's state decides the final page.
            if (m_Btn_Select.selected)
            {
                m_State.SetSelectedIndex(1);
            }
            else
            {
                m_State.SetSelectedIndex(0);
            }
        }

        private void SetName()
        {
            m_Text_Name.text = m_setting.GetLocalName();
        }

        private void SetEffect(SystemPluginEffectSetting setting)
        {
            // Effect settings marked unavailable get no block at all.
            if (setting.IsAvailable == false)
            {
                return;
            }
            
            UI_C_Plugin_Selected_Item_Effect item = (UI_C_Plugin_Selected_Item_Effect) m_n43.AddItemFromPool(UI_C_Plugin_Selected_Item_Effect.URL);
            item.m_Text_PosDescription.text = setting.GetLocalDescription();
            // The description text must be set before its variable is filled, because SetVar works
            // on the text just assigned.
            Mod50_SetVar(item.m_Text_PosDescription);
            
            item.m_List_Time.RemoveChildrenToPool();
            // A block gets a start-wave row when ActiveWaveNumberRelative is nonzero, and a
            // duration row when the duration type is Wave. A Wave effect that starts two waves
            // later therefore shows both rows, with the start row first.
            if (setting.DurationType == SystemPluginEffectDurationTypes.Wave || setting.ActiveWaveNumberRelative != 0)
            {
                m_State.SetSelectedIndex(0);
                if (setting.ActiveWaveNumberRelative != 0)
                {
                    UI_C_Plugin_Selected_Item_Effect_Time itemI = (UI_C_Plugin_Selected_Item_Effect_Time)item.m_List_Time.AddItemFromPool(UI_C_Plugin_Selected_Item_Effect_Time.URL);
                    itemI.m_State.SetSelectedIndex(0);
                    itemI.m_Text_Plugln_end.text = setting.GetLocalStartWave();
                }
                if (setting.DurationType == SystemPluginEffectDurationTypes.Wave)
                {
                    UI_C_Plugin_Selected_Item_Effect_Time itemI = (UI_C_Plugin_Selected_Item_Effect_Time)item.m_List_Time.AddItemFromPool(UI_C_Plugin_Selected_Item_Effect_Time.URL);
                    itemI.m_State.SetSelectedIndex(1);
                    itemI.m_Text_Plugln_end.text = setting.GetLocalDuration();
                }
            }
            else
            {
                m_State.SetSelectedIndex(1);
            }

            // With no timing rows, the effect block switches to page 1 of its own State
            // controller; otherwise it uses page 0.
            if (item.m_List_Time.numItems == 0)
            {
                item.m_State.SetSelectedIndex(1);
            }
            else
            {
                item.m_State.SetSelectedIndex(0);
            }
        }

        public SystemPluginSetting GetSetting()
        {
            return m_setting;
        }

        private void Mod50_SetVar(GTextField text)
        {
            int num = Main.Battle.SystemPluginLogic.OwnPluginNumber;
            // The "0" format writes the owned plugin count as a whole number. With 3 plugins, the
            // variable is the localized SelectMod_50 text followed by "3".
            string mod50SetVar = LocalizationCenter.GetText("Misc", "SelectMod_50", "Name") + num.ToString("0");
            // FlushVars applies the substitution to the displayed text.
            text.SetVar("val", mod50SetVar).FlushVars();
        }
    }
}
