using System;

using IXVIVEX.Common;

namespace IXVIVEX.Web
{
    /// <summary>
    /// Forwards to the common logger and tags each entry as "Error", "Warning" or "Info". Warnings
    /// and info entries carry no exception.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// 오류 로그를 기록합니다.
        /// </summary>
        /// <param name="Exception">예외(System.Exception)</param>
        public static void Error(Exception Exception)
        {
            try
            {
                // Passes an empty string as the extra value so the call goes through the
                // two-argument overload.
                IXVIVEX.Common.Logger.Error(Exception, string.Empty);
            }
            catch
            {
                throw;
            }
            finally { }
        }

        /// <summary>
        /// 오류 로그를 기록합니다.
        /// </summary>
        /// <param name="Exception">예외(System.Exception)</param>
        /// <param name="LogValue">추가적으로 남길 정보</param>
        public static void Error(Exception Exception, string LogValue)
        {
            try
            {
                IXVIVEX.Common.Logger.WriteLog(Exception, LogValue, "Error");
            }
            catch
            {
                throw;
            }
            finally { }
        }

        /// <summary>
        /// 경고 로그를 기록합니다.
        /// </summary>
        /// <param name="LogValue">추가적으로 남길 정보</param>
        public static void Warning(object LogValue)
        {
            try
            {
                // A null value is logged as the text "null" rather than being dropped.
                IXVIVEX.Common.Logger.WriteLog(null, LogValue == null ? "null" : LogValue.ToString(), "Warning");
            }
            catch
            {
                throw;
            }
            finally { }
        }

        /// <summary>
        /// 정보 로그를 기록합니다.
        /// </summary>
        /// <param name="LogValue">추가적으로 남길 정보</param>
        public static void Info(object LogValue)
        {
            try
            {
                // The null handling and tagging match Warning, so info entries also pass a null
                // exception and record a null value as "null".
                IXVIVEX.Common.Logger.WriteLog(null, LogValue == null ? "null" : LogValue.ToString(), "Info");
            }
            catch
            {
                throw;
            }
            finally { }
        }
    }
}
