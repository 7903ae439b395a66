/*
 * Starts the built conversion service as a separate Mono process and talks to it the way a client
 * program would. One test gives it a free TCP port, waits for its first output line, then gets an
 * OfficeConverter from it over tcp remoting and calls it across the process boundary. The other
 * test runs it with arguments that give no usable port and expects a usage message and a nonzero
 * exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Selvorix.Office2Silverlight;
using Xunit;

namespace Selvorix.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// The service as its project builds it, in the same configuration as the tests.
        /// </summary>
        static readonly string service = Path.Combine(TestFiles.Root, "Selvorix.Office2Silverlight.Service", "bin", TestFiles.Output.Parent.Name, TestFiles.Output.Name, "office2silverlight.exe");

        /// <summary>
        /// Redirects both output streams, so the tests can read what the service prints. The caller
        /// owns the process and must end it.
        /// </summary>
        internal static Process Start(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + service + "\" " + arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            return Process.Start(info);
        }

        /// <summary>
        /// A port no one listens on now.
        /// </summary>
        static int FreePort()
        {
            // Port 0 lets the system pick a free port. The listener is stopped at once so the
            // service can bind it, but another program could take the port in between.
            TcpListener listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void Service_ServesTheConverterToAnotherProcess()
        {
            int port = FreePort();
            Process process = Start("/r:" + port);
            try
            {
                // Reading the first line also waits until the service is up, because it names
                // OfficeConverter before any client connects.
                Assert.Contains("OfficeConverter", process.StandardOutput.ReadLine());
                // Returns a proxy, and each call on it runs in the service process.
                OfficeConverter converter = (OfficeConverter)Activator.GetObject(typeof(OfficeConverter), "tcp://127.0.0.1:" + port + "/OfficeConverter");
                Assert.Equal(typeof(OfficeConverter).Assembly.GetName().Version.ToString(), converter.GetVersion());
                // An invalid key is reported through ErrorReturned, not through an exception
                // crossing the process boundary.
                converter.SetLicenseKey("KEY");
                Assert.True(converter.ErrorReturned);
            }
            finally
            {
                // The service keeps serving until it is killed, so the finally block ends it even
                // when an assertion fails.
                process.Kill();
            }
        }

        [Fact]
        public void Service_WithoutAPort_PrintsUsageAndFails()
        {
            // No arguments, an empty port and an unknown switch must all fail the same way.
            foreach (string arguments in new[] { "", "/r:", "/x:6777" })
            {
                Process process = Start(arguments);
                // Reading the error output to its end also waits for the process to close its
                // output streams.
                Assert.Contains("/r:PORT", process.StandardError.ReadToEnd());
                process.WaitForExit();
                Assert.NotEqual(0, process.ExitCode);
            }
        }
    }
}
