/*
 * Checks StringCipher's round trip, its failure under a wrong password, and its refusal of empty
 * or null text and passwords.
 */
using System;
using System.Security.Cryptography;
using Xunit;

namespace A.Tests {
    public class StringCipherTests {
        [Fact]
        public void DecryptGivesBackWhatEncryptHid() {
            string hidden = StringCipher.Encrypt("setup text", "password");

            // The hidden text must differ from the input, or the round trip would prove nothing.
            Assert.NotEqual("setup text", hidden);
            Assert.Equal("setup text", StringCipher.Decrypt(hidden, "password"));
        }

        [Fact]
        public void AnotherPasswordFails() {
            string hidden = StringCipher.Encrypt("setup text", "password");

            // ThrowsAny also accepts any exception derived from CryptographicException.
            Assert.ThrowsAny<CryptographicException>(() => StringCipher.Decrypt(hidden, "another"));
        }

        [Fact]
        public void EmptyTextOrPasswordThrows() {
            // An empty string is refused with ArgumentNullException, the same as null.
            Assert.Throws<ArgumentNullException>(() => StringCipher.Encrypt("", "password"));
            Assert.Throws<ArgumentNullException>(() => StringCipher.Encrypt("text", null));
            Assert.Throws<ArgumentNullException>(() => StringCipher.Decrypt(null, "password"));
            Assert.Throws<ArgumentNullException>(() => StringCipher.Decrypt("text", ""));
        }
    }
}
