using System;
using System.IO;
using System.Linq;
using DolphinTextEditorMenu.Classes;
using DolphinTextEditorMenu.Properties;
using Xunit;

namespace DolphinTextEditorMenu.Tests
{
    /// <summary>
    /// Saving the settings and the prompt values, as Close, Options and Hide / show menu items do.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// Runs in an application domain of its own, on a profile with no saved settings yet: reads
        /// the language as frmMain does, hides an item as frmSelectMenuItems does, answers one
        /// prompt, saves, and hands back what a new start reads.
        /// </summary>
        private static void SaveAndStartAgain()
        {
            Assert.Equal("English", Settings.Default.Language);
            Settings.Default.HiddenMenuItems.Add(TextAction.CaseUpper.ToString());
            Settings.Default.Save();
            PromptValues.Default.AppendText = "\";\"";
            PromptValues.Default.Save();

            AppDomain.CurrentDomain.SetData("Language", new Settings().Language);
            AppDomain.CurrentDomain.SetData("HiddenMenuItems", string.Join(",", new Settings().HiddenMenuItems.Cast<string>()));
            AppDomain.CurrentDomain.SetData("PrependText", new PromptValues().PrependText);
        }

        [Fact]
        public void SaveKeepsDefaultsAndItemsHiddenInPlace()
        {
            // Mono keeps a user's settings under XDG_DATA_HOME.
            string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            string profile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", profile);
            AppDomain domain = AppDomain.CreateDomain("Fresh profile", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(SaveAndStartAgain);

                Assert.Equal("English", domain.GetData("Language"));
                Assert.Equal(TextAction.CaseUpper.ToString(), domain.GetData("HiddenMenuItems"));
                Assert.Equal("\"\"", domain.GetData("PrependText"));
            }
            finally
            {
                AppDomain.Unload(domain);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
                if (Directory.Exists(profile))
                {
                    Directory.Delete(profile, true);
                }
            }
        }
    }
}
