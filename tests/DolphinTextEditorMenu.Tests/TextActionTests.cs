/*
 * Runs each menu text action through Desktop.RunAction on a given text and compares the returned
 * text with the expected result. Prompt answers are stored in PromptValues beforehand. Theory
 * cases are written on one line, and Lines turns each '|' into Environment.NewLine. The facts
 * cover actions with random output by checking what must stay the same, accepting and cancelling a
 * prompt, restoring the user's clipboard, copying file names from the other program, a window that
 * is already closed, and an empty selection.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DolphinTextEditorMenu.Classes;
using DolphinTextEditorMenu.Properties;
using Xunit;

namespace DolphinTextEditorMenu.Tests
{
    /// <summary>
    /// Each text action from the menu, over text selected in another window. In the data, '|'
    /// stands for a line break, and prompt is the value saved in PromptValues that Ok accepts.
    /// </summary>
    public class TextActionTests
    {
        /// <summary>
        /// For example, "a||b" becomes three lines: "a", an empty line and "b".
        /// </summary>
        private static string Lines(string text)
        {
            return text.Replace("|", Environment.NewLine);
        }

        /// <summary>
        /// Only the two Other actions are stored under a PromptValues key that differs from the
        /// enum name; for example, OtherRepeatText is stored as "RepeatText".
        /// </summary>
        private static void SetPrompt(TextAction action, string prompt)
        {
            string name = action == TextAction.OtherRepeatText ? "RepeatText"
                : action == TextAction.OtherJoinUpLines ? "JoinUpLines" : action.ToString();
            PromptValues.Default[name] = prompt;
        }

        /// <summary>
        /// Text prompts are saved with their surrounding quotes and number prompts bare. Some cases
        /// need tracing: numeric sort orders x9, x10, x100 where text order would not; x12345678901
        /// is beyond the int range; WrapCharacter with 0 leaves the text unchanged; RepeatText 2 on
        /// "ab" gives three copies; RemoveDuplicates drops "A" as a repeat of "a" and keeps the
        /// first.
        /// </summary>
        [Theory]
        [InlineData(TextAction.AppendText, "\" !\"", "a||b ", "a !||b ! ")]
        [InlineData(TextAction.PrependText, "\"> \"", "a|  b", "> a|  > b")]
        [InlineData(TextAction.AppendNumber, "1", "a||b", "a1||b2")]
        [InlineData(TextAction.PrependNumber, "5", "a|b", "5a|6b")]
        [InlineData(TextAction.LineSpacing, "1", "a|b", "a||b||")]
        [InlineData(TextAction.SortLinesAscendingText, null, "b| a|c", " a|b|c")]
        [InlineData(TextAction.SortLinesDescendingText, null, "b|a|c", "c|b|a")]
        [InlineData(TextAction.SortLinesAscendingNumeric, null, "x10|x9|x100", "x9|x10|x100")]
        [InlineData(TextAction.SortLinesDescendingNumeric, null, "x10|x9|x100", "x100|x10|x9")]
        [InlineData(TextAction.SortLinesAscendingNumeric, null, "x12345678901|x2", "x2|x12345678901")]
        [InlineData(TextAction.SortLinesLength, null, "ccc|b|a|bb", "a|b|bb|ccc")]
        [InlineData(TextAction.SortLinesReverse, null, "a|c|b", "b|c|a")]
        [InlineData(TextAction.RemoveBlankLines, null, "a|| \t|b", "a|b")]
        [InlineData(TextAction.RemoveDuplicates, null, "a|A|b|a", "a|b")]
        [InlineData(TextAction.RemoveCharsLeading, "2", "abcd|  xyz|", "cd|  z|")]
        [InlineData(TextAction.RemoveCharsTrailing, "2", "abcd|xyz  ", "ab|x  ")]
        [InlineData(TextAction.RemoveSpacesLeading, null, "  a|\tb ", "a|b ")]
        [InlineData(TextAction.RemoveSpacesTrailing, null, " a  |b\t", " a|b")]
        [InlineData(TextAction.RemoveLinesStartingWith, "\">\"", "  > q|a|b>", "a|b>")]
        [InlineData(TextAction.RemoveLinesEndingWith, "\"<\"", "a< |b|<c", "b|<c")]
        [InlineData(TextAction.CaseUpper, null, "ab|cd", "AB|CD")]
        [InlineData(TextAction.CaseLower, null, "AB|Cd", "ab|cd")]
        [InlineData(TextAction.CaseTitle, null, "HELLO world", "Hello World")]
        [InlineData(TextAction.CaseSentence, null, "HI. 3 apples! ok", "Hi. 3 Apples! Ok")]
        [InlineData(TextAction.CaseInvert, null, "aB1", "Ab1")]
        [InlineData(TextAction.CaseKatakana, null, "あいう", "アイウ")]
        [InlineData(TextAction.CaseHiragana, null, "アイウ", "あいう")]
        [InlineData(TextAction.CaseHalfwidth, null, "ＡＢＣ", "ABC")]
        [InlineData(TextAction.CaseFullwidth, null, "abc", "ａｂｃ")]
        [InlineData(TextAction.AlignLeft, null, "  a| b", "a|b")]
        [InlineData(TextAction.AlignCenter, null, "abcde| a", "abcde|  a")]
        [InlineData(TextAction.AlignRight, null, "abc |a", "abc|  a")]
        [InlineData(TextAction.CleanPlainText, null, "aâ€”bÂ", "a\u2014b")]
        [InlineData(TextAction.CleanHtmlTags, null, "<b>hi</b> <br\n/>", "hi ")]
        [InlineData(TextAction.CleanBbcodeTags, null, "[b]hi[/b] [x]", "hi ")]
        [InlineData(TextAction.WrapSentence, null, "Hi?! Yo.", "Hi?!|Yo.")]
        [InlineData(TextAction.WrapWord, "10", "aaa bbb ccc||d", "aaa bbb |ccc||d")]
        [InlineData(TextAction.WrapCharacter, "3", "abcdefg|ab", "abc|def|g|ab")]
        [InlineData(TextAction.WrapCharacter, "0", "abcdefg|ab", "abcdefg|ab")]
        [InlineData(TextAction.OtherJoinUpLines, "\", \"", "a|b|c", "a, b, c")]
        [InlineData(TextAction.OtherRepeatText, "2", "ab", "ababab")]
        public void ActionChangesTheSelection(TextAction action, string prompt, string text, string expected)
        {
            // Actions with no prompt leave PromptValues untouched.
            if (prompt != null)
            {
                SetPrompt(action, prompt);
            }

            Assert.Equal(Lines(expected), Desktop.RunAction(action.ToString(), Lines(text)));
        }

        [Fact]
        public void ShuffleKeepsTheLines()
        {
            string result = Desktop.RunAction(TextAction.SortLinesShuffle.ToString(), Lines("a|b|c|d"));

            // The shuffled order is random, so the result is sorted and checked to hold the same
            // four lines.
            Assert.Equal(new[] { "a", "b", "c", "d" }, result.Split(new[] { Environment.NewLine }, StringSplitOptions.None).OrderBy(s => s));
        }

        [Fact]
        public void RandomCaseKeepsTheLetters()
        {
            // The case is random, so upper-casing the result checks that the letters themselves
            // are unchanged.
            Assert.Equal("ABCXYZ", Desktop.RunAction(TextAction.CaseRandom.ToString(), "abcXYZ").ToUpperInvariant());
        }

        [Fact]
        public void AnswerIsSavedAsTheNextDefault()
        {
            // The callback fills the prompt form and accepts it; the stored value gains quotes, so
            // " x " is saved as "\" x \"".
            Desktop.RunAction(TextAction.PrependText.ToString(), "a", f => { f.InitialValue = " x "; f.AcceptButton.PerformClick(); });

            Assert.Equal("\" x \"", PromptValues.Default.PrependText);
        }

        [Fact]
        public void CancelLeavesTheTextAndTheDefault()
        {
            // A known default is set first so the test can check that closing the prompt without
            // accepting leaves it unchanged.
            PromptValues.Default.AppendText = "\"!\"";

            Assert.Equal("ab", Desktop.RunAction(TextAction.AppendText.ToString(), "ab", f => f.Close()));
            Assert.Equal("\"!\"", PromptValues.Default.AppendText);
        }

        [Fact]
        public void UsersClipboardComesBack()
        {
            // The user's clipboard text is set before the action, which passes text through the
            // clipboard, and must be back afterwards.
            Desktop.OnUi(() => Clipboard.SetText("the user's"));

            Assert.Equal("AB", Desktop.RunAction(TextAction.CaseUpper.ToString(), "ab"));
            Assert.Equal("the user's", Desktop.OnUi(() => Clipboard.GetText()));
        }

        [Fact]
        public void GetFileNamesPutsTheCopiedFilesOnTheClipboard()
        {
            // Here the other program copies files, as a file manager does.
            KeyEventHandler copyFiles = (sender, e) =>
            {
                // Ctrl+C in the other text box puts two files on the clipboard instead;
                // suppressing the key press keeps the text box from copying its own text over
                // them.
                if (e.Control && e.KeyCode == Keys.C)
                {
                    Clipboard.SetFileDropList(new StringCollection { "/tmp/a.txt", "/tmp/b c.txt" });
                    e.SuppressKeyPress = true;
                }
            };
            Desktop.OnUi(() => Desktop.OtherText.KeyDown += copyFiles);
            try
            {
                // The selected text "x" stays as it is, and the clipboard ends up with one path
                // per line; the path with a space is kept whole.
                Assert.Equal("x", Desktop.RunAction(TextAction.OtherGetFileNames.ToString(), "x"));
                Assert.Equal(Lines("/tmp/a.txt|/tmp/b c.txt"), Desktop.OnUi(() => Clipboard.GetText()));
            }
            finally
            {
                // The handler is removed even on failure, so Ctrl+C copies text again in later
                // tests.
                Desktop.OnUi(() => Desktop.OtherText.KeyDown -= copyFiles);
            }
        }

        [Fact]
        public void ActionOverAClosedWindowEnds()
        {
            // The form is disposed when the using block ends, so the returned handle names a
            // window that no longer exists.
            IntPtr closedWindow = Desktop.OnUi(() =>
            {
                using (var form = new Form())
                {
                    form.Show();
                    return form.Handle;
                }
            });

            // On a thread of its own, so that a hang fails the test and leaves the UI thread free.
            var action = new Thread(() => ProcessText.Execute(Desktop.MainForm, TextAction.CaseUpper.ToString(), closedWindow));
            // Windows Forms clipboard calls need a single-threaded apartment on this thread.
            action.SetApartmentState(ApartmentState.STA);
            // A background thread that hangs does not keep the test process alive.
            action.IsBackground = true;
            action.Start();

            Assert.True(action.Join(15000));
        }

        [Fact]
        public void NothingSelectedLeavesTheWindowAlone()
        {
            string result = Desktop.OnUi(() =>
            {
                Desktop.ShowMenuOver("ab");
                // Puts the caret after "a" with a selection length of zero.
                Desktop.OtherText.Select(1, 0);
                ToolStripItem item = Desktop.MenuItem(TextAction.CaseUpper.ToString());
                Desktop.MainForm.ActionMenu.Close();
                item.PerformClick();
                return Desktop.OtherText.Text;
            });

            Assert.Equal("ab", result);
        }
    }
}
