/*
 * Starts the log server process and checks that it prints what two successive clients log, that
 * clients still work with no log server started, and that HTTPUtilities.GetPage reads a whole
 * response from a small local TCP server sending it in two pieces. The tests share the "server"
 * collection and reach the server through ServerFixture.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SybeLix.Client;
using SybeLix.Metadata;
using SybeLix.Net;
using Xunit;

namespace SYMENIA.Tests
{
    [Collection("server")]
    public class LogServerTests
    {
        private readonly ServerFixture m_Server;

        public LogServerTests(ServerFixture server)
        {
            m_Server = server;
        }

        private void ListProjects()
        {
            Client c = m_Server.Connect();
            ProjectMetadata[] projects = null;
            Assert.True(c.GetProjects(ref projects), c.ServerError);
            c.Disconnect();
        }

        [Fact]
        public void ShowsWhatAClientLogs()
        {
            // The server's standard output arrives line by line on a background thread, so lines
            // is locked on every append and every read.
            Process log = ServerFixture.Mono(AppDomain.CurrentDomain.BaseDirectory, "SYMENIA_LogServer.exe", "");
            log.StartInfo.RedirectStandardOutput = true;
            var lines = new StringBuilder();
            log.OutputDataReceived += (o, e) => { lock (lines) lines.AppendLine(e.Data); };
            log.Start();
            log.BeginOutputReadLine();
            try
            {
                // Waits at most 100 × 50 ms = 5 s for the server to report it is listening; if it
                // never does, the test goes on and the asserts below fail.
                for (int i = 0; i < 100 && !lines.ToString().Contains("listening"); i++)
                    Thread.Sleep(50);

                ListProjects();
                // a second client is heard after the first has gone
                ListProjects();
                // Each ListProjects call should log one GetProjects line, so this waits up to 5 s
                // for both to appear.
                for (int i = 0; i < 100 && Count(lines, "[SYMENIA Client] GetProjects") < 2; i++)
                    Thread.Sleep(50);
                string shown = lines.ToString();
                // Exactly 2, so a line logged twice would fail the test as well.
                Assert.Equal(2, Count(lines, "[SYMENIA Client] GetProjects"));
                Assert.Contains("[SYMENIA Client] Login", shown);
                Assert.Contains("[Network] SEND: PROJECTS", shown);
            }
            finally
            {
                // The server does not end by itself; it is killed in finally even when an assert
                // fails, and WaitForExit keeps the process from outliving the test.
                log.Kill();
                log.WaitForExit();
            }
        }

        /// <summary>
        /// The text is copied under the lock so the reader thread cannot append mid-scan; each
        /// search restarts one character past the last match, so overlapping matches are counted
        /// too.
        /// </summary>
        private static int Count(StringBuilder lines, string text)
        {
            string s;
            lock (lines)
                s = lines.ToString();
            int n = 0;
            for (int i = s.IndexOf(text); i != -1; i = s.IndexOf(text, i + 1))
                n++;
            return n;
        }

        [Fact]
        public void ClientsWorkWithNoLogServer()
        {
            // This test starts no log server process; the client's calls must still succeed.
            ListProjects();
        }

        [Fact]
        public void GetPageReadsAWholePage()
        {
            // Port 0 lets the system choose a free port, read back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // 20000 ASCII bytes followed by multi-byte UTF-8 characters, so a reader that stops at
            // a buffer size or decodes each received chunk on its own would return a different
            // string.
            string body = new string('x', 20000) + "price 5\u20ac, caf\u00e9 \u00fcber na\u00efve end";
            var served = new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    // Request headers are read up to the blank line that ends them before the
                    // answer is sent.
                    while (reader.ReadLine() != "") { }
                    byte[] answer = Encoding.UTF8.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + Encoding.UTF8.GetByteCount(body) + "\r\nConnection: close\r\n\r\n" + body);
                    // sent in two parts, split inside the three bytes of the euro sign, so that two reads share it
                    int split = answer.Length - Encoding.UTF8.GetByteCount("\u20ac, caf\u00e9 \u00fcber na\u00efve end") + 1;
                    stream.Write(answer, 0, split);
                    // The pause makes the two parts arrive as separate reads.
                    Thread.Sleep(300);
                    stream.Write(answer, split, answer.Length - split);
                }
            });
            served.Start();
            Assert.Equal(body, HTTPUtilities.GetPage("http://localhost:" + port + "/page"));
            served.Join();
            listener.Stop();

            // With the listener stopped nothing answers on the port, so a second request must end
            // in a WebException.
            Assert.ThrowsAny<WebException>(() => HTTPUtilities.GetPage("http://localhost:" + port + "/page"));
        }
    }
}
