/*
 * Registers one hotkey on the main form's window handle through DllImport.RegisterHotKey, using
 * the key and modifier saved in settings, and releases it again. The constructor fills two public
 * arrays that list the keys and modifier combinations on offer. SetHotKey first unregisters and
 * then registers under the same id, so calling it again after the settings change replaces the
 * earlier hotkey.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DolphinTextEditorMenu.Properties;

namespace DolphinTextEditorMenu.Classes
{
    public class SpecialKey
    {
        /// <summary>
        /// Both arrays are filled in the constructor, and each begins with a None entry.
        /// </summary>
        public Keys[] HotKeys;
        public HotModifierKeys[] HotModifiers;

        /// <summary>
        /// Constructor
        /// </summary>
        public SpecialKey()
        {
            SetKeys();
            SetHotModifiers();
        }

        /// <summary>
        /// Set the array of valid hotkeys.
        /// </summary>
        private void SetKeys()
        {
            this.HotKeys = new Keys[] { Keys.None, Keys.A, Keys.B, Keys.C, Keys.D, Keys.E, 
                Keys.F, Keys.G, Keys.H, Keys.I, Keys.J, Keys.K, 
                Keys.L, Keys.M, Keys.N, Keys.O, Keys.P, Keys.Q, 
                Keys.R, Keys.S, Keys.T, Keys.U, Keys.V, Keys.W, 
                Keys.X, Keys.Y, Keys.Z, Keys.D0, Keys.D1, Keys.D2, 
                Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7, 
                Keys.D8, Keys.D9, Keys.NumPad0, Keys.NumPad1, 
                Keys.NumPad2, Keys.NumPad3, Keys.NumPad4, 
                Keys.NumPad5, Keys.NumPad6, Keys.NumPad7, 
                Keys.NumPad8, Keys.NumPad9, Keys.F1, Keys.F2, 
                Keys.F3, Keys.F4, Keys.F5, Keys.F6, Keys.F7, 
                Keys.F8, Keys.F9, Keys.F10, Keys.F11, Keys.F12, 
                Keys.Multiply, Keys.Add, Keys.Divide, 
                Keys.Subtract, Keys.Decimal, Keys.Insert, 
                Keys.Delete, Keys.Home, Keys.End, Keys.PageUp, 
                Keys.PageDown, Keys.Space, Keys.Tab, Keys.Enter, 
                Keys.Escape, Keys.PrintScreen, Keys.Pause};
        }

        /// <summary>
        /// Set valid hotmodifers.
        /// </summary>
        private void SetHotModifiers()
        {
            this.HotModifiers = new HotModifierKeys[] { HotModifierKeys.None, HotModifierKeys.Control, HotModifierKeys.Alt, HotModifierKeys.Shift,
                HotModifierKeys.ControlAlt, HotModifierKeys.AltShift, HotModifierKeys.ControlShift, HotModifierKeys.ControlAltShift };
        }

        /// <summary>
        /// Attempt to set the hotkey based on settings.
        /// </summary>
        /// <returns></returns>
        public bool SetHotKey(frmMain mainForm)
        {
            bool result;
            // The saved settings are converted to their enum types and then to numeric values,
            // which is the form the registration call takes.
            var hotmodifier = (uint)(HotModifierKeys)Settings.Default.HotModifier.ToEnumeration(typeof(HotModifierKeys));
            var hotkey = (uint)(Keys)Settings.Default.HotKey.ToEnumeration(typeof(Keys));

            // Clearing any earlier registration under the same id first lets this method run again
            // with new settings.
            UnregisterHotkey(mainForm);
            // The id is the hash code of the form's type, and UnregisterHotkey computes the same
            // id, so it releases exactly this registration.
            result = DllImport.RegisterHotKey(mainForm.Handle, mainForm.GetType().GetHashCode(), hotmodifier, hotkey);

            if (result) 
            { 
                return true; 
            }

            // On failure the user sees a message and false is returned. Nothing is retried, and
            // the earlier hotkey stays unregistered.
            string msg = "Unable to register Hotkey." + Environment.NewLine + "Your chosen hotkey is already being used by other software.";
            MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }

        /// <summary>
        /// Unregister our hotkey.
        /// </summary>
        public void UnregisterHotkey(frmMain mainForm)
        {
            try
            {
                // Any exception here is swallowed, so a failed unregister never stops SetHotKey
                // from going on to register.
                DllImport.UnregisterHotKey(mainForm.Handle, mainForm.GetType().GetHashCode());
                // Processes pending window messages before returning to the caller.
                Application.DoEvents();
            }
            catch
            {
                // Do nothing.
            }
        }
    }
}
