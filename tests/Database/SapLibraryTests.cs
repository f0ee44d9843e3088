/*
 * Registers RFC functions with RfcStandInSystem.AddFunction and calls them through DacLibrary's
 * SAP connection, checking how results come back as a DataSet. Each fact runs inside
 * WithConfiguredKey, which executes the body in a new AppDomain and unloads it afterwards, while
 * Runner turns any failure into a plain exception carrying the original text. Sap encrypts a plain
 * RFC connection string with DES.GetEncryptTripleDES and marks it encrypted, so DacLibrary must
 * decrypt it with the configured key. The facts cover exports, tables, type mapping, RAW fields
 * and failure handling.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SAP.Middleware.Connector;
using Xunit;
using IXVIVEX.Common.Configuration;
using IXVIVEX.Common.Database;
using IXVIVEX.Common.Encryption;

namespace IXVIVEX.Tests.Database
{
    /// <summary>DacLibrary's SAP overload against the stand-in SAP system (stubs/sapnco).</summary>
    public class SapLibraryTests
    {
        // SapLibrary always decrypts its connection string with the TripleDES key of the program's
        // config (tests/App.config); a domain of its own keeps DES's static key to this test.
        private static void WithConfiguredKey(CrossAppDomainDelegate test)
        {
            // Passing SetupInformation gives the new domain the same base directory and
            // configuration file.
            AppDomain domain = AppDomain.CreateDomain("SapLibraryTests", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // Runner is serializable so it can be marshalled into the new domain, where
                // DoCallBack runs it.
                domain.DoCallBack(new Runner { Test = test }.Run);
            }
            finally
            {
                // Unloading discards the static state set inside the domain, so the next fact
                // starts afresh.
                AppDomain.Unload(domain);
            }
        }

        // Carries a failure back as text: xunit's exceptions do not cross domains.
        [Serializable]
        private class Runner
        {
            public CrossAppDomainDelegate Test;

            public void Run()
            {
                // ex.ToString() keeps the original type, message and stack as text in an exception
                // that can cross back.
                try { Test(); }
                catch (Exception ex) { throw new Exception(ex.ToString()); }
            }
        }

        private static DacLibrary Sap()
        {
            string plain = "ASHOST=127.0.0.1 SYSNR=00 USER=RFCUSER PASSWD=secret CLIENT=800 LANG=EN CPIC_MAX_CONV=600";
            return new DacLibrary(new Connection { Name = "sap", ConnectionString = DES.GetEncryptTripleDES(plain), ProviderName = "SAP.Middleware.Connector", Encryption = true });
        }

        private static void AddOrdersFunction()
        {
            RfcStandInSystem.AddFunction("Z_ORDERS_READ", (function, destination) =>
            {
                // These assertions run inside the call, so a mismatch makes GetDataSet fail.
                Assert.Equal("RFCUSER", destination.Parameters["USER"]);
                Assert.Equal("600", destination.Parameters["IDLE_TIMEOUT"]);
                string customer = (string)function.GetValue("I_KUNNR");
                function.SetValue("E_NAME", "Customer " + customer);
                function.SetValue("E_COUNT", 2);
                var orders = (RfcTable)function.GetValue("T_ORDERS");
                // Adds two rows with VBELN as NUM, KUNNR as CHAR and NETWR as FLOAT.
                foreach (var order in new[] { "0000004711", "0000004712" })
                    orders.Add(new RfcStructure("ZORDER",
                        new RfcElement(new RfcElementMetadata("VBELN", RfcDataType.NUM), order),
                        new RfcElement(new RfcElementMetadata("KUNNR", RfcDataType.CHAR), customer),
                        new RfcElement(new RfcElementMetadata("NETWR", RfcDataType.FLOAT), 12.5)));
            },
                new RfcElementMetadata("I_KUNNR", RfcDataType.CHAR),
                new RfcElementMetadata("E_NAME", RfcDataType.CHAR, RfcDirection.EXPORT),
                new RfcElementMetadata("E_COUNT", RfcDataType.INT4, RfcDirection.EXPORT),
                new RfcElementMetadata("T_ORDERS", RfcDataType.TABLE, RfcDirection.TABLES));
        }

        [Fact]
        public void FunctionExportsAndTablesComeBackAsDataSet()
        {
            WithConfiguredKey(() =>
            {
                AddOrdersFunction();
                DataSet ds = Sap().GetDataSet("Z_ORDERS_READ", new Dictionary<object, object> { { "I_KUNNR", "C100" } });

                // Tables come back in this order: the table parameter, then Metadata, which
                // gathers the scalar exports.
                Assert.Equal(new[] { "T_ORDERS", "Metadata" }, ds.Tables.Cast<DataTable>().Select(t => t.TableName));
                DataTable orders = ds.Tables["T_ORDERS"];
                // NUM becomes decimal, dropping leading zeros: "0000004711" gives 4711m.
                Assert.Equal(typeof(decimal), orders.Columns["VBELN"].DataType);
                Assert.Equal(new[] { 4711m, 4712m }, orders.Rows.Cast<DataRow>().Select(r => (decimal)r["VBELN"]));
                Assert.Equal("C100", orders.Rows[1]["KUNNR"]);
                // FLOAT 12.5 arrives as decimal 12.5m.
                Assert.Equal(12.5m, orders.Rows[0]["NETWR"]);
                DataRow exports = ds.Tables["Metadata"].Rows[0];
                Assert.Equal("Customer C100", exports["E_NAME"]);
                // The INT4 export stays an int.
                Assert.Equal(2, exports["E_COUNT"]);
            });
        }

        [Fact]
        public void RawFieldsComeBackAsHexText()
        {
            WithConfiguredKey(() =>
            {
                // SAP gives a RAW (BYTE) field, such as a GUID, as hex text.
                RfcStandInSystem.AddFunction("Z_KEYS_READ", (function, destination) =>
                {
                    var guid = new RfcElement(new RfcElementMetadata("GUID", RfcDataType.BYTE), "0A1B2C3D4E5F60718293A4B5C6D7E8F9");
                    function.SetValue("E_KEY", new RfcStructure("ZKEY", guid));
                    ((RfcTable)function.GetValue("T_KEYS")).Add(new RfcStructure("ZKEY", guid));
                },
                    new RfcElementMetadata("I_KUNNR", RfcDataType.CHAR),
                    new RfcElementMetadata("E_KEY", RfcDataType.STRUCTURE, RfcDirection.EXPORT),
                    new RfcElementMetadata("T_KEYS", RfcDataType.TABLE, RfcDirection.TABLES));
                DataSet ds = Sap().GetDataSet("Z_KEYS_READ", new Dictionary<object, object> { { "I_KUNNR", "C100" } });

                // The export structure comes back as a table named after its structure type, ZKEY,
                // not E_KEY; the table parameter keeps T_KEYS, and both return the hex text
                // unchanged.
                Assert.Equal("0A1B2C3D4E5F60718293A4B5C6D7E8F9", ds.Tables["ZKEY"].Rows[0]["GUID"]);
                Assert.Equal("0A1B2C3D4E5F60718293A4B5C6D7E8F9", ds.Tables["T_KEYS"].Rows[0]["GUID"]);
            });
        }

        [Fact]
        public void FailuresComeBackAsArgumentExceptionsAndReleaseTheDestination()
        {
            WithConfiguredKey(() =>
            {
                AddOrdersFunction();
                DacLibrary dac = Sap();
                // No input parameters: refused before any call, also when the dictionary is null.
                Assert.Throws<ArgumentException>(() => dac.GetDataSet("Z_ORDERS_READ", (Dictionary<object, object>)null));
                Assert.Throws<ArgumentException>(() => dac.GetDataSet("Z_ORDERS_READ", new Dictionary<object, object>()));
                // A call to an unknown function fails as an ArgumentException whose message starts
                // with the bracketed name of the underlying exception type.
                ArgumentException ex = Assert.Throws<ArgumentException>(() => dac.GetDataSet("Z_UNKNOWN", new Dictionary<object, object> { { "I_KUNNR", "C100" } }));
                Assert.StartsWith("[RfcCommunicationException]", ex.Message);

                // Each failed call gave its destination configuration back, so the next call connects.
                Assert.Equal(2, dac.GetDataSet("Z_ORDERS_READ", new Dictionary<object, object> { { "I_KUNNR", "C100" } }).Tables.Count);
            });
        }
    }
}
