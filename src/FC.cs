namespace A {
    using System;
    using System.Globalization;

    /// <summary>
    /// System values for YC's user agent and for the language header it sends.
    /// </summary>
    internal static class FC {
        public static string A() {
            return Environment.OSVersion.VersionString;
        }

        /// <summary>
        /// The system's version number, whole or only its first two parts.
        /// </summary>
        public static string A(bool whole) {
            return whole ? Environment.OSVersion.Version.ToString() : Environment.OSVersion.Version.ToString(2);
        }

        public static string D() {
            return CultureInfo.CurrentCulture.Name;
        }

        public static string E() {
            return typeof(FC).Assembly.GetName().Version.ToString();
        }

        public static string F() {
            return CultureInfo.CurrentUICulture.Name;
        }
    }

    internal static class HU {
        public static string B() {
            return typeof(HU).Assembly.GetName().Name;
        }
    }
}
