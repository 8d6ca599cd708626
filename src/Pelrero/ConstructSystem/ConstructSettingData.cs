/*
 * Key-only serializable records of a construct and its sub-constructs, filled by the ToData
 * methods of ConstructSetting and SubConstructSetting. IsValid reports whether every key compares
 * unequal to string.Empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Utility;

namespace Pelrero.ConstructSystem
{
    /*! @~japanese
     * @brief 設定構造物オブジェクトのシリライズ可能なキー情報
     */
    [Serializable]
    public class ConstructSettingData
    {
        public string settingKey;
        /// <summary>
        /// The list reference cannot be replaced; ToData adds entries into it.
        /// </summary>
        public readonly List<SubConstructSettingData> subConstructDatas = new List<SubConstructSettingData>();
        public bool isCreatedByPlayer;

        /// <summary>
        /// Every sub entry is checked even after one fails; the result is true only if all checks
        /// pass.
        /// </summary>
        public bool IsValid()
        {
            var result = true;
            result &= settingKey != string.Empty;

            foreach (var sb in subConstructDatas)
                result &= sb.IsValid();
            return result;
        }
    }

    /*! @~japanese
     * @brief 設定構造物オブジェクトのシリライズ可能なキー情報
     */
    [Serializable]
    public class SubConstructSettingData
    {
        public Vector3Int itemCoord;
        public Rotation4 itemRotate;
        public string constructSettingKey;

        public bool IsValid()
        {
            return constructSettingKey != string.Empty;
        }
    }
}
