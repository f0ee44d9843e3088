namespace IXVIVEX.Common.Database
{
    using System;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    /// ADO.NET 공급자 하나의 연결 및 실행 (MySqlLibrary, SQLiteLibrary, MdbLibrary 공통)
    /// </summary>
    internal abstract class AdoNetLibrary : IDisposable
    {
        private readonly Func<DbConnection> _NewConnection;
        private readonly Func<DbDataAdapter> _NewAdapter;

        /// <summary>
        /// DbConnection object
        /// </summary>
        protected DbConnection _Conn;

        /// <summary>
        /// DbCommand object
        /// </summary>
        protected DbCommand _Command;

        protected AdoNetLibrary(Func<DbConnection> NewConnection, Func<DbDataAdapter> NewAdapter)
        {
            this._NewConnection = NewConnection;
            this._NewAdapter = NewAdapter;
        }

        #region Property
        /// <summary>
        /// Command timeout(초), 30(공급자 기본값)이 아니면 실행할 때마다 적용
        /// </summary>
        public int ConnectionTimeOut { get; set; } = 30;

        /// <summary>
        /// Gets the state of the connection.
        /// </summary>
        public ConnectionState ConnectionState
        {
            get { return this._Conn.State; }
        }

        /// <summary>
        /// Gets or sets the transaction state.
        /// </summary>
        public TransactionState TransactionState { set; get; }
        #endregion

        #region Method
        /// <summary>
        /// DB Open
        /// </summary>
        /// <param name="_connectionString">The connection string (plain text).</param>
        public void Open(string _connectionString)
        {
            this._Conn = this._NewConnection();
            this._Conn.ConnectionString = _connectionString;
            this._Conn.Open();
            this._Command = this._Conn.CreateCommand();
        }

        /// <summary>
        /// DB Close
        /// </summary>
        public void Close()
        {
            if (this._Conn != null)
            {
                this._Conn.Close();
            }
        }

        /// <summary>
        /// Begin trasation
        /// </summary>
        public void BeginTransaction()
        {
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
            try
            {
                this._Command.Transaction.Commit();
            }
            finally
            {
                this._Command.Transaction = null;
                this.TransactionState = TransactionState.None;
            }
        }

        /// <summary>
        /// 입력, 수정, 삭제 등의 대한 취소
        /// </summary>
        public void RollbackTransaction()
        {
            if (this._Command.Transaction != null)
            {
                this._Command.Transaction.Rollback();
                this._Command.Transaction = null;
                this.TransactionState = TransactionState.None;
            }
        }

        /// <summary>
        /// Query를 실행하고 영향받은 ROW 수를 반환
        /// </summary>
        public int ExecuteNonQuery(string _strQuery)
        {
            this._Command.CommandText = _strQuery;
            return this.Execute(() => this._Command.ExecuteNonQuery());
        }

        /// <summary>
        /// Querys the and return data table.
        /// </summary>
        public DataTable ExecuteDataTable(string _strQuery)
        {
            this._Command.CommandText = _strQuery;
            return this.Execute(() => this.Fill(new DataTable()));
        }

        /// <summary>
        /// Executes the data set; 결과마다 Table, Table1 ...
        /// </summary>
        public DataSet ExecuteDataSet(string _strQuery)
        {
            this._Command.CommandText = _strQuery;
            return this.Execute(() => this.Fill(new DataSet()));
        }

        /// <summary>
        /// 현재 Command로 채운다.
        /// </summary>
        protected T Fill<T>(T Target)
        {
            DbDataAdapter da = this._NewAdapter();
            da.SelectCommand = this._Command;
            if (Target is DataSet)
                da.Fill(Target as DataSet);
            else
                da.Fill(Target as DataTable);
            return Target;
        }

        /// <summary>
        /// 실행하고, 오류이면 Sql Query 에 대한 로그 정보를 Exception에서 확인 하기 위해 HelpLink에 남긴다.
        /// </summary>
        protected T Execute<T>(Func<T> Action)
        {
            try
            {
                if (this.ConnectionTimeOut != 30)
                {
                    this._Command.CommandTimeout = this.ConnectionTimeOut;
                }
                return Action();
            }
            catch (DbException ex)
            {
                ex.HelpLink = this._Command.CommandText;
                throw;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            if (this._Command != null)
            {
                this._Command.Dispose();
                this._Command = null;
            }

            if (this._Conn != null)
            {
                this._Conn.Dispose();
                this._Conn = null;
            }
        }
        #endregion
    }
}
