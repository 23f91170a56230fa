/*
 * Declares enumerations for interface languages, the available text operations, per-line edit
 * kinds, hotkey modifier combinations, form kinds, sort directions and a few Win32 window message
 * identifiers. Language and TextAction members carry Description attributes holding human-readable
 * labels, which can be read back through reflection. Members without explicit values are numbered
 * from zero in declaration order, so inserting or reordering members changes their numeric values.
 */
using System;
using System.ComponentModel;

namespace DolphinTextEditorMenu.Classes
{
    /// <summary>
    /// Each Description holds the language's own name for itself rather than an English name.
    /// </summary>
    public enum Language
    {
        [Description("English")]
        English,

        [Description("日本語")]
        Japanese,

        [Description("Português-BR")]
        BrazilianPortuguese
    }

    /// <summary>
    /// Description texts are not unique: CaseSentence and WrapSentence both read Sentence, so a
    /// label alone cannot identify a member; None is value 0 and so is the default.
    /// </summary>
    public enum TextAction
    {
        [Description("None")]
        None,

        [Description("Append text")]
        AppendText,

        [Description("Prepend text")]
        PrependText,

        [Description("Append number")]
        AppendNumber,

        [Description("Prepend number")]
        PrependNumber,

        [Description("Line spacing")]
        LineSpacing,

        [Description("Text ascending")]
        SortLinesAscendingText,

        [Description("Text descending")]
        SortLinesDescendingText,

        [Description("Numeric ascending")]
        SortLinesAscendingNumeric,

        [Description("Numeric descending")]
        SortLinesDescendingNumeric,

        [Description("Length")]
        SortLinesLength,

        [Description("Reverse")]
        SortLinesReverse,

        [Description("Shuffle")]
        SortLinesShuffle,

        [Description("Blank Lines")]
        RemoveBlankLines,

        [Description("Duplicate lines")]
        RemoveDuplicates,

        [Description("Leading characters")]
        RemoveCharsLeading,

        [Description("Trailing characters")]
        RemoveCharsTrailing,

        [Description("Leading spaces")]
        RemoveSpacesLeading,

        [Description("Trailing spaces")]
        RemoveSpacesTrailing,

        [Description("Lines starting with")]
        RemoveLinesStartingWith,

        [Description("Lines ending with")]
        RemoveLinesEndingWith,

        [Description("Upper")]
        CaseUpper,

        [Description("Lower")]
        CaseLower,

        [Description("Title")]
        CaseTitle,

        [Description("Sentence")]
        CaseSentence,

        [Description("Invert")]
        CaseInvert,

        [Description("Random")]
        CaseRandom,

        [Description("Katakana")]
        CaseKatakana,

        [Description("Hiragana")]
        CaseHiragana,

        [Description("Halfwidth")]
        CaseHalfwidth,

        [Description("Fullwidth")]
        CaseFullwidth,

        [Description("Left")]
        AlignLeft,

        [Description("Right")]
        AlignRight,

        [Description("Center")]
        AlignCenter,

        [Description("Convert to plain text")]
        CleanPlainText,

        [Description("Remove HTML tags")]
        CleanHtmlTags,

        [Description("Remove BBCode tags")]
        CleanBbcodeTags,

        [Description("Sentence")]
        WrapSentence,

        [Description("Character")]
        WrapCharacter,

        [Description("Word")]
        WrapWord,

        [Description("Join up lines")]
        OtherJoinUpLines,

        [Description("Repeat text")]
        OtherRepeatText,

        [Description("Word count")]
        OtherWordCount,

        [Description("Get file names")]
        OtherGetFileNames,

        [Description("Options...")]
        OtherOptions,

        [Description("Donate / purchase...")]
        OtherDonate,

        [Description("Hide / show menu items...")]
        OtherMenuItems
    }

    /// <summary>
    /// Implicit values run 0 to 3 in this order, which differs from TextAction, so casting between
    /// the two enums by number does not match names; LineAction.AppendNumber is 0 while
    /// TextAction.AppendNumber is 3.
    /// </summary>
    public enum LineAction
    {
        AppendNumber,
        AppendText,
        PrependNumber,
        PrependText
    }

    /// <summary>
    /// Alt, Control and Shift are single bits matching the Win32 RegisterHotKey modifier flags 1, 2
    /// and 4; each combined member is their bitwise OR, for example ControlAltShift is 2|1|4 = 7.
    /// </summary>
    public enum HotModifierKeys
    {
        None = 0x0000,
        Control = 0x0002,
        Alt = 0x0001,
        Shift = 0x0004,
        ControlAlt = 0x0003,
        AltShift = 0x0005,
        ControlShift = 0x0006,
        ControlAltShift = 0x0007
    }

    public enum FormType
    {
        About,
        IgnoredPrograms,
        Donate,
        Help,
        Language,
        Options,
        SelectMenuItems,
        WordCount
    }

    public enum SortDirection
    {
        Ascending,
        Descending,
        Reverse
    }

    /// <summary>
    /// Values are the standard Win32 message identifiers, so they can be compared directly with a
    /// received message number.
    /// </summary>
    public enum WindowsMessages
    {
        WM_HOTKEY = 0x312,
        WM_KEYDOWN = 0x100,
        WM_SYSKEYDOWN = 0x104,
        WM_PAINT = 0x000F
    }
}
