/*
 * Compiles a small Windows Forms program with mcs into a temporary folder, runs it under mono with
 * its standard output redirected, and applies menu case actions to that program's window. The
 * other program prints its window handle once it is shown, then the new text of its text box after
 * each change. The test reads the handle from the first line, brings the window forward for each
 * action, and then reads output until the expected text appears. The finally block kills the
 * process and deletes the folder even when an assertion fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using DolphinTextEditorMenu.Classes;
using Xunit;

namespace DolphinTextEditorMenu.Tests
{
    /// <summary>
    /// An action over a program of its own, as a user runs it: the copy and the paste cross to
    /// another process through the X clipboard.
    /// </summary>
    public class SeparateProgramTests
    {
        // Writes down its window handle, then each new text.
        private const string OtherProgramSource = @"
using System;
using System.Windows.Forms;

static class OtherProgram
{
    [STAThread]
    static void Main()
    {
        var form = new Form { Text = ""Separate program"" };
        var text = new TextBox { Dock = DockStyle.Fill, Text = ""abc"" };
        form.Controls.Add(text);
        text.TextChanged += delegate { Console.WriteLine(text.Text); };
        form.Shown += delegate { Console.WriteLine(form.Handle); };
        Application.Run(form);
    }
}";

        /// <summary>
        /// Reads lines until one equals expected, waiting at most five seconds for each line; on a
        /// timeout it returns the last line read, or null if none was read, so the assertion
        /// reports what the program printed.
        /// </summary>
        private static string ReadUntil(Process process, string expected)
        {
            string line = null;
            while (line != expected)
            {
                Task<string> read = process.StandardOutput.ReadLineAsync();
                if (!read.Wait(5000))
                {
                    break;
                }
                line = read.Result;
            }
            return line;
        }

        [Fact]
        public void ActionsChangeTheSelectionOfASeparateProgram()
        {
            // A fresh GUID folder per run keeps the source and executable apart from other runs.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string program = Path.Combine(folder, "OtherProgram.exe");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "OtherProgram.cs"), OtherProgramSource);
            using (Process compiler = Process.Start("mcs", "-r:System.Windows.Forms -out:" + program + " " + Path.Combine(folder, "OtherProgram.cs")))
            {
                // The executable must exist before mono is started on it.
                compiler.WaitForExit();
            }

            // RedirectStandardOutput only works with UseShellExecute set to false.
            using (Process other = Process.Start(new ProcessStartInfo("mono", program) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                try
                {
                    // Blocks until the form's Shown handler prints its handle, which must be the
                    // first line.
                    var handle = new IntPtr(long.Parse(other.StandardOutput.ReadLine()));
                    // The text starts as "abc", so the actions give "ABC", "abc", "ABC", "abc";
                    // each step really changes the text, so TextChanged prints a line every time.
                    foreach (TextAction action in new[] { TextAction.CaseUpper, TextAction.CaseLower, TextAction.CaseUpper, TextAction.CaseLower })
                    {
                        Desktop.OnUi(() =>
                        {
                            // The target window has to be in the foreground before the key
                            // presses, so the test waits until it is.
                            DllImport.SetForegroundWindow(handle);
                            Desktop.WaitUntil(() => DllImport.GetForegroundWindow() == handle);
                            // Ctrl+A selects the whole text, then Ctrl+NumPad0 is expected to open
                            // ActionMenu over it.
                            Desktop.PressKeys(Keys.ControlKey, Keys.A);
                            Desktop.PressKeys(Keys.ControlKey, Keys.NumPad0);
                            Assert.True(Desktop.WaitUntil(() => Desktop.MainForm.ActionMenu.Visible));
                            // The item is looked up while the menu is open, then the menu is
                            // closed before the click.
                            ToolStripItem item = Desktop.MenuItem(action.ToString());
                            Desktop.MainForm.ActionMenu.Close();
                            item.PerformClick();
                        });

                        string expected = action == TextAction.CaseUpper ? "ABC" : "abc";
                        Assert.Equal(expected, ReadUntil(other, expected));
                    }
                }
                finally
                {
                    other.Kill();
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
