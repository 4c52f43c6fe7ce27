// Stand-in for a TN3270 host (an IBM mainframe), which cannot be had here. It serves the
// emulator's connect, screen, keyboard, TLS, TN3270E, plain-text and IND$FILE jobs on 127.0.0.1.
using System;
using System.Threading;

namespace HostStandIn
{
    static class Program
    {
        const string Usage = "HostStandIn [--port N] [--tls-port N] [--nvt] [--no-tn3270e] [--folder DIR] [--cert FILE.pfx] [--verbose]";

        static int Main(string[] args)
        {
            Host host = new Host();
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": host.Port = int.Parse(args[++i]); break;
                    case "--tls-port": host.TlsPort = int.Parse(args[++i]); break;
                    case "--nvt": host.Nvt = true; break;
                    case "--no-tn3270e": host.OfferTn3270e = false; break;
                    case "--folder": host.Folder = args[++i]; break;
                    case "--cert": host.Certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(args[++i], ""); break;
                    case "--verbose": host.Echo = Console.Out; break;
                    default: Console.Error.WriteLine(Usage); return 2;
                }
            }
            host.Start();
            Console.WriteLine("listening on 127.0.0.1 port " + host.Port + (host.TlsPort >= 0 ? ", TLS port " + host.TlsPort : "") + ", folder " + host.Folder);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
