using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXVIVEX.Common;
using IXVIVEX.Common.Configuration;
using IXVIVEX.Common.Database;
using IXVIVEX.Common.Encoding;
using IXVIVEX.Common.Encryption;
using IXVIVEX.Common.Net;
using IXVIVEX.International;
using MessageType = IXVIVEX.Common.Net.EmailMessage.EmailType;

namespace IXVIVEX.Web
{
    /// <summary>
    /// Base class for web pages: a per-page cache of DacLibrary instances keyed by connection
    /// string, list binding from code tables, and wrappers for cookie, language, encryption, mail
    /// and system-info helpers.
    /// </summary>
    public class BasePage : System.Web.UI.Page
    {
        private List<DacLibrary> _dacLibList = null;
        private RSA rsa;

        private object _lockObject = new object();

        public BasePage()
        {
            // The license check runs on every page instantiation, before any other member of the
            // page is used.
            LicenseManager.ValidateLicense();
        }

        /// <summary>
        /// [dotNet Porting] SQLite 암호화 시 사용할 복호화 암호
        /// </summary>
        public string SQLiteDecryptionPassword { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnPreRender(EventArgs e)
        {
            // Base pre-render runs first. The resources are then added to the page head on every
            // request, including postbacks.
            base.OnPreRender(e);

            // string type controls and methods, which used on web form is registered here 
            // All class controls used on web form must use methods of this method

            // for Javascript
            // Common.js
            ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Resources.Scripts.Common.min.js", ResourceType.JavaScript, false);

            // for Javascript
            // MessageBox.js
            ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Resources.Scripts.MessageBox.min.js", ResourceType.JavaScript, false);
            //for css
            // MessageBox.css
            ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Resources.Css.MessageBox.css", ResourceType.Css, false);

            // for Javascript 
            // NotificationBar.js
            ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Resources.Scripts.NotificationBar.min.js", ResourceType.JavaScript, false);
        }

        /// <summary>
        /// Get or Set Connection timeout (Sec)
        /// </summary>
        public int ConnectionTimeOut { get; set; }

        /// <summary>
        /// Returns the cached DacLibrary for the default connection, creating and caching one on
        /// first use. The list is keyed by ConnectionStringPlainText, so every call for the same
        /// connection string reuses one instance and any open connection or transaction on it. The
        /// whole lookup runs under _lockObject so two threads cannot both add an instance for the
        /// same string.
        /// </summary>
        private DacLibrary InitializeDacLibrary()
        {
            lock (_lockObject)
            {
                DacLibrary objDacLib = null;

                try
                {
                    // The very first call on this page builds a DacLibrary with its parameterless
                    // constructor and adds it without comparing connection strings. Later calls
                    // compare against the default connection read from WebConfiguration.
                    if (_dacLibList == null)
                    {
                        _dacLibList = new List<DacLibrary>();
                        objDacLib = new DacLibrary();
                        // [dotNet Porting]
                        objDacLib.SQLiteDecryptionPassword = this.SQLiteDecryptionPassword;
                        _dacLibList.Add(objDacLib);
                    }
                    else
                    {
                        IXVIVEX.Common.Configuration.Connection _defConn = WebConfiguration.GetDefaultConnection();

                        // Matching is by exact string equality of the plain-text connection
                        // string, so two strings that differ only in spacing or key order get
                        // separate instances.
                        DacLibrary[] arrFilteredDacLib = _dacLibList.Where((t) => t.ConnectionStringPlainText == _defConn.ConnectionStringPlainText).ToArray();

                        if (arrFilteredDacLib.Length == 0)
                        {
                            // A new instance copies the default connection's fields rather than
                            // holding the configuration object itself.
                            objDacLib = new DacLibrary(new IXVIVEX.Common.Configuration.Connection {
                                ConnectionString = _defConn.ConnectionString,
                                Name = _defConn.Name,
                                ProviderName = _defConn.ProviderName,
                                Encryption = _defConn.Encryption
                            });
                            // [dotNet Porting]
                            objDacLib.SQLiteDecryptionPassword = this.SQLiteDecryptionPassword;
                            objDacLib.Encryption = _defConn.Encryption;
                            _dacLibList.Add(objDacLib);
                        }
                        else
                        {
                            // Only the first match is used; the add-only-when-absent rule above
                            // keeps one instance per connection string.
                            objDacLib = arrFilteredDacLib[0];
                        }
                    }

                    // Zero or a negative timeout leaves the instance's own timeout untouched. A
                    // positive value is written on every lookup, so changing ConnectionTimeOut
                    // later also changes instances that are already cached.
                    if (this.ConnectionTimeOut > 0)
                    {
                        objDacLib.ConnectionTimeOut = this.ConnectionTimeOut;
                    }
                }
                catch
                {
                    throw;
                }

                return objDacLib;
            }
        }

        /// <summary>
        /// Same caching rule as the parameterless overload, keyed by the given Connection's
        /// plain-text connection string. Unlike that overload, the first call here builds the
        /// instance from the supplied Connection, not from the configured default.
        /// </summary>
        private DacLibrary InitializeDacLibrary(Connection Connection)
        {
            lock (_lockObject)
            {
                DacLibrary objDacLib = null;

                try
                {
                    if (_dacLibList == null)
                    {
                        _dacLibList = new List<DacLibrary>();
                        // Connection.ConnectionName is copied into the Name field of the
                        // configuration object handed to DacLibrary.
                        objDacLib = new DacLibrary(new Common.Configuration.Connection {
                            ConnectionString = Connection.ConnectionString,
                            Name = Connection.ConnectionName,
                            ProviderName = Connection.ProviderName,
                            Encryption = Connection.Encryption
                        });
                        // [dotNet Porting]
                        objDacLib.SQLiteDecryptionPassword = this.SQLiteDecryptionPassword;
                        objDacLib.Encryption = Connection.Encryption;
                        _dacLibList.Add(objDacLib);
                    }
                    else
                    {
                        // An instance created earlier by the parameterless overload is reused here
                        // when its plain-text connection string equals this one.
                        DacLibrary[] arrFilteredDacLib = _dacLibList.Where((t) => t.ConnectionStringPlainText == Connection.ConnectionStringPlainText).ToArray();

                        if (arrFilteredDacLib.Length == 0)
                        {
                            objDacLib = new DacLibrary(new Common.Configuration.Connection {
                                ConnectionString = Connection.ConnectionString,
                                Name = Connection.ConnectionName,
                                ProviderName = Connection.ProviderName,
                                Encryption = Connection.Encryption
                            });
                            // [dotNet Porting]
                            objDacLib.SQLiteDecryptionPassword = this.SQLiteDecryptionPassword;
                            objDacLib.Encryption = Connection.Encryption;
                            _dacLibList.Add(objDacLib);
                        }
                        else
                        {
                            objDacLib = arrFilteredDacLib[0];
                        }
                    }

                    // A positive ConnectionTimeOut is pushed onto the instance on every lookup, as
                    // in the default overload.
                    if (this.ConnectionTimeOut > 0)
                    {
                        objDacLib.ConnectionTimeOut = this.ConnectionTimeOut;
                    }
                }
                catch
                {
                    throw;
                }

                return objDacLib;
            }
        }

        /// <summary>
        /// Open database connection
        /// </summary>
        public void OpenDatabaseConnection()
        {
            try
            {
                // KeepDatabaseConnection is set before opening so the open call already sees it.
                // Later calls for the same connection string reach this same cached instance.
                DacLibrary objDacLib = InitializeDacLibrary();
                objDacLib.KeepDatabaseConnection = true;
                objDacLib.OpenDatabaseConnection();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Open database connection
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        public void OpenDatabaseConnection(Connection Connection)
        {
            try
            {
                // The database type comes from the supplied Connection and is passed to the open
                // call.
                DacLibrary objDacLib = InitializeDacLibrary(Connection);
                objDacLib.KeepDatabaseConnection = true;
                objDacLib.OpenDatabaseConnection(Connection.DataBaseType);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Close database connection
        /// </summary>
        public void CloseDatabaseConnection()
        {
            try
            {
                // The flag is cleared before closing. The lookup can create a new cached instance
                // if none exists for the default connection yet.
                DacLibrary objDacLib = InitializeDacLibrary();
                objDacLib.KeepDatabaseConnection = false;
                objDacLib.CloseDatabaseConnection();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Close database connection
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        public void CloseDatabaseConnection(Connection Connection)
        {
            try
            {
                // Looks up the instance by the supplied connection string; if it was never opened,
                // a new instance is created just to be closed.
                DacLibrary objDacLib = InitializeDacLibrary(Connection);
                objDacLib.KeepDatabaseConnection = false;
                objDacLib.CloseDatabaseConnection(Connection.DataBaseType);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 임시 Connection을 이용하여 데이터베이스 인스턴스에 연결 가능 여부를 확인합니다.
        /// </summary>
        /// <param name="DataBaseType">연결할 데이터베이스의 유형</param>
        /// <param name="ServerAddress">데이터베이스 주소</param>
        /// <param name="UID">연결 ID</param>
        /// <param name="PWD">연결 암호</param>
        /// <param name="DatabaseName">연결 명칭</param>
        /// <returns>연결 성공 여부</returns>
        public bool DatabaseConnectionTest(DataBaseType DataBaseType, string ServerAddress, string UID, string PWD, string DatabaseName)
        {
            bool result = false;

            try
            {
                // Static test call: it neither reads nor adds to the cached instance list, and
                // ConnectionTimeOut is not applied.
                result = DacLibrary.ConnectionTest(DataBaseType, ServerAddress, UID, PWD, DatabaseName);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// 임시 Connection을 이용하여 데이터베이스 인스턴스에 연결 가능 여부를 확인합니다.
        /// </summary>
        /// <param name="DataBaseType">연결할 데이터베이스의 유형</param>
        /// <param name="ServerAddress">데이터베이스 주소</param>
        /// <param name="UID">연결 ID</param>
        /// <param name="PWD">연결 암호</param>
        /// <returns>연결 성공 여부</returns>
        public bool DatabaseConnectionTest(DataBaseType DataBaseType, string ServerAddress, string UID, string PWD)
        {
            bool result = false;

            try
            {
                // Same as the overload above but without a database name.
                result = DacLibrary.ConnectionTest(DataBaseType, ServerAddress, UID, PWD);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Begin a database transaction.
        /// </summary>
        public void BeginTransaction()
        {
            try
            {
                // Begin, commit and rollback each look the instance up again. They work together
                // only because the cache hands back the same DacLibrary for the same connection
                // string.
                InitializeDacLibrary().BeginTransaction();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Begin a database transaction.
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        public void BeginTransaction(Connection Connection)
        {
            try
            {
                // Pair this with CommitTransaction or RollbackTransaction called with a Connection
                // whose plain-text connection string is the same, or they will act on a different
                // instance.
                InitializeDacLibrary(Connection).BeginTransaction();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Commit a database transaction.
        /// </summary>
        public void CommitTransaction()
        {
            try
            {
                // Acts on the default-connection instance; a transaction begun through a
                // Connection overload with another connection string is not affected.
                InitializeDacLibrary().CommitTransaction();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Commit a database transaction.
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        public void CommitTransaction(Connection Connection)
        {
            try
            {
                InitializeDacLibrary(Connection).CommitTransaction();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Rollback a database transaction.
        /// </summary>
        public void RollbackTransaction()
        {
            try
            {
                // Acts on the default-connection instance only.
                InitializeDacLibrary().RollbackTransaction();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Rollback a database transaction.
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        public void RollbackTransaction(Connection Connection)
        {
            try
            {
                InitializeDacLibrary(Connection).RollbackTransaction();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Execute a SQL procedure(Executes error codes return)
        /// </summary>
        /// <param name="ProcedureName">
        /// A name of SQL procedure to execute
        /// </param>
        /// <param name="Params">
        /// The parameters needed for the different values ​​of the execution of SQL procedures
        /// </param>
        /// <returns>
        /// Returns error codes
        /// </returns>
        public int ExecuteNonQuery(string ProcedureName, params object[] Params)
        {
            // -1 is returned only if the call completes without assigning; any exception is
            // rethrown unchanged.
            int result = -1;

            try
            {
                // Params are passed positionally to the procedure.
                result = InitializeDacLibrary().ExecuteNonQuery(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Execute a SQL procedure(Executes error codes return)
        /// </summary>
        /// <param name="Connection"> DAC Connection Object </param>
        /// <param name="ProcedureName">
        /// A name of SQL procedure to execute
        /// </param>
        /// <param name="Params">
        /// The parameters needed for the different values ​​of the execution of SQL procedures
        /// </param>
        /// <returns>
        /// Returns error codes
        /// </returns>
        public int ExecuteNonQuery(Connection Connection, string ProcedureName, params object[] Params)
        {
            int result = -1;

            try
            {
                result = InitializeDacLibrary(Connection).ExecuteNonQuery(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Execute a SQL procedure(Executes error codes return)
        /// </summary>
        /// <param name="ProcedureName">
        /// A name of SQL procedure to execute
        /// </param>
        /// <param name="InputParams">
        /// A list of parameters required for various input values ​​to execute a SQL procedure
        /// </param>
        /// <returns>
        /// Returns error codes
        /// </returns>
        public int ExecuteNonQuery(string ProcedureName, Dictionary<object, object> InputParams)
        {
            int result = -1;

            try
            {
                // InputParams pass parameters by name instead of by position.
                result = InitializeDacLibrary().ExecuteNonQuery(ProcedureName, InputParams);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Execute a SQL procedure(Executes error codes return)
        /// </summary>
        /// <param name="Connection"> DAC Connection Object </param>
        /// <param name="ProcedureName">
        /// A name of SQL procedure to execute
        /// </param>
        /// <param name="InputParams">
        /// A list of parameters required for various input values ​​to execute a SQL procedure
        /// </param>
        /// <returns>
        /// Returns error codes
        /// </returns>
        public int ExecuteNonQuery(Connection Connection, string ProcedureName, Dictionary<object, object> InputParams)
        {
            int result = -1;

            try
            {
                result = InitializeDacLibrary(Connection).ExecuteNonQuery(ProcedureName, InputParams);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Execute a query(Executes error codes return)
        /// </summary>
        /// <param name="Query"> sql query </param>
        /// <returns> Returns error codes </returns>
        public int ExecuteNonQuery(string Query)
        {
            int result = -1;

            try
            {
                result = InitializeDacLibrary().ExecuteNonQuery(Query);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Execute a query(Executes error codes return)
        /// </summary>
        /// <param name="Encoding"> DAC library uses </param>
        /// <param name="Query"> sql query </param>
        /// <returns> Returns error codes </returns>
        public int ExecuteNonQuery(Encoding Encoding, string Query)
        {
            int result = -1;

            try
            {
                // The given Encoding is handed to DacLibrary together with the query text.
                result = InitializeDacLibrary().ExecuteNonQuery(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Execute a query(Executes error codes return)
        /// </summary>
        /// <param name="Connection"> DAC Connection Object </param>
        /// <param name="Query"> sql query </param>
        /// <returns> Returns error codes </returns>
        public int ExecuteNonQuery(Connection Connection, string Query)
        {
            int result = -1;

            try
            {
                result = InitializeDacLibrary(Connection).ExecuteNonQuery(Query);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Execute a query(Executes error codes return)
        /// </summary>
        /// <param name="Connection"> DAC Connection Object </param>
        /// <param name="Encoding"> DAC library uses </param>
        /// <param name="Query"> sql query </param>
        /// <returns> Returns error codes </returns>
        public int ExecuteNonQuery(Connection Connection, Encoding Encoding, string Query)
        {
            int result = -1;

            try
            {
                result = InitializeDacLibrary(Connection).ExecuteNonQuery(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Gets the information stored in the database to be returned to DataTable
        /// </summary>
        /// <param name="ProcedureName"> A name of SQL procedure to execute</param>
        /// <param name="Params">The parameters needed for the different values ​​of the execution of SQL procedures</param>
        /// <returns>Returns the Object of DataTable</returns>
        public DataTable GetDataTable(string ProcedureName, params object[] Params)
        {
            // The empty table is replaced by the library's result; when the call throws, nothing
            // is returned and the exception propagates.
            DataTable result = new DataTable();

            try
            {
                result = InitializeDacLibrary().GetDataTable(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Gets the information stored in the database to be returned to DataTable
        /// </summary>
        /// <param name="Connection"> DAC Connection Object </param>
        /// <param name="ProcedureName"> A name of SQL procedure to execute</param>
        /// <param name="Params">The parameters needed for the different values ​​of the execution of SQL procedures</param>
        /// <returns>Returns the Object of DataTable</returns>
        public DataTable GetDataTable(Connection Connection, string ProcedureName, params object[] Params)
        {
            DataTable result = new DataTable();

            try
            {
                result = InitializeDacLibrary(Connection).GetDataTable(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Gets the information stored in the database to be returned to DataTable
        /// </summary>
        /// <param name="ProcedureName"> A name of SQL procedure to execute</param>
        /// <param name="InputParams">A list of parameters required for various input values ​​to execute a SQL procedure</param>
        /// <param name="OutputParams">A list of parameters required for several outputs to execute the SQL Procedure</param>
        /// <returns>Returns the Object of DataTable</returns>
        public DataTable GetDataTable(string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
        {
            DataTable result = new DataTable();

            try
            {
                // OutputParams names the output parameters the procedure returns; the ORACLE
                // code-helper path below uses this to name its result cursor.
                result = InitializeDacLibrary().GetDataTable(ProcedureName, InputParams, OutputParams);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Gets the information stored in the database to be returned to DataTable
        /// </summary>
        /// <param name="Connection"> DAC Connection Object </param>
        /// <param name="ProcedureName"> A name of SQL procedure to execute</param>
        /// <param name="InputParams">A list of parameters required for various input values ​​to execute a SQL procedure</param>
        /// <param name="OutputParams">A list of parameters required for several outputs to execute the SQL Procedure</param>
        /// <returns>Returns the Object of DataTable</returns>
        public DataTable GetDataTable(Connection Connection, string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
        {
            DataTable result = new DataTable();

            try
            {
                result = InitializeDacLibrary(Connection).GetDataTable(ProcedureName, InputParams, OutputParams);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Gets the information stored in the database to be returned to DataTable
        /// </summary>
        /// <param name="Query"> sql query </param>
        /// <returns>Returns the Object of DataTable</returns>
        public DataTable GetDataTable(string Query)
        {
            DataTable result = new DataTable();

            try
            {
                result = InitializeDacLibrary().GetDataTable(Query);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Gets the information stored in the database to be returned to DataTable
        /// </summary>
        /// <param name="Encoding"> DAC library uses </param>
        /// <param name="Query"> sql query </param>
        /// <returns>Returns the Object of DataTable</returns>
        public DataTable GetDataTable(Encoding Encoding, string Query)
        {
            DataTable result = new DataTable();

            try
            {
                result = InitializeDacLibrary().GetDataTable(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Gets the information stored in the database to be returned to DataTable
        /// </summary>
        /// <param name="Connection"> DAC Connection Object </param>
        /// <param name="Query"> sql query </param>
        /// <returns>Returns the Object of DataTable</returns>
        public DataTable GetDataTable(Connection Connection, string Query)
        {
            DataTable result = new DataTable();

            try
            {
                result = InitializeDacLibrary(Connection).GetDataTable(Query);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Gets the information stored in the database to be returned to DataTable
        /// </summary>
        /// <param name="Connection"> DAC Connection Object </param>
        /// <param name="Encoding"> DAC library uses </param>
        /// <param name="Query"> sql query </param>
        /// <returns>Returns the Object of DataTable</returns>
        public DataTable GetDataTable(Connection Connection, Encoding Encoding, string Query)
        {
            DataTable result = new DataTable();

            try
            {
                result = InitializeDacLibrary(Connection).GetDataTable(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Gets the information stored in the database to be returned to the DataSet
        /// </summary>
        /// <param name="ProcedureName"> A name of SQL procedure to execute</param>
        /// <param name="Params">The parameters needed for the different values ​​of the execution of SQL procedures</param>
        /// <returns>Returns the Object of DataSet</returns>
        public DataSet GetDataSet(string ProcedureName, params object[] Params)
        {
            DataSet result = new DataSet();

            try
            {
                result = InitializeDacLibrary().GetDataSet(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Gets the information stored in the database to be returned to the DataSet
        /// </summary>
        /// <param name="Connection"> DAC Connection Object </param>
        /// <param name="ProcedureName"> A name of SQL procedure to execute</param>
        /// <param name="Params">The parameters needed for the different values ​​of the execution of SQL procedures</param>
        /// <returns>Returns the Object of DataSet</returns>
        public DataSet GetDataSet(Connection Connection, string ProcedureName, params object[] Params)
        {
            DataSet result = new DataSet();

            try
            {
                result = InitializeDacLibrary(Connection).GetDataSet(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Gets the information stored in the database to be returned to the DataSet
        /// </summary>
        /// <param name="ProcedureName"> A name of SQL procedure to execute</param>
        /// <param name="InputParams">A list of parameters required for various input values ​​to execute a SQL procedure</param>
        /// <param name="OutputParams">A list of parameters required for several outputs to execute the SQL Procedure</param>
        /// <returns>Returns the Object of DataSet</returns>
        public DataSet GetDataSet(string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
        {
            DataSet result = new DataSet();

            try
            {
                result = InitializeDacLibrary().GetDataSet(ProcedureName, InputParams, OutputParams);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Gets the information stored in the database to be returned to the DataSet
        /// </summary>
        /// <param name="Connection"> DAC Connection Object </param>
        /// <param name="ProcedureName"> A name of SQL procedure to execute</param>
        /// <param name="InputParams">A list of parameters required for various input values ​​to execute a SQL procedure</param>
        /// <param name="OutputParams">A list of parameters required for several outputs to execute the SQL Procedure</param>
        /// <returns>Returns the Object of DataSet</returns>
        public DataSet GetDataSet(Connection Connection, string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
        {
            DataSet result = new DataSet();

            try
            {
                result = InitializeDacLibrary(Connection).GetDataSet(ProcedureName, InputParams, OutputParams);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Gets the information stored in the database to be returned to the DataSet
        /// </summary>
        /// <param name="Query">
        /// sql query
        /// </param>
        /// <returns>Returns the Object of DataSet</returns>
        public DataSet GetDataSet(string Query)
        {
            DataSet result = new DataSet();

            try
            {
                result = InitializeDacLibrary().GetDataSet(Query);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Gets the information stored in the database to be returned to the DataSet
        /// </summary>
        /// <param name="Encoding"> DAC library uses </param>
        /// <param name="Query"> sql query </param>
        /// <returns>Returns the Object of DataSet</returns>
        public DataSet GetDataSet(Encoding Encoding, string Query)
        {
            DataSet result = new DataSet();

            try
            {
                result = InitializeDacLibrary().GetDataSet(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Gets the information stored in the database to be returned to the DataSet
        /// </summary>
        /// <param name="Connection"> DAC Connection Object </param>
        /// <param name="Query"> sql query </param>
        /// <returns>Returns the Object of DataSet</returns>
        public DataSet GetDataSet(Connection Connection, string Query)
        {
            DataSet result = new DataSet();

            try
            {
                result = InitializeDacLibrary(Connection).GetDataSet(Query);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Gets the information stored in the database to be returned to the DataSet
        /// </summary>
        /// <param name="Connection"> DAC Connection Object </param>
        /// <param name="Encoding"> DAC library uses </param>
        /// <param name="Query"> sql query </param>
        /// <returns>Returns the Object of DataSet</returns>
        public DataSet GetDataSet(Connection Connection, Encoding Encoding, string Query)
        {
            DataSet result = new DataSet();

            try
            {
                result = InitializeDacLibrary(Connection).GetDataSet(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Execute a SQL Function and returns a Dataset.
        /// </summary>
        /// <param name="FunctionName">A name of SQL Function to execute</param>
        /// <param name="InputParams">A list of parameters required for various input values ​​to execute a SQL Function</param>
        /// <returns>Returns the DataSet</returns>
        public DataSet GetDataSet(string FunctionName, Dictionary<object, object> InputParams)
        {
            DataSet result = new DataSet();

            try
            {
                // With a name and a dictionary but no output names, this overload routes to the
                // library's function form of GetDataSet.
                result = InitializeDacLibrary().GetDataSet(FunctionName, InputParams);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Execute a SQL Function and returns a Dataset.
        /// </summary>
        /// <param name="Connection"> DAC Connection Object </param>
        /// <param name="FunctionName">A name of SQL Function to execute</param>
        /// <param name="InputParams">A list of parameters required for various input values ​​to execute a SQL Function</param>
        /// <returns>Returns the DataSet</returns>
        public DataSet GetDataSet(Connection Connection, string FunctionName, Dictionary<object, object> InputParams)
        {
            DataSet result = new DataSet();

            try
            {
                result = InitializeDacLibrary(Connection).GetDataSet(FunctionName, InputParams);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Set item to DropDownList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="DropDownList">target DropDownList Control</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        public void SetListItem(DropDownList DropDownList, string CodeHelperType, string MainCode)
        {
            try
            {
                // Reserved parameters default to empty strings and no blank first row is added.
                setListItem(DropDownList, CodeHelperType, MainCode, "", "", "", false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to DropDownList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="DropDownList">target DropDownList Control</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(DropDownList DropDownList, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(DropDownList, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to DropDownList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="DropDownList">target DropDownList Control</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        /// <param name="Reserved1">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="Reserved2">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="Reserved3">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(DropDownList DropDownList, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(DropDownList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to DropDownList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="DropDownList">target DropDownList Control</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        public void SetListItem(Connection Connection, DropDownList DropDownList, string CodeHelperType, string MainCode)
        {
            try
            {
                setListItem(Connection, DropDownList, CodeHelperType, MainCode, "", "", "", false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to DropDownList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="DropDownList">target DropDownList Control</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(Connection Connection, DropDownList DropDownList, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, DropDownList, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to DropDownList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="DropDownList">target DropDownList Control</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="Reserved1">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="Reserved2">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="Reserved3">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(Connection Connection, DropDownList DropDownList, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, DropDownList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to DropDownList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="DropDownList">target DropDownList Control</param>
        /// <param name="DataTable"></param>
        /// <param name="ValueMember"></param>
        /// <param name="DisplayMember"></param>
        public void SetListItem(DropDownList DropDownList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try
            {
                // Binds a caller-supplied table directly; no database call is made even though the
                // summary mentions Code_Helper.
                setListItem(DropDownList, DataTable, ValueMember, DisplayMember, false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to DropDownList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="DropDownList">target DropDownList Control</param>
        /// <param name="DataTable"></param>
        /// <param name="ValueMember"></param>
        /// <param name="DisplayMember"></param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(DropDownList DropDownList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(DropDownList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to DropDownList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="DropDownList">target DropDownList Control</param>
        /// <param name="DataTable"></param>
        /// <param name="ValueMember"></param>
        /// <param name="DisplayMember"></param>
        public void SetListItem(Connection Connection, DropDownList DropDownList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            // The Connection argument is forwarded but the DataTable-binding helper never uses it;
            // binding is the same as the overload without a connection.
            try
            {
                setListItem(Connection, DropDownList, DataTable, ValueMember, DisplayMember, false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to DropDownList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="DropDownList">target DropDownList Control</param>
        /// <param name="DataTable"></param>
        /// <param name="ValueMember"></param>
        /// <param name="DisplayMember"></param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(Connection Connection, DropDownList DropDownList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, DropDownList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to RadioButtonList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="RadioButtonList">target RadioButtonList Control</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        public void SetListItem(RadioButtonList RadioButtonList, string CodeHelperType, string MainCode)
        {
            try
            {
                setListItem(RadioButtonList, CodeHelperType, MainCode, "", "", "", false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to RadioButtonList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="RadioButtonList">target RadioButtonList Control</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(RadioButtonList RadioButtonList, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(RadioButtonList, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to RadioButtonList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="RadioButtonList">target RadioButtonList Control</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        /// <param name="Reserved1">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="Reserved2">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="Reserved3">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(RadioButtonList RadioButtonList, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(RadioButtonList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to RadioButtonList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="RadioButtonList">target RadioButtonList Control</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        public void SetListItem(Connection Connection, RadioButtonList RadioButtonList, string CodeHelperType, string MainCode)
        {
            try
            {
                setListItem(Connection, RadioButtonList, CodeHelperType, MainCode, "", "", "", false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to RadioButtonList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="RadioButtonList">target RadioButtonList Control</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(Connection Connection, RadioButtonList RadioButtonList, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, RadioButtonList, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to RadioButtonList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="RadioButtonList">target RadioButtonList Control</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        /// <param name="Reserved1">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="Reserved2">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="Reserved3">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(Connection Connection, RadioButtonList RadioButtonList, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, RadioButtonList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to RadioButtonList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="RadioButtonList">target RadioButtonList Control</param>
        /// <param name="DataTable"></param>
        /// <param name="ValueMember"></param>
        /// <param name="DisplayMember"></param>
        public void SetListItem(RadioButtonList RadioButtonList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try
            {
                setListItem(RadioButtonList, DataTable, ValueMember, DisplayMember, false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to RadioButtonList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="RadioButtonList">target RadioButtonList Control</param>
        /// <param name="DataTable"></param>
        /// <param name="ValueMember"></param>
        /// <param name="DisplayMember"></param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(RadioButtonList RadioButtonList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(RadioButtonList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to RadioButtonList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="RadioButtonList">target RadioButtonList Control</param>
        /// <param name="DataTable"></param>
        /// <param name="ValueMember"></param>
        /// <param name="DisplayMember"></param>
        public void SetListItem(Connection Connection, RadioButtonList RadioButtonList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try
            {
                setListItem(Connection, RadioButtonList, DataTable, ValueMember, DisplayMember, false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to RadioButtonList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="RadioButtonList">target RadioButtonList Control</param>
        /// <param name="DataTable"></param>
        /// <param name="ValueMember"></param>
        /// <param name="DisplayMember"></param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(Connection Connection, RadioButtonList RadioButtonList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, RadioButtonList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to CheckBoxList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="CheckBoxList">target CheckBoxList Control</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        public void SetListItem(CheckBoxList CheckBoxList, string CodeHelperType, string MainCode)
        {
            try
            {
                setListItem(CheckBoxList, CodeHelperType, MainCode, "", "", "", false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to CheckBoxList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="CheckBoxList">target CheckBoxList Control</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(CheckBoxList CheckBoxList, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(CheckBoxList, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to CheckBoxList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="CheckBoxList">target CheckBoxList Control</param>
        /// <param name="CodeHelperType">Code Helper</param>
        /// <param name="MainCode"></param>
        /// <param name="Reserved1">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="Reserved2">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="Reserved3">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(CheckBoxList CheckBoxList, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(CheckBoxList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to CheckBoxList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="CheckBoxList">target CheckBoxList Control</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        public void SetListItem(Connection Connection, CheckBoxList CheckBoxList, string CodeHelperType, string MainCode)
        {
            try
            {
                setListItem(Connection, CheckBoxList, CodeHelperType, MainCode, "", "", "", false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to CheckBoxList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="CheckBoxList">target CheckBoxList Control</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(Connection Connection, CheckBoxList CheckBoxList, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, CheckBoxList, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to CheckBoxList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="CheckBoxList">target CheckBoxList Control</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        /// <param name="Reserved1">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="Reserved2">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="Reserved3">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(Connection Connection, CheckBoxList CheckBoxList, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, CheckBoxList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to CheckBoxList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="CheckBoxList">target CheckBoxList Control</param>
        /// <param name="DataTable"></param>
        /// <param name="ValueMember"></param>
        /// <param name="DisplayMember"></param>
        public void SetListItem(CheckBoxList CheckBoxList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try
            {
                setListItem(CheckBoxList, DataTable, ValueMember, DisplayMember, false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to CheckBoxList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="CheckBoxList">target CheckBoxList Control</param>
        /// <param name="DataTable"></param>
        /// <param name="ValueMember"></param>
        /// <param name="DisplayMember"></param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(CheckBoxList CheckBoxList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(CheckBoxList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to CheckBoxList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="CheckBoxList">target CheckBoxList Control</param>
        /// <param name="DataTable"></param>
        /// <param name="ValueMember"></param>
        /// <param name="DisplayMember"></param>
        public void SetListItem(Connection Connection, CheckBoxList CheckBoxList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try
            {
                setListItem(Connection, CheckBoxList, DataTable, ValueMember, DisplayMember, false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to CheckBoxList with Code_Helper functionality in connected Default Connection instace
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="CheckBoxList">target CheckBoxList Control</param>
        /// <param name="DataTable"></param>
        /// <param name="ValueMember"></param>
        /// <param name="DisplayMember"></param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        public void SetListItem(Connection Connection, CheckBoxList CheckBoxList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, CheckBoxList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to DropDownList with Code_Helper functionality in the database connected
        /// </summary>
        /// <param name="ListContainer">DropDownList control to be added items set</param>
        /// <param name="DataTable"></param>
        /// <param name="ValueMember"></param>
        /// <param name="DisplayMember"></param>
        /// <param name="IsFirstRowEmpty"></param>
        private void setListItem(object ListContainer, System.Data.DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                // IsSubclassOf excludes the type itself, so the exact-type comparison is needed as
                // well.
                if (ListContainer.GetType().IsSubclassOf(typeof(System.Web.UI.WebControls.DropDownList)) ||
                    ListContainer.GetType() == typeof(System.Web.UI.WebControls.DropDownList))
                {
                    System.Web.UI.WebControls.DropDownList ddl = (System.Web.UI.WebControls.DropDownList)ListContainer;

                    ddl.DataSource = DataTable;
                    ddl.DataTextField = DisplayMember;
                    ddl.DataValueField = ValueMember;
                    // DataBind rebuilds the item list, so the blank item can only be inserted
                    // after it. Inserting it first would lose it.
                    ddl.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        // The blank item has empty text and an empty value, so a selected blank
                        // reads as an empty string.
                        System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("", "");

                        ddl.Items.Insert(0, li);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(System.Web.UI.WebControls.CheckBoxList)) == true ||
                    ListContainer.GetType() == typeof(System.Web.UI.WebControls.CheckBoxList))
                {
                    System.Web.UI.WebControls.CheckBoxList chk = (System.Web.UI.WebControls.CheckBoxList)ListContainer;

                    chk.DataSource = DataTable;
                    chk.DataTextField = DisplayMember;
                    chk.DataValueField = ValueMember;
                    chk.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("", "");

                        chk.Items.Insert(0, li);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(System.Web.UI.WebControls.RadioButtonList)) == true ||
                    ListContainer.GetType() == typeof(System.Web.UI.WebControls.RadioButtonList))
                {
                    System.Web.UI.WebControls.RadioButtonList rdl = (System.Web.UI.WebControls.RadioButtonList)ListContainer;

                    rdl.DataSource = DataTable;
                    rdl.DataTextField = DisplayMember;
                    rdl.DataValueField = ValueMember;
                    rdl.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("", "");

                        rdl.Items.Insert(0, li);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to DropDownList with Code_Helper functionality in the database connected
        /// </summary>
        /// <param name="ListContainer">DropDownList control to be added items set</param>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="DataTable"></param>
        /// <param name="ValueMember"></param>
        /// <param name="DisplayMember"></param>
        /// <param name="IsFirstRowEmpty"></param>
        private void setListItem(Connection Connection, object ListContainer, System.Data.DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                if (ListContainer.GetType().IsSubclassOf(typeof(System.Web.UI.WebControls.DropDownList)) ||
                    ListContainer.GetType() == typeof(System.Web.UI.WebControls.DropDownList))
                {
                    System.Web.UI.WebControls.DropDownList ddl = (System.Web.UI.WebControls.DropDownList)ListContainer;

                    ddl.DataSource = DataTable;
                    ddl.DataTextField = DisplayMember;
                    ddl.DataValueField = ValueMember;
                    ddl.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("", "");

                        ddl.Items.Insert(0, li);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(System.Web.UI.WebControls.CheckBoxList)) ||
                    ListContainer.GetType() == typeof(System.Web.UI.WebControls.CheckBoxList))
                {
                    System.Web.UI.WebControls.CheckBoxList chk = (System.Web.UI.WebControls.CheckBoxList)ListContainer;

                    chk.DataSource = DataTable;
                    chk.DataTextField = DisplayMember;
                    chk.DataValueField = ValueMember;
                    chk.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("", "");

                        chk.Items.Insert(0, li);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(System.Web.UI.WebControls.RadioButtonList)) ||
                    ListContainer.GetType() == typeof(System.Web.UI.WebControls.RadioButtonList))
                {
                    System.Web.UI.WebControls.RadioButtonList rdl = (System.Web.UI.WebControls.RadioButtonList)ListContainer;

                    rdl.DataSource = DataTable;
                    rdl.DataTextField = DisplayMember;
                    rdl.DataValueField = ValueMember;
                    rdl.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("", "");

                        rdl.Items.Insert(0, li);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to DropDownList with Code_Helper functionality in the database connected
        /// </summary>
        /// <param name="ListContainer">DropDownList control to be added items set</param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        /// <param name="Reserved1">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="Reserved2">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="Reserved3">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        private void setListItem(object ListContainer, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                // The database type of the cached default instance chooses the call shape.
                DacLibrary dacLib = InitializeDacLibrary();

                DataTable dt = new DataTable();

                switch (dacLib.DataBaseType)
                {
                    case DataBaseType.SqlServer:
                        {
                            // MSSQL and MySQL take the arguments positionally: type, main code, an
                            // empty query string, then the three reserved values. The order must
                            // match the procedure's parameter order.
                            dt = GetDataTable("CHP_AJAX_CODEHELPER",
                                CodeHelperType,
                                MainCode,
                                "",
                                Reserved1,
                                Reserved2,
                                Reserved3);

                            break;
                        }

                    case DataBaseType.MySql:
                        {
                            dt = GetDataTable("CHP_AJAX_CODEHELPER",
                                CodeHelperType,
                                MainCode,
                                "",
                                Reserved1,
                                Reserved2,
                                Reserved3);

                            break;
                        }

                    case DataBaseType.Oracle:
                        {
                            // ORACLE takes named parameters in the package form of the procedure.
                            // The O_CODEHELPER output name selects the cursor that becomes the
                            // DataTable.
                            Dictionary<object, object> inputParams = new Dictionary<object, object>();
                            inputParams.Add("I_CODEHELPERTYPE", CodeHelperType);
                            inputParams.Add("I_MAIN_CODE", MainCode);
                            // I_QUERY is always sent empty, matching the empty third positional
                            // argument used for the other databases.
                            inputParams.Add("I_QUERY", "");
                            inputParams.Add("I_RESERVED1", Reserved1);
                            inputParams.Add("I_RESERVED2", Reserved2);
                            inputParams.Add("I_RESERVED3", Reserved3);

                            dt = GetDataTable("PKG_IXVIVEX.CHP_AJAX_CODEHELPER",
                                inputParams,
                                "O_CODEHELPER");

                            break;
                        }

                    default:
                        {
                            // Any other database type throws before the control is touched, so its
                            // existing items stay as they were.
                            throw new ArgumentException(LanguageManager.GetString("Not_supported_database_type"));
                        }
                }

                if (ListContainer.GetType().IsSubclassOf(typeof(System.Web.UI.WebControls.DropDownList)) == true ||
                    ListContainer.GetType() == typeof(System.Web.UI.WebControls.DropDownList))
                {
                    System.Web.UI.WebControls.DropDownList ddl = (System.Web.UI.WebControls.DropDownList)ListContainer;

                    ddl.DataSource = dt;
                    ddl.DataTextField = "CODE_NAME";
                    ddl.DataValueField = "TOTAL_CODE";
                    // TOTAL_CODE becomes the item value, and CODE_NAME is what the user sees.
                    ddl.DataBind();

                    // The blank row goes in after binding, as in the DataTable overload.
                    if (IsFirstRowEmpty == true)
                    {
                        System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("", "");

                        ddl.Items.Insert(0, li);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(System.Web.UI.WebControls.CheckBoxList)) == true ||
                    ListContainer.GetType() == typeof(System.Web.UI.WebControls.CheckBoxList))
                {
                    System.Web.UI.WebControls.CheckBoxList chk = (System.Web.UI.WebControls.CheckBoxList)ListContainer;

                    chk.DataSource = dt;
                    chk.DataTextField = "CODE_NAME";
                    chk.DataValueField = "TOTAL_CODE";
                    chk.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("", "");

                        chk.Items.Insert(0, li);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(System.Web.UI.WebControls.RadioButtonList)) == true ||
                    ListContainer.GetType() == typeof(System.Web.UI.WebControls.RadioButtonList))
                {
                    System.Web.UI.WebControls.RadioButtonList rdl = (System.Web.UI.WebControls.RadioButtonList)ListContainer;

                    rdl.DataSource = dt;
                    rdl.DataTextField = "CODE_NAME";
                    rdl.DataValueField = "TOTAL_CODE";
                    rdl.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("", "");

                        rdl.Items.Insert(0, li);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Set item to DropDownList with Code_Helper functionality in the database connected
        /// </summary>
        /// <param name="ListContainer">DropDownList control to be added items set</param>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="Reserved1">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="Reserved2">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="Reserved3">
        /// 양식별로 다르게 사용되는 예약 매개변수
        /// </param>
        /// <param name="CodeHelperType">Code Helper 의 종류</param>
        /// <param name="MainCode"></param>
        /// <param name="IsFirstRowEmpty">
        /// DataBind 시 첫 행에 아이템 추가여부
        /// </param>
        private void setListItem(Connection Connection, object ListContainer, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                var dacLib = InitializeDacLibrary(Connection);

                DataTable dt = new DataTable();

                switch (dacLib.DataBaseType)
                {
                    case DataBaseType.SqlServer:
                        {
                            // Queries go through the Connection overloads, so they hit the same
                            // cached instance whose DataBaseType chose this branch.
                            dt = GetDataTable(Connection, "CHP_AJAX_CODEHELPER",
                                CodeHelperType,
                                MainCode,
                                "",
                                Reserved1,
                                Reserved2,
                                Reserved3);

                            break;
                        }

                    case DataBaseType.MySql:
                        {
                            dt = GetDataTable(Connection, "CHP_AJAX_CODEHELPER",
                                CodeHelperType,
                                MainCode,
                                "",
                                Reserved1,
                                Reserved2,
                                Reserved3);

                            break;
                        }

                    case DataBaseType.Oracle:
                        {
                            Dictionary<object, object> inputParams = new Dictionary<object, object>();
                            inputParams.Add("I_CODEHELPERTYPE", CodeHelperType);
                            inputParams.Add("I_MAIN_CODE", MainCode);
                            inputParams.Add("I_QUERY", "");
                            inputParams.Add("I_RESERVED1", Reserved1);
                            inputParams.Add("I_RESERVED2", Reserved2);
                            inputParams.Add("I_RESERVED3", Reserved3);

                            dt = GetDataTable(Connection, "PKG_IXVIVEX.CHP_AJAX_CODEHELPER",
                                inputParams,
                                "O_CODEHELPER");
                            break;
                        }

                    default:
                        {
                            throw new ArgumentException(LanguageManager.GetString("Not_supported_database_type"));
                        }
                }

                if (ListContainer.GetType().IsSubclassOf(typeof(System.Web.UI.WebControls.DropDownList)) ||
                    ListContainer.GetType() == typeof(System.Web.UI.WebControls.DropDownList))
                {
                    System.Web.UI.WebControls.DropDownList ddl = (System.Web.UI.WebControls.DropDownList)ListContainer;

                    ddl.DataSource = dt;
                    ddl.DataTextField = "CODE_NAME";
                    ddl.DataValueField = "TOTAL_CODE";
                    ddl.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("", "");

                        ddl.Items.Insert(0, li);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(System.Web.UI.WebControls.CheckBoxList)) ||
                    ListContainer.GetType() == typeof(System.Web.UI.WebControls.CheckBoxList))
                {
                    System.Web.UI.WebControls.CheckBoxList chk = (System.Web.UI.WebControls.CheckBoxList)ListContainer;

                    chk.DataSource = dt;
                    chk.DataTextField = "CODE_NAME";
                    chk.DataValueField = "TOTAL_CODE";
                    chk.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("", "");

                        chk.Items.Insert(0, li);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(System.Web.UI.WebControls.RadioButtonList)) ||
                    ListContainer.GetType() == typeof(System.Web.UI.WebControls.RadioButtonList))
                {
                    System.Web.UI.WebControls.RadioButtonList rdl = (System.Web.UI.WebControls.RadioButtonList)ListContainer;

                    rdl.DataSource = dt;
                    rdl.DataTextField = "CODE_NAME";
                    rdl.DataValueField = "TOTAL_CODE";
                    rdl.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem("", "");

                        rdl.Items.Insert(0, li);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Filter Table (Use SQLite)
        /// </summary>
        /// <param name="DataTable">Source</param>
        /// <param name="Filter">SQL Query</param>
        /// <returns>Result</returns>
        public DataTable FilterTable(DataTable DataTable, string Filter)
        {
            // Without a row limit, -1 is passed as MaxRowCount.
            return InitializeDacLibrary().FilterTable(DataTable, Filter, -1);
        }

        /// <summary>
        /// Filter Table (Use SQLite)
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="DataTable">Source</param>
        /// <param name="Filter">SQL Query</param>
        /// <returns>Result</returns>
        public DataTable FilterTable(Connection Connection, DataTable DataTable, string Filter)
        {
            return InitializeDacLibrary(Connection).FilterTable(DataTable, Filter, -1);
        }

        /// <summary>
        /// Filter Table (Use SQLite) by MaxRowCount
        /// </summary>
        /// <param name="DataTable">Source</param>
        /// <param name="Filter">SQL Query</param>
        /// <param name="MaxRowCount">Max Row Count</param>
        /// <returns>Result</returns>
        public DataTable FilterTable(DataTable DataTable, string Filter, int MaxRowCount)
        {
            return InitializeDacLibrary().FilterTable(DataTable, Filter, MaxRowCount);
        }

        /// <summary>
        /// Filter Table (Use SQLite) by MaxRowCount
        /// </summary>
        /// <param name="Connection">DAC Connection Object</param>
        /// <param name="DataTable">Source</param>
        /// <param name="Filter">SQL Query</param>
        /// <param name="MaxRowCount">Max Row Count</param>
        /// <returns>Result</returns>
        public DataTable FilterTable(Connection Connection, DataTable DataTable, string Filter, int MaxRowCount)
        {
            return InitializeDacLibrary(Connection).FilterTable(DataTable, Filter, MaxRowCount);
        }

        /// <summary>
        /// Converts any file of the following format, on a physical path to DataTable.
        /// : ".xlsx", ".xls", ".xlsm", ".csv"
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">인스턴스의 물리 경로</param>
        /// <returns>Returns the Object of DataTable</returns>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath)
        {
            // Excel reading goes through the default-connection instance even though no database
            // is queried, so the call can create a cached instance.
            return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath);
        }

        /// <summary>
        /// Converts any file of the following format, on a physical path to DataTable.
        /// : ".xlsx", ".xls", ".xlsm", ".csv"
        /// </summary>
        /// <param name="ExcelFilePhysicalPath"></param>
        /// <param name="SheetIndex"></param>
        /// <returns>Returns the Object of DataTable</returns>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex)
        {
            return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex);
        }

        /// <summary>
        ///  Converts any file of the following format, on a physical path to DataTable.
        ///  : ".xlsx", ".xls", ".xlsm", ".csv"
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">인스턴스의 물리 경로</param>
        /// <param name="SheetIndex">시트 인덱스</param>
        /// <param name="IsFirstRowColumnHeader">첫 행을 칼럼 헤더로 대체 여부</param>
        /// <returns>Returns the Object of DataTable</returns>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader)
        {
            return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader);
        }

        /// <summary>
        /// Converts any file of the following format, on a physical path to DataTable.
        /// : ".xlsx", ".xls", ".xlsm", ".csv"
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">인스턴스의 물리 경로</param>
        /// <param name="SheetIndex">시트 인덱스</param>
        /// <param name="IsFirstRowColumnHeader">첫 행을 칼럼 헤더로 대체 여부</param>
        /// <param name="IgnoreDataExpression">데이터 표현식을 무시 여부 (True : String, False : DataType 기반)</param>
        /// <returns>Returns the Object of DataTable</returns>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader, bool IgnoreDataExpression)
        {
            return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader, IgnoreDataExpression);
        }

        /// <summary>
        /// Converts any file of the following format, on a physical path to DataSet.
        /// : ".xlsx", ".xls", ".xlsm", ".csv"
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">인스턴스의 물리 경로</param>
        /// <returns>Returns the Object of DataSet</returns>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath)
        {
            return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath);
        }

        /// <summary>
        /// Converts any file of the following format, on a physical path to DataSet.
        /// : ".xlsx", ".xls", ".xlsm", ".csv"
        /// </summary>
        /// <param name="ExcelFilePhysicalPath"></param>
        /// <param name="SheetIndex"></param>
        /// <returns>Returns the Object of DataSet</returns>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex)
        {
            return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex);
        }

        /// <summary>
        ///  Converts any file of the following format, on a physical path to DataSet.
        ///  : ".xlsx", ".xls", ".xlsm", ".csv"
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">인스턴스의 물리 경로</param>
        /// <param name="SheetIndex">시트 인덱스</param>
        /// <param name="IsFirstRowColumnHeader">첫 행을 칼럼 헤더로 대체 여부</param>
        /// <returns>Returns the Object of DataSet</returns>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader)
        {
            return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader);
        }

        /// <summary>
        /// Converts any file of the following format, on a physical path to DataSet
        /// : ".xlsx", ".xls", ".xlsm", ".csv"
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">인스턴스의 물리 경로</param>
        /// <param name="SheetIndex">시트 인덱스</param> 
        /// <param name="IsFirstRowColumnHeader">첫 행을 칼럼 헤더로 대체 여부</param> 
        /// <param name="IgnoreDataExpression">데이터 표현식을 무시 여부 (True : String, False : DataType 기반)</param> 
        /// <returns>Returns the Object of DataSet</returns>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader, bool IgnoreDataExpression)
        {
            return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader, IgnoreDataExpression);
        }

        /// <summary>
        /// Gets the Cookie.
        /// </summary>
        /// <param name="CookieName">The name of the cookie.</param>
        /// <returns>The value of the cookie.</returns>
        public string GetCookie(string CookieName)
        {
            string result = string.Empty;

            try
            {
                // Cookie access is delegated to UserInfo, which reads from the current web
                // request.
                result = UserInfo.GetCookieFromWeb(CookieName);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Sets the Cookie.
        /// </summary>
        /// <param name="CookieName">The name of the cookie.</param>
        /// <param name="CookieValue">The value of the cookie.</param>
        public void SetCookie(string CookieName, object CookieValue)
        {
            try
            {
                UserInfo.SetCookieToWeb(CookieName, CookieValue);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sets the Cookie with DomainName.
        /// </summary>
        /// <param name="CookieName">The name of the cookie.</param>
        /// <param name="CookieValue">The value of the cookie.</param>
        /// <param name="DomainName">DomainName</param>
        public void SetCookie(string CookieName, object CookieValue, string DomainName)
        {
            try
            {
                UserInfo.SetCookieToWeb(CookieName, CookieValue, DomainName);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sets the Cookie with DomainName.
        /// </summary>
        /// <param name="CookieName">The name of the cookie.</param>
        /// <param name="CookieValue">The value of the cookie.</param>
        /// <param name="DomainName">DomainName</param> 
        /// <param name="Path">Path</param> 
        public void SetCookie(string CookieName, object CookieValue, string DomainName, string Path)
        {
            try
            {
                UserInfo.SetCookieToWeb(CookieName, CookieValue, DomainName, Path);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sets the Cookie with Expire.
        /// </summary>
        /// <param name="CookieName">The name of the cookie.</param>
        /// <param name="CookieValue">The value of the cookie.</param>
        /// <param name="Expire">Expiration</param>
        public void SetCookie(string CookieName, object CookieValue, System.DateTime Expire)
        {
            try
            {
                UserInfo.SetCookieToWeb(CookieName, CookieValue, Expire);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sets the Cookie with Expire.
        /// </summary>
        /// <param name="CookieName">The name of the cookie.</param>
        /// <param name="CookieValue">The value of the cookie.</param>
        /// <param name="DomainName">DomainName</param> 
        /// <param name="Expire">Expiration</param>
        public void SetCookie(string CookieName, object CookieValue, string DomainName, System.DateTime Expire)
        {
            try
            {
                UserInfo.SetCookieToWeb(CookieName, CookieValue, DomainName, Expire);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sets the Cookie with Expire.
        /// </summary>
        /// <param name="CookieName">The name of the cookie.</param>
        /// <param name="CookieValue">The value of the cookie.</param>
        /// <param name="DomainName">DomainName</param> 
        /// <param name="Path">Path</param> 
        /// <param name="Expire">Expiration</param> 
        public void SetCookie(string CookieName, object CookieValue, string DomainName, string Path, System.DateTime Expire)
        {
            try
            {
                UserInfo.SetCookieToWeb(CookieName, CookieValue, DomainName, Path, Expire);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the language string based on the current language set will be returned.
        /// <para>
        /// 언어 대체 문자열을 반환한다.
        /// Get Language Alternative String
        /// </para>
        /// </summary>
        /// <param name="LanguageName">
        /// Name of language string
        /// 언어 대체 문자열의 이름
        /// </param>
        /// <returns>
        /// String of the current language
        /// 현재 언어의 대체 문자열
        /// </returns>
        public string GetLanguage(string LanguageName)
        {
            return LanguageManager.GetString(LanguageName);
        }

        /// <summary>
        /// 활성화 된 언어 팩을 반환한다.
        /// Get current language
        /// </summary>
        public string GetCurrentCultureName
        {
            get
            {
                return LanguageManager.GetCurrentCultureName;
            }
        }

        /// <summary>
        /// 물리 파일 경로로 부터 파일의 형식을 반환한다.
        /// : FileType.Image, FileType.MsOficeDoc, FileType.PDF, FileType.PlainText, FileType.Xml, FileType.Zip, FileType.GZip, FileType.Unknown
        /// </summary>
        /// <param name="PhysicalFilePath">인스턴스의 물리 경로</param>
        /// <returns>
        /// 파일의 형식
        ///  : FileType.Image, FileType.MsOficeDoc, FileType.PDF, FileType.PlainText, FileType.Xml, FileType.Zip, FileType.GZip, FileType.Unknown
        /// </returns>
        public FileType GetFileType(string PhysicalFilePath)
        {
            try
            {
                // The type comes from MagicNumber.GetFileType, which is handed only the path, not
                // an extension list.
                return MagicNumber.GetFileType(PhysicalFilePath);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 기본 키를 사용하여 DES 방식으로 암호화된 값을 반환한다.
        /// </summary>
        /// <param name="Value">평문</param>
        /// <returns>DES로 암호화된 값</returns>
        public string GetEncryptDES(string Value)
        {
            return Common.Encryption.DES.GetEncryptDES(Value);
        }

        /// <summary>
        /// 인자로 주어진 키를 사용하여 DES 방식으로 암호화된 값을 반환한다.
        /// </summary>
        /// <param name="Value">암호화 할 평문</param>
        /// <param name="DESKey">암호화에 사용 할 DESKey</param>
        /// <returns>DESKey로 암호화된 값</returns>
        public string GetEncryptDES(string Value, string DESKey)
        {
            return Common.Encryption.DES.GetEncryptDES(Value, DESKey);
        }

        /// <summary>
        /// 기본 키를 사용하여 3DES 방식으로 암호화된 값을 반환한다.
        /// </summary>
        /// <param name="Value">평문</param>
        /// <returns>3DES로 암호화된 값</returns>
        public string GetEncryptTripleDES(string Value)
        {
            return Common.Encryption.DES.GetEncryptTripleDES(Value);
        }

        /// <summary>
        /// 인자로 주어진 키를 사용하여 3DES 방식으로 암호화된 값을 반환한다.
        /// </summary>
        /// <param name="Value">암호화 할 평문</param>
        /// <param name="TripleDESKey">암호화에 사용 할 TripleDESKey</param>
        /// <returns>TripleDESKey로 암호화된 값</returns>
        public string GetEncryptTripleDES(string Value, string TripleDESKey)
        {
            return Common.Encryption.DES.GetEncryptTripleDES(Value, TripleDESKey);
        }

        /// <summary>
        /// 기본 키를 사용하여 DES 방식으로 복호화된 값을 반환한다.
        /// </summary>
        /// <param name="Value">DES로 암호화된 값</param>
        /// <returns>복호화된 평문</returns>
        public string GetDecryptDES(string Value)
        {
            return Common.Encryption.DES.GetDecryptDES(Value);
        }

        /// <summary>
        /// 인자로 주어진 키를 사용하여 DES 방식으로 복호화된 값을 반환한다.
        /// </summary>
        /// <param name="Value">복호화 할 값</param>
        /// <param name="DESKey">암호화 및 복호화에 사용 할 DESKey</param>
        /// <returns>복호화된 값</returns>
        public string GetDecryptDES(string Value, string DESKey)
        {
            return Common.Encryption.DES.GetDecryptDES(Value, DESKey);
        }

        /// <summary>
        /// 기본 키를 사용하여 3DES 방식으로 복호화된 값을 반환한다.
        /// </summary>
        /// <param name="Value">3DES로 암호화된 값</param>
        /// <returns>복호화된 평문</returns>
        public string GetDecryptTripleDES(string Value)
        {
            return Common.Encryption.DES.GetDecryptTripleDES(Value);
        }

        /// <summary>
        /// 인자로 주어진 키를 사용하여 3DES 방식으로 복호화된 값을 반환한다.
        /// </summary>
        /// <param name="Value">복호화 할 값</param>
        /// <param name="TripleDESKey">암호화 및 복호화에 사용 할 TripleDESKey</param>
        /// <returns>복호화된 값</returns>
        public string GetDecryptTripleDES(string Value, string TripleDESKey)
        {
            return Common.Encryption.DES.GetDecryptTripleDES(Value, TripleDESKey);
        }

        /// <summary>
        /// RSA 방식에서 사용하는 공개키를 반환한다.
        /// </summary>
        public string RSAPublicKey { get; private set; }

        /// <summary>
        /// RSA 방식에서 사용하는 비밀키를 반환한다.
        /// </summary>
        public string RSAPrivateKey { get; private set; }

        /// <summary>
        /// RSA 방식으로 암호화 할 공개키 / 비밀키 세트를 생성한다.
        /// </summary>
        public void CreateRSAKeys()
        {
            // A new RSA object replaces the rsa field. Index 0 is stored as the public key and
            // index 1 as the private key.
            try
            {
                rsa = new RSA();
                string[] keys = rsa.CreateKeys();

                this.RSAPublicKey = keys[0];
                this.RSAPrivateKey = keys[1];
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// RSA 공개키로 암호화 (XML 파일)
        /// </summary>
        /// <param name="PublicKeyPath">공개 비밀키 경로</param>
        /// <param name="Value">평문</param>
        /// <returns>암호문</returns>
        public string GetEncryptRSAPublicPath(string PublicKeyPath, string Value)
        {
            string result = string.Empty;

            // A backslash is doubled, then carriage returns and line feeds become the two-character
            // sequences backslash-r and backslash-n before encryption. Decryption reverses this, so
            // "a\nb" (3 characters) is encrypted as the 4-character text a\nb and comes back with a
            // real line break, and a literal backslash-n comes back as it was.
            Value = Value.Replace(@"\", @"\\");
            Value = Value.Replace("\r", @"\r");
            Value = Value.Replace("\n", @"\n");

            // Each call replaces the shared rsa field, so calls on one page overwrite the key
            // loaded by the previous one.
            rsa = new RSA();

            rsa.LoadPublicFromXmlPath(PublicKeyPath);                                          // 공개키 할당
            Byte[] plainByte = System.Text.Encoding.UTF8.GetBytes(Value); // 문자열을 byte배열로 변환
            // The ciphertext is returned as Base64 of the encrypted UTF-8 bytes; the matching
            // decrypt expects that form.
            result = Convert.ToBase64String(rsa.EncryptPublic(plainByte)); // 평문 암호화

            return result;
        }

        /// <summary>
        /// RSA 공개키로 암호화 (XML String)
        /// </summary>
        /// <param name="PublicKeyString">공개 비밀키</param>
        /// <param name="Value">평문</param>
        /// <returns>암호문</returns>
        public string GetEncryptRSAPublicString(string PublicKeyString, string Value)
        {
            string result = string.Empty;

            // Same newline escaping as the path-based overload, so a decrypt through any of the
            // four decrypt methods restores the line breaks.
            Value = Value.Replace(@"\", @"\\");
            Value = Value.Replace("\r", @"\r");
            Value = Value.Replace("\n", @"\n");

            rsa = new RSA();
            rsa.LoadPublicFromXmlString(PublicKeyString);                                          // 공개키 할당
            Byte[] plainByte = System.Text.Encoding.UTF8.GetBytes(Value); // 문자열을 byte배열로 변환
            result = Convert.ToBase64String(rsa.EncryptPublic(plainByte)); // 평문 암호화

            return result;
        }

        /// <summary>
        /// RSA 비공개키로 암호화 (XML 파일)
        /// </summary>
        /// <param name="PrivateKeyPath">비공개 비밀키 경로</param>
        /// <param name="Value">평문</param>
        /// <returns>암호문</returns>
        public string GetEncryptRSAPrivatePath(string PrivateKeyPath, string Value)
        {
            string result = string.Empty;

            // Encrypting with the private key pairs with GetDecryptRSAPublicPath or
            // GetDecryptRSAPublicString, which decrypt with the public key.
            Value = Value.Replace(@"\", @"\\");
            Value = Value.Replace("\r", @"\r");
            Value = Value.Replace("\n", @"\n");

            rsa = new RSA();
            rsa.LoadPrivateFromXmlPath(PrivateKeyPath);                                          // 비공개키 할당
            Byte[] plainByte = System.Text.Encoding.UTF8.GetBytes(Value);   // 문자열을 byte배열로 변환
            result = Convert.ToBase64String(rsa.EncryptPrivate(plainByte)); // 평문 암호화

            return result;
        }

        /// <summary>
        /// RSA 비공개키로 암호화 (XML String)
        /// </summary>
        /// <param name="PrivateKeyString">비공개 비밀키</param>
        /// <param name="Value">평문</param>
        /// <returns>암호문</returns>
        public string GetEncryptRSAPrivateString(string PrivateKeyString, string Value)
        {
            string result = string.Empty;

            Value = Value.Replace(@"\", @"\\");
            Value = Value.Replace("\r", @"\r");
            Value = Value.Replace("\n", @"\n");

            rsa = new RSA();
            rsa.LoadPrivateFromXmlString(PrivateKeyString);                                          // 비공개키 할당
            Byte[] plainByte = System.Text.Encoding.UTF8.GetBytes(Value);   // 문자열을 byte배열로 변환
            result = Convert.ToBase64String(rsa.EncryptPrivate(plainByte)); // 평문 암호화

            return result;
        }

        /// <summary>
        /// 공개키로 복호화 (XML 파일)
        /// </summary>
        /// <param name="PublicKeyPath">공개 비밀키 경로</param>
        /// <param name="Value">암호문</param>
        /// <returns>평문</returns>
        public string GetDecryptRSAPublicPath(string PublicKeyPath, string Value)
        {
            string result = string.Empty;

            rsa = new RSA();
            rsa.LoadPublicFromXmlPath(PublicKeyPath);                                  // 공개키 할당
            // Value must be valid Base64; otherwise Convert.FromBase64String throws a
            // FormatException before any decryption.
            Byte[] cipherByte = Convert.FromBase64String(Value);                             // id byte 배열화
            byte[] dec = rsa.DecryptPublic(cipherByte);                                // 암호문 복호화
            // Undoes the escaping done before encryption in one pass: backslash-r and backslash-n
            // sequences become real line breaks again and a doubled backslash becomes one.
            result = System.Text.RegularExpressions.Regex.Replace(System.Text.Encoding.UTF8.GetString(dec), @"\\[\\rn]", m => m.Value == @"\r" ? "\r" : m.Value == @"\n" ? "\n" : @"\"); // Byte to String

            return result;
        }

        /// <summary>
        /// 공개키로 복호화 (XML String)
        /// </summary>
        /// <param name="PublicKeyString">공개 비밀키</param>
        /// <param name="Value">암호문</param>
        /// <returns>평문</returns>
        public string GetDecryptRSAPublicString(string PublicKeyString, string Value)
        {
            string result = string.Empty;

            rsa = new RSA();
            rsa.LoadPublicFromXmlString(PublicKeyString);                                  // 공개키 할당
            Byte[] cipherByte = Convert.FromBase64String(Value);                             // id byte 배열화
            byte[] dec = rsa.DecryptPublic(cipherByte);                                // 암호문 복호화
            result = System.Text.RegularExpressions.Regex.Replace(System.Text.Encoding.UTF8.GetString(dec), @"\\[\\rn]", m => m.Value == @"\r" ? "\r" : m.Value == @"\n" ? "\n" : @"\"); // Byte to String

            return result;
        }

        /// <summary>
        /// 비공개키로 복호화 (XML 파일)
        /// </summary>
        /// <param name="PrivateKeyPath">비공개 비밀키 경로</param>
        /// <param name="Value">암호문</param>
        /// <returns>평문</returns>
        public string GetDecryptRSAPrivatePath(string PrivateKeyPath, string Value)
        {
            string result = string.Empty;

            rsa = new RSA();
            rsa.LoadPrivateFromXmlPath(PrivateKeyPath);                                  // 비공개키 할당
            Byte[] cipherByte = Convert.FromBase64String(Value);                             // id byte 배열화
            // Decrypts with the private key; pairs with the public-key encrypt methods.
            byte[] dec = rsa.DecryptPrivate(cipherByte);                                // 암호문 복호화
            result = System.Text.RegularExpressions.Regex.Replace(System.Text.Encoding.UTF8.GetString(dec), @"\\[\\rn]", m => m.Value == @"\r" ? "\r" : m.Value == @"\n" ? "\n" : @"\"); // Byte to String

            return result;
        }

        /// <summary>
        /// 비공개키로 복호화 (XML String)
        /// </summary>
        /// <param name="PrivateKeyString">비공개 비밀키</param>
        /// <param name="Value">암호문</param>
        /// <returns>평문</returns>
        public string GetDecryptRSAPrivateString(string PrivateKeyString, string Value)
        {
            string result = string.Empty;

            rsa = new RSA();
            rsa.LoadPrivateFromXmlString(PrivateKeyString);                                  // 비공개키 할당
            Byte[] cipherByte = Convert.FromBase64String(Value);                             // id byte 배열화
            byte[] dec = rsa.DecryptPrivate(cipherByte);                                // 암호문 복호화
            result = System.Text.RegularExpressions.Regex.Replace(System.Text.Encoding.UTF8.GetString(dec), @"\\[\\rn]", m => m.Value == @"\r" ? "\r" : m.Value == @"\n" ? "\n" : @"\"); // Byte to String

            return result;
        }

        /// <summary>
        /// SMTP 로그 수신 여부(기본값 : False)
        /// </summary>
        public bool TraceSmtpLog { get; set; }

        /// <summary>
        /// 이메일 메시지 객체를 발송한다.
        /// </summary>
        /// <param name="From">발신자</param>
        /// <param name="To">수신자</param>
        /// <param name="Subject">제목</param>
        /// <param name="Body">내용</param>
        public void SendEmail(string From, string To, string Subject, string Body)
        {
            try
            {
                // A single recipient is wrapped in a list, and the message is sent as HTML through
                // the full overload.
                ArrayList ToList = new ArrayList();
                ToList.Add(To);

                SendEmail(From, ToList, null, null, Subject, Body, MessageType.Html);
            }
            catch (SmtpException e)
            {
                throw new ArgumentException("[" + e.Source + "] " + e.Message);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 이메일 메시지 객체를 발송한다.
        /// </summary>
        /// <param name="From">발신자</param>
        /// <param name="To">수신자</param>
        /// <param name="Cc">참조</param>
        /// <param name="Subject">제목</param>
        /// <param name="Body">내용</param>
        public void SendEmail(string From, string To, string Cc, string Subject, string Body)
        {
            try
            {
                ArrayList ToList = new ArrayList();
                ToList.Add(To);

                // Cc is always wrapped in a list here, so the full overload receives a non-null Cc
                // list.
                ArrayList CcList = new ArrayList();
                CcList.Add(Cc);

                SendEmail(From, ToList, CcList, null, Subject, Body, MessageType.Html);
            }
            catch (SmtpException e)
            {
                throw new ArgumentException("[" + e.Source + "] " + e.Message);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 이메일 메시지 객체를 발송한다.
        /// </summary>
        /// <param name="From">발신자</param>
        /// <param name="To">수신자</param>
        /// <param name="Cc">참조</param>
        /// <param name="Bcc">숨은 참조</param>
        /// <param name="Subject">제목</param>
        /// <param name="Body">내용</param>
        public void SendEmail(string From, string To, string Cc, string Bcc, string Subject, string Body)
        {
            try
            {
                ArrayList ToList = new ArrayList();
                ToList.Add(To);

                ArrayList CcList = new ArrayList();
                CcList.Add(Cc);

                ArrayList BccList = new ArrayList();
                BccList.Add(Bcc);

                SendEmail(From, ToList, CcList, BccList, Subject, Body, MessageType.Html);
            }
            catch (SmtpException e)
            {
                throw new ArgumentException("[" + e.Source + "] " + e.Message);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 이메일 메세지 객체를 발송한다.
        /// </summary>
        /// <remarks>SMTP 로그 수신은 TraceSmtpLog를 True로 한 뒤 SendEmail을 호출해야 합니다.</remarks> 
        /// <param name="From">발신자</param>
        /// <param name="To">수신자</param>
        /// <param name="Cc">참조</param>
        /// <param name="Bcc">숨은 참조</param>
        /// <param name="Subject">제목</param>
        /// <param name="Body">내용</param>
        /// <param name="MessageType">MIME 메시지 형식</param>
        public void SendEmail(string From, ArrayList To, ArrayList Cc, ArrayList Bcc, string Subject, string Body, MessageType MessageType)
        {
            try
            {
                EmailMessage EmailMessage = new EmailMessage();

                EmailMessage.From = From;
                EmailMessage.To = To;

                if (Cc != null)
                {
                    EmailMessage.Cc = Cc;
                }

                if (Bcc != null)
                {
                    EmailMessage.Bcc = Bcc;
                }

                EmailMessage.Subject = Subject;
                EmailMessage.Body = Body;
                EmailMessage.MessageType = MessageType;

                SMTPServer SMTPServer = new SMTPServer();
                // TraceSmtpLog must be set on the page before this call; it is copied into the
                // server object only at send time.
                SMTPServer.TraceSmtpLog = this.TraceSmtpLog;
                SMTPServer.EmailMessage = EmailMessage;
                SMTPServer.Send();
            }
            catch (SmtpException e)
            {
                throw new ArgumentException("[" + e.Source + "] " + e.Message);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// UNIX 타임스탬프값을 DateTime로 변환합니다.
        /// </summary>
        /// <param name="Timestamp">UNIX 타임스탬프(초 단위)</param>
        /// <returns>DateTime</returns>
        public System.DateTime ConvertFromUnixTimestamp(double Timestamp)
        {
            return Common.DateTime.ConvertFromUnixTimestamp(Timestamp);
        }

        /// <summary>
        /// DateTime를 UNIX 타임스탬프값으로 변환합니다.
        /// </summary>
        /// <param name="Date">날짜</param>
        /// <returns>UNIX 타임스탬프(초 단위)</returns>
        public double ConvertToUnixTimestamp(System.DateTime Date)
        {
            return Common.DateTime.ConvertToUnixTimestamp(Date);
        }

        /// <summary>
        /// 입력받은 인자를 예외 없이 빠르게 Date로 변환한다.
        /// </summary>
        /// <param name="Input">변환할 오브젝트</param>
        /// <returns>변환오류시 DateTime.MinValue</returns>
        public System.DateTime ParseDate(string Input)
        {
            return Common.DateTime.ParseDate(Input);
        }

        /// <summary>
        /// Object Type 의 입력값을 Boolean Type으로 변환한다.
        /// </summary>
        /// <param name="_objVal"></param>
        /// <returns></returns>
        public bool GetBool(object _objVal)
        {
            return Common.Miscellaneous.GetBool(_objVal);
        }

        /// <summary>
        /// Int32 Type 의 입력값을 Boolean Type으로 변환한다.
        /// </summary>
        /// <param name="_intVal"></param>
        /// <returns></returns>
        public bool GetBool(int _intVal)
        {
            return Common.Miscellaneous.GetBool(_intVal);
        }

        /// <summary>
        /// String Type의 입력값을 Boolean Type으로 변환한다.
        /// </summary>
        /// <param name="_strVal"></param>
        /// <returns></returns>
        public bool GetBool(string _strVal)
        {
            return Common.Miscellaneous.GetBool(_strVal);
        }

        /// <summary>
        /// 정수형의 경우 1,000,000 형식으로, 실수형의 경우 1,000,000.00 형식으로 String Type의 숫자형 문자열로 변환한다.
        /// </summary>
        /// <param name="Value">입력값</param>
        public string GetNumber(object Value)
        {
            return Common.Miscellaneous.GetNumber(Value);
        }

        /// <summary>
        /// 정수형의 경우 1,000,000 형식으로, 실수형의 경우 1,000,000.00 형식으로 String Type의 숫자형 문자열로 변환한다.
        /// </summary>
        /// <param name="Value">입력값</param>
        /// <param name="Decnum">입력값이 실수일 경우 소숫점 자리수</param>
        public string GetNumber(object Value, int Decnum)
        {
            return Common.Miscellaneous.GetNumber(Value, Decnum);
        }

        /// <summary>
        /// 파일 또는 폴더의 크기로 부터 정확한 데이터량을 나타냄(1024 Byte = 1K, 1K = 1M..)
        /// </summary>
        /// <param name="DataLength"></param>
        /// <returns></returns>
        public string GetDataAmount(long DataLength)
        {
            return Common.Miscellaneous.GetDataAmount(DataLength);
        }

        /// <summary>
        /// 고유 식별자를 반환한다.
        /// </summary>
        public string GetUniqueID
        {
            get
            {
                return Common.Miscellaneous.UniqueID;
            }
        }

        /// <summary>
        /// 주어진 사이즈 만큼의 무작위 암호를 만든다. 단, 사이즈는 6 이상 16 이하의 정수여야 한다.
        /// </summary>
        /// <param name="MaxSize">무작위 암호의 길이(6 ~ 16)</param>
        /// <returns></returns>
        public string GetUniqueKey(int MaxSize)
        {
            try
            {
                // Per the summary, MaxSize should be from 6 to 16; any exception from the library
                // call is rethrown unchanged.
                return Common.Miscellaneous.GetUniqueKey(MaxSize);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 요청의 QueryString 에서 주어진 키의 값을 반환한다. 값이 없으면 빈 문자열을 반환한다.
        /// </summary>
        /// <param name="_strKeyName"></param>
        public string GetQueryString(string _strKeyName)
        {
            string result = string.Empty;

            // A key that is absent from the query string yields an empty string instead of null.
            if (base.Request.QueryString[_strKeyName] != null)
            {
                result = base.Request.QueryString[_strKeyName].ToString();
            }

            return result;
        }

        /// <summary>
        /// XML 유형의 문자열에서 주어진 Key에 해당하는 Value 값을 반환한다.
        /// </summary>
        /// <param name="Source">XML 유형의 문자열</param>
        /// <param name="Key">찾을 키 값</param>
        /// <param name="Seperator">속성 사이 구분자</param>
        /// <returns></returns>
        public string GetAttributeValue(string Source, string Key, string Seperator)
        {
            return Common.Miscellaneous.GetAttributeValue(Source, Key, Seperator);
        }

        /// <summary>
        /// Computer ID를 반환한다.
        /// </summary>
        /// <returns>Computer ID</returns>
        public string GetComputerID()
        {
            return Common.Miscellaneous.GetComputerID();
        }

        /// <summary>
        /// Computer Name을 반환한다.
        /// </summary>
        /// <returns>Computer Name</returns>
        public string GetComputerName()
        {
            return Common.Miscellaneous.GetComputerName();
        }

        /// <summary>
        /// User Name을 반환한다.
        /// </summary>
        /// <returns>User Name</returns>
        public string GetUserName()
        {
            return Common.Miscellaneous.GetUserName();
        }

        /// <summary>
        /// 도메인 이름을 반환한다.
        /// </summary>
        /// <returns>Domain Name</returns>
        public string GetDomainName()
        {
            return Common.Miscellaneous.GetDomainName();
        }

        /// <summary>
        /// 사이트 이름을 반환한다.
        /// </summary>
        /// <returns>Site Name</returns>
        public string GetSiteName()
        {
            return Common.Miscellaneous.GetSiteName();
        }

        /// <summary>
        /// 응용 프로그램 이름을 반환한다.
        /// </summary>
        /// <returns>Application Name</returns>
        public string GetAppName()
        {
            return Common.Miscellaneous.GetAppName();
        }

        /// <summary>
        /// 응용 프로그램 버전을 반환한다.
        /// </summary>
        /// <returns>Application Version</returns>
        public string GetAppVersion()
        {
            return Common.Miscellaneous.GetAppVersion();
        }

        /// <summary>
        /// 플랫폼 이름을 반환한다.
        /// </summary>
        /// <returns>Platform Name</returns>
        public string GetPlatformName()
        {
            return Common.Miscellaneous.GetPlatformName();
        }

        /// <summary>
        /// OS 버전을 반환한다.
        /// </summary>
        /// <returns>OS Version</returns>
        public string GetOSVersion()
        {
            return Common.Miscellaneous.GetOSVersion();
        }

        /// <summary>
        /// OS 세부 버전을 반환한다.
        /// </summary>
        /// <returns>OS DetailVersion</returns>
        public string GetOSDetailVersion()
        {
            return Common.Miscellaneous.GetOSDetailVersion();
        }

        /// <summary>
        /// OS 알기 쉬운 버전을 반환한다.
        /// </summary>
        /// <returns>OS FriendlyVersion</returns>
        public string GetOSFriendlyVersion()
        {
            return Common.Miscellaneous.GetOSFriendlyVersion();
        }

        /// <summary>
        /// ip 주소를 반환한다.
        /// </summary>
        /// <returns>ip 주소</returns>
        public string GetIPAddress()
        {
            return Common.Miscellaneous.GetIPAddress();
        }

        /// <summary>
        /// 예외에 대하여 오류보고서(HTML)을 반환하고, 이를 SendEmail 메서드로 전송할 수 있다.
        /// </summary>
        /// <param name="Exception"></param>
        /// <returns></returns>
        public string GetErrorReportHtml(Exception Exception)
        {
            string result = string.Empty;

            try
            {
                // A new ErrorReport is created for each call; the returned HTML can be passed as
                // the Body of SendEmail.
                result = new Common.ErrorReport().GetErrorReportHtml(Exception);
            }
            catch
            {
                throw;
            }

            return result;
        }

    }
}
