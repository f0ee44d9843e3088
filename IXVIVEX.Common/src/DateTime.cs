using System;
using System.Globalization;

namespace IXVIVEX.Common
{
    /// <summary>
    /// 날짜 관련 함수
    /// </summary>
    public static class DateTime
    {
        private static readonly System.DateTime UnixEpoch = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// 유닉스 타임 스탬프(초 단위)를 로컬 시간으로 변환합니다.
        /// </summary>
        public static System.DateTime ConvertFromUnixTimestamp(double Timestamp)
        {
            return UnixEpoch.AddSeconds(Timestamp).ToLocalTime();
        }

        /// <summary>
        /// 날짜를 유닉스 타임 스탬프(초 단위)로 변환합니다.
        /// </summary>
        public static double ConvertToUnixTimestamp(System.DateTime Date)
        {
            return (Date.ToUniversalTime() - UnixEpoch).TotalSeconds;
        }

        /// <summary>
        /// 문자열을 날짜로 변환합니다. 변환오류시 DateTime.MinValue
        /// </summary>
        public static System.DateTime ParseDate(string Input)
        {
            System.DateTime result;
            return System.DateTime.TryParse(Input, out result) ? result : System.DateTime.MinValue;
        }
    }
}
