/*
 * Appends trace text to a daily log file in a "log" folder under the web application root when
 * hosted, or under the program's startup folder otherwise. Files are named
 * SmtpTrace.yyyyMMdd.NNNNNN.log, and a new six-digit index starts once the latest one of the day
 * exceeds the size limit.
 */
using System.IO;
using System.Web;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace IXVIVEX.Common.Net
{
    static class Logger
    {
        #region 멤버 변수
        /// <summary>
        /// Size limit in bytes (5 MiB) that triggers a new index.
        /// </summary>
        private static int MaximumLogSize = 5242880;
        private static object lockObject = new object();
        #endregion
        public static void WriteLog(string _logValue)
        {
            try
            {
                string index = "000000";
                string logDir = string.Empty;
                string type = "SmtpTrace";

                if (Miscellaneous.IsHosted)
                {
                    logDir = HttpContext.Current.Request.ApplicationPath + "log";
                    logDir = HttpContext.Current.Server.MapPath(logDir);
                }
                else
                {
                    logDir = Application.StartupPath + @"\log";
                }

                if (!Directory.Exists(logDir))
                {
                    Directory.CreateDirectory(logDir);
                }

                // Keeps only today's trace files, comparing paths case-insensitively.
                List<string> files = Directory.GetFiles(logDir, "*.log").Where(file => file.ToLower().EndsWith(".log") && file.ToLower().StartsWith(string.Format("{0}.{1}.", Path.Combine(logDir, type), System.DateTime.Now.ToString("yyyyMMdd")).ToLower())).ToList();
                if (files.Count > 0)
                {
                    string latestFile = files[files.Count - 1];
                    string[] arr = latestFile.Split('.');
                    // Takes the index from the second-to-last dot segment, so dots elsewhere in
                    // the path do not matter.
                    index = arr[arr.Length - 2];
                    FileInfo fileInfo = new FileInfo(latestFile);
                    if (fileInfo.Length > MaximumLogSize)
                    {
                        // Uses the file count as the next index: with 000000 and 000001 present,
                        // count 2 gives "000002".
                        string max = "00000" + files.Count.ToString();
                        index = max.Substring(max.Length - 6);
                    }
                }

                // Serializes writes within this process only.
                lock (lockObject)
                {
                    try
                    {
                        // Appends to the chosen file; any write failure is silently dropped.
                        StreamWriter writer = new StreamWriter(string.Format(@"{0}\{1}.{2}.{3}.log", logDir, type, System.DateTime.Now.ToString("yyyyMMdd"), index), true);
                        writer.Write(_logValue);
                        writer.Close();
                    }
                    catch
                    {
                    }
                    finally
                    {
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
