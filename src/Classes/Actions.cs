/*
 * Builds the two-level action menu: eight category items, each holding a submenu of leaf items
 * that CreateMenuItem makes from TextAction values. Every leaf gets the click handler passed in by
 * the caller and is named after its TextAction, so that handler and the menu selection form can
 * tell actions apart by Name. Displayed texts go through Translate. Images are attached only when
 * the ShowMenuIcons setting is on, and that setting is checked for both levels.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DolphinTextEditorMenu.Properties;

namespace DolphinTextEditorMenu.Classes
{
    /// <summary>
    /// Holds no state, so each call to CreateMenuItems builds new item objects and subscribes
    /// clickEvent to them again.
    /// </summary>
    public static class Actions
    {
        /// <summary>
        /// Create the action menu items, grouped into sub menus by category
        /// </summary>
        public static ToolStripMenuItem[] CreateMenuItems(EventHandler clickEvent)
        {
            // The order of each array is the order shown in its submenu, and every item in one
            // category shares that category's icon.
            ToolStripMenuItem[] subMenuAddTo = {
                    CreateMenuItem(TextAction.AppendText, clickEvent, Resources.add_to_lines),
                    CreateMenuItem(TextAction.PrependText, clickEvent, Resources.add_to_lines),
                    CreateMenuItem(TextAction.AppendNumber, clickEvent, Resources.add_to_lines),
                    CreateMenuItem(TextAction.PrependNumber, clickEvent, Resources.add_to_lines),
                    CreateMenuItem(TextAction.LineSpacing, clickEvent, Resources.add_to_lines)
                    };

            ToolStripMenuItem[] subMenuSortLines = {
                    CreateMenuItem(TextAction.SortLinesAscendingText, clickEvent, Resources.sort_lines),
                    CreateMenuItem(TextAction.SortLinesDescendingText, clickEvent, Resources.sort_lines),
                    CreateMenuItem(TextAction.SortLinesAscendingNumeric, clickEvent, Resources.sort_lines),
                    CreateMenuItem(TextAction.SortLinesDescendingNumeric, clickEvent, Resources.sort_lines),
                    CreateMenuItem(TextAction.SortLinesLength, clickEvent, Resources.sort_lines),
                    CreateMenuItem(TextAction.SortLinesReverse, clickEvent, Resources.sort_lines),
                    CreateMenuItem(TextAction.SortLinesShuffle, clickEvent, Resources.sort_lines)
                    };

            ToolStripMenuItem[] subMenuRemove = {
                    CreateMenuItem(TextAction.RemoveBlankLines, clickEvent, Resources.remove),
                    CreateMenuItem(TextAction.RemoveCharsLeading, clickEvent, Resources.remove),
                    CreateMenuItem(TextAction.RemoveCharsTrailing, clickEvent, Resources.remove),
                    CreateMenuItem(TextAction.RemoveDuplicates, clickEvent, Resources.remove),
                    CreateMenuItem(TextAction.RemoveSpacesLeading, clickEvent, Resources.remove),
                    CreateMenuItem(TextAction.RemoveSpacesTrailing, clickEvent, Resources.remove),
                    CreateMenuItem(TextAction.RemoveLinesStartingWith, clickEvent, Resources.remove),
                    CreateMenuItem(TextAction.RemoveLinesEndingWith, clickEvent, Resources.remove)
                    };

            ToolStripMenuItem[] subMenuConvert = {
                    CreateMenuItem(TextAction.CaseUpper, clickEvent, Resources.change_case),
                    CreateMenuItem(TextAction.CaseLower, clickEvent, Resources.change_case),
                    CreateMenuItem(TextAction.CaseTitle, clickEvent, Resources.change_case),
                    CreateMenuItem(TextAction.CaseSentence, clickEvent, Resources.change_case),
                    CreateMenuItem(TextAction.CaseInvert, clickEvent, Resources.change_case),
                    CreateMenuItem(TextAction.CaseRandom, clickEvent, Resources.change_case),
                    CreateMenuItem(TextAction.CaseKatakana, clickEvent, Resources.change_case),
                    CreateMenuItem(TextAction.CaseHiragana, clickEvent, Resources.change_case),
                    CreateMenuItem(TextAction.CaseHalfwidth, clickEvent, Resources.change_case),
                    CreateMenuItem(TextAction.CaseFullwidth, clickEvent, Resources.change_case)
                    };

            ToolStripMenuItem[] subMenuAlign = {
                    CreateMenuItem(TextAction.AlignLeft, clickEvent, Resources.align),
                    CreateMenuItem(TextAction.AlignCenter, clickEvent, Resources.align),
                    CreateMenuItem(TextAction.AlignRight, clickEvent, Resources.align)
                    };

            ToolStripMenuItem[] subMenuClean = {
                    CreateMenuItem(TextAction.CleanPlainText, clickEvent, Resources.clean),
                    CreateMenuItem(TextAction.CleanHtmlTags, clickEvent, Resources.clean),
                    CreateMenuItem(TextAction.CleanBbcodeTags, clickEvent, Resources.clean)
                    };

            ToolStripMenuItem[] subMenuWrap = {
                    CreateMenuItem(TextAction.WrapSentence, clickEvent, Resources.wrap),
                    CreateMenuItem(TextAction.WrapWord, clickEvent, Resources.wrap),
                    CreateMenuItem(TextAction.WrapCharacter, clickEvent, Resources.wrap)
                    };

            // The last three entries take Resources.blank instead of Resources.other, so with
            // icons on they show that image rather than the category one.
            ToolStripMenuItem[] subMenuOther = {
                    CreateMenuItem(TextAction.OtherRepeatText, clickEvent, Resources.other),
                    CreateMenuItem(TextAction.OtherWordCount, clickEvent, Resources.other),
                    CreateMenuItem(TextAction.OtherJoinUpLines, clickEvent, Resources.other),
                    CreateMenuItem(TextAction.OtherGetFileNames, clickEvent, Resources.other),
                    CreateMenuItem(TextAction.OtherOptions, clickEvent, Resources.blank),
                    CreateMenuItem(TextAction.OtherDonate, clickEvent, Resources.blank),
                    CreateMenuItem(TextAction.OtherMenuItems, clickEvent, Resources.blank)
                    };

            ToolStripMenuItem[] menuActions;

            // ShowMenuIcons is read here for the category items and again in CreateMenuItem for
            // the leaves, so with it off neither level shows an image.
            if (Settings.Default.ShowMenuIcons)
            {
                // Category items get text, image and submenu but no click handler, so only leaf
                // items run the caller's handler.
                menuActions = new ToolStripMenuItem[] {
                    new ToolStripMenuItem("Add to lines".Translate(), Resources.add_to_lines, subMenuAddTo),
                    new ToolStripMenuItem("Sort lines".Translate(), Resources.sort_lines, subMenuSortLines),
                    new ToolStripMenuItem("Remove".Translate(), Resources.remove, subMenuRemove),
                    new ToolStripMenuItem("Change case".Translate(), Resources.change_case, subMenuConvert),
                    new ToolStripMenuItem("Align".Translate(), Resources.align, subMenuAlign),
                    new ToolStripMenuItem("Clean".Translate(), Resources.clean, subMenuClean),
                    new ToolStripMenuItem("Wrap".Translate(), Resources.wrap, subMenuWrap),
                    new ToolStripMenuItem("Other".Translate(), Resources.other, subMenuOther)
                };
            }
            else
            {
                // These are the same eight categories in the same order, only with a null image.
                menuActions = new ToolStripMenuItem[] {
                    new ToolStripMenuItem("Add to lines".Translate(), null, subMenuAddTo),
                    new ToolStripMenuItem("Sort lines".Translate(), null, subMenuSortLines),
                    new ToolStripMenuItem("Remove".Translate(), null, subMenuRemove),
                    new ToolStripMenuItem("Change case".Translate(), null, subMenuConvert),
                    new ToolStripMenuItem("Align".Translate(), null, subMenuAlign),
                    new ToolStripMenuItem("Clean".Translate(), null, subMenuClean),
                    new ToolStripMenuItem("Wrap".Translate(), null, subMenuWrap),
                    new ToolStripMenuItem("Other".Translate(), null, subMenuOther)
                };
            }

            // The caller gets eight category items in a fixed order, with every action item nested
            // one level below them.
            return menuActions;
        }

        /// <summary>
        /// Builds one leaf item: the enum name becomes Name, and Title() passed through Translate
        /// becomes the visible Text.
        /// </summary>
        private static ToolStripMenuItem CreateMenuItem(TextAction action, EventHandler clickEvent, Image icon)
        {
            var menuItem = new ToolStripMenuItem();
            // Name stays untranslated, so for example TextAction.SortLinesReverse gives the Name
            // "SortLinesReverse" in every language, and frmSelectMenuItems stores this Name as the
            // key for hidden items.
            menuItem.Name = action.ToString();
            menuItem.Text = action.Title().Translate();
            
            // With icons off, Image is left unset even though an icon was passed in.
            if (Settings.Default.ShowMenuIcons)
            {
                menuItem.Image = icon;
            }
            
            // Each leaf is wired to the caller's handler, which receives the clicked item as
            // sender.
            menuItem.Click += clickEvent;
            
            return menuItem;
        }
    }
}
