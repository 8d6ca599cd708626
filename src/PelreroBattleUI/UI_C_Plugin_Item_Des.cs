/*
 * Binds the description row used under a plugin entry: a divider graphic plus description and
 * duration text fields, assigned by child index in ConstructFromXML. UI_C_PlugIn_Item fills the
 * two text fields from an effect each time it takes a row from the pool.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Plugin_Item_Des : GComponent
    {
        public GGraph m_Img_Line;
        public GTextField m_Text_Description;
        public GTextField m_Text_Duration;
        public const string URL = "ui://rkteh6xhx9nkb2m7";

        public static UI_C_Plugin_Item_Des CreateInstance()
        {
            return (UI_C_Plugin_Item_Des)UIPackage.CreateObject("PelreroBattleUI", "C_Plugin_Item_Des");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_Img_Line = (GGraph)GetChildAt(0);
            m_Text_Description = (GTextField)GetChildAt(1);
            m_Text_Duration = (GTextField)GetChildAt(2);
        }
    }
}
