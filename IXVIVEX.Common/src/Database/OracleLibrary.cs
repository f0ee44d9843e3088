/*
 * Wraps one Oracle connection and one reusable command so callers can run either a stored
 * procedure or a plain SQL string and get back an affected-row count, a DataTable or a DataSet.
 * Open must run first: it builds the connection, decrypting the connection string when asked, and
 * binds the single command to it. The parameterless Execute methods build a stored-procedure call
 * from ProcedureName, InputParams and OutputParams. The string overloads switch the same command
 * to plain text and clear its parameters. Transactions attach to that shared command, and every
 * Oracle error is rethrown with the failing command text copied into its HelpLink.
 */
#region [상용구]

using System;
using System.Collections.Generic;
using System.Data;

using Oracle.ManagedDataAccess.Client;
using IXVIVEX.Common.Encryption;

#endregion [상용구]

namespace IXVIVEX.Common.Database
{
    #region [클래스] - OracleLibrary
    internal class OracleLibrary : IDisposable
    {
        /// <summary>
        /// Created by Open and never replaced by any other member, so every method here except
        /// ConnectionTest needs Open to have run first.
        /// </summary>
        private OracleConnection _Conn;
        /// <summary>
        /// The one command that every Execute method, the CommandText property and the transaction
        /// methods reuse, so its text, type, parameters and transaction carry over between calls
        /// until something overwrites them.
        /// </summary>
        private OracleCommand _Command;

        #region [소멸자]
        ~OracleLibrary()
        {
            // Passing false skips the managed branch, so the finalizer itself releases neither the
            // connection nor the command.
            Dispose(false);
        }
        #endregion [소멸자]

        #region [메서드] - 리소스 해제
        /// <summary>
        /// 리소스 해제
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Dispose(true) has already released both objects, so running the finalizer afterwards
            // would do nothing.
            GC.SuppressFinalize(this);
        }
        #endregion [메서드] - 리소스 해제

