using System;
using System.Windows.Forms;
using DolphinTextEditorMenu.Classes;

namespace DolphinTextEditorMenu
{
    public static class Program
    {
        /// <summary>
        /// The characters that separate words and that the space trims remove.
        /// </summary>
        public static readonly char[] WhiteSpaces = { ' ', '\t' };

        public static readonly Random Random = new Random();

        public static readonly Translate Translation = new Translate();

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
