using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Agilent.Vee.ErrorManagement;
using Xunit;

namespace Agilent.Vee.Tests
{
    /// <summary>
    /// Sending an error report, and a .NET exception turned into the engine's error text.
    /// </summary>
    public class ErrorManagementTests
    {
        /// <summary>
        /// This is appended only for argument and missing-member exceptions.
        /// </summary>
        private const string c_checkSignature = "\n\nPlease check that the member exists and the signature matches";

        [Fact]
        public void InvokedMembersExceptionIsReportedWithItsInnerException()
        {
            var thrown = new InvalidOperationException("bad state", new FormatException("bad digits"));
            // The TargetInvocationException is unwrapped. The text names the exception it carries,
            // then that exception's inner one.
            string text = ErrorUtils.GetVeeErrorInfoFromDotNetException(new TargetInvocationException(thrown));
            Assert.Equal("Exception type: System.InvalidOperationException\nbad state"
                + "\n\nInner Exception Type: System.FormatException\nbad digits", text);
        }

        [Fact]
        public void ArgumentAndMissingMemberAdviseTheSignatureAndComErrorsGiveTheirCode()
        {
            // An ArgumentNullException with no parameter name shows "<unspecified>".
            Assert.Equal("Exception type: System.ArgumentNullException\nArgument name: <unspecified>\n"
                + new ArgumentNullException().Message + c_checkSignature,
                ErrorUtils.GetVeeErrorInfoFromDotNetException(new ArgumentNullException()));
            Assert.Equal("Exception type: System.ArgumentException\nArgument name: count\n"
                + new ArgumentException("too big", "count").Message + c_checkSignature,
                ErrorUtils.GetVeeErrorInfoFromDotNetException(new ArgumentException("too big", "count")));
            Assert.Equal("Exception type: System.MissingMethodException\nno Foo" + c_checkSignature,
                ErrorUtils.GetVeeErrorInfoFromDotNetException(new MissingMethodException("no Foo")));
            // The HRESULT is printed in hex straight after the message, with no separator, as in
            // "failedreturned".
            var com = new COMException("failed", unchecked((int)0x80004005));
            Assert.Equal("Exception type: System.Runtime.InteropServices.COMException\nfailedreturned error code: 0x80004005",
                ErrorUtils.GetVeeErrorInfoFromDotNetException(new TargetInvocationException(com)));
        }

        /// <summary>
        /// Plays the web: a proxy on the loopback that answers every request and keeps the
        /// request lines and bodies. The report's own host names never leave the machine.
        /// </summary>
        private sealed class RecordingProxy : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system choose a free port, which Port reads back once the listener
            /// has started.
            /// </summary>
            private readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
            public readonly List<string> Requests = new List<string>();

            public RecordingProxy()
            {
                m_listener.Start();
                // A background thread, so that a thread blocked in AcceptTcpClient does not keep
                // the test process alive.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public int Port { get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; } }

            private void Serve()
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = m_listener.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            var head = new StringBuilder();
                            // The head is read one byte at a time up to the blank line, so no body
                            // byte is consumed before Content-Length is known. Each byte is taken
                            // as one ASCII char.
                            while (!head.ToString().EndsWith("\r\n\r\n"))
                                head.Append((char)stream.ReadByte());
                            int length = 0;
                            foreach (string line in head.ToString().Split('\n'))
                                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                                    length = int.Parse(line.Substring(15).Trim());
                            var body = new byte[length];
                            // Read may return fewer bytes than asked for, so this loops until the
                            // whole body is in.
                            for (int read = 0; read < length; )
                                read += stream.Read(body, read, length - read);
                            // Requests is filled on the serving thread while the test thread reads
                            // it.
                            lock (Requests)
                                Requests.Add(head.ToString().Split('\r')[0] + "\n" + Encoding.ASCII.GetString(body));
                            // Content-Length and Connection: close let the client see that the
                            // answer is complete.
                            byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
                            stream.Write(answer, 0, answer.Length);
                        }
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }

            public void Dispose() { m_listener.Stop(); }
        }

        /// <summary>
        /// Runs action and closes the message boxes it shows (two at the most), keeping their captions.
        /// </summary>
        private static List<string> CloseMessageBoxes(Action action)
        {
            var shown = new List<string>();
            Action<Form> close = box => { shown.Add(box.Text); box.Close(); };
            // One close action for each box that may appear.
            DialogsTests.Answer(() => { action(); return 0; }, close, close);
            return shown;
        }

        [Fact]
        public void ReportIsPostedWithWrappedTextAndTheDumpInBase64()
        {
            string dump = Path.Combine(Path.GetTempPath(), "vee-report-" + Guid.NewGuid().ToString("N") + ".dmp");
            // These bytes encode to "AQID+g==": 01 02 03 give AQID, and 250 gives +g==.
            File.WriteAllBytes(dump, new byte[] { 1, 2, 3, 250 });
            IWebProxy saved = WebRequest.DefaultWebProxy;
            try
            {
                using (var proxy = new RecordingProxy())
                {
                    // DefaultWebProxy is process-wide, so every request goes to the recording
                    // proxy and the saved proxy is restored in finally.
                    WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", proxy.Port);
                    // 150 letters are wrapped at 100: 100 letters, CRLF, then 50, as the Problem
                    // field below shows.
                    List<string> boxes = CloseMessageBoxes(() => ErrorReporter.SendReport(dump, new string('a', 150), "8.5"));

                    // A GET of the form page comes first, then the POST to the same address.
                    Assert.Equal(2, proxy.Requests.Count);
                    Assert.StartsWith("GET http://defects.example/find/adndefsub ", proxy.Requests[0]);
                    Assert.StartsWith("POST http://defects.example/find/adndefsub ", proxy.Requests[1]);
                    var form = HttpUtility.ParseQueryString(proxy.Requests[1].Substring(proxy.Requests[1].IndexOf('\n') + 1));
                    Assert.Equal("VEE Error Report - 8.5", form["subject"]);
                    Assert.Equal(new string('a', 100) + "\r\n" + new string('a', 50) + "\r\n\r\n\n\nMinidump file "
                        + Path.GetFileName(dump) + " encoded in Base64:\nAQID+g==\r\n\r\n", form["Problem"]);
                    Assert.Equal(new[] { "VEE Send Error Report Succeeded" }, boxes);
                }
            }
            finally
            {
                WebRequest.DefaultWebProxy = saved;
                File.Delete(dump);
            }
        }

        [Fact]
        public void AFailedSendEndsInTheFailureMessageAndOnlyAMissingVersionThrows()
        {
            IWebProxy saved = WebRequest.DefaultWebProxy;
            try
            {
                // Starting and then stopping a listener yields a loopback port with nothing
                // listening, so the send fails to connect.
                var closed = new TcpListener(IPAddress.Loopback, 0);
                closed.Start();
                int port = ((IPEndPoint)closed.LocalEndpoint).Port;
                closed.Stop();
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
                // A missing dump file and null text still end in the failure box, not in an
                // exception.
                List<string> boxes = CloseMessageBoxes(() => ErrorReporter.SendReport("/no/such/report.dmp", null, "8.5"));
                Assert.Equal(new[] { "VEE Send Error Report Failed" }, boxes);
            }
            finally
            {
                WebRequest.DefaultWebProxy = saved;
            }
            // With a null version, SendReport throws instead of showing a box.
            Assert.Throws<ArgumentNullException>(() => ErrorReporter.SendReport(null, "x", null));
        }
    }
}
