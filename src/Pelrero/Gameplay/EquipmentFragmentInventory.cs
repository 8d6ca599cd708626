/*
 * Stores equipment fragments keyed by Guid, exposes the equipment settings they carry, and ages
 * them. ConsumeFragmentLifeTime lowers every fragment's lifetime by one and then calls
 * RemoveAllInvalidFragment, so fragments that become invalid are dropped in the same call. Both
 * removal paths first copy the targets into a pooled list, so Items is never changed while it is
 * being enumerated.
 */
using System;
using System.Collections.Generic;
using Utility;
using Pelrero.EquipmentSystem;
using Pelrero.FragmentSystem;
using static Utility.Buffers;

namespace Pelrero.Gameplay
{
    public class EquipmentFragmentInventory : Inventory<Guid, EquipmentFragment>
    {
        /// <summary>
        /// Appends to targetCollection without clearing it first. Settings shared by several
        /// fragments appear more than once.
        /// </summary>
        public void AllEquipmentSetting(ICollection<EquipmentSetting> targetCollection)
        {
            foreach (var fragment in Items)
            {
                foreach (var setting in fragment.Items)
                {
                    targetCollection.Add(setting);
                }
            }
        }

        /// <summary>
        /// Sums the settings across all fragments. For example, fragments holding 2 and 3 settings
        /// give 5, and an empty inventory gives 0.
        /// </summary>
        public int EquipmentSettingCount()
        {
            var result = 0;
            foreach (var fragment in Items)
            {
                result += fragment.Items.Count;
            }
            return result;
        }


        /// <summary>
        /// Matches the setting count exactly. With length 2, a fragment of 3 settings is skipped.
        /// </summary>
        public void CollectFragmentByLength(int length, ICollection<EquipmentFragment> result)
        {
            foreach (var fragment in Items)
            {
                if (fragment.Items.Count == length)
                {
                    result.Add(fragment);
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

            // The purge runs after the decrement loop rather than inside it, because removing
            // inside the foreach would change Items during enumeration.
            RemoveAllInvalidFragment();
        }


        public void Clear()
        {
            // This using declaration returns the pooled snapshot when the method exits, after
            // every removal has finished.
            using var result = SpawnList(Items);

            foreach (var item in result)
            {
                Remove(item);
            }
        }

        public void RemoveAllInvalidFragment()
        {
            // Collects the invalid fragments first, then removes them in a second loop.
            using var result = SpawnList<EquipmentFragment>();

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
