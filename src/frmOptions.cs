/*
 * Lets the user choose the hotkey's modifier and key, turn the startup shortcut on or off, and
 * switch menu colour-coding. The constructor fills both drop-down lists from the values SpecialKey
 * allows and selects the saved ones. It also records whether a startup shortcut exists and sets
 * the check boxes to match. On Ok the choices go into Settings as enum member names. The shortcut
 * is created or deleted only if the check box no longer matches what was found on opening. The
 * hotkey is then re-registered against the main form.
 */
using System;
using System.Windows.Forms;
using DolphinTextEditorMenu.Classes;
using DolphinTextEditorMenu.Properties;

namespace DolphinTextEditorMenu
{
    /// <summary>
    /// The hotkey, the startup shortcut and the menu icons. Ok saves them and registers the hotkey.
    /// </summary>
    public class frmOptions : Form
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
        private System.Windows.Forms.GroupBox grpHotkey;
        private System.Windows.Forms.Label lblHotkey;
        private System.Windows.Forms.Label lblModifier;
        private System.Windows.Forms.ComboBox cboModifier;
        private System.Windows.Forms.Label lblKey;
        private System.Windows.Forms.ComboBox cboKey;
        private System.Windows.Forms.CheckBox chkStartup;
        private System.Windows.Forms.CheckBox chkShowMenuIcons;
        private System.Windows.Forms.Button btnOk;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.grpHotkey = new System.Windows.Forms.GroupBox();
            this.lblHotkey = new System.Windows.Forms.Label();
            this.lblModifier = new System.Windows.Forms.Label();
            this.cboModifier = new System.Windows.Forms.ComboBox();
            this.lblKey = new System.Windows.Forms.Label();
            this.cboKey = new System.Windows.Forms.ComboBox();
            this.chkStartup = new System.Windows.Forms.CheckBox();
            this.chkShowMenuIcons = new System.Windows.Forms.CheckBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.grpHotkey.SuspendLayout();
            this.SuspendLayout();
            //
            //grpHotkey
            //
            this.grpHotkey.Controls.Add(this.lblHotkey);
            this.grpHotkey.Controls.Add(this.lblModifier);
            this.grpHotkey.Controls.Add(this.cboModifier);
            this.grpHotkey.Controls.Add(this.lblKey);
            this.grpHotkey.Controls.Add(this.cboKey);
            this.grpHotkey.Location = new System.Drawing.Point(8, 8);
            this.grpHotkey.Name = "grpHotkey";
            this.grpHotkey.Size = new System.Drawing.Size(335, 112);
            this.grpHotkey.TabIndex = 0;
            this.grpHotkey.TabStop = false;
            this.grpHotkey.Text = "Hotkey";
            //
            //lblHotkey
            //
            this.lblHotkey.Location = new System.Drawing.Point(8, 18);
            this.lblHotkey.Name = "lblHotkey";
            this.lblHotkey.Size = new System.Drawing.Size(319, 32);
            this.lblHotkey.TabIndex = 0;
            this.lblHotkey.Text = "The hotkey is the keyboard shortcut that will display the text menu.";
            //
            //lblModifier
            //
            this.lblModifier.Location = new System.Drawing.Point(8, 56);
            this.lblModifier.Name = "lblModifier";
            this.lblModifier.Size = new System.Drawing.Size(150, 16);
            this.lblModifier.TabIndex = 1;
            this.lblModifier.Text = "Modifier";
            //
            //cboModifier
            //
            this.cboModifier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModifier.Location = new System.Drawing.Point(8, 76);
            this.cboModifier.Name = "cboModifier";
            this.cboModifier.Size = new System.Drawing.Size(150, 21);
            this.cboModifier.TabIndex = 2;
            //
            //lblKey
            //
            this.lblKey.Location = new System.Drawing.Point(176, 56);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(150, 16);
            this.lblKey.TabIndex = 3;
            this.lblKey.Text = "Key";
            //
            //cboKey
            //
            this.cboKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKey.Location = new System.Drawing.Point(176, 76);
            this.cboKey.Name = "cboKey";
            this.cboKey.Size = new System.Drawing.Size(150, 21);
            this.cboKey.TabIndex = 4;
            //
            //chkStartup
            //
            this.chkStartup.Location = new System.Drawing.Point(16, 128);
            this.chkStartup.Name = "chkStartup";
            this.chkStartup.Size = new System.Drawing.Size(319, 20);
            this.chkStartup.TabIndex = 1;
            this.chkStartup.Text = "Launch when your PC starts";
            //
            //chkShowMenuIcons
            //
            this.chkShowMenuIcons.Location = new System.Drawing.Point(16, 152);
            this.chkShowMenuIcons.Name = "chkShowMenuIcons";
            this.chkShowMenuIcons.Size = new System.Drawing.Size(319, 20);
            this.chkShowMenuIcons.TabIndex = 2;
            this.chkShowMenuIcons.Text = "Colour-code menu items";
            //
            //btnOk
            //
            this.btnOk.Location = new System.Drawing.Point(268, 180);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            //
            //frmOptions
            //
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(351, 211);
            this.Controls.Add(this.grpHotkey);
            this.Controls.Add(this.chkStartup);
            this.Controls.Add(this.chkShowMenuIcons);
            this.Controls.Add(this.btnOk);
            this.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = Resources.Dolphin;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Options";
            this.grpHotkey.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region " Locals "

