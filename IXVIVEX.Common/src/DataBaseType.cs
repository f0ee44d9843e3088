namespace IXVIVEX.Common
{
    /// <summary>
    /// DB Type
    /// </summary>
    public enum DataBaseType
    {
        /// <summary>
        /// enum;SqlServer
        /// </summary>
        SqlServer,
        /// <summary>
        /// enum;Oracle
        /// </summary>
        Oracle,
        /// <summary>
        /// enum;SapRfc
        /// </summary>
        SapRfc,
        /// <summary>
        /// enum;SQLite
        /// </summary>
        SQLite,
        /// <summary>
        /// The mdb
        /// </summary>
        Mdb,
        /// <summary>
        /// enum;MySql
        /// </summary>
        MySql,
        /// <summary>
        /// enum;MSSQL2005
        /// </summary>
        MSSQL2005
    }
}
