/*
 * Names the copy and paste key combinations, plus a Failed outcome.
 */
using System.Windows.Forms;

namespace DolphinTextEditorMenu.Classes
{
    public enum CopyPasteType
    {
        ControlCControlV,
        ControlInsertShiftInsert,
        Failed
    }
}
