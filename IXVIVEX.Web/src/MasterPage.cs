using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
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
using DateTime = System.DateTime;
using MessageType = IXVIVEX.Common.Net.EmailMessage.EmailType;

namespace IXVIVEX.Web
{
    public partial class MasterPage : System.Web.UI.MasterPage
    {
        #region [필드변수]

        /// <summary>
        /// Guards the lazy creation of _dacLibList and the find-or-add done on it. It is an
        /// instance field, so it only orders calls made on this same MasterPage object; every page
        /// instance has its own list and its own lock.
        /// </summary>
        private object _lockObject = new object();

        #endregion

        #region [생성자]

        /// <summary>
        /// License validation runs in the constructor, so it happens each time this master page is
        /// instantiated and before any lifecycle method or database helper can run; if
        /// ValidateLicense throws, the page object is never built and the request fails there.
        /// </summary>
        public MasterPage()
        {
            // 라이선스 검사
            LicenseManager.ValidateLicense();
        }

        #endregion

        #region [라이프사이클 메서드]

        /// <summary>
        /// The base call comes first so the PreRender event and any handlers attached to it run
        /// before the resources are registered. The four registrations then run on every render,
        /// postbacks included, so each rendered page carries the common script, the message box
        /// script and style, and the notification bar script in its head.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // 디폴트 스크립트 참조 및 디폴트 메시지 박스 관련 스크립트, 스타일 구현
            ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Resources.Scripts.Common.min.js", ResourceType.JavaScript, false);
            ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Resources.Scripts.MessageBox.min.js", ResourceType.JavaScript, false);
            ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Resources.Css.MessageBox.css", ResourceType.Css, false);
            ResourceHelper.RegisterClientScriptResourceInHead(this, "IXVIVEX.Web.Resources.Scripts.NotificationBar.min.js", ResourceType.JavaScript, false);
        }

        #endregion

        #region [데이터베이스 제어]

        /// <summary>
        /// 데이터베이스 체결에 적용할 Timeout, 소스코드로 변경하고자 할때 값을 지정하지 않으면 환경설정에서 가져오게 된다.
        /// </summary>
        public int ConnectionTimeOut { get; set; }

        /// <summary>
        /// Returns the DacLibrary for the default connection, creating and caching it when needed.
        /// When ConnectionTimeOut is positive it is copied onto the returned instance on every
        /// call; a value of 0 or less leaves the instance's own timeout alone, so setting the
        /// property back to 0 does not undo a positive value an instance has already received.
        /// </summary>
        private DacLibrary InitializeDacLibrary()
        {
            // Without the lock, two threads using the same page object could both see a null list
            // and each create one, and the later assignment would drop the DacLibrary the other
            // had just cached and returned.
            lock (_lockObject)
            {
                // Can stay null only if an exception escapes before it is assigned, and in that
                // case it is never returned because the catch rethrows.
                DacLibrary _dac  = null;

                try
                {
                    // First-use path: the list is created and seeded with a DacLibrary from the
                    // parameterless constructor, without reading WebConfiguration here. Every
                    // later call compares the configured default's plaintext string against the
                    // entries, so this first entry is reused only when its
                    // ConnectionStringPlainText equals that value.
                    if (_dacLibList == null)
                    {
                        // List가 Null이면 새로 할당
                        _dacLibList = new List<DacLibrary>();
                        _dac        = new DacLibrary();
                        _dacLibList.Add(_dac);
                    }
                    else
                    {
                        // The default connection is read again on each call after the first, so
                        // whatever GetDefaultConnection returns at call time decides which cached
                        // entry is matched.
                        IXVIVEX.Common.Configuration.Connection _defConn = WebConfiguration.GetDefaultConnection();

                        // 기존에 사용했던 데이터베이스 연결을 찾는다.
                        var _selected = _dacLibList.Where(t => t.ConnectionStringPlainText == _defConn.ConnectionStringPlainText).ToArray();
                        // Matching uses exact string equality on the plaintext connection strings,
                        // so two strings that differ only in spacing, case or key order count as
                        // different connections. Example: cache holds "A"; default is "A " with a
                        // trailing space; the filter returns an empty array and a second
                        // DacLibrary is created and added.
                        if (_selected.Length == 0)
                        {
                            // 못찾았으면 새로운 연결 정보로 DAC를 만들고 연결 정보를 구성한다.
                            _dac = new DacLibrary(new IXVIVEX.Common.Configuration.Connection { ConnectionString = _defConn.ConnectionString, Name = _defConn.Name, ProviderName = _defConn.ProviderName, Encryption = _defConn.Encryption });

                            // 리스트에 추가
                            _dacLibList.Add(_dac);
                        }
                        else _dac = _selected[0];
                    }

                    // Timeout
                    if (ConnectionTimeOut > 0) _dac.ConnectionTimeOut = ConnectionTimeOut;
                }
                catch
                {
                    // A bare throw rethrows the original exception with its stack trace unchanged,
                    // so callers see exactly what DacLibrary or configuration reported; the same
                    // holds for every try/catch of this form in the class.
                    throw;
                }

                // The caller gets the cached instance itself, not a copy, so any property it sets
                // on it stays in effect for later calls that resolve to the same connection
                // string.
                return _dac;
            }
        }

        /// <summary>
        /// Same find-or-create logic as the parameterless overload, but keyed on the supplied
        /// Connection. On first use it builds the DacLibrary from that Connection's fields, with
        /// ConnectionName mapped to Name. Both overloads share _dacLibList, so a Connection whose
        /// plaintext string equals an existing entry's gets that same DacLibrary, including one
        /// first created for the default connection.
        /// </summary>
        private DacLibrary InitializeDacLibrary(Connection Connection)
        {
            // Shares _lockObject with the parameterless overload, so default and custom lookups on
            // one page object never modify the list at the same time.
            lock (_lockObject)
            {
                DacLibrary _dac = null;

                try
                {
                    // Unlike the parameterless overload, the first entry here comes from the
                    // caller's Connection, so the default connection is not cached until the
                    // parameterless overload is called and fails to find it.
                    if (_dacLibList == null)
                    {
                        // List가 Null이면 새로 할당
                        _dacLibList = new List<DacLibrary>();
                        // A new Connection object is built from the caller's values, so the
                        // DacLibrary holds its own configuration object rather than the caller's
                        // instance.
                        _dac        = new DacLibrary(new IXVIVEX.Common.Configuration.Connection { ConnectionString = Connection.ConnectionString, Name = Connection.ConnectionName, ProviderName = Connection.ProviderName, Encryption = Connection.Encryption });

                        // 리스트에 추가
                        _dacLibList.Add(_dac);
                    }
                    else
                    {
                        // 기존에 사용했던 데이터베이스 연결을 찾는다.
                        var _selected = _dacLibList.Where(t => t.ConnectionStringPlainText == Connection.ConnectionStringPlainText).ToArray();
                        // The lookup key is Connection.ConnectionStringPlainText, while the
                        // DacLibrary is built from ConnectionString and the Encryption setting;
                        // cached entries are matched through their ConnectionStringPlainText, so
                        // for a hit the two sides must give the same plaintext.
                        if (_selected.Length == 0)
                        {
                            // 못찾았으면 새로운 연결 정보로 DAC를 만들고 연결 정보를 구성한다.
                            _dac = new DacLibrary(new IXVIVEX.Common.Configuration.Connection { ConnectionString = Connection.ConnectionString, Name = Connection.ConnectionName, ProviderName = Connection.ProviderName, Encryption = Connection.Encryption });

                            // 리스트에 추가
                            _dacLibList.Add(_dac);
                        }
                        else _dac = _selected[0];
                    }

                    // Timeout
                    if (ConnectionTimeOut > 0) _dac.ConnectionTimeOut = ConnectionTimeOut;
                }
                catch
                {
                    throw;
                }

                // The returned instance is shared with every later call for the same plaintext
                // connection string on this page object.
                return _dac;
            }
        }

        /// <summary>
        /// Lazily created cache with one DacLibrary per distinct plaintext connection string. It
        /// lives as long as this MasterPage object, and nothing in this class removes entries, so
        /// an instance created once is reused for the rest of the page's lifetime.
        /// </summary>
        private List<DacLibrary> _dacLibList;

