using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace DolphinTextEditorMenu.Classes
{
    /// <summary>
    /// Moves text in and out of the foreground window through the clipboard, by sending it the copy
    /// and paste keys, and keeps the user's own clipboard aside meanwhile.
    /// </summary>
    public static class ClipboardExt
    {
        private const byte VK_SHIFT = 0x10;
        private const byte VK_CONTROL = 0x11;
        private const byte VK_INSERT = 0x2D;
        private const byte VK_C = 0x43;
        private const byte VK_V = 0x56;

        /// <summary>
        /// How long the other window is given to answer a copy, and to take a pasted text.
        /// </summary>
        private const int CopyWaitMilliseconds = 1000;
        private const int PasteWaitMilliseconds = 500;

        private static DataObject fStoredData;

        /// <summary>
        /// The keys that last copied, so the paste uses the pair that the window understands.
        /// </summary>
        private static CopyPasteType fCopyPasteType = CopyPasteType.ControlCControlV;

        /// <summary>
        /// Keeps a copy of every format on the clipboard that can be read.
        /// </summary>
        public static void Store()
        {
            fStoredData = new DataObject();
            IDataObject current = Clipboard.GetDataObject();
            if (current == null)
            {
                return;
            }

            foreach (string format in current.GetFormats(false))
            {
                try
                {
                    object data = current.GetData(format, false);
                    if (data != null)
                    {
                        fStoredData.SetData(format, false, data);
                    }
                }
                catch
                {
                    // A format that can't be read is not kept.
                }
            }
        }

        /// <summary>
        /// Puts back what Store kept, or leaves the clipboard empty if it held nothing.
        /// </summary>
        public static void Restore()
        {
            if (fStoredData != null && fStoredData.GetFormats().Length > 0)
            {
                Clipboard.SetDataObject(fStoredData, true);
            }
            else
            {
                Clipboard.Clear();
            }
        }

        /// <summary>
        /// Copies the foreground window's selection with Ctrl+C, or else with Ctrl+Insert. Returns
        /// false when neither puts anything on the clipboard; files copied in a file manager count,
        /// for Get file names.
        /// </summary>
        public static bool Copy()
        {
            foreach (CopyPasteType type in new[] { CopyPasteType.ControlCControlV, CopyPasteType.ControlInsertShiftInsert })
            {
                Clipboard.Clear();
                // Under Mono the clear waits in the X connection until messages are handled. Sent
                // after the keys, it would take the clipboard back from the window that copied.
                Application.DoEvents();
                if (type == CopyPasteType.ControlCControlV)
                {
                    SendKeyCombination(VK_CONTROL, VK_C);
                }
                else
                {
                    SendKeyCombination(VK_CONTROL, VK_INSERT);
                }

                if (PumpMessages(CopyWaitMilliseconds, true))
                {
                    fCopyPasteType = type;
                    return true;
                }
            }

            fCopyPasteType = CopyPasteType.Failed;
            return false;
        }

        public static void SetText(string text)
        {
            Clipboard.SetText(text);
        }

        /// <summary>
        /// Pastes into the foreground window with the keys that copied from it. The window reads
        /// the clipboard while it handles them, which nothing reports back, so messages are pumped
        /// a while to serve that read before Restore replaces the text.
        /// </summary>
        public static void Paste()
        {
            switch (fCopyPasteType)
            {
                case CopyPasteType.ControlCControlV:
                    SendKeyCombination(VK_CONTROL, VK_V);
                    break;
                case CopyPasteType.ControlInsertShiftInsert:
                    SendKeyCombination(VK_SHIFT, VK_INSERT);
                    break;
                default:
                    return;
            }

            PumpMessages(PasteWaitMilliseconds, false);
        }

        private static bool ClipboardHoldsData()
        {
            IDataObject data = Clipboard.GetDataObject();
            return data != null && data.GetFormats().Length > 0;
        }

        private static void SendKeyCombination(byte modifier, byte key)
        {
            DllImport.keybd_event(modifier, 0, 0, UIntPtr.Zero);
            DllImport.keybd_event(key, 0, 0, UIntPtr.Zero);
            DllImport.keybd_event(key, 0, DllImport.KEYEVENTF_KEYUP, UIntPtr.Zero);
            DllImport.keybd_event(modifier, 0, DllImport.KEYEVENTF_KEYUP, UIntPtr.Zero);
        }

        /// <summary>
        /// Pumps messages until the time is up, or until the clipboard holds data when
        /// untilClipboardHoldsData is set, and returns whether it does.
        /// </summary>
        private static bool PumpMessages(int milliseconds, bool untilClipboardHoldsData)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                if (untilClipboardHoldsData && ClipboardHoldsData())
                {
                    return true;
                }
                Thread.Sleep(10);
            }
            return false;
        }
    }
}
