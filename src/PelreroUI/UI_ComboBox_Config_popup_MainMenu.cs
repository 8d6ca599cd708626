/*
 * Main-menu variant of the config combo box popup that binds its background image and list by
 * index. Unlike UI_ComboBox_Config_popup, it adds no open or close sounds.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_ComboBox_Config_popup_MainMenu : GComponent
    {
        public GImage m_n0;
        public GList m_list;
        public const string URL = "ui://jsuuai76rc43b2n6";

        public static UI_ComboBox_Config_popup_MainMenu CreateInstance()
        {
            return (UI_ComboBox_Config_popup_MainMenu)UIPackage.CreateObject("PelreroUI", "ComboBox_Config_popup_MainMenu");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n0 = (GImage)GetChildAt(0);
            m_list = (GList)GetChildAt(1);
        }
    }
}
