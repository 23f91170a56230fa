using System;
using System.ComponentModel;
using System.Windows.Forms;
using DolphinTextEditorMenu.Classes;
using DolphinTextEditorMenu.Properties;

namespace DolphinTextEditorMenu
{
    /// <summary>
    /// The hidden main form. It holds the tray icon, takes the hotkey and shows the action menu
    /// over the window that had the focus.
    /// </summary>
    public class frmMain : Form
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
        private System.Windows.Forms.NotifyIcon notifyIcon;
        public System.Windows.Forms.ContextMenuStrip TrayMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuOptions;
        private System.Windows.Forms.ToolStripMenuItem mnuLanguage;
        private System.Windows.Forms.ToolStripMenuItem mnuClose;
        public System.Windows.Forms.ContextMenuStrip ActionMenu;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.TrayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.ActionMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TrayMenu.SuspendLayout();
            this.SuspendLayout();
            //
            //notifyIcon
            //
            this.notifyIcon.ContextMenuStrip = this.TrayMenu;
            this.notifyIcon.Icon = Resources.Dolphin;
            this.notifyIcon.Text = "Dolphin Text Editor Menu";
            this.notifyIcon.Visible = true;
            //
            //TrayMenu
            //
            this.TrayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuOptions, this.mnuLanguage, this.mnuClose });
            this.TrayMenu.Name = "TrayMenu";
            //
            //mnuOptions
            //
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Text = "Options...";
            this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
            //
            //mnuLanguage
            //
            this.mnuLanguage.Name = "mnuLanguage";
            this.mnuLanguage.Text = "Language...";
            this.mnuLanguage.Click += new System.EventHandler(this.mnuLanguage_Click);
            //
            //mnuClose
            //
            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Text = "Close";
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            //
            //ActionMenu
            //
            this.ActionMenu.Name = "ActionMenu";
            //
            //frmMain
            //
            this.ClientSize = new System.Drawing.Size(120, 40);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = Resources.Dolphin;
            this.Name = "frmMain";
            this.ShowInTaskbar = false;
            this.Text = "Dolphin Text Editor Menu";
            this.TrayMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region " Locals "

        private readonly SpecialKey fSpecialKey = new SpecialKey();

        // The window that had the focus when the hotkey was pressed, which the action works on.
        private IntPtr fStoredWindowHandle;

        #endregion

        #region " Constructor "

        public frmMain()
        {
            InitializeComponent();
            CreateActionMenu();
            Program.Translation.ApplyLanguageToToolStrip(this.TrayMenu);
        }

        #endregion

        #region " Events "

        // The form is never put on screen, with or without a window manager. The first Show, from
        // Application.Run, registers the hotkey, which makes the handle that takes it.
        protected override void SetVisibleCore(bool value)
        {
            if (!this.IsHandleCreated)
            {
                fSpecialKey.SetHotKey(this);
            }
            base.SetVisibleCore(false);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == (int)WindowsMessages.WM_HOTKEY)
            {
                fStoredWindowHandle = DllImport.GetForegroundWindow();
                // Built anew each time, so settings and language changes show in the next menu.
                CreateActionMenu();
                this.ActionMenu.Show(Cursor.Position);
            }
            base.WndProc(ref m);
        }

        private void ActionMenu_Click(object sender, EventArgs e)
        {
            ProcessText.Execute(this, ((ToolStripItem)sender).Name, fStoredWindowHandle);
        }

        private void mnuOptions_Click(object sender, EventArgs e)
        {
            OpenForm(FormType.Options);
        }

        private void mnuLanguage_Click(object sender, EventArgs e)
        {
            OpenForm(FormType.Language);
        }

        private void mnuClose_Click(object sender, EventArgs e)
        {
            fSpecialKey.UnregisterHotkey(this);
            Settings.Default.Save();
            PromptValues.Default.Save();
            this.notifyIcon.Visible = false;
            Application.Exit();
        }

        #endregion

        #region " Methods "

        private void CreateActionMenu()
        {
            this.ActionMenu.Items.Clear();
            this.ActionMenu.Items.AddRange(Actions.CreateMenuItems(ActionMenu_Click));

            foreach (ToolStripMenuItem parent in this.ActionMenu.Items)
            {
                foreach (ToolStripItem child in parent.DropDownItems)
                {
                    // frmSelectMenuItems reads Enabled to tick its check boxes.
                    if (Settings.Default.HiddenMenuItems.Contains(child.Name))
                    {
                        child.Visible = false;
                        child.Enabled = false;
                    }
                }
            }
        }

        public void OpenForm(FormType formType)
        {
            OpenForm(formType, "");
        }

        public void OpenForm(FormType formType, string text)
        {
            // About, Help and IgnoredPrograms have no form here.
            switch (formType)
            {
                case FormType.Donate:
                    new frmDonate().Show();
                    break;
                case FormType.Language:
                    new frmLanguage(this).Show();
                    break;
                case FormType.Options:
                    new frmOptions(this).Show();
                    break;
                case FormType.SelectMenuItems:
                    new frmSelectMenuItems(this).Show();
                    break;
                case FormType.WordCount:
                    new frmWordCount(text).Show();
                    break;
            }
        }

        #endregion
    }
}
