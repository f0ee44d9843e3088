/*
 * Log severities, each tagged through Description with a one-letter code: E, W or I.
 */
namespace IXVIVEX.Common
{
    using System.ComponentModel;

    /// <summary>
    /// LogLevel enum
    /// </summary>
    public enum LogLevel
    {
        [Description("E")]
        Error,
        [Description("W")]
        Warning,
        [Description("I")]
        Info
    }
}
