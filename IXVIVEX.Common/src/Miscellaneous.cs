/*
 * Collects static helpers for value conversion, number and size formatting, random and
 * machine-derived identifiers, and facts about the host, application, OS and client address.
 * Conversions go through invariant-culture strings: the object overload of GetBool converts to a
 * string before matching, and both GetNumber overloads parse through TryGetDecimal, returning the
 * input's string form when parsing fails. Machine-dependent helpers branch on
 * PlatformExtensions.IsWindows, querying WMI through GetWmiValue on Windows and reading Linux
 * system files through ReadFirst elsewhere. Web-aware helpers check IsHosted or
 * HttpContext.Current first and fall back to process-level values.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Numerics;
using System.Reflection;
using System.Security.Cryptography;
using System.Web;
using System.Web.Hosting;
using IXVIVEX.Common.Models;

namespace IXVIVEX.Common
{
    public static class Miscellaneous
    {
        /// <summary>
        /// 1, "1", true, "true", "Y" => true
        /// </summary>
        public static bool GetBool(object _objVal)
        {
            if (_objVal is bool)
                return (bool)_objVal;

            // Non-bool values go through the string overload: integer 1 becomes "1" and is true,
            // and null becomes "" and is false.
            return GetBool(Convert.ToString(_objVal, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// 1 => true
        /// Else => false
        /// </summary>
        public static bool GetBool(int _intVal)
        {
            return _intVal == 1;
        }

        /// <summary>
        /// "1", "true", "Y" => true
        /// Else => false
        /// </summary>
        public static bool GetBool(string _strVal)
        {
            // Null counts as empty and surrounding whitespace is ignored, so " y " is true while
            // "yes" and "2" are false.
            string value = (_strVal ?? "").Trim();
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase) || value.Equals("Y", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// #,###,###,##0.#### 형식의 문자열로 변환 (숫자가 아니면 그대로)
        /// </summary>
        public static string GetNumber(object Value)
        {
            decimal number;
            if (!TryGetDecimal(Value, out number))
                return Convert.ToString(Value);

            // 1234567.89126 gives "1,234,567.8913", and zero still prints "0" because of the
            // trailing ##0.
            return number.ToString("#,###,###,##0.####", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 정수는 1,000,000 형식, 실수는 Decnum 자리의 1,000,000.00 형식으로 변환
        /// </summary>
        public static string GetNumber(object Value, int Decnum)
        {
            decimal number;
            if (!TryGetDecimal(Value, out number))
                return Convert.ToString(Value);

            // Whole values drop decimals entirely (1500.00 gives "1,500"), while Decnum 2 turns
            // 1234.5 into "1,234.50".
            if (number == decimal.Truncate(number) || Decnum <= 0)
                return number.ToString("#,##0", CultureInfo.InvariantCulture);

            return number.ToString("#,##0." + new string('0', Decnum), CultureInfo.InvariantCulture);
        }

        private static bool TryGetDecimal(object Value, out decimal Number)
        {
            // Thousands separators, a sign, a decimal point and an exponent are accepted, so "1e3"
            // parses as 1000. Null becomes "" and fails.
            return decimal.TryParse(Convert.ToString(Value, CultureInfo.InvariantCulture), NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out Number);
        }

        /// <summary>
        /// 길이를 B, KB, MB, GB, TB 단위로 반환 (1024 Byte = 1KB)
        /// </summary>
        public static string GetDataAmount(long DataLength)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double amount = DataLength;
            int unit = 0;

            // Division stops at TB: 1536 gives "1.5 KB", 5000000 gives "4.77 MB", and 2048 TB
            // stays "2,048 TB". Math.Abs lets negative lengths scale the same way.
            while (Math.Abs(amount) >= 1024 && unit < units.Length - 1)
            {
                amount /= 1024;
                unit++;
            }

            return amount.ToString("#,##0.##", CultureInfo.InvariantCulture) + " " + units[unit];
        }

        /// <summary>
        /// 시스템 및 파일명에 안전한 고유 코드(25글자, 숫자와 영소문자)를 반환
        /// </summary>
        public static string UniqueID
        {
            get
            {
                // The appended zero byte makes the 16 GUID bytes a non-negative 128-bit value.
                // Because 36^25 is greater than 2^128, 25 base-36 digits hold any value, padded
                // with leading zeros.
                BigInteger value = new BigInteger(Guid.NewGuid().ToByteArray().Concat(new byte[] { 0 }).ToArray());
                char[] result = new char[25];

                // Digits are written from the right end, so the least significant base-36 digit
                // comes last.
                for (int i = result.Length - 1; i >= 0; i--)
                {
                    result[i] = "0123456789abcdefghijklmnopqrstuvwxyz"[(int)(value % 36)];
                    value /= 36;
                }

                return new string(result);
            }
        }

        /// <summary>
        /// 대소문자, 숫자로 구성된 MaxSize(6 ~ 16) 길이의 안전한 난수키를 반환
        /// </summary>
        public static string GetUniqueKey(int MaxSize)
        {
            if (MaxSize < 6 || MaxSize > 16)
                throw new ArgumentOutOfRangeException("MaxSize", MaxSize, "MaxSize must be from 6 to 16.");

            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            byte[] data = new byte[MaxSize];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(data);
            }

            // Each random byte picks one character by its remainder modulo the 62-character
            // alphabet.
            return new string(data.Select(b => chars[b % chars.Length]).ToArray());
        }

        /// <summary>
        /// "Key=Value[Seperator]Key=Value" 형식의 문자열에서 Key의 값을 추출 (없으면 빈 문자열)
        /// </summary>
        public static string GetAttributeValue(string Source, string Key, string Seperator)
        {
            // With Source "a=1;b='x'", Key "b" and Seperator ";", the result is x. The first match
            // wins, the key comparison is case-sensitive after trimming, and items without a key
            // before '=' are skipped.
            foreach (string item in (Source ?? "").Split(new string[] { Seperator }, StringSplitOptions.RemoveEmptyEntries))
            {
                int index = item.IndexOf('=');
                if (index > 0 && item.Substring(0, index).Trim() == Key)
                    return item.Substring(index + 1).Trim().Trim('"', '\'');
            }

            return string.Empty;
        }

        /// <summary>
        /// CPU, MB, SIZE이 조합된 고유ID을 반환
        /// </summary>
        public static string GetComputerID()
        {
            string cpu, board, size;

            if (PlatformExtensions.IsWindows)
            {
                cpu = GetWmiValue("select ProcessorId from Win32_Processor", "ProcessorId");
                board = GetWmiValue("select SerialNumber from Win32_BaseBoard", "SerialNumber");
                size = GetWmiValue("select Size from Win32_DiskDrive where Index = 0", "Size");
            }
            else
            {
                // WMI is not there (Mono throws NotImplementedException): the Linux sources
                cpu = ReadFirst("/proc/cpuinfo", "vendor_id") + ReadFirst("/proc/cpuinfo", "model name");
                // Both machine-id files are concatenated, and a file that is missing adds an empty
                // string.
                board = ReadFirst("/etc/machine-id", null) + ReadFirst("/var/lib/dbus/machine-id", null);
                size = new DriveInfo("/").TotalSize.ToString(CultureInfo.InvariantCulture);
            }

            using (MD5 md5 = MD5.Create())
            {
                // The MD5 of "cpu|board|size" is cut to its first 8 bytes, giving 16 upper-case
                // hex digits split into four groups of four, such as 1A2B-3C4D-5E6F-7081.
                byte[] hash = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(cpu + "|" + board + "|" + size));
                string hex = BitConverter.ToString(hash, 0, 8).Replace("-", "");
                return string.Join("-", Enumerable.Range(0, 4).Select(i => hex.Substring(i * 4, 4)));
            }
        }

        private static string GetWmiValue(string Query, string Property)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(Query))
            {
                // The first result with a non-null property wins, and no match gives an empty
                // string.
                foreach (ManagementObject item in searcher.Get())
                {
                    if (item[Property] != null)
                        return item[Property].ToString().Trim();
                }
            }

            return string.Empty;
        }

        // the first line of a file, or the value after ':' of the first line that starts with Key
        private static string ReadFirst(string Path, string Key)
        {
            if (!File.Exists(Path))
                return string.Empty;

            foreach (string line in File.ReadAllLines(Path))
            {
                // With no key, the first line is returned even when it is blank.
                if (Key == null)
                    return line.Trim();
                if (line.StartsWith(Key) && line.IndexOf(':') > 0)
                    return line.Substring(line.IndexOf(':') + 1).Trim();
            }

            return string.Empty;
        }

        /// <summary>
        /// Machine Name을 반환
        /// </summary>
        public static string GetComputerName()
        {
            return Environment.MachineName;
        }

        /// <summary>
        /// Username을 반환
        /// </summary>
        public static string GetUserName()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// Domain을 반환
        /// </summary>
        public static string GetDomainName()
        {
            return Environment.UserDomainName;
        }

        /// <summary>
        /// Web => IIS / Win => 실행파일
        /// </summary>
        public static string GetSiteName()
        {
            if (IsHosted)
                return HostingEnvironment.SiteName;

            Assembly entry = Assembly.GetEntryAssembly();
            // Outside ASP.NET this is the entry executable's file name, or the AppDomain name when
            // no entry assembly exists.
            return entry != null ? Path.GetFileName(entry.Location) : AppDomain.CurrentDomain.FriendlyName;
        }

        /// <summary>
        /// Web => Virtural App Path / Win => 실행파일의 어셈블리 이름
        /// </summary>
        public static string GetAppName()
        {
            if (IsHosted)
                return HttpRuntime.AppDomainAppVirtualPath;

            Assembly entry = Assembly.GetEntryAssembly();
            // This uses the assembly name without its extension, unlike GetSiteName, which keeps
            // the file name.
            return entry != null ? entry.GetName().Name : AppDomain.CurrentDomain.FriendlyName;
        }

        /// <summary>
        ///  Assembly Version을 반환
        /// </summary>
        public static string GetAppVersion()
        {
            Assembly assembly = Assembly.GetEntryAssembly();

            // Web: the assembly of the site's Global.asax class
            if (assembly == null && HttpContext.Current != null && HttpContext.Current.ApplicationInstance != null)
                assembly = HttpContext.Current.ApplicationInstance.GetType().BaseType.Assembly;

            // When neither an entry assembly nor a web application is found, the version of this
            // library's own assembly is returned.
            return (assembly ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString();
        }

        /// <summary>
        /// Windows,Unix, Apple을 반환
        /// </summary>
        public static string GetPlatformName()
        {
            if (PlatformExtensions.IsWindows)
                return "Windows";

            // The directory check also catches macOS when the runtime reports the platform as
            // Unix.
            if (Environment.OSVersion.Platform == PlatformID.MacOSX || Directory.Exists("/System/Library/CoreServices"))
                return "Apple";

            return "Unix";
        }

        /// <summary>
        /// OS 버전을 반환
        /// </summary>
        public static string GetOSVersion()
        {
            // Only major and minor are kept, for example "10.0".
            return Environment.OSVersion.Version.ToString(2);
        }

        /// <summary>
        /// OS 상세 버전 반환
        /// </summary>
        public static string GetOSDetailVersion()
        {
            // Trimming removes the trailing space when the service pack string is empty.
            return (Environment.OSVersion.Version.ToString() + " " + Environment.OSVersion.ServicePack).Trim();
        }

        /// <summary>
        /// OS 친숙한 버전을 반환
        /// </summary>
        public static string GetOSFriendlyVersion()
        {
            if (PlatformExtensions.IsWindows)
                return GetWmiValue("select Caption from Win32_OperatingSystem", "Caption");

            foreach (string line in File.Exists("/etc/os-release") ? File.ReadAllLines("/etc/os-release") : new string[0])
            {
                // PRETTY_NAME="Example Linux 1.0" yields Example Linux 1.0. Twelve is the length
                // of the prefix, and the surrounding quotes are stripped.
                if (line.StartsWith("PRETTY_NAME="))
                    return line.Substring(12).Trim('"');
            }

            return Environment.OSVersion.VersionString;
        }

        /// <summary>
        /// Local에 할당됐거나 Client의 IP Address를 반환
        /// </summary>
        public static string GetIPAddress()
        {
            // During a web request the result is the client's address, not the server's.
            if (HttpContext.Current != null)
                return HttpContext.Current.Request.UserHostAddress;

            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                // The result is the first IPv4 address on an interface that is up and not
                // loopback, and the loopback literal is used when none is found.
                if (nic.OperationalStatus != OperationalStatus.Up || nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                    continue;

                foreach (UnicastIPAddressInformation address in nic.GetIPProperties().UnicastAddresses)
                {
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                        return address.Address.ToString();
                }
            }

            return "127.0.0.1";
        }

        /// <summary>
        /// ASP.NET 안에서 실행 중인지 여부
        /// </summary>
        public static bool IsHosted
        {
            // AppDomainAppId is null outside an ASP.NET application domain.
            get { return HttpRuntime.AppDomainAppId != null; }
        }

        /// <summary>
        /// 라이선스 파일을 복호화하는 RSA 공개키(XML)를 반환
        /// </summary>
        public static string GetRSAPublicKey()
        {
            // The XML holds only a modulus and an exponent, so loading it into RSA allows only
            // public-key operations such as DecryptPublic.
            return "<RSAKeyValue><Modulus>v+Vkw20UYAfAED5ZQTNEaor6h8M1p1ZfR66eWKNpI3Yj4pcpKj+2efm+TStVYyeHHMDrCoFw2k75rDPPtMoy3ON1+6AMEzSXBe7YHx2zlFXmCbqKglS/60/73TaoKjTbB3I1V2Wz3pFmu9IZFoXOrkxYv9SMTiVfPk2D3D5irPTVVRz+n5CmttjfDxjA0spatdcgIsrPKCwf4lYKjrgolr31r8iQottP7F3crZa4B6fQ8HNyDQ1JUGSEa7ZRJnzqGR0pJuNoaXO85iGC7U1KOGJhoZHlaXts/FSUEf6TTeaZznRZj0BXtXkwkTh75yTEwhzH66fRGgyDagy/fDK/vw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        }
    }
}
