/*
 * Shows one system plugin effect: SetEffectSetting keeps the setting in m_setting and writes the
 * plugin's local name, the remaining duration and the local description into the bound text
 * fields. Fields are bound by child index in ConstructFromXML.
 */
using FairyGUI;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public class UI_C_NextRound_PluginItem_Plugin : GComponent
    {
        public GGraph m_n59;
        public GGraph m_n60;
        public GTextField m_Text_PlugIn_Name;
        public GTextField m_n62;
        public GTextField m_Text_Round;
        public GTextField m_Text_Desc;

        public const string URL = "ui://rkteh6xhaverm";

        public static UI_C_NextRound_PluginItem_Plugin CreateInstance()
        {
            return (UI_C_NextRound_PluginItem_Plugin)UIPackage.CreateObject("PelreroBattleUI", "C_NextRound_PluginItem_Plugin");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_n59 = (GGraph)base.GetChildAt(0);
            m_n60 = (GGraph)base.GetChildAt(1);
            m_Text_PlugIn_Name = (GTextField)base.GetChildAt(2);
            m_n62 = (GTextField)base.GetChildAt(3);
            m_Text_Round = (GTextField)base.GetChildAt(4);
            m_Text_Desc = (GTextField)base.GetChildAt(5);
        }

        SystemPluginEffectSetting m_setting;

        public void SetEffectSetting(SystemPluginEffectSetting setting)
        {
            m_setting = setting;
            SetName(setting.SystemPluginSetting.GetLocalName());
            SetDuration(setting.GetDuration());
            SetDescription(setting.GetLocalDescription());
        }

        void SetName(string name)
        {
            m_Text_PlugIn_Name.text = name;
        }

        /// <summary>
        /// The round text is a FairyGUI template: the "round" variable gets the number, for example
        /// 3 becomes "3", and FlushVars applies it to the displayed text.
        /// </summary>
        void SetDuration(int rest)
        {
            m_Text_Round.SetVar("round", $"{rest}").FlushVars();
        }

        void SetDescription(string description)
        {
            m_Text_Desc.text = description;
        }
    }
}
