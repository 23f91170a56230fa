/*
 * Declares, through platform invoke, the user32 functions for registering and removing a hotkey,
 * reading and setting the foreground window, and sending synthetic key presses.
 */
using System;
using System.Runtime.InteropServices;

namespace DolphinTextEditorMenu.Classes
{
    /// <summary>
    /// The user32.dll calls the program makes. Off Windows, stubs/user32 supplies them.
    /// </summary>
    public static class DllImport
    {
        /// <summary>
        /// Passed as dwFlags to keybd_event to send a key release; flags of 0 send a press, so
        /// ClipboardExt pairs the two for each key.
        /// </summary>
        public const uint KEYEVENTF_KEYUP = 0x0002;

        [DllImport("user32.dll")]
        public static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll")]
        public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, UIntPtr dwExtraInfo);
    }
}
