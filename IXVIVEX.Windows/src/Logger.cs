using System;

namespace IXVIVEX.Windows
{
    /// <summary>
    /// Static entry points that forward to Common.Logger; each call writes one entry tagged Error,
    /// Warning or Info.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Exception을 파일로 기록(Exception을 Low레벨에서 바로 받아 오는 경우 사용)
        /// 로그파일은 실행폴더/Log 폴더에 만들어 집니다.
        /// </summary>
        /// <param name="Exception">예외</param>
        public static void Error(Exception Exception)
        {
            try
            {
                // Same as the two-argument overload with an empty remark.
                Common.Logger.Error(Exception, string.Empty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Exception을 파일로 기록(Exception을 Low레벨에서 바로 받아 오는 경우 사용)
        /// 로그파일은 실행폴더/Log 폴더에 만들어 집니다. 
        /// </summary>
        /// <param name="Exception">예외</param>
        /// <param name="LogValue">비고사항</param>
        public static void Error(Exception Exception, string LogValue)
        {
            try
            {
                Common.Logger.WriteLog(Exception, LogValue, "Error");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// LogType을 Warning로 하여 파일로 기록
        /// 로그파일은 실행폴더/Log 폴더에 만들어 집니다.
        /// </summary>
        /// <param name="LogValue">기록할 로그(Warning-경고)</param>
        public static void Warning(object LogValue)
        {
            try
            {
                // A null value is written as the text "null" rather than failing on ToString.
                Common.Logger.WriteLog(null, LogValue == null ? "null" : LogValue.ToString(), "Warning");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// LogType을 Info로 하여 파일로 기록
        /// 로그파일은 실행폴더/Log 폴더에 만들어 집니다.
        /// </summary>
        /// <param name="LogValue">기록할 로그</param>
        public static void Info(object LogValue)
        {
            try
            {
                // A null value is written as the text "null", the same as Warning.
                Common.Logger.WriteLog(null, LogValue == null ? "null" : LogValue.ToString(), "Info");
            }
            catch
            {
                throw;
            }
        }
    }
}