        #region [메서드] - 리소스 해제 / Dispose(force)
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each object is disposed only if it exists and is then set to null, so calling
                // Dispose more than once, or before Open, does no harm.
                if (_Conn != null)
                {
                    _Conn.Dispose();
                    _Conn = null;
                }
                if (_Command != null)
                {
                    _Command.Dispose();
                    _Command = null;
                }
            }
        }
        #endregion [메서드] - 리소스 해제 / Dispose(force)

        #region [변수] - 저장 프로시져 Name
        /// <summary>
        /// 저장 프로시져 Name
        /// </summary>
        public string ProcedureName
        {
            // Read only by SetParams, which uses it as the stored-procedure name, so it must be
            // set before any parameterless Execute method.
            get;
            set;
        }
        #endregion

        #region [변수] - Input Dictionary
        /// <summary>
        /// Input Dictionary
        /// </summary>
        public Dictionary<object, object> InputParams
        {
            // SetParams enumerates this with no null check, so it must be non-null (it may be
            // empty) and hold no null values; each key becomes a parameter name through ToString.
            get;
            set;
        }
        #endregion

        #region [변수] - Output 파라미터 목록
        /// <summary>
        /// Output 파라미터 목록
        /// </summary>
        public string[] OutputParams
        {
            // Each name becomes a RefCursor output parameter after all inputs; null means no
            // output parameters.
            get;
            set;
        }
        #endregion

        #region [변수] - CommandText ...
        private string CommandText
        {
            // The catch blocks read this to copy the failing SQL text or procedure name into the
            // exception's HelpLink.
            get { return _Command.CommandText; }
            set
            {
                // Setting the text through this property also switches the command to plain SQL
                // and drops the parameters a procedure call left.
                _Command.CommandText = value;
                _Command.CommandType = CommandType.Text;
                _Command.Parameters.Clear();
            }
        }
        #endregion

        #region [변수] - SQL DB Connection Timeout(초단위 입력)
        /// <summary>
        /// SQL DB Connection Timeout(초단위 입력)
        /// </summary>
        public int ConnectionTimeOut
        {
            // Read only once, inside Open, so it must be set before Open to reach the command.
            get;
            set;
        }
        #endregion

        #region [변수] - DB Connection개체의 상태값을 체크
        /// <summary>
        /// DB Connection개체의 상태값을 체크
        /// </summary>
        public ConnectionState ConnectionState
        {
            // Reads the connection directly, so it throws if read before Open has created one.
            get { return _Conn.State; }
        }
        #endregion

        #region [변수] - 트랜잭션 상태
        /// <summary>
        /// 트랜잭션 상태
        /// </summary>
        public TransactionState TransactionState
        {
            // Only the transaction methods change this, and callers may write it too, so it
            // follows calls made through this class and not the connection's own state.
            get;
            set;
        }
        #endregion

        #region [메서드] - DB 연결 / Open()
        /// <summary>
        /// DB 연결
        /// </summary>
        /// <param name="_connectionString">DB 연결 문자열</param>
        /// <param name="_isEncrypted">Connection string을 복호화 해야 하는지 여부</param>
        public void Open(string _connectionString, bool _isEncrypted)
        {
            // Connection 생성
            _Conn = new OracleConnection();
            // When the flag is true the argument is a Triple-DES cipher text, and the decrypted
            // result is used as the connection string.
            if (_isEncrypted == false)
                _Conn.ConnectionString = _connectionString;
            else
                _Conn.ConnectionString = DES.GetDecryptTripleDES(_connectionString);

            // DB 연결
            _Conn.Open();

            // Command 생성
            _Command = new OracleCommand();
            // Binding the command to the connection here lets every later Execute call use it
            // without naming the connection again.
            _Command.Connection = _Conn;

            // Command 타임아웃 설정
            if (ConnectionTimeOut != 30)
            {
                // Any value other than 30 is written to the command, including 0 when the property
                // was never set; at exactly 30 the command keeps its own default timeout.
                _Command.CommandTimeout = ConnectionTimeOut;
            }
        }
        #endregion

        #region [메서드] - DB 연결 해제 / Close()
        /// <summary>
        /// DB 연결 해제
        /// </summary>
        public void Close()
        {
            // Closes the connection but does not dispose it or the command; Dispose releases both.
            if (_Conn != null)
                _Conn.Close();
        }
        #endregion

        #region [메서드] - 연결 테스트 / ConnectionTest(ServerAddress, UID, PWD)
        /// <summary>
        /// 연결 테스트
        /// </summary>
        /// <param name="ServerAddress">ip</param>
        /// <param name="UID">ID</param>
        /// <param name="PWD">비밀번호</param>
        /// <param name="DatabaseName">접속할 Service_Name</param>
        /// <returns></returns>
        public Boolean ConnectionTest(String ServerAddress, String UID, String PWD, String DatabaseName)
        {
            Boolean ret = false;
            // A separate, throw-away connection, so testing never touches the connection that Open
            // made.
            OracleConnection Conn = new OracleConnection();
            try
            {
                // The port is fixed at 1521 and a dedicated server is requested; format index 3
                // puts DatabaseName into SERVICE_NAME, while indexes 1 and 2 fill in the user and
                // password.
                Conn.ConnectionString = String.Format("Data Source=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST={0})(PORT=1521))(CONNECT_DATA=(SERVER=DEDICATED)(SERVICE_NAME={3})));User ID={1};Password={2};Persist Security Info=True;", ServerAddress, UID, PWD, DatabaseName);
                Conn.Open();
                // Reached only when Open succeeds, so the method never returns false: a failed
                // test leaves by the rethrown exception.
                ret = true;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Runs on success and on failure alike, so the test connection is closed in both
                // cases.
                Conn.Close();
            }
            return ret;
        }
        #endregion

        #region [메서드] - 트랜잭션 시작 / BeginTransaction()
        /// <summary>
        /// 트랜잭션 시작
        /// </summary>
        public void BeginTransaction()
        {
            // A second call while a transaction is attached to the command does nothing, so there
            // is never more than one transaction on the command.
            if (_Command.Transaction == null)
            {
                _Command.Transaction = _Conn.BeginTransaction();
                TransactionState = TransactionState.TransactionStarted;
            }
        }
        #endregion

        #region [메서드] - Commit 시작 / CommitTransaction()
        /// <summary>
        /// Commit 시작
        /// </summary>
        public void CommitTransaction()
        {
            try
            {
                // Requires BeginTransaction to have attached a transaction first; without one,
                // Transaction is null here.
                _Command.Transaction.Commit();
            }
            finally
            {
                // In finally, so the state goes back to None even when Commit throws.
                TransactionState = TransactionState.None;
            }
        }
        #endregion

        #region [메서드] - 명시적 롤백 / RollbackTransaction()
        /// <summary>
        /// 명시적 롤백
        /// </summary>
        public void RollbackTransaction()
        {
            // With no transaction attached, the call does nothing, so it can be used freely in
            // error handling.
            if (_Command.Transaction != null)
            {
                _Command.Transaction.Rollback();
                TransactionState = TransactionState.None;
            }
        }
        #endregion

        #region [메서드] - Return : Procedure와 Query 실행 - ExecuteNonQuery()
        /// <summary>
        /// Return : Procedure와 Query 실행
        /// </summary>
        /// <returns>쿼리 실행 성공 횟</returns>
        public int ExecuteNonQuery()
        {
            int result = -1;

            try
            {
                // Rebuilds the command as a stored-procedure call before every run, which discards
                // any SQL text or parameters a string overload left behind.
                SetParams();

                result = _Command.ExecuteNonQuery();
            }
            catch (OracleException ex)
            {
                // For procedure calls the command text is the procedure name, so the rethrown
                // exception tells which procedure failed.
                ex.HelpLink = CommandText;
                throw;
            }
            catch
            {
                throw;
            }

            return result;
        }
        #endregion

        #region [메서드] - Return : Procedure와 Query 실행 - ExecuteNonQuery(_strQuery)
        /// <summary>
        /// Return : Procedure와 Query 실행
        /// </summary>
        /// <param name="_strQuery">쿼리(Function)</param>
        /// <returns>쿼리 실행 성공 횟</returns>
        public int ExecuteNonQuery(string _strQuery)
        {
            // Stays -1 only if the command throws, and then it is never returned.
            int result = -1;

            try
            {
                // Command Text 생성
                CommandText = _strQuery;

                // The property also resets the type to plain text and clears the parameters.
                result = _Command.ExecuteNonQuery();
            }
            catch (OracleException ex)
            {
                ex.HelpLink = CommandText;
                throw;
            }
            catch
            {
                throw;
            }

            return result;
        }
        #endregion
        #region [메서드] - Return : Procedure와 Query 실행 - ExecuteDataTable()
        /// <summary>
        /// Return : Procedure와 Query 실행
        /// </summary>
        /// <returns>Result DataTable</returns>
        public DataTable ExecuteDataTable()
        {
            try
            {
                SetParams();

                // The adapter runs the command itself, so the RefCursor output parameters added by
                // SetParams supply the rows it fills.
                OracleDataAdapter oda = new OracleDataAdapter(_Command);
                DataTable table = new DataTable();

                oda.Fill(table);
                return table;
            }
            catch (OracleException ex)
            {
                ex.HelpLink = CommandText;
                throw;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region [메서드] - Return : Procedure와 Query 실행 - ExecuteDataTable(_strQuery)
        /// <summary>
        /// Return : Procedure와 Query 실행
        /// </summary>
        /// <param name="_strQuery">쿼리(Function)</param>
        /// <returns>Result DataTable</returns>
        public DataTable ExecuteDataTable(string _strQuery)
        {
            try
            {
                // Command Text 생성
                CommandText = _strQuery;
                // The property also resets the type to plain text and clears the parameters.

                OracleDataAdapter oda = new OracleDataAdapter(_Command);
                DataTable table = new DataTable();

                oda.Fill(table);
                return table;
            }
            catch (OracleException ex)
            {
                ex.HelpLink = CommandText;
                throw;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region [메서드] - Return : Procedure와 Query 실행 - ExecuteDataSet()
        /// <summary>
        /// Return : Procedure와 Query 실행
        /// </summary>
        /// <returns>Result DataSet</returns>
        public DataSet ExecuteDataSet()
        {
            try
            {
                SetParams();

                OracleDataAdapter oda = new OracleDataAdapter(_Command);
                // Unlike the DataTable version, a DataSet gives each result set the adapter
                // returns a table of its own.
                DataSet ds = new DataSet();

                oda.Fill(ds);
                return ds;
            }
            catch (OracleException ex)
            {
                ex.HelpLink = CommandText;
                throw;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region [메서드] - Return : Procedure와 Query 실행 - ExecuteDataSet(_strQuery)
        /// <summary>
        /// Return : Procedure와 Query 실행
        /// </summary>
        /// <param name="_strQuery">쿼리(Function)</param>
        /// <returns>Result DataSet</returns>
        public DataSet ExecuteDataSet(string _strQuery)
        {
            try
            {
                // Command Text 생성
                CommandText = _strQuery;

                // The property also resets the type to plain text and clears the parameters.
                OracleDataAdapter oda = new OracleDataAdapter(_Command);
                // Same path as ExecuteDataTable(string), but each result set the plain SQL returns
                // goes into its own table.
                DataSet ds = new DataSet();

                oda.Fill(ds);
                return ds;
            }
            catch (OracleException ex)
            {
                ex.HelpLink = CommandText;
                throw;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region [메서드] - >> Command Object 파라미터 설정
        /// <summary>
        /// Command Object 파라미터
        /// </summary>
        private void SetParams()
        {
            // Command Text 생성
            _Command.CommandText = ProcedureName;
            // Writing the command directly, not through the CommandText property, keeps the type
            // StoredProcedure instead of plain text.
            _Command.CommandType = CommandType.StoredProcedure;

            // 파라미터 초기화
            while (_Command.Parameters.Count > 0)
            {
                // Removes the parameters left by the previous call one at a time until the
                // collection is empty, so only this call's parameters are bound.
                _Command.Parameters.RemoveAt(0);
            }

            // Inputs are added in the dictionary's enumeration order, and all outputs come after
            // them.
            foreach (var param in InputParams)
            {
                // Picks the Oracle type from the runtime type name of the value; a null value
                // would throw here. Example: an int 7 has the type name "Int32", so it is bound as
                // OracleDbType.Int32 with the value 7.
                switch (param.Value.GetType().Name)
                {
                    case "Int16":
                        _Command.Parameters.Add(param.Key.ToString(), OracleDbType.Int16).Value = Int16.Parse(param.Value.ToString());
                        break;
                    case "Int32":
                        _Command.Parameters.Add(param.Key.ToString(), OracleDbType.Int32).Value = Int32.Parse(param.Value.ToString());
                        break;
                    case "Decimal":
                        _Command.Parameters.Add(param.Key.ToString(), OracleDbType.Decimal).Value = Decimal.Parse(param.Value.ToString());
                        break;
                    case "Double":
                        // A double is bound as an Oracle Decimal, but its value is parsed as a
                        // Double.
                        _Command.Parameters.Add(param.Key.ToString(), OracleDbType.Decimal).Value = Double.Parse(param.Value.ToString());
                        break;
                    case "Numeric":
                        _Command.Parameters.Add(param.Key.ToString(), OracleDbType.Long).Value = Int32.Parse(param.Value.ToString());
                        break;
                    default:
                        // Every other type, a DateTime or a bool for example, is bound as Varchar2
                        // using the text from ToString.
                        _Command.Parameters.Add(param.Key.ToString(), OracleDbType.Varchar2).Value = param.Value.ToString();
                        break;
                }
            }

            if (OutputParams != null)
            {
                for (int i = 0; i < OutputParams.Length; i++)
                {
                    // RefCursor outputs are what let the adapter-based Execute methods read result
                    // sets back from the procedure.
                    _Command.Parameters.Add(OutputParams[i].ToString(), OracleDbType.RefCursor).Direction = ParameterDirection.Output;
                }
            }
        }
        #endregion [메서드] - >> Command Object 파라미터 설정
    }
    #endregion [클래스] - OracleLibrary
}
