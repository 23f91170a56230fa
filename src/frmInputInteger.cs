using System;
using System.Windows.Forms;

namespace DolphinTextEditorMenu
{
    /// <summary>
    /// The prompt of frmInputText for a whole number: keys other than digits are not typed.
    /// </summary>
    public class frmInputInteger : frmInputText
    {
        #region " Constructor "

        public frmInputInteger()
        {
            this.Name = "frmInputInteger";
            this.txtInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInput_KeyPress);
        }

        #endregion

        #region " Events "

        private void txtInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        #endregion
    }
}
