/*
 * Tests BaseForm and BaseControl services: the licence check that refuses a form, database calls
 * on default and named connections, list binding, cookies, cipher and date helpers, the error
 * report dialog and mail delivery. AsDesigner swaps the AppDomain's LicenseManager context for a
 * design-time one and restores it afterwards. Each body can therefore build forms with no licence
 * file, while the licence test, which runs outside it, still sees the check in force. The mail
 * test sends from a fresh AppDomain, so it sets the design-time context again inside that domain.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using IXVIVEX.Windows;
using Xunit;

namespace IXVIVEX.Tests.Windows
{
    /// <summary>
    /// BaseForm services as a program on it uses them. The licence context is one per AppDomain:
    /// every class of this domain whose tests set it or need the check in force is in the
    /// "Licence context" collection, so they never run at the same time.
    /// </summary>
    [Collection("Licence context")]
    public class BaseFormTests
    {
        /// <summary>
        /// Under the design-time context BaseForm is built with no licence file on disk; the
        /// earlier context is saved first and put back in finally even when an assertion throws,
        /// since the whole AppDomain shares it.
        /// </summary>
        private static void AsDesigner(Action test)
        {
            LicenseContext previous = System.ComponentModel.LicenseManager.CurrentContext;
            System.ComponentModel.LicenseManager.CurrentContext = new DesigntimeLicenseContext();
            try { test(); }
            finally { System.ComponentModel.LicenseManager.CurrentContext = previous; }
        }

        /// <summary>
        /// Runs outside AsDesigner so the check is in force, and tests two refusals in order: no
        /// file, then a file that exists but fails, each with its exact message.
        /// </summary>
        [Fact]
        public void WithoutAValidLicenceTheFormIsRefused()
        {
            // The check looks for <BaseDirectory>\IXVIVEX.Windows.amlic (MONO_IOMAP maps the backslash).
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IXVIVEX.Windows.amlic");
            // File.Delete does nothing when the file is absent, so the missing-file case holds
            // whatever an earlier run left.
            File.Delete(path);
            var missing = Assert.Throws<SecurityException>(() => new BaseForm());
            Assert.Equal("[IXVIVEX.Windows] 라이선스 파일이 존재하지 않습니다.", missing.Message);

            // A file that exists and holds well-formed Base64 but no licence; the different
            // message below shows the refusal now comes from decryption rather than from the file
            // lookup.
            File.WriteAllText(path, Convert.ToBase64String(new byte[256]));
            try
            {
                var invalid = Assert.Throws<SecurityException>(() => new BaseForm());
                Assert.Equal("[IXVIVEX.Windows] 라이선스 복호화에 실패 했습니다.", invalid.Message);
            }
            finally
            {
                // Removed in finally so later classes in the same collection never find this file.
                File.Delete(path);
            }
        }

        [Fact]
        public void DatabaseCallsOnTheDefaultAndANamedConnectionFillAComboBox()
        {
            AsDesigner(() =>
            {
                // One form serves both passes of the loop and the list and procedure calls after
                // it.
                var form = new BaseForm();
                var named = new Connection("Windows");
                // Null sends the loop body through the overloads without a connection argument,
                // which use the default connection; the named connection takes the overloads that
                // accept one.
                foreach (var connection in new Connection[] { null, named })
                {
                    // Each lambda picks its overload from the connection of the current pass, so
                    // the same statements run on both connections.
                    Func<string, int> execute = sql => connection == null ? form.ExecuteNonQuery(sql) : form.ExecuteNonQuery(connection, sql);
                    Func<string, DataTable> query = sql => connection == null ? form.GetDataTable(sql) : form.GetDataTable(connection, sql);
                    // IF NOT EXISTS and the DELETE after it let the table outlive runs while each
                    // pass starts empty.
                    execute("CREATE TABLE IF NOT EXISTS code (id TEXT, name TEXT)");
                    execute("DELETE FROM code");
                    execute("INSERT INTO code VALUES ('A', 'Alpha')");
                    if (connection == null) form.BeginTransaction(); else form.BeginTransaction(connection);
                    execute("INSERT INTO code VALUES ('B', 'Beta')");
                    if (connection == null) form.RollbackTransaction(); else form.RollbackTransaction(connection);
                    // Trace: A is inserted outside the transaction and B inside it; after the
                    // rollback only A remains, so the count is 1, which also shows the rollback
                    // reached the connection that ran the insert.
                    Assert.Equal(1, query("SELECT id FROM code").Rows.Count);
                }

                var comboBox = new IXVIVEX.Windows.Controls.ComboBox();
                // After the loop the named table holds only A; passing true adds a leading row
                // with an empty id, giving "", "A".
                form.SetListItem(named, comboBox, form.GetDataTable(named, "SELECT id, name FROM code"), "id", "name", true);
                var items = (DataTable)comboBox.DataSource;
                Assert.Equal(new[] { "", "A" }, items.Rows.Cast<DataRow>().Select(r => r["id"].ToString()).ToArray());

                // the code helper runs on the named MariaDB connection, not on the default SQLite one
                var mariaDb = new Connection("MariaDB");
                // Dropping first lets CREATE PROCEDURE succeed where an earlier run left the
                // procedure.
                form.ExecuteNonQuery(mariaDb, "DROP PROCEDURE IF EXISTS CHP_AJAX_CODEHELPER");
                // The procedure joins its first two arguments with a dot and ignores the rest, so
                // the row BANK.KR below shows which values arrived as those two.
                form.ExecuteNonQuery(mariaDb, "CREATE PROCEDURE CHP_AJAX_CODEHELPER(IN p_type VARCHAR(20), IN p_main VARCHAR(20), IN p_query VARCHAR(20), "
                    + "IN p_r1 VARCHAR(20), IN p_r2 VARCHAR(20), IN p_r3 VARCHAR(20)) SELECT CONCAT(p_type, '.', p_main) AS TOTAL_CODE, 'MariaDB' AS CODE_NAME");
                form.SetListItem(mariaDb, comboBox, "BANK", "KR");
                // Single requires exactly one row, so this overload adds no blank row here.
                Assert.Equal("BANK.KR", ((DataTable)comboBox.DataSource).Rows.Cast<DataRow>().Single()["TOTAL_CODE"]);
            });
        }

        [Fact]
        public void BaseControlBindsAPlainComboBox()
        {
            AsDesigner(() =>
            {
                var table = new DataTable();
                table.Columns.Add("id");
                table.Rows.Add("A");
                var comboBox = new ComboBox();
                // BaseControl fills a plain WinForms ComboBox the same way: with true an empty
                // entry comes ahead of "A".
                new BaseControl().SetListItem(comboBox, table, "id", "id", true);
                Assert.Equal(new[] { "", "A" }, ((DataTable)comboBox.DataSource).Rows.Cast<DataRow>().Select(r => r["id"].ToString()));
            });
        }

        [Fact]
        public void CookiesSurviveANewFormAndHelpersRoundTrip()
        {
            AsDesigner(() =>
            {
                // A fresh random value means a cookie left by an earlier run cannot make the
                // assertion pass.
                string value = Guid.NewGuid().ToString("N");
                // Set through one form and read through a second, so the value must outlive the
                // instance that stored it.
                new BaseForm().SetCookie("WindowsTest", value);
                var form = new BaseForm();
                Assert.Equal(value, form.GetCookie("WindowsTest"));

                Assert.Equal("Port=3306", form.GetDecryptDES(form.GetEncryptDES("Port=3306")));
                Assert.Equal("한글 3306", form.GetDecryptTripleDES(form.GetEncryptTripleDES("한글 3306")));
                // Fills RSAPrivateKey and RSAPublicKey, which the round trips below read, so it
                // must come first.
                form.CreateRSAKeys();
                Assert.Equal("line 1\r\nline 2", form.GetDecryptRSAPrivateString(form.RSAPrivateKey, form.GetEncryptRSAPublicString(form.RSAPublicKey, "line 1\r\nline 2")));
                // The reverse direction: encrypted with the private key, opened with the public
                // one.
                Assert.Equal("signed", form.GetDecryptRSAPublicString(form.RSAPublicKey, form.GetEncryptRSAPrivateString(form.RSAPrivateKey, "signed")));

                var date = new System.DateTime(2024, 2, 29, 12, 30, 0, DateTimeKind.Utc);
                // Seconds since the Unix epoch in UTC: the day starts 19782 days after the epoch,
                // 1709164800 seconds, and 12 hours 30 minutes add 45000 to give 1709209800.
                Assert.Equal(1709209800d, form.ConvertToUnixTimestamp(date));
                Assert.Equal(date, form.ConvertFromUnixTimestamp(1709209800d));
                Assert.Equal(new System.DateTime(2024, 2, 29), form.ParseDate("2024-02-29"));
                // Text that is not a date yields DateTime.MinValue instead of an exception.
                Assert.Equal(System.DateTime.MinValue, form.ParseDate("not a date"));
            });
        }

        /// <summary>
        /// The RSA helpers of BaseForm and BaseControl give back text holding a backslash before r
        /// or n (a Windows path) as it was, beside real line breaks.
        /// </summary>
        [Fact]
        public void RsaHelpersKeepABackslashBeforeROrN()
        {
            AsDesigner(() =>
            {
                // Holds a literal backslash-n in the first path and backslash-r in both, beside
                // one real CR LF pair; all must come back unchanged.
                const string text = @"C:\new\report.txt" + "\r\n" + @"\\server\rates";
                var form = new BaseForm();
                form.CreateRSAKeys();
                // GetTempFileName creates the file, and the public key is written there for the
                // overload that reads its key from a path.
                string keyPath = Path.GetTempFileName();
                File.WriteAllText(keyPath, form.RSAPublicKey);
                try
                {
                    Assert.Equal(text, form.GetDecryptRSAPrivateString(form.RSAPrivateKey, form.GetEncryptRSAPublicString(form.RSAPublicKey, text)));
                    Assert.Equal(text, form.GetDecryptRSAPrivateString(form.RSAPrivateKey, form.GetEncryptRSAPublicPath(keyPath, text)));
                }
                finally
                {
                    File.Delete(keyPath);
                }
                // BaseControl has its own key pair and helpers and must keep the text the same
                // way.
                var control = new BaseControl();
                control.CreateRSAKeys();
                Assert.Equal(text, control.GetDecryptRSAPrivateString(control.RSAPrivateKey, control.GetEncryptRSAPublicString(control.RSAPublicKey, text)));
            });
        }

        [Fact]
        public void ErrorOpensTheReportDialogAndTwoClicksRaiseErrorReported()
        {
            AsDesigner(() =>
            {
                var form = new BaseForm();
                ErrorReportEventArgs reported = null;
                // The handler stores the args so they can be checked after Run returns.
                form.ErrorReported += (s, e) => reported = e;
                var error = new InvalidOperationException("Sample error");
                UiThread.Run(form, f =>
                {
                    // Error runs on its own thread so this one stays free to poll for the dialog
                    // and click it; the Join below checks that the call returned within ten
                    // seconds of the clicks.
                    var caller = new Thread(() => form.Error(error));
                    caller.Start();
                    ErrorReport dialog = null;
                    // At most 100 polls, 100 ms apart, about ten seconds, each reading
                    // Application.OpenForms on the UI thread.
                    for (int i = 0; i < 100 && dialog == null; i++)
                    {
                        Thread.Sleep(100);
                        dialog = UiThread.OnUi(form, () => Application.OpenForms.OfType<ErrorReport>().FirstOrDefault());
                    }
                    Assert.NotNull(dialog);
                    // Reads the dialog's private fields by name, so renaming any of them in
                    // ErrorReport breaks this test.
                    Func<string, Control> field = name => (Control)typeof(ErrorReport).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                    string[] shown = UiThread.OnUi(dialog, () => new[] { field("_txtMessage").Text, field("_txtDetail").Text });
                    Assert.Equal("Sample error", shown[0]);
                    Assert.Contains("System.InvalidOperationException: Sample error", shown[1]);
                    UiThread.OnUi(dialog, () =>
                    {
                        var report = (Button)field("_btnReport");
                        // The report button is clicked twice with email and cause filled between
                        // the clicks; the args checked after Run must carry the values entered
                        // before the second click.
                        report.PerformClick();
                        field("_txtEmailAddress").Text = "user@example.com";
                        field("_txtCause").Text = "pressed the button";
                        report.PerformClick();
                        return true;
                    });
                    Assert.True(caller.Join(TimeSpan.FromSeconds(10)));
                });
                // The same exception instance, not only an equal message.
                Assert.Same(error, reported.ErrorException);
                Assert.Equal("user@example.com", reported.EmailAddress);
                Assert.Equal("pressed the button", reported.Cause);
                // Assert.Empty fails on null, so this also shows the list exists.
                Assert.Empty(reported.AttachedFiles);
            });
        }
    }

    /// <summary>
    /// Joins the loopback mail collection instead; its form is built in a fresh AppDomain with a
    /// licence context of its own.
    /// </summary>
    [Collection(IXVIVEX.Tests.Net.LoopbackMail.Collection)]
    public class BaseFormMailTests
    {
        /// <summary>
        /// The SMTP sink listens on this loopback address, and the MX answer below points to it.
        /// </summary>
        const string SinkAddress = "127.0.0.9";

        /// <summary>
        /// Static so it can go to RunInFreshDomain; it sets the design-time context inside that
        /// domain, since the context of this domain does not carry over.
        /// </summary>
        static void SendFromAForm()
        {
            LicenseContext previous = System.ComponentModel.LicenseManager.CurrentContext;
            System.ComponentModel.LicenseManager.CurrentContext = new DesigntimeLicenseContext();
            try { new BaseForm().SendEmail("sender@origin.test", "dana@example.test", "cc@example.test", "Form mail", "<p>from a form</p>"); }
            finally { System.ComponentModel.LicenseManager.CurrentContext = previous; }
        }

        [Fact]
        public void SendEmailReachesTheMx()
        {
            using (var responder = new IXVIVEX.Tests.Net.DnsResponder(IXVIVEX.Tests.Net.LoopbackMail.DnsAddress))
            using (var sink = new IXVIVEX.Tests.Net.SmtpSink(SinkAddress))
            {
                // Answers MX queries for example.test with the sink at preference 10, so mail to
                // both recipients arrives there.
                responder.Mx["example.test"] = new[] { new System.Collections.Generic.KeyValuePair<int, string>(10, SinkAddress) };
                IXVIVEX.Tests.Net.LoopbackMail.RunInFreshDomain(SendFromAForm);

                // Each recipient arrives as its own message with a single To, the To address first
                // and the Cc second.
                Assert.Equal(new[] { "dana@example.test", "cc@example.test" }, sink.Messages.Select(m => m.To.Single()));
                Assert.Equal("sender@origin.test", sink.Messages[0].From);
                Assert.Contains("Subject: Form mail", sink.Messages[0].Data);
                // DecodeBody turns the raw message data back into body text, which must equal the
                // HTML passed to SendEmail.
                Assert.Equal("<p>from a form</p>", IXVIVEX.Tests.Net.LoopbackMail.DecodeBody(sink.Messages[0].Data));
            }
        }
    }
}
