/*
 * Holds the tile atlases for construct items whose look depends on their neighbours. The
 * serialized object keeps an optional under-ground prefab and one square adjacency atlas per
 * height, and the runtime setting exposes both read-only once initialised.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using Utility;
using Utility.GameSystem.TilingSystem;
using Utility.SettingSystem;

namespace Pelrero.ConstructSystem
{
    public class ConstructAdjacencyAtlasSettingObject : SettingScriptableObject<ConstructAdjacencyAtlasSetting>
    {
        public GameObject underGround;
        public List<SquareAdjacencyTilingAtlasSettingObject<GameObject>> atlasList = new();
    }
    
    public class ConstructAdjacencyAtlasSetting : Setting<ConstructAdjacencyAtlasSettingObject>
    {
        public GameObject UnderGround => SettingObject.underGround;
        public ReadOnlyCollection<SquareAdjacencyTilingAtlasSetting<GameObject>> AtlasList { get; private set; }

        protected override void OnInit()
        {
            base.OnInit();
            // Each atlas object is converted into its runtime setting once, at init. ConstructItem
            // indexes this list by height, so entry order in the inspector decides which atlas
            // each z level uses.
            AtlasList = SettingObject.atlasList
                .TakeSettings(false, false).ToReadOnly();
        }
    }
}
