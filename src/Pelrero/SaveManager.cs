/*
 * Static front end over two stores: PipelineSaveUtility holds game, fragment lottery and battle
 * data, and GeneralSaveUtility holds the system config. Init must choose the beta or regular save
 * file sets before the other calls. CheckSaveState compares the stored save version with two
 * thresholds and then validates the stored objects. The other methods save, load or delete single
 * entries by file names from Constant's tables, write contexts out, and copy the data folder into
 * rotating backups.
 */
using System;
using System.IO;
using Utility;
using Utility.GameSystem.SaveSystem;
using Pelrero.Gameplay;
using Application = UnityEngine.Application;
using DateTime = System.DateTime;
using Debug = UnityEngine.Debug;

namespace Pelrero
{
    public class SaveManager : BaseSaveManager
    {
        /// <summary>
        /// The version thresholds are built on each access; VersionCurrent comes from
        /// Application.version.
        /// </summary>
        public static VersionNumber VersionSafe => new("v1.0.0");
        public static VersionNumber VersionCurrent => new(Application.version);
        public static VersionNumber VersionBattleSafe => new("v1.0.10");

        protected override void InitSaveTree(SaveNode_Directory root)
        {
        }

        public static void Init()
        {
            if (Main.IsBeta)
            {
                PipelineSaveUtility.InitContext(Constant.BetaLogicMultipleSaveFilesInfo);
                GeneralSaveUtility.InitContext(Constant.BetaGeneralMultipleSaveFilesInfo);
            }
            else
            {
                PipelineSaveUtility.InitContext(Constant.LogicMultipleSaveFilesInfo);
                GeneralSaveUtility.InitContext(Constant.GeneralMultipleSaveFilesInfo);
            }
        }

        public static SaveStates CheckSaveState()
        {
            try
            {
                var info = Main.IsBeta
                        ? PipelineSaveUtility.GetSaveInfoWithVersion(Constant.BetaLogicMultipleSaveFilesInfo)
                        : PipelineSaveUtility.GetSaveInfoWithVersion(Constant.LogicMultipleSaveFilesInfo);
                // A missing info or version gives a default VersionNumber.
                var versionSave = GetSaveVersionNumber(info);

                // Get safe update version num.
                var versionSafe = VersionSafe;
                // When the save is older than VersionSafe and the app is at or past it, the info
                // is restamped with the running version and written back before GameObsolete is
                // returned, so a later check no longer takes this branch.
                if (versionSafe.AreValuesRecognized() && versionSave < versionSafe && versionSafe <= VersionCurrent)
                {
                    // Creates the info when none was stored.
                    info ??= new SaveInfoWithVersion { creationDate = DateTime.Now };
                    info.version = Application.version;
                    PipelineSaveUtility.SetSaveInfoWithVersion(info);
                    return SaveStates.GameObsolete;
                }

                // Get battle safe update version num.
                var versionBattleSafe = VersionBattleSafe;
                // Checked after the game threshold, so a save older than both reports
                // GameObsolete; e.g. save v1.0.5 with app v1.0.12 is past v1.0.0 but before
                // v1.0.10, which gives BattleObsolete. Unlike the branch above, this one does not
                // restamp the version.
                if (versionBattleSafe.AreValuesRecognized() && versionSave < versionBattleSafe &&
                    versionBattleSafe <= VersionCurrent)
                {
                    return SaveStates.BattleObsolete;
                }

                // Game data is validated before battle data.
                if (!CheckGame()) return SaveStates.GameError;

                if (!CheckBattle()) return SaveStates.BattleError;

                return SaveStates.Valid;
            }
            catch (Exception e)
            {
                // Any exception during the check is logged and reported as GameError.
                Debug.Log(e);
                return SaveStates.GameError;
            }
        }

        public static void DeleteSave()
        {
            PipelineSaveUtility.DeleteContexts();
            GeneralSaveUtility.DeleteContexts();
            Debug.Log("删除存档");
        }

        public static void SaveGame()
        {
            // In LogicSaveDataInfos, index 0 holds the game, 1 the fragment lottery and 2 the
            // battle.
            PipelineSaveUtility.SaveObject(Main.Game, Constant.LogicSaveDataInfos[0].fileName);
            PipelineSaveUtility.SaveObject(Main.FragmentLottery, Constant.LogicSaveDataInfos[1].fileName);
            Debug.Log("保存游戏");
        }

        public static void SaveToFile()
        {
            // Writes the contexts of both utilities; DeleteBattle calls this after removing the
            // battle entry.
            PipelineSaveUtility.SaveContexts();
            GeneralSaveUtility.SaveContexts();
            Debug.Log("保存至文件");
        }

