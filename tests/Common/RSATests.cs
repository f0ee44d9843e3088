/*
 * Round-trips data through the RSA wrapper in both directions, public to private and private to
 * public, with keys loaded from XML strings and from XML files. It also checks that a changed
 * ciphertext, or one made by another key pair, is refused.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Xunit;
using RSA = IXVIVEX.Common.Encryption.RSA;

namespace IXVIVEX.Tests.Common
{
    public class RSATests
    {
        [Fact]
        public void KeyPairRoundTripsBothWaysAlsoThroughXmlFiles()
        {
            // keys[0] is the public XML and keys[1] the private XML, which alone carries the
            // private exponent element D.
            string[] keys = new RSA().CreateKeys();
            Assert.DoesNotContain("<D>", keys[0]);
            Assert.Contains("<D>", keys[1]);
            // The text mixes ASCII and multibyte UTF-8 characters.
            byte[] plain = System.Text.Encoding.UTF8.GetBytes("CID: AB12; AssemblyName: IXVIVEX.Web; 한글");

            var enc = new RSA();
            enc.LoadPublicFromXmlString(keys[0]);
            byte[] cipher = enc.EncryptPublic(plain);
            var dec = new RSA();
            dec.LoadPrivateFromXmlString(keys[1]);
            Assert.Equal(plain, dec.DecryptPrivate(cipher));

            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllText(Path.Combine(dir, "public.xml"), keys[0]);
                File.WriteAllText(Path.Combine(dir, "private.xml"), keys[1]);
                var signer = new RSA();
                signer.LoadPrivateFromXmlPath(Path.Combine(dir, "private.xml"));
                // Encrypting with the private key, which the public key then decrypts, works like
                // a signature.
                byte[] signed = signer.EncryptPrivate(plain);
                Assert.NotEqual(plain, signed);

                var reader = new RSA();
                reader.LoadPublicFromXmlPath(Path.Combine(dir, "public.xml"));
                Assert.Equal(plain, reader.DecryptPublic(signed));

                // what the public key decrypts must come from its own private key
                signed[signed.Length - 1] ^= 1;
                Assert.Throws<CryptographicException>(() => reader.DecryptPublic(signed));
                var other = new RSA();
                other.LoadPublicFromXmlString(new RSA().CreateKeys()[0]);
                Assert.Throws<CryptographicException>(() => other.DecryptPublic(signer.EncryptPrivate(plain)));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
