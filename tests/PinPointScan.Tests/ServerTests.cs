/*
 * These tests exercise PPSServer over HTTP on the loopback address. A recording ICallback logs
 * every call in order, so each route can be checked to pass its decoded query values to the
 * matching callback and to answer with that callback's result. Further tests cover a port that is
 * already in use, the native string helpers in Module1, and the user check in CallbackClass. The
 * last test launches the program under mono and reads its callback log from standard output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;

namespace PinPointScan.Tests
{
    public class ServerTests
    {
        /// <summary>
        /// Each callback adds one line to Calls in the order it arrives. AuthResult and Printers
        /// set what Authenticate and EnumPrinters return, and ReceivedFile keeps the path of the
        /// file the server hands over.
        /// </summary>
        private class RecordingCallback : ICallback
        {
            public readonly List<string> Calls = new List<string>();
            public int AuthResult;
            public string Printers = "";
            public string ReceivedFile;

            public void ReceieveFile(string imgFilePath, string wkf, string path, string filename, int result)
            {
                ReceivedFile = imgFilePath;
                Calls.Add($"ReceieveFile {wkf}|{path}|{filename}|{result}");
            }

            public void ShowWindow(string processIds) { Calls.Add("ShowWindow " + processIds); }
            public void SetConflict() { Calls.Add("SetConflict"); }

            public int Authenticate(string uname, string pwd, string domain)
            {
                Calls.Add($"Authenticate {uname}|{pwd}|{domain}");
                return AuthResult;
            }

            public string EnumPrinters()
            {
                Calls.Add("EnumPrinters");
                return Printers;
            }
        }

        /// <summary>
        /// Binding to port 0 lets the operating system choose an unused port. The listener is
        /// stopped straight away so that the server under test can bind that port.
        /// </summary>
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static WebClient Client(int port)
        {
            // With no proxy, requests go straight to the loopback address. UTF-8 decoding keeps
            // non-ASCII answers intact, and relative paths such as "/auth" are resolved against
            // BaseAddress.
            return new WebClient { Proxy = null, Encoding = Encoding.UTF8, BaseAddress = "http://127.0.0.1:" + port };
        }

        /// <summary>
        /// Expects alternating names and values, and escapes only the values. For example,
        /// Query("pwd", "p&amp;w d=1") gives "?pwd=p%26w%20d%3D1", so the ampersand and equals sign
        /// reach the server as data.
        /// </summary>
        private static string Query(params string[] namesAndValues)
        {
            StringBuilder query = new StringBuilder();
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                query.Append(i == 0 ? "?" : "&").Append(namesAndValues[i]).Append('=').Append(Uri.EscapeDataString(namesAndValues[i + 1]));
            }
            return query.ToString();
        }

        [Fact]
        public void EachRouteDeliversItsValuesAndAnswersWithTheCallbacksResult()
        {
            // Non-ASCII characters and reserved characters in the query values check that the
            // server undoes both percent-escaping and UTF-8 encoding.
            RecordingCallback callback = new RecordingCallback { AuthResult = 7, Printers = "Laser\nInkjet" };
            // A zero byte, 255 and a CR LF pair check that the upload is stored byte for byte,
            // without text conversion.
            byte[] scan = { 37, 80, 68, 70, 0, 255, 13, 10 };
            int port = FreePort();
            using (PPSServer server = new PPSServer(callback, port, "/tmp/wkf", "/tmp/certs", "Jürgen"))
            using (WebClient client = Client(port))
            {
                // ServerStart returns 0 when the server starts, while a failed start returns a
                // nonzero value, as the conflict test shows.
                Assert.Equal(0, server.ServerStart());
                // The root path answers with the last argument passed to the constructor.
                Assert.Equal("Jürgen", client.DownloadString("/"));
                Assert.Equal("7", client.DownloadString("/auth" + Query("uname", "Zoë", "pwd", "p&w d=1", "domain", "Büro")));
                Assert.Equal("Laser\nInkjet", client.DownloadString("/printers"));
                client.DownloadString("/show" + Query("pids", "12,34"));
                client.UploadData("/scan" + Query("wkf", "Scans", "path", "日本/2026", "filename", "a b.pdf"), "POST", scan);
            }
            // The calls are checked after disposal has stopped the server. The upload is reported
            // with result 0.
            Assert.Equal(new[]
            {
                "Authenticate Zoë|p&w d=1|Büro",
                "EnumPrinters",
                "ShowWindow 12,34",
                "ReceieveFile Scans|日本/2026|a b.pdf|0",
            }, callback.Calls);
            Assert.Equal(scan, File.ReadAllBytes(callback.ReceivedFile));
        }

        [Fact]
        public void ASecondServerOnATakenPortReportsAConflictUntilTheFirstIsDisposed()
        {
            // The second server finds the port held by the first. Only the second callback
            // receives SetConflict, and the first callback receives nothing.
            RecordingCallback first = new RecordingCallback(), second = new RecordingCallback();
            int port = FreePort();
            using (PPSServer server = new PPSServer(first, port, "", "", "a"))
            using (PPSServer conflicting = new PPSServer(second, port, "", "", "b"))
            {
                Assert.Equal(0, server.ServerStart());
                Assert.NotEqual(0, conflicting.ServerStart());
            }
            Assert.Empty(first.Calls);
            Assert.Equal(new[] { "SetConflict" }, second.Calls);
            // A new start on the same port succeeds, which shows that disposing the servers
            // released it.
            using (PPSServer again = new PPSServer(first, port, "", "", "a"))
            {
                Assert.Equal(0, again.ServerStart());
            }
        }

        [Fact]
        public unsafe void String2CStrAndString2WStrRoundTripANonAsciiString()
        {
            const string text = "Grüße, 日本";
            // Both helpers return native memory, which is freed in the finally block. The C string
            // is decoded as UTF-8 using StringLength as its byte count, and the wide string is
            // read up to its terminating zero character.
            sbyte* cstr = Module1.String2CStr(text);
            char* wstr = Module1.String2WStr(text);
            try
            {
                Assert.Equal(text, new string(cstr, 0, (int)Module1.StringLength(cstr), Encoding.UTF8));
                Assert.Equal(text, new string(wstr));
            }
            finally
            {
                Module1.FreeNative(cstr);
                Module1.FreeNative(wstr);
            }
        }

        [Fact]
        public void CallbackClassAuthenticatesOnlyTheCurrentUser()
        {
            CallbackClass callback = new CallbackClass();
            // The result is 1 only when the user name matches the current account. Appending "x"
            // to the name gives 0, with the same password and domain.
            Assert.Equal(1, callback.Authenticate(Environment.UserName, "pwd", "domain"));
            Assert.Equal(0, callback.Authenticate(Environment.UserName + "x", "pwd", "domain"));
        }

        [Fact]
        public void TheStartCommandServesOn9443UntilEnter()
        {
            // Running the assembly under mono with redirected standard input and output lets the
            // test end the program by writing a line and then read its callback log.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(Module1).Assembly.Location + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8,
            };
            using (Process program = Process.Start(start))
            using (WebClient client = Client(9443))
            {
                try
                {
                    // Waiting for the prompt ensures the server on port 9443 is up before any
                    // request is sent.
                    Assert.Equal("Press Enter to exit", program.StandardOutput.ReadLine());
                    Assert.Equal("John Doe", client.DownloadString("/"));
                    Assert.Equal("0", client.DownloadString("/auth" + Query("uname", "Zoë", "pwd", "pw", "domain", "Büro")));
                    client.DownloadString("/printers");
                    client.DownloadString("/show" + Query("pids", "5"));
                    client.UploadData("/scan" + Query("wkf", "Scans", "path", "日本", "filename", "a.pdf"), "POST", new byte[] { 1 });
                    program.StandardInput.WriteLine();
                    Assert.True(program.WaitForExit(10000));
                }
                finally
                {
                    // Killing the process if it is still running keeps a failed assertion from
                    // leaving it holding port 9443.
                    if (!program.HasExited)
                    {
                        program.Kill();
                    }
                }
                // After the prompt line, the program prints one "Name key=value" line per
                // callback. The upload path varies between runs, so that line is matched by a
                // pattern.
                string[] lines = program.StandardOutput.ReadToEnd().TrimEnd('\n').Split('\n');
                Assert.Equal(4, lines.Length);
                Assert.Equal("Authenticate uname=Zoë pwd=pw domain=Büro", lines[0]);
                Assert.Equal("EnumPrinters", lines[1]);
                Assert.Equal("ShowWindow processIds=5", lines[2]);
                Assert.Matches("^ReceieveFile imgFilePath=.+ wkf=Scans path=日本 filename=a.pdf result=0$", lines[3]);
            }
        }
    }
}
