namespace IXVIVEX.Common
{
    using System.ComponentModel;

    /// <summary>
    /// Represents an enum of whether open or not.
    /// </summary>
    public enum IsOpen
    {
        /// <summary>
        /// Public
        /// </summary>
        [Description("1")]
        Public,
        /// <summary>
        /// Private
        /// </summary>
        [Description("2")]
        Private
    }
}
