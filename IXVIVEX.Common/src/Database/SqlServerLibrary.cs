namespace IXVIVEX.Common.Database
{
    using IXVIVEX.Common;
    using IXVIVEX.Common.Encryption;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using DateTime = System.DateTime;

    /// <summary>
    /// SQL Server 연결 및 실행
    /// SqlServerLibrary sql = new SqlServerLibrary();
    /// sql.Open(connectionString, isEncrypted) 
    /// </summary>
    internal class SqlServerLibrary : IDisposable
    {
        /// <summary>
        /// SqlConnection object
        /// </summary>
        private SqlConnection _Conn;

        /// <summary>
        /// SqlCommand object
        /// </summary>
        private SqlCommand _Command;

        /// <summary>
        /// Finalizes an instance of the <see cref="SqlServerLibrary" /> class.
        /// </summary> 
        ~SqlServerLibrary()
        {
            // With disposing false nothing is released; the connection and command are freed only
            // through Dispose().
            Dispose(false);
        }

        #region Property
        /// <summary>
        /// Stored Procedure Parameters
        /// </summary>
        public Object[] Params { get; set; }

        /// <summary>
        /// Sets the CommandText value.
        /// </summary>
        /// <value>
        /// The command text.
        /// </value>
        private string CommandText
        {
            set
            {
                // Assigning text also resets CommandType to Text, whatever it was before.
                this._Command.CommandText = value;
                this._Command.CommandType = System.Data.CommandType.Text;
            }

            get
            {
                return this._Command.CommandText;
            }
        }

        /// <summary>
        /// DB Connection 유지 시간
        /// Gets or sets the connection time out.
        /// </summary>
        /// <value>
        /// The connection time out.
        /// </value>
        public int ConnectionTimeOut { get; set; } = 30;

        /// <summary>
        /// Gets the state of the connection.
        /// </summary>
        /// <value>
        /// The state of the connection.
        /// </value>
        public ConnectionState ConnectionState
        {
            get
            {
                // This reads the connection made by Open; before Open, _Conn is null and this
                // throws.
                return this._Conn.State;
            }
        }

        /// <summary>
        /// Gets or sets the name of the procedure.
        /// </summary>
        /// <value>
        /// The name of the procedure.
        /// </value>
        public string ProcedureName { get; set; }

        /// <summary>
        /// Gets or sets the transaction state.
        /// </summary>
        /// <value>
        /// The state of the transaction.
        /// </value>
        public TransactionState TransactionState { set; get; }

        #endregion

        #region Method

        /// <summary>
        /// DB Open
        /// </summary>
        /// <param name="_connectionString">The _connection string.</param>
        /// <param name="_isEncrypted">if set to <c>true</c> [encrypted string].</param>
        public void Open(string _connectionString, bool _isEncrypted)
        {
            this._Conn = new SqlConnection(_isEncrypted == true ? DES.GetDecryptTripleDES(_connectionString) : _connectionString);
            // The connection is opened before the command is created, so a failed Open leaves the
            // previous _Command in place.
            this._Conn.Open();
            this._Command = new SqlCommand();
            this._Command.Connection = this._Conn;

            // Despite its name, this sets the command timeout in seconds, not the connection's.
            // Because 30 is the SqlCommand default (and the property's), only other values are
            // copied. Set it before Open, since later changes are not applied.
            if (this.ConnectionTimeOut != 30)
            {
                this._Command.CommandTimeout = this.ConnectionTimeOut;
            }
        }

        /// <summary>
        /// DB Close
        /// </summary>
        public void Close()
        {
            // This only closes; the connection and command objects stay until Dispose.
            if (this._Conn != null)
            {
                this._Conn.Close();
            }
        }

        #region Test Connection
        /// <summary>
        /// This opens its own connection from the given parts and leaves _Conn alone. It returns
        /// true or throws; it never returns false.
        /// </summary>
        public bool ConnectionTest(string ServerAddress, string UID, string PWD, string DatabaseName)
        {
            bool returnValue = false;

            SqlConnection _conn = new SqlConnection();
            try
            {
                _conn.ConnectionString = string.Format("server={0};uid={1};pwd={2};database={3};", ServerAddress, UID, PWD, DatabaseName);
                _conn.Open();

                returnValue = true;
            }
            catch
            {
                throw;
            }
            finally
            {
                // This runs on success and on failure, so the test connection is closed on both
                // paths.
                _conn.Close();
            }

            return returnValue;
        }
        #endregion

        #region Transaction
        /// <summary>
        /// Begin trasation 
        /// </summary>
        public void BeginTransaction()
        {
            // A second call while a transaction is attached does nothing, so repeated begins share
            // one transaction.
            if (this._Command.Transaction == null)
            {
                this._Command.Transaction = this._Conn.BeginTransaction();
                this.TransactionState = TransactionState.TransactionStarted;
            }
        }

        /// <summary>
        /// Commit 입력, 수정, 삭제 등의 대한 확정
        /// </summary>
        public void CommitTransaction()
        {
            // BeginTransaction must run first; with no transaction attached this throws before
            // Commit.
            try
            {
                this._Command.Transaction.Commit();
            }
            finally
            {
                // The state is reset even when Commit throws.
                this.TransactionState = TransactionState.None;
            }
        }

        /// <summary>
        /// 입력, 수정, 삭제 등의 대한 취소
        /// </summary>
        public void RollbackTransaction()
        {
            // Without a transaction this does nothing and the state is left unchanged.
            if (this._Command.Transaction != null)
            {
                this._Command.Transaction.Rollback();
                this.TransactionState = TransactionState.None;
            }
        }
        #endregion

        #region Execute
        /// <summary>
        /// Store Procedure를 실행하고 영향받은 ROW 수를 반환
        /// </summary>
        /// <returns>
        /// 영향받은 ROW 수
        /// </returns>
        public int ExecuteNonQuery()
        {
            int intAffectedRow = -1;

            try
            {
                // The EXEC text and parameters are rebuilt from ProcedureName and Params on every
                // call.
                this.SetQuery();

                intAffectedRow = this._Command.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                // Sql Query 에 대한 로그 정보를 Exception에서 확인 하기 위해 처리
                ex.HelpLink = this._Command.CommandText;
                throw;
            }
            catch
            {
                throw;
            }

            return intAffectedRow;
        }

        /// <summary>
        /// Querys the and return no value.
        /// </summary>
        /// <param name="_strQuery">The _string query.</param>
        /// <returns>
        /// affectedRow.
        /// </returns>
        public int ExecuteNonQuery(string _strQuery)
        {
            int intAffectedRow = -1;
            try
            {
                // Only the text is set: CommandType is unchanged, and parameters left by an
                // earlier SetQuery stay attached to the command.
                this._Command.CommandText = _strQuery;

                intAffectedRow = this._Command.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                // Sql Query 에 대한 로그 정보를 Exception에서 확인 하기 위해 처리
                ex.HelpLink = this._Command.CommandText;
                throw;
            }
            catch
            {
                throw;
            }

            return intAffectedRow;
        }

        /// <summary>
        /// Querys the and return data table.
        /// </summary>
        /// <returns>
        /// The Data Table.
        /// </returns>
        public DataTable ExecuteDataTable()
        {
            try
            {
                this.SetQuery();

                // Fill leaves an open connection open and runs under any transaction attached to
                // the command.
                SqlDataAdapter da = new SqlDataAdapter(this._Command);
                DataTable dt = new DataTable();

                da.Fill(dt);

                return dt;
            }
            catch (SqlException ex)
            {
                // Sql Query 에 대한 로그 정보를 Exception에서 확인 하기 위해 처리
                ex.HelpLink = this._Command.CommandText;
                throw;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Querys the and return data table.
        /// </summary>
        /// <param name="_strQuery">The _string query.</param>
        /// <returns>
        /// The Data Table.
        /// </returns>
        public DataTable ExecuteDataTable(string _strQuery)
        {
            try
            {
                this._Command.CommandText = _strQuery;

                SqlDataAdapter da = new SqlDataAdapter(this._Command);
                DataTable dt = new DataTable();

                da.Fill(dt);

                return dt;
            }
            catch (SqlException ex)
            {
                // Sql Query 에 대한 로그 정보를 Exception에서 확인 하기 위해 처리
                ex.HelpLink = this._Command.CommandText;
                throw;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Executes the data set.
        /// </summary>
        /// <returns>
        /// The Data Set.
        /// </returns>
        public DataSet ExecuteDataSet()
        {
            try
            {
                this.SetQuery();

                SqlDataAdapter da = new SqlDataAdapter(this._Command);
                DataSet ds = new DataSet();

                // Each result set returned becomes one table, named Table, Table1 and so on.
                da.Fill(ds);

                return ds;
            }
            catch (SqlException ex)
            {
                // Sql Query 에 대한 로그 정보를 Exception에서 확인 하기 위해 처리
                ex.HelpLink = this._Command.CommandText;
                throw;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Executes the data set.
        /// </summary>
        /// <param name="_strQuery">The _string query.</param>
        /// <returns>
        /// The Data Set.
        /// </returns>
        public DataSet ExecuteDataSet(string _strQuery)
        {
            try
            {
                this._Command.CommandText = _strQuery;

                SqlDataAdapter da = new SqlDataAdapter(this._Command);
                DataSet ds = new DataSet();

                da.Fill(ds);

                return ds;
            }
            catch (SqlException ex)
            {
                // Sql Query 에 대한 로그 정보를 Exception에서 확인 하기 위해 처리
                ex.HelpLink = this._Command.CommandText;
                throw;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Querys the and return data value.
        /// </summary>
        private void SetQuery()
        {
            // Params must be set, even to an empty array; an empty array yields "EXEC name " with
            // no arguments.
            if (this.Params == null || this.Params.Length < 0)
            {
                throw new ArgumentException("오류입니다.");
            }

            // Clearing first keeps names starting at @p0, since AddParameter numbers them by the
            // current count.
            this._Command.Parameters.Clear();
            // Example: ProcedureName "usp_x" with Params {5, null, "a"} gives "EXEC usp_x @p0,
            // null, @p1". A null becomes a literal and adds no parameter, so later names skip no
            // number.
            string strQuery = "EXEC " + this.ProcedureName + " ";
            for (int i = 0; i < this.Params.Length; i++)
            {
                if (this.Params[i] != null)
                {
                    if (i != 0)
                    {
                        strQuery += ", ";
                    }

                    #region valueType 분리
                    //is it a Byte array
                    if (this.Params[i].GetType().IsArray == true)
                    {
                        // A byte[] is sent whole as one parameter.
                        if (this.Params[i].GetType() == typeof(byte[]))
                        {
                            strQuery += this.AddParameter(this.Params[i]);
                        }
                        else
                        {
                            // Any other array must be castable to object[] or the cast throws.
                            // Each element must be non-null and is sent as its string form in its
                            // own parameter, so {1, 2} adds @p0 and @p1 as text.
                            for (int j = 0; j < ((object[])this.Params[i]).Length; j++)
                            {
                                if (j != 0)
                                {
                                    strQuery += ", ";
                                }
                                strQuery += this.AddParameter(((object[])this.Params[i])[j].ToString());
                            }
                        }
                    }
                    //is it a numeric?
                    else if (this.Params[i].GetType().Name == "Int16" ||
                        this.Params[i].GetType().Name == "Int32" ||
                        this.Params[i].GetType().Name == "Int64" ||
                        this.Params[i].GetType().Name == "Decimal" ||
                        this.Params[i].GetType().Name == "Double" ||
                        this.Params[i].GetType().Name == "Numeric")
                    {
                        // The type is matched by name; types not listed, such as Single, Byte or
                        // Boolean, fall to the string branch below.
                        strQuery += this.AddParameter(this.Params[i]);
                    }
                    //is it a date type?
                    else if (this.Params[i].GetType().Name == "DateTime")
                    {
                        // Passed as a DateTime, so AddWithValue types it as a date rather than
                        // text.
                        DateTime dt = (DateTime)this.Params[i];
                        strQuery += this.AddParameter(dt);
                    }
                    //else we treat it like a string
                    else
                    {
                        // Everything else goes through ToString, so an enum is sent as its name,
                        // not its number.
                        strQuery += this.AddParameter(this.Params[i].ToString());
                    }
                    #endregion
                }
                else
                {
                    // This is the same separator rule used for non-null values.
                    if (i > 0)
                    {
                        strQuery += ", ";
                    }
                    strQuery 
                        += "null";
                }
            }

            this._Command.CommandText = strQuery;
        }

        /// <summary>
        /// Adds a command parameter and returns its name.
        /// </summary>
        /// <param name="value">The parameter value.</param>
        /// <returns>The parameter name.</returns>
        private string AddParameter(object value)
        {
            // Names follow the current count: with two parameters already added, the next is @p2.
            string name = "@p" + this._Command.Parameters.Count;
            this._Command.Parameters.AddWithValue(name, value);
            return name;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the
        /// runtime from inside the finalizer and you should not reference
        /// other objects. Only unmanaged resources can be disposed.
        /// </summary>
        /// <param name="disposing">The disposing.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The fields are nulled so a second Dispose call does nothing.
                if (this._Conn != null)
                {
                    // Disposing the connection also rolls back a transaction that was begun but
                    // not committed.
                    this._Conn.Dispose();
                    this._Conn = null;
                }

                if(this._Command != null)
                {
                    this._Command.Dispose();
                    this._Command = null;
                }
            }
        }

        #endregion
    }
}
