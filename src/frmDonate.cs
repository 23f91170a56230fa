using System;
using System.Diagnostics;
using System.Windows.Forms;
using DolphinTextEditorMenu.Properties;

namespace DolphinTextEditorMenu
{
    /// <summary>
    /// Invites a donation or a commercial licence purchase, and opens the payment page in the
    /// default browser. It sets and checks nothing.
    /// </summary>
    public class frmDonate : Form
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
        private System.Windows.Forms.Label lblDonate;
        private System.Windows.Forms.Button btnDonate;
        private System.Windows.Forms.Label lblThankYou;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.lblDonate = new System.Windows.Forms.Label();
            this.btnDonate = new System.Windows.Forms.Button();
            this.lblThankYou = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            //lblDonate
            //
            this.lblDonate.Location = new System.Drawing.Point(8, 8);
            this.lblDonate.Name = "lblDonate";
            this.lblDonate.Size = new System.Drawing.Size(335, 72);
            this.lblDonate.TabIndex = 0;
            this.lblDonate.Text = "If you wish to purchase a license for commercial use (£4.99) or you would like to show your appreciation and contribute to further development - please click on the button below.";
            //
            //btnDonate
            //
            this.btnDonate.Location = new System.Drawing.Point(100, 86);
            this.btnDonate.Name = "btnDonate";
            this.btnDonate.Size = new System.Drawing.Size(150, 25);
            this.btnDonate.TabIndex = 1;
            this.btnDonate.Text = "Donate / Purchase";
            this.btnDonate.Click += new System.EventHandler(this.btnDonate_Click);
            //
            //lblThankYou
            //
            this.lblThankYou.Location = new System.Drawing.Point(8, 120);
            this.lblThankYou.Name = "lblThankYou";
            this.lblThankYou.Size = new System.Drawing.Size(335, 18);
            this.lblThankYou.TabIndex = 2;
            this.lblThankYou.Text = "Thank you!";
            this.lblThankYou.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //frmDonate
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(351, 146);
            this.Controls.Add(this.lblDonate);
            this.Controls.Add(this.btnDonate);
            this.Controls.Add(this.lblThankYou);
            this.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = Resources.Dolphin;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDonate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Donate";
            this.ResumeLayout(false);

        }

        #region " Constructor "

        public frmDonate()
        {
            InitializeComponent();
            Program.Translation.TranslateForm(this);
        }

        #endregion

        #region " Events "

        private void btnDonate_Click(object sender, EventArgs e)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                Process.Start(Settings.Default.DonateUrl);
            }
            else
            {
                // Mono 6 no longer hands an address to the desktop, which opens it with xdg-open.
                Process.Start("xdg-open", Settings.Default.DonateUrl);
            }
        }

        #endregion
    }
}
