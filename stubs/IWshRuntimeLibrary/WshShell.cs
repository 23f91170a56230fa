// Stand-in for the Windows Script Host COM library (IWshRuntimeLibrary), which exists only on
// Windows. It holds just what StartupShortcut calls. Save writes a plain desktop-entry text file at
// the shortcut's path, not a Windows .lnk file.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string Description { get; set; }
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new Shortcut(pathLink);
        }

        private class Shortcut : IWshShortcut
        {
            private readonly string fPath;

            public Shortcut(string path)
            {
                fPath = path;
            }

            public string Description { get; set; }
            public string TargetPath { get; set; }
            public string WorkingDirectory { get; set; }

            public void Save()
            {
                File.WriteAllText(fPath, "[Desktop Entry]\nType=Application\nName=" + Description
                    + "\nExec=" + TargetPath + "\nPath=" + WorkingDirectory + "\n");
            }
        }
    }
}
