/*
 * Exposes a construct's edit-time ConstructSettingObject as read-only properties, and links it to
 * the other settings through upgrade and downgrade links, sub-constructs and items. OnInit
 * resolves and caches Stats, Effector, Items and SubConstructSettings. Until it runs, those
 * properties are null, and ToData, GetCoveredSize and OnCollectComponents read them. Text for
 * names and effects is fetched by the construct's Key from the "Construct" localization table.
 * GetUpgradeTarget and GetMaxAvailableUpgradeTarget walk the upgrade chain one link per level.
 * ToData turns the resolved tree into key-only serializable data.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using Utility;
using Utility.GameSystem.LocalizationSystem;
using Utility.GameSystem.LogicFramework;
using Utility.GameSystem.LogicFramework.Effector;
using Utility.SettingSystem;
using Pelrero.TurretSystem;

namespace Pelrero.ConstructSystem
{
    /*! @~japanese
     * @brief ConstructSettingObjectの読み取り専用ラッパー
     */
    public class ConstructSetting : LogicSetting<ConstructSettingObject>
    {
        /*! @~japanese
         * @brief このオブジェクトが持っている編集専用データを返す
         */
        public new ConstructSettingObject SettingObject => base.SettingObject;

        /*! @~japanese
         * @brief オブジェクトスクリプトからこの設定が属するグループパスを返す
         */
        public string EditorGroupPath => SettingObject.editorGroupPath;

        /*! @~japanese
         * @brief 構造物の種類に関する情報を返す
         */
        public ConstructTypes ConstructType => SettingObject.constructType;

        /*! @~japanese
         * @brief 削除の種類を返す
         */
        public RemoveTypes RemoveType => SettingObject.removeType;

        /*! @~japanese
         * @brief 設置する際に回転できるかを返す
         */
        public bool CanRotate => SettingObject.canRotate;

        /*! @~japanese
         * @brief グリッド上設置時に回転できるかを返す
         */
        public bool CanRotateOnGrid => SettingObject.canRotateOnGrid;

        public bool AllowPartialPlace => SettingObject.allowPartialPlace;

        /*! @~japanese
         * @brief 設置時アイテムの座標に依存するかを返す
         */
        public bool IsDynamicItems => SettingObject.isDynamicItems;

        /*! @~japanese
         * @brief 設置物のグループ番号を返す
         */
        public int GroupId => SettingObject.groupId;

        /*! @~japanese
         * @brief 設置物のアイコン画像を返す
         */
        public Texture2D Icon => SettingObject.icon;

        /*! @~japanese
         * @brief 設置物の大きなアイコン画像を返す
         */
        public Texture2D LargeIcon => SettingObject.largeIcon;

        /*! @~japanese
         * @brief グローバル領域を使用するかを返す
         */
        public bool IsGlobalAdjacency => SettingObject.isGlobalAdjacency;

        /*! @~japanese
         * @brief 複合構造物かを確認する
         */
        public bool IsComposed => 0 < SettingObject.subConstructSettingObjects.Count;

        /*! @~japanese
         * @brief プレイヤー建設物かを確認する
         */
        public bool IsCreatedByPlayer => SettingObject.isCreatedByPlayer;

        /*! @~japanese
         * @brief サブ構造体を一括で返す
         */
        public ReadOnlyCollection<SubConstructSetting> SubConstructSettings { get; private set; }


        /*! @~japanese
         * @brief 描きゴーなっているかを返す
         */
        public bool IsContinuousConstruct => SettingObject.isContinuousConstruct;

        /*! @~japanese
         * @brief 台車かを返す
         */
        public bool IsTelpher => SettingObject.isTelpher;

        /*! @~japanese
         * @brief 上に乗るアイテムの情報を返す
         */
        public ConstructItemSetting PlatformItemSetting => SettingObject.platformItemSettingObject?.GetSetting();

        /*! @~japanese
         * @brief 線を引くアイテムの最大の数を返す
         */
        public int RepeatNumber => SettingObject.repeatNumber;

        /*! @~japanese
         * @brief 線の繰り返すアイテムの情報を返す
         */
        public ConstructItemSetting RepeatItemSetting => SettingObject.repeatItemSettingObject?.GetSetting();

        /*! @~japanese
         * @brief 砲塔の情報を返す
         */
        public TurretSetting TurretSetting => this.SettingObject.turretSettingObject?.GetSetting();

        /*! @~japanese
         * @brief MapObject属性かを返す
         */
        public bool IsMapObject => SettingObject.isMapObject;

        /*! @~japanese
         * @brief 建築可能エリアに影響させるかを返す
         */
        public bool HaveConstructEffect => SettingObject.haveConstructEffect;

        /*! @~japanese
         * @brief Statsを返す
         */
        public LogicPropertyDataTableSetting Stats { get; private set; }

        /*! @~japanese
         * @brief Effectorを返す
         */
        public LogicEffectorSetting Effector { get; private set; }

        /*! @~japanese
         * @brief 上位建築物を返す
         */
        public ConstructSetting UpgradeTarget => SettingObject.upgradeTarget?.GetSetting();

        /*! @~japanese
         * @brief 下位建築物を返す
         */
        public ConstructSetting DowngradeTarget => SettingObject.downgradeTarget?.GetSetting();

        /*! @~japanese
         * @brief アップグレードコストを返す
         */
        public int UpgradeCost => SettingObject.upgradeCost;

        public bool AlwaysUpgrade => SettingObject.alwaysUpgrade;


        public bool CanSplit => SettingObject.canSplit;

        public int SplitNumber => SettingObject.splitNumber;

        /// <summary>
        /// Null when no shared item object is assigned, because of the null-conditional.
        /// </summary>
        public ConstructItemSetting SharedItem => SettingObject.sharedItem?.GetSetting();

        public ReadOnlyCollection<ConstructItemData> Items { get; private set; }

        /// <summary>
        /// GetTitle uses this to choose the turret's short name over the construct's own name.
        /// </summary>
        public bool IsTurret => ConstructType == ConstructTypes.Turret;

        /*! @~japanese
         * @brief Trueなら図鑑に登場する
         */
        public bool ShowInHandbook => SettingObject.showInHandbook;

        /// <summary>
        /// One grid piece of the construct. GetCoveredSize reads only coord; position and rotate
        /// are kept as stored.
        /// </summary>
        [Serializable]
        public class ConstructItemData
        {
            public ConstructItemSettingObject settingObject;
            public Vector3 position;
            public Vector3Int coord;
            public int rotate;
        }

        /// <summary>
        /// Caches resolved settings once, so the properties below return the same instances on
        /// every read.
        /// </summary>
        protected override void OnInit()
        {
            base.OnInit();
            Stats = SettingObject.stats.GetSetting(true);
            Effector = SettingObject.effector.GetSetting(true);

            Items = SettingObject.items.ToReadOnly();

            // Each sub object is resolved to its SubConstructSetting; ToData walks this list in
            // order.
            SubConstructSettings = SettingObject.subConstructSettingObjects.TakeSettings().ToReadOnly();
        }

        protected override void OnCollectComponents(OnCollectComponentContext context)
        {
            base.OnCollectComponents(context);

            // Registered under fixed names; both values come from OnInit, which must have run
            // first.
            context.Add(Stats, "Stats");
            context.Add(Effector, "Effector");
        }

        public string GetTitle()
        {
            // Turret types read TurretSetting, so they need turretSettingObject assigned.
            return IsTurret ? TurretSetting.GetLocalShortName() : GetLocalName();
        }

        /// <summary>
        /// Recurses one level per call: positive deltas follow UpgradeTarget, negative ones
        /// DowngradeTarget, and 0 returns this. For delta 2, it calls
        /// UpgradeTarget.GetUpgradeTarget(1), then that target's UpgradeTarget.GetUpgradeTarget(0).
        /// If any link on the way is missing, the result is null.
        /// </summary>
        public ConstructSetting GetUpgradeTarget(int levelDelta)
        {
            if (levelDelta == 0)
                return this;
            else if (0 < levelDelta)
                return UpgradeTarget?.GetUpgradeTarget(levelDelta - 1);
            else
                return DowngradeTarget?.GetUpgradeTarget(levelDelta + 1);
        }

        /// <summary>
        /// Clamped form of GetUpgradeTarget: it steps one level at a time toward the sign of
        /// levelDelta and stops at the last existing link, so it never returns null. For delta 3
        /// with only one upgrade, it returns that upgrade; for delta 0 the loop does not run and it
        /// returns this.
        /// </summary>
        public ConstructSetting GetMaxAvailableUpgradeTarget(int levelDelta)
        {
            var result = this;
            var sign = Math.Sign(levelDelta);
            for (int i = 0; i < Math.Abs(levelDelta); i++)
            {
                var next = result.GetUpgradeTarget(sign);
                if (next == null) break;
                result = next;
            }
            return result;
        }

        public bool IsExistUpgradeTarget(int levelDelta)
        {
            // True only if all levelDelta steps exist; a delta of 0 is always true.
            return GetUpgradeTarget(levelDelta) != null;
        }

        /// <summary>
        /// Bounding box of the item grid coordinates. Min and max start at zero, so the origin is
        /// always inside the box.
        /// </summary>
        public Vector3Int GetCoveredSize()
        {
            //コマの位置から囲うサイズを求める
            var min = Vector3Int.zero;
            var max = Vector3Int.zero;
            foreach (var item in Items)
            {
                min = Vector3Int.Min(min, item.coord);
                max = Vector3Int.Max(max, item.coord);
            }
            // Coords (0,0,0), (2,0,0) and (1,1,0) give max (2,1,0) and min (0,0,0), so the size is
            // (3,2,1). A single item at (2,0,0) still gives (3,1,1), and empty Items give (1,1,1).
            return max - min + Vector3Int.one;
        }

        /// <summary>
        /// Stores only keys. isCreatedByPlayer is not set here and keeps its default of false.
        /// </summary>
        public ConstructSettingData ToData()
        {
            var result = new ConstructSettingData();
            result.settingKey = Key;
            foreach (var subConstructSetting in SubConstructSettings)
                result.subConstructDatas.Add(subConstructSetting.ToData());

            return result;
        }

        public string GetLocalName()
        {
            return LocalizationCenter.GetText("Construct", Key, "Name");
        }

        /// <summary>
        /// Always adds exactly three entries, Effect0 to Effect2, even blank ones; the list comes
        /// from Buffers.SpawnList.
        /// </summary>
        public Buffers.List<string> GetLocalEffectList()
        {
            var result = Buffers.SpawnList<string>(null);
            result.Add(LocalizationCenter.GetText("Construct", Key, "Effect0"));
            result.Add(LocalizationCenter.GetText("Construct", Key, "Effect1"));
            result.Add(LocalizationCenter.GetText("Construct", Key, "Effect2"));
            return result;
        }

        public Buffers.List<string> GetLocalUpgradeEffectList()
        {
            var result = Buffers.SpawnList<string>(null);
            result.Add(LocalizationCenter.GetText("Construct", Key, "UpgradeEffect0"));
            result.Add(LocalizationCenter.GetText("Construct", Key, "UpgradeEffect1"));
            result.Add(LocalizationCenter.GetText("Construct", Key, "UpgradeEffect2"));
            return result;
        }

        /// <summary>
        /// Unlike GetLocalEffectList, this yields lazily and only the effects whose text is not
        /// blank, each paired with its description type.
        /// </summary>
        public IEnumerable<(DescriptionTypes, string)> GetLocalEffect()
        {
            if (TryGetLocalDescription("Effect0Type", "Effect0", out var em0))
                yield return em0;

            if (TryGetLocalDescription("Effect1Type", "Effect1", out var em1))
                yield return em1;

            if (TryGetLocalDescription("Effect2Type", "Effect2", out var em2))
                yield return em2;
        }

        public IEnumerable<(DescriptionTypes, string)> GetLocalUpgradeEffect()
        {
            if (TryGetLocalDescription("UpgradeEffect0Type", "UpgradeEffect0", out var em0))
                yield return em0;

            if (TryGetLocalDescription("UpgradeEffect1Type", "UpgradeEffect1", out var em1))
                yield return em1;

            if (TryGetLocalDescription("UpgradeEffect2Type", "UpgradeEffect2", out var em2))
                yield return em2;
        }

        /// <summary>
        /// Reads a type entry and a text entry. Blank text returns false. A type that Enum.TryParse
        /// rejects falls back to Interpretive: type "Foo" with text "Deals damage" yields
        /// (Interpretive, "Deals damage").
        /// </summary>
        private bool TryGetLocalDescription(string typeName, string featureName, out (DescriptionTypes, string) result)
        {
            var type = LocalizationCenter.GetText("Construct", Key, typeName);
            var feature = LocalizationCenter.GetText("Construct", Key, featureName);
            if (!StringEX.IsNullOrWhiteSpace(feature))
            {
                if (Enum.TryParse<DescriptionTypes>(type, out var descriptionType))
                {
                    result = (descriptionType, feature);
                }
                else
                {
                    result = (DescriptionTypes.Interpretive, feature);
                }
                return true;
            }
            // On failure the tuple is default: the enum's zero value and a null string.
            result = default;
            return false;
        }
    }
}
