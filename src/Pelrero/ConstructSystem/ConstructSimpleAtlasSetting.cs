/*
 * Pairs an edit-time object holding a square tiling atlas of GameObjects with a wrapper that
 * exposes the atlas's read-only setting.
 */
using UnityEngine;
using Utility;
using Utility.GameSystem.TilingSystem;
using Utility.SettingSystem;

namespace Pelrero.ConstructSystem
{
    /*! @~japanese
     * @brief 建築物の表示タイルを定義したオブジェクト
     * @details 編集時専用のセーブデータ
     */
	public class ConstructSimpleAtlasSettingObject : SettingScriptableObject<ConstructSimpleAtlasSetting>
    {
        //! 建築物の表示タイルを定義したオブジェクトアトラス
        public SquareSimpleTilingAtlasSettingObject<GameObject> atlas = new();
    }
    
	/// <summary>
	/// Atlas calls GetSetting on every read instead of caching the result in OnInit.
	/// </summary>
	public class ConstructSimpleAtlasSetting : Setting<ConstructSimpleAtlasSettingObject>
    {
        /*! @~japanese
         * @brief 建築物の表示タイルを読み取り専用ラッパーオブジェクトを返す
         */
        public SquareSimpleTilingAtlasSetting<GameObject> Atlas => base.SettingObject.atlas.GetSetting();
    }
}
