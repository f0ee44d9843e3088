namespace IXVIVEX.Common.Database
{
    using IXVIVEX.Common.Encryption;
    using MySql.Data.MySqlClient;
    using System;
    using System.Data;
    using System.Data.Common;

    /// <summary>
    /// MySQL / MariaDB 연결 및 실행
    /// MySqlLibrary sql = new MySqlLibrary();
    /// sql.Open(connectionString, isEncrypted)
    /// </summary>
    internal class MySqlLibrary : AdoNetLibrary
    {
        public MySqlLibrary() : base(() => new MySqlConnection(), () => new MySqlDataAdapter())
        {
        }

        /// <summary>
        /// Stored Procedure Parameters
        /// </summary>
        public Object[] Params { get; set; }

        /// <summary>
        /// Gets or sets the name of the procedure.
        /// </summary>
        public string ProcedureName { get; set; }

        /// <summary>
        /// DB Open
        /// </summary>
        /// <param name="_connectionString">The _connection string.</param>
        /// <param name="_isEncrypted">if set to <c>true</c> [encrypted string].</param>
        public void Open(string _connectionString, bool _isEncrypted)
        {
            this.Open(_isEncrypted == true ? DES.GetDecryptTripleDES(_connectionString) : _connectionString);
        }

        /// <summary>
        /// Store Procedure를 실행하고 영향받은 ROW 수를 반환
        /// </summary>
        public int ExecuteNonQuery()
        {
            this.SetQuery();
            return this.Execute(() => this._Command.ExecuteNonQuery());
        }

        /// <summary>
        /// Store Procedure를 실행하고 첫 결과를 반환
        /// </summary>
        public DataTable ExecuteDataTable()
        {
            this.SetQuery();
            return this.Execute(() => this.Fill(new DataTable()));
        }

        /// <summary>
        /// Store Procedure를 실행하고 모든 결과를 반환
        /// </summary>
        public DataSet ExecuteDataSet()
        {
            this.SetQuery();
            return this.Execute(() => this.Fill(new DataSet()));
        }

        /// <summary>
        /// ProcedureName, Params로 "CALL name(@p0, null, @p1)"을 만든다 (SqlServerLibrary의 EXEC와 같은 규칙).
        /// </summary>
        private void SetQuery()
        {
            if (this.Params == null)
            {
                throw new ArgumentException("오류입니다.");
            }

            this._Command.Parameters.Clear();
            string strQuery = "CALL " + this.ProcedureName + "(";
            for (int i = 0; i < this.Params.Length; i++)
            {
                object value = this.Params[i];
                if (i != 0)
                {
                    strQuery += ", ";
                }

                if (value == null)
                {
                    strQuery += "null";
                }
                else if (value is object[])
                {
                    // 배열은 요소마다 문자열 파라미터 하나
                    object[] values = (object[])value;
                    for (int j = 0; j < values.Length; j++)
                    {
                        strQuery += (j != 0 ? ", " : "") + this.AddParameter(values[j].ToString());
                    }
                }
                else
                {
                    // byte[], 숫자, 날짜는 그대로, 나머지는 문자열
                    bool keep = value is byte[] || value is short || value is int || value is long || value is decimal || value is double || value is System.DateTime;
                    strQuery += this.AddParameter(keep ? value : value.ToString());
                }
            }

            this._Command.CommandText = strQuery + ")";
        }

        /// <summary>
        /// Adds a command parameter and returns its name.
        /// </summary>
        private string AddParameter(object value)
        {
            DbParameter parameter = this._Command.CreateParameter();
            parameter.ParameterName = "@p" + this._Command.Parameters.Count;
            parameter.Value = value;
            this._Command.Parameters.Add(parameter);
            return parameter.ParameterName;
        }
    }
}
