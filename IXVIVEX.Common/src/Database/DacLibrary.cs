/*
 * Puts SQL Server, Oracle, MySQL, SQLite, Mdb and SAP back ends behind one class. A constructor
 * takes a connection entry from configuration or from the caller, keeps its string and Encryption
 * flag, sets DataBaseType from the provider name and creates the matching backend library. Public
 * methods switch on DataBaseType, or on a passed type, and forward to that library. Query methods
 * hold a per-instance lock and open and close around each call unless a transaction is active or
 * KeepDatabaseConnection is set; commit and rollback always close. Static connection tests, a
 * per-call SAP runner, row filtering and Excel conversion sit alongside.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;

using IXVIVEX.Common;
using IXVIVEX.International;

namespace IXVIVEX.Common.Database
{
    /// <summary>
    /// 데이터 액세스 컴포넌트 라이브러리
    /// </summary>
    public class DacLibrary : IDisposable
    {
        /// <summary>
        /// The constructors fill at most one of the fields from _sqlLib to _mdbLib: the one for the
        /// configured provider. The rest stay null. Every dispatcher below reads the field for its
        /// type without creating it, so DataBaseType and the filled field must agree.
        /// </summary>
        private SqlServerLibrary _sqlLib;
        private OracleLibrary _oraLib;
        /// <summary>
        /// Not set by a constructor. GetDataSet(FunctionName, InputParams) assigns a new SapLibrary
        /// here on each call, replacing whatever the field held before.
        /// </summary>
        private SapLibrary _sapLib;
        private MySqlLibrary _mySqlLib;
        private SQLiteLibrary _sqliteLib;
        private MdbLibrary _mdbLib;
        /// <summary>
        /// Created on the first Excel conversion call and reused by every later one. It does not
        /// depend on DataBaseType or the connection string.
        /// </summary>
        private ExcelLibrary _excLib;

        #region 필드
        /// <summary>
        /// The query and procedure methods lock on this object, so calls on one instance run one at
        /// a time. They set ProcedureName, Params or InputParams on the shared library and then
        /// execute, and a concurrent call could change those settings in between. Open, Close,
        /// Begin, Commit, Rollback and the Excel methods do not take this lock.
        /// </summary>
        private object _lockObject = new object();
        /// <summary>
        /// Initial timeout. The query methods treat 30 as leaving the library's own setting alone
        /// and forward only other values. For example, after ConnectionTimeOut = 120, each query
        /// assigns 120 to the library before it executes.
        /// </summary>
        private int _intConnectionTimeOut = 30;
        #endregion

        #region 생성자 및 소멸자

        /// <summary>
        /// see <see cref="DacLibrary"/> class's detail.
        /// </summary>
        public DacLibrary()
        {
            try
            {
                // On a new instance ConnectionString is still null at this point, so this branch
                // runs every time and the configuration is always read.
                if (string.IsNullOrEmpty(this.ConnectionString))
                {
                    Configuration.Connection _configConnection = null;
                    // HttpRuntime.AppDomainAppId is non-null only inside an ASP.NET application
                    // domain. Web-hosted code therefore reads its entry through WebConfiguration,
                    // and any other process reads it through WinConfiguration.
                    if (System.Web.HttpRuntime.AppDomainAppId != null)
                    {
                        _configConnection = WebConfiguration.GetDefaultConnection();
                    }
                    else
                    {
                        _configConnection = WinConfiguration.GetDefaultConnection();
                    }

                    // The flag is stored before the branch below, which reads it to decide how
                    // ConnectionStringPlainText is produced.
                    this.Encryption = _configConnection.Encryption;

                    // ConnectionString keeps the configured form, encrypted or not. The Open calls
                    // below receive it together with the Encryption flag.
                    // ConnectionStringPlainText is only exposed as a property and is not read by
                    // any method in this class.
                    this.ConnectionString = _configConnection.ConnectionString;
                    if(this.Encryption)
                    { 
                        // When Encryption is true, only the plain-text copy is passed through
                        // DES.GetDecryptTripleDES. The stored ConnectionString stays as
                        // configured.
                        this.ConnectionStringPlainText = IXVIVEX.Common.Encryption.DES.GetDecryptTripleDES(_configConnection.ConnectionString);
                    }
                    else
                    {
                        this.ConnectionStringPlainText = _configConnection.ConnectionString;
                    }
                    
                    // The provider name picks both DataBaseType and the library to create. C#
                    // string switches compare exactly and case-sensitively, so
                    // "system.data.sqlclient" goes to the default branch and throws.
                    switch (_configConnection.ProviderName)
                    {
                        case "System.Data.SqlClient":
                            this.DataBaseType = DataBaseType.SqlServer;
                            // The null test keeps a single library per type. In a constructor the
                            // field is always still null here.
                            if (this._sqlLib == null)
                            {
                                this._sqlLib = new SqlServerLibrary();
                            }
                            break;
                        case "Oracle.DataAccess":
                            this.DataBaseType = DataBaseType.Oracle;
                            if (this._oraLib == null)
                            {
                                this._oraLib = new OracleLibrary();
                            }
                            break;
                        case "SAP.Middleware.Connector":
                            // SapRfc sets the type but creates no library. SAP calls build their
                            // own SapLibrary per call. For this type ConnectionState,
                            // OpenDatabaseConnection and CloseDatabaseConnection throw
                            // ArgumentException, while Begin, Commit and Rollback match no case
                            // and do nothing.
                            this.DataBaseType = DataBaseType.SapRfc;
                            break;
                        case "MySql.Data.MySqlClient":
                            this.DataBaseType = DataBaseType.MySql;
                            if (this._mySqlLib == null)
                            {
                                this._mySqlLib = new MySqlLibrary();
                            }
                            break;
                        case "SQLite":
                            this.DataBaseType = DataBaseType.SQLite;
                            if (this._sqliteLib == null)
                            {
                                this._sqliteLib = new SQLiteLibrary();
                            }
                            break;
                        case "Mdb":
                            this.DataBaseType = DataBaseType.Mdb;
                            if (this._mdbLib == null)
                            {
                                this._mdbLib = new MdbLibrary();
                            }
                            break;
                        default:
                            // Any other provider name, including null, ends construction with an
                            // ArgumentException whose message comes from LanguageManager.
                            throw new ArgumentException(LanguageManager.GetString("ProviderName_is_not_specified_properly"));
                    }
                }
            }
            catch
            {
                // The catch only rethrows, so the original exception and its stack trace reach the
                // caller unchanged. The same empty rethrow appears throughout the class.
                throw;
            }
        }


        /// <summary>
        /// see <see cref="DacLibrary"/> class's detail.
        /// </summary>
        public DacLibrary(Configuration.Connection Connection)
        {
            try
            {
                // Takes the same steps as the parameterless constructor, but from the supplied
                // Connection and without reading configuration. A null Connection throws
                // NullReferenceException here.
                this.ConnectionString = Connection.ConnectionString;
                this.Encryption = Connection.Encryption;
                // Example: with Encryption false, ConnectionString and ConnectionStringPlainText
                // hold the same text. With Encryption true, only the plain-text copy is decrypted.
                this.ConnectionStringPlainText = Connection.Encryption ? IXVIVEX.Common.Encryption.DES.GetDecryptTripleDES(Connection.ConnectionString) : Connection.ConnectionString;
               
                // Same provider table as the parameterless constructor. Both switches must list
                // the same names for the two constructors to accept the same entries.
                switch (Connection.ProviderName)
                {
                    case "System.Data.SqlClient":
                        this.DataBaseType = DataBaseType.SqlServer;
                        if (this._sqlLib == null)
                        {
                            this._sqlLib = new SqlServerLibrary();
                        }
                        break;
                    case "Oracle.DataAccess":
                        this.DataBaseType = DataBaseType.Oracle;
                        if (this._oraLib == null)
                        {
                            this._oraLib = new OracleLibrary();
                        }
                        break;
                    case "SAP.Middleware.Connector":
                        this.DataBaseType = DataBaseType.SapRfc;
                        break;
                    case "MySql.Data.MySqlClient":
                        this.DataBaseType = DataBaseType.MySql;
                        if (this._mySqlLib == null)
                        {
                            this._mySqlLib = new MySqlLibrary();
                        }
                        break;
                    case "SQLite":
                        this.DataBaseType = DataBaseType.SQLite;
                        if (this._sqliteLib == null)
                        {
                            this._sqliteLib = new SQLiteLibrary();
                        }
                        break;
                    case "Mdb":
                        this.DataBaseType = DataBaseType.Mdb;
                        if (this._mdbLib == null)
                        {
                            this._mdbLib = new MdbLibrary();
                        }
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


        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization. It
        /// passes false, and Dispose(bool) releases nothing in that case.
        /// </summary>
        ~DacLibrary()
        {
            this.Dispose(false);
        }
        #endregion

        #region 속성
        /// <summary>
        /// Only values other than 30 are copied to the library by the query methods. Setting it has
        /// no effect on Open or the transaction methods.
        /// </summary>
        public int ConnectionTimeOut
        {
            get { return _intConnectionTimeOut; }
            set { _intConnectionTimeOut = value; }
        }

        /// <summary>
        /// Data Source Connection String
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Database Type
        /// </summary>
        public DataBaseType DataBaseType { get; set; }

        /// <summary>
        /// <see cref="Configuration.Connection.Encryption"/>
        /// </summary>
        public bool Encryption { get; set; }

        /// <summary>
        /// Keep Database Connection
        /// </summary>
        public bool KeepDatabaseConnection { get; set; }

        /// <summary>
        /// Database Connection State
        /// </summary>
        public ConnectionState ConnectionState
        {
            get
            {
                // Reports the state of the library chosen by DataBaseType. SapRfc and any unlisted
                // type throw ArgumentException, because no library field exists for them here.
                switch (this.DataBaseType)
                {
                    case DataBaseType.SqlServer:
                        return this._sqlLib.ConnectionState;
                    case DataBaseType.Oracle:
                        return this._oraLib.ConnectionState;
                    case DataBaseType.MySql:
                        return this._mySqlLib.ConnectionState;
                    case DataBaseType.SQLite:
                        return this._sqliteLib.ConnectionState;
                    case DataBaseType.Mdb:
                        return this._mdbLib.ConnectionState;
                    default:
                        throw new ArgumentException("지원되지 않는 DBMS입니다.");
                }
            }
        }

        /// <summary>
        /// Database Decryption Password
        /// </summary>
        public string SQLiteDecryptionPassword { get; set; }

        /// <summary>
        /// Connection String (not encrypted)
        /// </summary>
        public string ConnectionStringPlainText { get; set; }
        #endregion
        #region 메소드

        /// <summary>
        /// 데이터베이스의 접속, 즉 구성파일에 설정했던 접속정보로 데이터베이스에 접속한다.
        /// </summary>
        public void OpenDatabaseConnection()
        {
            try
            {
                // Opens the library for DataBaseType and leaves it open. If KeepDatabaseConnection
                // is false and no transaction is active, the next query method closes this
                // connection in its finally. Set KeepDatabaseConnection to true first to keep it
                // open across several queries.
                switch (this.DataBaseType)
                {
                    case DataBaseType.SqlServer:
                        this._sqlLib.Open(this.ConnectionString, this.Encryption);
                        break;
                    case DataBaseType.Oracle:
                        this._oraLib.Open(this.ConnectionString, this.Encryption);
                        break;
                    case DataBaseType.MySql:
                        this._mySqlLib.Open(this.ConnectionString, this.Encryption);
                        break;
                    case DataBaseType.SQLite:
                        // For SQLite, Decrypt follows Open whenever SQLiteDecryptionPassword is
                        // non-empty. Every SQLite open in this class pairs the two the same way,
                        // so set the password before the first open.
                        this._sqliteLib.Open(this.ConnectionString, this.Encryption);
                        if (!string.IsNullOrEmpty(this.SQLiteDecryptionPassword))
                        {
                            this._sqliteLib.Decrypt(this.SQLiteDecryptionPassword);
                        }
                        break;
                    case DataBaseType.Mdb:
                        // Mdb's Open takes no Encryption flag, so the stored string is passed as
                        // it is.
                        this._mdbLib.Open(this.ConnectionString);
                        break;
                    default:
                        throw new ArgumentException("지원되지 않는 DBMS입니다.");
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 데이터베이스 종류에 따른 데이터베이스의 접속
        /// </summary>
        /// <param name="DataBaseType">데이터베이스의 종류</param>
        public void OpenDatabaseConnection(DataBaseType DataBaseType)
        {
            try
            {
                // Switches on the argument, not on the DataBaseType property, but still uses the
                // library field for that type. Only the constructor's type has a library, so any
                // other supported value reaches a null field and throws NullReferenceException.
                switch (DataBaseType)
                {
                    case DataBaseType.SqlServer:
                        this._sqlLib.Open(this.ConnectionString, this.Encryption);
                        break;
                    case DataBaseType.Oracle:
                        this._oraLib.Open(this.ConnectionString, this.Encryption);
                        break;
                    case DataBaseType.MySql:
                        this._mySqlLib.Open(this.ConnectionString, this.Encryption);
                        break;
                    case DataBaseType.SQLite:
                        this._sqliteLib.Open(this.ConnectionString, this.Encryption);
                        if (!string.IsNullOrEmpty(this.SQLiteDecryptionPassword))
                        {
                            this._sqliteLib.Decrypt(this.SQLiteDecryptionPassword);
                        }
                        break;
                    case DataBaseType.Mdb:
                        this._mdbLib.Open(this.ConnectionString);
                        break;
                    default:
                        throw new ArgumentException("지원되지 않는 DBMS입니다.");
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 데이터베이스의 연결, 즉 구성파일에 설정했던 접속정보의 데이터베이스와의 연결을 끊는다.
        /// </summary>
        public void CloseDatabaseConnection()
        {
            try
            {
                // Goes through the conditional Close helpers, so nothing closes while the library
                // reports a transaction or while KeepDatabaseConnection is true. To end a kept
                // connection, set KeepDatabaseConnection to false first, or finish a transaction
                // with commit or rollback, which close unconditionally.
                switch (this.DataBaseType)
                {
                    case DataBaseType.SqlServer:
                        this.CloseSqlServer();
                        break;
                    case DataBaseType.Oracle:
                        this.CloseOracle();
                        break;
                    case DataBaseType.MySql:
                        this.CloseMySql();
                        break;
                    case DataBaseType.SQLite:
                        this.CloseSQLite();
                        break;
                    case DataBaseType.Mdb:
                        this.CloseMdb();
                        break;
                    default:
                        throw new ArgumentException("지원되지 않는 DBMS입니다.");
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 데이터베이스 종류에 따른 데이터베이스의 연결을 끊는다.
        /// </summary>
        /// <param name="DataBaseType">데이터베이스의 종류</param>
        public void CloseDatabaseConnection(DataBaseType DataBaseType)
        {
            try
            {
                // Same dispatch, driven by the argument. The helpers skip a null library, so
                // naming a supported type that has no library does nothing instead of throwing.
                switch (DataBaseType)
                {
                    case DataBaseType.SqlServer:
                        this.CloseSqlServer();
                        break;
                    case DataBaseType.Oracle:
                        this.CloseOracle();
                        break;
                    case DataBaseType.MySql:
                        this.CloseMySql();
                        break;
                    case DataBaseType.SQLite:
                        this.CloseSQLite();
                        break;
                    case DataBaseType.Mdb:
                        this.CloseMdb();
                        break;
                    default:
                        throw new ArgumentException("지원되지 않는 DBMS입니다.");
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// SQL Server의 연결을 끊는다.
        /// </summary>
        private void CloseSqlServer()
        {
            // Closes only when TransactionState is None and
            // KeepDatabaseConnection is false. In any other state the connection stays open.
            if (this._sqlLib != null && this._sqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
            {
                this._sqlLib.Close();
            }
        }


        /// <summary>
        /// Oracle의 연결을 끊는다.
        /// </summary>
        private void CloseOracle()
        {
            // Same rule as CloseSqlServer: a null library, an active transaction or
            // KeepDatabaseConnection leaves the Oracle connection as it is.
            if (this._oraLib != null && this._oraLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
            {
                this._oraLib.Close();
            }
        }


        /// <summary>
        /// MySql의 연결을 끊는다.
        /// </summary>
        private void CloseMySql()
        {
            // Same conditional close, applied to the MySql library.
            if (this._mySqlLib != null && this._mySqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
            {
                this._mySqlLib.Close();
            }
        }


        /// <summary>
        /// SQLite의 연결을 끊는다.
        /// </summary>
        private void CloseSQLite()
        {
            // Same conditional close for SQLite. A connection left open here keeps the state that
            // Decrypt set on it.
            if (this._sqliteLib != null && this._sqliteLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
            {
                this._sqliteLib.Close();
            }
        }


        /// <summary>
        /// Mdb의 연결을 끊는다.
        /// </summary>
        private void CloseMdb()
        {
            // Same conditional close for the Mdb library.
            if (this._mdbLib != null && this._mdbLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
            {
                this._mdbLib.Close();
            }
        }


        /// <summary>
        /// 매개 변수로 받는 정보로 데이터베이스의 접속을 확인한다.
        /// </summary>
        /// <param name="DataBaseType">데이터베이스 종류</param>
        /// <param name="ServerAddress">서버 주소</param>
        /// <param name="UID">사용자 ID</param>
        /// <param name="PWD">사용자 PWD</param>
        /// <param name="DatabaseName">데이터베이스명</param>
        /// <returns></returns>
        public static bool ConnectionTest(DataBaseType DataBaseType, string ServerAddress, string UID, string PWD, string DatabaseName)
        {
            // Stays false unless the library's test returns true. A failed test can therefore come
            // back as false or as an exception, depending on the library.
            bool Result = false;

            try
            {
                // Builds a new library for each test, so it needs no instance and ignores any
                // configuration. Only SqlServer and Oracle are accepted; SapRfc, SQLite and Mdb
                // have their own overloads, and every other value throws ArgumentException("Wrong
                // method").
                switch (DataBaseType)
                {
                    case DataBaseType.SqlServer:
                        Result = new SqlServerLibrary().ConnectionTest(ServerAddress, UID, PWD, DatabaseName);
                        break;
                    case DataBaseType.Oracle:
                        Result = new OracleLibrary().ConnectionTest(ServerAddress, UID, PWD, DatabaseName);
                        break;
                    default:
                        throw new ArgumentException("Wrong method");
                }
            }
            catch
            {
                throw;
            }

            return Result;
        }


        /// <summary>
        /// 매개 변수로 받는 정보로 SAP의 Rfc 접속을 확인한다.
        /// </summary>
        /// <param name="DataBaseType">데이터베이스 종류</param>
        /// <param name="ServerAddress">서버 주소</param>
        /// <param name="UID">사용자 ID</param>
        /// <param name="PWD">사용자 PWD</param>
        /// <returns></returns>
        public static bool ConnectionTest(DataBaseType DataBaseType, string ServerAddress, string UID, string PWD)
        {
            bool Result = false;

            try
            {
                // SAP takes no database name, so it has this four-argument form. Any type but
                // SapRfc throws ArgumentException before a SapLibrary is created.
                if (DataBaseType == DataBaseType.SapRfc)
                {
                    Result = new SapLibrary().ConnectionTest(ServerAddress, UID, PWD);
                }
                else
                {
                    throw new ArgumentException("Wrong method");
                }
            }
            catch
            {
                throw;
            }

            return Result;
        }


        /// <summary>
        /// 매개 변수로 받는 정보로 SQLite, Mdb의 접속을 확인한다.
        /// </summary>
        /// <param name="DataBaseType">데이터베이스 종류</param>
        /// <param name="FileLocation">파일 위치</param>
        /// <returns></returns>
        public static bool ConnectionTest(DataBaseType DataBaseType, string FileLocation)
        {
            bool Result = false;

            try
            {
                // Only the file-based types are accepted. Other types throw before any library is
                // built, so no file is touched.
                if (DataBaseType != DataBaseType.SQLite && DataBaseType != DataBaseType.Mdb)
                {
                    throw new ArgumentException("Wrong method");
                }
                // Opens the file and closes it again; a missing file or a failed open throws.
                using (AdoNetLibrary _lib = DataBaseType == DataBaseType.SQLite ? (AdoNetLibrary)new SQLiteLibrary() : new MdbLibrary())
                {
                    // The prefix is chosen by type and the path is appended unchanged. For
                    // example, SQLite with a.db opens "FailIfMissing=True;Data Source=a.db", and
                    // Mdb opens the file through the Jet 4.0 OLE DB provider string.
                    _lib.Open((DataBaseType == DataBaseType.SQLite ? "FailIfMissing=True;Data Source=" : "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=") + FileLocation);
                    // Reached only when Open returned. A failure throws instead, so this overload
                    // never returns false.
                    Result = true;
                }
            }
            catch
            {
                throw;
            }

            return Result;
        }


        /// <summary>
        /// 데이터베이스 트랜잭션을 시작한다.
        /// </summary>
        public void BeginTransaction()
        {
            try
            {
                // Opens the connection and starts a transaction on the library for DataBaseType.
                // SapRfc or any unlisted type matches no case and returns without doing anything.
                // End the unit of work with CommitTransaction or RollbackTransaction, which both
                // close the connection.
                switch (this.DataBaseType)
                {
                    case DataBaseType.SqlServer:
                        this.BeginSqlServerTransaction();
                        break;
                    case DataBaseType.Oracle:
                        this.BeginOracleTransaction();
                        break;
                    case DataBaseType.MySql:
                        this.BeginMySqlTransaction();
                        break;
                    case DataBaseType.SQLite:
                        this.BeginSQLiteTransaction();
                        break;
                    case DataBaseType.Mdb:
                        this.BeginMdbTransaction();
                        break;
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// SqlServer 트랜잭션을 시작한다.
        /// </summary>
        private void BeginSqlServerTransaction()
        {
            try
            {
                // Open must come first because the transaction starts on the open connection. The
                // connection stays open afterwards, and the query methods skip their own open and
                // close while TransactionState is not None.
                this._sqlLib.Open(this.ConnectionString, this.Encryption);
                this._sqlLib.BeginTransaction();
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Oracle 트랜잭션을 시작한다.
        /// </summary>
        private void BeginOracleTransaction()
        {
            try
            {
                // Same open-then-begin order for Oracle, using the stored string and Encryption
                // flag.
                this._oraLib.Open(this.ConnectionString, this.Encryption);
                this._oraLib.BeginTransaction();
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        ///  MySql 트랜잭션을 시작한다.
        /// </summary>
        private void BeginMySqlTransaction()
        {
            try
            {
                // Same open-then-begin order for MySql.
                this._mySqlLib.Open(this.ConnectionString, this.Encryption);
                this._mySqlLib.BeginTransaction();
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// SQLite 트랜잭션을 시작한다.
        /// </summary>
        private void BeginSQLiteTransaction()
        {
            try
            {
                // Decrypt runs between Open and BeginTransaction, so the transaction starts on a
                // connection that has already received the password. An empty password skips
                // Decrypt.
                this._sqliteLib.Open(this.ConnectionString, this.Encryption);
                if (!string.IsNullOrEmpty(this.SQLiteDecryptionPassword))
                {
                    this._sqliteLib.Decrypt(this.SQLiteDecryptionPassword);
                }
                this._sqliteLib.BeginTransaction();
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Mdb 트랜잭션을 시작한다.
        /// </summary>
        private void BeginMdbTransaction()
        {
            try
            {
                // Mdb opens without the Encryption flag, as in every other Mdb open here.
                this._mdbLib.Open(this.ConnectionString);
                this._mdbLib.BeginTransaction();
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 데이터베이스 트랜잭션을 커밋한다.
        /// </summary>
        public void CommitTransaction()
        {
            // Unlike the other dispatchers there is no try block, so exceptions from the helpers
            // pass straight through. SapRfc and unlisted types match no case and do nothing.
            switch (this.DataBaseType)
            {
                case DataBaseType.SqlServer:
                    this.CommitSqlServerTransaction();
                    break;
                case DataBaseType.Oracle:
                    this.CommitOracleTransaction();
                    break;
                case DataBaseType.MySql:
                    this.CommitMySqlTransaction();
                    break;
                case DataBaseType.SQLite:
                    this.CommitSQLiteTransaction();
                    break;
                case DataBaseType.Mdb:
                    this.CommitMdbTransaction();
                    break;
            }
        }


        /// <summary>
        /// SQLServer 트랜잭션을 커밋한다.
        /// </summary>
        private void CommitSqlServerTransaction()
        {
            try
            {
                // Commits on the library's open transaction. A commit without a prior
                // BeginTransaction is handled, or rejected, by the library itself.
                this._sqlLib.CommitTransaction();
            }
            catch
            {
                throw;
            }
            finally
            {
                // The finally closes even when the commit throws. It calls Close directly, so
                // KeepDatabaseConnection does not keep the connection open after a commit.
                this._sqlLib.Close();
            }
        }


        /// <summary>
        /// Oracle 트랜잭션을 커밋한다.
        /// </summary>
        private void CommitOracleTransaction()
        {
            try
            {
                this._oraLib.CommitTransaction();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Same unconditional close after an Oracle commit, whether or not the commit
                // succeeded.
                this._oraLib.Close();
            }
        }


        /// <summary>
        /// MySql 트랜잭션을 커밋한다.
        /// </summary>
        private void CommitMySqlTransaction()
        {
            try
            {
                this._mySqlLib.CommitTransaction();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Same unconditional close after a MySql commit.
                this._mySqlLib.Close();
            }
        }


        /// <summary>
        /// SQLite 트랜잭션을 커밋한다.
        /// </summary>
        private void CommitSQLiteTransaction()
        {
            try
            {
                this._sqliteLib.CommitTransaction();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Same unconditional close after a SQLite commit. A later SQLite open applies
                // Decrypt again.
                this._sqliteLib.Close();
            }
        }


        /// <summary>
        /// Mdb 트랜잭션을 커밋한다.
        /// </summary>
        private void CommitMdbTransaction()
        {
            try
            {
                this._mdbLib.CommitTransaction();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Same unconditional close after an Mdb commit.
                this._mdbLib.Close();
            }
        }


        /// <summary>
        /// 데이터베이스 트랜잭션을 롤백한다.
        /// </summary>
        public void RollbackTransaction()
        {
            try
            {
                // SapRfc or any unlisted type matches no case, in this switch or in the closing
                // switch of the finally, so nothing happens for them.
                switch (this.DataBaseType)
                {
                    case DataBaseType.SqlServer:
                        this.RollbackSqlServerTransaction();
                        break;
                    case DataBaseType.Oracle:
                        this.RollbackOracleTransaction();
                        break;
                    case DataBaseType.MySql:
                        this.RollbackMySqlTransaction();
                        break;
                    case DataBaseType.SQLite:
                        this.RollbackSQLiteTransaction();
                        break;
                    case DataBaseType.Mdb:
                        this.RollbackMdbTransaction();
                        break;
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // These ForceClose* helpers close unconditionally. They ignore TransactionState and
                // KeepDatabaseConnection, unlike the Close* helpers used by the query methods. The
                // connection is closed even when the rollback throws.
                switch (this.DataBaseType)
                {
                    case DataBaseType.SqlServer:
                        this.ForceCloseSqlServer();
                        break;
                    case DataBaseType.Oracle:
                        this.ForceCloseOracle();
                        break;
                    case DataBaseType.MySql:
                        this.ForceCloseMySql();
                        break;
                    case DataBaseType.SQLite:
                        this.ForceCloseSQLite();
                        break;
                    case DataBaseType.Mdb:
                        this.ForceCloseMdb();
                        break;
                }
            }
        }


        /// <summary>
        /// SQLServer 트랜잭션을 롤백한다.
        /// </summary>
        private void RollbackSqlServerTransaction()
        {
            // Rolls back only. The close comes afterwards from the ForceClose helpers in
            // RollbackTransaction's finally.
            this._sqlLib.RollbackTransaction();
        }


        /// <summary>
        /// Oracle 트랜잭션을 롤백한다.
        /// </summary>
        private void RollbackOracleTransaction()
        {
            // Oracle rollback. Closing is left to RollbackTransaction.
            this._oraLib.RollbackTransaction();
        }


        /// <summary>
        /// MySql 트랜잭션을 롤백한다.
        /// </summary>
        private void RollbackMySqlTransaction()
        {
            // MySql rollback. Closing is left to RollbackTransaction.
            this._mySqlLib.RollbackTransaction();
        }


        /// <summary>
        /// SQLite 트랜잭션을 롤백한다.
        /// </summary>
        private void RollbackSQLiteTransaction()
        {
            // SQLite rollback. Closing is left to RollbackTransaction.
            this._sqliteLib.RollbackTransaction();
        }


        /// <summary>
        /// Mdb 트랜잭션을 롤백한다.
        /// </summary>
        private void RollbackMdbTransaction()
        {
            // Mdb rollback. Closing is left to RollbackTransaction.
            this._mdbLib.RollbackTransaction();
        }


        /// <summary>
        /// SQLServer의 연결을 끊는다.
        /// </summary>
        private void ForceCloseSqlServer()
        {
            // Calls Close directly. Unlike CloseSqlServer, there is no null test, so the library
            // for the configured type must still exist, which holds until Dispose.
            this._sqlLib.Close();
        }


        /// <summary>
        /// Oracle의 연결을 끊는다.
        /// </summary>
        private void ForceCloseOracle()
        {
            // Direct close of the Oracle library, with no null or state test.
            this._oraLib.Close();
        }


        /// <summary>
        /// MySql의 연결을 끊는다.
        /// </summary>
        private void ForceCloseMySql()
        {
            // Direct close of the MySql library, with no null or state test.
            this._mySqlLib.Close();
        }


        /// <summary>
        /// SQLite의 연결을 끊는다.
        /// </summary>
        private void ForceCloseSQLite()
        {
            // Direct close of the SQLite library, with no null or state test.
            this._sqliteLib.Close();
        }


        /// <summary>
        /// Mdb의 연결을 끊는다.
        /// </summary>
        private void ForceCloseMdb()
        {
            // Direct close of the Mdb library, with no null or state test.
            this._mdbLib.Close();
        }


        /// <summary>
        /// 데이터베이스 리소스를 해제 시킨다.
        /// </summary>
        public void Dispose()
        {
            // Releases the libraries first. It then tells the runtime to skip the finalizer, which
            // would find nothing left to release.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }


        /// <summary>
        /// 데이터베이스 리소스를 해제 시킨다.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // All release work happens only when disposing is true, so the finalizer's call does
            // nothing. Each field is set to null after its Dispose, so a second Dispose finds
            // nothing to release. _sapLib and _excLib are not handled here.
            if (disposing)
            {
                if (this._sqlLib != null)
                {
                    this._sqlLib.Dispose();
                    this._sqlLib = null;
                }
                if (this._oraLib != null)
                {
                    this._oraLib.Dispose();
                    this._oraLib = null;
                }
                if (this._mySqlLib != null)
                {
                    this._mySqlLib.Dispose();
                    this._mySqlLib = null;
                }
                if (this._sqliteLib != null)
                {
                    this._sqliteLib.Dispose();
                    this._sqliteLib = null;
                }
                if (this._mdbLib != null)
                {
                    this._mdbLib.Dispose();
                    this._mdbLib = null;
                }
            }
        }


        /// <summary>
        /// 내부 메모리 테이블이 아닌, 데이터베이스에 직접 접속하여 프로시저를 실행시킨다.
        /// </summary>
        /// <param name="_procedureName">실행될 프로시저 명</param>
        /// <param name="param">실행될 프로시저의 파라메터</param>
        /// <returns></returns>
        public int ExecuteNonQuery(string _procedureName, params object[] param)
        {
      
            // Only SqlServer and MySql are handled. Any other type matches no case and returns -1
            // without touching a database. A call with a lone string binds to
            // ExecuteNonQuery(string Query), and a Dictionary second argument binds to the Oracle
            // overload, because C# prefers a normal-form match over this params expansion.
            lock (this._lockObject)
            {
                // Returned as it is when no case runs. Otherwise it is replaced by the library's
                // result.
                int intResult = -1;
                try
                {
                    switch (this.DataBaseType)
                    {
                        case DataBaseType.SqlServer:
                            // The open test and the close test in finally use the same condition.
                            // When TransactionState is None and
                            // KeepDatabaseConnection is false, the call opens and closes its own
                            // connection. Otherwise it runs on the connection already held open by
                            // BeginTransaction or OpenDatabaseConnection, and leaves that
                            // connection open.
                            if (this._sqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._sqlLib.Open(this.ConnectionString, this.Encryption);
                            }
                            // The procedure name and arguments become properties of the shared
                            // library, which the following ExecuteNonQuery reads. That is why the
                            // whole sequence sits inside the lock.
                            this._sqlLib.ProcedureName = _procedureName;
                            this._sqlLib.Params = param;

                            // Forwards only a changed timeout. A library that previously received
                            // a non-30 value keeps it when the property is set back to 30.
                            if (this._intConnectionTimeOut != 30)
                            {
                                this._sqlLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            intResult = this._sqlLib.ExecuteNonQuery();
                            break;
                        case DataBaseType.MySql:
                            if (this._mySqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                // Same open rule as the SQL Server case, applied to the MySql
                                // library.
                                this._mySqlLib.Open(this.ConnectionString, this.Encryption);
                            }
                            this._mySqlLib.ProcedureName = _procedureName;
                            this._mySqlLib.Params = param;

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._mySqlLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            intResult = this._mySqlLib.ExecuteNonQuery();
                            break;
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // The close test is evaluated again after execution, so it sees
                    // TransactionState as it is then, not as it was when the call started.
                    switch (this.DataBaseType)
                    {
                        case DataBaseType.SqlServer:
                            if (this._sqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._sqlLib.Close();
                            }
                            break;
                        case DataBaseType.MySql:
                            if (this._mySqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._mySqlLib.Close();
                            }
                            break;
                    }
                }
                
                return intResult;
            }
        }


        /// <summary>
        /// 내부 메모리 테이블이 아닌, 데이터베이스에 직접 접속하여 Oracle 프로시저를 실행시킨다.
        /// </summary>
        /// <param name="_procedureName">실행될 프로시저 명</param>
        /// <param name="_inputParams">실행될 프로시저의 파라메터</param>
        /// <returns></returns>
        public int ExecuteNonQuery(string _procedureName, Dictionary<object, object> _inputParams)
        {
            // Uses _oraLib whatever DataBaseType says, so the instance must have been built for
            // the Oracle.DataAccess provider. Otherwise _oraLib is null and the first test throws
            // NullReferenceException.
            lock (this._lockObject)
            {
                int intResult = -1;
                try
                {
                    if (this._oraLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                    {
                        this._oraLib.Open(this.ConnectionString, this.Encryption);
                    }
                    this._oraLib.ProcedureName = _procedureName;
                    // Oracle takes its parameters as a dictionary with object keys and values,
                    // handed over whole. The SQL Server and MySql overload uses an array instead.
                    this._oraLib.InputParams = _inputParams;

                    if (this._intConnectionTimeOut != 30)
                    {
                        this._oraLib.ConnectionTimeOut = this._intConnectionTimeOut;
                    }

                    intResult = this._oraLib.ExecuteNonQuery();
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // Same close rule as the open test above. A connection held by a transaction
                    // or by KeepDatabaseConnection stays open.
                    if (this._oraLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                    {
                        this._oraLib.Close();
                    }
                }

                return intResult;
            }
        }


        /// <summary>
        /// 내부 메모리 테이블이 아닌, 데이터베이스에 직접 접속하여 쿼리를 실행시킨다.
        /// </summary>
        /// <param name="Query">실행될 쿼리</param>
        /// <returns></returns>
        public int ExecuteNonQuery(string Query)
        {
            lock (this._lockObject)
            {
                int intResult = -1;
                try
                {
                    // Handles all five non-SAP types. SapRfc matches no case and returns -1. In
                    // the finally the Close helpers apply the open rule again and also skip a null
                    // library.
                    switch (this.DataBaseType)
                    {
                        case DataBaseType.SqlServer:
                            if (this._sqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._sqlLib.Open(this.ConnectionString, this.Encryption);
                            }

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._sqlLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            intResult = this._sqlLib.ExecuteNonQuery(Query);
                            break;
                        case DataBaseType.Oracle:
                            if (this._oraLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                // Same open rule for Oracle. Unlike the dictionary overload, this
                                // case is reached only when DataBaseType is Oracle.
                                this._oraLib.Open(this.ConnectionString, this.Encryption);
                            }

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._oraLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            intResult = this._oraLib.ExecuteNonQuery(Query);
                            break;
                        case DataBaseType.MySql:
                            if (this._mySqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._mySqlLib.Open(this.ConnectionString, this.Encryption);
                            }

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._mySqlLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            intResult = this._mySqlLib.ExecuteNonQuery(Query);
                            break;
                        case DataBaseType.SQLite:
                            // The password is applied only when this call opens the connection
                            // itself. A connection already opened by BeginTransaction or
                            // OpenDatabaseConnection received it there.
                            if (this._sqliteLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._sqliteLib.Open(this.ConnectionString, this.Encryption);
                                if (!string.IsNullOrEmpty(this.SQLiteDecryptionPassword))
                                {
                                    this._sqliteLib.Decrypt(this.SQLiteDecryptionPassword);
                                }
                            }

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._sqliteLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            intResult = this._sqliteLib.ExecuteNonQuery(Query);

                            break;
                        case DataBaseType.Mdb:
                            if (this._mdbLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                // Mdb opens without the Encryption flag.
                                this._mdbLib.Open(this.ConnectionString);
                            }

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._mdbLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            intResult = this._mdbLib.ExecuteNonQuery(Query);
                            break;
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    switch (this.DataBaseType)
                    {
                        case DataBaseType.SqlServer:
                            this.CloseSqlServer();
                            break;
                        case DataBaseType.Oracle:
                            this.CloseOracle();
                            break;
                        case DataBaseType.MySql:
                            this.CloseMySql();
                            break;
                        case DataBaseType.SQLite:
                            this.CloseSQLite();
                            break;
                        case DataBaseType.Mdb:
                            this.CloseMdb();
                            break;
                    }
                }

                return intResult;
            }
        }


        /// <summary>
        /// 내부 메모리 테이블이 아닌, 데이터베이스에 직접 접속하여 쿼리를 실행시킨다.
        /// </summary>  
        /// <param name="Encoding">인코딩 ex) Hangul(949)</param>
        /// <param name="Query">실행될 쿼리</param>
        /// <returns></returns>
        public int ExecuteNonQuery(System.Text.Encoding Encoding, string Query)
        {
            lock (this._lockObject)
            {
                int intResult = -1;
                try
                {
                    // SQLite only. Any other type throws ArgumentException inside the try, and the
                    // finally then closes nothing because its type test fails too.
                    if (this.DataBaseType == DataBaseType.SQLite)
                    {
                        if (this._sqliteLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                        {
                            this._sqliteLib.Open(this.ConnectionString, this.Encryption);
                            if (!string.IsNullOrEmpty(this.SQLiteDecryptionPassword))
                            {
                                this._sqliteLib.Decrypt(this.SQLiteDecryptionPassword);
                            }
                        }

                        if (this._intConnectionTimeOut != 30)
                        {
                            this._sqliteLib.ConnectionTimeOut = this._intConnectionTimeOut;
                        }

                        // The Encoding is passed through to the SQLite library's own overload,
                        // which decides how it is applied.
                        intResult = this._sqliteLib.ExecuteNonQuery(Encoding, Query);
                    }
                    else
                    {
                        throw new ArgumentException("지원되지 않는 DBMS입니다.");
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    if (this.DataBaseType == DataBaseType.SQLite)
                    {
                        this.CloseSQLite();
                    }
                }

                return intResult;
            }
        }


        /// <summary>
        /// 내부 메모리 테이블이 아닌, 데이터베이스에 직접 접속하여 프로시저를 실행시킨다.
        /// 프로시저의 리턴 값은 datatable형으로 리턴된다.
        /// </summary>
        /// <param name="_procedureName">실행될 프로시저 명</param>
        /// <param name="param">실행될 프로시저의 파라메터</param>
        /// <returns></returns>
        public DataTable GetDataTable(string _procedureName, params object[] param)
        {
            // Same shape as the procedure form of ExecuteNonQuery: only SqlServer and MySql are
            // handled. Any other type returns the empty table created below. A lone string
            // argument binds to GetDataTable(string Query) instead.
            lock (this._lockObject)
            {
                // Created up front, so unhandled types return an empty table rather than null.
                DataTable dtResult = new DataTable();
                try
                {
                    switch (this.DataBaseType)
                    {
                        case DataBaseType.SqlServer:
                            if (this._sqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._sqlLib.Open(this.ConnectionString, this.Encryption);
                            }

                            this._sqlLib.ProcedureName = _procedureName;
                            // The parameter array is stored on the shared library before
                            // ExecuteDataTable reads it, so this must stay inside the lock.
                            this._sqlLib.Params = param;

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._sqlLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            dtResult = this._sqlLib.ExecuteDataTable();
                            break;
                        case DataBaseType.MySql:
                            if (this._mySqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._mySqlLib.Open(this.ConnectionString, this.Encryption);
                            }
                            this._mySqlLib.ProcedureName = _procedureName;
                            this._mySqlLib.Params = param;

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._mySqlLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            dtResult = this._mySqlLib.ExecuteDataTable();
                            break;
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // Closes only a connection this call opened. A transaction or
                    // KeepDatabaseConnection leaves it open for the next call.
                    switch (this.DataBaseType)
                    {
                        case DataBaseType.SqlServer:
                            if (this._sqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._sqlLib.Close();
                            }
                            break;
                        case DataBaseType.MySql:
                            if (this._mySqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._mySqlLib.Close();
                            }
                            break;
                    }
                }

                return dtResult;
            }
        }


        /// <summary>
        /// 내부 메모리 테이블이 아닌, 데이터베이스에 직접 접속하여 Oracle 프로시저를 실행시킨다.
        /// 프로시저의 리턴 값은 datatable형으로 리턴된다.
        /// </summary>
        /// <param name="_procedureName">실행될 프로시저 명</param>
        /// <param name="_inputParams">실행될 프로시저의 파라메터</param>
        /// <param name="_outputParams"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string _procedureName, Dictionary<object, object> _inputParams, params string[] _outputParams)
        {
            // Like the Oracle ExecuteNonQuery, this needs an instance built for Oracle, because
            // _oraLib is used regardless of DataBaseType. When no output names are given, params
            // passes an empty array, not null.
            lock (this._lockObject)
            {
                DataTable dtResult = new DataTable();
                try
                {
                    if (this._oraLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                    {
                        this._oraLib.Open(this.ConnectionString, this.Encryption);
                    }
                    this._oraLib.ProcedureName = _procedureName;
                    this._oraLib.InputParams = _inputParams;
                    // The output strings go to the library together with the inputs, before
                    // execution.
                    this._oraLib.OutputParams = _outputParams;

                    if (this._intConnectionTimeOut != 30)
                    {
                        this._oraLib.ConnectionTimeOut = this._intConnectionTimeOut;
                    }

                    dtResult = this._oraLib.ExecuteDataTable();
                }
                catch
                {
                    throw;
                }
                finally
                {
                    if (this._oraLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                    {
                        this._oraLib.Close();
                    }
                }

                return dtResult;
            }
        }


        /// <summary>
        /// 내부 메모리 테이블이 아닌, 데이터베이스에 직접 접속하여 쿼리를 실행시킨다.
        /// 프로시저의 리턴 값은 datatable형으로 리턴된다.
        /// </summary>
        /// <param name="Query">실행될 쿼리</param>
        /// <returns></returns>
        public DataTable GetDataTable(string Query)
        {
            lock (this._lockObject)
            {
                DataTable dtResult = new DataTable();
                try
                {
                    // Covers all five non-SAP types. SapRfc matches no case and returns an empty
                    // DataTable.
                    switch (this.DataBaseType)
                    {
                        case DataBaseType.SqlServer:
                            if (this._sqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._sqlLib.Open(this.ConnectionString, this.Encryption);
                            }

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._sqlLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            dtResult = this._sqlLib.ExecuteDataTable(Query);
                            break;
                        case DataBaseType.Oracle:
                            if (this._oraLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._oraLib.Open(this.ConnectionString, this.Encryption);
                            }

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._oraLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            dtResult = this._oraLib.ExecuteDataTable(Query);
                            break;
                        case DataBaseType.MySql:
                            if (this._mySqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._mySqlLib.Open(this.ConnectionString, this.Encryption);
                            }

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._mySqlLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            dtResult = this._mySqlLib.ExecuteDataTable(Query);
                            break;
                        case DataBaseType.SQLite:
                            if (this._sqliteLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                // The SQLite password is applied only when this call opens the
                                // connection.
                                this._sqliteLib.Open(this.ConnectionString, this.Encryption);
                                if (!string.IsNullOrEmpty(this.SQLiteDecryptionPassword))
                                {
                                    this._sqliteLib.Decrypt(this.SQLiteDecryptionPassword);
                                }
                            }

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._sqliteLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            dtResult = this._sqliteLib.ExecuteDataTable(Query);
                            
                            break;
                        case DataBaseType.Mdb:
                            if (this._mdbLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._mdbLib.Open(this.ConnectionString);
                            }

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._mdbLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            // The Mdb query also locks the library object itself, on top of
                            // _lockObject. Any other code that locks _mdbLib waits until this
                            // query finishes.
                            lock (this._mdbLib)
                            {
                                dtResult = this._mdbLib.ExecuteDataTable(Query);
                            }

                            break;
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // The Close helpers reapply the open rule, so a connection opened by this call
                    // is closed even when the query throws.
                    switch (this.DataBaseType)
                    {
                        case DataBaseType.SqlServer:
                            this.CloseSqlServer();
                            break;
                        case DataBaseType.Oracle:
                            this.CloseOracle();
                            break;
                        case DataBaseType.MySql:
                            this.CloseMySql();
                            break;
                        case DataBaseType.SQLite:
                            this.CloseSQLite();
                            break;
                        case DataBaseType.Mdb:
                            this.CloseMdb();
                            break;
                    }
                }

                return dtResult;
            }
        }


        /// <summary>
        /// 내부 메모리 테이블이 아닌, 데이터베이스에 직접 접속하여 쿼리를 실행시킨다.
        /// 프로시저의 리턴 값은 datatable형으로 리턴된다.
        /// </summary>
        /// <param name="Query">실행될 쿼리</param>
        /// <param name="Encoding">인코딩 ex) Hangul(949)</param>
        /// <returns></returns>
        public DataTable GetDataTable(System.Text.Encoding Encoding, string Query)
        {
            lock (this._lockObject)
            {
                DataTable dtResult = new DataTable();
                try
                {
                    // SQLite only. Other types throw ArgumentException, and the finally's type
                    // test then skips closing.
                    if (this.DataBaseType == DataBaseType.SQLite)
                    {
                        if (this._sqliteLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                        {
                            this._sqliteLib.Open(this.ConnectionString, this.Encryption);
                            if (!string.IsNullOrEmpty(this.SQLiteDecryptionPassword))
                            {
                                this._sqliteLib.Decrypt(this.SQLiteDecryptionPassword);
                            }
                        }

                        if (this._intConnectionTimeOut != 30)
                        {
                            this._sqliteLib.ConnectionTimeOut = this._intConnectionTimeOut;
                        }

                        // The Encoding goes to the SQLite library's DataTable overload unchanged.
                        dtResult = this._sqliteLib.ExecuteDataTable(Encoding, Query);
                    }
                    else
                    {
                        throw new ArgumentException("지원되지 않는 DBMS입니다.");
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    if (this.DataBaseType == DataBaseType.SQLite)
                    {
                        this.CloseSQLite();
                    }
                }

                return dtResult;
            }
        }


        /// <summary>
        /// 내부 메모리 테이블이 아닌, 데이터베이스에 직접 접속하여 프로시저를 실행시킨다.
        /// 프로시저의 리턴 값은 Dataset형으로 리턴된다.
        /// </summary>
        /// <param name="_procedureName">실행될 프로시저 명</param>
        /// <param name="param">실행될 프로시저의 파라메터</param>
        /// <returns></returns>
        public DataSet GetDataSet(string _procedureName, params object[] param)
        {
            // Only SqlServer and MySql are handled. Other types return the empty DataSet created
            // below. A lone string binds to GetDataSet(string Query).
            lock (this._lockObject)
            {
                DataSet dsResult = new DataSet();
                try
                {
                    switch (this.DataBaseType)
                    {
                        case DataBaseType.SqlServer:
                            if (this._sqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._sqlLib.Open(this.ConnectionString, this.Encryption);
                            }
                            this._sqlLib.ProcedureName = _procedureName;
                            this._sqlLib.Params = param;

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._sqlLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            // The library returns the whole DataSet, which may hold several
                            // tables, in place of the empty one created above.
                            dsResult = this._sqlLib.ExecuteDataSet();
                            break;
                        case DataBaseType.MySql:
                            if (this._mySqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._mySqlLib.Open(this.ConnectionString, this.Encryption);
                            }
                            this._mySqlLib.ProcedureName = _procedureName;
                            this._mySqlLib.Params = param;

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._mySqlLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            // Same sequence for MySql, using the same array form of parameters as
                            // SQL Server.
                            dsResult = this._mySqlLib.ExecuteDataSet();
                            break;
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    switch (this.DataBaseType)
                    {
                        case DataBaseType.SqlServer:
                            if (this._sqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._sqlLib.Close();
                            }
                            break;
                        case DataBaseType.MySql:
                            if (this._mySqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._mySqlLib.Close();
                            }
                            break;
                    }
                }

                return dsResult;
            }
        }


        /// <summary>
        /// 내부 메모리 테이블이 아닌, 데이터베이스에 직접 접속하여 Oracle 프로시저를 실행시킨다.
        /// 프로시저의 리턴 값은 Dataset형으로 리턴된다.
        /// </summary>
        /// <param name="_procedureName">실행될 프로시저 명</param>
        /// <param name="_inputParams">실행될 프로시저의 파라메터</param>
        /// <param name="_outputParams"></param>
        /// <returns></returns>
        public DataSet GetDataSet(string _procedureName, Dictionary<object, object> _inputParams, params string[] _outputParams)
        {
            // A call with only a name and a dictionary binds to the SAP overload below, not this
            // one, because C# prefers that two-parameter normal form over this params expansion.
            // Pass at least one output name, or an explicit string[], to reach Oracle. Like the
            // other Oracle overloads, this one uses _oraLib whatever DataBaseType is.
            lock (this._lockObject)
            {
                DataSet dsResult = new DataSet();
                try
                {
                    if (this._oraLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                    {
                        this._oraLib.Open(this.ConnectionString, this.Encryption);
                    }

                    this._oraLib.ProcedureName = _procedureName;
                    this._oraLib.InputParams = _inputParams;
                    this._oraLib.OutputParams = _outputParams;

                    if (this._intConnectionTimeOut != 30)
                    {
                        this._oraLib.ConnectionTimeOut = this._intConnectionTimeOut;
                    }

                    dsResult = this._oraLib.ExecuteDataSet();
                }
                catch
                {
                    throw;
                }
                finally
                {
                    if (this._oraLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                    {
                        this._oraLib.Close();
                    }
                }

                return dsResult;
            }
        }


        /// <summary>
        /// 내부 메모리 테이블이 아닌, 데이터베이스에 직접 접속하여 쿼리를 실행시킨다.
        /// 프로시저의 리턴 값은 Dataset형으로 리턴된다.
        /// </summary>
        /// <param name="Query">실행될 쿼리</param>
        /// <returns></returns>
        public DataSet GetDataSet(string Query)
        {
            lock (this._lockObject)
            {
                // Stays empty for SapRfc, which matches no case below.
                DataSet dsResult = new DataSet();

                try
                {
                    switch (this.DataBaseType)
                    {
                        case DataBaseType.SqlServer:
                            if (this._sqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._sqlLib.Open(this.ConnectionString, this.Encryption);
                            }

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._sqlLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            dsResult = this._sqlLib.ExecuteDataSet(Query);
                            break;
                        case DataBaseType.Oracle:
                            if (this._oraLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._oraLib.Open(this.ConnectionString, this.Encryption);
                            }

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._oraLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            dsResult = this._oraLib.ExecuteDataSet(Query);
                            break;
                        case DataBaseType.MySql:
                            if (this._mySqlLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._mySqlLib.Open(this.ConnectionString, this.Encryption);
                            }
                            if (this._intConnectionTimeOut != 30)
                            {
                                this._mySqlLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            dsResult = this._mySqlLib.ExecuteDataSet(Query);
                            break;
                        case DataBaseType.SQLite:
                            if (this._sqliteLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._sqliteLib.Open(this.ConnectionString, this.Encryption);
                                if (!string.IsNullOrEmpty(this.SQLiteDecryptionPassword))
                                {
                                    this._sqliteLib.Decrypt(this.SQLiteDecryptionPassword);
                                }
                            }

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._sqliteLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            // Runs on the connection this call opened and decrypted, or on the one
                            // left open by a transaction or by KeepDatabaseConnection.
                            dsResult = this._sqliteLib.ExecuteDataSet(Query);

                            break;
                        case DataBaseType.Mdb:
                            if (this._mdbLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                            {
                                this._mdbLib.Open(this.ConnectionString);
                            }

                            if (this._intConnectionTimeOut != 30)
                            {
                                this._mdbLib.ConnectionTimeOut = this._intConnectionTimeOut;
                            }

                            // Unlike the DataTable form, the Mdb DataSet query takes no extra lock
                            // on _mdbLib.
                            dsResult = this._mdbLib.ExecuteDataSet(Query);
                            break;
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    switch (this.DataBaseType)
                    {
                        case DataBaseType.SqlServer:
                            this.CloseSqlServer();
                            break;
                        case DataBaseType.Oracle:
                            this.CloseOracle();
                            break;
                        case DataBaseType.MySql:
                            this.CloseMySql();
                            break;
                        case DataBaseType.SQLite:
                            this.CloseSQLite();
                            break;
                        case DataBaseType.Mdb:
                            this.CloseMdb();
                            break;
                    }
                }

                return dsResult;
            }
        }


        /// <summary>
        /// 내부 메모리 테이블이 아닌, 데이터베이스에 직접 접속하여 쿼리를 실행시킨다.
        /// 프로시저의 리턴 값은 dataset형으로 리턴된다.
        /// </summary>  
        /// <param name="Encoding">인코딩 ex) Hangul(949)</param>
        /// <param name="Query">실행될 쿼리</param>
        /// <returns></returns>
        public DataSet GetDataSet(System.Text.Encoding Encoding, string Query)
        {
            lock (this._lockObject)
            {
                DataSet dsResult = new DataSet();
                try
                {
                    // SQLite only. For any other type the exception skips execution, and the type
                    // test in the finally skips closing.
                    if (this.DataBaseType == DataBaseType.SQLite)
                    {
                        if (this._sqliteLib.TransactionState == TransactionState.None && this.KeepDatabaseConnection == false)
                        {
                            this._sqliteLib.Open(this.ConnectionString, this.Encryption);
                            if (!string.IsNullOrEmpty(this.SQLiteDecryptionPassword))
                            {
                                this._sqliteLib.Decrypt(this.SQLiteDecryptionPassword);
                            }
                        }

                        if (this._intConnectionTimeOut != 30)
                        {
                            this._sqliteLib.ConnectionTimeOut = this._intConnectionTimeOut;
                        }

                        // Passes the Encoding to the SQLite library's DataSet overload unchanged.
                        dsResult = this._sqliteLib.ExecuteDataSet(Encoding, Query);
                    }
                    else
                    {
                        throw new ArgumentException("지원되지 않는 DBMS입니다.");
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    if (this.DataBaseType == DataBaseType.SQLite)
                    {
                        this.CloseSQLite();
                    }
                }

                return dsResult;
            }
        }


        /// <summary>
        /// SAP의 Function을 직접 실행시킨다.
        /// </summary>
        /// <param name="FunctionName">Function 명</param>
        /// <param name="InputParams">Function 파라메터</param>
        /// <returns></returns>
        public DataSet GetDataSet(string FunctionName, Dictionary<object, object> InputParams)
        {
            // Ignores DataBaseType and the transaction state. Each call builds a new SapLibrary
            // and opens it with ConnectionString, without the Encryption flag. It then sets the
            // function name and parameters, runs the function and always closes in the finally.
            lock (this._lockObject)
            {
                DataSet dsResult = new DataSet();
                try
                {
                    this._sapLib = new SapLibrary();
                    this._sapLib.Open(this.ConnectionString);
                    this._sapLib.FunctionName = FunctionName;
                    this._sapLib.Params = InputParams;
                    dsResult = this._sapLib.ExecuteDataSet();
                }
                catch
                {
                    throw;
                }
                finally
                {
                    // Closes the instance assigned above, whether the call succeeded or threw.
                    this._sapLib.Close();
                }

                return dsResult;
            }
        }


        /// <summary>
        /// 내부 메모리 테이블에 검색필터를 설정하여 검색한다.
        /// </summary>
        /// <param name="_strValue">내부 메모리 테이블 값</param>
        /// <param name="_strFilter">검색 필터</param>
        /// <returns></returns>
        public DataTable FilterTable(DataTable _strValue, string _strFilter)
        {
            // -1 is the no-limit value of the three-argument form, so every matched row is copied.
            return this.FilterTable(_strValue, _strFilter, -1);
        }


        /// <summary>
        /// 내부 메모리 테이블에 검색필터를 설정하여 검색한다.
        /// </summary>
        /// <param name="_strValue">내부 메모리 테이블 값</param>
        /// <param name="_strFilter">검색 필터</param>
        /// <param name="_intMaxRowCount">최대 로우 카운트 수</param>
        /// <returns></returns>
        public DataTable FilterTable(DataTable _strValue, string _strFilter, int _intMaxRowCount)
        {
            // Clone copies the columns and constraints but no rows, so the result has the source's
            // schema and starts empty. A null table throws NullReferenceException here.
            DataTable dtbResult = _strValue.Clone();
            // Select evaluates a DataColumn filter expression such as "Qty > 5". An expression
            // that fails to parse or evaluate throws.
            DataRow[] drwFilter = _strValue.Select(_strFilter);
            int intRowCount = 0;

            foreach (DataRow drwData in drwFilter)
            {
                // Only -1 means unlimited. Example: 5 matches with _intMaxRowCount 2 gives the
                // first 2 in Select's order. A limit of 0, or any other negative value, gives an
                // empty table, because intRowCount (0) is never below it. The loop keeps visiting
                // matches after the limit is reached.
                if (_intMaxRowCount == -1)
                {
                    // ImportRow copies the row's values into the result, leaving the source table
                    // unchanged.
                    dtbResult.ImportRow(drwData);
                }
                else
                {

                    if (intRowCount < _intMaxRowCount)
                    {
                        dtbResult.ImportRow(drwData);
                        intRowCount++;
                    }
                }
            }

            return dtbResult;
        }

        /// <summary>
        /// The Excel helpers create ExcelLibrary on first use and reuse it afterwards. They ignore
        /// DataBaseType and the connection, take no lock, and pass the path and options straight
        /// through.
        /// </summary>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath)
        {
            if (this._excLib == null)
            {
                this._excLib = new ExcelLibrary();
            }

            return this._excLib.ConvertExcelToDataTable(ExcelFilePhysicalPath);
        }

        /// <summary>
        /// Same lazy creation. SheetIndex is passed through unchanged, and ExcelLibrary decides its
        /// range and base.
        /// </summary>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex)
        {
            if (this._excLib == null)
            {
                this._excLib = new ExcelLibrary();
            }

            return this._excLib.ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex);
        }

        /// <summary>
        /// Adds the header-row option, passed through as given.
        /// </summary>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader)
        {
            if (this._excLib == null)
            {
                this._excLib = new ExcelLibrary();
            }

            return this._excLib.ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader);
        }

        /// <summary>
        /// Adds IgnoreDataExpression, passed through as given. Its effect is decided by
        /// ExcelLibrary.
        /// </summary>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader, bool IgnoreDataExpression)
        {
            if (this._excLib == null)
            {
                this._excLib = new ExcelLibrary();
            }

            return this._excLib.ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader, IgnoreDataExpression);
        }

        /// <summary>
        /// DataSet counterpart of the table converters, with the same lazy creation of the shared
        /// ExcelLibrary.
        /// </summary>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath)
        {
            if (this._excLib == null)
            {
                this._excLib = new ExcelLibrary();
            }
 
            return this._excLib.ConvertExcelToDataSet(ExcelFilePhysicalPath);
        }

        /// <summary>
        /// DataSet form with a sheet index, passed through unchanged.
        /// </summary>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex)
        {
            if (this._excLib == null)
            {
                this._excLib = new ExcelLibrary();
            }
            return this._excLib.ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex);
        }

        /// <summary>
        /// DataSet form with the header-row option.
        /// </summary>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader)
        {
            if (this._excLib == null)
            {
                this._excLib = new ExcelLibrary();
            }
            return this._excLib.ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader);
        }

        /// <summary>
        /// DataSet form with every option, passed through to ExcelLibrary as given.
        /// </summary>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader, bool IgnoreDataExpression)
        {
            if (this._excLib == null)
            {
                this._excLib = new ExcelLibrary();
            }
            return this._excLib.ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader, IgnoreDataExpression);
        }

        #endregion
    }
}
