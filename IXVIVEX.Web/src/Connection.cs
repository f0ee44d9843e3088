/*
 * Turns a named entry from the web configuration's connection list into a flat object holding the
 * stored connection string, a plain-text form of it, the provider name and a database type chosen
 * from that provider. All the work happens in the constructor, which throws ArgumentException with
 * a localized message in three cases: no connections are configured, no entry has the given name,
 * or the provider is not one of the six recognized strings. The plain-text string is
 * Triple-DES-decrypted only when the entry is flagged as encrypted.
 */
using System;
using System.Configuration;

using IXVIVEX.Common;
using IXVIVEX.Common.Configuration;
using IXVIVEX.Common.Encryption;
using IXVIVEX.International;

namespace IXVIVEX.Web
{
    public class Connection
    {
        /// <summary>
        /// Holds the matched configuration entry; it stays null until an entry's name matches, and
        /// the null check below relies on that.
        /// </summary>
        private IXVIVEX.Common.Configuration.Connection _conn;

        public string ConnectionName { get; set; }
        public string ConnectionString { get; set; }
        public string ConnectionStringPlainText { get; set; }
        public DataBaseType DataBaseType { get; set; }
        public string ProviderName { get; set; }
        public bool Encryption { get; set; }

        public Connection(string ConnectionName)
        {
            try
            {
                this.ConnectionName = ConnectionName;

                // Checking for an empty list first gives a separate message from the case where a
                // name simply does not match.
                if (Common.WebConfiguration.Settings.Connections.Count == 0)
                {
                    // =============================
                    // 정의된 DB연결문자열이 없습니다.
                    // =============================
                    throw new ArgumentException(LanguageManager.GetString("DB_connection_string_has_not_been_configured_in_web_config"));
                }

                foreach (IXVIVEX.Common.Configuration.Connection conn in Common.WebConfiguration.Settings.Connections)
                {
                    // The comparison is ordinal and case-sensitive, and break keeps the first
                    // match, so a later entry with the same name is never used.
                    if (conn.Name == this.ConnectionName)
                    {
                        this._conn = conn;
                        break;
                    }
                }

                if (this._conn == null)
                {
                    // ============================================================
                    // 연결이름({0})을 사용해 DB연결정보를 찾을 수 없습니다.
                    // ============================================================
                    throw new ArgumentException(string.Format(LanguageManager.GetString("Cannot_find_DB_connection_information_using_connection_name"), this.ConnectionName));
                }
                else
                {
                    // ConnectionString keeps the raw stored value, which may be ciphertext.
                    // Callers that need a usable string read ConnectionStringPlainText instead.
                    this.ConnectionStringPlainText = this._conn.Encryption ? IXVIVEX.Common.Encryption.DES.GetDecryptTripleDES(this._conn.ConnectionString) : this._conn.ConnectionString;
                    this.ConnectionString = this._conn.ConnectionString;
                    this.Encryption = this._conn.Encryption;
                    this.ProviderName = this._conn.ProviderName;

                    // The match is exact and case-sensitive. For example, "system.data.sqlclient"
                    // falls through to default and throws.
                    switch (this._conn.ProviderName)
                    {
                        case "System.Data.SqlClient":
                            this.DataBaseType = DataBaseType.SqlServer;
                            break;
                        case "Oracle.DataAccess":
                            this.DataBaseType = DataBaseType.Oracle;
                            break;
                        case "MySql.Data.MySqlClient":
                            this.DataBaseType = DataBaseType.MySql;
                            break;
                        case "SAP.Middleware.Connector":
                            this.DataBaseType = DataBaseType.SapRfc;
                            break;
                        case "SQLite":
                            this.DataBaseType = DataBaseType.SQLite;
                            break;
                        case "Mdb":
                            this.DataBaseType = DataBaseType.Mdb;
                            break;
                        default:
                            throw new ArgumentException(LanguageManager.GetString("ProviderName_is_not_specified_properly"));
                    }
                }
            }
            catch
            {
                throw;
            }
            finally { }
        }
    }
}
