/*
 * Runs BasePage, MasterPage and BaseControl inside the hosted TestSite, where each test body gets
 * an HttpContext. Designed creates them under a design-time licence context. The tests cover the
 * licence refusal, SQLite queries and rolled-back transactions on the default connection and on an
 * encrypted named one, cookies, the DES, TripleDES and RSA round trips, and the error report HTML.
 * Each body returns one string that crosses back from the site's domain and is checked here.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using IXVIVEX.Web;
using Xunit;

namespace IXVIVEX.Tests.Web
{
    /// <summary>
    /// BasePage, MasterPage and BaseControl services in the test site, created as a designer does.
    /// The licence context is one per AppDomain: SendEmailTests sets it in the same test site, so
    /// this class shares its collection and the refusal test never meets the designer context.
    /// </summary>
    [Collection(IXVIVEX.Tests.Net.LoopbackMail.Collection)]
    public class BasePageTests
    {
        /// <summary>
        /// Swaps in a DesigntimeLicenseContext only while the constructor runs. The finally
        /// restores the previous context even if the constructor throws, so the next constructor in
        /// the domain is not left in design-time mode.
        /// </summary>
        internal static T Designed<T>() where T : new()
        {
            LicenseContext previous = LicenseManager.CurrentContext;
            LicenseManager.CurrentContext = new DesigntimeLicenseContext();
            try
            {
                return new T();
            }
            finally
            {
                LicenseManager.CurrentContext = previous;
            }
        }

        [Fact]
        public void PageOutsideTheDesignerIsRefusedWithoutALicence()
        {
            // Here the page is built without Designed, so the licence check runs and throws a
            // SecurityException whose message is returned for comparison.
            string refused = TestSite.Site.Run(() =>
            {
                try { new BasePage(); return null; }
                catch (System.Security.SecurityException ex) { return ex.Message; }
            }).Value;
            Assert.Equal("[IXVIVEX.Web] 라이선스 파일이 존재하지 않습니다.", refused);
        }

        [Fact]
        public void QueriesAndARolledBackTransactionOnTheDefaultAndANamedConnection()
        {
            string result = TestSite.Site.Run(() =>
            {
                var page = Designed<BasePage>();
                var named = new IXVIVEX.Web.Connection("NamedEncrypted");
                // CREATE IF NOT EXISTS keeps rows from earlier runs, so the DELETE makes the
                // counts repeatable.
                page.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS code (id TEXT, name TEXT)");
                page.ExecuteNonQuery("DELETE FROM code");
                page.ExecuteNonQuery("INSERT INTO code VALUES ('A', 'Alpha')");
                page.BeginTransaction();
                page.ExecuteNonQuery("INSERT INTO code VALUES ('B', 'Beta')");
                page.RollbackTransaction();
                page.ExecuteNonQuery(named, "CREATE TABLE IF NOT EXISTS other (id TEXT)");
                page.ExecuteNonQuery(named, "DELETE FROM other");
                page.BeginTransaction(named);
                page.ExecuteNonQuery(named, "INSERT INTO other VALUES ('X')");
                page.RollbackTransaction(named);
                page.ExecuteNonQuery(named, "INSERT INTO other VALUES ('Y')");

                var list = new DropDownList();
                page.SetListItem(list, page.GetDataTable("SELECT id, name FROM code"), "id", "name", true);
                DataTable other = page.GetDataTable(named, "SELECT id FROM other");
                // Expected "2||A=Alpha|1|Y": with true, SetListItem adds an empty first item
                // before A. B and X were rolled back, while Y was inserted after the rollback and
                // stays.
                return list.Items.Count + "|" + list.Items[0].Value + "|" + list.Items[1].Value + "=" + list.Items[1].Text
                    + "|" + other.Rows.Count + "|" + other.Rows[0][0];
            }).Value;
            Assert.Equal("2||A=Alpha|1|Y", result);
        }

        /// <summary>
        /// MasterPage and BaseControl keep the connection's Encryption flag, so a transaction on an
        /// encrypted named connection is one instance from Begin to Rollback.
        /// </summary>
        [Fact]
        public void MasterPageAndBaseControlRollBackOnAnEncryptedNamedConnection()
        {
            // Rows inserted by the master and by the control are both rolled back, so the count is
            // "0".
            string result = TestSite.Site.Run(() =>
            {
                var named = new IXVIVEX.Web.Connection("NamedEncrypted");
                var master = Designed<MasterPage>();
                var control = Designed<BaseControl>();
                master.ExecuteNonQuery(named, "CREATE TABLE IF NOT EXISTS rolled (id TEXT)");
                master.ExecuteNonQuery(named, "DELETE FROM rolled");
                master.BeginTransaction(named);
                master.ExecuteNonQuery(named, "INSERT INTO rolled VALUES ('M')");
                master.RollbackTransaction(named);
                control.BeginTransaction(named);
                control.ExecuteNonQuery(named, "INSERT INTO rolled VALUES ('C')");
                control.RollbackTransaction(named);
                return master.GetDataTable(named, "SELECT id FROM rolled").Rows.Count.ToString();
            }).Value;
            Assert.Equal("0", result);
        }

        [Fact]
        public void CookieEncryptionAndErrorReportHelpers()
        {
            string[] values = TestSite.Site.Run(() =>
            {
                var page = Designed<BasePage>();
                // SetCookie writes to the current response's cookie collection, which is read back
                // below.
                page.SetCookie("Lang", "ko-KR");
                page.CreateRSAKeys();
                // Encrypts with the public key and decrypts with the private key from
                // CreateRSAKeys; the CRLF is replaced only so the result can be compared as one
                // line.
                string rsa = page.GetDecryptRSAPrivateString(page.RSAPrivateKey, page.GetEncryptRSAPublicString(page.RSAPublicKey, "line 1\r\nline 2"));
                return string.Join("|", HttpContext.Current.Response.Cookies["Lang"].Value,
                    page.GetDecryptDES(page.GetEncryptDES("Port=3306")), page.GetDecryptTripleDES(page.GetEncryptTripleDES("한글 3306")),
                    page.GetDecryptTripleDES(page.GetEncryptTripleDES("x", "another-TripleDES-key-24"), "another-TripleDES-key-24"),
                    rsa.Replace("\r\n", "CRLF"), page.GetErrorReportHtml(new InvalidOperationException("broken <tag>")));
            }).Value.Split('|');
            Assert.Equal("ko-KR", values[0]);
            Assert.Equal("Port=3306", values[1]);
            Assert.Equal("한글 3306", values[2]);
            Assert.Equal("x", values[3]);
            Assert.Equal("line 1CRLFline 2", values[4]);
            Assert.Contains("InvalidOperationException", values[5]);
        }

        /// <summary>
        /// The RSA helpers of BasePage, MasterPage and BaseControl give back text holding a
        /// backslash before r or n (a Windows path) as it was, beside real line breaks.
        /// </summary>
        [Fact]
        public void RsaHelpersKeepABackslashBeforeROrN()
        {
            // The verbatim strings hold a literal backslash followed by n, beside a real CRLF, and
            // the round trip must keep both as they were.
            const string text = @"C:\new\report.txt" + "\r\n" + @"\\server\rates";
            string result = TestSite.Site.Run(() =>
            {
                var page = Designed<BasePage>();
                var master = Designed<MasterPage>();
                var control = Designed<BaseControl>();
                page.CreateRSAKeys();
                master.CreateRSAKeys();
                control.CreateRSAKeys();
                return string.Join("|", page.GetDecryptRSAPrivateString(page.RSAPrivateKey, page.GetEncryptRSAPublicString(page.RSAPublicKey, text)),
                    master.GetDecryptRSAPrivateString(master.RSAPrivateKey, master.GetEncryptRSAPublicString(master.RSAPublicKey, text)),
                    control.GetDecryptRSAPrivateString(control.RSAPrivateKey, control.GetEncryptRSAPublicString(control.RSAPublicKey, text)));
            }).Value;
            Assert.Equal(new[] { text, text, text }, result.Split('|'));
        }
    }
}
