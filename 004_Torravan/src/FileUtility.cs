/*
 * Wraps whole-file reads, writes, copies and deletes so that failures are logged through Logger
 * instead of thrown. Callers learn of a failure only through a null result or a false return.
 */
using System;
using System.IO;

namespace Torravan
{
    public class FileUtility
    {
        /// <summary>
        /// Returns the whole file as a byte array, or null when the file is missing or reading
        /// throws.
        /// </summary>
        public static byte[] Load(string path)
        {
            if (!File.Exists(path))
            {
                Logger.LogError("FileUtility::Load() File does not exist: " + path);
                return null;
            }

            byte[] bytes = null;
            try
            {
                var stream = new FileStream(path, FileMode.Open, FileAccess.Read);
                var reader = new BinaryReader(stream);
                bytes = reader.ReadBytes((int)reader.BaseStream.Length);
                reader.Close();
            }
            catch (Exception e)
            {
                Logger.LogError(e.ToString());
            }
            return bytes;
        }

        /// <summary>
        /// Creates the parent directory if needed, then writes data, truncating any existing file
        /// because of FileMode.Create; errors are logged and swallowed, so the caller gets no
        /// signal.
        /// </summary>
        public static void Save(string path, byte[] data)
        {
            try
            {
                string directpName = Path.GetDirectoryName(path);
                if (!Directory.Exists(directpName))
                {
                    Directory.CreateDirectory(directpName);
                }

                var writer = new BinaryWriter(File.Open(path, FileMode.Create));
                writer.Write(data);
                writer.Close();
            }
            catch (Exception e)
            {
                Logger.LogError("FileUtility::Save() Error!! " + e);
            }
        }

        /// <summary>
        /// Creates the target directory first so a copy into a new folder succeeds; with overwrite
        /// false and an existing target, File.Copy throws and this returns false after logging both
        /// paths.
        /// </summary>
        public static bool TryCopy(string src, string target, bool overwrite)
        {
            try
            {
                string targetDir = Path.GetDirectoryName(target);
                if (!Directory.Exists(targetDir))
                {
                    Directory.CreateDirectory(targetDir);
                }

                File.Copy(src, target, overwrite);
            }
            catch (Exception e)
            {
                var msg = new System.Text.StringBuilder();
                msg.Append("Failed in copying file: ");
                msg.AppendLine(src);
                msg.Append("To: ");
                msg.AppendLine(target);
                msg.Append(e.ToString());
                Logger.LogError(msg.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// File.Delete does not throw for a file that does not exist, so a missing path still
        /// returns true.
        /// </summary>
        public static bool TryDelete(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch (Exception e)
            {
                var msg = new System.Text.StringBuilder();
                msg.Append("Failed in deleting file: ");
                msg.AppendLine(path);
                msg.Append(e.ToString());
                Logger.LogError(msg.ToString());
                return false;
            }
            return true;
        }
    } // class
} // namespace Torravan