        public static void BackupCurrentData()
        {
            var sourcePath = Path.Combine(PipelineSaveUtility.Manager.SaveRootDirectory,
                PipelineSaveUtility.Manager.Name_SaveDirectory);

            // Picks one of up to ten backup slots inside the save directory. A reused slot is
            // deleted first, because DirectoryCopy does not overwrite files.
            var destPath = GetTargetBackupDirectory(sourcePath, 10);

            if (Directory.Exists(destPath)) Directory.Delete(destPath, true);

            try
            {
                // Copies only the top-level files of the Data folder. A missing Data folder raises
                // DirectoryNotFoundException, which is logged as a warning and ends the backup.
                DirectoryCopy(Path.Combine(sourcePath, "Data"), destPath, false);
                Debug.Log("备份存档至: " + destPath);
            }
            catch (DirectoryNotFoundException)
            {
                Debug.LogWarning("未找到存档文件夹，取消备份存档");
            }
        }

        private static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            var dir = new DirectoryInfo(sourceDirName);

            if (!dir.Exists)
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: " + sourceDirName);

            // Subdirectories are listed before the destination is created, so a destination inside
            // the source is not copied into itself.
            var dirs = dir.GetDirectories();

            Directory.CreateDirectory(destDirName);

            var files = dir.GetFiles();
            foreach (var file in files)
            {
                var temppath = Path.Combine(destDirName, file.Name);
                // overwrite is false, so an existing file at the destination makes CopyTo throw
                // IOException.
                file.CopyTo(temppath, false);
            }
            
            if (copySubDirs)
            {
                foreach (var subdir in dirs)
                {
                    var temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }

        public static string GetTargetBackupDirectory(string dataPath, int backupNum)
        {
            var baseName = "Data.backup";
            // At least one slot is always considered.
            backupNum = Math.Max(1, backupNum);

            var last = DateTime.Now;
            string lastPath = null;
            for (var i = 1; i <= backupNum; i++)
            {
                var name = baseName + i;
                var path = Path.Combine(dataPath, name);
                // Returns the first missing Data.backupN; if all exist, the one with the oldest
                // last-write time is reused. For example, with backup1..10 present and backup4
                // oldest, backup4 is returned.
                if (!Directory.Exists(path)) return path;
                var dt = Directory.GetLastWriteTime(path);
                // The lastPath null check makes the first slot the starting candidate, whatever
                // the DateTime.Now seed.
                if (lastPath == null || dt < last)
                {
                    last = dt;
                    lastPath = path;
                }
            }

            return lastPath;
        }

        public static void SaveBattle()
        {
            // Battles played in Guide difficulty are not saved.
            if (Main.Game.Difficulty_CurrentSetting.Type == DifficultyTypes.Guide) return;

            PipelineSaveUtility.SaveObject(Main.Battle, Constant.LogicSaveDataInfos[2].fileName);
            Debug.Log("保存战斗");
        }

        public static bool LoadBattle()
        {
            // A failed load removes the battle entry from the pipeline context before returning
            // false; ContainsBattle does the same when the entry is absent.
            if (PipelineSaveUtility.LoadObject(Main.Battle, Constant.LogicSaveDataInfos[2].fileName)) return true;

            PipelineSaveUtility.DeleteContext(Constant.LogicSaveDataInfos[2].fileName);
            return false;
        }

        public static void DeleteBattle()
        {
            Debug.Log("删除战斗存档");
            PipelineSaveUtility.DeleteContext(Constant.LogicSaveDataInfos[2].fileName);
            SaveToFile();
        }

        public static bool ContainsBattle()
        {
            if (PipelineSaveUtility.ContainsObject(Constant.LogicSaveDataInfos[2].fileName)) return true;

            PipelineSaveUtility.DeleteContext(Constant.LogicSaveDataInfos[2].fileName);
            return false;
        }

        public static bool CheckBattle() => PipelineSaveUtility.CheckObject(Constant.LogicSaveDataInfos[2].fileName);

        /// <summary>
        /// Game data counts as valid only if both the game entry and the fragment lottery entry
        /// pass.
        /// </summary>
        public static bool CheckGame() =>
            PipelineSaveUtility.CheckObject(Constant.LogicSaveDataInfos[0].fileName)
         && PipelineSaveUtility.CheckObject(Constant.LogicSaveDataInfos[1].fileName);

        public static void SaveSystemConfig(SystemConfig config)
        {
            GeneralSaveUtility.SaveObject(Constant.GeneralSaveDataInfos[0].fileName, config, "systemSetting");
        }

        public static bool LoadSystemConfig(out SystemConfig config)
        {
            // Succeeds only when loading works and yields a non-null config; otherwise config is
            // set to null.
            if (GeneralSaveUtility.LoadObject(Constant.GeneralSaveDataInfos[0].fileName, "systemSetting", out config) &&
                config != null)
                return true;

            config = null;
            return false;
        }

        public static VersionNumber GetSaveVersionNumber(SaveInfoWithVersion info)
        {
            // A missing info or version yields default, and a failed parse returns whatever
            // TryParse leaves in ver.
            if (info == null || info.version == null) return default;

            VersionNumber.TryParse(info.version, out var ver);
            return ver;
        }
    }
}
