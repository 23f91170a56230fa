/*
 * Counts the words, whitespace characters, characters and lines of the text passed to the
 * constructor. It shows them as seven caption and count rows in a two-column list. The counting
 * runs once, in the constructor. Each caption is translated as its row is added. The copy button
 * joins the rows, one "caption count" line each, onto the clipboard in the current language.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DolphinTextEditorMenu.Classes;
using DolphinTextEditorMenu.Properties;

namespace DolphinTextEditorMenu
{
    /// <summary>
    /// Shows the word, character and line counts of a text. It is not modal, so more text can be
    /// selected while it is open.
    /// </summary>
    public class frmWordCount : Form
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
        private System.Windows.Forms.Label lblHeading;
        private System.Windows.Forms.ListView lstCounts;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button btnCopy;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.lblHeading = new System.Windows.Forms.Label();
            this.lstCounts = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.btnCopy = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            //lblHeading
            //
            this.lblHeading.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeading.Font = new System.Drawing.Font("Verdana", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeading.Location = new System.Drawing.Point(8, 8);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(275, 22);
            this.lblHeading.TabIndex = 0;
            this.lblHeading.Text = "  Word count";
            //
            //lstCounts
            //
            this.lstCounts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            this.lstCounts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstCounts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstCounts.Location = new System.Drawing.Point(8, 30);
            this.lstCounts.Name = "lstCounts";
            this.lstCounts.Size = new System.Drawing.Size(275, 150);
            this.lstCounts.TabIndex = 1;
            this.lstCounts.UseCompatibleStateImageBehavior = false;
            this.lstCounts.View = System.Windows.Forms.View.Details;
            //
            //btnCopy
            //
            this.btnCopy.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnCopy.Location = new System.Drawing.Point(8, 180);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(275, 25);
            this.btnCopy.TabIndex = 2;
            this.btnCopy.Text = "Copy to clipboard";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            //
            //frmWordCount
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(291, 213);
            this.Controls.Add(this.lstCounts);
            this.Controls.Add(this.lblHeading);
            this.Controls.Add(this.btnCopy);
            this.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = Resources.Dolphin;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmWordCount";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Word count";
            this.ResumeLayout(false);

        }

        #region " Constructor "

        public frmWordCount(string text)
        {
            InitializeComponent();
            DisplayCounts(text);
            Program.Translation.TranslateForm(this);
        }

        #endregion

        #region " Events "

        private void btnCopy_Click(object sender, EventArgs e)
        {
            var lines = new List<string>();
            foreach (ListViewItem item in this.lstCounts.Items)
            {
                // Column 0 holds the translated caption and sub-item 1 the count, giving lines
                // such as "Words: 4".
                lines.Add(item.Text + " " + item.SubItems[1].Text);
            }
            // Seven rows are always added, so the joined text is never empty. There is no trailing
            // line break.
            Clipboard.SetText(string.Join(Environment.NewLine, lines));
        }

        #endregion

        #region " Methods "

        private void DisplayCounts(string text)
        {
            // Lines split as ProcessText splits them, and words on Program.WhiteSpaces.
            string[] lines = text.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            int words = 0;
            int spaces = 0;
            int characters = 0;
            int paragraphs = 0;
            foreach (string line in lines)
            {
                // For "one two\tthree", "  " and "four", the words are 3 + 0 + 1 = 4, the spaces
                // and tabs are 2 + 2 + 0 = 4, and the characters are 13 + 2 + 4 = 19.
                words += line.Split(Program.WhiteSpaces, StringSplitOptions.RemoveEmptyEntries).Length;
                foreach (char character in line)
                {
                    if (Array.IndexOf(Program.WhiteSpaces, character) >= 0)
                    {
                        spaces++;
                    }
                }
                characters += line.Length;
                // A line holding only whitespace counts as blank, not as a paragraph. In the
                // example above, 2 of the 3 lines are paragraphs.
                if (line.Trim(Program.WhiteSpaces).Length > 0)
                {
                    paragraphs++;
                }
            }
            // Total characters minus whitespace: 19 − 4 = 15 in the example.
            int nonBlankCharacters = characters - spaces;

            AddCount("Words:", words);
            AddCount("Non-blank characters:", nonBlankCharacters);
            AddCount("Spaces / tabs:", spaces);
            // Equal to characters; it is rebuilt from the two parts shown above it.
            AddCount("Total characters:", nonBlankCharacters + spaces);
            AddCount("Paragraphs:", paragraphs);
            // Every line is either a paragraph or blank, so the difference is the blank count: 3 −
            // 2 = 1.
            AddCount("Blank lines:", lines.Length - paragraphs);
            AddCount("Total lines:", lines.Length);

            // A width of -1 sizes each column to its longest item text.
            this.lstCounts.Columns[0].Width = -1;
            this.lstCounts.Columns[1].Width = -1;
        }

        private void AddCount(string caption, int count)
        {
            this.lstCounts.Items.Add(new ListViewItem(new[] { caption.Translate(), count.ToString() }));
        }

        #endregion
    }
}
