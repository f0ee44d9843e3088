namespace IXVIVEX.Common.Database
{
    using IXVIVEX.Common.Encryption;
    using Mono.Data.Sqlite;
    using System.Data;

    /// <summary>
    /// SQLite 연결 및 실행 (연결문자열 예: Data Source=파일경로)
    /// SQLiteLibrary sql = new SQLiteLibrary();
    /// sql.Open(connectionString, isEncrypted)
    /// </summary>
    internal class SQLiteLibrary : AdoNetLibrary
    {
        public SQLiteLibrary() : base(() => new SqliteConnection(), () => new SqliteDataAdapter())
        {
        }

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
        /// 암호화된 DB를 password로 다시 연다 (SQLite 네이티브 라이브러리에 sqlite3_key가 있어야 한다).
        /// </summary>
        /// <param name="password">The password.</param>
        public void Decrypt(string password)
        {
            SqliteConnection conn = (SqliteConnection)this._Conn;
            conn.Close();
            conn.SetPassword(password);
            conn.Open();
        }

        /// <summary>
        /// Encoding을 DB의 텍스트 인코딩(PRAGMA encoding)으로 정하고 Query를 실행한다.
        /// SQLite는 UTF-8, UTF-16만 지원하며 빈 DB에서만 바꿀 수 있다. 그 밖의 인코딩은 SQLite의 오류가 된다.
        /// </summary>
        public int ExecuteNonQuery(System.Text.Encoding Encoding, string Query)
        {
            return this.ExecuteNonQuery(Pragma(Encoding) + Query);
        }

        /// <summary>
        /// <see cref="ExecuteNonQuery(System.Text.Encoding, string)"/>와 같고, 결과를 DataTable로 반환
        /// </summary>
        public DataTable ExecuteDataTable(System.Text.Encoding Encoding, string Query)
        {
            return this.ExecuteDataTable(Pragma(Encoding) + Query);
        }

        /// <summary>
        /// <see cref="ExecuteNonQuery(System.Text.Encoding, string)"/>와 같고, 결과를 DataSet으로 반환
        /// </summary>
        public DataSet ExecuteDataSet(System.Text.Encoding Encoding, string Query)
        {
            return this.ExecuteDataSet(Pragma(Encoding) + Query);
        }

        private static string Pragma(System.Text.Encoding Encoding)
        {
            // WebName: utf-8, utf-16 (LE), utf-16BE, ks_c_5601-1987 ...
            return "PRAGMA encoding = '" + Encoding.WebName.Replace("'", "''") + "'; ";
        }
    }
}
