using System;

namespace IXVIVEX.Common.Models
{
    public class PlatformExtensions
    {
        /// <summary>
        /// 	A Boolean where true indicates the current OS is Linux
        /// </summary>
        public static bool IsLinux
        {
            get
            {
                // These are PlatformID values: 4 is Unix and 6 is MacOSX, so macOS also counts as
                // Linux here.
                var p = (int)Environment.OSVersion.Platform;
                return (p == 4) || (p == 6) || (p == 128);
            }
        }

        /// <summary>
        /// 	A Boolean where true indicates the current OS is Windows
        /// </summary>
        public static bool IsWindows
        {
            get
            {
                var n = (int)Environment.OSVersion.Platform;
                // 0 to 3 are Win32S, Win32Windows, Win32NT and WinCE.
                return (n == 0) || (n == 1) || (n == 2) || (n == 3);
            }
        }

        /// <summary>
        /// 	A string containing a \\ or / depending on the OS.  Useful
        /// 	for unix/windows pathing issues.
        /// </summary>
        public static string Delimiter {
            // Any platform not matched by IsLinux gets a backslash, not only Windows.
            get { return !IsLinux ? "\\" : "/"; }
        }
    }        
}
