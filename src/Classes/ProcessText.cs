using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DolphinTextEditorMenu.Properties;

namespace DolphinTextEditorMenu.Classes
{
    /// <summary>
    /// Runs one menu action on the text selected in another window. The text is copied out through
    /// the clipboard, changed here, then pasted back. The user's clipboard is stored first and
    /// restored afterwards.
    /// </summary>
    public class ProcessText
    {
        /// <summary>
        /// The current culture's TextInfo is read once, when the type is first used. The upper,
        /// lower, title and sentence case actions all use that culture.
        /// </summary>
        static TextInfo fTextInfo = CultureInfo.CurrentCulture.TextInfo;

        // Public interface for processing text actions
        public static void Execute(frmMain mainForm, String NodeText, IntPtr storedWindowHandle)
        {
            // None is the fallback. It is kept when no enum name matches NodeText, and then no
            // text is touched.
            TextAction textAction = TextAction.None;
            String Input;
            StringBuilder Clipboard;

            // Find which text action to execute based on the string value in the main menu
            // e.g. NodeText = "AppendNumber" -> textAction = TextAction.AppendNumber
            try
            {
                // The match is an exact, case-sensitive compare of enum member names. Renaming a
                // TextAction member breaks any menu entry that still carries the old name.
                foreach (Enum enumTextAction in Enum.GetValues(typeof(TextAction)))
                {
                    if (enumTextAction.ToString() == NodeText)
                    {
                        textAction = (TextAction)enumTextAction;
                        break;
                    }
                }
            }
            catch { }

            // If we don't have a valid action then just switch back to the last active window
            if (textAction == TextAction.None)
            {
                // An unknown action only hands focus back to the window the menu was opened over.
                Common.DLLSetForegroundWindow(storedWindowHandle);
                return;
            }

            // Process the text action and build the return string if successful
            // Note: still need to restore the clipboard after this action has completed
            switch (textAction)
            {
                // The Other* entries open forms and return early. No copy or paste happens, and
                // nothing is stored that needs restoring.
                case TextAction.OtherOptions:
                    mainForm.OpenForm(FormType.Options);
                    return;

                case TextAction.OtherDonate:
                    mainForm.OpenForm(FormType.Donate);
                    return;

                case TextAction.OtherWordCount:
                    GetSelectedText(out Clipboard, storedWindowHandle);
                    ClipboardExt.Restore();             // Form is non-modal so allow user to select more text whilst open
                    mainForm.OpenForm(FormType.WordCount, Clipboard.ToString());
                    return;

                case TextAction.OtherMenuItems:
                    mainForm.OpenForm(FormType.SelectMenuItems);
                    return;

                // Input is gathered before the copy. If the user cancels a prompt, the clipboard
                // is never stored or overwritten.
                default:
                    // Pop-up the dialog boxes to get user input
                    if (!GetInputs(textAction, mainForm, out Input))
                    {
                        Common.DLLSetForegroundWindow(storedWindowHandle);
                        return;
                    }

                    // Make the call to the automation layer to get the selected text and other windows info
                    GetSelectedText(out Clipboard, storedWindowHandle);

                    // Apply the requested text action
                    switch (textAction)
                    {
                        // Prepends
                        case TextAction.AppendNumber:           AppendNumber(ref Clipboard, Input); break;
                        case TextAction.AppendText:             AppendText(ref Clipboard, Input); break;
                        case TextAction.PrependNumber:          PrependNumber(ref Clipboard, Input); break;
                        case TextAction.PrependText:            PrependText(ref Clipboard, Input); break;
                        case TextAction.LineSpacing:            InsertLineSpacing(ref Clipboard, Input); break;

                        // Removes
                        case TextAction.RemoveBlankLines:       RemoveBlankLines(ref Clipboard); break;
                        case TextAction.RemoveCharsLeading:     RemoveCharsLeft(ref Clipboard, Input); break;
                        case TextAction.RemoveCharsTrailing:    RemoveCharsRight(ref Clipboard, Input); break;
                        case TextAction.RemoveDuplicates:       RemoveDuplicates(ref Clipboard); break;
                        case TextAction.RemoveSpacesLeading:    RemoveSpacesLeading(ref Clipboard); break;
                        case TextAction.RemoveSpacesTrailing:   RemoveSpacesTrailing(ref Clipboard); break;
                        case TextAction.RemoveLinesStartingWith: RemoveLinesStartingWith(ref Clipboard, Input); break;
                        case TextAction.RemoveLinesEndingWith: RemoveLinesEndingWith(ref Clipboard, Input); break;

                        // Sorts
                        case TextAction.SortLinesAscendingText: SortText(ref Clipboard, SortDirection.Ascending); break;
                        case TextAction.SortLinesDescendingText: SortText(ref Clipboard, SortDirection.Descending); break;
                        case TextAction.SortLinesAscendingNumeric: SortNumber(ref Clipboard, SortDirection.Ascending); break;
                        case TextAction.SortLinesDescendingNumeric: SortNumber(ref Clipboard, SortDirection.Descending); break;
                        case TextAction.SortLinesLength: SortLength(ref Clipboard); break;
                        case TextAction.SortLinesReverse: SortText(ref Clipboard, SortDirection.Reverse); break;
                        case TextAction.SortLinesShuffle: ShuffleText(ref Clipboard); break;

                        // Case
                        case TextAction.CaseUpper:              Clipboard = new StringBuilder(fTextInfo.ToUpper(Clipboard.ToString())); break;
                        case TextAction.CaseLower:              Clipboard = new StringBuilder(fTextInfo.ToLower(Clipboard.ToString())); break;
                        // Lower-casing first matters because ToTitleCase leaves words that are
                        // entirely upper case as they are. With that step, "HELLO world" becomes
                        // "Hello World".
                        case TextAction.CaseTitle:              Clipboard = new StringBuilder(fTextInfo.ToLower(Clipboard.ToString())); Clipboard = new StringBuilder(fTextInfo.ToTitleCase(Clipboard.ToString())); break;
                        case TextAction.CaseSentence:           ChangeToSentenceCase(ref Clipboard); break;
                        case TextAction.CaseInvert:             InvertCase(ref Clipboard); break;
                        case TextAction.CaseRandom:             RandomCase(ref Clipboard); break;
                        case TextAction.CaseHiragana:           JapaneseCase(ref Clipboard, Microsoft.VisualBasic.VbStrConv.Hiragana); break;
                        case TextAction.CaseKatakana:           JapaneseCase(ref Clipboard, Microsoft.VisualBasic.VbStrConv.Katakana); break;
                        case TextAction.CaseHalfwidth:          JapaneseCase(ref Clipboard, Microsoft.VisualBasic.VbStrConv.Narrow); break;
                        case TextAction.CaseFullwidth:          JapaneseCase(ref Clipboard, Microsoft.VisualBasic.VbStrConv.Wide); break;

                        // Cleaning text
                        case TextAction.CleanPlainText:         ConvertToPlainText(ref Clipboard); break;
                        // The lazy match with (.|\n) lets a single tag span line breaks. Each
                        // match stops at the first '>'.
                        case TextAction.CleanHtmlTags:          Clipboard = new StringBuilder(Regex.Replace(Clipboard.ToString(), @"<(.|\n)*?>", string.Empty)); break;
                        // This strips any bracketed run, not only BBCode tags. For example,
                        // "[b]hi[/b] [x]" becomes "hi ".
                        case TextAction.CleanBbcodeTags:        Clipboard = new StringBuilder(Regex.Replace(Clipboard.ToString(), @"\[[^]]+\]", string.Empty)); break;

                        // Other
                        case TextAction.OtherRepeatText:        RepeatText(ref Clipboard, Input); break;
                        // StringBuilder.Replace changes the builder in place and returns the same
                        // instance, so the assignment keeps the same object. With Input ", ", the
                        // text "a\r\nb" becomes "a, b".
                        case TextAction.OtherJoinUpLines:       Clipboard = Clipboard.Replace(Environment.NewLine, Input); break;
                        // File names are written straight to the clipboard and nothing is pasted.
                        // That is why focus is returned here and the method returns before the
                        // paste.
                        case TextAction.OtherGetFileNames:      GetFileNames(); Common.DLLSetForegroundWindow(storedWindowHandle); return;

                        // Alignment
                        case TextAction.AlignLeft: RemoveSpacesLeading(ref Clipboard); break;
                        case TextAction.AlignCenter: AlignTextCenter(ref Clipboard); break;
                        case TextAction.AlignRight: AlignTextRight(ref Clipboard); break;

                        // Wrap
                        case TextAction.WrapSentence: WrapSentence(ref Clipboard); break;
                        case TextAction.WrapCharacter: WrapCharacter(ref Clipboard, Input); break;
                        case TextAction.WrapWord: WrapWord(ref Clipboard, Input); break;

                        // This is not reachable, because OtherWordCount already returns in the
                        // outer switch. An action with no handler also returns without pasting.
                        case TextAction.OtherWordCount:
                            return;

                        default:
                            return;
                    }

                    // An empty result is replaced by a single space, so the paste always puts
                    // non-empty text on the clipboard.
                    if (Clipboard.Length == 0)
                    {
                        Clipboard = new StringBuilder(" ");
                    }

                    // Return focus to the last selected window before we paste the text back in
                    // - make sure we wait till the selection has definately changed
                    Common.DLLSetForegroundWindow(storedWindowHandle);
                    // This waits, pumping messages, until the stored window is really in the
                    // foreground, for at most about a second. A paste sent earlier could land in
                    // this program's own window.
                    for (int i = 0; i < 100 && DllImport.GetForegroundWindow() != storedWindowHandle; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }

                    // Set text and paste clipboard and then restore old one
                    ClipboardExt.SetText(Clipboard.ToString());
                    ClipboardExt.Paste();
                    ClipboardExt.Restore();
                    break;
            }
        }

