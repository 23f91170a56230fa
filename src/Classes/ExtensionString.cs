using System;
using System.ComponentModel;

namespace DolphinTextEditorMenu.Classes
{
    public static class ExtensionString
    {
        /// <summary>
        /// The phrase in the chosen language, or the phrase itself where Translate has no row.
        /// </summary>
        public static string Translate(this string text)
        {
            return Program.Translation.TranslateLine(text);
        }

        /// <summary>
        /// The member's Description, or its name where it has none.
        /// </summary>
        public static string Title(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }

        /// <summary>
        /// The whole number in the text, or 0.
        /// </summary>
        public static int ToInt(this string text)
        {
            return text.ToIntDefault(0);
        }

        public static int ToIntDefault(this string text, int defaultValue)
        {
            int result;
            return int.TryParse(text, out result) ? result : defaultValue;
        }

        public static string Left(this string text, int length)
        {
            return text.Substring(0, length);
        }

        /// <summary>
        /// The member of enumType that the text names.
        /// </summary>
        public static object ToEnumeration(this string text, Type enumType)
        {
            return Enum.Parse(enumType, text);
        }
    }
}
