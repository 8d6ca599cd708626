using System;
using UnityEngine;
using Utility;
using Utility.SettingSystem;

namespace Pelrero.ConstructSystem
{
    /*! @~japanese
     * @brief 構造物の情報を表す編集専用オブジェクト
     */
    [Serializable]
    public class SubConstructSettingObject : SettingObject<SubConstructSetting>
    {
        /*! @~japanese
         * @brief 構品物の座標
         */
        public Vector3Int itemCoord;
        /*! @~japanese
         * @brief 構成物の回転値
         */
        public int itemRotate;
        /*! @~japanese
         * @brief settingObjectの設定できるデータ
         */
        public ConstructSettingObject settingObject;
    }

    /*! @~japanese
     * @brief SubConstructSettingObjectの読み取り専用データラッパー
     */
    public class SubConstructSetting : Setting<SubConstructSettingObject>
    {
        /*! @~japanese
         * @brief このオブジェクトが持っている編集専用データを返す
         */
        public new SubConstructSettingObject SettingObject => base.SettingObject;

        /*! @~japanese
         * @brief サブ構造物の構品物座標を返す
         * @details 大きい構造物の特定の構品物を指す座標
         */
        public Vector3Int ItemCoord => SettingObject.itemCoord;

        /*! @~japanese
         * @brief サブ構造物の構品物角を返す
         * @details 大きい構造物の特定の構品物を指す角度
         */
        public Rotation4 ItemRotate => new Rotation4(SettingObject.itemRotate);

        /*! @~japanese
         * @brief 設置する構造物の情報を返す
         */
        public ConstructSetting Setting => SettingObject.settingObject.GetSetting();

        /// <summary>
        /// Requires settingObject to be assigned, because Setting dereferences it to read the key.
        /// </summary>
        public SubConstructSettingData ToData()
        {
            // The construct is stored by its setting key rather than by object reference, and the
            // int rotation is carried as a Rotation4 built from it.
            return new SubConstructSettingData
            {
                itemCoord = ItemCoord,
                itemRotate = ItemRotate,
                constructSettingKey = Setting.Key,
            };
        }
    }
}
