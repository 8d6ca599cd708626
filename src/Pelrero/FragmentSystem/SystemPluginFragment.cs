/*
 * Builds a pooled plugin fragment carrying another fragment's expiry, lifetime and items, and
 * takes its id only when asked.
 */
using System.Collections.Generic;
using Utility.PoolSystem;
using Pelrero.Gameplay;

namespace Pelrero.FragmentSystem
{
    public class SystemPluginFragment : Fragment<SystemPluginSetting>
    {
        public static SystemPluginFragment Spawn(SystemPluginFragment src, bool copyId = false)
        {
            var instance = SimplePools.Spawn<SystemPluginFragment>(null);

            if (copyId)
            {
                instance.id = src.id;
            }

            instance.expireBattleNumber = src.expireBattleNumber;
            instance.lifeTime = src.lifeTime;
            // Items are appended, so the copy matches src only if the pooled instance's list
            // starts empty.
            instance.items.AddRange(src.items);
            return instance;
        }
    }
}
