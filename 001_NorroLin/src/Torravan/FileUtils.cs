/*
 * Manages the app's cache and persistent data folders. Init creates both roots if needed.
 * ClearCache empties the cache tree depth-first through DeleteContents, which leaves the root
 * folder itself in place and skips any entry that raises an IOException. The three paths are
 * read-only statics built from Unity's application paths, and each ends in a separator so file
 * names can be appended directly.
 */
namespace Torravan
{
    using System;
    using System.IO;
    using UnityEngine;

    public static class FileUtils
    {
        public static readonly string CacheDir = (Application.temporaryCachePath + "/GameCache/");
        public static readonly string DataDir = (Application.persistentDataPath + "/");
        /// <summary>
        /// Lies inside CacheDir, so the first DeleteContents call in ClearCache already empties and
        /// removes it. The second call then returns early unless removing it failed.
        /// </summary>
        public static readonly string AssetBundleFileRoot = (CacheDir + "asset/");

        public static void ClearCache()
        {
            DeleteContents(CacheDir);
            DeleteContents(AssetBundleFileRoot);
        }

        private static void DeleteContents(string directory)
        {
            // Converts to the platform separator because child paths are built by appending names
            // to this string, which must end in a separator.
            directory = directory.Replace('/', System.IO.Path.DirectorySeparatorChar);
            if (!System.IO.Directory.Exists(directory))
                return;
            string[] dArray = System.IO.Directory.GetDirectories(directory);
            int i = 0;
            while (i < dArray.Length)
            {
                string directory2 = directory + System.IO.Path.GetFileName(dArray[i]) + System.IO.Path.DirectorySeparatorChar;
                // A subdirectory is emptied before it is deleted, because Directory.Delete without
                // the recursive flag throws on a folder that still has contents.
                DeleteContents(directory2);
                // An IOException, such as one for a file in use, is ignored so clearing carries
                // on, and that folder or file simply stays. Other exception types are not caught
                // here.
                try
                {
                    System.IO.Directory.Delete(directory2);
                }
                catch (IOException exception)
                {

                }
                i++;
            }
            string[] fArray = System.IO.Directory.GetFiles(directory);
            for (int j = 0; j < fArray.Length; j++)
            {
                string fullName = directory + System.IO.Path.GetFileName(fArray[j]);
                try
                {
                    File.Delete(fullName);
                }
                catch (IOException exception2)
                {

                }
            }
        }

        public static string GetServerPrefix()
        {
            return string.Empty;
        }

        public static string GetServerName()
        {
            return string.Empty;
        }

        public static void Init()
        {
            if (!System.IO.Directory.Exists(CacheDir))
            {
                // CreateDirectory also creates any absent parent folders of the path.
                System.IO.Directory.CreateDirectory(CacheDir);
            }
            if (!System.IO.Directory.Exists(DataDir))
            {
                System.IO.Directory.CreateDirectory(DataDir);
            }
        }

        public static void SetServerName(string serverName)
        {
        }
    }
}
