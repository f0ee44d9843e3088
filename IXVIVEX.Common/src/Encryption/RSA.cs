/*
 * Wraps one RSACryptoServiceProvider for XML key handling and PKCS#1 v1.5 operations. The load and
 * create methods replace the key that the four crypto methods then use, so a key must be loaded or
 * created first. EncryptPrivate and DecryptPublic do the private-key signing direction by hand:
 * they build or check the type-1 padding block and apply BigInteger.ModPow, using ToInteger and
 * ToBytes to convert between big-endian key bytes and BigInteger.
 */
using System;
using System.IO;
using System.Numerics;
using System.Security.Cryptography;

namespace IXVIVEX.Common.Encryption
{
    /// <summary>
    /// RSA 공개키/개인키 암호화 (키는 .NET RSAKeyValue XML)
    /// </summary>
    public class RSA
    {
        /// <summary>
        /// This instance is shared by all methods, and each load or create call overwrites its key
        /// state.
        /// </summary>
        private RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();

        /// <summary>
        /// 공개키/개인키 한쌍을 생성한다. [0] 공개키 XML, [1] 개인키 XML
        /// </summary>
        public string[] CreateKeys()
        {
            // Creating keys replaces the provider, so later calls use the new pair.
            rsa = new RSACryptoServiceProvider();
            return new string[] { rsa.ToXmlString(false), rsa.ToXmlString(true) };
        }

        public void LoadPublicFromXmlPath(string PublicKeyPath)
        {
            rsa.FromXmlString(File.ReadAllText(PublicKeyPath));
        }

        public void LoadPublicFromXmlString(string PublicKeyString)
        {
            rsa.FromXmlString(PublicKeyString);
        }

        public void LoadPrivateFromXmlPath(string PrivateKeyPath)
        {
            rsa.FromXmlString(File.ReadAllText(PrivateKeyPath));
        }

        public void LoadPrivateFromXmlString(string PrivateKeyString)
        {
            rsa.FromXmlString(PrivateKeyString);
        }

        /// <summary>
        /// 공개키로 암호화 (PKCS#1 v1.5)
        /// </summary>
        public byte[] EncryptPublic(byte[] Data)
        {
            return rsa.Encrypt(Data, false);
        }

        /// <summary>
        /// 개인키로 복호화 (PKCS#1 v1.5)
        /// </summary>
        public byte[] DecryptPrivate(byte[] Data)
        {
            return rsa.Decrypt(Data, false);
        }

        /// <summary>
        /// 개인키로 암호화 (PKCS#1 v1.5 블록 타입 1), DecryptPublic으로 복호화한다.
        /// </summary>
        public byte[] EncryptPrivate(byte[] Data)
        {
            // Exporting with true needs the private key, so only a public key loaded here makes
            // this call throw.
            RSAParameters p = rsa.ExportParameters(true);
            int k = p.Modulus.Length;

            // Eleven bytes are reserved for padding, so a 2048-bit key (k = 256) takes at most 245
            // data bytes.
            if (Data.Length > k - 11)
                throw new CryptographicException("Data is too long for the key.");

            // 00 01 FF..FF 00 Data
            byte[] block = new byte[k];
            // With k = 256 and 245 data bytes, indexes 2 to 9 get 0xFF, index 10 stays 0 as the
            // separator, and the data fills 11 to 255.
            block[1] = 1;
            for (int i = 2; i < k - Data.Length - 1; i++)
                block[i] = 0xFF;
            Buffer.BlockCopy(Data, 0, block, k - Data.Length, Data.Length);

            return ToBytes(BigInteger.ModPow(ToInteger(block), ToInteger(p.D), ToInteger(p.Modulus)), k);
        }

        /// <summary>
        /// 공개키로 복호화 (EncryptPrivate로 암호화된 값)
        /// </summary>
        public byte[] DecryptPublic(byte[] Data)
        {
            RSAParameters p = rsa.ExportParameters(false);
            int k = p.Modulus.Length;
            BigInteger n = ToInteger(p.Modulus);
            BigInteger c = ToInteger(Data);

            // The value must be smaller than the modulus, or it cannot be the result of a modular
            // power.
            if (Data.Length > k || c >= n)
                throw new CryptographicException("Bad data.");

            byte[] block = ToBytes(BigInteger.ModPow(c, ToInteger(p.Exponent), n), k);

            int sep = 2;
            while (sep < k && block[sep] == 0xFF)
                sep++;

            // Requiring sep >= 10 means at least eight 0xFF padding bytes, matching the minimum
            // that EncryptPrivate writes.
            if (block[0] != 0 || block[1] != 1 || sep < 10 || sep >= k || block[sep] != 0)
                throw new CryptographicException("Bad data.");

            byte[] result = new byte[k - sep - 1];
            Buffer.BlockCopy(block, sep + 1, result, 0, result.Length);
            return result;
        }

        // big-endian unsigned bytes -> BigInteger
        private static BigInteger ToInteger(byte[] BigEndian)
        {
            // The extra trailing zero byte keeps the top bit clear, so BigInteger reads the value
            // as non-negative.
            byte[] little = new byte[BigEndian.Length + 1];
            for (int i = 0; i < BigEndian.Length; i++)
                little[i] = BigEndian[BigEndian.Length - 1 - i];
            return new BigInteger(little);
        }

        // BigInteger -> big-endian unsigned bytes of the given length
        private static byte[] ToBytes(BigInteger Value, int Length)
        {
            byte[] little = Value.ToByteArray();
            byte[] result = new byte[Length];
            // Any extra sign byte from ToByteArray falls beyond Length and is dropped, and small
            // values keep leading zero bytes.
            for (int i = 0; i < Length && i < little.Length; i++)
                result[Length - 1 - i] = little[i];
            return result;
        }
    }
}
