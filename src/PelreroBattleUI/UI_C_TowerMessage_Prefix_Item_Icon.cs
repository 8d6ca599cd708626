/*
 * Binds a small icon component made of a background graph and a loader. The prefix item sets the
 * loader's url to show a modifier icon.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_TowerMessage_Prefix_Item_Icon : GComponent
    {
        public GGraph m_PrefixMessage;
        public GLoader m_Loader_Icon;
        public const string URL = "ui://rkteh6xhfgp6b20b";

        public static UI_C_TowerMessage_Prefix_Item_Icon CreateInstance()
        {
            return (UI_C_TowerMessage_Prefix_Item_Icon)UIPackage.CreateObject("PelreroBattleUI", "C_TowerMessage_Prefix_Item_Icon");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Index order must match the package layout for these casts to hold.
            m_PrefixMessage = (GGraph)GetChildAt(0);
            m_Loader_Icon = (GLoader)GetChildAt(1);
        }
    }
}
