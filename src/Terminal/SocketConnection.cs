using System;
using System.Linq;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Authentication;
using System.Net;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace Terminal
{
    /// <summary>
    /// Owns the TCP client and, for sessions using SSL, the SslStream over it. It runs one
    /// asynchronous read loop and feeds each received byte to the TelnetProtocol. The stream to use
    /// is chosen each time from the current session's UseSsl flag.
    /// </summary>
    public class SocketConnection
    {
        const int MYBUF = 65535;
        private const int MAX_SSH_LENGTH = 65535;
        public TcpClient TcpSocket;
        public SslStream SecureStream;
        private byte[] data_ing_raw = new byte[MYBUF];
        private byte[] data_ing = new byte[MYBUF];

        private bool m_sock_aborted;
        TerminalForm m_form;
        public TelnetProtocol Protocol;
        private int vtsize;

        public SocketConnection(TerminalForm u)
        {
            m_form = u;
        }

        public void Disconnect()
        {
            // Closes only the object for the current mode. It also sets m_sock_aborted, which
            // CloseConnection does not.
            if (m_form.Sessions[m_form.CurrentSessionIndex].UseSsl)
            {
                if (SecureStream != null)
                {
                    SecureStream.Close();
                }
                m_sock_aborted = true;
                SecureStream = null;
            }
            else
            {
                if (TcpSocket != null)
                {
                    TcpSocket.Close();
                }

                m_sock_aborted = true;
                TcpSocket = null;
            }
            m_form.UpdateMenuState();
            m_form.Text = AppStrings.Messages.tV();
        }
        /** \brief
         * Test if TCP socket connection is still open.
         *
         * Return a boolean that indicates if the TCP socket connection is still open.
         *
         * \param [in] none * \return Yes if the TCP socket connection is still open.
         */
        public bool IsConnected()
        {
            bool connected = false; // return value */

            // In SSL mode the SslStream must also exist. In plain mode the second null test always
            // passes, because TcpSocket was checked here.
            if (TcpSocket == null || TcpSocket.Connected == false)
            {
                return false;
            }

            if (m_form.Sessions[m_form.CurrentSessionIndex].UseSsl)
            {
                if (SecureStream != null)
                {
                    connected = true;
                }
            }
            else
            {
                if (TcpSocket != null)
                {
                    connected = true;
                }
            }

            return connected;
        }
        /** \brief
         * Close SSL and/or TCP socket connection.
         *
         * Either closes the SSL socket connection.
         * If the tn3270h session is not secure, close the TCP socket connection.
         *
         * \param [in] none * \return none.
         */
        public void CloseConnection()
        {
            if (m_form.Sessions[m_form.CurrentSessionIndex].UseSsl)
            {
                if (SecureStream != null)
                {
                    SecureStream.Close();
                }
                SecureStream = null;
            }
            else
            {
                if (TcpSocket != null)
                {
                    TcpSocket.Close();
                }
                TcpSocket = null;
            }
            m_form.UpdateMenuState();
            m_form.Text = AppStrings.Messages.tV();
        }

        public static bool CertificateCheckEnabled;
        /** \brief
         * Certificate Validation Callback.
         *
         * This is a callback run for certification validation checking (if so enabled).
         * It indicates whether a TLS connection should be accepted on the basis of its
         * certificate validation status.
         *
         * \param [in] Standard C# callback parameters.
         * \return A boolean indicating whether to accept (true) or reject (false) this connection.
         */
        public static bool ValidateServerCertificate(object u, X509Certificate v, X509Chain w, SslPolicyErrors x)
        {
            // With checking off, every certificate is accepted. With it on, only a certificate
            // with no policy errors is accepted, and the errors are written to the console.
            Console.WriteLine(AppStrings.Messages.tv());

            if (!CertificateCheckEnabled)
            {
                return true;
            }

            if (x == SslPolicyErrors.None)
            {
                return true;
            }

            Console.WriteLine(AppStrings.Messages.tW(), x);

            return false;
        }

        /** \brief
         * Start the connection.
         *
         * Called from TN3270h startup. This connects to the host and begins doing IAC negotiation.
         *
         * \param [in] u - the host IP address
         * \param [in] v - the port to connect to
         * \return true if sucessfully started the connection.
         */
        public bool Connect(string u, int v)
        {
                string hostname = AppStrings.Messages.W();

                // Static, so it is shared by every connection. It is set from the current session
                // at each Connect and read by the static validation callback.
                CertificateCheckEnabled = m_form.Sessions[m_form.CurrentSessionIndex].Certificate;

                m_form.LastHostInput = AppStrings.Messages.W();

                m_form.AutoRefresh = false;

                vtsize = 0;

                /* get rid of stupid garbage characters in hostname/ip address */
                for (int i = 0; i < u.Length; i++)
                {
                    if (u[i] > ' ')
                    {
                        hostname += u[i].ToString();
                    }
                }

                // A new parser is made for each connection, so option state does not carry over
                // from an earlier one.
                Protocol = new TelnetProtocol(m_form);

                /* Build a new TCP socket... */
                if (TcpSocket != null)
                {
                    TcpSocket.Close();
                }

                try
                {
                    System.Net.IPAddress ipv4 = null;
                    System.Net.IPAddress ipv6 = null;
                    // The lookup blocks. The last IPv4 address returned is used, else the last
                    // IPv6 one, and other families are ignored. With neither, Connect returns
                    // false and TcpSocket is null.
                    System.Net.IPAddress[] ipaddr = System.Net.Dns.GetHostAddresses(hostname);
                    foreach (System.Net.IPAddress ip in ipaddr)
                    {
                        string s1 = ip.ToString();
                        string s2 = AppStrings.Messages.Bn();
                        bool b = ip.AddressFamily == AddressFamily.InterNetwork;
                        Console.WriteLine(s1 + s2 + b.ToString());
                        if (ip.AddressFamily == AddressFamily.InterNetwork)
                        {
                            ipv4 = ip;
                            continue;
                        }

                        if (ip.AddressFamily == AddressFamily.InterNetworkV6)
                            ipv6 = ip;
                    }
                    if (ipv4 == null && ipv6 == null)
                    {
                        TcpSocket = null;
                        return false;
                    }
                    if (ipv4 != null)
                    {
                        TcpSocket = new TcpClient(AddressFamily.InterNetwork);
                        // BeginConnect returns at once, so true from Connect only means the
                        // attempt was started. The outcome arrives in ConnectCallback.
                        TcpSocket.BeginConnect(ipv4, v, new AsyncCallback(ConnectCallback), TcpSocket);
                    }
                    else
                    {
                        TcpSocket = new TcpClient(AddressFamily.InterNetworkV6);
                        TcpSocket.BeginConnect(ipv6, v, new AsyncCallback(ConnectCallback), TcpSocket);
                    }
                }
                catch (Exception eef)
                {
                    // A failure in lookup or start, such as an unknown host, returns false without
                    // updating the menu state.
                    TcpSocket = null;
                    return false;
                }
            m_form.UpdateMenuState();
            return true;
        }

        /** \brief
         * Connect callback
         *
         * Just after the connection to the host has occurred, this callback will create the
         * SSL stream layer if appropriate, and start to wait for data from the host.
         *
         * \param [in] ar - the asynchronous result data.
         * \return none
         */
        void ConnectCallback(IAsyncResult ar)
        {
            TcpClient p = (TcpClient)ar.AsyncState;
            /* if we have a pending, or are already connected....
            */
            try
            {
                // This tests the field, not the client p that started the attempt. After
                // Disconnect the field is null, and a failed attempt leaves Connected false, so
                // EndConnect is reached only on a connected socket.
                if (TcpSocket != null && TcpSocket.Connected == true)
                {
                    p.EndConnect(ar);
                    if (m_form.Sessions[m_form.CurrentSessionIndex].UseSsl)
                    {
                        // With leaveInnerStreamOpen false, closing SecureStream also closes the
                        // network stream under it.
                        SecureStream = new SslStream(TcpSocket.GetStream(), false, new RemoteCertificateValidationCallback(ValidateServerCertificate), null);

                        // SslProtocols.None leaves the choice of protocol version to the operating
                        // system.
                        SslProtocols security = SslProtocols.None;

                        try
                        {
                            // The handshake blocks the callback's thread. It names the session's
                            // Address, not the cleaned host name given to Connect. On failure the
                            // client is closed and the read loop never starts.
                            SecureStream.AuthenticateAsClient(m_form.Sessions[m_form.CurrentSessionIndex].Address, null, security, false);
                        }
                        catch (Exception tue)
                        {
                            TcpSocket.Close();
                            TcpSocket = null;
                            m_form.Invoke(m_form.RefreshCheck, AppStrings.Messages.tw());
                            m_form.AutoRefresh = true;
                            m_form.Invoke(m_form.PaintCallback);
                            return;
                        }

                        // Protocol versions not listed fall to the default text.
                        switch (SecureStream.SslProtocol)
                        {
                            case SslProtocols.Ssl3:
                                m_form.LastHostInput = AppStrings.Messages.Ob();
                                break;
                            case SslProtocols.Tls:
                                m_form.LastHostInput = AppStrings.Messages.ty();
                                break;
                            case SslProtocols.Tls11:
                                m_form.LastHostInput = AppStrings.Messages.tY();
                                break;
                            case SslProtocols.Tls12:
                                m_form.LastHostInput = AppStrings.Messages.tx();
                                break;
                            default:
                                m_form.LastHostInput = AppStrings.Messages.tX();
                                break;
                        }
                        BeginReceive(SecureStream);
                    }
                    else
                    {
                        BeginReceive(TcpSocket.GetStream());
                    }
                }
                else
                {
                    // m_sock_aborted is set by Disconnect and keeps this failure message from
                    // showing after a Disconnect.
                    if (!m_sock_aborted)
                    {
                        m_form.Invoke(m_form.RefreshCheck, AppStrings.Messages.tZ());
                    }
                    m_form.AutoRefresh = true;
                    m_form.Invoke(m_form.PaintCallback);
                    TcpSocket = null;
                }
            }
            catch (Exception xe)
            {
                m_form.Invoke(m_form.PaintCallback);
                m_form.Invoke(m_form.RefreshCheck, AppStrings.Messages.tZ());
                TcpSocket = null;
            }
        }

        /** \brief
         * Begin a Read from the communications channel.
         *
         * This is called from the connection callback, and after each completed
         * receive to wait for more data from the host.
         *
         * \param [in] u - the communications channel to read from.
         * \return none.
         */
        public void BeginReceive(Stream u)
        {
            try
            {
                // The whole of data_ing_raw is the read buffer. It can be shared because the next
                // read starts only after the callback has used the bytes. An exception here is
                // swallowed and no read is scheduled, so incoming data stops being processed.
                u.BeginRead(data_ing_raw, 0, data_ing_raw.Length, new AsyncCallback(ReadCallback), u);
            }
            catch (Exception mewe)
            {
            }
        }


        private void more_data_from_net()
        {
            if (m_form.Sessions[m_form.CurrentSessionIndex].UseSsl)
            {
                BeginReceive(SecureStream);
                return;
            }
            BeginReceive(TcpSocket.GetStream());
        }

        /** \brief
         * Receive callback
         *
         * This is the callback when a read has completed. There may be data, or a disconnect
         * had occurred. Process the received data here.
         *
         * \param [in] ar - the asynchronous result data.
         * \return none
         */
        private void ReadCallback(IAsyncResult ar)
        {
            try
            {
                int mydata = 0;
                if (m_form.Sessions[m_form.CurrentSessionIndex].UseSsl)
                {
                    if (SecureStream != null)
                    {
                        mydata = SecureStream.EndRead(ar);
                    }
                }
                else
                {
                    if (TcpSocket != null)
                    {
                        Stream u = TcpSocket.GetStream();
                        if (u != null)
                        {
                            mydata = u.EndRead(ar);
                        }
                    }
                }

                if (m_form.LogEnabled == true)
                {
                    // The log gets the raw bytes, telnet commands included, before any filtering.
                    m_form.Invoke(m_form.InverseCallback, AppStrings.Messages.tz(), data_ing_raw, 0, mydata);
                }

                // A read of exactly the single byte 255 while an attention is pending is dropped
                // and a new read is started. The byte never reaches the telnet parser, so its IAC
                // state is unchanged, and AttnPending stays set.
                if (mydata == 1 && data_ing_raw[0] == 255 && m_form.AttnPending == true)
                {
                    more_data_from_net();
                    return;
                }

                // A count of zero is taken as the host closing, and so is a null stream for the
                // current mode. DataCallback runs and no further read is started, which ends the
                // read loop.
                if (mydata > 0)
                {
                    m_form.AttnPending = false;

                    {
                        bool s;
                        // Bytes the parser reports as data collect in data_ing. data_ing keeps its
                        // contents across reads, so one record may span several reads.
                        for (int i = 0; i < mydata; i++)
                        {
                            byte b = data_ing_raw[i];
                            if (Protocol.ProcessInputByte(b, out s) == false)
                            {
                                // On end of record the collected bytes go to ResizeCallback, and
                                // collection restarts at zero.
                                if (s == true)
                                {
                                    m_form.Invoke(m_form.ResizeCallback, data_ing, 0, vtsize);
                                    vtsize = 0;
                                }
                                else
                                if (vtsize < MYBUF)
                                {
                                    // At most MYBUF (65535) bytes are held. Each further data byte
                                    // before an end of record is dropped, and RefreshCheck is
                                    // raised once for every dropped byte.
                                    data_ing[vtsize++] = b;
                                }
                                else
                                {
                                    m_form.Invoke(m_form.RefreshCheck, AppStrings.Messages.UA());
                                }
                            }
                        }
                    }
                    // Bytes left without an end of record are passed on only when
                    // ApplicationKeypadMode is false, as a copy because data_ing is refilled.
                    // Otherwise they wait in data_ing for the end of record in a later read.
                    if (vtsize > 0 && m_form.ApplicationKeypadMode == false)
                    {
                        byte[] myd = new byte[vtsize];
                        for (int c = 0; c < vtsize; c++)
                        {
                            myd[c] = data_ing[c];
                        }
                        m_form.Invoke(m_form.FlagCallback, myd);
                        vtsize = 0;
                    }
                    more_data_from_net();
                }
                else
                {
                    m_form.Invoke(m_form.DataCallback);
                }
            }
            catch (Exception bgv)
            {
                // A read that fails on a stream not closed here, as when the host resets the
                // connection, ends the session as a closed one does.
                if (((Stream)ar.AsyncState).CanRead)
                {
                    m_form.Invoke(m_form.DataCallback);
                }
            }
        }

        /** \brief
         * Write to socket
         *
         * Transmits the specified data to the host.
         *
         * \param [in] u - data to send
         * \param [in] v - length of data to send
         * \return true if the data was written.
         */
        public bool SendData(byte[] u, int v)
        {
            try
            {
                // The data is logged before the write, so a send that then fails is still in the
                // log.
                if (m_form.LogEnabled == true)
                {
                    m_form.Invoke(m_form.InverseCallback, AppStrings.Messages.Ua(), u, 0, v);
                }

                // The write blocks. Any exception, including a missing stream, gives false.
                if (m_form.Sessions[m_form.CurrentSessionIndex].UseSsl)
                {
                    SecureStream.Write(u, 0, v);
                }
                else
                {
                    TcpSocket.GetStream().Write(u, 0, v);
                }
                return true;
            }
            catch (Exception boom)
            {
                return false;
            }
        }
    }
}
