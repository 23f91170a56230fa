using System;

namespace DolphinTextEditorMenu.Classes
{
    public static class Common
    {
        /// <summary>
        /// Hands the focus to the window, such as the one the menu was opened over.
        /// </summary>
        public static void DLLSetForegroundWindow(IntPtr windowHandle)
        {
            DllImport.SetForegroundWindow(windowHandle);
        }
    }
}
