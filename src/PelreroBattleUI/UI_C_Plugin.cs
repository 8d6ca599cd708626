/*
 * Holds the list of plugin entries in the battle UI and fills it from plugin settings. The
 * component starts hidden after construction. SetPlugins and SetPluginsShow both return the
 * current items to the pool, then add one UI_C_PlugIn_Item per setting in the order given, binding
 * each through SetPlugin.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public class UI_C_Plugin : GComponent
    {
        public GList m_List_Plugin;
        public Transition m_Show; 
        public const string URL = "ui://rkteh6xhrzckb27e";

        public static UI_C_Plugin CreateInstance()
        {
            return (UI_C_Plugin)UIPackage.CreateObject("PelreroBattleUI", "C_Plugin");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            m_List_Plugin = (GList)GetChildAt(0);
            m_Show = GetTransitionAt(0);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // The component stays hidden until a caller makes it visible; filling the list does
            // not change visibility.
            visible = false;
        }

        public void SetPlugins(IReadOnlyList<SystemPluginSetting> settings)
        {
            m_List_Plugin.RemoveChildrenToPool();
            // A null settings list throws when enumerated, and an empty one leaves the component
            // with no items.
            foreach (SystemPluginSetting setting in settings)
            {
                UI_C_PlugIn_Item Item = (UI_C_PlugIn_Item)m_List_Plugin.AddItemFromPool(UI_C_PlugIn_Item.URL);
                
                Item.SetPlugin(setting);
            }
        }

        public void SetPluginsShow(IReadOnlyList<SystemPluginSetting> settings, int wave  )
        {
            m_List_Plugin.RemoveChildrenToPool();
            foreach (SystemPluginSetting setting in settings)
            {
                UI_C_PlugIn_Item Item = (UI_C_PlugIn_Item)m_List_Plugin.AddItemFromPool(UI_C_PlugIn_Item.URL);
                Item.SetPlugin(setting);
            }
        }
    }
}
