/*
 * Sends YC requests, through KD and directly, to loopback listeners, and checks the request each
 * listener read or the BB error YC throws. Each AnswerOne serves one connection, so it is started
 * before the call that connects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace A.Tests {
    public class WebTests {
        [Fact]
        public void ReporterPostsTheErrorToTheReportUrl() {
            TcpListener listener = Loopback.Listen();
            var request = Loopback.AnswerOne(listener);

            // The request the listener read is the only check here, since this overload of KD.I
            // catches every failure.
            KD.I(20, "prod1", "http://127.0.0.1:" + listener.Port() + "/report", "detail", "details");

            Assert.StartsWith(ZD.B(10868) + " /report" + ZD.B(10832), request.Within());
            listener.Stop();
        }

        [Fact]
        public void LogUploadSendsTheLogAsAFormBodyAndLogsIt() {
            // The log goes to a fresh temp file so the line count below sees only this test's
            // lines.
            ZC.Log = new F(Path.GetTempFileName());
            ZC.Log.C("first line");
            TcpListener listener = Loopback.Listen();
            var request = Loopback.AnswerOne(listener);

            KD.I("http://127.0.0.1:" + listener.Port() + "/upload", true);

            Assert.Equal(ZD.B(11094) + " /upload HTTP/1.1\n" + ZD.B(10838) + ZD.B(10835) + ZD.B(10838), request.Within());
            // Two lines: the one written above and one the upload itself adds.
            Assert.Equal(2, File.ReadAllLines(ZC.Log.FileName).Length);
            listener.Stop();
        }

        [Fact]
        public void OneClientSendsTheSameFieldsAgain() {
            ZC.Log = new F(Path.GetTempFileName());
            YC client = new YC();
            TcpListener listener = Loopback.Listen();
            // Reusing one YC for two requests shows that a second call with the same field key
            // still goes out.
            foreach (string value in new[] { "one", "two" }) {
                var request = Loopback.AnswerOne(listener);

                client.doHTTPRequest("http://127.0.0.1:" + listener.Port() + "/upload", new Dictionary<string, string> { { "log", value } });

                Assert.StartsWith(ZD.B(11094) + " /upload", request.Within());
            }
            listener.Stop();
        }

        [Fact]
        public void RefusedPostIsRetriedThenThrowsBB() {
            TcpListener closed = Loopback.Listen();
            int port = closed.Port();
            // The port of a stopped listener refuses connections, so every try fails.
            closed.Stop();

            Stopwatch clock = Stopwatch.StartNew();

            BB error = Assert.Throws<BB>(() => new YC().doHTTPPost("http://127.0.0.1:" + port + "/report"));

            // ConnectFailed is 17, counting on from InvalidUrl at 14.
            Assert.Equal((int)AB.ConnectFailed, error.J);
            Assert.Contains(string.Format(ZD.B(10875), (int)WebExceptionStatus.ConnectFailure), error.I());
            // Three retries, each after a wait of a second.
            Assert.True(clock.ElapsedMilliseconds >= 3000, clock.ElapsedMilliseconds + " ms");
        }

        [Fact]
        public void MalformedUrlThrowsBBWithItsOwnCode() {
            BB error = Assert.Throws<BB>(() => new YC().doHTTPPost("not a url"));

            // A URL that cannot be parsed gets its own code, InvalidUrl, which is 14.
            Assert.Equal((int)AB.InvalidUrl, error.J);
        }

        [Fact]
        public void RepeatedFieldIsRefused() {
            YC client = new YC();
            client.addHTTPHeader("key", "one");

            // A second value under the same header key throws instead of replacing the first.
            Assert.Throws<ArgumentException>(() => client.addHTTPHeader("key", "two"));
        }
    }
}
