using System.IO;
using System.Security.Cryptography;
using System.Text;
using App.Collections;
using Xunit;

namespace UdpLib.Tests
{
    public class CryptoTests
    {
        [Fact]
        public void EncryptBytesWithKeyGivesWhatTheKeyAndIvDecrypt()
        {
            byte[] key = Encoding.ASCII.GetBytes("0123456789abcdef");
            byte[] iv = Encoding.ASCII.GetBytes("fedcba9876543210");
            byte[] plain = Encoding.ASCII.GetBytes("RECORD_QUICK");
            byte[] cipher = new CryptoHelper().EncryptBytesWithKey(plain, key, iv);
            using (SymmetricAlgorithm algorithm = SymmetricAlgorithm.Create())
            using (ICryptoTransform decryptor = algorithm.CreateDecryptor(key, iv))
            {
                Assert.Equal(plain, decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }

        [Fact]
        public void FailedDecryptionReachesTheCaller()
        {
            Assert.ThrowsAny<CryptographicException>(() => new CryptoHelper().DecryptStreamToBytes(new MemoryStream(new byte[5]), true));
        }
    }
}