        /// <summary>
        /// Shows the prompt needed for the action, if any, and saves the answer as the next
        /// default. It returns false only when the user cancels. Actions with no prompt return true
        /// with input left as "".
        /// </summary>
        private static Boolean GetInputs(TextAction textAction, frmMain mainForm, out String input)
        {
            input = "";

            switch (textAction)
            {
                // String input dialog boxes
                case TextAction.AppendText:
                    input = PromptValues.Default.AppendText;
                    if (GetInputString(mainForm, "Append with?".Translate(), ref input))
                    {
                        // Text answers are stored wrapped in quotes, so leading or trailing spaces
                        // survive in the settings. GetInputString strips the first and last
                        // character to get the value back. An answer of " x " is stored as "\" x
                        // \"".
                        PromptValues.Default.AppendText = "\"" + input + "\"";
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case TextAction.PrependText:
                    input = PromptValues.Default.PrependText;
                    if (GetInputString(mainForm, "Prepend with?".Translate(), ref input))
                    {
                        PromptValues.Default.PrependText = "\"" + input + "\"";
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                // Numerical input dialog boxes
                case TextAction.AppendNumber:
                    input = PromptValues.Default.AppendNumber;
                    if (GetInputInteger(mainForm, "Initial number?".Translate(), ref input))
                    {
                        // Integer answers are stored as typed, without quotes. GetInputInteger
                        // passes them back unchanged.
                        PromptValues.Default.AppendNumber = input;
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case TextAction.PrependNumber:
                    input = PromptValues.Default.PrependNumber;
                    if (GetInputInteger(mainForm, "Initial number?".Translate(), ref input))
                    {
                        PromptValues.Default.PrependNumber = input;
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case TextAction.LineSpacing:
                    input = PromptValues.Default.LineSpacing;
                    if (GetInputInteger(mainForm, "How many lines?".Translate(), ref input))
                    {
                        PromptValues.Default.LineSpacing = input;
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case TextAction.RemoveCharsLeading:
                    input = PromptValues.Default.RemoveCharsLeading;
                    if (GetInputInteger(mainForm, "Remove how many characters?".Translate(), ref input))
                    {
                        PromptValues.Default.RemoveCharsLeading = input;
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case TextAction.RemoveCharsTrailing:
                    input = PromptValues.Default.RemoveCharsTrailing;
                    if (GetInputInteger(mainForm, "Remove how many characters?".Translate(), ref input))
                    {
                        PromptValues.Default.RemoveCharsTrailing = input;
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case TextAction.RemoveLinesStartingWith:
                    input = PromptValues.Default.RemoveLinesStartingWith;
                    if (GetInputString(mainForm, "Starting with?".Translate(), ref input))
                    {
                        PromptValues.Default.RemoveLinesStartingWith = "\"" + input + "\"";
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case TextAction.RemoveLinesEndingWith:
                    input = PromptValues.Default.RemoveLinesEndingWith;
                    if (GetInputString(mainForm, "Ending with?".Translate(), ref input))
                    {
                        PromptValues.Default.RemoveLinesEndingWith = "\"" + input + "\"";
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case TextAction.OtherRepeatText:
                    input = PromptValues.Default.RepeatText;
                    if (GetInputInteger(mainForm, "Repeat how many times?".Translate(), ref input))
                    {
                        PromptValues.Default.RepeatText = input;
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case TextAction.OtherJoinUpLines:
                    input = PromptValues.Default.JoinUpLines;
                    if (GetInputString(mainForm, "Replace carriage return with?".Translate(), ref input))
                    {
                        PromptValues.Default.JoinUpLines = "\"" + input + "\"";
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case TextAction.WrapCharacter:
                    input = PromptValues.Default.WrapCharacter;
                    if (GetInputInteger(mainForm, "Wrap after how many characters?".Translate(), ref input))
                    {
                        PromptValues.Default.WrapCharacter = input;
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                case TextAction.WrapWord:
                    input = PromptValues.Default.WrapWord;
                    if (GetInputInteger(mainForm, "Wrap after how many characters?".Translate(), ref input))
                    {
                        PromptValues.Default.WrapWord = input;
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                // Actions without a prompt continue with input = "".
                default:
                    return true;
            }
        }

        // Trigger a 'Copy' and get the text from the clipboard 
        private static void GetSelectedText(out StringBuilder clipboardText, IntPtr storedWindowHandle)
        {
            // Store the current clipboard
            ClipboardExt.Store();

            // Make sure the Dolphin window has the focus again - needed because a call to DolphinMenu.exe window might have gained focus
            for (int i = 0; i < 100 && DllImport.GetForegroundWindow() != storedWindowHandle; i++)
            {
                // The loop repeats the call until the stored window reports being in front, for at
                // most about a second. A closed window, or one the system keeps back, leaves the
                // copy to the window that is in front.
                Common.DLLSetForegroundWindow(storedWindowHandle);
                Application.DoEvents();
                Thread.Sleep(10);
            }

            // Wait for the window to have focus
            for (int i = 0; i < 100; i++)
            {
                // Pumping messages 100 times gives the target window time to react to the focus
                // change before Ctrl+C is sent.
                Application.DoEvents();
            }

            // Send a CTRL+C and wait to get the text to load
            if (ClipboardExt.Copy())
            {
                // Only the text format of the copied data is read. A failed copy gives an empty
                // builder, so every action then works on "".
                clipboardText = new StringBuilder(Clipboard.GetText());
            }
            else
            {
                clipboardText = new StringBuilder();
            }
        }

        /// <summary>
        /// The stored value must be at least two characters, a quote at each end. "\"\"" maps to an
        /// empty initial value, and anything else has its first and last character dropped. The
        /// returned result is unquoted. The caller adds the quotes when saving.
        /// </summary>
        private static Boolean GetInputString(frmMain mainForm, String prompt, ref String input)
        {
            // Bring the main window to the front for displaying the box (otherwise it will go behind main window)
            mainForm.BringToFront();

            // Display new input box
            using (frmInputText f = new frmInputText())
            {
                f.Text = prompt;
                if (input == "\"\"")
                {
                    f.InitialValue = "";
                }
                else
                {
                    // For example, "\"abc\"" shows as "abc". A stored value shorter than two
                    // characters would make Substring throw.
                    f.InitialValue = input.Substring(1, input.Length - 2);
                }
                f.Location = mainForm.ActionMenu.Location;
                f.ShowDialog(mainForm);
                if (f.DialogResult != DialogResult.OK)
                {
                    return false;
                }
                else
                {
                    input = f.Result;
                }
            }

            return true;
        }

        /// <summary>
        /// The value goes in and comes out as a string. Each action parses it itself and applies
        /// its own fallback for bad or small numbers.
        /// </summary>
        private static Boolean GetInputInteger(frmMain mainForm, String prompt, ref String input)
        {
            // Bring the main window to the front for displaying the box (otherwise it will go behind main window)
            mainForm.BringToFront();

            // Display new input box
            using (frmInputInteger f = new frmInputInteger())
            {
                f.Text = prompt;
                f.InitialValue = input;
                f.Location = mainForm.ActionMenu.Location;
                f.ShowDialog(mainForm);
                if (f.DialogResult != DialogResult.OK)
                {
                    return false;
                }
                else
                {
                    input = f.Result;
                }
            }

            return true;
        }

        // Converts a block of text into a list of strings by splitting it on new line characters
        private static void SplitText(ref StringBuilder text, out List<String> lines)
        {
            // Only Environment.NewLine ("\r\n" on Windows) splits lines. A lone "\n" stays inside
            // a line.
            String[] seps = { Environment.NewLine };

            lines = new List<String>();
            // StringSplitOptions.None keeps empty lines. "a\r\n\r\nb" gives three entries, and ""
            // gives one empty entry.
            lines.AddRange(text.ToString().Split(seps, StringSplitOptions.None));
            // The caller's builder is replaced with an empty one. Every caller rebuilds its output
            // into it with AppendLine and then calls RemoveLastNewLine.
            text = new StringBuilder();
        }

        private static void SplitText(ref StringBuilder text, out List<StringBuilder> lines)
        {
            String[] seps = { Environment.NewLine };

            lines = new List<StringBuilder>();
            foreach (String s in text.ToString().Split(seps, StringSplitOptions.None))
            {
                lines.Add(new StringBuilder(s));
            }

            text = new StringBuilder();
        }

        private static void RemoveBlankLines(ref StringBuilder text)
        {
            List<String> lines;
            SplitText(ref text, out lines);

            foreach (String s in lines)
            {
                // A line made only of whitespace counts as blank and is dropped.
                if (s.Trim().Length != 0)
                {
                    text.AppendLine(s);
                }
            }

            RemoveLastNewLine(ref text);
        }

        // Alphabetically sort lines of text ignoring white spaces at the beginning and end of the lines.
        // -> Leave white space in the lines themselves in place
        // Support ascending, descending, and reverse sorting
        private static void SortText(ref StringBuilder text, SortDirection direction)
        {
            List<String> lines;

            // Split the text upq
            SplitText(ref text, out lines);

            // Sort the lines
            switch (direction)
            {
                case SortDirection.Ascending:
                case SortDirection.Descending:
                    SortList(ref lines, direction, true, false);
                    break;
                case SortDirection.Reverse:
                    // Reverse only flips the line order. "a\r\nc\r\nb" becomes "b\r\nc\r\na".
                    lines.Reverse();
                    break;
            }
            
            // Rebuild the string
            ListToText(ref lines, ref text);
        }

        // Lines are trimmed before comparing if trim is true
        // If length is true, shorter lines come first.
        private static void SortList(ref List<String> list, SortDirection direction, bool trim, bool length)
        {
            // In the comparer, descending is done by swapping the operands. The length check
            // always puts shorter lines first, whatever the direction.
            list.Sort(delegate(String Line1, String Line2)
            {
                if (trim)
                {
                    // Trimming applies only inside the comparison. The stored lines keep their
                    // whitespace.
                    Line1 = Line1.Trim();
                    Line2 = Line2.Trim();
                }

                if (length)
                {
                    int L1Length = Line1.Length;
                    int L2Length = Line2.Length;

                    int res = L1Length.CompareTo(L2Length);
                    if (res != 0)
                    {
                        return res;
                    }
                }

                if (direction == SortDirection.Ascending)
                {
                    // String.CompareTo is a culture-sensitive comparison under the current
                    // culture, not an ordinal one.
                    return Line1.CompareTo(Line2);
                }
                else
                {
                    return Line2.CompareTo(Line1);
                }
            });
        }

        // Numeric sort of the lines
        private static void SortNumber(ref StringBuilder text, SortDirection direction)
        {
            List<String> lines;

            // Split the text up
            SplitText(ref text, out lines);

            // Put the first number found in each line, padded with zeros to the longest number's
            // width (at least 10 characters), in front of the line
            int Width = 10;
            foreach (String s in lines)
            {
                Width = Math.Max(Width, GetNumberOnLeft(s).Length);
            }
            for (int i = 0; i < lines.Count; i++)
            {
                // Each line gets a key of that width prepended, so a plain text sort orders lines
                // by number. "item 42" becomes "0000000042item 42", and "a" (no digits) becomes
                // "0000000000a".
                lines[i] = GetNumberOnLeft(lines[i]).PadLeft(Width, '0') + lines[i];
            }

            // Sort the lines
            // This will put the numbers in the correct place now
            SortList(ref lines, direction, false, false);

            // Remove the temp number
            foreach (String s in lines)
            {
                // Substring(Width) takes off exactly the characters added above.
                text.AppendLine(s.Substring(Width));
            }

            RemoveLastNewLine(ref text);
        }

        private static String GetNumberOnLeft(String line)
        {
            String Collection = "";
            Boolean Found = false;

            foreach (char c in line)
            {
                // char.IsNumber accepts any Unicode numeric character, not just '0'-'9'. Only the
                // first unbroken run of them is collected, so "a12b34" gives "12".
                if (char.IsNumber(c))
                {
                    Found = true;
                    Collection = Collection + c;
                }
                else if (Found)
                {
                    break;
                }
            }

            // Right align to PAD to some max number
            Collection = Collection.PadLeft(10, '0');

            // The result is always at least 10 characters. A run longer than 10 digits is returned
            // whole.
            return Collection;
        }

        private static String GetNumberOnRight(String line)
        {
            String Collection = "";
            Boolean Found = false;

            // This is the mirror of GetNumberOnLeft. It scans from the end, so "a12b34" gives
            // "0000000034".
            for (int i = line.Length - 1; i >= 0; i--)
            {
                char c = line[i];

                if (char.IsNumber(c))
                {
                    Found = true;
                    Collection = c + Collection;
                }
                else if (Found)
                {
                    break;
                }
            }

            // Right align to PAD to some max number
            Collection = Collection.PadLeft(10, '0');

            return Collection;
        }

        // Sorts text by length - shortest first, longest last
        private static void SortLength(ref StringBuilder text)
        {
            List<String> lines;

            // Split the text up
            SplitText(ref text, out lines);

            // Sort by length first, then text
            SortList(ref lines, SortDirection.Ascending, false, true);

            // Rebuild the string
            ListToText(ref lines, ref text);
        }

        private static void AppendNumber(ref StringBuilder text, String input)
        {
            List<String> lines;
            int number;
            if (!int.TryParse(input, out number))
            {
                number = 0;
            }
            // A value that does not parse, or is below 1, starts the count at 0.
            if (number < 1)
            {
                number = 0;
            }

            // Split the text up
            SplitText(ref text, out lines);

            // Go through the lines, appending the current number
            int pos;
            foreach (String s in lines)
            {
                // The number goes after the last non-whitespace character, so trailing spaces stay
                // after it. A line that is empty or only whitespace gets no number and does not
                // advance the count. "a\r\n\r\nb" with 1 gives "a1", "", "b2".
                pos = FindEndChar(s);
                if (pos != -1)
                {
                    text.AppendLine(s.Insert(pos, number.ToString()));
                    number++;
                }
                else
                {
                    text.AppendLine(s);
                }
            }

            // Remove last new line
            RemoveLastNewLine(ref text);
        }

        private static void AppendText(ref StringBuilder text, String input)
        {
            List<String> lines;

            // Split the text up
            SplitText(ref text, out lines);

            // Go through the lines, appending the text
            int pos;
            foreach (String s in lines)
            {
                pos = FindEndChar(s);
                if (pos != -1)
                {
                    // The inserted text comes before any trailing whitespace, so "ab  " with "x"
                    // gives "abx  ".
                    text.AppendLine(s.Insert(pos, input));
                }
                else
                {
                    text.AppendLine(s);
                }
            }

            // Remove last new line
            RemoveLastNewLine(ref text);
        }

        private static void PrependNumber(ref StringBuilder text, String input)
        {
            List<String> lines;
            int number;
            if (!int.TryParse(input, out number))
            {
                number = 0;
            }
            if (number < 1)
            {
                number = 0;
            }

            // Split the text up
            SplitText(ref text, out lines);

            // Go through the lines, prepending the current number
            int pos;
            foreach (String s in lines)
            {
                // The number goes at the first non-whitespace character, so indentation is kept in
                // front of it. "  ab" with 5 gives "  5ab".
                pos = FindStartChar(s);
                if (pos != -1)
                {
                    text.AppendLine(s.Insert(pos, number.ToString()));
                    number++;
                }
                else
                {
                    text.AppendLine(s);
                }
            }

            // Remove last new line
            RemoveLastNewLine(ref text);
        }

        private static void PrependText(ref StringBuilder text, String input)
        {
            List<String> lines;

            // Split the text up
            SplitText(ref text, out lines);

            // Go through the lines, prepending the text
            int pos;
            foreach (String s in lines)
            {
                pos = FindStartChar(s);
                if (pos != -1)
                {
                    text.AppendLine(s.Insert(pos, input));
                }
                else
                {
                    text.AppendLine(s);
                }
            }

            // Remove last new line
            RemoveLastNewLine(ref text);
        }

        /// <summary>
        /// Returns the index of the first non-whitespace character, or -1 when the line is empty or
        /// all whitespace.
        /// </summary>
        private static int FindStartChar(String text)
        {
            int Location = -1;

            for (int i = 0; i < text.Length; i++)
            {
                if (!Char.IsWhiteSpace(text[i]))
                {
                    Location = i;
                    break;
                }
            }

            return Location;
        }

        /// <summary>
        /// Returns the index just past the last non-whitespace character, so it can be used
        /// directly as an insert position. "ab  " gives 2, and a blank line gives -1.
        /// </summary>
        private static int FindEndChar(String text)
        {
            int Location = -1;

            for (int i = text.Length - 1; i >= 0; i--)
            {
                if (!Char.IsWhiteSpace(text[i]))
                {
                    Location = i + 1;
                    break;
                }
            }

            return Location;
        }

        private static void RemoveCharsLeft(ref StringBuilder text, String input)
        {
            List<String> lines;
            int number;
            if (!int.TryParse(input, out number))
            {
                return;
            }
            // A value that does not parse, or is below 1, returns early. The builder still holds
            // the copied text, so it goes back unchanged.
            if (number < 1)
            {
                return;
            }

            // Split the text up
            SplitText(ref text, out lines);

            // Go through the lines, removing the set number of characters
            int pos;
            foreach (String s in lines)
            {
                pos = FindStartChar(s);
                if (pos != -1)
                {
                    // Removal starts after the indentation and is capped at the rest of the line.
                    // "  abcdef" with 3 gives "  def". With 10, the line becomes "  ".
                    text.AppendLine(s.Remove(pos, Math.Min(number, s.Length - pos)));
                }
                else
                {
                    text.AppendLine(s);
                }
            }

            // Remove last new line
            RemoveLastNewLine(ref text);
        }

        private static void RemoveCharsRight(ref StringBuilder text, String input)
        {
            List<String> lines;
            int number;
            if (!int.TryParse(input, out number))
            {
                return;
            }
            if (number < 1)
            {
                return;
            }

            // Split the text up
            SplitText(ref text, out lines);

            // Go through the lines, removing the set number of characters
            int pos;
            foreach (String s in lines)
            {
                pos = FindEndChar(s);
                if (pos != -1)
                {
                    // Removal ends at the last non-whitespace character, so trailing whitespace is
                    // kept. "abcdef  " with 2 gives "abcd  ". With 10, pos is 6, so Remove(0, 6)
                    // leaves "  ".
                    text.AppendLine(s.Remove(Math.Max(pos - number, 0), Math.Min(number, pos)));
                }
                else
                {
                    text.AppendLine(s);
                }
            }

            // Remove last new line
            RemoveLastNewLine(ref text);
        }

        private static void RepeatText(ref StringBuilder text, String input)
        {
            int number;
            if (!int.TryParse(input, out number))
            {
                return;
            }
            // Bad or non-positive counts leave the text unchanged.
            if (number < 1)
            {
                return;
            }

            // Save existing string
            String orig = text.ToString();

            // Repeat number of times
            for (int i = 0; i < number; i++)
            {
                // The original stays in place, and number more copies are added with no separator.
                // "ab" with 2 gives "ababab".
                text.Append(orig);
            }
        }

        // Remove duplicate lines (ignore case)
        // Preserve existing case and white space as-is in the new string
        private static void RemoveDuplicates(ref StringBuilder text)
        {
            List<String> lines;

            // Split the text up
            SplitText(ref text, out lines);

            // Set capacity equal to existing list to improve efficiency
            List<String> newList = new List<String>(lines.Count);
            List<String> upperList = new List<String>(lines.Count);

            foreach (String s in lines)
            {
                // Duplicates are matched on the upper-cased line, and the first occurrence keeps
                // its original case. Whitespace is not trimmed, so "a" and "a " both stay.
                // Contains is a linear search, so the cost grows with the square of the line
                // count.
                if (!upperList.Contains(s.ToUpper()))
                {
                    upperList.Add(s.ToUpper());
                    newList.Add(s);
                }
            }

            // Rebuild the string
            ListToText(ref newList, ref text);
        }

        private static void RemoveSpacesLeading(ref StringBuilder text)
        {
            List<String> lines;

            SplitText(ref text, out lines);
            foreach (String s in lines)
            {
                // Only characters in Program.WhiteSpaces are stripped.
                text.AppendLine(s.TrimStart(Program.WhiteSpaces));
            }

            RemoveLastNewLine(ref text);
        }

        private static void RemoveSpacesTrailing(ref StringBuilder text)
        {
            List<String> lines;

            SplitText(ref text, out lines);

            foreach (String s in lines)
            {
                text.AppendLine(s.TrimEnd(Program.WhiteSpaces));
            }

            RemoveLastNewLine(ref text);
        }

        private static void RemoveSpacesBoth(ref StringBuilder text)
        {
            List<String> lines;

            SplitText(ref text, out lines);

            foreach (String s in lines)
            {
                // Trim() with no arguments uses the framework's own whitespace set, not
                // Program.WhiteSpaces.
                text.AppendLine(s.Trim());
            }

            RemoveLastNewLine(ref text);
        }

        private static void InvertCase(ref StringBuilder text)
        {
            char[] charList = text.ToString().ToCharArray();

            for (int i = 0; i < charList.Length; i++)
            {
                char c = charList[i];
                // If upper-casing left the character unchanged, it was already upper case or is
                // not a letter. In that case it is lower-cased instead, which leaves symbols and
                // digits as they are.
                charList[i] = char.ToUpperInvariant(charList[i]);   // Invariant culture is consistent worldwide and retains symbols
                if (charList[i] == c)
                {
                    charList[i] = char.ToLowerInvariant(charList[i]);
                }
            }
            text = new StringBuilder(new string(charList));
        }

        private static void RandomCase(ref StringBuilder text)
        {
            char[] charList = text.ToString().ToCharArray();

            for (int i = 0; i < charList.Length; i++)
            {
                // Each character independently has a 50/50 chance of upper or lower case.
                // Program.Random is shared with the rest of the program.
                if (Program.Random.Next(2) == 0)
                {
                    charList[i] = char.ToUpperInvariant(charList[i]);
                }
                else
                {
                    charList[i] = char.ToLowerInvariant(charList[i]);
                }
            }
            text = new StringBuilder(new string(charList));
        }

        private static void InsertLineSpacing(ref StringBuilder text, String input)
        {
            List<String> lines;
            SplitText(ref text, out lines);

            // SplitText has already emptied the builder, so a single line must be written back.
            // Input is ignored in this case.
            if (lines.Count == 1)
            {
                text.Append(lines[0]);
                return;
            }

            // Get number of lines spacing
            int NumberLines = input.ToIntDefault(1) + 1;

            String Spacing = "";
            for (int i = 0; i < NumberLines; i++)
            {
                Spacing += Environment.NewLine;
            }

            // The spacing is also added after the last line. RemoveLastNewLine is not called here,
            // so the output ends with blank lines.
            foreach (String s in lines)
            {
                text.Append(s);
                text.Append(Spacing);
            }
        }

        // Replaces UTF-8 sequences that were read as single-byte text with the characters they stand for
        private static void ConvertToPlainText(ref StringBuilder text)
        {
            // Create a dictionary of the misread sequences and their proper characters

            Dictionary<String, String> dict = new Dictionary<string, string>();
            // Each key is replaced everywhere in the text with the mapped value. Keys mapped to ""
            // are simply deleted.
            dict.Add("â€œ", "\u201C");
            dict.Add("â€\u009D", "\u201D");
            dict.Add("â€”", "\u2014");
            dict.Add("â€˜", "\u2018");
            dict.Add("â€™", "\u2019");
            dict.Add("â‚¬", "\u20AC");
            dict.Add("â€‰", "");
            dict.Add("Â", "");
            dict.Add("â€Š", "");

            // Go through all the sequences, and replace with the equivalent if found
            foreach (KeyValuePair<String, String> kvp in dict)
            {
                // Replacement runs one key after another on the same builder. Text produced by an
                // earlier replacement is seen by the later ones.
                text.Replace(kvp.Key, kvp.Value);
            }
        }

        // Gets the names of the files in the clipboard
        private static void GetFileNames()
        {
            // Verify that one or more file names are present in the Clipboard.
            if (Clipboard.ContainsFileDropList())
            {
                // Copy the Clipboard data into a ArrayList.
                System.Collections.ArrayList AL = new System.Collections.ArrayList(
                     Clipboard.GetFileDropList()
                     );

                // Put each file name on its own line and place the result in the clipboard
                String Output = "";
                foreach (String s in AL)
                {
                    Output = Output + s + Environment.NewLine;
                }
                // This drops the separator added after the last name. One file gives just its
                // path.
                Output = Output.Left(Output.Length - Environment.NewLine.Length);

                try
                {
                    Clipboard.SetText(Output);
                }
                catch (Exception ex)
                {
                    // The clipboard keeps what it held, so the user is told.
                    MessageBox.Show(ex.Message, "Error".Translate(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private static void ChangeToSentenceCase(ref StringBuilder text)
        {
            //NOTE: Don't detect sentences based on "."
            //   because of acronyms and ". " can be preceeded by another sentence meaning the capital letter missed

            text = new StringBuilder(fTextInfo.ToLower(text.ToString()));

            // Convert each letter that comes after a punctuation mark into upper case letter
            char[] charList = text.ToString().ToCharArray();
            // DoCapitalise starts as true, so the first letter of the text is capitalised.
            char c;
            bool DoCapitalise = true;

            for (int i = 0; i < charList.Length; i++)
            {
                if (DoCapitalise)
                {
                    c = char.ToUpperInvariant(charList[i]);                // Invariant culture is consistent worldwide and retains symbols
                    // The flag is cleared only when upper-casing changed the character. After the
                    // lower-casing above, that means a letter was met. Spaces, digits and quotes
                    // after a '.' are passed over until the next letter. "hi. 3 apples" gives "Hi.
                    // 3 Apples".
                    if (charList[i] != c)
                    {
                        charList[i] = c;
                        DoCapitalise = false;
                    }
                }

                // Only '.', '?' and '!' start a new sentence. Line breaks do not.
                if (charList[i] == '.' || charList[i] == '?' || charList[i] == '!')
                {
                    DoCapitalise = true;
                }
            }

            text = new StringBuilder(new string(charList));
        }

        private static void JapaneseCase(ref StringBuilder text, Microsoft.VisualBasic.VbStrConv type)
        {
            // Work out any conversions being made and return the equivalent string
            try
            {
                // StrConv is the Visual Basic runtime conversion. If it throws, for example
                // because the mode is not supported, the text is left unchanged.
                text = new StringBuilder(Microsoft.VisualBasic.Strings.StrConv(text.ToString(), type));
            }
            catch
            { }
        }

        /// <summary>
        /// Every line is trimmed first, then padded on the left to the widest trimmed length, so
        /// original indentation is lost. Widths of "ab" and "abcd" give "  ab" and "abcd".
        /// </summary>
        private static void AlignTextRight(ref StringBuilder text)
        {
            List<String> lines;
            int MaxWidth = MaxWidthAndTrim(ref text, out lines);

            // Add padding to the lines to right align them
            foreach (String s in lines)
            {
                text.AppendLine(s.PadLeft(MaxWidth));		// PadLeft is counter intuitive as it's used to right align
            }

            RemoveLastNewLine(ref text);
        }

        private static void AlignTextCenter(ref StringBuilder text)
        {
            List<String> lines;
            int MaxWidth = MaxWidthAndTrim(ref text, out lines);

            // Add padding to the lines to center them
            foreach (String s in lines)
            {
                // Half of the free space goes to the left, rounded down, and nothing is added to
                // the right. With MaxWidth 10 and "abc", (7 / 2) + 3 = 6, so "abc" gets 3 leading
                // spaces.
                int WhiteSpace = (MaxWidth - s.Length) / 2 + s.Length;
                text.AppendLine(s.PadLeft(WhiteSpace));		// PadLeft is counter intuitive as it's used to right align
            }

            RemoveLastNewLine(ref text);
        }

        // Make a list of lines and work out the length of the widest one and return it
        private static int MaxWidthAndTrim(ref StringBuilder text, out List<String> list)
        {
            // Split the lines
            SplitText(ref text, out list);

            int MaxWidth = 0;

            // Trim the lines, and identify the width of the whole object
            for (int i = 0; i < list.Count; i++)
            {
                // The stored lines are trimmed in place, so callers get trimmed lines along with
                // the width.
                list[i] = list[i].Trim();
                MaxWidth = Math.Max(MaxWidth, list[i].Length);
            }

            return MaxWidth;
        }

        // Randomise the order of the lines
        private static void ShuffleText(ref StringBuilder text)
        {
            List<String> list;
            // A new generator is created for each call, separate from Program.Random.
            Random RndGen = new Random();

            // Split the lines
            SplitText(ref text, out list);

            // Go through and swap random lines
            int RndIndx;
            String Hold;

            for (int i = 0; i < list.Count; i++)
            {
                // Line i is swapped with any index, including ones already visited.
                RndIndx = RndGen.Next(list.Count);
                Hold = list[RndIndx];
                list[RndIndx] = list[i];
                list[i] = Hold;
            }

            // Rebuild the string
            ListToText(ref list, ref text);
        }

        // Rebuilds the text from the list
        private static void ListToText(ref List<String> list, ref StringBuilder text)
        {
            // Each line is followed by NewLine, and RemoveLastNewLine then takes off the last one,
            // so the line count is preserved. An empty list gives "".
            foreach (String s in list)
            {
                text.AppendLine(s);
            }

            RemoveLastNewLine(ref text);
        }

        private static void RemoveLinesStartingWith(ref StringBuilder text, String input)
        {
            List<String> list;

            // Split the lines
            SplitText(ref text, out list);

            // Go through and remove lines starting with the value
            for (int i = list.Count - 1; i >= 0; i--)
            {
                // Lines are trimmed before the test, so indentation does not stop a match. An
                // empty input matches every line, which removes them all. Going backwards keeps
                // RemoveAt from shifting lines not yet checked.
                if (list[i].Trim().StartsWith(input, StringComparison.CurrentCulture))
                {
                    list.RemoveAt(i);
                }
            }

            // Rebuild the string
            ListToText(ref list, ref text);
        }

        private static void RemoveLinesEndingWith(ref StringBuilder text, String input)
        {
            List<String> list;

            // Split the lines
            SplitText(ref text, out list);

            // Go through and remove lines ending with the value
            for (int i = list.Count - 1; i >= 0; i--)
            {
                // Trailing whitespace is ignored when matching the ending. An empty input matches
                // every line.
                if (list[i].Trim().EndsWith(input, StringComparison.CurrentCulture))
                {
                    list.RemoveAt(i);
                }
            }

            // Rebuild the string
            ListToText(ref list, ref text);
        }

        private static void WrapSentence(ref StringBuilder text)
        {
            char[] puncList = { '.', '?', '!' };
            Boolean MultiplePunctuations = true;

            // The scan runs backwards, so inserting a newline never moves characters still to be
            // checked. The flag starts as true, so punctuation at the very end gets no break. In a
            // run such as "?!", only the last mark gets a break. "Hi?! Yo." becomes "Hi?!", "
            // Yo.", and then the leading space is removed.
            for (int i = text.Length - 1; i >= 0; i--)
            {
                if (puncList.Contains(text[i]))
                {
                    if (!MultiplePunctuations)
                    {
                        text.Insert(i + 1, Environment.NewLine);
                        MultiplePunctuations = true;
                    }
                }
                else
                {
                    MultiplePunctuations = false;
                }
            }

            // Remove any surrounding spaces
            RemoveSpacesLeading(ref text);
        }

        private static void WrapWord(ref StringBuilder text, String input)
        {
            List<String> lines;

            // Split the text up
            SplitText(ref text, out lines);

            // Extract the row wrap number
            int CharCount = input.ToInt();

            // Split the lines on the white spaces and then add until wrap length is reached.
            List<String> words = new List<String>();

            foreach (String s in lines)
            {
                // Pass empty lines through
                if (s.Trim() == "")
                {
                    text.AppendLine(s);
                }
                else
                {
                    // Add words upto the count amount
                    words.Clear();
                    words.AddRange(s.Split(Program.WhiteSpaces, StringSplitOptions.RemoveEmptyEntries));
                    StringBuilder WrappedLine = new StringBuilder();

                    foreach (String Word in words)
                    {
                        // The width check counts the buffer including the trailing space after
                        // each word. A word longer than CharCount always gets a row of its own.
                        // With 10, "aaa bbb ccc" gives "aaa bbb " and then "ccc".
                        if (WrappedLine.Length + Word.Trim().Length <= CharCount)
                        {
                            WrappedLine.Append(Word + " ");
                        }
                        else
                        {
                            if (WrappedLine.Length > 0)
                            {
                                // Rows other than the last keep their trailing space. Only the
                                // final row of each line is trimmed.
                                text.AppendLine(WrappedLine.ToString());
                            }
                            WrappedLine = new StringBuilder(Word + " ");
                        }
                    }

                    // Add the last remainder of the line
                    if (WrappedLine.Length > 0)
                    {
                        text.AppendLine(WrappedLine.ToString().Trim());
                    }
                }
            }

            // Remove last new line
            RemoveLastNewLine(ref text);
        }

        private static void WrapCharacter(ref StringBuilder text, String input)
        {
            List<StringBuilder> lines;

            // Split the text up
            SplitText(ref text, out lines);

            // Extract the row wrap number
            int CharCount = input.ToInt();

            // Wrap each line after the set number of characters
            foreach (StringBuilder s in lines)
            {
                // Determine number of line breaks required for each string. A count of 0 leaves
                // the line as it is, as a negative one does.
                int LineBreaks = CharCount > 0 ? s.Length / CharCount : 0;

                // Add the breaks at the correct points in the string - process from the back
                for (int i = LineBreaks; i >= 1; i--)
                {
                    s.Insert(i * CharCount, Environment.NewLine);
                }

                // Add the rewrapped line to the whole output
                text.AppendLine(s.ToString());
            }

            // Remove last new line
            RemoveLastNewLine(ref text);
        }

        /// <summary>
        /// This expects any non-empty text to end with Environment.NewLine, as every
        /// AppendLine-built output here does. It removes exactly that many characters from the end.
        /// Empty text is left alone.
        /// </summary>
        private static void RemoveLastNewLine(ref StringBuilder text)
        {
            if (text.ToString() != "")
            {
                text.Remove(text.Length - Environment.NewLine.Length, Environment.NewLine.Length);
            }
        }
    }
}
