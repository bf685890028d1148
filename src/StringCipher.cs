namespace A {
    using System.Security.Cryptography;
    using System.IO;

    public class StringCipher {
        private static readonly byte[] Salt = AI.B(HJ.B(), ZD.B(10719));

        public StringCipher() {
        }

        public static string Encrypt(string plainText, string password) {
            if (EU.B(plainText)) {
                throw DU.B(ZD.B(10654));
            }
            if (EU.B(password)) {
                throw DU.B(ZD.B(10673));
            }
            string result;
            RijndaelManaged cipher = null;
            try {
                Rfc2898DeriveBytes keyDerivation = CU.B(password, StringCipher.Salt);
                cipher = BU.B();
                ZT.B(cipher, XT.B(keyDerivation, AU.B(cipher) / AE.C(4640)));
                WT.B(cipher, XT.B(keyDerivation, YT.B(cipher) / AE.C(4644)));
                ICryptoTransform transform = TT.B(cipher, VT.B(cipher), UT.B(cipher));
                MemoryStream memory = UE.B();
                try {
                    CryptoStream crypto = ST.B(memory, transform, (CryptoStreamMode)AE.C(4648));
                    try {
                        StreamWriter writer = RT.B(crypto);
                        try {
                            QT.B(writer, plainText);
                        } finally {
                            if (writer != null) {
                                IF.B(writer);
                            }
                        }
                    } finally {
                        if (crypto != null) {
                            IF.B(crypto);
                        }
                    }
                    result = JK.B(WE.B(memory));
                } finally {
                    if (memory != null) {
                        IF.B(memory);
                    }
                }
            } finally {
                if (cipher != null) {
                    PT.B(cipher);
                }
            }
            return result;
        }

        public static string Decrypt(string cipherText, string password) {
            if (EU.B(cipherText)) {
                throw DU.B(ZD.B(10698));
            }
            if (EU.B(password)) {
                throw DU.B(ZD.B(10673));
            }
            RijndaelManaged cipher = null;
            string result;
            try {
                Rfc2898DeriveBytes keyDerivation = CU.B(password, StringCipher.Salt);
                cipher = BU.B();
                ZT.B(cipher, XT.B(keyDerivation, AU.B(cipher) / AE.C(4652)));
                WT.B(cipher, XT.B(keyDerivation, YT.B(cipher) / AE.C(4656)));
                ICryptoTransform transform = GU.B(cipher, VT.B(cipher), UT.B(cipher));
                byte[] data = HH.B(cipherText);
                MemoryStream memory = MK.B(data);
                try {
                    CryptoStream crypto = ST.B(memory, transform, (CryptoStreamMode)AE.C(4660));
                    try {
                        StreamReader reader = FU.B(crypto);
                        try {
                            result = NM.B(reader);
                        } finally {
                            if (reader != null) {
                                IF.B(reader);
                            }
                        }
                    } finally {
                        if (crypto != null) {
                            IF.B(crypto);
                        }
                    }
                } finally {
                    if (memory != null) {
                        IF.B(memory);
                    }
                }
            } finally {
                if (cipher != null) {
                    PT.B(cipher);
                }
            }
            return result;
        }
    }
}
