using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DolphinTextEditorMenu.Classes;
using DolphinTextEditorMenu.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DolphinTextEditorMenu.Tests
{
    /// <summary>
    /// Runs the program's frmMain as Program.Main does, beside a window that plays the other
    /// program, all on one UI thread. Keys go through the user32 stand-in on the X display.
    /// </summary>
    public static class Desktop
    {
        public static frmMain MainForm;
        public static Form OtherProgram;
        public static TextBox OtherText;

        static Desktop()
        {
            // The UI thread fills locals: it can't touch these fields before this constructor ends.
            frmMain mainForm = null;
            Form otherProgram = null;
            TextBox otherText = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                Settings.Default.Reset();
                PromptValues.Default.Reset();
                mainForm = new frmMain();
                mainForm.Show();
                otherProgram = new Form { Text = "Other program" };
                otherText = new TextBox { Multiline = true, Dock = DockStyle.Fill };
                otherProgram.Controls.Add(otherText);
                otherProgram.Show();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            MainForm = mainForm;
            OtherProgram = otherProgram;
            OtherText = otherText;
        }

        public static T OnUi<T>(Func<T> work)
        {
            return (T)OtherProgram.Invoke(work);
        }

        public static void OnUi(Action work)
        {
            OtherProgram.Invoke(work);
        }

        public static bool WaitUntil(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }

        public static void PressKeys(params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                DllImport.keybd_event((byte)key, 0, 0, UIntPtr.Zero);
            }
            foreach (Keys key in keys.Reverse())
            {
                DllImport.keybd_event((byte)key, 0, DllImport.KEYEVENTF_KEYUP, UIntPtr.Zero);
            }
        }

        /// <summary>
        /// Focuses the other program with the text selected, and presses the saved hotkey.
        /// Returns whether the action menu came up.
        /// </summary>
        public static bool ShowMenuOver(string text)
        {
            OtherText.Text = text;
            DllImport.SetForegroundWindow(OtherProgram.Handle);
            WaitUntil(() => DllImport.GetForegroundWindow() == OtherProgram.Handle);
            OtherText.Focus();
            OtherText.SelectAll();
            PressKeys(Keys.ControlKey, Keys.NumPad0);
            return WaitUntil(() => MainForm.ActionMenu.Visible);
        }

        public static ToolStripItem MenuItem(string name)
        {
            return MainForm.ActionMenu.Items.Cast<ToolStripMenuItem>().SelectMany(group => group.DropDownItems.Cast<ToolStripItem>()).Single(item => item.Name == name);
        }

        /// <summary>
        /// Runs one menu item over the text as a user would, answering a prompt with answer, or by
        /// pressing Ok. Returns the other program's text afterwards.
        /// </summary>
        public static string RunAction(string itemName, string text, Action<frmInputText> answer = null)
        {
            return OnUi(() =>
            {
                Assert.True(ShowMenuOver(text));
                ToolStripItem item = MenuItem(itemName);
                MainForm.ActionMenu.Close();
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        frmInputText prompt = Application.OpenForms.OfType<frmInputText>().FirstOrDefault(f => f.Visible);
                        if (prompt != null)
                        {
                            timer.Stop();
                            // Mono keeps one focus for all the forms of a process, so the prompt
                            // takes it from the other program, which takes it and its selection
                            // back as a program of its own would.
                            prompt.FormClosed += (s, a) => OtherText.BeginInvoke((Action)(() =>
                            {
                                OtherText.Focus();
                                OtherText.SelectAll();
                            }));
                            (answer ?? (f => f.AcceptButton.PerformClick()))(prompt);
                        }
                    };
                    timer.Start();
                    item.PerformClick();
                }
                return OtherText.Text;
            });
        }
    }
}