        /// <summary>
        /// Marks the default-connection DacLibrary to keep its connection and then opens it.
        /// KeepDatabaseConnection is set before OpenDatabaseConnection so the instance already
        /// carries the flag when it opens; CloseDatabaseConnection clears the flag before closing,
        /// so the two calls should be paired on the same connection choice.
        /// </summary>
        public void OpenDatabaseConnection()
        {
            try
            {
                DacLibrary _dac = InitializeDacLibrary();
                _dac.KeepDatabaseConnection = true;
                _dac.OpenDatabaseConnection();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same as the default variant but for the given Connection, and its DataBaseType is passed
        /// to the open call. Close it with CloseDatabaseConnection(Connection) using a Connection
        /// with the same plaintext string, or the close reaches a different cached DacLibrary.
        /// </summary>
        public void OpenDatabaseConnection(Connection Connection)
        {
            try
            {
                DacLibrary _dac = InitializeDacLibrary(Connection);
                _dac.KeepDatabaseConnection = true;
                _dac.OpenDatabaseConnection(Connection.DataBaseType);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Goes through InitializeDacLibrary like every other call, so closing without a previous
        /// open still creates and caches a default DacLibrary before clearing its flag and closing
        /// it.
        /// </summary>
        public void CloseDatabaseConnection()
        {
            try
            {
                DacLibrary _dac = InitializeDacLibrary();
                _dac.KeepDatabaseConnection = false;
                _dac.CloseDatabaseConnection();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Clears the keep flag before closing, the reverse of the open variant. DataBaseType from
        /// the Connection is passed through to the close call.
        /// </summary>
        public void CloseDatabaseConnection(Connection Connection)
        {
            try
            {
                DacLibrary _dac = InitializeDacLibrary(Connection);
                _dac.KeepDatabaseConnection = false;
                _dac.CloseDatabaseConnection(Connection.DataBaseType);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Static test call on DacLibrary: it does not touch _dacLibList, the lock or
        /// ConnectionTimeOut, so testing a server leaves no cached instance behind.
        /// </summary>
        public bool DatabaseConnectionTest(DataBaseType DataBaseType, string ServerAddress, string UID, string PWD, string DatabaseName)
        {
            // The false start value is returned only if ConnectionTest itself returns false; when
            // it throws, the exception propagates rather than turning into false.
            var _result = false;
            try
            {
                _result = DacLibrary.ConnectionTest(DataBaseType, ServerAddress, UID, PWD, DatabaseName);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Same test without a database name; which database the server connects to then is left to
        /// DacLibrary.ConnectionTest.
        /// </summary>
        public bool DatabaseConnectionTest(DataBaseType DataBaseType, string ServerAddress, string UID, string PWD)
        {
            var _result = false;
            try
            {
                _result = DacLibrary.ConnectionTest(DataBaseType, ServerAddress, UID, PWD);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Starts a transaction on the default-connection DacLibrary. CommitTransaction() or
        /// RollbackTransaction() without a Connection argument resolves to the same cached
        /// instance; the Connection overloads reach it only when that Connection's plaintext string
        /// equals the cached entry's.
        /// </summary>
        public void BeginTransaction()
        {
            try
            {
                // 디폴트 연결로 트랜잭션 시작
                InitializeDacLibrary().BeginTransaction();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Transaction on the DacLibrary for the given Connection; commit or roll back with a
        /// Connection that has the same plaintext string so the call reaches the instance holding
        /// the transaction.
        /// </summary>
        public void BeginTransaction(Connection Connection)
        {
            try
            {
                // 목표하는 연결로 트랜잭션 시작
                InitializeDacLibrary(Connection).BeginTransaction();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Resolves the default DacLibrary again through the cache, so it commits on the instance
        /// BeginTransaction() used as long as the default connection string has not changed in
        /// between.
        /// </summary>
        public void CommitTransaction()
        {
            try
            {
                InitializeDacLibrary().CommitTransaction();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Commit for the DacLibrary cached under this Connection's plaintext string.
        /// </summary>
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
        /// Rollback on the default-connection DacLibrary; like commit, it relies on the cache
        /// returning the instance that began the transaction.
        /// </summary>
        public void RollbackTransaction()
        {
            try
            {
                InitializeDacLibrary().RollbackTransaction();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Rollback for the DacLibrary cached under this Connection's plaintext string.
        /// </summary>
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
        /// 디폴트 연결을 이용하여 프로시저를 실행한다.
        /// </summary>
        /// <param name="ProcedureName">프로시저 이름</param>
        /// <param name="Params">파라미터</param>
        /// <returns>반영된 횟수</returns>
        public int ExecuteNonQuery(string ProcedureName, params object[] Params)
        {
            // The -1 start value is never returned for a failure, because exceptions are rethrown;
            // the result is whatever DacLibrary.ExecuteNonQuery returns. A call with only one
            // string argument does not come here: C# prefers the ExecuteNonQuery(string Query)
            // overload, which applies in normal form, over this params overload.
            int _result = -1;

            try
            {
                _result = InitializeDacLibrary().ExecuteNonQuery(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Procedure call on the DacLibrary for the given Connection, with positional parameters
        /// passed through as the params array.
        /// </summary>
        public int ExecuteNonQuery(Connection Connection, string ProcedureName, params object[] Params)
        {
            int _result = -1;

            try
            {
                _result = InitializeDacLibrary(Connection).ExecuteNonQuery(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Named-parameter form. A call that passes a Dictionary&lt;object, object&gt; as its
        /// second argument binds here rather than to the params object[] overload, because C#
        /// prefers a method applicable in normal form over one applicable only in expanded form.
        /// </summary>
        public int ExecuteNonQuery(string ProcedureName, Dictionary<object, object> InputParams)
        {
            int _result = -1;

            try
            {
                _result = InitializeDacLibrary().ExecuteNonQuery(ProcedureName, InputParams);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Named-parameter procedure call on the DacLibrary for the given Connection.
        /// </summary>
        public int ExecuteNonQuery(Connection Connection, string ProcedureName, Dictionary<object, object> InputParams)
        {
            int _result = -1;

            try
            {
                _result = InitializeDacLibrary(Connection).ExecuteNonQuery(ProcedureName, InputParams);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Raw query text on the default connection. Example: ExecuteNonQuery("SP_NAME") lands
        /// here, not on the procedure overload, so a procedure without parameters is treated as
        /// query text.
        /// </summary>
        public int ExecuteNonQuery(string Query)
        {
            int _result = -1;

            try
            {
                _result = InitializeDacLibrary().ExecuteNonQuery(Query);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Same as the query overload but with an Encoding passed through unchanged to DacLibrary.
        /// </summary>
        public int ExecuteNonQuery(Encoding Encoding, string Query)
        {
            int _result = -1;

            try
            {
                _result = InitializeDacLibrary().ExecuteNonQuery(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Query text on the given Connection; as with the default variant, ExecuteNonQuery(conn,
        /// "text") binds here instead of the params procedure overload.
        /// </summary>
        public int ExecuteNonQuery(Connection Connection, string Query)
        {
            int _result = -1;

            try
            {
                _result = InitializeDacLibrary(Connection).ExecuteNonQuery(Query);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Query text with an explicit Encoding on the given Connection.
        /// </summary>
        public int ExecuteNonQuery(Connection Connection, Encoding Encoding, string Query)
        {
            int _result = -1;

            try
            {
                _result = InitializeDacLibrary(Connection).ExecuteNonQuery(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// The empty DataTable assigned first is replaced by DacLibrary's result and is not a
        /// fallback, because failures are rethrown. The code-helper lookup calls this overload with
        /// six positional parameters when the connection is SQL Server.
        /// </summary>
        public DataTable GetDataTable(string ProcedureName, params object[] Params)
        {
            DataTable _result = new DataTable();

            try
            {
                _result = InitializeDacLibrary().GetDataTable(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Positional-parameter procedure on the given Connection; setListItem with a Connection
        /// uses this for the SQL Server code-helper procedure.
        /// </summary>
        public DataTable GetDataTable(Connection Connection, string ProcedureName, params object[] Params)
        {
            DataTable _result = new DataTable();

            try
            {
                _result = InitializeDacLibrary(Connection).GetDataTable(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Named input parameters plus names of output parameters; the Oracle code-helper lookup
        /// uses this with one output name. With no output names the params array is empty, not
        /// null.
        /// </summary>
        public DataTable GetDataTable(string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
        {
            DataTable _result = new DataTable();

            try
            {
                _result = InitializeDacLibrary().GetDataTable(ProcedureName, InputParams, OutputParams);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Named-parameter procedure on the given Connection with output parameter names, used by
        /// the Oracle code-helper lookup that takes a Connection.
        /// </summary>
        public DataTable GetDataTable(Connection Connection, string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
        {
            DataTable _result = new DataTable();

            try
            {
                _result = InitializeDacLibrary(Connection).GetDataTable(ProcedureName, InputParams, OutputParams);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Single-string calls such as GetDataTable("X") bind here as query text, not to the params
        /// procedure overload, because this overload applies in normal form.
        /// </summary>
        public DataTable GetDataTable(string Query)
        {
            DataTable _result = new DataTable();

            try
            {
                _result = InitializeDacLibrary().GetDataTable(Query);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Query text with an Encoding passed through unchanged on the default connection.
        /// </summary>
        public DataTable GetDataTable(Encoding Encoding, string Query)
        {
            DataTable _result = new DataTable();

            try
            {
                _result = InitializeDacLibrary().GetDataTable(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Query text on the given Connection; GetDataTable(conn, "text") binds here rather than to
        /// the params overload.
        /// </summary>
        public DataTable GetDataTable(Connection Connection, string Query)
        {
            DataTable _result = new DataTable();

            try
            {
                _result = InitializeDacLibrary(Connection).GetDataTable(Query);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Query text with an explicit Encoding on the given Connection.
        /// </summary>
        public DataTable GetDataTable(Connection Connection, Encoding Encoding, string Query)
        {
            DataTable _result = new DataTable();

            try
            {
                _result = InitializeDacLibrary(Connection).GetDataTable(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Positional-parameter procedure returning a DataSet; the empty DataSet start value is
        /// replaced by the result or discarded when the call throws.
        /// </summary>
        public DataSet GetDataSet(string ProcedureName, params object[] Params)
        {
            DataSet _result = new DataSet();

            try
            {
                _result = InitializeDacLibrary().GetDataSet(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Positional-parameter procedure on the given Connection returning a DataSet.
        /// </summary>
        public DataSet GetDataSet(Connection Connection, string ProcedureName, params object[] Params)
        {
            DataSet _result = new DataSet();

            try
            {
                _result = InitializeDacLibrary(Connection).GetDataSet(ProcedureName, Params);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Named inputs with output parameter names. A call with exactly a name and a Dictionary
        /// does not reach this method: it binds to GetDataSet(string FunctionName, Dictionary)
        /// instead, which applies without expanding the params array.
        /// </summary>
        public DataSet GetDataSet(string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
        {
            DataSet _result = new DataSet();

            try
            {
                _result = InitializeDacLibrary().GetDataSet(ProcedureName, InputParams, OutputParams);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Named inputs and output names on the given Connection; a call with only a Connection,
        /// name and Dictionary binds to the FunctionName overload instead.
        /// </summary>
        public DataSet GetDataSet(Connection Connection, string ProcedureName, Dictionary<object, object> InputParams, params string[] OutputParams)
        {
            DataSet _result = new DataSet();

            try
            {
                _result = InitializeDacLibrary(Connection).GetDataSet(ProcedureName, InputParams, OutputParams);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Single-string calls bind here and run the text as a query, not as a procedure without
        /// parameters.
        /// </summary>
        public DataSet GetDataSet(string Query)
        {
            DataSet _result = new DataSet();

            try
            {
                _result = InitializeDacLibrary().GetDataSet(Query);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Query text with an Encoding passed through on the default connection.
        /// </summary>
        public DataSet GetDataSet(Encoding Encoding, string Query)
        {
            DataSet _result = new DataSet();

            try
            {
                _result = InitializeDacLibrary().GetDataSet(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Query text on the given Connection returning a DataSet.
        /// </summary>
        public DataSet GetDataSet(Connection Connection, string Query)
        {
            DataSet _result = new DataSet();

            try
            {
                _result = InitializeDacLibrary(Connection).GetDataSet(Query);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Query text with an explicit Encoding on the given Connection.
        /// </summary>
        public DataSet GetDataSet(Connection Connection, Encoding Encoding, string Query)
        {
            DataSet _result = new DataSet();

            try
            {
                _result = InitializeDacLibrary(Connection).GetDataSet(Encoding, Query);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Chosen for GetDataSet(name, dictionary) calls with no output names, over the procedure
        /// overload with an empty output list; DacLibrary receives the two-argument form.
        /// </summary>
        public DataSet GetDataSet(string FunctionName, Dictionary<object, object> InputParams)
        {
            DataSet _result = new DataSet();

            try
            {
                _result = InitializeDacLibrary().GetDataSet(FunctionName, InputParams);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Connection variant of the two-argument Dictionary form; GetDataSet(conn, name, dict)
        /// binds here rather than to the overload taking output names.
        /// </summary>
        public DataSet GetDataSet(Connection Connection, string FunctionName, Dictionary<object, object> InputParams)
        {
            DataSet _result = new DataSet();

            try
            {
                _result = InitializeDacLibrary(Connection).GetDataSet(FunctionName, InputParams);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        #endregion

        #region [컨트롤 제어 함수]

        /// <summary>
        /// 디폴트 연결 이용. 코드 도우미 DataTable인 경우에 사용한다.
        /// 코드 도우미는 특정 데이터의 값과 코드명에 해당하는 값을 보관하는 DataTable을 의미한다.
        /// </summary>
        /// <param name="DropDownList">콤보박스 인스턴스</param>
        /// <param name="CodeHelperType">코드 타입</param>
        /// <param name="MainCode">검색할 코드</param>
        public void SetListItem(DropDownList DropDownList, string CodeHelperType, string MainCode)
        {
            // Code-helper binding on the default connection with the three reserved values as
            // empty strings and no blank first item; every public SetListItem overload here
            // forwards to one of the four private setListItem methods.
            try { setListItem(DropDownList, CodeHelperType, MainCode, "", "", "", false); }
            catch { throw; }
        }

        /// <summary>
        /// Same as above but lets the caller ask for a blank first item.
        /// </summary>
        public void SetListItem(DropDownList DropDownList, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
        {
            try { setListItem(DropDownList, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty); }
            catch { throw; }
        }

        public void SetListItem(DropDownList DropDownList, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try { setListItem(DropDownList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty); }
            catch { throw; }
        }

        /// <summary>
        /// Code-helper binding through the given Connection, reserved values empty, no blank first
        /// item.
        /// </summary>
        public void SetListItem(Connection Connection, DropDownList DropDownList, string CodeHelperType, string MainCode)
        {
            try { setListItem(Connection, DropDownList, CodeHelperType, MainCode, "", "", "", false); }
            catch { throw; }
        }

        public void SetListItem(Connection Connection, DropDownList DropDownList, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
        {
            try { setListItem(Connection, DropDownList, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty); }
            catch { throw; }
        }

        public void SetListItem(Connection Connection, DropDownList DropDownList, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try { setListItem(Connection, DropDownList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty); }
            catch { throw; }
        }

        /// <summary>
        /// 임의의 DataTable 이용.
        /// </summary>
        /// <param name="DropDownList">콤보박스 인스턴스</param>
        /// <param name="DataTable">사용할 DataTable</param>
        /// <param name="ValueMember">DataTable 내의 ValueMember가 되는 컬럼명</param>
        /// <param name="DisplayMember">DataTable 내의 DisplayMember가 되는 컬럼명</param>
        public void SetListItem(DropDownList DropDownList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            // Binds a caller-supplied DataTable; no database call is made on this path.
            try { setListItem(DropDownList, DataTable, ValueMember, DisplayMember, false); }
            catch { throw; }
        }

        public void SetListItem(DropDownList DropDownList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try { setListItem(DropDownList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty); }
            catch { throw; }
        }

        /// <summary>
        /// Binds a caller-supplied DataTable; the bound data comes only from that DataTable.
        /// </summary>
        public void SetListItem(Connection Connection, DropDownList DropDownList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try { setListItem(Connection, DropDownList, DataTable, ValueMember, DisplayMember, false); }
            catch { throw; }
        }

        public void SetListItem(Connection Connection, DropDownList DropDownList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try { setListItem(Connection, DropDownList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty); }
            catch { throw; }
        }

        /// <summary>
        /// 코드 도우미 DataTable인 경우에 사용한다.
        /// 코드 도우미는 특정 데이터의 값과 코드명에 해당하는 값을 보관하는 DataTable을 의미한다.
        /// </summary>
        /// <param name="RadioButtonList">라디오버튼 인스턴스</param>
        /// <param name="CodeHelperType">코드 타입</param>
        /// <param name="MainCode">검색할 코드</param>
        public void SetListItem(RadioButtonList RadioButtonList, string CodeHelperType, string MainCode)
        {
            // RadioButtonList code-helper binding on the default connection with empty reserved
            // values.
            try { setListItem(RadioButtonList, CodeHelperType, MainCode, "", "", "", false); }
            catch { throw; }
        }

        public void SetListItem(RadioButtonList RadioButtonList, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
        {
            try { setListItem(RadioButtonList, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty); }
            catch { throw; }
        }

        public void SetListItem(RadioButtonList RadioButtonList, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try { setListItem(RadioButtonList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty); }
            catch { throw; }
        }

        /// <summary>
        /// RadioButtonList code-helper binding through the given Connection.
        /// </summary>
        public void SetListItem(Connection Connection, RadioButtonList RadioButtonList, string CodeHelperType, string MainCode)
        {
            try { setListItem(Connection, RadioButtonList, CodeHelperType, MainCode, "", "", "", false); }
            catch { throw; }
        }

        public void SetListItem(Connection Connection, RadioButtonList RadioButtonList, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
        {
            try { setListItem(Connection, RadioButtonList, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty); }
            catch { throw; }
        }

        public void SetListItem(Connection Connection, RadioButtonList RadioButtonList, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try { setListItem(Connection, RadioButtonList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty); }
            catch { throw; }
        }

        /// <summary>
        /// 임의의 DataTable 이용
        /// </summary>
        /// <param name="RadioButtonList">라디오버튼 인스턴스</param>
        /// <param name="DataTable">사용할 DataTable</param>
        /// <param name="ValueMember">DataTable 내의 ValueMember가 되는 컬럼명</param>
        /// <param name="DisplayMember">DataTable 내의 DisplayMember가 되는 컬럼명</param>
        public void SetListItem(RadioButtonList RadioButtonList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            // RadioButtonList bound from a caller-supplied DataTable.
            try { setListItem(RadioButtonList, DataTable, ValueMember, DisplayMember, false); }
            catch { throw; }
        }

        public void SetListItem(RadioButtonList RadioButtonList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try { setListItem(RadioButtonList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty); }
            catch { throw; }
        }

        public void SetListItem(Connection Connection, RadioButtonList RadioButtonList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try { setListItem(Connection, RadioButtonList, DataTable, ValueMember, DisplayMember, false); }
            catch { throw; }
        }

        public void SetListItem(Connection Connection, RadioButtonList RadioButtonList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try { setListItem(Connection, RadioButtonList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty); }
            catch { throw; }
        }

        /// <summary>
        /// 코드 도우미 DataTable인 경우에 사용한다.
        /// 코드 도우미는 특정 데이터의 값과 코드명에 해당하는 값을 보관하는 DataTable을 의미한다.
        /// </summary>
        /// <param name="CheckBoxList">체크박스 인스턴스</param>
        /// <param name="CodeHelperType">코드 타입</param>
        /// <param name="MainCode">검색할 코드</param>
        public void SetListItem(CheckBoxList CheckBoxList, string CodeHelperType, string MainCode)
        {
            // CheckBoxList code-helper binding on the default connection with empty reserved
            // values.
            try { setListItem(CheckBoxList, CodeHelperType, MainCode, "", "", "", false); }
            catch { throw; }
        }

        public void SetListItem(CheckBoxList CheckBoxList, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
        {
            try { setListItem(CheckBoxList, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty); }
            catch { throw; }
        }

        public void SetListItem(CheckBoxList CheckBoxList, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try { setListItem(CheckBoxList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty); }
            catch { throw; }
        }

        /// <summary>
        /// CheckBoxList code-helper binding through the given Connection.
        /// </summary>
        public void SetListItem(Connection Connection, CheckBoxList CheckBoxList, string CodeHelperType, string MainCode)
        {
            try { setListItem(Connection, CheckBoxList, CodeHelperType, MainCode, "", "", "", false); }
            catch { throw; }
        }

        public void SetListItem(Connection Connection, CheckBoxList CheckBoxList, string CodeHelperType, string MainCode, bool IsFirstRowEmpty)
        {
            try { setListItem(Connection, CheckBoxList, CodeHelperType, MainCode, "", "", "", IsFirstRowEmpty); }
            catch { throw; }
        }

        public void SetListItem(Connection Connection, CheckBoxList CheckBoxList, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try { setListItem(Connection, CheckBoxList, CodeHelperType, MainCode, Reserved1, Reserved2, Reserved3, IsFirstRowEmpty); }
            catch { throw; }
        }

        /// <summary>
        /// 임의의 DataTable 이용.
        /// </summary>
        /// <param name="CheckBoxList">체크박스 인스턴스</param>
        /// <param name="DataTable">사용할 DataTable</param>
        /// <param name="ValueMember">DataTable 내의 ValueMember가 되는 컬럼명</param>
        /// <param name="DisplayMember">DataTable 내의 DisplayMember가 되는 컬럼명</param>
        public void SetListItem(CheckBoxList CheckBoxList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            // CheckBoxList bound from a caller-supplied DataTable.
            try { setListItem(CheckBoxList, DataTable, ValueMember, DisplayMember, false); }
            catch { throw; }
        }

        public void SetListItem(CheckBoxList CheckBoxList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try { setListItem(CheckBoxList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty); }
            catch { throw; }
        }

        public void SetListItem(Connection Connection, CheckBoxList CheckBoxList, DataTable DataTable, string ValueMember, string DisplayMember)
        {
            try { setListItem(Connection, CheckBoxList, DataTable, ValueMember, DisplayMember, false); }
            catch { throw; }
        }

        public void SetListItem(Connection Connection, CheckBoxList CheckBoxList, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try { setListItem(Connection, CheckBoxList, DataTable, ValueMember, DisplayMember, IsFirstRowEmpty); }
            catch { throw; }
        }

        #endregion

        #region [프라이빗 영역의 함수]
        /// <summary>
        /// 임의의 DataTable 이용. 디폴트 연결 이용
        /// </summary>
        /// <param name="ListContainer">목록을 보여줄 컨트롤</param>
        /// <param name="DataTable">사용할DataTable</param>
        /// <param name="ValueMember">DataTable 내의 ValueMember에 해당하는 컬럼명</param>
        /// <param name="DisplayMember">DataTable 내의 DisplayMember에 해당하는 컬럼명</param>
        private void setListItem(object ListContainer, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                // The subclass-or-equal test matches the control type itself and any type derived
                // from it. DropDownList, CheckBoxList and RadioButtonList are tried in that order,
                // and a list control of any other type, such as a ListBox, falls through every
                // branch and is left unbound without an error.
                if (ListContainer.GetType().IsSubclassOf(typeof(DropDownList)) || ListContainer.GetType() == typeof(DropDownList))
                {
                    DropDownList _dropDownList        = (DropDownList)ListContainer;
                    _dropDownList.DataSource      = DataTable;
                    _dropDownList.DataTextField   = DisplayMember;
                    _dropDownList.DataValueField  = ValueMember;
                    // DataBind rebuilds Items from the DataTable, and a named column missing from
                    // the table makes the bind fail; DisplayMember supplies each item's text and
                    // ValueMember its value.
                    _dropDownList.DataBind();

                    // The blank item is inserted after DataBind because binding replaces the item
                    // collection; inserted before, it would be lost. Example: a 3-row table gives
                    // items 0 to 2, then the insert makes 4 items with text "" and value "" at
                    // index 0.
                    if (IsFirstRowEmpty == true)
                    {
                        ListItem _item = new ListItem("", "");
                        _dropDownList.Items.Insert(0, _item);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(CheckBoxList)) || ListContainer.GetType() == typeof(CheckBoxList))
                {
                    CheckBoxList _checkBoxList        = (CheckBoxList)ListContainer;
                    _checkBoxList.DataSource      = DataTable;
                    _checkBoxList.DataTextField   = DisplayMember;
                    _checkBoxList.DataValueField  = ValueMember;
                    _checkBoxList.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        ListItem _item = new ListItem("", "");
                        _checkBoxList.Items.Insert(0, _item);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(RadioButtonList)) || ListContainer.GetType() == typeof(RadioButtonList))
                {
                    RadioButtonList _radioButtonList        = (RadioButtonList)ListContainer;
                    _radioButtonList.DataSource     = DataTable;
                    _radioButtonList.DataTextField  = DisplayMember;
                    _radioButtonList.DataValueField = ValueMember;
                    _radioButtonList.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        ListItem _item = new ListItem("", "");
                        _radioButtonList.Items.Insert(0, _item);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 임의의 DataTable 이용
        /// </summary>
        /// <param name="Connection">Connection</param>
        /// <param name="ListContainer">목록을 보여줄 컨트롤</param>
        /// <param name="DataTable">사용할DataTable</param>
        /// <param name="ValueMember">DataTable 내의 ValueMember에 해당하는 컬럼명</param>
        /// <param name="DisplayMember">DataTable 내의 DisplayMember에 해당하는 컬럼명</param>
        private void setListItem(Connection Connection, object ListContainer, DataTable DataTable, string ValueMember, string DisplayMember, bool IsFirstRowEmpty)
        {
            try
            {
                // Same dispatch as the default-connection DataTable variant: the DataTable passed
                // in is the only data source, and other control types are left unbound.
                if (ListContainer.GetType().IsSubclassOf(typeof(DropDownList)) || ListContainer.GetType() == typeof(DropDownList))
                {
                    DropDownList _dropDownList    = (DropDownList)ListContainer;
                    _dropDownList.DataSource      = DataTable;
                    _dropDownList.DataTextField   = DisplayMember;
                    _dropDownList.DataValueField  = ValueMember;
                    _dropDownList.DataBind();

                    // Blank first entry is added only after binding, for the same reason as in the
                    // other variants.
                    if (IsFirstRowEmpty == true)
                    {
                        ListItem _item = new ListItem("", "");
                        _dropDownList.Items.Insert(0, _item);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(CheckBoxList)) || ListContainer.GetType() == typeof(CheckBoxList))
                {
                    CheckBoxList _checkBoxList  = (CheckBoxList)ListContainer;
                    _checkBoxList.DataSource      = DataTable;
                    _checkBoxList.DataTextField   = DisplayMember;
                    _checkBoxList.DataValueField  = ValueMember;
                    _checkBoxList.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        ListItem _item = new ListItem("", "");
                        _checkBoxList.Items.Insert(0, _item);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(RadioButtonList)) || ListContainer.GetType() == typeof(RadioButtonList))
                {
                    RadioButtonList _radioButtonList        = (RadioButtonList)ListContainer;
                    _radioButtonList.DataSource     = DataTable;
                    _radioButtonList.DataTextField  = DisplayMember;
                    _radioButtonList.DataValueField = ValueMember;
                    _radioButtonList.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        ListItem _item = new ListItem("", "");
                        _radioButtonList.Items.Insert(0, _item);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 코드 도우미 DataTable인 경우에 사용한다.
        /// 코드 도우미는 특정 데이터의 값과 코드명에 해당하는 값을 보관하는 DataTable을 의미한다.
        /// 디폴트 연결 이용
        /// </summary>
        /// <param name="ListContainer">목록을 보여줄 컨트롤</param>
        /// <param name="CodeHelperType">코드의 도우미 타입</param>
        /// <param name="MainCode">검색할 코드 (전체 여부는 상관없다)</param>
        private void setListItem(object ListContainer, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                // The DacLibrary is resolved here only to read its DataBaseType; GetDataTable
                // below resolves it again through the cache and gets the same instance while the
                // default connection string is unchanged.
                DacLibrary _dac = InitializeDacLibrary();
                DataTable _result = new DataTable();

                switch (_dac.DataBaseType)
                {
                    case DataBaseType.SqlServer:
                        // SQL Server path: six positional values in the order type, main code,
                        // empty query, reserved 1 to 3, the same order the Oracle path gives its
                        // named I_ parameters. Seven arguments bind to the params object[]
                        // overload of GetDataTable.
                        _result = GetDataTable("CHP_AJAX_CODEHELPER", CodeHelperType, MainCode, "", Reserved1, Reserved2, Reserved3);
                        break;
                    case DataBaseType.Oracle:
                        // Oracle path: the package procedure takes named inputs, and the result
                        // table is taken from the output parameter named O_CODEHELPER.
                        // Dictionary.Add throws on a duplicate key, so each name may appear only
                        // once.
                        Dictionary<object, object> _inputParams = new Dictionary<object, object>();
                        _inputParams.Add("I_CODEHELPERTYPE", CodeHelperType);
                        _inputParams.Add("I_MAIN_CODE", MainCode);
                        _inputParams.Add("I_QUERY", "");
                        _inputParams.Add("I_RESERVED1", Reserved1);
                        _inputParams.Add("I_RESERVED2", Reserved2);
                        _inputParams.Add("I_RESERVED3", Reserved3);

                        _result = GetDataTable("PKG_IXVIVEX.CHP_AJAX_CODEHELPER", _inputParams, "O_CODEHELPER");
                        break;
                    default:
                        // Any database type other than SQL Server or Oracle fails here with a
                        // localized message, before the control is touched.
                        throw new ArgumentException(LanguageManager.GetString("Not_supported_database_type"));
                }

                // The procedure result must contain CODE_NAME for item text and TOTAL_CODE for
                // item values, or DataBind fails; a control of a type outside the three checked
                // here gets no binding, although the query has already run.
                if (ListContainer.GetType().IsSubclassOf(typeof(DropDownList)) || ListContainer.GetType() == typeof(DropDownList))
                {
                    DropDownList _dropDownList        = (DropDownList)ListContainer;
                    _dropDownList.DataSource      = _result;
                    _dropDownList.DataTextField   = "CODE_NAME";
                    _dropDownList.DataValueField  = "TOTAL_CODE";
                    _dropDownList.DataBind();

                    // A blank item goes in at index 0 after binding so it survives the rebuild
                    // DataBind performs.
                    if (IsFirstRowEmpty == true)
                    {
                        ListItem _item = new ListItem("", "");
                        _dropDownList.Items.Insert(0, _item);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(CheckBoxList)) || ListContainer.GetType() == typeof(CheckBoxList))
                {
                    CheckBoxList _checkBoxList        = (CheckBoxList)ListContainer;
                    _checkBoxList.DataSource      = _result;
                    _checkBoxList.DataTextField   = "CODE_NAME";
                    _checkBoxList.DataValueField  = "TOTAL_CODE";
                    _checkBoxList.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        ListItem _item = new ListItem("", "");
                        _checkBoxList.Items.Insert(0, _item);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(RadioButtonList)) || ListContainer.GetType() == typeof(RadioButtonList))
                {
                    RadioButtonList _radioButtonList        = (RadioButtonList)ListContainer;
                    _radioButtonList.DataSource     = _result;
                    _radioButtonList.DataTextField  = "CODE_NAME";
                    _radioButtonList.DataValueField = "TOTAL_CODE";
                    _radioButtonList.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        ListItem _item = new ListItem("", "");
                        _radioButtonList.Items.Insert(0, _item);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 코드 도우미 DataTable인 경우에 사용한다.
        /// 코드 도우미는 특정 데이터의 값과 코드명에 해당하는 값을 보관하는 DataTable을 의미한다.
        /// 지정된 사용자 데이터베이스 연결을 이용하여 목록의 값을 가져오는 메서드이다.
        /// </summary>
        /// <param name="Connection">사용할 데이터베이스 연결</param>
        /// <param name="ListContainer">목록을 보여줄 컨트롤</param>
        /// <param name="CodeHelperType">코드의 도우미 타입</param>
        /// <param name="MainCode">검색할 코드 (전체 여부는 상관없다)</param>
        /// <param name="IsFirstRowEmpty">첫 행을 비운다</param>
        private void setListItem(Connection Connection, object ListContainer, string CodeHelperType, string MainCode, string Reserved1, string Reserved2, string Reserved3, bool IsFirstRowEmpty)
        {
            try
            {
                // Resolves the DacLibrary for the given Connection to choose the procedure form by
                // its DataBaseType; the GetDataTable calls below take the same Connection and so
                // reach the same cached instance.
                DacLibrary _dac = InitializeDacLibrary(Connection);
                DataTable _result = new DataTable();

                switch (_dac.DataBaseType)
                {
                    case DataBaseType.SqlServer:
                        // Same six positional values as the default-connection variant, sent
                        // through the Connection overload of GetDataTable.
                        _result = GetDataTable(Connection, "CHP_AJAX_CODEHELPER", CodeHelperType, MainCode, "", Reserved1, Reserved2, Reserved3);
                        break;
                    case DataBaseType.Oracle:
                        // Oracle named inputs, identical in names and order to the
                        // default-connection variant.
                        Dictionary<object, object> _inputParams = new Dictionary<object, object>();
                        _inputParams.Add("I_CODEHELPERTYPE", CodeHelperType);
                        _inputParams.Add("I_MAIN_CODE", MainCode);
                        _inputParams.Add("I_QUERY", "");
                        _inputParams.Add("I_RESERVED1", Reserved1);
                        _inputParams.Add("I_RESERVED2", Reserved2);
                        _inputParams.Add("I_RESERVED3", Reserved3);

                        // Named-parameter overload on the given Connection, with the result read
                        // from the O_CODEHELPER output parameter.
                        _result = GetDataTable(Connection, "PKG_IXVIVEX.CHP_AJAX_CODEHELPER", _inputParams, "O_CODEHELPER");
                        break;
                    default:
                        // Database types other than SQL Server and Oracle throw before any control
                        // is bound.
                        throw new ArgumentException(LanguageManager.GetString("Not_supported_database_type"));
                }

                // Binding matches the default-connection code-helper variant: CODE_NAME is the
                // text, TOTAL_CODE the value, and the blank first entry is added after DataBind.
                if (ListContainer.GetType().IsSubclassOf(typeof(DropDownList)) || ListContainer.GetType() == typeof(DropDownList))
                {
                    DropDownList _dropDownList        = (DropDownList)ListContainer;
                    _dropDownList.DataSource      = _result;
                    _dropDownList.DataTextField   = "CODE_NAME";
                    _dropDownList.DataValueField  = "TOTAL_CODE";
                    _dropDownList.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        ListItem _item = new ListItem("", "");
                        _dropDownList.Items.Insert(0, _item);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(CheckBoxList)) || ListContainer.GetType() == typeof(CheckBoxList))
                {
                    CheckBoxList _checkBoxList        = (CheckBoxList)ListContainer;
                    _checkBoxList.DataSource      = _result;
                    _checkBoxList.DataTextField   = "CODE_NAME";
                    _checkBoxList.DataValueField  = "TOTAL_CODE";
                    _checkBoxList.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        ListItem _item = new ListItem("", "");
                        _checkBoxList.Items.Insert(0, _item);
                    }
                }
                else if (ListContainer.GetType().IsSubclassOf(typeof(RadioButtonList)) || ListContainer.GetType() == typeof(RadioButtonList))
                {
                    RadioButtonList _radioButtonList        = (RadioButtonList)ListContainer;
                    _radioButtonList.DataSource     = _result;
                    _radioButtonList.DataTextField  = "CODE_NAME";
                    _radioButtonList.DataValueField = "TOTAL_CODE";
                    _radioButtonList.DataBind();

                    if (IsFirstRowEmpty == true)
                    {
                        ListItem _item = new ListItem("", "");
                        _radioButtonList.Items.Insert(0, _item);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region [DataTable 제어 메서드]

        /// <summary>
        /// 데이터테이블의 해당 조건에 맞는 부분만 반환한다. 
        /// 데이터베이스 연결을 이용하지 않는다. '사용자 정의 데이터베이스 연결'을 이용해도 'Select' 문이므로 디폴트 데이터베이스 연결로 진행한다.
        /// </summary>
        /// <param name="DataTable">필터링을 진행할 데이터 테이블</param>
        /// <param name="Filter">필터 조건 (Example : "Name LIKE '%Hong%'")</param>
        /// <returns>필터링 된 데이터테이블</returns>
        public DataTable FilterTable(DataTable DataTable, string Filter)
        {
            // Passes -1 as the row-count argument; that is the only difference from the
            // MaxRowCount overload, and what -1 means is decided by DacLibrary.FilterTable.
            // Calling this also creates a cached default DacLibrary when none exists yet.
            return InitializeDacLibrary().FilterTable(DataTable, Filter, -1);
        }

        public DataTable FilterTable(Connection Connection, DataTable DataTable, string Filter)
        {
            // Same -1 row-count argument, routed through the DacLibrary cached for the given
            // Connection.
            return InitializeDacLibrary(Connection).FilterTable(DataTable, Filter, -1);
        }

        /// <summary>
        /// 데이터테이블의 해당 조건에 맞는 부분만 반환한다. 
        /// 데이터베이스 연결을 이용하지 않는다. '사용자 정의 데이터베이스 연결'을 이용해도 'Select' 문이므로 디폴트 데이터베이스 연결로 진행한다.
        /// </summary>
        /// <param name="DataTable">필터링을 진행할 데이터 테이블</param>
        /// <param name="Filter">필터 조건 (Example : "Name LIKE '%Hong%'")</param>
        /// <param name="MaxRowCount">추출 될 행의 수</param>
        /// <returns>필터링 된 데이터테이블</returns>
        public DataTable FilterTable(DataTable DataTable, string Filter, int MaxRowCount)
        {
            // MaxRowCount is passed through unchanged, so any value rules such as 0 or negative
            // numbers are those of DacLibrary.FilterTable.
            return InitializeDacLibrary().FilterTable(DataTable, Filter, MaxRowCount);
        }

        public DataTable FilterTable(Connection Connection, DataTable DataTable, string Filter, int MaxRowCount)
        {
            return InitializeDacLibrary(Connection).FilterTable(DataTable, Filter, MaxRowCount);
        }

        #endregion

        #region [Excel 제어 함수]

        /// <summary>
        /// 엑셀을 데이터테이블로 변환한다.
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">변환될 엑셀 파일의 물리 경로</param>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath)
        {
            // Excel conversion runs on the default-connection DacLibrary, so the first call on a
            // page also creates and caches that instance even though no database call is made
            // here.
            return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath);
        }

        /// <summary>
        /// 엑셀을 데이터테이블로 변환한다.
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">변환될 엑셀 파일의 물리 경로</param>
        /// <param name="SheetIndex">가져올 시트의 인덱스(0부터 시작)</param>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex)
        {
            // SheetIndex is zero-based per the parameter description and is passed through
            // unchanged.
            return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex);
        }

        /// <summary>
        /// 엑셀을 데이터테이블로 변환한다.
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">변환될 엑셀 파일의 물리 경로</param>
        /// <param name="SheetIndex">가져올 시트의 인덱스(0부터 시작)</param>
        /// <param name="IsFirstRowColumnHeader">엑셀에 있는 첫행을 컬럼명으로 변경할 것인지 혹은 그대로 가져올 것인지 선택(Colume0, Colume1...)</param>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader)
        {
            return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader);
        }

        /// <summary>
        /// 엑셀을 데이터테이블로 변환한다.
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">변환될 엑셀 파일의 물리 경로</param>
        /// <param name="SheetIndex">가져올 시트의 인덱스(0부터 시작)</param>
        /// <param name="IsFirstRowColumnHeader">엑셀에 있는 첫행을 컬럼명으로 변경할 것인지 혹은 그대로 가져올 것인지 선택(Colume0, Colume1...)</param>
        /// <param name="IgnoreDataExpression">엑셀의 데이터 표현식은 원본 값으로 가져오도록 지시한다.</param>
        public DataTable ConvertExcelToDataTable(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader, bool IgnoreDataExpression)
        {
            return InitializeDacLibrary().ConvertExcelToDataTable(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader, IgnoreDataExpression);
        }

        /// <summary>
        /// 엑셀을 데이터셋으로 변환한다. 모든 시트의 데이터를 가져온다.
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">변환될 엑셀 파일의 물리적 경로</param>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath)
        {
            // Converts the workbook into a DataSet through the default-connection DacLibrary.
            return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath);
        }

        /// <summary>
        /// 엑셀을 데이터셋으로 변환한다.
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">변환될 엑셀 파일의 물리적 경로</param>
        /// <param name="SheetIndex">가져올 시트의 인덱스(0부터 시작)</param>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex)
        {
            return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex);
        }

        /// <summary>
        /// 엑셀을 데이터셋으로 변환한다.
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">변환될 엑셀 파일의 물리적 경로</param>
        /// <param name="SheetIndex">가져올 시트의 인덱스(0부터 시작)</param>
        /// <param name="IsFirstRowColumnHeader">엑셀에 있는 첫행을 컬럼명으로 변경할 것인지 혹은 그대로 가져올 것인지 선택(Colume0, Colume1...)</param>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader)
        {
            return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader);
        }

        /// <summary>
        /// 엑셀을 데이터셋으로 변환한다.
        /// </summary>
        /// <param name="ExcelFilePhysicalPath">변환될 엑셀 파일의 물리적 경로</param>
        /// <param name="SheetIndex">가져올 시트의 인덱스(0부터 시작)</param>
        /// <param name="IsFirstRowColumnHeader">엑셀에 있는 첫행을 컬럼명으로 변경할 것인지 혹은 그대로 가져올 것인지 선택(Colume0, Colume1...)</param>
        /// <param name="IgnoreDataExpression">엑셀의 데이터 표현식은 원본 값으로 가져오도록 지시한다.</param>
        public DataSet ConvertExcelToDataSet(string ExcelFilePhysicalPath, int SheetIndex, bool IsFirstRowColumnHeader, bool IgnoreDataExpression)
        {
            // All four Excel options are passed straight through; their defaults in the shorter
            // overloads are whatever DacLibrary's matching overloads use.
            return InitializeDacLibrary().ConvertExcelToDataSet(ExcelFilePhysicalPath, SheetIndex, IsFirstRowColumnHeader, IgnoreDataExpression);
        }

        #endregion

        #region [쿠키 제어자]

        /// <summary>
        /// 클라이언트에 저장된 쿠기값을 가져온다
        /// </summary>
        /// <param name="CookieName">쿠기 이름</param>
        /// <returns>쿠키값</returns>
        public string GetCookie(string CookieName)
        {
            // The empty start value is overwritten by whatever GetCookieFromWeb returns, null
            // included, and errors are rethrown rather than turned into an empty string.
            string _result = string.Empty;

            try
            {
                _result = UserInfo.GetCookieFromWeb(CookieName);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        /// <summary>
        /// Every SetCookie overload hands the value as object to UserInfo.SetCookieToWeb; how it
        /// becomes text, and the domain, path and expiry used when not given, are left to that
        /// method.
        /// </summary>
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
        /// Expire is System.DateTime through the DateTime alias in the using directives.
        /// </summary>
        public void SetCookie(string CookieName, object CookieValue, DateTime Expire)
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

        public void SetCookie(string CookieName, object CookieValue, string DomainName, DateTime Expire)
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

        public void SetCookie(string CookieName, object CookieValue, string DomainName, string Path, DateTime Expire)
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

        #endregion

        #region [다국어 제어자]

        /// <summary>
        /// Looks up a localized string by key through LanguageManager, the same source used for the
        /// unsupported-database message.
        /// </summary>
        public string GetLanguage(string LanguageName)
        {
            return LanguageManager.GetString(LanguageName);
        }

        /// <summary>
        /// A property despite its Get prefix; it reads LanguageManager's current culture name on
        /// every access.
        /// </summary>
        public string GetCurrentCultureName
        {
            get { return LanguageManager.GetCurrentCultureName; }
        }

        #endregion

        #region [파일 제어자]

        /// <summary>
        /// Passes the physical path to MagicNumber.GetFileType and rethrows anything it raises,
        /// such as errors reading the file.
        /// </summary>
        public FileType GetFileType(string PhysicalFilePath)
        {
            try
            {
                return MagicNumber.GetFileType(PhysicalFilePath);
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region [데이터 보안 매니저]

        /// <summary>
        /// DES 정적 암호화 - 고정된 KEY 이용
        /// </summary>
        /// <returns>문자열로 변환된 8바이트 크기의 블럭연결암호화</returns>
        public string GetEncryptDES(string Value)
        {
            // DES with the key held by the DES class; text encrypted here must be decrypted with
            // GetDecryptDES(string), and the keyed overloads need the same key on both sides.
            return DES.GetEncryptDES(Value);
        }

        /// <summary>
        /// DES 정적 암호화 - 지정 KEY 이용
        /// </summary>
        /// <returns>문자열로 변환된 8바이트 크기의 블럭연결암호화</returns>
        public string GetEncryptDES(string Value, string DESKey)
        {
            return DES.GetEncryptDES(Value, DESKey);
        }

        /// <summary>
        /// TripleDES 정적 암호화 - 고정된 KEY 이용
        /// </summary>
        /// <returns>문자열로 변환된 암호문</returns>
        public string GetEncryptTripleDES(string Value)
        {
            // TripleDES counterpart; its output pairs with GetDecryptTripleDES, not with the DES
            // methods.
            return DES.GetEncryptTripleDES(Value);
        }

        /// <summary>
        /// TripleDES 정적 암호화 - 지정 KEY 이용
        /// </summary>
        /// <returns>문자열로 변환된 암호문</returns>
        public string GetEncryptTripleDES(string Value, string TripleDESKey)
        {
            return DES.GetEncryptTripleDES(Value, TripleDESKey);
        }

        /// <summary>
        /// DES 정적 복호화 - 고정된 KEY 이용
        /// </summary>
        public string GetDecryptDES(string Value)
        {
            // Reverses GetEncryptDES(string) with the DES class's own key.
            return DES.GetDecryptDES(Value);
        }

        /// <summary>
        /// DES 정적 복호화 - 지정 KEY 이용
        /// </summary>
        public string GetDecryptDES(string Value, string DESKey)
        {
            return DES.GetDecryptDES(Value, DESKey);
        }

        /// <summary>
        /// TripleDES 정적 복호화 - 고정된 KEY 이용
        /// </summary>
        public string GetDecryptTripleDES(string Value)
        {
            // Reverses GetEncryptTripleDES(string) with the TripleDES key held by the DES class.
            return DES.GetDecryptTripleDES(Value);
        }

        /// <summary>
        /// TripleDES 정적 복호화 - 지정 KEY 이용
        /// </summary>
        public string GetDecryptTripleDES(string Value, string TripleDESKey)
        {
            return DES.GetDecryptTripleDES(Value, TripleDESKey);
        }

        #region [RSA 매니저]

        /// <summary>
        /// Both key properties are set only by CreateRSAKeys and can only be written from inside
        /// this class.
        /// </summary>
        public string RSAPublicKey { get; private set; }    // RSA 공개키
        public string RSAPrivateKey { get; private set; }    // RSA 개인키
        /// <summary>
        /// Every RSA method replaces this field with a new RSA before loading a key, so no method
        /// relies on a key loaded by an earlier call.
        /// </summary>
        private RSA rsa;   // RSA 클래스

        /// <summary>
        /// RSA 암호의 쌍을 만든다. (공개키, 개인키)
        /// </summary>
        public void CreateRSAKeys()
        {
            try
            {
                // A new RSA generates the pair; index 0 of the returned array is kept as the
                // public key and index 1 as the private key. If CreateKeys throws, both properties
                // keep their previous values.
                rsa = new RSA();
                var _keys = rsa.CreateKeys();

                RSAPublicKey = _keys[0];
                RSAPrivateKey = _keys[1];
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// RSA 암호화 (공개키 방식) - XML 파일 경로 이용
        /// </summary>
        /// <param name="PublicKeyPath">공개키가 저장된 파일의 경로</param>
        /// <param name="Value">암호화할 평문</param>
        public string GetEncryptRSAPublicPath(string PublicKeyPath, string Value)
        {
            // 개행 및 줄바꿈 문자를 아스키코드로 변경.
            Value = Value.Replace("\\", "\\\\");
            // Backslashes are doubled first so text that already contains a backslash followed by
            // r or n cannot be mistaken for an escaped line break. Example: a real newline becomes
            // backslash+n, while a literal backslash+n becomes backslash+backslash+n, and the
            // decrypt regex turns these back into a newline and into backslash+n. In the other
            // order, a real newline would end up as backslash+backslash+n and decrypt to a literal
            // backslash+n.
            Value = Value.Replace("\r", "\\r");
            Value = Value.Replace("\n","\\n");

            rsa = new RSA();
            rsa.LoadPublicFromXmlPath(PublicKeyPath);

            // The escaped text is encoded as UTF-8, encrypted with the public key and returned as
            // Base64, the form every GetDecryptRSA method expects.
            byte[] _plainByte = Encoding.UTF8.GetBytes(Value);
            return Convert.ToBase64String(rsa.EncryptPublic(_plainByte));
        }

        /// <summary>
        /// RSA 암호화 (공개키 방식) - 문자열 이용
        /// </summary>
        /// <param name="PublicKeyString">공개키 문자열</param>
        /// <param name="Value">암호화할 평문</param>
        public string GetEncryptRSAPublicString(string PublicKeyString, string Value)
        {
            // 개행 및 줄바꿈 문자를 아스키코드로 변경.
            Value = Value.Replace("\\", "\\\\");
            // Same escaping as the path variant, so the output decrypts the same way whether the
            // key came from a file or a string.
            Value = Value.Replace("\r", "\\r");
            Value = Value.Replace("\n", "\\n");

            rsa = new RSA();
            // The key is read from the XML string passed in rather than from a file; the rest
            // matches the path variant.
            rsa.LoadPublicFromXmlString(PublicKeyString);

            byte[] _plainByte = Encoding.UTF8.GetBytes(Value);
            return Convert.ToBase64String(rsa.EncryptPublic(_plainByte));
        }

        /// <summary>
        /// RSA 암호화 (개인키 방식) - XML 파일 경로 이용
        /// </summary>
        /// <param name="PrivateKeyPath">개인키가 저장된 파일의 경로</param>
        /// <param name="Value">암호화할 평문</param>
        public string GetEncryptRSAPrivatePath(string PrivateKeyPath, string Value)
        {
            // 개행 및 줄바꿈 문자를 아스키코드로 변경.
            Value = Value.Replace("\\", "\\\\");
            // Same escaping; the text is then encrypted with the private key loaded from the XML
            // file.
            Value = Value.Replace("\r", "\\r");
            Value = Value.Replace("\n", "\\n");

            rsa = new RSA();
            rsa.LoadPrivateFromXmlPath(PrivateKeyPath);

            byte[] _plainByte = Encoding.UTF8.GetBytes(Value);
            return Convert.ToBase64String(rsa.EncryptPrivate(_plainByte));
        }


        /// <summary>
        /// RSA 암호화 (개인키 방식) - 문자열 이용
        /// </summary>
        /// <param name="PrivateKeyString">개인키 문자열</param>
        /// <param name="Value">암호화할 평문</param>
        public string GetEncryptRSAPrivateString(string PrivateKeyString, string Value)
        {
            // 개행 및 줄바꿈 문자를 아스키코드로 변경.
            Value = Value.Replace("\\", "\\\\");
            // Same escaping as the other encrypt methods, with the private key read from an XML
            // string.
            Value = Value.Replace("\r", "\\r");
            Value = Value.Replace("\n", "\\n");

            rsa = new RSA();
            rsa.LoadPrivateFromXmlString(PrivateKeyString);

            byte[] _plainByte = Encoding.UTF8.GetBytes(Value);
            return Convert.ToBase64String(rsa.EncryptPrivate(_plainByte));
        }

        /// <summary>
        /// RSA 복호화 (공개키 방식) - 파일 경로 이용
        /// </summary>
        /// <param name="PublicKeyPath">공개키가 저장된 파일의 경로</param>
        /// <param name="Value">복호화할 암호문</param>
        public string GetDecryptRSAPublicPath(string PublicKeyPath, string Value)
        {
            rsa = new RSA();
            rsa.LoadPublicFromXmlPath(PublicKeyPath);

            // FromBase64String throws FormatException for input that is not valid Base64, before
            // any decryption is attempted.
            var _cipherByte = Convert.FromBase64String(Value);
            var _plainByte = rsa.DecryptPublic(_cipherByte);

            // 개행 및 줄바꿈 문자를 원 형태로 복호화
            return System.Text.RegularExpressions.Regex.Replace(Encoding.UTF8.GetString(_plainByte), @"\\[\\rn]", m => m.Value == "\\r" ? "\r" : m.Value == "\\n" ? "\n" : "\\");
        }

        /// <summary>
        /// RSA 복호화 (공개키 방식) - 문자열 이용
        /// </summary>
        /// <param name="PublicKeyString">공개키 문자열</param>
        /// <param name="Value">복호화할 암호문</param>
        public string GetDecryptRSAPublicString(string PublicKeyString, string Value)
        {
            rsa = new RSA();
            rsa.LoadPublicFromXmlString(PublicKeyString);

            var _cipherByte = Convert.FromBase64String(Value);
            // Public-key decryption of the Base64 input, followed by the same unescaping as the
            // other decrypt methods.
            var _plainByte = rsa.DecryptPublic(_cipherByte);

            // 개행 및 줄바꿈 문자를 원 형태로 복호화
            return System.Text.RegularExpressions.Regex.Replace(Encoding.UTF8.GetString(_plainByte), @"\\[\\rn]", m => m.Value == "\\r" ? "\r" : m.Value == "\\n" ? "\n" : "\\");
        }

        /// <summary>
        /// RSA 복호화 (개인키 방식) - 파일 경로 이용
        /// </summary>
        /// <param name="PrivateKeyPath">개인키가 저장된 파일의 경로</param>
        /// <param name="Value">복호화할 암호문</param>
        public string GetDecryptRSAPrivatePath(string PrivateKeyPath, string Value)
        {
            rsa = new RSA();
            rsa.LoadPrivateFromXmlPath(PrivateKeyPath);

            var _cipherByte = Convert.FromBase64String(Value);
            // Private-key decryption with the key read from an XML file.
            var _plainByte = rsa.DecryptPrivate(_cipherByte);

            // 개행 및 줄바꿈 문자를 원 형태로 복호화
            return System.Text.RegularExpressions.Regex.Replace(Encoding.UTF8.GetString(_plainByte), @"\\[\\rn]", m => m.Value == "\\r" ? "\r" : m.Value == "\\n" ? "\n" : "\\");
        }

        /// <summary>
        /// RSA 복호화 (개인키 방식) - 문자열 이용
        /// </summary>
        /// <param name="PrivateKeyString">개인키 문자열</param>
        /// <param name="Value">복호화할 암호문</param>
        public string GetDecryptRSAPrivateString(string PrivateKeyString, string Value)
        {
            rsa = new RSA();
            rsa.LoadPrivateFromXmlString(PrivateKeyString);

            var _cipherByte = Convert.FromBase64String(Value);
            // Private-key decryption with the key read from an XML string, then the shared
            // unescaping.
            var _plainByte = rsa.DecryptPrivate(_cipherByte);

            // 개행 및 줄바꿈 문자를 원 형태로 복호화
            return System.Text.RegularExpressions.Regex.Replace(Encoding.UTF8.GetString(_plainByte), @"\\[\\rn]", m => m.Value == "\\r" ? "\r" : m.Value == "\\n" ? "\n" : "\\");
        }

        #endregion

        #endregion

        #region [메일 발송 매니저]

        /// <summary>
        /// SMTP 트레이스 여부
        /// </summary>
        public bool TraceSmtpLog { get; set; }

        #region [이메일 송신]

        /// <summary>
        /// 이메일 송신 메서드(특정 주소에게 보냄)
        /// </summary>
        /// <param name="From">보내는 사람</param>
        /// <param name="To">받는 사람</param>
        /// <param name="Subject">이메일 제목</param>
        /// <param name="Body">이메일 본문</param>
        public void SendEmail(string From, string To, string Subject, string Body)
        {
            try
            {
                // The single address is wrapped in an ArrayList, and the call goes to the
                // seven-argument overload with no Cc or Bcc list and an HTML body.
                ArrayList _To = new ArrayList();
                _To.Add(To);

                SendEmail(From, _To, null, null, Subject, Body, MessageType.Html);
            }
            catch (SmtpException ex)
            {
                // An SmtpException reaches callers as an ArgumentException whose message is the
                // source in brackets followed by the message, e.g. Source "S" and Message "M" give
                // "[S] M". The original exception is not attached as an inner exception. An
                // ArgumentException already produced by the seven-argument overload passes through
                // the general catch unchanged.
                throw new ArgumentException($"[{ex.Source}] {ex.Message}");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 이메일 송신 메서드(특정 주소와 참조 주소에게 보냄)
        /// </summary>
        /// <param name="From">보내는 사람</param>
        /// <param name="To">받는 사람</param>
        /// <param name="Cc">참조</param>
        /// <param name="Subject">이메일 제목</param>
        /// <param name="Body">이메일 본문</param>
        public void SendEmail(string From, string To, string Cc, string Subject, string Body)
        {
            try
            {
                ArrayList _To = new ArrayList();
                _To.Add(To);

                ArrayList _Cc = new ArrayList();
                // The Cc string is wrapped even when it is null or empty, so the seven-argument
                // overload receives a non-null list and sets it on the message. To omit Cc
                // entirely, call the seven-argument overload with a null list.
                _Cc.Add(Cc);

                SendEmail(From, _To, _Cc, null, Subject, Body, MessageType.Html);
            }
            catch (SmtpException ex)
            {
                throw new ArgumentException($"[{ex.Source}] {ex.Message}");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 이메일 송신 메서드(특정 주소, 참조 주소, 숨은참조 주소에게 보냄)
        /// </summary>
        /// <param name="From">보내는 사람</param>
        /// <param name="To">받는 사람</param>
        /// <param name="Cc">참조</param>
        /// <param name="Bcc">숨은참조</param>
        /// <param name="Subject">이메일 제목</param>
        /// <param name="Body">이메일 본문</param>
        public void SendEmail(string From, string To, string Cc, string Bcc, string Subject, string Body)
        {
            try
            {
                ArrayList _To = new ArrayList();
                _To.Add(To);

                ArrayList _Cc = new ArrayList();
                _Cc.Add(Cc);

                ArrayList _Bcc = new ArrayList();
                // Bcc is wrapped the same way as To and Cc, so all three lists go to the message
                // whatever their values.
                _Bcc.Add(Bcc);

                SendEmail(From, _To, _Cc, _Bcc, Subject, Body, MessageType.Html);
            }
            catch (SmtpException ex)
            {
                throw new ArgumentException($"[{ex.Source}] {ex.Message}");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 이메일 송신 메서드
        /// </summary>
        /// <param name="From">보내는 사람</param>
        /// <param name="To">받는 사람 이메일 ArrayList</param>
        /// <param name="Cc">참조 주소 ArrayList</param>
        /// <param name="Bcc">숨은참조 주소 ArrayList</param>
        /// <param name="Subject">이메일 제목</param>
        /// <param name="Body">이메일 본문</param>
        public void SendEmail(string From, ArrayList To, ArrayList Cc, ArrayList Bcc, string Subject, string Body, MessageType MessageType)
        {
            try
            {
                EmailMessage _emailMsg    = new EmailMessage();
                _emailMsg.From            = From;
                _emailMsg.To              = To;

                // Cc and Bcc are assigned only when a list is supplied, leaving EmailMessage's own
                // defaults otherwise; To is always assigned, null included.
                if (Cc != null)
                {
                    _emailMsg.Cc          = Cc;
                }

                if (Bcc != null)
                {
                    _emailMsg.Bcc         = Bcc;
                }

                _emailMsg.Subject         = Subject;
                _emailMsg.Body            = Body;
                _emailMsg.MessageType     = MessageType;

                // A new SMTPServer is created for each send, and TraceSmtpLog is copied from this
                // page's property at send time, so changing the property affects only later sends.
                SMTPServer _smtpSvr       = new SMTPServer();
                _smtpSvr.TraceSmtpLog     = TraceSmtpLog; 
                _smtpSvr.EmailMessage     = _emailMsg;
                _smtpSvr.Send();
            }
            catch (SmtpException ex)
            {
                // SmtpException is converted here into an ArgumentException with the text
                // "[Source] Message"; other exceptions are rethrown as they are.
                throw new ArgumentException($"[{ex.Source}] {ex.Message}");
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #endregion

        #region [날짜 제어 매서드]

        /// <summary>
        /// DateTime in these signatures is System.DateTime through the using alias, while the calls
        /// name IXVIVEX.Common.DateTime in full so they reach the library class rather than the
        /// alias.
        /// </summary>
        public DateTime ConvertFromUnixTimestamp(double Timestamp)
        {
            return IXVIVEX.Common.DateTime.ConvertFromUnixTimestamp(Timestamp);
        }

        public double ConvertToUnixTimestamp(DateTime Date)
        {
            return IXVIVEX.Common.DateTime.ConvertToUnixTimestamp(Date);
        }

        /// <summary>
        /// Parsing rules and failure behaviour for the input string are those of
        /// IXVIVEX.Common.DateTime.ParseDate.
        /// </summary>
        public DateTime ParseDate(string Input)
        {
            return IXVIVEX.Common.DateTime.ParseDate(Input);
        }

        #endregion

        #region [기타 유틸리티 메서드]

        /// <summary>
        /// Overload choice follows the argument's static type: a string held in an object variable
        /// goes to this overload, not to GetBool(string).
        /// </summary>
        public bool GetBool(object _objVal)
        {
            return Miscellaneous.GetBool(_objVal);
        }

        public bool GetBool(int _intVal)
        {
            return Miscellaneous.GetBool(_intVal);
        }

        public bool GetBool(string _strVal)
        {
            return Miscellaneous.GetBool(_strVal);
        }

        public string GetNumber(object Value)
        {
            return Miscellaneous.GetNumber(Value);
        }

        /// <summary>
        /// Decnum is handed to Miscellaneous.GetNumber unchanged as its second argument.
        /// </summary>
        public string GetNumber(object Value, int Decnum)
        {
            return Miscellaneous.GetNumber(Value, Decnum);
        }

        public string GetDataAmount(long DataLength)
        {
            return Miscellaneous.GetDataAmount(DataLength);
        }

        /// <summary>
        /// A property despite its Get prefix; each read goes to Miscellaneous.UniqueID.
        /// </summary>
        public string GetUniqueID
        {
            get { return Miscellaneous.UniqueID; }
        }

        /// <summary>
        /// MaxSize is passed through unchanged, and failures from Miscellaneous.GetUniqueKey are
        /// rethrown.
        /// </summary>
        public string GetUniqueKey(int MaxSize)
        {
            try
            {
                return Miscellaneous.GetUniqueKey(MaxSize);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns string.Empty when the key is missing, so the caller cannot tell a missing key
        /// from an empty value: both "?id=" and a URL with no id give "". Request here is the
        /// current request the master page exposes.
        /// </summary>
        public string GetQueryString(string _strKeyName)
        {
            string _result = string.Empty;

            if(Request.QueryString[_strKeyName] != null)
                _result = Request.QueryString[_strKeyName].ToString(); 

            return _result;
        }

        /// <summary>
        /// Extracting Key from Source with Seperator is done by Miscellaneous.GetAttributeValue;
        /// the spelling Seperator is the parameter name as it stands.
        /// </summary>
        public string GetAttributeValue(string Source, string Key, string Seperator)
        {
            return Miscellaneous.GetAttributeValue(Source, Key, Seperator);
        }

        #endregion

        #region [시스템 정보 메서드]

        /// <summary>
        /// Each system-information method forwards to the matching Miscellaneous method and
        /// rethrows whatever it raises.
        /// </summary>
        public string GetComputerID()
        {
            try
            {
                return Miscellaneous.GetComputerID();
            }
            catch
            {
                throw;
            }
        }

        public string GetComputerName()
        {
            try
            {
                return Miscellaneous.GetComputerName();
            }
            catch
            {
                throw;
            }
        }

        public string GetUserName()
        {
            try
            {
                return Miscellaneous.GetUserName();
            }
            catch
            {
                throw;
            }
        }

        public string GetDomainName()
        {
            try
            {
                return Miscellaneous.GetDomainName();
            }
            catch
            {
                throw;
            }
        }

        public string GetSiteName()
        {
            try
            {
                return Miscellaneous.GetSiteName();
            }
            catch
            {
                throw;
            }
        }

        public string GetAppName()
        {
            try
            {
                return Miscellaneous.GetAppName();
            }
            catch
            {
                throw;
            }
        }

        public string GetAppVersion()
        {
            try
            {
                return Miscellaneous.GetAppVersion();
            }
            catch
            {
                throw;
            }
        }

        public string GetPlatformName()
        {
            try
            {
                return Miscellaneous.GetPlatformName();
            }
            catch
            {
                throw;
            }
        }

        public string GetOSVersion()
        {
            try
            {
                return Miscellaneous.GetOSVersion();
            }
            catch
            {
                throw;
            }
        }

        public string GetOSDetailVersion()
        {
            try
            {
                return Miscellaneous.GetOSDetailVersion();
            }
            catch
            {
                throw;
            }
        }

        public string GetOSFriendlyVersion()
        {
            try
            {
                return Miscellaneous.GetOSFriendlyVersion();
            }
            catch
            {
                throw;
            }
        }

        public string GetIPAddress()
        {
            try
            {
                return Miscellaneous.GetIPAddress();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a text listing of running processes: one process per name, the first from each
        /// name group, sorted by name, each on its own line as "[T]title;[P]name;[L]path" ending in
        /// CRLF. Example: a process named "app" with no window title and an unreadable module path
        /// gives "[T];[P]app;[L]".
        /// </summary>
        private String GetProcessInfo()
        {
            String _result = string.Empty;

            try
            {
                var _processes = from p in Process.GetProcesses()
                            group p by p.ProcessName into grp
                            select grp.FirstOrDefault() into proc
                            orderby proc.ProcessName
                            select proc;

                foreach (Process p in _processes)
                {
                    string _path = string.Empty;

                    try
                    {
                        // Reading the main module's file name can throw for processes whose
                        // modules cannot be read; the empty catch leaves the path as an empty
                        // string and the process is still listed.
                        _path = p.Modules[0].FileName;
                    }
                    catch
                    {

                    }

                    // Each line is appended to the string with +=, so the result grows line by
                    // line in name order.
                    _result += string.Format("[T]{0};[P]{1};[L]{2}\r\n", p.MainWindowTitle, p.ProcessName, _path);    
                }
            }
            catch
            {

            }

            // The outer catch swallows any failure, so the method returns whatever lines were
            // built before it, possibly an empty string, and never throws.
            return _result;
        }

        #endregion

        #region [에러 리포트 메서드]

        /// <summary>
        /// 에러가 발생했을 때. HTML 형태의 에러 내용을 반환하는 메서드이다.
        /// </summary>
        /// <param name="Exception">에러 인스턴스</param>
        /// <returns>에러 내용 HTML 형식</returns>
        public string GetErrorReportHtml(Exception Exception)
        {
            string _result = string.Empty;
            try
            {
                // A new ErrorReport is created for every call, and the HTML it returns for the
                // exception is passed back unchanged; failures are rethrown.
                _result = new ErrorReport().GetErrorReportHtml(Exception);
            }
            catch
            {
                throw;
            }

            return _result;
        }

        #endregion

    }
}
