using System;
using System.Windows.Forms;
using DolphinTextEditorMenu.Classes;
using DolphinTextEditorMenu.Properties;

namespace DolphinTextEditorMenu
{
    /// <summary>
    /// Asks for one value. Text is the prompt; Ok closes with DialogResult.OK, and Escape or the
    /// close box with Cancel.
    /// </summary>
    public class frmInputText : Form
    {
        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.Button btnOk;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.txtInput = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            //txtInput
            //
            this.txtInput.Location = new System.Drawing.Point(8, 10);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(230, 21);
            this.txtInput.TabIndex = 0;
            //
            //btnOk
            //
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(244, 9);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(60, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Ok";
            //
            //frmInputText
            //
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 41);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txtInput);
            this.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = Resources.Dolphin;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInputText";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmInputText_KeyDown);
            this.Shown += new System.EventHandler(this.frmInputText_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region " Constructor "

        public frmInputText()
        {
            InitializeComponent();
            Program.Translation.TranslateForm(this);
        }

        #endregion

        #region " Properties "

        public string InitialValue
        {
            get { return this.txtInput.Text; }
            set
            {
                this.txtInput.Text = value;
                this.txtInput.SelectAll();
            }
        }

        public string Result
        {
            get { return this.txtInput.Text; }
        }

        #endregion

        #region " Events "

        /// <summary>
        /// Takes the keyboard from the window that the action works on, where no window manager
        /// hands it to a new window.
        /// </summary>
        private void frmInputText_Shown(object sender, EventArgs e)
        {
            DllImport.SetForegroundWindow(this.Handle);
        }

        private void frmInputText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        #endregion
    }
}
