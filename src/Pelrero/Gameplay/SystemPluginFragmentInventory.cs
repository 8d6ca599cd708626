/*
 * Stores system plugin fragments keyed by Guid and manages them the same way the equipment
 * fragment inventory does. CollectSetting copies every fragment's plugin settings into the
 * caller's collection. ConsumeFragmentLifeTime lowers every lifetime by one, then purges the
 * fragments that became invalid. Clear and the purge first copy their targets into pooled lists,
 * so Items is never changed during enumeration.
 */
using System;
using System.Collections.Generic;
using Utility;
using Pelrero.FragmentSystem;
using static Utility.Buffers;

namespace Pelrero.Gameplay
{
    public class SystemPluginFragmentInventory : Inventory<Guid, SystemPluginFragment>
    {
        /// <summary>
        /// Appends without clearing result, so a setting shared by several fragments is added more
        /// than once.
        /// </summary>
        public void CollectSetting(ICollection<SystemPluginSetting> result)
        {
            foreach (var fragment in Items)
            {
                foreach (var setting in fragment.Items)
                {
                    result.Add(setting);
                }
            }
        }


        /// <summary>
        /// 碎片寿命减1
        /// </summary>
        public void ConsumeFragmentLifeTime()
        {
            foreach (var fragment in Items)
            {
                fragment.LifeTime_Add(-1);
            }

            // Runs after the decrement loop finishes, because removing inside that foreach would
            // change Items while it is being enumerated.
            RemoveAllInvalidFragment();
        }




        public void Clear()
        {
            // The snapshot lets Remove change the inventory during the loop, and it goes back to
            // the pool when the method exits.
            using var result = SpawnList(Items);

            foreach (var item in result)
            {
                Remove(item);
            }
        }

        public void RemoveAllInvalidFragment()
        {
            // Uses two passes, gathering the invalid fragments before removing any of them.
            using var result = SpawnList<SystemPluginFragment>();

            foreach (var fragment in Items)
            {
                if (!fragment.IsValid)
                {
                    result.Add(fragment);
                }
            }

            foreach (var item in result)
            {
                Remove(item);
            }
        }

    }
}
