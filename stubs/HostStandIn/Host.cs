/*
 * Runs a loopback TCP server for tests. Start opens a plain listener and, when TlsPort is not
 * negative, a TLS one, making a self-signed certificate with the openssl tool if none was set.
 * Each listener accepts on a background thread and hands every client to a HostSession on its own
 * thread. Sessions add to a shared, locked transcript through Log, and WaitFor blocks on that lock
 * until a matching line appears or the time runs out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Threading;

namespace HostStandIn
{
    /// <summary>
    /// The host: listens on 127.0.0.1 (a port of 0 takes a free one), and on a second port for
    /// TLS when TlsPort is not negative, and serves each connection with a HostSession. Everything
    /// sent and received is written to the transcript.
    /// </summary>
    public class Host : IDisposable
    {
        public int Port;
        public int TlsPort = -1;
        /// <summary>Plain-text mode: no 3270 is negotiated and each line is echoed.</summary>
        public bool Nvt;
        public bool OfferTn3270e = true;
        /// <summary>The folder IND$FILE reads and writes the host's data sets in.</summary>
        public string Folder = Path.Combine(Path.GetTempPath(), "host-stand-in");
        public TextWriter Echo;
        public X509Certificate2 Certificate;
        private readonly List<string> transcript = new List<string>();
        private readonly List<TcpListener> listeners = new List<TcpListener>();
        private readonly List<TcpClient> clients = new List<TcpClient>();
        private int luCount;

        public void Start()
        {
            Directory.CreateDirectory(Folder);
            Port = Listen(Port, false);
            if (TlsPort >= 0)
            {
                if (Certificate == null)
                    Certificate = MakeCertificate();
                TlsPort = Listen(TlsPort, true);
            }
        }

        private int Listen(int port, bool tls)
        {
            // Binds only to the loopback address, unlike a real host, which clients reach over the
            // network.
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            listeners.Add(listener);
            Thread thread = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        lock (clients)
                            clients.Add(client);
                        new Thread(() => new HostSession(this, client, tls).Run()) { IsBackground = true }.Start();
                    }
                }
                catch (Exception)
                {
                    // the listener was stopped
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        /// <summary>A self-signed certificate for localhost, made at start with openssl.</summary>
        public static X509Certificate2 MakeCertificate()
        {
            string folder = Path.Combine(Path.GetTempPath(), "host-stand-in-tls-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                OpenSsl(folder, "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 365 -subj /CN=localhost -addext subjectAltName=DNS:localhost,IP:127.0.0.1");
                OpenSsl(folder, "pkcs12 -export -out cert.pfx -inkey key.pem -in cert.pem -passout pass: -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1");
                return new X509Certificate2(File.ReadAllBytes(Path.Combine(folder, "cert.pfx")), "");
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        private static void OpenSsl(string folder, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo("openssl", arguments);
            start.WorkingDirectory = folder;
            start.UseShellExecute = false;
            start.RedirectStandardError = true;
            using (Process openssl = Process.Start(start))
            {
                string errors = openssl.StandardError.ReadToEnd();
                openssl.WaitForExit();
                if (openssl.ExitCode != 0)
                    throw new IOException("openssl " + arguments + ": " + errors);
            }
        }

        internal string NextLuName()
        {
            return "LU" + Interlocked.Increment(ref luCount).ToString("D4");
        }

        /// <summary>Adds one line to the transcript.</summary>
        public void Log(string line)
        {
            lock (transcript)
            {
                transcript.Add(line);
                Monitor.PulseAll(transcript);
            }
            if (Echo != null)
                lock (Echo)
                    Echo.WriteLine(line);
        }

        /// <summary>The transcript so far.</summary>
        public string[] Transcript
        {
            get { lock (transcript) return transcript.ToArray(); }
        }

        /// <summary>Waits until a transcript line contains text, and returns that line.</summary>
        public string WaitFor(string text, int ms = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            lock (transcript)
            {
                int from = 0;
                while (true)
                {
                    for (; from < transcript.Count; from++)
                        if (transcript[from].Contains(text))
                            return transcript[from];
                    TimeSpan left = end - DateTime.Now;
                    if (left <= TimeSpan.Zero)
                        throw new TimeoutException("the host saw no \"" + text + "\"; it saw:\n" + string.Join("\n", transcript));
                    Monitor.Wait(transcript, left);
                }
            }
        }

        /// <summary>Ends every session, as a host that goes down does.</summary>
        public void Disconnect()
        {
            lock (clients)
            {
                foreach (TcpClient client in clients)
                    client.Close();
                clients.Clear();
            }
        }

        public void Dispose()
        {
            Disconnect();
            foreach (TcpListener listener in listeners)
                listener.Stop();
        }
    }
}
