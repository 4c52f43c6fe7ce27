using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Terminal;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Terminal.Tests
{
    /// <summary>
    /// Runs a TerminalForm the way Program.Main does, on its own UI thread, with the settings
    /// reset first. Modal dialogs and message boxes that open are handed to the handlers the test
    /// queued, in order; message boxes no handler takes are closed and their texts kept.
    /// </summary>
    sealed class Ui : IDisposable
    {
        public TerminalForm Form;
        public readonly List<string> MessageTexts = new List<string>();
        private readonly Queue<Func<Form, bool>> handlers = new Queue<Func<Form, bool>>();
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly Thread thread;
        private Exception failure;
        private readonly ManualResetEvent closed = new ManualResetEvent(false);

        /// <summary>Starts the program; with fresh, from first-start settings.</summary>
        public Ui(bool fresh = true)
        {
            if (fresh)
            {
                tn3270.Properties.Settings.Default.Reset();
                tn3270.Properties.Settings.Default.UpgradeRequired = false;
                tn3270.Properties.Settings.Default.Save();
            }
            ManualResetEvent shown = new ManualResetEvent(false);
            thread = new Thread(() =>
            {
                Application.ThreadException += (s, e) => failure = e.Exception;
                Application.Idle += OnIdle;
                Form = new TerminalForm();
                Form.Shown += (s, e) => shown.Set();
                Form.FormClosed += (s, e) => closed.Set();
                Application.Run(Form);
                Application.Idle -= OnIdle;
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(shown.WaitOne(30000), "the main window did not open");
        }

        /// <summary>The next modal form of type T goes to handle, which may fill and close it.</summary>
        public void OnDialog<T>(Action<T> handle) where T : Form
        {
            lock (handlers)
                handlers.Enqueue(f => { if (!(f is T)) return false; handle((T)f); return true; });
        }

        /// <summary>The next message box is answered with the button captioned answer.</summary>
        public void OnMessage(string answer)
        {
            lock (handlers)
                handlers.Enqueue(f =>
                {
                    if (!IsMessageBox(f)) return false;
                    MessageTexts.Add(MessageText(f));
                    foreach (Control c in f.Controls)
                        if (c is Button && c.Text == answer) ((Button)c).PerformClick();
                    return true;
                });
        }

        private static bool IsMessageBox(Form f)
        {
            return f.GetType().Name == "MessageBoxForm";
        }

        private static string MessageText(Form f)
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return f.Text + ": " + (text == null ? "" : text.GetValue(f));
        }

        private void OnIdle(object sender, EventArgs e)
        {
            // Mono raises Idle for every thread's handlers: take only this UI thread's forms.
            if (Thread.CurrentThread != thread)
                return;
            foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
            {
                if (f == Form || f.InvokeRequired || !f.Visible || !f.Modal || seen.Contains(f))
                    continue;
                seen.Add(f);
                Func<Form, bool> handler = null;
                lock (handlers)
                    if (handlers.Count > 0 && handlers.Peek()(f))
                        handler = handlers.Dequeue();
                if (handler == null && IsMessageBox(f))
                {
                    MessageTexts.Add(MessageText(f));
                    f.Close();
                }
                else if (handler == null && f is LicenseDialog2)
                    f.Close();
            }
        }

        /// <summary>Runs action on the UI thread and returns when it is done.</summary>
        public void Do(Action<TerminalForm> action)
        {
            Form.Invoke(action, Form);
            if (failure != null) throw new Exception("UI thread failed", failure);
        }

        /// <summary>Starts action on the UI thread without waiting, for one that opens a modal dialog.</summary>
        public void Begin(Action<TerminalForm> action)
        {
            Form.BeginInvoke(action, Form);
        }

        public T Get<T>(Func<TerminalForm, T> read)
        {
            return (T)Form.Invoke(read, Form);
        }

        /// <summary>Waits until condition, read on the UI thread, holds.</summary>
        public void WaitFor(Func<TerminalForm, bool> condition, string what, int ms = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!Get(condition))
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what + "; open: " + Get(f => string.Join(", ", Application.OpenForms.Cast<Form>().Select(o => o.GetType().Name + (o.Modal ? "(modal)" : ""))))
                    + "; messages: " + Get(f => string.Join(" | ", MessageTexts)));
                Thread.Sleep(50);
            }
        }

        /// <summary>Makes session slot a session to host:port and connects it as the session
        /// manager does.</summary>
        public void Connect(HostStandIn.Host host, int slot = 0, bool tls = false, Action<Session[]> edit = null)
        {
            Do(f =>
            {
                f.Sessions[slot].InUse = true;
                f.Sessions[slot].Name = "stand-in " + slot;
                f.Sessions[slot].Address = "127.0.0.1";
                f.Sessions[slot].Port = tls ? host.TlsPort : host.Port;
                f.Sessions[slot].UseSsl = tls;
                if (edit != null)
                    edit(f.Sessions);
                f.CurrentSessionIndex = slot;
                f.Connect(false);
            });
        }

        /// <summary>Waits for the host stand-in's screen with the keyboard free.</summary>
        public void WaitForScreen()
        {
            WaitFor(f => f.GetRowText(1).Contains("HOST STAND-IN") && f.Emulator.KeyboardLocked, "the host's screen and the keyboard");
        }

        /// <summary>Presses a key as WinForms delivers it: KeyDown, then KeyPress for a character
        /// (Return, Tab, Escape and Backspace make one too).</summary>
        public void Key(Keys key, char typed = '\0')
        {
            Keys code = key & Keys.KeyCode;
            if (typed == '\0' && (code == Keys.Return || code == Keys.Tab || code == Keys.Escape || code == Keys.Back))
                typed = code == Keys.Return ? '\r' : code == Keys.Tab ? '\t' : code == Keys.Escape ? '\x1b' : '\b';
            Do(f =>
            {
                Invoke(f, "OnKeyDown", new KeyEventArgs(key));
                if (typed != '\0')
                    Invoke(f, "OnKeyPress", new KeyPressEventArgs(typed));
                Invoke(f, "OnKeyUp", new KeyEventArgs(key));
            });
        }

        /// <summary>Types text as the user does, a key at a time.</summary>
        public void Type(string text)
        {
            foreach (char c in text)
                Key((Keys)char.ToUpperInvariant(c), c);
        }

        /// <summary>Drags the mouse with the left button from a screen row and column to another
        /// column (1-based), on the same row or on toRow, as a user selects text.</summary>
        public void Drag(int row, int from, int to, int toRow = 0)
        {
            Do(f =>
            {
                int width = Field<int>("charwidth"), height = Field<int>("charheight");
                int top = Field<ToolStrip>("toolStrip1").Height + Field<MenuStrip>("menuStrip1").Height + height / 2;
                int y = top + (row - 1) * height, toY = top + ((toRow == 0 ? row : toRow) - 1) * height;
                Invoke(f, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, (from - 1) * width + width / 2, y, 0));
                Invoke(f, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, (to - 1) * width + width / 2, toY, 0));
                Invoke(f, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, (to - 1) * width + width / 2, toY, 0));
            });
        }

        /// <summary>Calls a protected event method of a control, as a user's action raises it.</summary>
        public static void Invoke(object target, string method, object argument)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { argument.GetType() }, null).Invoke(target, new[] { argument });
        }

        /// <summary>A private field of a dialog, for the controls its designer keeps private.</summary>
        public static T FieldOf<T>(object dialog, string name)
        {
            return (T)dialog.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(dialog);
        }

        /// <summary>The control named name on a dialog.</summary>
        public static T Control<T>(Form dialog, string name) where T : Control
        {
            return (T)dialog.Controls.Find(name, true)[0];
        }

        /// <summary>Whether the program has ended, its main window closed.</summary>
        public bool Ended(int ms = 15000)
        {
            return closed.WaitOne(ms);
        }

        /// <summary>Fails unless the program ends.</summary>
        public void AssertEnded()
        {
            Assert.True(Ended(), "the program did not end; messages: " + string.Join(" | ", MessageTexts));
        }

        /// <summary>A private member of the form, for the controls the designer keeps private.</summary>
        public T Field<T>(string name)
        {
            return (T)typeof(TerminalForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>Clicks the named menu item or toolbar button as the user does.</summary>
        public void Click(string name)
        {
            ToolStripItem item = Field<ToolStripItem>(name);
            Begin(f => item.PerformClick());
        }

        public void Dispose()
        {
            // The close is asked again every two seconds: under Mono a call posted to the UI
            // thread is now and then not picked up until something else wakes it.
            for (int tries = 0; tries < 10 && thread.IsAlive && Form.IsHandleCreated; tries++)
            {
                try
                {
                    Form.BeginInvoke(new Action(() =>
                    {
                        try
                        {
                            Form.ExitRequested2 = true;
                            Form.Close();
                        }
                        catch (Exception e)
                        {
                            failure = e;
                        }
                        finally
                        {
                            Application.ExitThread();
                        }
                    }));
                }
                catch (InvalidOperationException)
                {
                    // the window is already gone
                }
                thread.Join(2000);
            }
            if (thread.IsAlive)
                thread.Abort();
            Application.Idle -= OnIdle;
            if (failure != null)
                throw new Exception("UI thread failed", failure);
        }
    }
}
