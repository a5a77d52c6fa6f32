/*
 * Reads a file as bytes or text, either from a TextAsset under a Resources folder or from the file
 * system, and writes text to disk. Failures come back as null or false instead of exceptions, with
 * a warning logged for file system errors.
 */
using System.IO;
using UnityEngine;

namespace Game
{
    public static class FileHelper
    {
        /// <summary>
        /// 文件读取方式
        /// </summary>
        public enum LoadType
        {
            /// <summary>
            /// Resource paths are relative to a Resources folder and omit the extension, as
            /// Resources.Load expects. IO paths go straight to System.IO.File.
            /// </summary>
            Resource    = 0,    // Resource.Load()
            IO          = 1,    // File.ReadAllBytes()
        }

        public static byte[] ReadBytes(string filePath, LoadType loadType)
        {
            // A null or empty path, or a LoadType value outside the two cases, falls through to
            // the final null.
            if (!string.IsNullOrEmpty(filePath))
            {
                switch (loadType)
                {
                case LoadType.Resource:
                    // A missing asset gives null with no warning, unlike the IO branch.
                    TextAsset __ta = Resources.Load<TextAsset>(filePath);
                    if (__ta != null)
                    {
                        return __ta.bytes;
                    }
                    break;
                case LoadType.IO:
                    // Any exception, such as a missing file or denied access, is caught and
                    // logged, and the method then returns null.
                    try
                    {
                        return File.ReadAllBytes(filePath);
                    }
                    catch
                    {
                        Debug.LogWarning(string.Format("FileLoader : ReadBytes() failed! filePath = {0}, loadType = {1}", filePath, loadType.ToString()));
                    }
                    break;
                }
            }
            return null;
        }

        public static string ReadText(string filePath, LoadType loadType)
        {
            // Works like ReadBytes, using TextAsset.text and File.ReadAllText in place of the byte
            // forms.
            if (!string.IsNullOrEmpty(filePath))
            {
                switch (loadType)
                {
                case LoadType.Resource:
                    TextAsset __ta = Resources.Load<TextAsset>(filePath);
                    if (__ta != null)
                    {
                        return __ta.text;
                    }
                    break;
                case LoadType.IO:
                    try
                    {
                        return File.ReadAllText(filePath);
                    }
                    catch
                    {
                        Debug.LogWarning(string.Format("FileLoader : ReadText() failed! filePath = {0}, loadType = {1}", filePath, loadType.ToString()));
                    }
                    break;
                }
            }
            return null;
        }

        public static bool WriteText(string text, string path)
        {
            // Empty text returns false without touching the file, so this method cannot create an
            // empty file or clear an existing one.
            if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(path))
            {
                try
                {
                    // File.WriteAllText replaces an existing file's contents or creates the file
                    // if absent. An exception, such as one for a missing directory, lands in the
                    // catch and yields false.
                    File.WriteAllText(path, text);
                    return true;
                }
                catch
                {
                    Debug.LogWarning(string.Format("FileLoader : WriteText() failed! filePath = {0}", path));
                }
                return false;
            }
            return false;
        }
    }
}
