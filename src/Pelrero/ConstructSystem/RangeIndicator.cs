/*
 * Collects range items registered by other objects. Each frame it has them draw their ranges on
 * the battle camera, and it turns the attack-range display off when none are registered.
 */
using System.Collections.Generic;
using Utility;
using Utility.GeneralObject;

namespace Pelrero.ConstructSystem
{
    public class RangeIndicator : GeneralObject.BaseComponent
    {
        [Reset]
        private List<IRangeItem> m_items = new();

        public void RegisterRangeItem(IRangeItem item)
        {
            if (item is not null)
            {
                m_items.Add(item);
            }
        }

        /// <summary>
        /// Removing an item that was never registered leaves the list unchanged.
        /// </summary>
        public void UnregisterRangeItem(IRangeItem item)
        {
            m_items.Remove(item);
        }

        public void Update()
        {
            var gameCamera = Main.Battle?.gameCamera;
            if (gameCamera == null) return;

            if (m_items.Count > 0)
            {
                // The previous frame's ranges are cleared first, so only the items registered now
                // are shown.
                gameCamera.ClearRange();
                foreach (var range in m_items)
                {
                    range.OnCollectRange(gameCamera);
                }
                gameCamera.showAttackRange = true;
            }
            else
            {
                gameCamera.showAttackRange = false;
            }
        }
    }
}
