/*
 * Declares the entity references a Battle holds when it is created: single references to its
 * achievement collection and task procedure, and groups of game upgrades, turrets and shop items.
 * Each one is registered by key in OnCreate after the base creation runs.
 */
using Utility.DataStructure.SmartCollection;
using Utility.GameSystem.LogicFramework;
using Utility.GeneralObject;
using Pelrero.AchievementSystem;
using Pelrero.ConstructSystem;
using Pelrero.GameTaskSystem;
using Pelrero.TurretSystem;

namespace Pelrero.Gameplay
{
    partial class Battle
    {
        public class C_Refs : C_BaseEntityRefs
        {
            public EntityRef<AchievementCollection> AchievementCollection { get; private set; }
            public EntityRef<GameTaskProcedure> GameTaskProcedure { get; private set; }
            public GroupRef<GameUpgrade> GameUpgrades { get; private set; }
            public GroupRef<Turret> TurretRefs { get; private set; }
            public GroupRef<ShopItem> ShopItemRefs { get; private set; }

            protected override void OnCreate(Utility.GeneralObject.GeneralObject obj)
            {
                base.OnCreate(obj);

                AchievementCollection =
                    AddNewRef<AchievementCollection>(nameof(AchievementCollection));
                GameTaskProcedure = AddNewRef<GameTaskProcedure>(nameof(GameTaskProcedure));
                GameUpgrades = AddNewGroupRef<GameUpgrade>(nameof(GameUpgrades));
                // These two groups are registered under the keys "Turret" and "ShopItems" rather
                // than their property names.
                TurretRefs = AddNewGroupRef<Turret>("Turret");
                ShopItemRefs = AddNewGroupRef<ShopItem>("ShopItems");
            }
        }
    }
}
