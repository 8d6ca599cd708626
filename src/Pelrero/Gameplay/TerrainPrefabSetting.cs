/*
 * Describes a terrain prefab as a grid of heights, xMax by yMax and 3 by 3 by default, read
 * through GetHeight.
 */
using UnityEngine;
using Utility.Serializable;
using Utility.SettingSystem;
using Utility;

namespace Pelrero.Gameplay
{
    /// <summary>
    /// 地形预设件的设定数据。
    /// </summary>
    public class TerrainPrefabSettingObject : SettingScriptableObject<TerrainPrefabSetting>
    {
        public int xMax = 3;

        public int yMax = 3;

        public SerializableArray2D<int> heightMap = new SerializableArray2D<int>(3, 3);

    }

    /// <summary>
    /// 一个地形预设件的配置。
    /// </summary>
    public class TerrainPrefabSetting : Setting<TerrainPrefabSettingObject>
    {
        //======================================================================
        // 属性

        public int XMax => SettingObject.xMax;

        public int YMax => SettingObject.yMax;

        //======================================================================
        // 方法

        //  =============================
        //  << 方法 : 访问 >>

        /// <summary>
        /// 获取高度信息。
        /// </summary>
        public int GetHeight(int x, int y)
        {
            // Coordinates are clamped to the grid, so an outside read returns the nearest edge
            // value; on a 3 by 3 map, (5, -1) reads heightMap[2, 0]. XMax and YMax, not the array,
            // set the clamp range.
            x = NumberEX.Clamp(x, 0, XMax - 1);
            y = NumberEX.Clamp(y, 0, YMax - 1);

            return SettingObject.heightMap[x, y];
        }
    }
}
