/*
 * Binds the level effect row button and lets SetSetting fill it from a SystemPluginSetting.
 * ConstructFromXML wires the text fields, graphs, nested icon component and hover transitions by
 * index. SetSetting stores the setting and passes its local name and the local descriptions of its
 * positive and negative effect settings through the three Set methods. The fragment panel's
 * UpdateUILevelList instead fills rows by writing m_Text_Name, the icon loader and both
 * description fields directly.
 */
using FairyGUI;

using Pelrero;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;
    

    public class UI_C_FragmentItem_Level : GButton
    {
        public Controller m_button;
        public GGraph m_Img_BackGround;
        public GGraph m_n85;
        public GTextField m_Text_Name;
        public GGraph m_n87;
        public GTextField m_Text_Description_Pos;
        public GTextField m_n69;
        public GGraph m_n91;
        public GTextField m_Text_Description_Neg;
        public GTextField m_n93;
        public UI_C_FragmentItem_LevelEffect_Icon m_n94;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhago41x";

        public static UI_C_FragmentItem_Level CreateInstance()
        {
            return (UI_C_FragmentItem_Level)UIPackage.CreateObject("PelreroBattleUI", "C_FragmentItem_Level");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_Img_BackGround = (GGraph)GetChildAt(0);
            m_n85 = (GGraph)GetChildAt(1);
            m_Text_Name = (GTextField)GetChildAt(2);
            m_n87 = (GGraph)GetChildAt(3);
            m_Text_Description_Pos = (GTextField)GetChildAt(4);
            m_n69 = (GTextField)GetChildAt(5);
            m_n91 = (GGraph)GetChildAt(6);
            m_Text_Description_Neg = (GTextField)GetChildAt(7);
            m_n93 = (GTextField)GetChildAt(8);
            // Nested icon component; its own m_n94 loader receives the level effect icon URL in
            // UpdateUILevelList.
            m_n94 = (UI_C_FragmentItem_LevelEffect_Icon)GetChildAt(9);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
        }


        SystemPluginSetting m_setting;
        /// <summary>
        /// Requires setting, PositiveEffectSetting and NegativeEffectSetting to be non-null, since
        /// each is dereferenced.
        /// </summary>
        public void SetSetting(SystemPluginSetting setting)
        {
            m_setting = setting;
            SetName(setting.GetLocalName());
            SetPositiveDescription(setting.PositiveEffectSetting.GetLocalDescription());
            SetNegativeDescription(setting.NegativeEffectSetting.GetLocalDescription());
        }
        public void SetName(string name)
        {
            this.m_Text_Name.text = name;
        }
        public void SetPositiveDescription(string description)
        {
        }
        public void SetNegativeDescription(string description)
        {
        }
    }
}
