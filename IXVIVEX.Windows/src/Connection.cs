/*
 * Turns a named connection entry from WinConfiguration.Settings.Connections into one flat object.
 * It copies the entry's connection string, encryption flag and provider name, and makes a
 * plain-text string by decrypting when the entry is flagged as encrypted. It then maps the
 * provider name to a DataBaseType. The parameterless constructor leaves every property at its
 * default, so only the name-taking constructor does the lookup, and every failure it raises is an
 * ArgumentException with text from LanguageManager.
 */
using System;
using System.Text;
using System.Configuration;

using IXVIVEX.International;
using IXVIVEX.Common;
using IXVIVEX.Common.Encryption;
using IXVIVEX.Common.Configuration;

namespace IXVIVEX.Windows
{
    public class Connection
    {
        private Common.Configuration.Connection _conn = null;

        public String ConnectionName { get; set; }

        public String ConnectionString { get; set; }

        public String ConnectionStringPlainText { get; set; }

        public DataBaseType DataBaseType { get; set; }

        public String ProviderName { get; set; }

        public bool Encryption { get; set; }

        public Connection() : base()
        {
        }

        public Connection(String ConnectionName) : this ()
        {
            try
            {
                this.ConnectionName = ConnectionName;

                // An empty collection is rejected first, so a missing configuration gets a
                // different message from a name that simply is not found.
                if (WinConfiguration.Settings.Connections.Count == 0)
                {
                    throw new ArgumentException(LanguageManager.GetString("DB_connection_string_has_not_been_configured_in_web_config"));
                }

                // A linear scan with exact, case-sensitive string equality; if two entries share a
                // name, the break keeps the first one.
                foreach (Common.Configuration.Connection s in WinConfiguration.Settings.Connections)
                {
                    if (s.Name == this.ConnectionName)
                    {
                        this._conn = s;

                        break;
                    }
                }

                if (this._conn == null)
                {
                    throw new ArgumentException(String.Format(LanguageManager.GetString("Cannot_find_DB_connection_information_using_connection_name"), this.ConnectionName));
                }

                // ConnectionString keeps the stored, possibly encrypted form, while this property
                // holds the usable text; for an unencrypted entry both hold the same string.
                this.ConnectionStringPlainText = this._conn.Encryption ? DES.GetDecryptTripleDES(this._conn.ConnectionString) : this._conn.ConnectionString;
                this.ConnectionString = this._conn.ConnectionString;
                this.Encryption = this._conn.Encryption;
                this.ProviderName = this._conn.ProviderName;

                // Only these six exact provider strings are accepted; any other value, null
                // included, falls to default and throws.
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
            catch
            {
                throw;
            }
        }
    }
}
