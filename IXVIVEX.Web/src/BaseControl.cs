using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

using IXVIVEX.Common;
using IXVIVEX.Common.Configuration;
using IXVIVEX.Common.Database;
using IXVIVEX.Common.Encoding;
using IXVIVEX.Common.Encryption;
using IXVIVEX.Common.Net;
using IXVIVEX.International;
using System.Configuration;
using DateTime = System.DateTime;
using MessageType = IXVIVEX.Common.Net.EmailMessage.EmailType;

namespace IXVIVEX.Web
{
    /// <summary>
    /// Base class for user controls; each instance keeps its own DacLibrary cache and RSA helper.
    /// The aliases at the top pin DateTime to System.DateTime, because IXVIVEX.Common also supplies
    /// a DateTime type that the date helpers below call by its full name. They also shorten the
    /// email type enum to MessageType.
    /// </summary>
    public class BaseControl : UserControl
    {
        #region Global Variable

        /// <summary>
        /// Cache of DacLibrary instances, one per plain-text connection string, filled lazily by
        /// the two InitializeDacLibrary overloads and null until the first database call. Nothing
        /// in this class removes an entry, so a connection's instance and its state last as long as
        /// the control.
        /// </summary>
        private List<DacLibrary> _dacLibList;
        /// <summary>
        /// RSA helper from the most recent key creation or RSA encrypt/decrypt call; each of those
        /// methods replaces it before use, so no loaded key carries over from one call to the next.
        /// </summary>
        private RSA rsa;
        /// <summary>
        /// Per-instance lock used by both InitializeDacLibrary overloads. It covers only the cache
        /// lookup and creation and is released before the returned instance runs any query, so it
        /// serializes resolution only among calls on this same control.
        /// </summary>
        private object _lockObject = new object();
        #endregion


        #region Contructor

        /// <summary>
        /// Every construction runs the licence check first; any exception from it propagates out of
        /// the constructor, so the control is not created.
        /// </summary>
        public BaseControl()
        {
            LicenseManager.ValidateLicense();
        }
        #endregion

        /// <summary>
        /// Decryption key for SQLite DB connection.
        /// </summary>
        public string SQLiteDecryptionPassword { get; set; }

        #region OnPreRender
        /// <summary>
        /// Adds the client resources the controls rely on to the page head at pre-render, after
        /// load and event handling but before rendering.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            // The base call raises the PreRender event for attached handlers before the resources
            // are registered.
            base.OnPreRender(e);

            //Javascript
            ResourceHelper.RegisterClientScriptResourceInHead(this
                     , "IXVIVEX.Web.Resources.Scripts.Common.min.js"
                     , ResourceType.JavaScript
                     , false);

            //Message Box Scirpt and CSS
            ResourceHelper.RegisterClientScriptResourceInHead(this
                     , "IXVIVEX.Web.Resources.Scripts.MessageBox.min.js"
                     , ResourceType.JavaScript
                     , false);

            // Uses the same helper with ResourceType.Css, so this resource is registered as a
            // stylesheet rather than a script.
            ResourceHelper.RegisterClientScriptResourceInHead(this
                     , "IXVIVEX.Web.Resources.Css.MessageBox.css"
                     , ResourceType.Css
                     , false);

            // JQuery Notification Bar
            ResourceHelper.RegisterClientScriptResourceInHead(this
                     , "IXVIVEX.Web.Resources.Scripts.NotificationBar.min.js"
                     , ResourceType.JavaScript
                     , false);

        }
        #endregion


        #region Database Transaction

        /// <summary>
        /// Applied to a DacLibrary only when greater than zero, each time InitializeDacLibrary
        /// resolves one, whether new or cached. Zero or a negative value leaves the instance's
        /// current timeout alone, so a cached instance keeps the last positive value even if this
        /// property is later set back to 0.
        /// </summary>
        public int ConnectionTimeOut { get; set; }


        /// <summary>
        /// Returns the DacLibrary for the default connection, creating it on demand. The first call
        /// on this control builds it with the parameterless DacLibrary constructor. Later calls
        /// look up the cache by the default connection's ConnectionStringPlainText and, on a miss,
        /// build one from the default's string, name, provider and encryption. Example: if a
        /// Connection overload ran first and cached an instance for another database, the next call
        /// here finds no match for the default string and adds a second entry.
        /// </summary>
        private DacLibrary InitializeDacLibrary()
        {
            // Holding the lock across the null check and the list creation keeps two calls on this
            // control from each creating a list.
            lock (_lockObject)
            {
                // Stays null only if an exception is thrown, in which case it is never returned.
                DacLibrary dl = null;

                try
                {
                    // 1. 첫번째일때
                    if (_dacLibList == null)
                    {
                        // The list is created only here and in the other overload's first-use
                        // branch, always inside the lock.
                        _dacLibList = new List<DacLibrary>();
                        dl = new DacLibrary();
                        // This is the only point where the first instance gets the password, so
                        // setting SQLiteDecryptionPassword after the first database call does not
                        // reach an instance that already exists.
                        dl.SQLiteDecryptionPassword = SQLiteDecryptionPassword;
                        _dacLibList.Add(dl);
                    }
                    else
                    {
                        // Read on every call after the first, so if the default connection
                        // changes, calls go to a different cache entry instead of altering the
                        // existing one.
                        var _defConn = WebConfiguration.GetDefaultConnection();

                        // Matching uses the plain-text connection string only. If several entries
                        // matched, the one added first would be used.
                        DacLibrary[] dls = _dacLibList.Where(t =>
                                t.ConnectionStringPlainText == _defConn.ConnectionStringPlainText)
                                .ToArray<DacLibrary>();

                        // No instance matches, so a new one is added for the current default
                        // connection, with its SQLite password.
                        if (dls.Length == 0)
                        {
                            // The new instance gets its own Connection object carrying the
                            // default's string, name, provider and encryption values.
                            dl = new DacLibrary(new IXVIVEX.Common.Configuration.Connection()
                            {
                                ConnectionString = _defConn.ConnectionString,
                                Name = _defConn.Name,
                                ProviderName = _defConn.ProviderName,
                                Encryption = _defConn.Encryption
                            });
                            // Set after construction, as on the first-call branch, so the instance
                            // has the password before any query runs on it.
                            dl.SQLiteDecryptionPassword = SQLiteDecryptionPassword;
                            // Encryption is set on the instance as well as on the Connection it
                            // was built from. The first-call branch above sets neither.
                            dl.Encryption = _defConn.Encryption;
                            _dacLibList.Add(dl);
                        }
                        else
                        {
                            // A hit reuses the cached instance, so its keep-connection flag and
                            // any other state it holds carry over to this call.
                            dl = dls[0];
                        }

                    }

                    // Runs for new and cached instances alike; see ConnectionTimeOut for the rule.
                    if (ConnectionTimeOut > 0)
                        dl.ConnectionTimeOut = ConnectionTimeOut;
                }
                catch (Exception ex)
                {
                    // Rethrows with the original stack trace; the lock is released as the
                    // exception leaves the lock block.
                    throw;
                }

                return dl;
            }
        }

        /// <summary>
        /// Uses the same cache as the parameterless overload, keyed by the given Connection's
        /// ConnectionStringPlainText. A Connection whose plain string equals the default's
        /// therefore shares the default instance. Both creation branches copy the string,
        /// ConnectionName, provider and encryption from the argument. Two Connection objects with
        /// equal plain strings but different providers or encryption get whichever instance was
        /// created first.
        /// </summary>
        private DacLibrary InitializeDacLibrary(Connection Connection)
        {
            lock (_lockObject)
            {
                // Stays null only if an exception is thrown, in which case it is never returned.
                DacLibrary dl = null;

                try
                {
                    // 1. 첫번째일때
                    if (_dacLibList == null)
                    {
                        // On first use the instance is built from the given Connection. Its name
                        // comes from ConnectionName, and the SQLite password is copied after
                        // construction.
                        _dacLibList = new List<DacLibrary>();
                        dl = new DacLibrary(new IXVIVEX.Common.Configuration.Connection()
                        {
                            ConnectionString = Connection.ConnectionString,
                            Name = Connection.ConnectionName,
                            ProviderName = Connection.ProviderName,
                            Encryption = Connection.Encryption
                        });
                        // The first instance of the control gets the password only here, so it
                        // must be set before the first call.
                        dl.SQLiteDecryptionPassword = SQLiteDecryptionPassword;
                        dl.Encryption = Connection.Encryption;
                        _dacLibList.Add(dl);
                    }
                    else
                    {
                        // Every branch reads from Connection, so a null argument ends in
                        // NullReferenceException on whichever path runs.
                        var dls = _dacLibList.Where(t =>
                                t.ConnectionStringPlainText == Connection.ConnectionStringPlainText)
                                .ToArray<DacLibrary>();

                        if (dls.Length == 0)
                        {
                            // The SQLite password is set afterwards, as on the first-use path.
                            dl = new DacLibrary(new IXVIVEX.Common.Configuration.Connection()
                            {
                                ConnectionString = Connection.ConnectionString,
                                Name = Connection.ConnectionName,
                                ProviderName = Connection.ProviderName,
                                Encryption = Connection.Encryption
                            });
                            // A new instance gets the control's current SQLite password; an
                            // instance already cached keeps the one it was given at creation.
                            dl.SQLiteDecryptionPassword = SQLiteDecryptionPassword;
                            dl.Encryption = Connection.Encryption;
                            _dacLibList.Add(dl);
                        }
                        else
                        {
                            // On reuse, the existing instance keeps the name, provider and
                            // encryption it was created with, whatever this Connection holds.
                            dl = dls[0];
                        }

                    }

                    // The timeout is reapplied on each resolution, as in the parameterless
                    // overload.
                    if (ConnectionTimeOut > 0)
                        dl.ConnectionTimeOut = ConnectionTimeOut;
                }
                catch (Exception ex)
                {
                    // Rethrows unchanged; the lock is released as the exception leaves the block.
                    throw;
                }

                return dl;
            }
        }

