/*
 * Runs DacLibrary with the Oracle.DataAccess provider name against a Data Source that is a fresh
 * empty file; xunit creates one class instance per fact, so each fact gets its own file, and
 * Dispose deletes it. One fact checks create, insert, rollback and typed reads; the other checks
 * that a failed procedure call raises OracleException carrying the procedure name and that plain
 * SQL keeps working in the same transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using Xunit;
using IXVIVEX.Common.Configuration;
using IXVIVEX.Common.Database;

namespace IXVIVEX.Tests.Database
{
    /// <summary>DacLibrary on the Oracle provider, run on the stand-in driver (stubs/, a SQLite file).</summary>
    public class OracleLibraryTests : IDisposable
    {
        private readonly string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");

        public OracleLibraryTests()
        {
            // The empty file exists before the first connection is made.
            File.WriteAllBytes(_file, new byte[0]);
        }

        public void Dispose()
        {
            File.Delete(_file);
        }

        private DacLibrary Oracle()
        {
            return new DacLibrary(new Connection { Name = "ora", ConnectionString = "Data Source=" + _file + ";User ID=scott;Password=tiger", ProviderName = "Oracle.DataAccess" });
        }

        [Fact]
        public void CreatesInsertsQueriesAndRollsBack()
        {
            DacLibrary dac = Oracle();
            dac.ExecuteNonQuery("CREATE TABLE EMP (EMPNO NUMBER(4), ENAME VARCHAR2(10))");
            Assert.Equal(1, dac.ExecuteNonQuery("INSERT INTO EMP VALUES (7369, 'SMITH')"));

            dac.BeginTransaction();
            Assert.Equal(1, dac.ExecuteNonQuery("INSERT INTO EMP VALUES (7499, 'ALLEN')"));
            // Inside the transaction the uncommitted row is visible on the same connection, so two
            // rows.
            Assert.Equal(2, dac.GetDataTable("SELECT ENAME FROM EMP").Rows.Count);
            dac.RollbackTransaction();

            DataTable table = dac.GetDataTable("SELECT EMPNO, ENAME FROM EMP");
            Assert.Equal(new[] { "SMITH" }, table.Rows.Cast<DataRow>().Select(r => (string)r["ENAME"]));
            // The NUMBER(4) column is read back as a long.
            Assert.Equal(7369L, table.Rows[0]["EMPNO"]);
        }

        [Fact]
        public void FailedProcedureCarriesItsNameAndLeavesPlainSqlWorking()
        {
            DacLibrary dac = Oracle();
            dac.ExecuteNonQuery("CREATE TABLE DEPT (DEPTNO NUMBER(2))");

            dac.BeginTransaction();
            var input = new Dictionary<object, object> { { "P_DEPTNO", 20 } };
            // The call takes an input dictionary and an output cursor name; no PKG_DEPT exists, so
            // it fails.
            OracleException ex = Assert.Throws<OracleException>(() => dac.GetDataSet("PKG_DEPT.GET_DEPT", input, "P_CURSOR"));
            // The procedure name travels in HelpLink.
            Assert.Equal("PKG_DEPT.GET_DEPT", ex.HelpLink);

            // The next plain statements on the same command are sent as text again, not as a procedure.
            Assert.Equal(1, dac.ExecuteNonQuery("INSERT INTO DEPT VALUES (20)"));
            Assert.Single(dac.GetDataSet("SELECT DEPTNO FROM DEPT").Tables[0].Rows);
            dac.CommitTransaction();

            Assert.Single(dac.GetDataTable("SELECT DEPTNO FROM DEPT").Rows);
        }
    }
}
