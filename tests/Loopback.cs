using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace A.Tests {
    /// <summary>
    /// Listeners on 127.0.0.1 for the tests of YC, KD and ServerMutex.
    /// </summary>
    internal static class Loopback {
        public static TcpListener Listen() {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            return listener;
        }

        public static int Port(this TcpListener listener) {
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        /// <summary>
        /// Reads one HTTP request from the next connection, answers 200 with "OK", and returns the
        /// request line and the body.
        /// </summary>
        public static Task<string> AnswerOne(TcpListener listener) {
            return Task.Run(() => {
                using (TcpClient client = listener.AcceptTcpClient()) {
                    NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string requestLine = reader.ReadLine();
                    int length = 0;
                    for (string line = reader.ReadLine(); line != ""; line = reader.ReadLine()) {
                        if (line.StartsWith("Content-Length:")) {
                            length = int.Parse(line.Substring(15));
                        }
                    }
                    char[] body = new char[length];
                    for (int read = 0; read < length; ) {
                        read += reader.Read(body, read, length - read);
                    }
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: 2\r\n\r\nOK");
                    stream.Write(answer, 0, answer.Length);
                    return requestLine + "\n" + new string(body);
                }
            });
        }
    
        /// <summary>
        /// What the listener read, once it has answered; a request that never came fails the test.
        /// </summary>
        public static string Within(this Task<string> request) {
            if (!request.Wait(20000)) {
                throw new TimeoutException("no request came");
            }
            return request.Result;
        }
    }
}
