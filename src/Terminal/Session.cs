namespace Terminal
{
    /// <summary>
    /// One connection profile. A value type: TerminalForm.Sessions holds the 20 profiles and every
    /// caller changes them in place; strings stay null until load_configuration fills them.
    /// </summary>
    public struct Session
    {
        public bool InUse;
        public string Name;
        public string Address;
        public int Port;
        public bool UseSsl;
        /// <summary>Check the server certificate on a TLS connection.</summary>
        public bool Certificate;
        public bool UseTn3270e;
        public string LuName;
        public bool ExitOnSession;
        public bool ConfirmExit;
        public bool SendKeepAlive;
        /// <summary>The profile the session manager opens, connected at start.</summary>
        public bool UseAsDefaultHost;
        public bool AutoLogin;
        public string AutoUser;
        public string AutoPassword;
        public string TermType;
    }
}
