namespace A {
    using System;
    using System.Net;

    /// <summary>
    /// The program's error: a code (J), the id it is reported under (L), and a detail text.
    /// </summary>
    internal class P : Exception {
        public int J;
        public string L;
        private readonly string _detail;

        public P(int code, string id, string message, string detail) : base(message) {
            J = code;
            L = id;
            _detail = detail;
        }

        public string I() {
            return _detail;
        }
    }

    /// <summary>
    /// YC's error: the detail is the URL it was sending to and the web status.
    /// </summary>
    internal class BB : P {
        public BB(string id, AB code, string message, string url, int status)
            : base((int)code, id, message, url + " " + (WebExceptionStatus)status) {
        }
    }

    /// <summary>
    /// YC's error codes. They follow the program's own codes (1-13), in the ranges that
    /// ZC.HandleError maps to messages.
    /// </summary>
    internal enum AB {
        None = 0,
        InvalidUrl = 14,
        RequestNotCreated,
        NameNotResolved,
        ConnectFailed,
        ProtocolError,
        TimedOut,
        WebFailure,
        ReceiveFailed,
        PipelineFailed,
        ConnectionClosed,
        PostFailed,
        SendFailed,
        RequestFailed,
        ResponseFailed,
        ResponseError
    }
}
