/*
 * Holds custom platform fragments keyed by Guid and provides bulk operations on them. It can copy
 * every fragment's material settings into a collection the caller supplies. It can also remove all
 * fragments, or only the ones no longer valid. Removal first fills a pooled list from
 * Utility.Buffers and removes from that list, so Items is never changed while it is being
 * enumerated.
 */
using System;
using System.Collections.Generic;
using Utility.GameSystem.LogicFramework;
using Pelrero.ConstructSystem;
using Pelrero.FragmentSystem;
using static Utility.Buffers;

namespace Pelrero.Gameplay
{
    public class CustomPlatformFragmentInventory : Inventory<Guid, CustomPlatformFragment>
    {
        /// <summary>
        /// Appends without clearing result first. A setting held by several fragments is added once
        /// for each of them.
        /// </summary>
        public void CollectSetting(ICollection<CustomPlatformMaterialSetting> result)
        {
            foreach (var fragment in Items)
            {
                foreach (var setting in fragment.Items)
                {
                    result.Add(setting);
                }
            }
        }

        public void Clear()
        {
            // Snapshots Items so that Remove can change the inventory safely during the loop.
            using (var result = SpawnList(Items))
            {
                foreach (var item in result)
                {
                    Remove(item);
                }
            }
        }

        public void RemoveAllInvalidFragment()
        {
            // Uses two passes: the first gathers the invalid fragments, the second removes them.
            // This avoids changing Items while iterating it.
            using (var result = SpawnList<CustomPlatformFragment>())
            {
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
}
