/*
 * Encrypts a string to Base64 text and reverses it with Rijndael, using a key and IV both derived
 * from a password and a fixed salt. The two methods must stay symmetric, with the same salt, the
 * same derivation order and the same stream text encoding, or data written by Encrypt no longer
 * decrypts.
 */
namespace A {
    using System;
    using System.Security.Cryptography;
    using System.IO;
    using System.Text;

    public class StringCipher {
        /// <summary>
        /// The salt is the UTF-16 encoding of a fixed string; changing either one makes every
        /// earlier ciphertext undecryptable.
        /// </summary>
        private static readonly byte[] Salt = Encoding.Unicode.GetBytes(ZD.B(10719));

        public StringCipher() {
        }

        public static string Encrypt(string plainText, string password) {
            // Empty strings are rejected too, though the exception type is ArgumentNullException.
            if (string.IsNullOrEmpty(plainText)) {
                throw new ArgumentNullException(ZD.B(10654));
            }
            if (string.IsNullOrEmpty(password)) {
                throw new ArgumentNullException(ZD.B(10673));
            }
            string result;
            RijndaelManaged cipher = null;
            try {
                Rfc2898DeriveBytes keyDerivation = new Rfc2898DeriveBytes(password, StringCipher.Salt);
                cipher = new RijndaelManaged();
                // KeySize and BlockSize are in bits while GetBytes takes a byte count; the key is
                // drawn first and the IV from the bytes that follow, an order Decrypt repeats.
                cipher.Key = keyDerivation.GetBytes(cipher.KeySize / AE.C(4640));
                cipher.IV = keyDerivation.GetBytes(cipher.BlockSize / AE.C(4644));
                ICryptoTransform transform = cipher.CreateEncryptor(cipher.Key, cipher.IV);
                MemoryStream memory = new MemoryStream();
                try {
                    CryptoStream crypto = new CryptoStream(memory, transform, (CryptoStreamMode)AE.C(4648));
                    try {
                        StreamWriter writer = new StreamWriter(crypto);
                        try {
                            writer.Write(plainText);
                        } finally {
                            if (writer != null) {
                                writer.Dispose();
                            }
                        }
                    } finally {
                        if (crypto != null) {
                            crypto.Dispose();
                        }
                    }
                    // This is read only after the writer and CryptoStream are disposed, since
                    // disposing them flushes the text and the final padded block into memory.
                    result = Convert.ToBase64String(memory.ToArray());
                } finally {
                    if (memory != null) {
                        memory.Dispose();
                    }
                }
            } finally {
                if (cipher != null) {
                    // Clear releases the algorithm's resources on both the success and exception
                    // paths.
                    cipher.Clear();
                }
            }
            return result;
        }

        public static string Decrypt(string cipherText, string password) {
            if (string.IsNullOrEmpty(cipherText)) {
                throw new ArgumentNullException(ZD.B(10698));
            }
            if (string.IsNullOrEmpty(password)) {
                throw new ArgumentNullException(ZD.B(10673));
            }
            RijndaelManaged cipher = null;
            string result;
            try {
                Rfc2898DeriveBytes keyDerivation = new Rfc2898DeriveBytes(password, StringCipher.Salt);
                cipher = new RijndaelManaged();
                cipher.Key = keyDerivation.GetBytes(cipher.KeySize / AE.C(4652));
                cipher.IV = keyDerivation.GetBytes(cipher.BlockSize / AE.C(4656));
                ICryptoTransform transform = cipher.CreateDecryptor(cipher.Key, cipher.IV);
                // Invalid Base64 makes FromBase64String throw FormatException; a wrong password or
                // altered data usually surfaces from the read as a CryptographicException during
                // padding removal.
                byte[] data = Convert.FromBase64String(cipherText);
                MemoryStream memory = new MemoryStream(data);
                try {
                    CryptoStream crypto = new CryptoStream(memory, transform, (CryptoStreamMode)AE.C(4660));
                    try {
                        // StreamReader here and the StreamWriter in Encrypt both use their default
                        // UTF-8 encoding, so the round trip returns the original text.
                        StreamReader reader = new StreamReader(crypto);
                        try {
                            result = reader.ReadToEnd();
                        } finally {
                            if (reader != null) {
                                reader.Dispose();
                            }
                        }
                    } finally {
                        if (crypto != null) {
                            crypto.Dispose();
                        }
                    }
                } finally {
                    if (memory != null) {
                        memory.Dispose();
                    }
                }
            } finally {
                if (cipher != null) {
                    cipher.Clear();
                }
            }
            return result;
        }
    }
}
