/*
 * Exercises DacLibrary against a MariaDB connection read from the program's configuration, whose
 * connection string is stored encrypted, and against the default connection, which the test
 * expects to be SQLite. Both facts run QueriesAndTransactions, which rebuilds dac_item and checks
 * plain queries, transactions, multi-statement DataSets and the kept-open mode. Other facts cover
 * stored procedures with positional arguments, the connection timeout, the encoding overloads on a
 * temporary SQLite file, ConnectionTest, and rejection of an unknown provider. Assertions on
 * ConnectionState track when the library holds a connection.
 */
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using IXVIVEX.Common;
using IXVIVEX.Common.Database;
using Xunit;
using Connection = IXVIVEX.Common.Configuration.Connection;

namespace IXVIVEX.Tests.Database
{
    public class DacLibraryTests
    {
        // Every query call without a transaction opens and closes its own connection; a transaction
        // keeps one open until commit or rollback.
        private static void QueriesAndTransactions(DacLibrary dac, string idType)
        {
            // Dropping first lets the routine run again on a database that persists between runs,
            // where CREATE would otherwise fail on the old table.
            dac.ExecuteNonQuery("DROP TABLE IF EXISTS dac_item");
            // idType is the engine's integer type name: "INT" for MariaDB, "INTEGER" for SQLite.
            dac.ExecuteNonQuery("CREATE TABLE dac_item (id " + idType + " PRIMARY KEY, name VARCHAR(50))");
            dac.ExecuteNonQuery("INSERT INTO dac_item VALUES (1, '하나')");
            Assert.Equal(ConnectionState.Closed, dac.ConnectionState);

            dac.BeginTransaction();
            dac.ExecuteNonQuery("INSERT INTO dac_item VALUES (2, 'two')");
            Assert.Equal(ConnectionState.Open, dac.ConnectionState);
            dac.RollbackTransaction();
            // The rollback discarded id 2, so only the row inserted outside the transaction is
            // left: one row.
            Assert.Equal(1, dac.GetDataTable("SELECT * FROM dac_item").Rows.Count);

            dac.BeginTransaction();
            dac.ExecuteNonQuery("INSERT INTO dac_item VALUES (2, 'two')");
            dac.ExecuteNonQuery("INSERT INTO dac_item VALUES (3, 'three')");
            dac.CommitTransaction();
            // Committing closes the connection again, as a plain call does.
            Assert.Equal(ConnectionState.Closed, dac.ConnectionState);

            DataTable dt = dac.GetDataTable("SELECT id, name FROM dac_item ORDER BY id");
            // ORDER BY id gives ids 1, 2, 3, so the names arrive as 하나, two, three.
            Assert.Equal(new[] { "하나", "two", "three" }, dt.Rows.Cast<DataRow>().Select(r => (string)r["name"]));
            // Two statements separated by a semicolon give two tables: ids 2 and 3 in the first,
            // the row count in the second.
            DataSet ds = dac.GetDataSet("SELECT name FROM dac_item WHERE id > 1 ORDER BY id; SELECT COUNT(*) AS n FROM dac_item");
            Assert.Equal(2, ds.Tables.Count);
            Assert.Equal("two", ds.Tables[0].Rows[0]["name"]);
            // Convert.ToInt64 keeps the comparison independent of the integer type each provider
            // returns for COUNT(*).
            Assert.Equal(3L, Convert.ToInt64(ds.Tables[1].Rows[0]["n"]));

            // With the flag set and the connection opened explicitly, it stays open after a
            // non-transactional call; the DELETE reports one affected row.
            dac.KeepDatabaseConnection = true;
            dac.OpenDatabaseConnection();
            Assert.Equal(1, dac.ExecuteNonQuery("DELETE FROM dac_item WHERE id = 3"));
            Assert.Equal(ConnectionState.Open, dac.ConnectionState);
            // Clearing the flag returns the instance to the per-call mode asserted at the start of
            // the routine.
            dac.KeepDatabaseConnection = false;
            dac.CloseDatabaseConnection();
            Assert.Equal(ConnectionState.Closed, dac.ConnectionState);
        }

