// Stand-in for the Windows Script Host object model (IWshRuntimeLibrary), which writes .lnk
// shortcuts on Windows and is not on this machine. Only the members ShortcutsDialog calls are
// here. Save writes the shortcut's target, arguments and working folder to the file as plain
// "Name=value" lines.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string FullName { get; }
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string WorkingDirectory { get; set; }
        string Description { get; set; }
        void Save();
    }

    public class WshShell
    {
        /// <summary>A shortcut that Save writes to path.</summary>
        public object CreateShortcut(string path)
        {
            return new Shortcut(path);
        }

        private class Shortcut : IWshShortcut
        {
            public Shortcut(string path)
            {
                FullName = path;
            }

            public string FullName { get; private set; }
            public string TargetPath { get; set; }
            public string Arguments { get; set; }
            public string WorkingDirectory { get; set; }
            public string Description { get; set; }

            public void Save()
            {
                File.WriteAllLines(FullName, new string[] {
                    "TargetPath=" + TargetPath,
                    "Arguments=" + Arguments,
                    "WorkingDirectory=" + WorkingDirectory,
                    "Description=" + Description });
            }
        }
    }
}
