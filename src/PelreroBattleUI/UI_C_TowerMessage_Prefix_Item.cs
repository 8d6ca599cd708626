/*
 * Shows one turret modifier as an icon and a short label, and on hover fills the battle view's
 * tooltip with the modifier's localized name and description.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_TowerMessage_Prefix_Item : GComponent
    {
        public GGraph m_PrefixMessage;
        public GTextField m_Text_Des;
        public UI_C_TowerMessage_Prefix_Item_Icon m_Loader_Icon;
        public const string URL = "ui://rkteh6xhm2nb12u";

        public static UI_C_TowerMessage_Prefix_Item CreateInstance()
        {
            return (UI_C_TowerMessage_Prefix_Item)UIPackage.CreateObject("PelreroBattleUI", "C_TowerMessage_Prefix_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_PrefixMessage = (GGraph)GetChildAt(0);
            m_Text_Des = (GTextField)GetChildAt(1);
            m_Loader_Icon = (UI_C_TowerMessage_Prefix_Item_Icon)GetChildAt(2);
        }
        /// <summary>
        /// mod must be non-null because its Setting is read at once. Calling this again replaces
        /// the icon, the text and the hover handler.
        /// </summary>
        public void SetMod(Pelrero.TurretSystem.TurretMod mod)
        {
            // The icon is set on the loader inside the custom icon child, not on this component.
            m_Loader_Icon.m_Loader_Icon.url = Pelrero.ResourceManager.Inst.GetTextureUrl(mod.Setting.Icon);
            // A null localized name shows as empty text instead of passing null to the text field.
            m_Text_Des.text = mod.Setting.GetLocalName() ?? "";
            // The handler is cleared first so a reused item only fills the tooltip with the
            // modifier it was given last.
            onRollOver.Clear();
            onRollOver.Add(() =>
            {
                UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Title("val", mod.Setting.GetLocalName());
                UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content("val", mod.Setting.GetLocalDescription());
            });
        }
    }
}
