/*
 * Binds a background graph and a description text field from the package component by child index,
 * so the child order in the layout must stay as listed here.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using UnityEngine;

    public class UI_C_EquipMessage_BaseMessage : GComponent
    {
        public GGraph m_n6;
        public GTextField m_Text_Description;
        public const string URL = "ui://rkteh6xhs425zx";

        public static UI_C_EquipMessage_BaseMessage CreateInstance()
        {
            return (UI_C_EquipMessage_BaseMessage)UIPackage.CreateObject("PelreroBattleUI", "C_EquipMessage_BaseMessage");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_n6 = (GGraph)GetChildAt(0);
            m_Text_Description = (GTextField)GetChildAt(1);
        }
    }
}
