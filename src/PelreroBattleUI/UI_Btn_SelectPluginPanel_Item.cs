/*
 * Holds one SystemPluginSetting: callers assign it through SetSetting and read it back through the
 * Setting property, which only this class can set.
 */
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public class UI_Btn_SelectPluginPanel_Item
    {
        public SystemPluginSetting Setting { get; private set; }

        public void SetSetting( SystemPluginSetting setting )
        {
            this.Setting = setting;
        }
    }
}
