/*
 * Drives the forms that frmMain.OpenForm opens: options, word count, donate, language and
 * menu-item selection. All of it runs on the UI thread that Desktop starts. Every test shares the
 * one frmMain and the one Settings object, so each test restores in a finally block what it
 * changed. That covers the Control+NumPad0 hotkey that ShowMenuOver presses, the language, the
 * hidden items, the startup folder, the culture and PATH. Controls are reached by their designer
 * names, so renaming a control breaks these lookups.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DolphinTextEditorMenu.Classes;
using DolphinTextEditorMenu.Properties;
using Xunit;

namespace DolphinTextEditorMenu.Tests
{
    /// <summary>
    /// The forms that the menus open, through frmMain.OpenForm as ProcessText and the tray call it.
    /// </summary>
    public class FormTests
    {
        private static T OpenForm<T>(FormType formType, string text = "") where T : Form
        {
            Desktop.MainForm.OpenForm(formType, text);
            // OpenForms lists forms in the order they opened, so Last takes the one just opened
            // even if an earlier one of the same type is still open.
            return Application.OpenForms.OfType<T>().Last();
        }

        private static T Control<T>(Form form, string name) where T : Control
        {
            // Searches child controls too, so cboModifier inside the group box is found. Single
            // throws if the name is missing or repeated.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void ChooseHotKey(HotModifierKeys modifier, Keys key)
        {
            var options = OpenForm<frmOptions>(FormType.Options);
            // The items are enum values, so an enum value must be assigned, not its name.
            Control<ComboBox>(options, "cboModifier").SelectedItem = modifier;
            Control<ComboBox>(options, "cboKey").SelectedItem = key;
            Control<Button>(options, "btnOk").PerformClick();
        }

        [Fact]
        public void MainFormStaysOffScreenWhenShown()
        {
            // Show is called again, yet Visible stays false; the main form keeps itself hidden.
            Assert.False(Desktop.OnUi(() =>
            {
                Desktop.MainForm.Show();
                return Desktop.MainForm.Visible;
            }));
        }

        [Fact]
        public void OptionsOkSavesAndRegistersTheHotKey()
        {
            try
            {
                Desktop.OnUi(() => ChooseHotKey(HotModifierKeys.ControlShift, Keys.F9));

                Assert.Equal("ControlShift", Settings.Default.HotModifier);
                Assert.Equal("F9", Settings.Default.HotKey);
                // Presses the new combination on the UI thread. WaitUntil pumps messages for up to
                // 300 tries of 10 ms, about 3 seconds.
                Assert.True(Desktop.OnUi(() =>
                {
                    Desktop.PressKeys(Keys.ControlKey, Keys.ShiftKey, Keys.F9);
                    return Desktop.WaitUntil(() => Desktop.MainForm.ActionMenu.Visible);
                }));
            }
            finally
            {
                Desktop.OnUi(() =>
                {
                    Desktop.MainForm.ActionMenu.Close();
                    // Puts back Control+NumPad0, the combination ShowMenuOver presses, so later
                    // tests can still open the menu.
                    ChooseHotKey(HotModifierKeys.Control, Keys.NumPad0);
                });
            }
        }

        [Fact]
        public void OptionsStartupCheckBoxAddsAndRemovesTheShortcutInAnyCulture()
        {
            // Mono has no Startup folder, so the shortcut goes to a folder of the test's own.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            // Replaced through reflection, so this string must match the private static field's
            // name.
            FieldInfo startupFolder = typeof(StartupShortcut).GetField("fStartupfolder", BindingFlags.NonPublic | BindingFlags.Static);
            object startupFolderBefore = startupFolder.GetValue(null);
            startupFolder.SetValue(null, folder);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Turkish upper-cases the i of "Dolphin" as a dotted İ. The culture flows into OnUi.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            try
            {
                Desktop.OnUi(() =>
                {
                    var options = OpenForm<frmOptions>(FormType.Options);
                    Control<CheckBox>(options, "chkStartup").Checked = true;
                    Control<Button>(options, "btnOk").PerformClick();
                });
                // The name is checked exactly on a case-sensitive file system. A name that went
                // through a culture-dependent case change under tr-TR would not match.
                Assert.True(File.Exists(Path.Combine(folder, "Dolphin Text Editor Menu.lnk")));

                Desktop.OnUi(() =>
                {
                    var options = OpenForm<frmOptions>(FormType.Options);
                    // The new form reads the shortcut back from the folder, so the box must come
                    // up ticked.
                    Assert.True(Control<CheckBox>(options, "chkStartup").Checked);
                    Control<CheckBox>(options, "chkStartup").Checked = false;
                    Control<Button>(options, "btnOk").PerformClick();
                });
                // Unticking deletes the shortcut and leaves the test folder empty.
                Assert.Empty(Directory.GetFiles(folder));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                startupFolder.SetValue(null, startupFolderBefore);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void WordCountCountsTheSelection()
        {
            // Total characters is 19, that is 13 + 2 + 4, because the two line breaks are not
            // counted. The whitespace-only middle line is the one blank line.
            Desktop.RunAction(TextAction.OtherWordCount.ToString(), "one two\tthree" + Environment.NewLine + "  " + Environment.NewLine + "four");

            string counts = Desktop.OnUi(() =>
            {
                // Disposing the form, which is not modal, keeps Single valid the next time this
                // test runs.
                using (var wordCount = Application.OpenForms.OfType<frmWordCount>().Single())
                {
                    Control<Button>(wordCount, "btnCopy").PerformClick();
                    return Clipboard.GetText();
                }
            });

            Assert.Equal(string.Join(Environment.NewLine, "Words: 4", "Non-blank characters: 15", "Spaces / tabs: 4",
                "Total characters: 19", "Paragraphs: 2", "Blank lines: 1", "Total lines: 3"), counts);
        }

        [Fact]
        public void DonateHandsTheAddressToXdgOpen()
        {
            // An xdg-open of the test's own, first on PATH, that writes down the address it gets.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string opened = Path.Combine(folder, "opened");
            string xdgOpen = Path.Combine(folder, "xdg-open");
            Directory.CreateDirectory(folder);
            // The script writes to a .part file and renames it, so the file appears only once its
            // content is complete. $0 is the script's own path.
            File.WriteAllText(xdgOpen, "#!/bin/sh\nprintf %s \"$1\" > \"$0.part\" && mv \"$0.part\" " + opened + "\n");
            Process.Start("chmod", "+x " + xdgOpen).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Prepended so this script is found before any other xdg-open.
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            try
            {
                Desktop.OnUi(() =>
                {
                    using (var donate = OpenForm<frmDonate>(FormType.Donate))
                    {
                        Control<Button>(donate, "btnDonate").PerformClick();
                        Desktop.WaitUntil(() => File.Exists(opened));
                    }
                });

                // The script writes its first argument, so this compares the exact address handed
                // to xdg-open.
                Assert.Equal(Settings.Default.DonateUrl, File.ReadAllText(opened));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void LanguageChangesTheNextMenu()
        {
            try
            {
                string groupText = Desktop.OnUi(() =>
                {
                    var language = OpenForm<frmLanguage>(FormType.Language);
                    // No Ok is pressed: selecting a language is enough for the next menu to show
                    // up in Japanese.
                    Control<ListBox>(language, "lstLanguages").SelectedItem = Language.Japanese.Title();
                    Desktop.ShowMenuOver("a");
                    Desktop.MainForm.ActionMenu.Close();
                    // Read after the menu has been shown once, because the test expects the new
                    // language in the menu shown after the selection.
                    return Desktop.MainForm.ActionMenu.Items[0].Text;
                });

                Assert.Equal("行に追加", groupText);
                Assert.Equal("日本語", Settings.Default.Language);
                // The tray menu is checked too, as its third item.
                Assert.Equal("終了", Desktop.MainForm.TrayMenu.Items[2].Text);
            }
            finally
            {
                Desktop.OnUi(() =>
                {
                    using (var language = Application.OpenForms.OfType<frmLanguage>().Single())
                    {
                        // Restores English. The using block then disposes the language form left
                        // open by the test above.
                        Control<ListBox>(language, "lstLanguages").SelectedItem = Language.English.Title();
                    }
                });
            }
        }

        [Fact]
        public void UncheckedItemIsNotInTheNextMenu()
        {
            try
            {
                ToolStripItem[] items = Desktop.OnUi(() =>
                {
                    Desktop.ShowMenuOver("a");
                    Desktop.MainForm.ActionMenu.Close();
                    Desktop.MenuItem(TextAction.OtherMenuItems.ToString()).PerformClick();
                    var select = Application.OpenForms.OfType<frmSelectMenuItems>().Single();
                    // Rows are matched by Tag, which holds the action's enum name, not by the
                    // translated caption.
                    Control<ListView>(select, "lstMenuItems").Items.Cast<ListViewItem>()
                        .Single(item => (string)item.Tag == TextAction.CaseUpper.ToString()).Checked = false;
                    // Closing the form is all the test does before the next menu leaves the item
                    // out.
                    select.Close();
                    Desktop.ShowMenuOver("a");
                    Desktop.MainForm.ActionMenu.Close();
                    return new[] { Desktop.MenuItem(TextAction.CaseUpper.ToString()), Desktop.MenuItem(TextAction.CaseLower.ToString()) };
                });

                // The hidden item is neither available nor enabled, while its neighbour CaseLower
                // stays available.
                Assert.False(items[0].Available);
                Assert.False(items[0].Enabled);
                Assert.True(items[1].Available);
            }
            finally
            {
                // Empties the hidden list, so later tests see every menu item again.
                Settings.Default.HiddenMenuItems.Clear();
            }
        }
    }
}
