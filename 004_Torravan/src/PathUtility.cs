/*
 * File-system path helpers; directory creation logs and swallows its errors.
 */
using System;
using System.IO;

namespace Torravan
{
    public class PathUtility
    {
        public static void TryCreateDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception e)
                {
                    Logger.LogError("Directory creation error!! " + e);
                }
            }
        }

        /// <summary>
        /// Strips only the final extension: for "Assets/a.b/c.png" it returns "Assets/a.b/c", and a
        /// path whose last segment has no dot comes back unchanged.
        /// </summary>
        public static string GetPathWithoutExtension(string path)
        {
            string ext = Path.GetExtension(path);
            if (string.IsNullOrEmpty(ext))
                return path;
            return path.Substring(0, path.Length - ext.Length);
        }
    }
}
