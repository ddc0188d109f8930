/*
 * Keeps the program's folder and file locations in static fields. The static constructor fixes the
 * executable folder, a per-user folder under ApplicationData and the local data file path, and it
 * creates only that per-user folder. InitializePaths takes a base folder, builds the remaining
 * folders, creates them, and then derives the file paths inside them. The getters return the
 * stored strings unchanged. All of them except GetLocalDataFile return null until InitializePaths
 * has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace RALRATRO.Core
{
    public static class Paths
    {
        public static string PathApplication;
        public static string PathLocal;
        private static string basePath;
        private static string programDataPath;
        private static string backgroundsPath;
        private static string settingsFile;
        private static string imagesPath;
        private static string flagsPath;
        private static string templatesPath;
        private static string logFile;
        private static string errorLogFile;
        private static string themePath;
        private static string sessionFile;

        static Paths()
        {
            PathApplication = Path.GetDirectoryName(Application.ExecutablePath);
            // Company and program become two nested folder levels under the user's ApplicationData
            // folder.
            PathLocal = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Info.GetCompany() + Path.DirectorySeparatorChar + Info.Program);
            themePath = Path.Combine(PathLocal, StringResources.GetString(-853254610));
            // Only the folder is created; themePath is a file path and is left alone.
            EnsureDirectory(PathLocal);
        }

        internal static void InitializePaths(string path)
        {
            basePath = path;
            List<string> paths = new List<string>();
            // This folder is built under the executable's folder, not under the base path passed
            // in.
            paths.Add(programDataPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), StringResources.GetString(-853254636)));
            paths.Add(imagesPath = Path.Combine(basePath, StringResources.GetString(-853254647)));
            // backgroundsPath and flagsPath are nested inside imagesPath.
            // Directory.CreateDirectory also creates missing parents, so the order of this list
            // does not matter.
            paths.Add(backgroundsPath = Path.Combine(imagesPath, StringResources.GetString(-853254654)));
            paths.Add(flagsPath = Path.Combine(imagesPath, StringResources.GetString(-853254157)));
            paths.Add(templatesPath = Path.Combine(basePath, StringResources.GetString(-853254169)));
            CreateDirectories(paths);
            // File paths are only combined here; no file is created.
            settingsFile = Path.Combine(backgroundsPath, StringResources.GetString(-853254185));
            logFile = Path.Combine(templatesPath, StringResources.GetString(-853254208));
            errorLogFile = Path.Combine(templatesPath, StringResources.GetString(-853254227));
            sessionFile = Path.Combine(backgroundsPath, StringResources.GetString(-853254247));
        }

        private static void CreateDirectories(IList<string> paths)
        {
            foreach (string str in paths)
            {
                EnsureDirectory(str);
            }
        }

        private static void EnsureDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                try
                {
                    // Any failure is swallowed, so the folder may be missing afterwards. Later
                    // reads or writes there would then fail at their own call site.
                    Directory.CreateDirectory(path);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns imagesPath, the folder directly under the base path.
        /// </summary>
        internal static string GetDataDirectory()
        {
            return imagesPath;
        }

        internal static string GetProgramDirectory()
        {
            return programDataPath;
        }
        
        /// <summary>
        /// Returns flagsPath, which sits inside imagesPath.
        /// </summary>
        internal static string GetCacheDirectory()
        {
            return flagsPath;
        }

        internal static string GetSettingsDirectory()
        {
            return backgroundsPath;
        }

        internal static string GetSettingsFile()
        {
            return settingsFile;
        }

        internal static string GetLogsDirectory()
        {
            return templatesPath;
        }

        internal static string GetLogFile()
        {
            return logFile;
        }

        internal static string GetErrorLogFile()
        {
            return errorLogFile;
        }

        internal static string GetLocalDataFile()
        {
            return themePath;
        }
        
        internal static string GetSessionFile()
        {
            return sessionFile;
        }
    }
}