        #region Database Connection
        /// <summary>
        /// Sets the default instance's KeepDatabaseConnection flag before opening it. Because the
        /// instance is cached, the flag stays set for every later call on this control that
        /// resolves to it, until CloseDatabaseConnection clears it.
        /// </summary>
        public void OpenDatabaseConnection()
        {
            try
            {
                var dl = InitializeDacLibrary();
                // Must come before the open call so the instance already has the flag when it
                // opens.
                dl.KeepDatabaseConnection = true;
                dl.OpenDatabaseConnection();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Resolves the instance for this Connection and passes Connection.DataBaseType to the open
        /// call. On a cache hit, that type comes from this argument even though the instance was
        /// created from an earlier Connection.
        /// </summary>
        public void OpenDatabaseConnection(Connection Connection)
        {
            try
            {
                var dl = InitializeDacLibrary(Connection);
                dl.KeepDatabaseConnection = true;
                dl.OpenDatabaseConnection(Connection.DataBaseType);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Clears the flag and then closes. Because the instance is resolved again through the
        /// cache, this reaches the instance that OpenDatabaseConnection opened only if the default
        /// connection string is unchanged in between; otherwise it creates and closes a new entry.
        /// </summary>
        public void CloseDatabaseConnection()
        {
            try
            {
                var dl = InitializeDacLibrary();
                dl.KeepDatabaseConnection = false;
                dl.CloseDatabaseConnection();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// To close the instance that OpenDatabaseConnection(Connection) opened, pass a Connection
        /// with the same plain-text string; a different string resolves to another instance.
        /// </summary>
        public void CloseDatabaseConnection(Connection Connection)
        {
            try
            {
                var dl = InitializeDacLibrary(Connection);
                dl.KeepDatabaseConnection = false;
                dl.CloseDatabaseConnection(Connection.DataBaseType);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Static test that bypasses the cache and this control's settings, so neither the SQLite
        /// password nor ConnectionTimeOut applies. The result is whatever DacLibrary.ConnectionTest
        /// reports for the given server, credentials and database.
        /// </summary>
        public bool DatabaseConnectionTest(DataBaseType DataBaseType
                    , string ServerAddress, string UID, string PWD, string DatabaseName)
        {
            bool RetVal = false;
            try
            {
                // A failure to connect may come back as false or as an exception, depending on
                // ConnectionTest; both reach the caller unchanged.
                RetVal = DacLibrary.ConnectionTest(DataBaseType, ServerAddress, UID, PWD, DatabaseName);
            }
            catch (Exception ex)
            {
                throw;
            }

            return RetVal;
        }

        /// <summary>
        /// Same static test without a database name, also outside the cache.
        /// </summary>
        public bool DatabaseConnectionTest(DataBaseType DataBaseType
                    , string ServerAddress, string UID, string PWD)
        {
            bool RetVal = false;
            try
            {
                RetVal = DacLibrary.ConnectionTest(DataBaseType, ServerAddress, UID, PWD);
            }
            catch (Exception ex)
            {
                throw;
            }

            return RetVal;
        }
        #endregion

        #region BeginTransaction
        /// <summary>
        /// Transaction calls resolve through the cache each time. Begin, the work in between, and
        /// Commit or Rollback must therefore all use the default connection, or all use Connections
        /// with the same plain string, to reach one and the same DacLibrary.
        /// </summary>
        public void BeginTransaction()
        {
            try
            {
                InitializeDacLibrary().BeginTransaction();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Starts the transaction on the instance for this Connection's plain string; later queries
        /// in the transaction need the same Connection overloads.
        /// </summary>
        public void BeginTransaction(Connection Connection)
        {
            try
            {
                InitializeDacLibrary(Connection).BeginTransaction();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region CommitTransaction
        /// <summary>
        /// Commits on whichever instance the default connection resolves to now. If the default
        /// changed after BeginTransaction, a different instance receives the call.
        /// </summary>
        public void CommitTransaction()
        {
            try
            {
                InitializeDacLibrary().CommitTransaction();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Needs a Connection with the same plain-text string that was used in
        /// BeginTransaction(Connection).
        /// </summary>
        public void CommitTransaction(Connection Connection)
        {
            try
            {
                InitializeDacLibrary(Connection).CommitTransaction();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region RollbackTransaction
        /// <summary>
        /// Resolves the same cached instance as BeginTransaction, provided the default connection
        /// is unchanged; any exception from the rollback itself is rethrown like the others.
        /// </summary>
        public void RollbackTransaction()
        {
            try
            {
                InitializeDacLibrary().RollbackTransaction();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Connection form; the Connection's plain string selects the instance whose work is rolled
        /// back.
        /// </summary>
        public void RollbackTransaction(Connection Connection)
        {
            try
            {
                InitializeDacLibrary(Connection).RollbackTransaction();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region Procedure Method
        /// <summary>
        /// Positional procedure call: Params go to the procedure in order. The -1 is only a
        /// starting value, since a successful call returns DacLibrary's count and a failed one
        /// rethrows.
        /// </summary>
        public int ExecuteNonQuery(string ProcedureName, params object[] Params)
        {
            int RetVal = -1;
            try
            {
                // Resolves the default instance on every call; with KeepDatabaseConnection set by
                // OpenDatabaseConnection, this runs on that instance.
                RetVal = InitializeDacLibrary().ExecuteNonQuery(ProcedureName, Params);
            }
            catch (Exception ex)
            {
                throw;
            }

            return RetVal;
        }

        /// <summary>
        /// Same as the positional overload, run on the instance cached for this Connection's plain
        /// string.
        /// </summary>
        public int ExecuteNonQuery(Connection Connection, string ProcedureName, params object[] Params)
        {
            int RetVal = -1;
            try
            {
                RetVal = InitializeDacLibrary(Connection).ExecuteNonQuery(ProcedureName, Params);
            }
            catch (Exception ex)
            {
                throw;
            }

            return RetVal;
        }

        /// <summary>
        /// Named form: InputParams maps parameter names to values, in the way the Oracle branch of
        /// setListItem builds its I_ entries.
        /// </summary>
        public int ExecuteNonQuery(string ProcedureName, Dictionary<object, object> InputParams)
        {
            int RetVal = -1;
            try
            {
                RetVal = InitializeDacLibrary().ExecuteNonQuery(ProcedureName, InputParams);
            }
            catch (Exception ex)
            {
                throw;
            }

            return RetVal;
        }

        /// <summary>
        /// Named-parameter call on the instance for this Connection.
        /// </summary>
        public int ExecuteNonQuery(Connection Connection, string ProcedureName, Dictionary<object, object> InputParams)
        {
            int RetVal = -1;
            try
            {
                RetVal = InitializeDacLibrary(Connection).ExecuteNonQuery(ProcedureName, InputParams);
            }
            catch (Exception ex)
            {
                throw;
            }

            return RetVal;
        }


        /// <summary>
        /// Runs query text rather than a procedure. ExecuteNonQuery("text") binds here and not to
        /// the params overload, because C# prefers a method that applies without expanding params;
        /// calling a procedure with no arguments needs an explicit empty array.
        /// </summary>
        public int ExecuteNonQuery(string Query)
        {
            int RetVal = -1;
            try
            {
                RetVal = InitializeDacLibrary().ExecuteNonQuery(Query);
            }
            catch (Exception ex)
            {
                throw;
            }

            return RetVal;
        }

        /// <summary>
        /// The Encoding is handed on with the query text; how it is applied is up to DacLibrary.
        /// </summary>
        public int ExecuteNonQuery(Encoding Encoding, string Query)
        {
            int RetVal = -1;
            try
            {
                RetVal = InitializeDacLibrary().ExecuteNonQuery(Encoding, Query);
            }
            catch (Exception ex)
            {
                throw;
            }

            return RetVal;
        }

        /// <summary>
        /// Query text on the instance for this Connection; the same overload rule applies, so a
        /// Connection plus a single string binds here.
        /// </summary>
        public int ExecuteNonQuery(Connection Connection, string Query)
        {
            int RetVal = -1;
            try
            {
                RetVal = InitializeDacLibrary(Connection).ExecuteNonQuery(Query);
            }
            catch (Exception ex)
            {
                throw;
            }

            return RetVal;
        }

        /// <summary>
        /// Connection, Encoding and query together; the instance is chosen by the Connection only.
        /// </summary>
        public int ExecuteNonQuery(Connection Connection, Encoding Encoding, string Query)
        {
            int RetVal = -1;
            try
            {
                RetVal = InitializeDacLibrary(Connection).ExecuteNonQuery(Encoding, Query);
            }
            catch (Exception ex)
            {
                throw;
            }

            return RetVal;
        }

        /// <summary>
        /// Positional procedure returning the first result as a table; the empty DataTable created
        /// first is replaced by DacLibrary's result. GetDataTable("name") alone binds to the query
        /// overload, not this one, so pass new object[0] to call a procedure with no arguments.
        /// </summary>
        public DataTable GetDataTable(string ProcedureName, params object[] Params)
        {
            DataTable DataTable = new DataTable();

            try
            {
                // A failure leaves nothing returned, because the catch rethrows.
                DataTable = InitializeDacLibrary().GetDataTable(ProcedureName, Params);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataTable;
        }

        /// <summary>
        /// Same positional call on the instance for this Connection's plain string.
        /// </summary>
        public DataTable GetDataTable(Connection Connection, string ProcedureName, params object[] Params)
        {
            DataTable DataTable = new DataTable();

            try
            {
                DataTable = InitializeDacLibrary(Connection).GetDataTable(ProcedureName, Params);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataTable;
        }

        /// <summary>
        /// OutputParams lists output parameter names; the Oracle code-helper lookup below passes
        /// O_CODEHELPER here. At least one name or an explicit array is needed to bind here rather
        /// than to a two-argument dictionary overload.
        /// </summary>
        public DataTable GetDataTable(string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
        {
            DataTable DataTable = new DataTable();

            try
            {
                DataTable = InitializeDacLibrary().GetDataTable(ProcedureName, InputParams, OutputParams);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataTable;
        }

        /// <summary>
        /// Named-input form on the Connection's instance; this is the overload the Oracle branch of
        /// setListItem uses when given a Connection.
        /// </summary>
        public DataTable GetDataTable(Connection Connection, string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
        {
            DataTable DataTable = new DataTable();

            try
            {
                DataTable = InitializeDacLibrary(Connection).GetDataTable(ProcedureName, InputParams, OutputParams);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataTable;
        }


        /// <summary>
        /// Query text returning a table; a single string always binds here.
        /// </summary>
        public DataTable GetDataTable(string Query)
        {
            DataTable DataTable = new DataTable();

            try
            {
                DataTable = InitializeDacLibrary().GetDataTable(Query);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataTable;
        }

        /// <summary>
        /// Query text with an Encoding, run on the default instance.
        /// </summary>
        public DataTable GetDataTable(Encoding Encoding, string Query)
        {
            DataTable DataTable = new DataTable();

            try
            {
                DataTable = InitializeDacLibrary().GetDataTable(Encoding, Query);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataTable;
        }

        /// <summary>
        /// Query text on the Connection's instance; the SqlServer and MySql code-helper paths
        /// instead use the positional overload above, with a Connection.
        /// </summary>
        public DataTable GetDataTable(Connection Connection, string Query)
        {
            DataTable DataTable = new DataTable();

            try
            {
                DataTable = InitializeDacLibrary(Connection).GetDataTable(Query);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataTable;
        }

        /// <summary>
        /// Connection, Encoding and query; the instance is chosen by the Connection alone.
        /// </summary>
        public DataTable GetDataTable(Connection Connection, Encoding Encoding, string Query)
        {
            DataTable DataTable = new DataTable();

            try
            {
                DataTable = InitializeDacLibrary(Connection).GetDataTable(Encoding, Query);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataTable;
        }

        /// <summary>
        /// DataSet counterpart of the positional GetDataTable, for procedures that return several
        /// result sets; the same binding rule for a lone string applies.
        /// </summary>
        public DataSet GetDataSet(string ProcedureName, params object[] Params)
        {
            DataSet DataSet = new DataSet();

            try
            {
                DataSet = InitializeDacLibrary().GetDataSet(ProcedureName, Params);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataSet;
        }

        /// <summary>
        /// Positional procedure on the Connection's instance, returning all results as a DataSet.
        /// </summary>
        public DataSet GetDataSet(Connection Connection, string ProcedureName, params object[] Params)
        {
            DataSet DataSet = new DataSet();

            try
            {
                DataSet = InitializeDacLibrary(Connection).GetDataSet(ProcedureName, Params);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataSet;
        }

        /// <summary>
        /// Needs at least one OutputParams entry, or an explicit array, to bind here; a call with
        /// only a name and a dictionary binds to the function overload further down instead.
        /// </summary>
        public DataSet GetDataSet(string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
        {
            DataSet DataSet = new DataSet();

            try
            {
                DataSet = InitializeDacLibrary().GetDataSet(ProcedureName, InputParams, OutputParams);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataSet;
        }

        /// <summary>
        /// Connection form of the named-input procedure with output names; the same binding rule
        /// applies.
        /// </summary>
        public DataSet GetDataSet(Connection Connection, string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
        {
            DataSet DataSet = new DataSet();

            try
            {
                DataSet = InitializeDacLibrary(Connection).GetDataSet(ProcedureName, InputParams, OutputParams);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataSet;
        }


        /// <summary>
        /// Query text returning a DataSet; a single string always binds here.
        /// </summary>
        public DataSet GetDataSet(string Query)
        {
            DataSet DataSet = new DataSet();

            try
            {
                DataSet = InitializeDacLibrary().GetDataSet(Query);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataSet;
        }

        /// <summary>
        /// Query text with an Encoding, giving a DataSet.
        /// </summary>
        public DataSet GetDataSet(Encoding Encoding, string Query)
        {
            DataSet DataSet = new DataSet();

            try
            {
                DataSet = InitializeDacLibrary().GetDataSet(Encoding, Query);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataSet;
        }

        /// <summary>
        /// Query text on the Connection's instance, giving a DataSet.
        /// </summary>
        public DataSet GetDataSet(Connection Connection, string Query)
        {
            DataSet DataSet = new DataSet();

            try
            {
                DataSet = InitializeDacLibrary(Connection).GetDataSet(Query);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataSet;
        }

        /// <summary>
        /// Connection, Encoding and query, giving a DataSet.
        /// </summary>
        public DataSet GetDataSet(Connection Connection, Encoding Encoding, string Query)
        {
            DataSet DataSet = new DataSet();

            try
            {
                DataSet = InitializeDacLibrary(Connection).GetDataSet(Encoding, Query);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataSet;
        }
        #endregion

        #region Function Method
        /// <summary>
        /// Function call by name with named inputs. GetDataSet(name, dict) binds here rather than
        /// to the procedure overload with params string[], because the non-expanded form wins when
        /// no output names are given.
        /// </summary>
        public DataSet GetDataSet(string FunctionName, Dictionary<object, object> InputParams)
        {
            DataSet DataSet = new DataSet();

            try
            {
                DataSet = InitializeDacLibrary().GetDataSet(FunctionName, InputParams);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataSet;
        }

        /// <summary>
        /// Connection form of the function call; binds when exactly a Connection, a name and a
        /// dictionary are given.
        /// </summary>
        public DataSet GetDataSet(Connection Connection, string FunctionName, Dictionary<object, object> InputParams)
        {
            DataSet DataSet = new DataSet();

            try
            {
                DataSet = InitializeDacLibrary(Connection).GetDataSet(FunctionName, InputParams);
            }
            catch (Exception ex)
            {
                throw;
            }

            return DataSet;
        }
        #endregion
        #endregion

        #region Control
        #region DropDownList
        /// <summary>
        /// Code-helper overloads fill a list from the code-helper procedure for CodeHelperType and
        /// MainCode, passing empty reserved values. This one adds no blank first item.
        /// </summary>
        public void SetListItem(DropDownList DropDownList, string CodeHelperType, string MainCode)
        {
            try
            {
                setListItem(DropDownList, CodeHelperType, MainCode, string.Empty, string.Empty, string.Empty, false);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Same lookup; IsFirstRowEmpty puts an empty item before the looked-up codes.
        /// </summary>
        public void SetListItem(DropDownList DropDownList, string CodeHelperType, string MainCode
                    , bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(DropDownList, CodeHelperType, MainCode, string.Empty, string.Empty, string.Empty, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Full form: the reserved values go to the procedure as its last three arguments, in
        /// order.
        /// </summary>
        public void SetListItem(DropDownList DropDownList, string CodeHelperType, string MainCode
                   , string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(DropDownList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs the lookup on the Connection's instance, so the procedure must exist in that
        /// database.
        /// </summary>
        public void SetListItem(Connection Connection, DropDownList DropDownList, string CodeHelperType, string MainCode)
        {
            try
            {
                setListItem(Connection, DropDownList, CodeHelperType, MainCode, string.Empty, string.Empty, string.Empty, false);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Connection lookup with an optional blank first item.
        /// </summary>
        public void SetListItem(Connection Connection, DropDownList DropDownList, string CodeHelperType, string MainCode
                    , bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, DropDownList, CodeHelperType, MainCode, string.Empty, string.Empty, string.Empty, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Connection lookup with all reserved values.
        /// </summary>
        public void SetListItem(Connection Connection, DropDownList DropDownList, string CodeHelperType, string MainCode
                   , string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, DropDownList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }




        /// <summary>
        /// DataTable overloads bind caller-supplied data without a database call. ValueMember and
        /// DisplayMember are column names in DataTable.
        /// </summary>
        public void SetListItem(DropDownList DropDownList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try
            {
                setListItem(DropDownList, DataTable, ValueMember, DisplayMember, false);
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// As above, with an optional empty item at index 0.
        /// </summary>
        public void SetListItem(DropDownList DropDownList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(DropDownList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Binds the given table exactly as the overload without a Connection does.
        /// </summary>
        public void SetListItem(Connection Connection, DropDownList DropDownList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try
            {
                setListItem(Connection, DropDownList, DataTable, ValueMember, DisplayMember, false);
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Same DataTable binding, with the blank-item option.
        /// </summary>
        public void SetListItem(Connection Connection, DropDownList DropDownList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, DropDownList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region RadioButtonList
        /// <summary>
        /// RadioButtonList code-helper fill; no blank option.
        /// </summary>
        public void SetListItem(RadioButtonList RadioButtonList, string CodeHelperType, string MainCode)
        {
            try
            {
                setListItem(RadioButtonList, CodeHelperType, MainCode, string.Empty, string.Empty, string.Empty, false);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// IsFirstRowEmpty adds a radio option with empty text and value at the top.
        /// </summary>
        public void SetListItem(RadioButtonList RadioButtonList, string CodeHelperType, string MainCode
                    , bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(RadioButtonList, CodeHelperType, MainCode, string.Empty, string.Empty, string.Empty, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Full form for radio lists; the reserved values are passed through in order.
        /// </summary>
        public void SetListItem(RadioButtonList RadioButtonList, string CodeHelperType, string MainCode
                   , string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(RadioButtonList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Radio list filled from the lookup on the Connection's instance.
        /// </summary>
        public void SetListItem(Connection Connection, RadioButtonList RadioButtonList, string CodeHelperType, string MainCode)
        {
            try
            {
                setListItem(Connection, RadioButtonList, CodeHelperType, MainCode, string.Empty, string.Empty, string.Empty, false);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Connection lookup for radio lists with an optional blank option.
        /// </summary>
        public void SetListItem(Connection Connection, RadioButtonList RadioButtonList, string CodeHelperType, string MainCode
                    , bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, RadioButtonList, CodeHelperType, MainCode, string.Empty, string.Empty, string.Empty, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Connection lookup for radio lists with reserved values.
        /// </summary>
        public void SetListItem(Connection Connection, RadioButtonList RadioButtonList, string CodeHelperType, string MainCode
                   , string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, RadioButtonList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Binds caller data to a radio list; the named columns must exist in DataTable.
        /// </summary>
        public void SetListItem(RadioButtonList RadioButtonList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try
            {
                setListItem(RadioButtonList, DataTable, ValueMember, DisplayMember, false);
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Caller data for a radio list with an optional empty option.
        /// </summary>
        public void SetListItem(RadioButtonList RadioButtonList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(RadioButtonList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Same binding as the radio overload without a Connection.
        /// </summary>
        public void SetListItem(Connection Connection, RadioButtonList RadioButtonList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try
            {
                setListItem(Connection, RadioButtonList, DataTable, ValueMember, DisplayMember, false);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Radio DataTable binding with a Connection and the blank option flag.
        /// </summary>
        public void SetListItem(Connection Connection, RadioButtonList RadioButtonList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, RadioButtonList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region CheckBoxList
        /// <summary>
        /// CheckBoxList code-helper fill; no blank item.
        /// </summary>
        public void SetListItem(CheckBoxList CheckBoxList, string CodeHelperType, string MainCode)
        {
            try
            {
                setListItem(CheckBoxList, CodeHelperType, MainCode, string.Empty, string.Empty, string.Empty, false);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// For check-box lists, a blank first item is a check box with empty text and value.
        /// </summary>
        public void SetListItem(CheckBoxList CheckBoxList, string CodeHelperType, string MainCode
                    , bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(CheckBoxList, CodeHelperType, MainCode, string.Empty, string.Empty, string.Empty, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Full form for check-box lists with reserved values.
        /// </summary>
        public void SetListItem(CheckBoxList CheckBoxList, string CodeHelperType, string MainCode
                   , string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(CheckBoxList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Check-box list filled from the lookup on the Connection's instance.
        /// </summary>
        public void SetListItem(Connection Connection, CheckBoxList CheckBoxList, string CodeHelperType, string MainCode)
        {
            try
            {
                setListItem(Connection, CheckBoxList, CodeHelperType, MainCode, string.Empty, string.Empty, string.Empty, false);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Connection lookup for check-box lists with an optional blank item.
        /// </summary>
        public void SetListItem(Connection Connection, CheckBoxList CheckBoxList, string CodeHelperType, string MainCode
                    , bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, CheckBoxList, CodeHelperType, MainCode, string.Empty, string.Empty, string.Empty, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Connection lookup for check-box lists with reserved values.
        /// </summary>
        public void SetListItem(Connection Connection, CheckBoxList CheckBoxList, string CodeHelperType, string MainCode
                   , string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, CheckBoxList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Binds caller data to a check-box list.
        /// </summary>
        public void SetListItem(CheckBoxList CheckBoxList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try
            {
                setListItem(CheckBoxList, DataTable, ValueMember, DisplayMember, false);
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Caller data for a check-box list with an optional empty item.
        /// </summary>
        public void SetListItem(CheckBoxList CheckBoxList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(CheckBoxList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Same binding as the check-box overload without a Connection.
        /// </summary>
        public void SetListItem(Connection Connection, CheckBoxList CheckBoxList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try
            {
                setListItem(Connection, CheckBoxList, DataTable, ValueMember, DisplayMember, false);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Check-box DataTable binding with a Connection and the blank item flag.
        /// </summary>
        public void SetListItem(Connection Connection, CheckBoxList CheckBoxList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                setListItem(Connection, CheckBoxList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region Private Method

        /// <summary>
        /// Dispatches on the runtime type: a DropDownList, CheckBoxList or RadioButtonList, or a
        /// subclass of one, is bound, and any other object is left untouched with no error. The
        /// test, a subclass or the same type, matches what an is-check would give. Example: a table
        /// with rows A and B and IsFirstRowEmpty true gives the items blank, A, B.
        /// </summary>
        private void setListItem(object ListContainer, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                // A null ListContainer fails here with NullReferenceException before anything is
                // bound.
                if (ListContainer.GetType().IsSubclassOf(typeof(DropDownList))
                    || ListContainer.GetType() == typeof(DropDownList))
                {
                    DropDownList DropDownList = (DropDownList)ListContainer;

                    DropDownList.DataSource = DataTable;
                    DropDownList.DataTextField = DisplayMember;
                    DropDownList.DataValueField = ValueMember;
                    // Unless the control's AppendDataBoundItems is set, DataBind replaces the
                    // existing items, which is why the blank item is added only afterwards.
                    DropDownList.DataBind();

                    if (IsFirstRowEmpty)
                    {
                        // Empty text and value, so selecting it reads back as an empty string.
                        ListItem li = new ListItem(string.Empty, string.Empty);
                        // Inserted at index 0 after binding, so it stays first.
                        DropDownList.Items.Insert(0, li);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(CheckBoxList))
                    || ListContainer.GetType() == typeof(CheckBoxList))
                {
                    CheckBoxList CheckBoxList = (CheckBoxList)ListContainer;

                    CheckBoxList.DataSource = DataTable;
                    CheckBoxList.DataTextField = DisplayMember;
                    CheckBoxList.DataValueField = ValueMember;
                    CheckBoxList.DataBind();

                    if (IsFirstRowEmpty)
                    {
                        ListItem li = new ListItem(string.Empty, string.Empty);
                        // Same insertion for check-box lists: an empty check box ahead of the
                        // bound rows.
                        CheckBoxList.Items.Insert(0, li);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(RadioButtonList))
                    || ListContainer.GetType() == typeof(RadioButtonList))
                {
                    RadioButtonList RadioButtonList = (RadioButtonList)ListContainer;

                    RadioButtonList.DataSource = DataTable;
                    RadioButtonList.DataTextField = DisplayMember;
                    RadioButtonList.DataValueField = ValueMember;
                    RadioButtonList.DataBind();

                    if (IsFirstRowEmpty)
                    {
                        ListItem li = new ListItem(string.Empty, string.Empty);
                        // Same insertion for radio lists: an empty option ahead of the bound rows.
                        RadioButtonList.Items.Insert(0, li);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Binds exactly as the overload without a Connection, with the same type dispatch and
        /// blank-item handling.
        /// </summary>
        private void setListItem(Connection Connection, object ListContainer, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                if (ListContainer.GetType().IsSubclassOf(typeof(DropDownList))
                    || ListContainer.GetType() == typeof(DropDownList))
                {
                    DropDownList DropDownList = (DropDownList)ListContainer;

                    DropDownList.DataSource = DataTable;
                    DropDownList.DataTextField = DisplayMember;
                    DropDownList.DataValueField = ValueMember;
                    DropDownList.DataBind();

                    if (IsFirstRowEmpty)
                    {
                        ListItem li = new ListItem(string.Empty, string.Empty);
                        DropDownList.Items.Insert(0, li);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(CheckBoxList))
                    || ListContainer.GetType() == typeof(CheckBoxList))
                {
                    CheckBoxList CheckBoxList = (CheckBoxList)ListContainer;

                    CheckBoxList.DataSource = DataTable;
                    CheckBoxList.DataTextField = DisplayMember;
                    CheckBoxList.DataValueField = ValueMember;
                    CheckBoxList.DataBind();

                    if (IsFirstRowEmpty)
                    {
                        ListItem li = new ListItem(string.Empty, string.Empty);
                        CheckBoxList.Items.Insert(0, li);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(RadioButtonList))
                    || ListContainer.GetType() == typeof(RadioButtonList))
                {
                    RadioButtonList RadioButtonList = (RadioButtonList)ListContainer;

                    RadioButtonList.DataSource = DataTable;
                    RadioButtonList.DataTextField = DisplayMember;
                    RadioButtonList.DataValueField = ValueMember;
                    RadioButtonList.DataBind();

                    if (IsFirstRowEmpty)
                    {
                        ListItem li = new ListItem(string.Empty, string.Empty);
                        RadioButtonList.Items.Insert(0, li);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }



        /// <summary>
        /// Runs the code-helper lookup on the default connection, then binds the result using the
        /// fixed columns CODE_NAME for text and TOTAL_CODE for value. The call form depends on the
        /// database type: positional for SQL Server and MySQL, and named inputs with an output
        /// parameter for Oracle. Any other type throws before the control is touched.
        /// </summary>
        private void setListItem(object ListContainer, string CodeHelperType, string MainCode
            , string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                // Resolved here only to read DataBaseType; the GetDataTable call below resolves
                // the default instance again through the cache.
                var dl = InitializeDacLibrary();
                // Replaced in every supported case, and the default case throws, so the empty
                // table is never bound.
                DataTable dt = new DataTable();

                switch (dl.DataBaseType)
                {
                    case DataBaseType.SqlServer:
                        // Six positional arguments in the procedure's order: type, main code, an
                        // empty query value, then the three reserved values.
                        dt = GetDataTable("CHP_AJAX_CODEHELPER", new object[] { CodeHelperType
                                                                    , MainCode, string.Empty
                                                                    , Reserved1
                                                                    , Reserved2, Reserved3 });
                        break;

                    case DataBaseType.MySql:
                        // MySQL uses the same procedure name and argument order as SQL Server.
                        dt = GetDataTable("CHP_AJAX_CODEHELPER", new object[] { CodeHelperType
                                                                    , MainCode, string.Empty
                                                                    , Reserved1
                                                                    , Reserved2, Reserved3 });
                        break;

                    case DataBaseType.Oracle:
                        // Oracle gets the same six inputs by name, in the same order, along with a
                        // package-qualified procedure name.
                        Dictionary<object, object> InputParams = new Dictionary<object, object>();
                        InputParams.Add("I_CODEHELPERTYPE", CodeHelperType);
                        InputParams.Add("I_MAIN_CODE", MainCode);
                        InputParams.Add("I_QUERY", string.Empty);
                        InputParams.Add("I_RESERVED1", Reserved1);
                        InputParams.Add("I_RESERVED2", Reserved2);
                        InputParams.Add("I_RESERVED3", Reserved3);

                        // O_CODEHELPER is passed as the output parameter name, so this binds to
                        // the overload with params string[].
                        dt = GetDataTable("PKG_IXVIVEX.CHP_AJAX_CODEHELPER"
                                                , InputParams, "O_CODEHELPER");
                        break;

                    default:
                        // The message comes from LanguageManager, so its text follows the current
                        // culture.
                        throw new ArgumentException(LanguageManager.GetString("Not_supported_database_type"));

                }

                // The result must contain CODE_NAME and TOTAL_CODE columns; DataBind fails if
                // either column is missing.
                if (ListContainer.GetType().IsSubclassOf(typeof(DropDownList))
                        || ListContainer.GetType() == typeof(DropDownList))
                {
                    DropDownList DropDownList = (DropDownList)ListContainer;

                    DropDownList.DataSource = dt;
                    DropDownList.DataTextField = "CODE_NAME";
                    DropDownList.DataValueField = "TOTAL_CODE";
                    DropDownList.DataBind();

                    if (IsFirstRowEmpty)
                    {
                        ListItem li = new ListItem(string.Empty, string.Empty);
                        // The blank item is inserted after binding, so it sits above the looked-up
                        // codes.
                        DropDownList.Items.Insert(0, li);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(CheckBoxList))
                    || ListContainer.GetType() == typeof(CheckBoxList))
                {
                    CheckBoxList CheckBoxList = (CheckBoxList)ListContainer;

                    CheckBoxList.DataSource = dt;
                    CheckBoxList.DataTextField = "CODE_NAME";
                    CheckBoxList.DataValueField = "TOTAL_CODE";
                    CheckBoxList.DataBind();

                    if (IsFirstRowEmpty)
                    {
                        ListItem li = new ListItem(string.Empty, string.Empty);
                        // Same blank-first rule for check-box lists.
                        CheckBoxList.Items.Insert(0, li);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(RadioButtonList))
                    || ListContainer.GetType() == typeof(RadioButtonList))
                {
                    RadioButtonList RadioButtonList = (RadioButtonList)ListContainer;

                    RadioButtonList.DataSource = dt;
                    RadioButtonList.DataTextField = "CODE_NAME";
                    RadioButtonList.DataValueField = "TOTAL_CODE";
                    RadioButtonList.DataBind();

                    if (IsFirstRowEmpty)
                    {
                        ListItem li = new ListItem(string.Empty, string.Empty);
                        // Same blank-first rule for radio lists.
                        RadioButtonList.Items.Insert(0, li);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Connection form of the lookup: the database type is read from the instance for this
        /// Connection, and the procedure runs against that database.
        /// </summary>
        private void setListItem(Connection Connection, object ListContainer, string CodeHelperType, string MainCode
            , string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                // Resolving here and again inside GetDataTable(Connection, ...) yields the same
                // cached entry, since both use this Connection's plain string.
                var dl = InitializeDacLibrary(Connection);
                DataTable dt = new DataTable();

                switch (dl.DataBaseType)
                {
                    case DataBaseType.SqlServer:
                        // Same six positional arguments as the default-connection path, sent to
                        // the Connection's database.
                        dt = GetDataTable(Connection, "CHP_AJAX_CODEHELPER", new object[] { CodeHelperType
                                                                    , MainCode, string.Empty
                                                                    , Reserved1
                                                                    , Reserved2, Reserved3 });
                        break;

                    case DataBaseType.MySql:
                        dt = GetDataTable(Connection, "CHP_AJAX_CODEHELPER", new object[] { CodeHelperType
                                                                    , MainCode, string.Empty
                                                                    , Reserved1
                                                                    , Reserved2, Reserved3 });
                        break;

                    case DataBaseType.Oracle:
                        // Named inputs for Oracle, matching the default-connection branch.
                        Dictionary<object, object> InputParams = new Dictionary<object, object>();
                        InputParams.Add("I_CODEHELPERTYPE", CodeHelperType);
                        InputParams.Add("I_MAIN_CODE", MainCode);
                        InputParams.Add("I_QUERY", string.Empty);
                        InputParams.Add("I_RESERVED1", Reserved1);
                        InputParams.Add("I_RESERVED2", Reserved2);
                        InputParams.Add("I_RESERVED3", Reserved3);

                        dt = GetDataTable(Connection, "PKG_IXVIVEX.CHP_AJAX_CODEHELPER"
                                                , InputParams, "O_CODEHELPER");
                        break;

                    default:
                        // An unsupported type throws before binding, leaving the control as it
                        // was.
                        throw new ArgumentException(LanguageManager.GetString("Not_supported_database_type"));

                }

                // Binding is identical to the default-connection version: CODE_NAME for text,
                // TOTAL_CODE for value.
                if (ListContainer.GetType().IsSubclassOf(typeof(DropDownList))
                        || ListContainer.GetType() == typeof(DropDownList))
                {
                    DropDownList DropDownList = (DropDownList)ListContainer;

                    DropDownList.DataSource = dt;
                    DropDownList.DataTextField = "CODE_NAME";
                    DropDownList.DataValueField = "TOTAL_CODE";
                    DropDownList.DataBind();

                    if (IsFirstRowEmpty)
                    {
                        ListItem li = new ListItem(string.Empty, string.Empty);
                        DropDownList.Items.Insert(0, li);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(CheckBoxList))
                    || ListContainer.GetType() == typeof(CheckBoxList))
                {
                    CheckBoxList CheckBoxList = (CheckBoxList)ListContainer;

                    CheckBoxList.DataSource = dt;
                    CheckBoxList.DataTextField = "CODE_NAME";
                    CheckBoxList.DataValueField = "TOTAL_CODE";
                    CheckBoxList.DataBind();

                    if (IsFirstRowEmpty)
                    {
                        ListItem li = new ListItem(string.Empty, string.Empty);
                        CheckBoxList.Items.Insert(0, li);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(RadioButtonList))
                    || ListContainer.GetType() == typeof(RadioButtonList))
                {
                    RadioButtonList RadioButtonList = (RadioButtonList)ListContainer;

                    RadioButtonList.DataSource = dt;
                    RadioButtonList.DataTextField = "CODE_NAME";
                    RadioButtonList.DataValueField = "TOTAL_CODE";
                    RadioButtonList.DataBind();

                    if (IsFirstRowEmpty)
                    {
                        ListItem li = new ListItem(string.Empty, string.Empty);
                        RadioButtonList.Items.Insert(0, li);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion
        #endregion

        #region ExcelHandler
        /// <summary>
        /// Filtering is delegated to the default DacLibrary even though the table is already in
        /// memory; this overload passes -1 as MaxRowCount.
        /// </summary>
        public DataTable FilterTable(DataTable DataTable, string Filter)
        {
            return InitializeDacLibrary().FilterTable(DataTable, Filter, -1);
        }

        /// <summary>
        /// Resolves, and creates if needed, the Connection's instance just to filter, passing -1 as
        /// MaxRowCount.
        /// </summary>
        public DataTable FilterTable(Connection Connection, DataTable DataTable, string Filter)
        {
            return InitializeDacLibrary(Connection).FilterTable(DataTable, Filter, -1);
        }

        /// <summary>
        /// MaxRowCount is passed through as given.
        /// </summary>
        public DataTable FilterTable(DataTable DataTable, string Filter
                    , int MaxRowCount)
        {
            return InitializeDacLibrary().FilterTable(DataTable, Filter, MaxRowCount);
        }

        /// <summary>
        /// Connection variant with an explicit MaxRowCount.
        /// </summary>
        public DataTable FilterTable(Connection Connection, DataTable DataTable, string Filter
                    , int MaxRowCount)
        {
            return InitializeDacLibrary(Connection).FilterTable(DataTable, Filter, MaxRowCount);
        }

        /// <summary>
        /// Excel conversion always goes through the default instance; the overloads add sheet
        /// index, header flag and data-expression flag in turn, and the values used when these are
        /// left out are DacLibrary's.
        /// </summary>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath)
        {
            return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath);
        }

        /// <summary>
        /// SheetIndex selects the sheet; whether it counts from zero or one is DacLibrary's rule.
        /// </summary>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath
            , int SheetIndex)
        {
            return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex);
        }

        /// <summary>
        /// IsFirstRowColumnHeader is passed through to DacLibrary, which decides whether the first
        /// row becomes column names.
        /// </summary>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath
            , int SheetIndex, bool IsFirstRowColumnHeader)
        {
            return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex
                                            , IsFirstRowColumnHeader);
        }

        /// <summary>
        /// All four options passed through to the default instance.
        /// </summary>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath
            , int SheetIndex, bool IsFirstRowColumnHeader, bool IgnoreDataExpression)
        {
            return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex
                            , IsFirstRowColumnHeader, IgnoreDataExpression);
        }

        /// <summary>
        /// DataSet form of the Excel conversion, through the default instance.
        /// </summary>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath)
        {
            return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath);
        }

        /// <summary>
        /// DataSet conversion with a sheet index.
        /// </summary>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath
            , int SheetIndex)
        {
            return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex);
        }

        /// <summary>
        /// DataSet conversion with sheet index and header flag.
        /// </summary>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath
            , int SheetIndex, bool IsFirstRowColumnHeader)
        {
            return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex
                                        , IsFirstRowColumnHeader);
        }

        /// <summary>
        /// DataSet conversion with all options.
        /// </summary>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath
            , int SheetIndex, bool IsFirstRowColumnHeader, bool IgnoreDataExpression)
        {
            return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex
                                        , IsFirstRowColumnHeader, IgnoreDataExpression);
        }

        #endregion ExcelHandler

        #region UserInfo

        /// <summary>
        /// Reads the cookie through UserInfo from the current web request.
        /// </summary>
        public string GetCookie(string CookieName)
        {
            return UserInfo.GetCookieFromWeb(CookieName);
        }

        /// <summary>
        ///  Web에만 사용가능하며, Cookie의 값이 null이면 예외
        /// </summary>
        public void SetCookie(string CookieName, object CookieValue)
        {
            UserInfo.SetCookieToWeb(CookieName, CookieValue);
        }

        /// <summary>
        /// Web에만 사용가능하며, Cookie의 값이 null이면 예외
        /// </summary>
        public void SetCookie(string CookieName, object CookieValue, string DomainName)
        {
            UserInfo.SetCookieToWeb(CookieName, CookieValue, DomainName);
        }

        /// <summary>
        /// Web에만 사용가능하며, Cookie의 값이 null이면 예외
        /// </summary>
        public void SetCookie(string CookieName, object CookieValue, string DomainName, string Path)
        {
            UserInfo.SetCookieToWeb(CookieName, CookieValue, DomainName, Path);
        }

        #region Expire

        /// <summary>
        /// Web에만 사용가능하며, Cookie의 값이 null이면 예외
        /// </summary>
        public void SetCookie(string CookieName, object CookieValue, DateTime Expire)
        {
            // Expire is System.DateTime because of the alias at the top.
            UserInfo.SetCookieToWeb(CookieName, CookieValue, Expire);
        }

        /// <summary>
        /// Web에만 사용가능하며, Cookie의 값이 null이면 예외
        /// </summary>
        public void SetCookie(string CookieName, object CookieValue, string DomainName
            , DateTime Expire)
        {
            UserInfo.SetCookieToWeb(CookieName, CookieValue, DomainName, Expire);
        }

        /// <summary>
        /// Web에만 사용가능하며, Cookie의 값이 null이면 예외
        /// </summary>
        public void SetCookie(string CookieName, object CookieValue, string DomainName
            , string Path, DateTime Expire)
        {
            UserInfo.SetCookieToWeb(CookieName, CookieValue, DomainName, Path, Expire); ;
        }
        #endregion
        #endregion UserInfo

        #region LanguageManager
        /// <summary>
        /// Looks up a localized string by key through LanguageManager, the same source that
        /// supplies the unsupported-database message.
        /// </summary>
        public string GetLanguage(string LanguageName)
        {
            return LanguageManager.GetString(LanguageName);
        }

        /// <summary>
        /// A read-only property despite its Get prefix; LanguageManager is asked again on each
        /// access.
        /// </summary>
        public string GetCurrentCultureName
        {
            get { return LanguageManager.GetCurrentCultureName; }
        }

        #endregion LanguageManager

        #region MagicNumber(File Verification)
        /// <summary>
        /// Identifies the file from its content through MagicNumber rather than from its extension;
        /// the path must be a physical file path on the server.
        /// </summary>
        public FileType GetFileType(string PhysicalFilePath)
        {
            //https://en.wikipedia.org/wiki/List_of_file_signatures
            try
            {
                return MagicNumber.GetFileType(PhysicalFilePath);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region  DES
        /// <summary>
        /// Overloads without a key leave the key choice to DES. A value round-trips only if it is
        /// decrypted with the same key and the same DES or TripleDES variant used to encrypt it.
        /// </summary>
        public string GetEncryptDES(string Value)
        {
            return DES.GetEncryptDES(Value);
        }
        public string GetEncryptDES(string Value, string DESKey)
        {
            return DES.GetEncryptDES(Value, DESKey);
        }
        /// <summary>
        /// The TripleDES methods are a separate scheme, so their output cannot be decrypted with
        /// GetDecryptDES.
        /// </summary>
        public string GetEncryptTripleDES(string Value)
        {
            return DES.GetEncryptTripleDES(Value);
        }

        public string GetEncryptTripleDES(string Value, string TripleDESKey)
        {
            return DES.GetEncryptTripleDES(Value, TripleDESKey);
        }

        /// <summary>
        /// Reverses GetEncryptDES(Value) when no key is given on either side.
        /// </summary>
        public string GetDecryptDES(string Value)
        {
            return DES.GetDecryptDES(Value);
        }
        public string GetDecryptDES(string Value, string DESKey)
        {
            return DES.GetDecryptDES(Value, DESKey);
        }
        /// <summary>
        /// Reverses GetEncryptTripleDES(Value).
        /// </summary>
        public string GetDecryptTripleDES(string Value)
        {
            return DES.GetDecryptTripleDES(Value);
        }

        public string GetDecryptTripleDES(string Value, string TripleDESKey)
        {
            return DES.GetDecryptTripleDES(Value, TripleDESKey);
        }
        #endregion

        #region RSA
        /// <summary>
        /// Set only by CreateRSAKeys and null until then; the private setter keeps callers from
        /// replacing it.
        /// </summary>
        public string RSAPublicKey { get; private set; }
        public string RSAPrivateKey { get; private set; }

        /// <summary>
        /// Creates a key pair, storing index 0 as the public key and index 1 as the private key;
        /// the new RSA object also replaces the rsa field.
        /// </summary>
        public void CreateRSAKeys()
        {
            try
            {
                rsa = new RSA();
                string[] DefaultKeys = rsa.CreateKeys();
                RSAPublicKey = DefaultKeys[0];
                RSAPrivateKey = DefaultKeys[1];
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// A backslash is doubled and CR and LF are replaced by the two-character texts \r and \n
        /// before encryption. The decrypt methods reverse this, so multi-line values come back with
        /// their line breaks.
        /// </summary>
        public string GetEncryptRSAPublicPath(string PublicKeyPath, string Value)
        {
            //개행문자 변환
            Value = Value.Replace(@"\", @"\\");
            // Backslashes are doubled first, on the line above; escaping CR and LF afterwards
            // keeps the backslash each of these adds from being doubled again. Example: a\b
            // followed by CR LF becomes the text a\\b\r\n.
            Value = Value.Replace("\r", @"\r");
            Value = Value.Replace("\n", @"\n");

            rsa = new RSA();
            // The key is read from the XML file at PublicKeyPath on every call and is not cached.
            rsa.LoadPublicFromXmlPath(PublicKeyPath);
            // The UTF-8 bytes of the escaped text are encrypted, and the ciphertext is returned as
            // Base64, which is the form the decrypt methods expect.
            byte[] OriginalByte = System.Text.Encoding.UTF8.GetBytes(Value);
            return Convert.ToBase64String(rsa.EncryptPublic(OriginalByte));
        }

        /// <summary>
        /// Same as the path variant, except that the public key XML is passed as a string; a null
        /// Value throws NullReferenceException at the first Replace.
        /// </summary>
        public string GetEncryptRSAPublicString(string PublicKeyString, string Value)
        {
            //개행문자 변환
            Value = Value.Replace(@"\", @"\\");
            Value = Value.Replace("\r", @"\r");
            Value = Value.Replace("\n", @"\n");

            rsa = new RSA();
            rsa.LoadPublicFromXmlString(PublicKeyString);
            byte[] OriginalByte = System.Text.Encoding.UTF8.GetBytes(Value);
            return Convert.ToBase64String(rsa.EncryptPublic(OriginalByte));
        }

        /// <summary>
        /// Private-key variant; escaping, UTF-8 encoding and Base64 output are the same as for the
        /// public-key methods.
        /// </summary>
        public string GetEncryptRSAPrivatePath(string PrivateKeyPath, string Value)
        {
            //개행문자 변환
            Value = Value.Replace(@"\", @"\\");
            Value = Value.Replace("\r", @"\r");
            Value = Value.Replace("\n", @"\n");

            rsa = new RSA();
            rsa.LoadPrivateFromXmlPath(PrivateKeyPath);

            byte[] OriginalByte = System.Text.Encoding.UTF8.GetBytes(Value);

            return Convert.ToBase64String(rsa.EncryptPrivate(OriginalByte));
        }

        /// <summary>
        /// Private key given as an XML string; otherwise identical to the private-path variant.
        /// </summary>
        public string GetEncryptRSAPrivateString(string PrivateKeyString, string Value)
        {
            //개행문자 변환
            Value = Value.Replace(@"\", @"\\");
            Value = Value.Replace("\r", @"\r");
            Value = Value.Replace("\n", @"\n");

            rsa = new RSA();
            rsa.LoadPrivateFromXmlString(PrivateKeyString);

            byte[] OriginalByte = System.Text.Encoding.UTF8.GetBytes(Value);
            return Convert.ToBase64String(rsa.EncryptPrivate(OriginalByte));
        }

        /// <summary>
        /// The decrypted text gets \r and \n turned back into CR and LF and a doubled backslash
        /// into one, in a single pass, so a literal backslash-r or backslash-n in the original
        /// text comes back unchanged.
        /// </summary>
        public string GetDecryptRSAPublicPath(string PublicKeyPath, string Value)
        {
            rsa = new RSA();
            rsa.LoadPublicFromXmlPath(PublicKeyPath);
            // FromBase64String throws FormatException if Value is not valid Base64, before any
            // decryption takes place.
            byte[] CipherByte = Convert.FromBase64String(Value);
            byte[] DecryptValue = rsa.DecryptPublic(CipherByte);

            // The pattern matches a backslash followed by a backslash, r or n, left to right
            // without overlap. Example: decrypted text made of a, two backslashes and n matches
            // the pair first, giving a followed by a literal backslash and n rather than a line
            // break.
            return System.Text.RegularExpressions.Regex.Replace(System.Text.Encoding.UTF8.GetString(DecryptValue), @"\\[\\rn]", m => m.Value == @"\r" ? "\r" : m.Value == @"\n" ? "\n" : @"\");
        }

        /// <summary>
        /// Public key given as an XML string; decoding and unescaping work as in the path variant.
        /// </summary>
        public string GetDecryptRSAPublicString(string PublicKeyString, string Value)
        {
            rsa = new RSA();
            rsa.LoadPublicFromXmlString(PublicKeyString);
            byte[] CipherByte = Convert.FromBase64String(Value);
            byte[] DecryptValue = rsa.DecryptPublic(CipherByte);

            return System.Text.RegularExpressions.Regex.Replace(System.Text.Encoding.UTF8.GetString(DecryptValue), @"\\[\\rn]", m => m.Value == @"\r" ? "\r" : m.Value == @"\n" ? "\n" : @"\");
        }

        /// <summary>
        /// Private key loaded from a file, followed by the same Base64 decoding and unescaping.
        /// </summary>
        public string GetDecryptRSAPrivatePath(string PrivateKeyPath, string Value)
        {
            rsa = new RSA();
            rsa.LoadPrivateFromXmlPath(PrivateKeyPath);
            byte[] CipherByte = Convert.FromBase64String(Value);
            byte[] DecryptValue = rsa.DecryptPrivate(CipherByte);

            return System.Text.RegularExpressions.Regex.Replace(System.Text.Encoding.UTF8.GetString(DecryptValue), @"\\[\\rn]", m => m.Value == @"\r" ? "\r" : m.Value == @"\n" ? "\n" : @"\");
        }

        /// <summary>
        /// Private key given as an XML string, followed by the same decoding and unescaping.
        /// </summary>
        public string GetDecryptRSAPrivateString(string PrivateKeyString, string Value)
        {
            rsa = new RSA();
            rsa.LoadPrivateFromXmlString(PrivateKeyString);
            byte[] CipherByte = Convert.FromBase64String(Value);
            byte[] DecryptValue = rsa.DecryptPrivate(CipherByte);

            return System.Text.RegularExpressions.Regex.Replace(System.Text.Encoding.UTF8.GetString(DecryptValue), @"\\[\\rn]", m => m.Value == @"\r" ? "\r" : m.Value == @"\n" ? "\n" : @"\");
        }
        #endregion RSA

        #region  Email
        /// <summary>
        /// Copied to each SMTPServer when a message is sent, so a change affects later sends only.
        /// </summary>
        public bool TraceSmtpLog { get; set; }

        /// <summary>
        /// Wraps To in a one-element list and sends as HTML with no Cc or Bcc. An SmtpException
        /// from the full overload already arrives here as ArgumentException, so it passes through
        /// the general rethrow.
        /// </summary>
        public void SendEmail(string From, string To
                    , string Subject, string Body)
        {
            try
            {
                ArrayList ToArraylist = new ArrayList();
                ToArraylist.Add(To);

                this.SendEmail(From, ToArraylist, null, null
                                , Subject, Body, MessageType.Html);
            }
            catch (SmtpException ex)
            {
                throw new ArgumentException("[" + ex.Source + @"] " + ex.Message);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Cc is a single address. A null Cc still becomes a one-element list holding null, which
        /// then gets assigned, unlike passing null directly to the full overload.
        /// </summary>
        public void SendEmail(string From, string To, string Cc
            , string Subject, string Body)
        {
            try
            {
                ArrayList ToArraylist = new ArrayList();
                ToArraylist.Add(To);

                ArrayList CcArraylist = new ArrayList();
                CcArraylist.Add(Cc);

                this.SendEmail(From, ToArraylist, CcArraylist, null
                                , Subject, Body, MessageType.Html);
            }
            catch (SmtpException ex)
            {
                throw new ArgumentException("[" + ex.Source + @"] " + ex.Message);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Adds a one-element Bcc list in the same way; the body is always sent as HTML.
        /// </summary>
        public void SendEmail(string From, string To, string Cc, string Bcc
            , string Subject, string Body)
        {
            try
            {
                ArrayList ToArraylist = new ArrayList();
                ToArraylist.Add(To);

                ArrayList CcArraylist = new ArrayList();
                CcArraylist.Add(Cc);

                ArrayList BccArraylist = new ArrayList();
                BccArraylist.Add(Bcc);

                this.SendEmail(From, ToArraylist, CcArraylist, BccArraylist
                                , Subject, Body, MessageType.Html);
            }
            catch (SmtpException ex)
            {
                throw new ArgumentException("[" + ex.Source + @"] " + ex.Message);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds an EmailMessage and sends it through a new SMTPServer. A null Cc or Bcc is not
        /// assigned, so the message keeps its own values for them. MessageType is used as given,
        /// while the string overloads always pass Html.
        /// </summary>
        public void SendEmail(string From, ArrayList To, ArrayList Cc, ArrayList Bcc
            , string Subject, string Body, MessageType MessageType)
        {
            try
            {
                EmailMessage EmailMessage = new EmailMessage();
                EmailMessage.From = From;
                EmailMessage.To = To;
                if (Cc != null) EmailMessage.Cc = Cc;
                if (Bcc != null) EmailMessage.Bcc = Bcc;
                EmailMessage.Subject = Subject;
                EmailMessage.Body = Body;
                EmailMessage.MessageType = MessageType;

                // Server settings come from SMTPServer itself; this method supplies only the trace
                // flag and the message.
                SMTPServer smtp = new SMTPServer();
                smtp.TraceSmtpLog = this.TraceSmtpLog;
                smtp.EmailMessage = EmailMessage;
                smtp.Send();
            }
            catch (SmtpException ex)
            {
                // The SmtpException becomes an ArgumentException whose message is the source in
                // brackets followed by the original message; only the Source and Message are kept.
                throw new ArgumentException(@"[" + ex.Source + @"] " + ex.Message);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion

        #region DateTime
        /// <summary>
        /// The epoch, time zone and unit are those of IXVIVEX.Common.DateTime.
        /// </summary>
        public DateTime ConvertFromUnixTimestamp(double Timestamp)
        {
            // The result is System.DateTime through the alias; the conversion itself belongs to
            // IXVIVEX.Common.DateTime.
            return IXVIVEX.Common.DateTime.ConvertFromUnixTimestamp(Timestamp);
        }

        public double ConvertToUnixTimestamp(DateTime Date)
        {
            return IXVIVEX.Common.DateTime.ConvertToUnixTimestamp(Date);
        }

        /// <summary>
        /// The accepted input formats and the behaviour on bad input are those of
        /// IXVIVEX.Common.DateTime.ParseDate.
        /// </summary>
        public DateTime ParseDate(string Input)
        {
            return IXVIVEX.Common.DateTime.ParseDate(Input);
        }
        #endregion

        #region Miscellaneous
        /// <summary>
        /// 1, "1", true, "true", "Y" => true
        /// </summary>
        public bool GetBool(object _objVal)
        {
            return Miscellaneous.GetBool(_objVal);
        }

        /// <summary>
        /// 1 => true
        /// Else => false
        /// </summary>
        public bool GetBool(int _intVal)
        {
            return Miscellaneous.GetBool(_intVal);
        }

        /// <summary>
        /// "1", "true", "Y" => true
        /// Else => false
        /// </summary>
        public bool GetBool(string _strVal)
        {
            return Miscellaneous.GetBool(_strVal);
        }

        /// <summary>
        /// DB_AMT형태의 문자열로 변환
        /// </summary>
        public string GetNumber(object Value)
        {
            return Miscellaneous.GetNumber(Value);
        }

        /// <summary>
        /// DB_AMT형태의 문자열로 변환
        /// </summary>
        public string GetNumber(object Value, int Decnum)
        {
            return Miscellaneous.GetNumber(Value, Decnum);
        }


        /// <summary>
        ///  길이를 MB, GB, TB 단위로 반환
        /// </summary>
        public string GetDataAmount(long DataLength)
        {
            return Miscellaneous.GetDataAmount(DataLength);
        }

        /// <summary>
        /// 시스템 및 파일명에 안전한 코드를 반환
        /// </summary>
        public string GetUniqueID
        {
            // A property, so each read asks Miscellaneous again.
            get { return Miscellaneous.UniqueID; }
        }

        /// <summary>
        /// 대소문자, 숫자로 구성된 MaxSize 길이의 안전한 난수키를 반환
        /// </summary>
        public string GetUniqueKey(int MaxSize)
        {
            try
            {
                return Miscellaneous.GetUniqueKey(MaxSize);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// QueryString의 값을 조회(ContainsKey 체크)
        /// </summary>
        public string GetQueryString(string _strKeyName)
        {
            // Returns an empty string when the key is absent, so a missing key and an empty value
            // look the same. A repeated key comes back comma-joined, for example id=1&id=2 gives
            // 1,2. Request is the hosting page's request.
            string value = string.Empty;
            if (Request.QueryString[_strKeyName] != null)
                value = Request.QueryString[_strKeyName].ToString();

            return value;
        }

        /// <summary>
        /// 문자열에서 특정 Attribute의 값을 추출
        /// </summary>
        public string GetAttributeValue(string Source, string Key, string Seperator)
        {
            return Miscellaneous.GetAttributeValue(Source, Key, Seperator);
        }

        /// <summary>
        /// CPU, MB, SIZE이 조합된 고유ID을 반환
        /// </summary>
        public string GetComputerID()
        {
            return Miscellaneous.GetComputerID();
        }

        /// <summary>
        /// Machine Name을 반환
        /// </summary>
        public string GetComputerName()
        {
            return Miscellaneous.GetComputerName();
        }

        /// <summary>
        /// Username을 반환
        /// </summary>
        public string GetUserName()
        {
            return Miscellaneous.GetUserName();
        }

        /// <summary>
        /// Domain을 반환
        /// </summary>
        public string GetDomainName()
        {
            return Miscellaneous.GetDomainName();
        }

        /// <summary>
        /// Web => IIS / Win => 실행파일
        /// </summary>
        public string GetSiteName()
        {
            return Miscellaneous.GetSiteName();
        }

        /// <summary>
        /// Web => Virtural App Path
        /// </summary>
        public string GetAppName()
        {
            return Miscellaneous.GetAppName();
        }

        /// <summary>
        ///  Assembly Version을 반환
        /// </summary>
        public string GetAppVersion()
        {
            return Miscellaneous.GetAppVersion();
        }

        /// <summary>
        /// Windows,Unix, Apple을 반환
        /// </summary>
        public string GetPlatformName()
        {
            return Miscellaneous.GetPlatformName();
        }

        /// <summary>
        /// OS 버전을 반환
        /// </summary>
        public string GetOSVersion()
        {
            return Miscellaneous.GetOSVersion();
        }

        /// <summary>
        /// OS 상세 버전 반환
        /// </summary>
        public string GetOSDetailVersion()
        {
            return Miscellaneous.GetOSDetailVersion();
        }

        /// <summary>
        /// OS 친숙한 버전을 반환
        /// </summary>
        public string GetOSFriendlyVersion()
        {
            return Miscellaneous.GetOSFriendlyVersion();
        }

        /// <summary>
        /// Local에 할당됐거나 Client의 IP Address를 반환
        /// </summary>
        public string GetIPAddress()
        {
            return Miscellaneous.GetIPAddress();
        }

        /// <summary>
        /// 실행중인 ProcessName과 실행파일 경로
        /// </summary>
        private string GetProcessInfo()
        {
            // Builds one line per distinct process name, keeping the first process of each name,
            // ordered by name, in the form [T]title;[P]name;[L]path followed by CRLF. A process
            // with no window whose module can't be read gives [T];[P]name;[L].
            string Source = string.Empty;
            try
            {
                // GroupBy followed by FirstOrDefault keeps one process for each name; each group
                // has at least one member, so OrderBy never sees null.
                var processes = Process.GetProcesses()
                                        .GroupBy(x => x.ProcessName)
                                        .Select(y => y.FirstOrDefault())
                                        .OrderBy(t => t.ProcessName)
                                        .ToArray();

                foreach (var item in processes)
                {
                    string strPath = string.Empty;
                    try
                    {
                        // Modules[0] is the process's main module. Reading it can throw for
                        // processes that have exited or cannot be accessed; the path then stays
                        // empty and the loop continues.
                        strPath = item.Modules[0].FileName;
                    }
                    catch { }

                    Source += string.Format(@"[T]{0};[P]{1};[L]{2}" + "\r\n"
                                , item.MainWindowTitle, item.ProcessName, strPath);
                }
            }
            catch
            {
            }
            // Any failure while listing processes returns the lines built so far, which may be an
            // empty string.
            return Source;
        }
        #endregion

        #region ErrorReport
        /// <summary>
        /// Creates a new ErrorReport for each call and returns its HTML for the given exception.
        /// </summary>
        public string GetErrorReportHtml(Exception Exception)
        {
            string RetVal = string.Empty;
            try
            {
                RetVal = new IXVIVEX.Common.ErrorReport().GetErrorReportHtml(Exception);
            }
            catch (Exception ex)
            {
                throw;
            }

            return RetVal;
        }
        #endregion
    }
}
