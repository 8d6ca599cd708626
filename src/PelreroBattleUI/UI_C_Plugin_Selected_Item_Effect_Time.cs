/*
 * Binds one timing row of a plugin effect block: a State controller and two text fields, assigned
 * by child index. UI_C_Plugin_Selected_Item either sets State to 0 and fills m_Text_Plugln_end
 * with the start wave, or sets State to 1 and fills it with the duration.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Plugin_Selected_Item_Effect_Time : GComponent
    {
        public Controller m_State;
        public GTextField m_n32;
        public GTextField m_Text_Plugln_end;
        public const string URL = "ui://rkteh6xhl02ab2m6";

        public static UI_C_Plugin_Selected_Item_Effect_Time CreateInstance()
        {
            return (UI_C_Plugin_Selected_Item_Effect_Time)UIPackage.CreateObject("PelreroBattleUI", "C_Plugin_Selected_Item_Effect_Time");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_State = GetControllerAt(0);
            m_n32 = (GTextField)GetChildAt(0);
            m_Text_Plugln_end = (GTextField)GetChildAt(1);
        }
    }
}
