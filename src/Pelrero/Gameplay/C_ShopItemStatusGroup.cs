/*
 * Creates status entries for shop items: every key, whatever its value, gets a pooled
 * ShopItemStatus whose setting is then set from that same key.
 */
using Utility.GameSystem.StatusSystem;
using Utility.PoolSystem;

namespace Pelrero.Gameplay
{
    /// <summary>
    /// 商店物品状态组件。
    /// </summary>
    public class C_ShopItemStatusGroup : C_BaseStatusGroup<ShopItemStatus>
    {
        /// <inheritdoc/>
        protected override BaseStatus SpawnStatus(string key)
        {
            var status = key switch
            {
                _ => SimplePools.Spawn<ShopItemStatus>(),
            };
            status.SettingLogic.SetSetting(key);
            return status;
        }
    }
}
