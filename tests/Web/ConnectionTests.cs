/*
 * Checks how IXVIVEX.Web.Connection resolves names from the test site's web.config: a plain entry,
 * an encrypted entry whose ConnectionStringPlainText is the decrypted text, and an unknown name
 * that throws ArgumentException with the localized message.
 */
using System;
using IXVIVEX.Common;
using IXVIVEX.International;
using Xunit;

namespace IXVIVEX.Tests.Web
{
    public class ConnectionTests
    {
        [Fact]
        public void NamedWebConfigConnectionsResolvePlainOrEncrypted()
        {
            string[] values = TestSite.Site.Run(() =>
            {
                var plain = new IXVIVEX.Web.Connection("Named");
                var encrypted = new IXVIVEX.Web.Connection("NamedEncrypted");
                string missing;
                try { new IXVIVEX.Web.Connection("Missing"); missing = null; }
                catch (ArgumentException ex) { missing = ex.Message; }
                return string.Join("|", plain.ConnectionStringPlainText, plain.DataBaseType, encrypted.Encryption,
                    encrypted.ConnectionString == encrypted.ConnectionStringPlainText, encrypted.ConnectionStringPlainText, encrypted.DataBaseType, missing);
            }).Value.Split('|');

            Assert.EndsWith("tests.db.named", values[0]);
            Assert.Equal(DataBaseType.SQLite.ToString(), values[1]);
            // Encryption is true and ConnectionString differs from its plain text, so the
            // encrypted form is what is stored.
            Assert.Equal("True|False", values[2] + "|" + values[3]);
            // The encrypted entry decrypts to the same text as the plain "Named" entry.
            Assert.Equal(values[0], values[4]);
            Assert.Equal(DataBaseType.SQLite.ToString(), values[5]);
            Assert.Equal(string.Format(LanguageManager.GetString("Cannot_find_DB_connection_information_using_connection_name"), "Missing"), values[6]);
        }
    }
}
