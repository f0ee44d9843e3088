/*
 * Checks the shared helpers of IXVIVEX.Common against the test program's own config section: its
 * connection entries, DES and TripleDES keys and upload settings, then encryption round trips
 * (also on two threads at once), localised messages, error logging and Unix time conversion. The
 * missing-key test writes an edited copy of the config and runs the encryption in a second
 * AppDomain built on that copy. The message comes back through the domain's data slots, and the
 * domain and file are removed afterwards.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using IXVIVEX.Common;
using IXVIVEX.Common.Configuration;
using IXVIVEX.Common.Encryption;
using IXVIVEX.International;
using Xunit;

namespace IXVIVEX.Tests.Common
{
    public class ConfigurationTests
    {
        [Fact]
        public void AppConfigSectionGivesConnectionsKeysUploadSettingsAndPlainText()
        {
            // Settings come from the ixvivex section of the test host's config file, so these
            // counts and key values must match that file.
            Settings settings = WinConfiguration.Settings;
            Assert.Equal(4, settings.Connections.Count);
            Assert.Equal("Default", WinConfiguration.GetDefaultConnection().Name);
            Assert.Equal("SQLite", WinConfiguration.GetDefaultConnection().ProviderName);
            Assert.Equal("des-key8", settings.Cryptography[CryptographyType.DES].Value);
            Assert.Equal("IXVIVEX-TripleDES-Key-24", settings.Cryptography[CryptographyType.TripleDES].Value);
            Assert.Equal("~/Upload", settings.FileUpload.UploadDirectory);

            // The second connection entry is marked encrypted, and ConnectionStringPlainText
            // yields its decrypted text.
            Connection conn = settings.Connections[1];
            Assert.True(conn.Encryption);
            Assert.Equal("Server=127.0.0.1;Database=test;Port=3306", conn.ConnectionStringPlainText);
        }

        [Fact]
        public void DesAndTripleDesRoundTripWithGivenAndConfiguredKeys()
        {
            // The inputs include one with a trailing separator and one of 13 characters, which is
            // not a multiple of the 8-byte DES block.
            foreach (string plain in new[] { "Server=127.0.0.1;Port=3306", "Server=127.0.0.1;Port=3306;", "1234567890123" })
            {
                Assert.Equal(plain, DES.GetDecryptDES(DES.GetEncryptDES(plain, "k1"), "k1"));
                Assert.Equal(plain, DES.GetDecryptTripleDES(DES.GetEncryptTripleDES(plain, "a-24-character-long-key!"), "a-24-character-long-key!"));
                // Calls without a key fall back to the keys configured in the section.
                Assert.Equal(plain, DES.GetDecryptDES(DES.GetEncryptDES(plain)));
                Assert.Equal(plain, DES.GetDecryptTripleDES(DES.GetEncryptTripleDES(plain)));
            }
            // Different keys must give different ciphertext for the same input.
            Assert.NotEqual(DES.GetEncryptDES("x", "k1"), DES.GetEncryptDES("x", "k2"));
        }

        [Fact]
        public void DesCallsOnTwoThreadsKeepTheirOwnKeys()
        {
            // Each task makes 3000 round trips with its own 24-character key; if the two threads
            // shared key state, a decrypt would fail or return the wrong text.
            Func<string, Task> roundTrips = key => Task.Run(() =>
            {
                for (int i = 0; i < 3000; i++)
                {
                    Assert.Equal("value " + i, DES.GetDecryptDES(DES.GetEncryptDES("value " + i, key), key));
                    Assert.Equal("value " + i, DES.GetDecryptTripleDES(DES.GetEncryptTripleDES("value " + i, key), key));
                }
            });
            Task.WaitAll(roundTrips("first-key-for-the-test-1"), roundTrips("second-key-for-the-test2"));
        }

        [Fact]
        public void LanguageManagerGivesMessagesAndResourceTables()
        {
            Assert.Equal("DES configuration is invalid.", LanguageManager.GetString("DES_configuration_is_invalid"));
            Assert.Equal("Total", IXVIVEX.International.FileUpload.Language.GetString("TOTAL"));
            Assert.Contains("\"TOTAL\":\"Total\"", LanguageManager.GetResourceJsonKeyValue(IXVIVEX.International.FileUpload.Resource.ResourceManager));
        }

        /// <summary>
        /// A config whose section has no DES key: DES refuses with the localised message.
        /// </summary>
        [Fact]
        public void WrongDesConfigurationIsRefused()
        {
            string config = Path.Combine(Path.GetTempPath(), "ixvivex-nodes-" + Guid.NewGuid().ToString("N") + ".config");
            // The copy differs only by the removed DES entry, and its GUID name keeps parallel
            // runs apart.
            File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile).Replace("<add type=\"DES\" value=\"des-key8\" />", ""));
            // A fresh domain loads its configuration from the copy, so the settings already loaded
            // in this domain play no part.
            AppDomain domain = AppDomain.CreateDomain("nodes", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                domain.DoCallBack(EncryptWithConfiguredDes);
                // GetData returns null if the callback caught no ArgumentException, and the
                // assertion then fails.
                Assert.Equal("DES configuration is invalid.", domain.GetData("error"));
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        /// <summary>
        /// The method is static, so DoCallBack can run it in the other domain without passing an
        /// instance across.
        /// </summary>
        private static void EncryptWithConfiguredDes()
        {
            try
            {
                DES.GetEncryptDES("x");
            }
            catch (ArgumentException ex)
            {
                AppDomain.CurrentDomain.SetData("error", ex.Message);
            }
        }

        [Fact]
        public void ErrorIsLoggedInLogFolder()
        {
            // The GUID mark ties the log entry to this run, not to an earlier one written on the
            // same day.
            string mark = Guid.NewGuid().ToString("N");
            Logger.Error(new InvalidOperationException("boom " + mark), "remark");
            // The log file sits in a Log folder under the base directory and is named by the local
            // date in yyyyMMdd form.
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", System.DateTime.Now.ToString("yyyyMMdd") + ".log");
            Assert.Contains("[Error] remark", File.ReadAllText(log));
            Assert.Contains("InvalidOperationException: boom " + mark, File.ReadAllText(log));
        }

        [Fact]
        public void UnixTimestampsAreSecondsAndBadDatesAreMinValue()
        {
            // This UTC instant is exactly 1,000,000,000 seconds after the Unix epoch; the reverse
            // conversion is compared after ToUniversalTime.
            System.DateTime utc = new System.DateTime(2001, 9, 9, 1, 46, 40, DateTimeKind.Utc);
            Assert.Equal(1000000000d, IXVIVEX.Common.DateTime.ConvertToUnixTimestamp(utc));
            Assert.Equal(utc, IXVIVEX.Common.DateTime.ConvertFromUnixTimestamp(1000000000d).ToUniversalTime());
            // Text that cannot be parsed gives DateTime.MinValue instead of an exception.
            Assert.Equal(System.DateTime.MinValue, IXVIVEX.Common.DateTime.ParseDate("not a date"));
        }
    }
}