        [Fact]
        public void MariaDbFromEncryptedConfigConnection()
        {
            // First throws if the configuration has no connection named "MariaDB".
            Connection conn = WinConfiguration.Settings.Connections.Cast<Connection>().First(c => c.Name == "MariaDB");
            // Precondition: the stored string is encrypted, so the constructor has to decrypt it
            // before connecting.
            Assert.True(conn.Encryption);
            using (DacLibrary dac = new DacLibrary(conn))
            {
                // A MariaDB connection is reported as DataBaseType.MySql.
                Assert.Equal(DataBaseType.MySql, dac.DataBaseType);
                QueriesAndTransactions(dac, "INT");

                dac.ExecuteNonQuery("DROP PROCEDURE IF EXISTS dac_item_add");
                // The procedure inserts one row, then selects the new row and the one before it
                // (id >= p_id - 1).
                dac.ExecuteNonQuery("CREATE PROCEDURE dac_item_add(IN p_id INT, IN p_name VARCHAR(50)) "
                    + "BEGIN INSERT INTO dac_item VALUES (p_id, p_name); SELECT id, name FROM dac_item WHERE id >= p_id - 1 ORDER BY id; END");
                // A name followed by arguments calls the procedure; the apostrophe in the value
                // would break SQL built by concatenation, so this checks that values arrive
                // intact.
                Assert.Equal(1, dac.ExecuteNonQuery("dac_item_add", 4, "it's 넷"));
                // A null argument is stored as NULL; with p_id 5 the select returns ids 4 and 5,
                // giving "it's 넷" and DBNull.
                DataTable dt = dac.GetDataTable("dac_item_add", new object[] { 5, null });
                Assert.Equal(new object[] { "it's 넷", DBNull.Value }, dt.Rows.Cast<DataRow>().Select(r => r["name"]));
                // The timeout given to DacLibrary holds for the very call that opens the connection.
                dac.ConnectionTimeOut = 1;
                // SLEEP(5) outlasts the one-second timeout, so the call fails with a DbException.
                Assert.ThrowsAny<DbException>(() => dac.GetDataTable("SELECT SLEEP(5)"));
                // The same instance still works after the timeout failure; p_id 6 returns ids 5
                // and 6, so DBNull and "six".
                Assert.Equal(new object[] { DBNull.Value, "six" }, dac.GetDataSet("dac_item_add", 6, "six").Tables[0].Rows.Cast<DataRow>().Select(r => r["name"]));
            }
        }

        [Fact]
        public void SQLiteFromDefaultConnection()
        {
            // The parameterless constructor takes the default connection.
            using (DacLibrary dac = new DacLibrary())
            {
                Assert.Equal(DataBaseType.SQLite, dac.DataBaseType);
                QueriesAndTransactions(dac, "INTEGER");
            }
        }

        [Fact]
        public void SQLiteEncodingSetsTheFileEncodingOrGivesSQLiteError()
        {
            // A GUID file name keeps parallel or repeated runs from sharing a database file.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            // Each call builds a new DacLibrary on the same file.
            Func<DacLibrary> open = () => new DacLibrary(new Connection { Name = "f", ConnectionString = "Data Source=" + file, ProviderName = "SQLite" });
            try
            {
                using (DacLibrary dac = open())
                {
                    dac.ExecuteNonQuery(System.Text.Encoding.Unicode, "CREATE TABLE t (name TEXT); INSERT INTO t VALUES ('한글')");
                    Assert.Equal("UTF-16le", dac.GetDataTable("PRAGMA encoding").Rows[0][0]);
                    Assert.Equal("한글", dac.GetDataTable(System.Text.Encoding.Unicode, "SELECT name FROM t").Rows[0][0]);
                    Assert.Equal("한글", dac.GetDataSet(System.Text.Encoding.Unicode, "SELECT name FROM t").Tables[0].Rows[0][0]);
                }
                Assert.True(DacLibrary.ConnectionTest(DataBaseType.SQLite, file));
                File.Delete(file);
                // Once the file is gone, ConnectionTest throws instead of returning false.
                Assert.ThrowsAny<DbException>(() => DacLibrary.ConnectionTest(DataBaseType.SQLite, file));
                using (DacLibrary dac = open())
                {
                    // Code page 949 has no SQLite text encoding, so the call fails and leaves the
                    // connection closed.
                    DbException ex = Assert.ThrowsAny<DbException>(() => dac.ExecuteNonQuery(System.Text.Encoding.GetEncoding(949), "CREATE TABLE t (name TEXT)"));
                    Assert.Contains("unsupported encoding", ex.Message);
                    Assert.Equal(ConnectionState.Closed, dac.ConnectionState);

                    // Debian's libsqlite3 has no encryption (sqlite3_key): the error is the library's own.
                    dac.SQLiteDecryptionPassword = "secret";
                    // The fact passes whether the query runs or the native library lacks the key
                    // function; only in the second case must the message name sqlite3_key.
                    try
                    {
                        dac.GetDataTable("SELECT 1");
                    }
                    catch (EntryPointNotFoundException e)
                    {
                        Assert.Contains("sqlite3_key", e.Message);
                    }
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void UnknownProviderThrows()
        {
            // An unrecognised provider name is rejected by the constructor.
            Assert.Throws<ArgumentException>(() => new DacLibrary(new Connection { Name = "x", ConnectionString = "x", ProviderName = "Npgsql" }));
        }
    }
}
