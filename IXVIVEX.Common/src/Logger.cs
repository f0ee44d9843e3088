using System;
using System.IO;

namespace IXVIVEX.Common
{
    /// <summary>
    /// 로그를 파일로 기록합니다. 로그파일은 실행폴더/Log 폴더에 만들어 집니다. (Log/yyyyMMdd.log)
    /// </summary>
    public static class Logger
    {
        private static object lockObject = new object();

        /// <summary>
        /// Exception을 Error로 기록
        /// </summary>
        public static void Error(Exception Exception)
        {
            WriteLog(Exception, string.Empty, "Error");
        }

        /// <summary>
        /// Exception을 비고사항과 함께 Error로 기록
        /// </summary>
        public static void Error(Exception Exception, string LogValue)
        {
            WriteLog(Exception, LogValue, "Error");
        }

        /// <summary>
        /// 로그 기록 (LogType: Error, Warning, Info), Exception은 null 가능
        /// </summary>
        public static void WriteLog(Exception ex, string LogValue, string LogType)
        {
            string logDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            string text = string.Format("[{0:yyyy-MM-dd HH:mm:ss.fff}] [{1}] {2}{3}{4}", System.DateTime.Now, LogType, LogValue, Environment.NewLine, ex == null ? "" : ex.ToString() + Environment.NewLine);

            lock (lockObject)
            {
                // 기록 실패는 무시합니다 (로그가 호출한 곳을 막지 않도록).
                try
                {
                    Directory.CreateDirectory(logDir);
                    File.AppendAllText(Path.Combine(logDir, System.DateTime.Now.ToString("yyyyMMdd") + ".log"), text, System.Text.Encoding.UTF8);
                }
                catch
                {
                }
            }
        }
    }
}
