/*
 * Starts the built program as a separate mono process with switches and checks, mostly through
 * what the Host logs, that each switch took effect. Every instance gets a new temporary folder as
 * HOME, so the program's per-user files stay apart from other runs. Run gathers the program's
 * output, attaches it to a timeout message, and kills the process once the check is over.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using HostStandIn;
using Messages = AppStrings.Messages;
using Xunit;

namespace Terminal.Tests
{
    /// <summary>Starts Terminal.exe as a user does, with switches, in a home of its own.</summary>
    public class CommandLineTests : IDisposable
    {
        private readonly Host host = new Host { TlsPort = 0 };
        private readonly string home = Path.Combine(Path.GetTempPath(), "terminal-home-" + Guid.NewGuid().ToString("N"));

        public CommandLineTests()
        {
            host.Start();
            Directory.CreateDirectory(home);
        }

        public void Dispose()
        {
            host.Dispose();
        }

        private Process Start(params string[] args)
        {
            string exe = typeof(TerminalForm).Assembly.Location;
            // Each argument is wrapped in double quotes and joined with spaces. For example,
            // ("-x", "a b") gives "exe" "-x" "a b", so a path with spaces stays one argument.
            ProcessStartInfo start = new ProcessStartInfo("mono", string.Join(" ", new[] { exe }.Concat(args).Select(a => "\"" + a + "\"")));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            // HOME points at this test's own folder, so anything the program keeps under the
            // user's home goes there.
            start.EnvironmentVariables["HOME"] = home;
            return Process.Start(start);
        }

        /// <summary>
        /// Runs check while the program is alive. If check times out, the TimeoutException is
        /// rethrown with everything the program wrote to stdout and stderr. In every case the
        /// process is killed if it has not ended.
        /// </summary>
        private void Run(Action check, params string[] args)
        {
            using (Process terminal = Start(args))
            {
                System.Text.StringBuilder output = new System.Text.StringBuilder();
                // Both events can arrive on different threads at once, so the shared builder is
                // locked on each append and when it is read.
                terminal.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                terminal.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
                terminal.BeginOutputReadLine();
                terminal.BeginErrorReadLine();
                try
                {
                    check();
                }
                catch (TimeoutException e)
                {
                    lock (output)
                        throw new TimeoutException(e.Message + "\nthe program wrote:\n" + output, e);
                }
                finally
                {
                    if (!terminal.HasExited)
                        terminal.Kill();
                }
            }
        }

        [Fact]
        public void TheExitSwitchEndsTheProgramAtOnceWithoutAnError()
        {
            // Started with only Messages.dL(), the program must end within 30 s and give exit code
            // 0.
            using (Process terminal = Start(Messages.dL()))
            {
                Assert.True(terminal.WaitForExit(30000), "the program did not end");
                Assert.Equal(0, terminal.ExitCode);
            }
        }

        [Fact]
        public void HostAndPortSwitchesConnectAtStart()
        {
            // A "query reply" line in the host's log within 30 s shows the program reached the
            // address and port it was given.
            Run(() => host.WaitFor("query reply", 30000), Messages.dv(), "127.0.0.1", Messages.ds(), host.Port.ToString());
        }

        [Fact]
        public void TheSslSwitchConnectsWithTls()
        {
            // The host must log "tls Tls12", which shows TLS 1.2 was negotiated on its TLS port.
            Run(() => host.WaitFor("tls Tls12", 30000), Messages.dv(), "127.0.0.1", Messages.ds(), host.TlsPort.ToString(), Messages.dw());
        }

        [Fact]
        public void TheSessionSwitchConnectsTheNamedSessionOfTheConfigGiven()
        {
            string saved;
            // An in-process Ui fills session slot 3 and gives the path of its config file. The
            // file is copied only after the using block has closed that Ui, and the copy is then
            // passed with the session name "named".
            using (Ui ui = new Ui())
            {
                ui.Do(f =>
                {
                    f.Sessions[3].InUse = true;
                    f.Sessions[3].Name = "named";
                    f.Sessions[3].Address = "127.0.0.1";
                    f.Sessions[3].Port = host.Port;
                });
                saved = ui.Field<System.Configuration.Configuration>("config").FilePath;
            }
            string config = Path.Combine(home, "sessions.config");
            File.Copy(saved, config);
            Run(() => host.WaitFor("query reply", 30000), Messages.dq(), config, Messages.dt(), "named");
        }
    }
}
