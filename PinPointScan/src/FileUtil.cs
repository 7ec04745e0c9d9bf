/*
 * Static file helpers: a move that replaces an existing destination and retries on I/O errors, and
 * a best-effort log writer.
 */
using System;
using System.IO;

namespace PinPointScan
{
    class FileUtil
    {
        /// <summary>
        /// Returns false at once if the source is missing. An existing destination gets up to 3
        /// delete attempts 500 ms apart, then the move gets up to 3 attempts with the same pause,
        /// so a locked file costs about 3 seconds of sleeping before false is returned. Only
        /// IOException is retried; other exceptions reach the caller.
        /// </summary>
        public static Boolean MoveFileTo(string srcFilePath, string destFilePath)
        {
            int retryTimes = 3;
            if (!File.Exists(srcFilePath))
            {
                return false;
            }
            if (File.Exists(destFilePath))
            {
                while (retryTimes > 0)
                {
                    try
                    {
                        File.Delete(destFilePath);
                    }
                    catch (IOException)
                    {
                        System.Threading.Thread.Sleep(500);
                        --retryTimes;
                        continue;
                    }
                    break;
                }
            }
            // Reset so the move always gets its own three tries, even if the deletion used them
            // all.
            retryTimes = 3;
            while (retryTimes > 0)
            {
                try
                {
                    File.Move(srcFilePath, destFilePath);
                    return true;
                }
                catch (IOException)
                {
                    System.Threading.Thread.Sleep(500);
                    --retryTimes;
                    continue;
                }
            }
            return false;
        }

        /// <summary>
        /// Overwrites the file called name in MainForm.LOG_FOLDER with the text of path; any
        /// failure is ignored, so logging never interrupts the caller.
        /// </summary>
        public static void WriteLog(string name, string path)
        {
            try
            {
                File.WriteAllText(Path.Combine(MainForm.LOG_FOLDER, name), path);
            }
            catch
            {
            }
        }
    }
}
