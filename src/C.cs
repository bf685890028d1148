namespace A {
    using System;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;

    /// <summary>
    /// ServerMutex's connection to one server. It counts the bytes read (U) and written (T), and
    /// reports each change of status (UB), with its code (VB) and message (XB), through D.
    /// </summary>
    internal abstract class C {
        public delegate void B(C sender, W e);

        public event B D;
        public long U;
        public long T;
        public V UB;
        public int? VB;
        public string XB;
        protected readonly Uri Url;

        protected C(Uri url) {
            Url = url;
        }

        /// <summary>
        /// Connects, then reads on the calling thread until the connection ends. A failed connect
        /// and a drop are reported through D, not thrown.
        /// </summary>
        public abstract void SB();

        /// <summary>
        /// Opens a socket to the URI's host and port, writes the request and reads until the
        /// server closes the socket.
        /// </summary>
        protected void Open(string request) {
            try {
                using (TcpClient client = new TcpClient(Url.Host, Url.Port)) {
                    NetworkStream stream = client.GetStream();
                    byte[] buffer = Encoding.ASCII.GetBytes(request);
                    stream.Write(buffer, 0, buffer.Length);
                    T += buffer.Length;
                    Report(V.Connected, null, Url.ToString());
                    buffer = new byte[4096];
                    int count;
                    while ((count = stream.Read(buffer, 0, buffer.Length)) > 0) {
                        U += count;
                    }
                }
                Report(V.Failed, null, "Closed by " + Url.Authority);
            } catch (SocketException e) {
                Report(V.Failed, e.ErrorCode, e.Message);
            } catch (IOException e) {
                Report(V.Failed, null, e.Message);
            }
        }

        private void Report(V status, int? code, string message) {
            UB = status;
            VB = code;
            XB = message;
            D(this, new W());
        }
    }

    /// <summary>
    /// A TCP connection to the URI's host and port.
    /// </summary>
    internal class N : C {
        public N(Uri url) : base(url) {
        }

        public override void SB() {
            Open("");
        }
    }

    /// <summary>
    /// An HTTP connection: a GET of the URI's path from its host and port, whose response is read
    /// until the server ends it.
    /// </summary>
    internal class DD : C {
        public DD(Uri url) : base(url) {
        }

        public override void SB() {
            Open("GET " + Url.PathAndQuery + " HTTP/1.0\r\nHost: " + Url.Authority + "\r\n\r\n");
        }
    }

    /// <summary>
    /// The data of C's event D; the sender carries the status.
    /// </summary>
    internal class W : EventArgs {
    }

    internal enum V {
        Disconnected,
        Connected,
        Failed
    }

    internal enum TC {
        None,
        Tcp,
        Http
    }

    /// <summary>
    /// ServerMutex's error: no connection to a server could be set up.
    /// </summary>
    internal class GB : Exception {
        public GB(string id, string server, int? code, V status, string message) : base(message) {
        }
    }
}
