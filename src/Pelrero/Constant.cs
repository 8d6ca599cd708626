/*
 * Shared constants: save-version tags, the save-file layouts for general and logic data in a
 * normal and a beta folder, audio volume keys with a percent-to-decibel converter, and the cursor
 * setting and state names that CursorControl passes to its base manager.
 */
namespace Pelrero
{
    using UnityEngine;
    using Utility.GameSystem.SaveSystem;

    public static class Constant
    {
        /// <summary>
        /// 测试版的后缀
        /// </summary>
        public const string BetaVersionKey = "b";

        /// <summary>
        /// 安全的存储版本
        /// </summary>
        public const string SafeVersion = "v1.0.0";

        /// <summary>
        /// 安全的战斗存储版本
        /// </summary>
        public const string BattleSafeVersion = "v1.0.10";

        /// <summary>
        /// 是否开启加密
        /// </summary>
        private static bool EnableEncrypt = true;

        /// <summary>
        /// 存储文件信息
        /// </summary>
        public static readonly SaveFileInfo[] GeneralSaveDataInfos =
        {
            new SaveFileInfo
            {
                // EnableEncrypt is declared above these arrays, and static fields initialise in
                // text order, so it is already true here; Setting is the only entry stored
                // unencrypted, and each passPhrase equals its file name.
                fileName = "Setting",
                enableEncrypt = false,
                passPhrase = "Setting",
            },

            new SaveFileInfo
            {
                fileName = "Map",
                enableEncrypt = EnableEncrypt,
                passPhrase = "Map",
            }
        };

        /// <summary>
        /// 逻辑数据存储文件信息
        /// </summary>
        public static readonly SaveFileInfo[] LogicSaveDataInfos =
        {
            new SaveFileInfo
            {
                // The two info arrays must stay above the MultipleSaveFilesInfo fields below,
                // which read them during the same in-order static initialisation; both the "Data"
                // and "DataBeta" objects share these same arrays.
                fileName = "Game",
                enableEncrypt = EnableEncrypt,
                passPhrase = "Game",
            },

            new SaveFileInfo
            {
                fileName = "Lottery",
                enableEncrypt = EnableEncrypt,
                passPhrase = "Lottery",
            },

            new SaveFileInfo
            {
                fileName = "Battle",
                enableEncrypt = EnableEncrypt,
                passPhrase = "Battle",
            },
        };

        /// <summary>
        /// 存储文件信息
        /// </summary>
        public static readonly MultipleSaveFilesInfo GeneralMultipleSaveFilesInfo = new MultipleSaveFilesInfo(
            "Data", GeneralSaveDataInfos);

        /// <summary>
        /// 逻辑数据存储文件信息
        /// </summary>
        public static readonly MultipleSaveFilesInfo LogicMultipleSaveFilesInfo = new MultipleSaveFilesInfo(
            "Data", LogicSaveDataInfos);

        /// <summary>
        /// 存储文件信息
        /// </summary>
        public static readonly MultipleSaveFilesInfo BetaGeneralMultipleSaveFilesInfo = new MultipleSaveFilesInfo(
            "DataBeta", GeneralSaveDataInfos);

        /// <summary>
        /// 逻辑数据存储文件信息
        /// </summary>
        public static readonly MultipleSaveFilesInfo BetaLogicMultipleSaveFilesInfo = new MultipleSaveFilesInfo(
            "DataBeta", LogicSaveDataInfos);

        /// <summary>
        /// Volume key names, plus a helper that turns a 0–100 percentage into decibels.
        /// </summary>
        public static class Audio
        {
            public const string VolumeMaster = "VolumeMaster";
            public const string VolumeEffect = "VolumeEffect";
            public const string VolumeTurret = "VolumeTurret";
            public const string VolumeMonster = "VolumeMonster";
            public const string VolumeMapObject = "VolumeMapObject";
            public const string VolumeBGM = "VolumeBGM";
            public const string VolumeVideo = "VolumeVideo";
            public const string VolumeUI = "VolumeUI";

            public static float Percentage2Volume(float percentage)
            {
                // Computes 20·log10(p/100): 100 gives 0 dB, 50 about -6.02 dB, 10 gives -20 dB;
                // exactly 0 is pinned to -80 because log10(0) is negative infinity.
                return percentage == 0 ? -80 : (Mathf.Log10(percentage / 100) * 20);
            }
        }

        /// <summary>
        /// The Setting* values go in the first argument of SetSetting and the State* values in the
        /// state argument of SetSetting and SetCurrentCursor.
        /// </summary>
        public static class Cursor
        {
            /// <summary>
            /// 默认
            /// </summary>
            public const string SettingDefault = "Default";

            /// <summary>
            /// 不允许
            /// </summary>
            public const string SettingDisable = "Disable";

            /// <summary>
            /// 允许
            /// </summary>
            public const string SettingEnable = "Enable";

            /// <summary>
            /// 操作前
            /// </summary>
            public const string StateUp = "Up";

            /// <summary>
            /// 操作后
            /// </summary>
            public const string StateDown = "Down";
        }
    }
}
