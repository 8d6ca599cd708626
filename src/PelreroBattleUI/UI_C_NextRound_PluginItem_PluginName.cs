/*
 * Labels a plugin by name: ConstructFromXML binds the background and text field by child index,
 * and SetName writes the given string straight into the text field with no formatting or
 * localization of its own.
 */
using FairyGUI;


namespace PelreroBattleUI
{
    public class UI_C_NextRound_PluginItem_PluginName : GComponent
    {
        public GGraph m_Img_BackGround;
        public GTextField m_Text_PlugIn_Name;

        public const string URL = "ui://rkteh6xhaverl";

        public static UI_C_NextRound_PluginItem_PluginName CreateInstance()
        {
            return (UI_C_NextRound_PluginItem_PluginName)UIPackage.CreateObject("PelreroBattleUI", "C_NextRound_PluginItem_PluginName");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_Img_BackGround = (GGraph)base.GetChildAt(0);
            m_Text_PlugIn_Name = (GTextField)base.GetChildAt(1);
        }
        public void SetName(string name)
        {
            m_Text_PlugIn_Name.text = name;
        }
    }
}
