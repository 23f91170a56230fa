using System;
using System.Windows.Forms;
using DolphinTextEditorMenu.Classes;
using DolphinTextEditorMenu.Properties;

namespace DolphinTextEditorMenu
{
    /// <summary>
    /// Lists the languages by their own names. Choosing one saves it and translates the tray menu
    /// and the open forms; the action menu follows when it is next built.
    /// </summary>
    public class frmLanguage : Form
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
        private System.Windows.Forms.ListBox lstLanguages;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.lstLanguages = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            //
            //lstLanguages
            //
            this.lstLanguages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstLanguages.IntegralHeight = false;
            this.lstLanguages.Location = new System.Drawing.Point(8, 8);
            this.lstLanguages.Name = "lstLanguages";
            this.lstLanguages.Size = new System.Drawing.Size(214, 80);
            this.lstLanguages.TabIndex = 0;
            //
            //frmLanguage
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(230, 96);
            this.Controls.Add(this.lstLanguages);
            this.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = Resources.Dolphin;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLanguage";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Choose a language";
            this.ResumeLayout(false);

        }

        #region " Locals "

        private frmMain fMainForm;

        #endregion

        #region " Constructor "

        public frmLanguage(frmMain mainForm)
        {
            fMainForm = mainForm;
            InitializeComponent();
            Program.Translation.TranslateForm(this);
            foreach (Language language in Enum.GetValues(typeof(Language)))
            {
                this.lstLanguages.Items.Add(language.Title());
            }
            this.lstLanguages.SelectedItem = Settings.Default.Language;
            this.lstLanguages.SelectedIndexChanged += new System.EventHandler(this.lstLanguages_SelectedIndexChanged);
        }

        #endregion

        #region " Events "

        private void lstLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lstLanguages.SelectedItem == null)
            {
                return;
            }

            Settings.Default.Language = this.lstLanguages.SelectedItem.ToString();
            Settings.Default.Save();

            Program.Translation.ApplyLanguageToToolStrip(fMainForm.TrayMenu);
            foreach (Form form in Application.OpenForms)
            {
                Program.Translation.TranslateForm(form);
            }
        }

        #endregion
    }
}
