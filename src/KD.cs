namespace A {
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// The error reporter: reports an error to the report URL, writes a code and a text to the
    /// log, and uploads the log file.
    /// </summary>
    internal static class KD {
        /// <summary>
        /// Never throws, because HandleError calls it unguarded and a failed report must not
        /// hide the error it reports.
        /// </summary>
        public static void I(int code, string id, string reportUrl, string detail, string details) {
            try {
                Dictionary<string, string> fields = new Dictionary<string, string>();
                fields.Add("code", code.ToString());
                fields.Add("id", id);
                fields.Add("detail", detail);
                fields.Add("details", details);
                new YC().doHTTPPost(reportUrl, fields);
            } catch (Exception) {
            }
        }

        public static void I(int code, string text) {
            ZC.Log.C(code + " " + text);
        }

        public static void I(string url, bool flag) {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            fields.Add("log", File.ReadAllText(ZC.Log.FileName));
            fields.Add("flag", flag.ToString());
            new YC().doHTTPRequest(url, fields);
        }
    }

    internal static class KC {
        /// <summary>
        /// The id reported for errors that carry none.
        /// </summary>
        public static readonly string EB = "0";
    }
}
