/*
 * Caches Unity layer indices and masks looked up by name; Init must run before any property is
 * read, otherwise each one reads 0.
 */
namespace Pelrero
{
    using UnityEngine;

    public static class LayerUtility
    {
        public static int LayerIndicator { get; private set; }

        public static int LayerBuilding { get; private set; }

        public static int LayerMaskIndicator { get; private set; }

        public static int LayerMaskBuilding { get; private set; }

        public static int LayerMaskFloor { get; private set; }

        public static void Init()
        {
            // NameToLayer gives an index to compare with GameObject.layer (-1 for an unknown
            // name), while GetMask gives a bit mask for physics queries.
            LayerIndicator = LayerMask.NameToLayer("Indicator");
            LayerBuilding = LayerMask.NameToLayer("Building");
            LayerMaskIndicator = LayerMask.GetMask("Indicator");
            LayerMaskBuilding = LayerMask.GetMask("Building");
            LayerMaskFloor = LayerMask.GetMask("Floor");
        }
    }
}
