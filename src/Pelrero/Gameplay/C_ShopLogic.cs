/*
 * Manages the battle's shop items. OnDespawn returns every item in shopItemDict to the battle's
 * pool, and Init fills the shop UI from the battle's ShopItemRefs group.
 */
using System.Collections.Generic;
using Utility.DataStructure.SmartCollection;
using Utility.GameSystem.LogicFramework;
using Utility.PoolSystem;

namespace Pelrero.Gameplay
{
    partial class Battle
    {
        public partial class C_ShopLogic : LogicGeneralObject<Battle>.BaseComponent
        {
            /// <summary>
            /// 集合，以便开始和结束出售时为每个商品做出响应
            /// </summary>
            public IEnumerable<ShopItem> ShopItems => shopItemDict.Values;

            /// <summary>
            /// Resolves the battle through Main rather than through the owning object.
            /// </summary>
            private Battle Battle => Main.Battle;

            protected override void OnDespawn(PoolEventContext context)
            {
                base.OnDespawn(context);

                // Each item is despawned through the battle before the dictionary is emptied.
                foreach (var shopItem in shopItemDict.Values)
                {
                    Battle.DespawnShopItem(shopItem);
                }

                shopItemDict.Clear();
            }

            public void Init()
            {
                // The UI is cleared first so that repeated Init calls do not duplicate entries.
                UICenter.View_Battle_Main.Shop_ClearShopItem();

                foreach (var shopItem in Battle.Refs.ShopItemRefs)
                {
                    UICenter.View_Battle_Main.Shop_AddShopItem(shopItem);
                }
            }
        }
    }
}
