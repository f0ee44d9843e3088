namespace IXVIVEX.Common
{
    /// <summary>
    /// 암호화/복호화 종류
    /// </summary>
    public enum CryptographyType
    {
        /// <summary>
        /// enum;DES
        /// </summary>
        DES,
        /// <summary>
        /// enum;TripleDES
        /// </summary>
        TripleDES
    }
}