        /// <summary>
        /// Passed to SpecialKey.SetHotKey on Ok, so the hotkey is registered against the main form.
        /// </summary>
        private frmMain fMainForm;
        private readonly SpecialKey fSpecialKey = new SpecialKey();
        /// <summary>
        /// Whether a shortcut existed when the form opened. Ok compares the check box with it, so
        /// nothing is created or deleted unless the user changed the box.
        /// </summary>
        private bool fStartupShortcutExists;

        #endregion

        #region " Constructor "

        public frmOptions(frmMain mainForm)
        {
            fMainForm = mainForm;
            InitializeComponent();
            // Translated before the lists are filled, so no key name is taken for a caption.
            Program.Translation.TranslateForm(this);
            DisplaySettings();
        }

        #endregion

        #region " Events "

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Member names, which SpecialKey reads back with ToEnumeration.
            Settings.Default.HotModifier = this.cboModifier.SelectedItem.ToString();
            Settings.Default.HotKey = this.cboKey.SelectedItem.ToString();
            Settings.Default.ShowMenuIcons = this.chkShowMenuIcons.Checked;
            Settings.Default.Save();

            // For example, if the box is ticked and a shortcut already existed, nothing happens.
            // If it is unticked and one existed, the shortcut is deleted.
            if (this.chkStartup.Checked != fStartupShortcutExists)
            {
                if (this.chkStartup.Checked)
                {
                    StartupShortcut.StartupShortcutCreate();
                }
                else
                {
                    StartupShortcut.StartupShortcutDelete();
                }
            }

            // Runs after Settings.Save, so SpecialKey can read the new names back from Settings.
            fSpecialKey.SetHotKey(fMainForm);
            this.Close();
        }

        #endregion

        #region " Methods "

        private void DisplaySettings()
        {
            foreach (HotModifierKeys modifier in fSpecialKey.HotModifiers)
            {
                this.cboModifier.Items.Add(modifier);
            }
            // The list holds boxed enum values, so the saved name is turned back into a member
            // first. A plain string would match no item.
            this.cboModifier.SelectedItem = Settings.Default.HotModifier.ToEnumeration(typeof(HotModifierKeys));
            foreach (Keys key in fSpecialKey.HotKeys)
            {
                this.cboKey.Items.Add(key);
            }
            this.cboKey.SelectedItem = Settings.Default.HotKey.ToEnumeration(typeof(Keys));

            try
            {
                fStartupShortcutExists = StartupShortcut.StartupShortcutExists();
            }
            catch
            {
                // No Startup folder to look in, so no shortcut.
                fStartupShortcutExists = false;
            }
            // Set from the field, so this box and the comparison on Ok start from the same value.
            this.chkStartup.Checked = fStartupShortcutExists;
            this.chkShowMenuIcons.Checked = Settings.Default.ShowMenuIcons;
        }

        #endregion
    }
}
