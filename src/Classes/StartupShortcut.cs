/*
 * Keeps a shortcut to the running executable in the current user's Startup folder, so Windows
 * starts the program at sign-in. Creation first checks for a shortcut by name and skips the work
 * if one is found. Otherwise it builds the shortcut through the Windows Script Host COM object.
 * Deletion scans every .lnk in the folder and removes each whose name matches either spelling.
 * Both create and delete turn any failure into a translated error message box instead of throwing.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using IWshRuntimeLibrary;

namespace DolphinTextEditorMenu.Classes
{
    public static class StartupShortcut
    {
        /// <summary>
        /// Resolved once, when the class is first used, so every method works on the same folder.
        /// </summary>
        static readonly string fStartupfolder = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
        /// <summary>
        /// Matching is case-insensitive through ToUpperInvariant, so "dolphin text editor menu.lnk"
        /// also counts, whatever the culture. A missing Startup folder throws here, and
        /// StartupShortcutExists itself has no catch.
        /// </summary>
        public static bool StartupShortcutExists()
        {
            ArrayList filestodelete = new ArrayList();
            // Only the top level of the folder is searched; shortcuts in subfolders are never
            // found.
            filestodelete.AddRange(Directory.GetFiles(fStartupfolder, "*.lnk"));
            foreach (string selectedfilenopath in filestodelete)
            {
                string selectedfilename = Path.GetFileNameWithoutExtension(selectedfilenopath).ToUpperInvariant();
                if (selectedfilename == "DOLPHIN TEXT EDITOR MENU") 
                    return true;
            }
            return false;
        }
        public static void StartupShortcutCreate()
        {
            try
            {
				// An exception thrown by the check lands in the catch below, so the user still
				// gets the message box.
				if (StartupShortcutExists()) return;
                WshShell shell = new WshShell();
                IWshShortcut shortcut;
                // The shortcut exists only in memory until Save writes the file.
                shortcut = (IWshShortcut)shell.CreateShortcut(Path.Combine(fStartupfolder, "Dolphin Text Editor Menu.lnk"));
                shortcut.Description = "Dolphin Text Editor Menu";
                // The target is the executable's path at creation time, so moving the program
                // leaves the shortcut pointing at the old place.
                shortcut.TargetPath = Application.ExecutablePath;
                shortcut.WorkingDirectory = Path.GetDirectoryName(Application.ExecutablePath);
                shortcut.Save();
            }
            catch
            {
                // Any failure, including COM or access errors, ends here and the method returns
                // normally.
                String strErrorMessage = ExtensionString.Translate("Failed to create the shortcut in the Start Menu.") + Environment.NewLine + ExtensionString.Translate("Please check that you have the correct permissions on this PC.");
                String strErrorMessageTitle = ExtensionString.Translate("Startup shortcut not created");
                MessageBox.Show(strErrorMessage, strErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public static void StartupShortcutDelete()
        {
            try
            {
                ArrayList filestodelete = new ArrayList();
                filestodelete.AddRange(Directory.GetFiles(fStartupfolder, "*.lnk"));
                foreach (string selectedfilenopath in filestodelete)
                {
                    string selectedfilename = Path.GetFileNameWithoutExtension(selectedfilenopath).ToUpperInvariant();
                    // Both names are tested for every file, so "DolphinTextEditorMenu.lnk" is also
                    // removed, though StartupShortcutExists does not report it. A failed delete
                    // stops the loop, leaving later matches in place.
                    if (selectedfilename == "DOLPHIN TEXT EDITOR MENU") System.IO.File.Delete(selectedfilenopath);
                    if (selectedfilename == "DOLPHINTEXTEDITORMENU") System.IO.File.Delete(selectedfilenopath);
                }
            }
            catch
            {
                String strErrorMessage = ExtensionString.Translate("Failed to remove the shortcut in the Start Menu.") + Environment.NewLine + ExtensionString.Translate("Please check that you have the correct permissions on this PC.");
                String strErrorMessageTitle = ExtensionString.Translate("Startup shortcut not removed");
                MessageBox.Show(strErrorMessage, strErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
