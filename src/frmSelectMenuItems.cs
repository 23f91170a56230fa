/*
 * Shows a checklist of the main form's action menu items, grouped by category, where a checked box
 * means the item is shown. Each box starts checked when its menu item is enabled. When the window
 * closes, including when it loses focus, the Names of the unchecked items are written to the
 * HiddenMenuItems setting and the settings are saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DolphinTextEditorMenu.Properties;

namespace DolphinTextEditorMenu
{
    public class frmSelectMenuItems : Form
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
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView lstMenuItems;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lstMenuItems = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.SuspendLayout();
            //
            //label1
            //
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(335, 19);
            this.label1.TabIndex = 1;
            this.label1.Text = "Please select the menu items that you want displayed:";
            //
            //lstMenuItems
            //
            this.lstMenuItems.CheckBoxes = true;
            this.lstMenuItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1 });
            this.lstMenuItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstMenuItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstMenuItems.HideSelection = false;
            this.lstMenuItems.LabelWrap = false;
            this.lstMenuItems.Location = new System.Drawing.Point(8, 27);
            this.lstMenuItems.MultiSelect = false;
            this.lstMenuItems.Name = "lstMenuItems";
            this.lstMenuItems.Size = new System.Drawing.Size(335, 332);
            this.lstMenuItems.TabIndex = 2;
            this.lstMenuItems.UseCompatibleStateImageBehavior = false;
            this.lstMenuItems.View = System.Windows.Forms.View.Details;
            //
            //frmSelectMenuItems
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(351, 367);
            this.Controls.Add(this.lstMenuItems);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = Resources.Dolphin;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(359, 401);
            this.Name = "frmSelectMenuItems";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select menu items";
            this.Deactivate += new System.EventHandler(this.frmSelectMenuItems_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSelectMenuItems_FormClosing);
            this.ResumeLayout(false);

        }

        #region " Locals "

        private frmMain fMainForm;

        #endregion

        #region " Constructor "

        public frmSelectMenuItems(frmMain mainForm)
        {
            // fMainForm must be set before DisplayMenuItems runs, since it reads ActionMenu, and
            // InitializeComponent must run before that so lstMenuItems exists.
            fMainForm = mainForm;
            InitializeComponent();
            DisplayMenuItems();
            Program.Translation.TranslateForm(this);
        }

        #endregion

        #region " Events "

        private void frmSelectMenuItems_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Losing focus closes the form, which raises FormClosing and saves, so clicking elsewhere
        /// acts as a confirm.
        /// </summary>
        private void frmSelectMenuItems_Deactivate(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
        
        #region " Methods "

        private void DisplayMenuItems()
        {
            foreach (ToolStripMenuItem parent in this.fMainForm.ActionMenu.Items)
            {
                var group = new ListViewGroup(parent.Text, HorizontalAlignment.Left);
                this.lstMenuItems.Groups.Add(group);

                foreach (ToolStripDropDownItem child in parent.DropDownItems)
                {
                    // Children whose text ends in "..." get no checkbox, so they can never be
                    // written to the hidden list.
                    if (!child.Text.EndsWith("..."))
                    {
                        var item = new ListViewItem(child.Text, group);
                        // Tag keeps the untranslated Name that SaveSettings stores, while Text is
                        // only for display.
                        item.Tag = child.Name;
                        item.Checked = child.Enabled;
                        this.lstMenuItems.Items.Add(item);
                    }
                }
            }

            // A width of -1 sizes the single column to its longest item.
            lstMenuItems.Columns[0].Width = -1;
        }

        private void SaveSettings()
        {
            // The setting is rebuilt from scratch on each save, so any name not listed in the view
            // is dropped from it.
            Settings.Default.HiddenMenuItems.Clear();

            foreach (ListViewItem item in this.lstMenuItems.Items)
            {
                if (!item.Checked)
                {
                    Settings.Default.HiddenMenuItems.Add(item.Tag.ToString());
                }
            }

            Settings.Default.Save();
        }

        #endregion
    }
}
