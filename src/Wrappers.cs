namespace A {
    using System;
    using System.IO;
    using System.Net;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;

    // One-line framework wrappers, each the plainest call that fits its call site.
    internal static class AF { public static string B(object value) { return value.ToString(); } }
    internal static class AI { public static byte[] B(Encoding encoding, string text) { return encoding.GetBytes(text); } }
    internal static class AU { public static int B(SymmetricAlgorithm cipher) { return cipher.KeySize; } }
    internal static class YT { public static int B(SymmetricAlgorithm cipher) { return cipher.BlockSize; } }
    internal static class BJ { public static string B(string format, object first, object second) { return string.Format(format, first, second); } }
    internal static class LE { public static string B(string format, object value) { return string.Format(format, value); } }
    internal static class MP { public static string B(string format, object[] values) { return string.Format(format, values); } }
    internal static class BU { public static RijndaelManaged B() { return new RijndaelManaged(); } }
    internal static class CJ { public static string B(string text, int start) { return text.Substring(start); } }
    internal static class CU { public static Rfc2898DeriveBytes B(string password, byte[] salt) { return new Rfc2898DeriveBytes(password, salt); } }
    internal static class DU { public static ArgumentNullException B(string name) { return new ArgumentNullException(name); } }
    internal static class EU { public static bool B(string text) { return string.IsNullOrEmpty(text); } }
    internal static class FU { public static StreamReader B(Stream stream) { return new StreamReader(stream); } }
    internal static class RT { public static StreamWriter B(Stream stream) { return new StreamWriter(stream); } }
    internal static class GU { public static ICryptoTransform B(SymmetricAlgorithm cipher, byte[] key, byte[] iv) { return cipher.CreateDecryptor(key, iv); } }
    internal static class TT { public static ICryptoTransform B(SymmetricAlgorithm cipher, byte[] key, byte[] iv) { return cipher.CreateEncryptor(key, iv); } }
    internal static class HH { public static byte[] B(string text) { return Convert.FromBase64String(text); } }
    internal static class JK { public static string B(byte[] data) { return Convert.ToBase64String(data); } }
    internal static class HJ { public static Encoding B() { return Encoding.Unicode; } }
    internal static class IF { public static void B(IDisposable value) { value.Dispose(); } }
    internal static class PT { public static void B(SymmetricAlgorithm cipher) { cipher.Clear(); } }
    internal static class MF { public static bool B(string first, string second) { return string.Equals(first, second); } }
    internal static class ZE { public static bool B(string first, string second) { return string.Equals(first, second); } }
    internal static class QF { public static bool B(string text, string prefix) { return text.StartsWith(prefix); } }
    internal static class MK { public static MemoryStream B(byte[] data) { return new MemoryStream(data); } }
    internal static class UE { public static MemoryStream B() { return new MemoryStream(); } }
    internal static class MT { public static Type B(object value) { return value.GetType(); } }
    internal static class OG { public static Type B(RuntimeTypeHandle handle) { return Type.GetTypeFromHandle(handle); } }
    internal static class R { public static bool A(Type first, Type second) { return first == second; } }
    internal static class NM { public static string B(StreamReader reader) { return reader.ReadToEnd(); } }
    internal static class QT { public static void B(StreamWriter writer, string text) { writer.Write(text); } }
    internal static class NT { public static void B(Thread thread) { thread.Start(); } }
    internal static class OT { public static Thread B(ThreadStart start) { return new Thread(start); } }
    internal static class OE { public static int B(string text) { return text.Length; } }
    internal static class PI { public static string B(Uri url) { return url.Scheme; } }
    internal static class XM { public static Uri B(string text) { return new Uri(text); } }
    internal static class PM { public static void B(int code) { Environment.Exit(code); } }
    internal static class QU { public static void B(HttpWebRequest request, string userAgent) { request.UserAgent = userAgent; } }
    internal static class SK { public static string B(string[] parts) { return string.Concat(parts); } }
    internal static class UJ { public static string B(string a, string b, string c, string d) { return string.Concat(a, b, c, d); } }
    internal static class VJ { public static string B(string a, string b, string c) { return string.Concat(a, b, c); } }
    internal static class YJ { public static string B(object[] parts) { return string.Concat(parts); } }
    internal static class ST { public static CryptoStream B(Stream stream, ICryptoTransform transform, CryptoStreamMode mode) { return new CryptoStream(stream, transform, mode); } }
    internal static class TK { public static string B(ref int value) { return value.ToString(); } }
    internal static class TU { public static void B(int milliseconds) { Thread.Sleep(milliseconds); } }
    internal static class UO { public static string B(Exception error) { return error.StackTrace; } }
    internal static class UT { public static byte[] B(SymmetricAlgorithm cipher) { return cipher.IV; } }
    internal static class VT { public static byte[] B(SymmetricAlgorithm cipher) { return cipher.Key; } }
    internal static class WT { public static void B(SymmetricAlgorithm cipher, byte[] iv) { cipher.IV = iv; } }
    internal static class ZT { public static void B(SymmetricAlgorithm cipher, byte[] key) { cipher.Key = key; } }
    internal static class WE { public static byte[] B(MemoryStream stream) { return stream.ToArray(); } }
    internal static class XT { public static byte[] B(DeriveBytes derivation, int count) { return derivation.GetBytes(count); } }
    internal static class YE { public static string B(Exception error) { return error.Message; } }
    internal static class YM { public static string B(string value) { return WebUtility.UrlEncode(value); } }
    internal static class VU { public static string B(string response) { return response; } }

    internal static class CD {
        public static string D(string a, string b, string c) { return string.Concat(a, b, c); }
        public static string E(string text) { return text; }
    }
}
