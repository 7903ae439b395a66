using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;

namespace Selvorix.Office2Silverlight.Service
{
    /// <summary>
    /// office2silverlight.exe /r:PORT serves one OfficeConverter at
    /// tcp://HOST:PORT/OfficeConverter until the process is stopped.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length != 1 || !args[0].StartsWith("/r:", StringComparison.OrdinalIgnoreCase)
                || !int.TryParse(args[0].Substring(3), out port) || port < 1 || port > 65535)
            {
                Console.Error.WriteLine("Usage: office2silverlight.exe /r:PORT");
                Console.Error.WriteLine("  Serves the converter over .NET Remoting at tcp://HOST:PORT/OfficeConverter.");
                return 1;
            }

            ChannelServices.RegisterChannel(new TcpChannel(port), false);
            // One converter for all clients: a client's calls build on each other (open, then
            // convert, then read the error), which a new object per call would lose.
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(OfficeConverter), "OfficeConverter", WellKnownObjectMode.Singleton);
            Console.WriteLine("Serving tcp://127.0.0.1:{0}/OfficeConverter. Stop with Ctrl+C.", port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
