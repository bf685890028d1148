/*
 * Drives ServerMutex against loopback listeners and watches its counters, status and events from
 * the test thread. Start returns while the connection is still being read, so Until polls a
 * condition and the event list is locked on both sides. The URL's scheme picks the connection
 * type, as ChannelType shows, and an unknown scheme makes the private Connect throw GB.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Xunit;

namespace A.Tests {
    public class ServerMutexTests {
        /// <summary>
        /// Polls every 20 ms for up to 10 seconds, then asserts the condition once more so a
        /// success at the last moment still passes.
        /// </summary>
        private static void Until(Func<bool> condition) {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition() && clock.ElapsedMilliseconds < 10000) {
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        private static void Send(TcpClient client, string text) {
            byte[] data = System.Text.Encoding.ASCII.GetBytes(text);
            client.GetStream().Write(data, 0, data.Length);
        }

        [Fact]
        public void DroppedServerIsReconnectedThenTheNextOneTaken() {
            TcpListener first = Loopback.Listen();
            TcpListener second = Loopback.Listen();
            ServerMutex mutex = new ServerMutex(new[] { "a2e6://127.0.0.1:" + first.Port(), "a2e6://127.0.0.1:" + second.Port() });
            List<V> events = new List<V>();
            mutex.ConnectionChanged += (sender, e) => { lock (events) events.Add(sender.UB); };

            mutex.Start();
            // The first server drops the connection, then the reconnection.
            first.AcceptTcpClient().Close();
            // Accepting a second time proves the dropped server is tried once more before the list
            // moves on.
            first.AcceptTcpClient().Close();
            first.Stop();
            using (TcpClient client = second.AcceptTcpClient()) {
                Send(client, "hello");
                // FirstCounter counts bytes read, so 5 is the length of hello; SecondCounter stays
                // 0 because a TCP connection writes an empty request.
                Until(() => mutex.FirstCounter == 5 && mutex.StatusEquals("Connected"));
                Assert.Equal(TC.Tcp, mutex.ChannelType);
                Assert.Equal(V.Failed, mutex.Status);
                Assert.Equal(0, mutex.SecondCounter);
                second.Stop();
            }
            // The second server's drop, then its refused reconnection, after which no server is left.
            Until(() => { lock (events) return events.FindAll(s => s == V.Failed).Count == 4; });
            // Three connects: the first server, its reconnection, and the second server.
            lock (events) Assert.Equal(3, events.FindAll(s => s == V.Connected).Count);
        }

        [Fact]
        public void HttpServerIsReadThroughDD() {
            TcpListener server = Loopback.Listen();
            // No handler is subscribed: the connection's events must still pass.
            ServerMutex mutex = new ServerMutex("c920://127.0.0.1:" + server.Port() + "/channel");

            mutex.Start();
            using (TcpClient client = server.AcceptTcpClient()) {
                Assert.Equal("GET /channel HTTP/1.0", new StreamReader(client.GetStream()).ReadLine());
                Send(client, "HTTP/1.0 200 OK\r\n\r\nhello");
                // 24 is the bytes read: 15 for the status line, 4 for the two line ends and 5 for
                // hello.
                Until(() => mutex.FirstCounter == 24);
                Assert.Equal(TC.Http, mutex.ChannelType);
                // SecondCounter equals the length of the GET request DD writes.
                Assert.Equal(("GET /channel HTTP/1.0\r\nHost: 127.0.0.1:" + server.Port() + "\r\n\r\n").Length, mutex.SecondCounter);
                server.Stop();
            }
        }

        [Fact]
        public void UnknownSchemeThrowsGB() {
            ServerMutex mutex = new ServerMutex("ftp://127.0.0.1:21");
            MethodInfo connect = typeof(ServerMutex).GetMethod("Connect", BindingFlags.NonPublic | BindingFlags.Instance);

            // Invoke wraps whatever Connect throws, so the GB is its inner exception.
            TargetInvocationException error = Assert.Throws<TargetInvocationException>(() => connect.Invoke(mutex, null));

            Assert.IsType<GB>(error.InnerException);
            Assert.Equal(ZD.B(10548), error.InnerException.Message);
        }
    }
}
