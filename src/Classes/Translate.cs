/*
 * Translates user-interface text between English, Japanese and Brazilian Portuguese using an
 * in-memory phrase table that the constructor builds once, with each row holding one phrase in all
 * three languages. TranslateLine looks a string up in any column and returns the same row's text
 * from the target column, so text already shown in one language can be switched straight to
 * another. TranslateForm walks a control tree, and the tool strip helpers walk item trees,
 * replacing Text and ToolTipText values through the string Translate extension. The table must be
 * filled before any lookup, and the constructor does this.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace DolphinTextEditorMenu.Classes
{
    /// <summary>
    /// Each instance builds its own copy of the phrase table, so creating several instances repeats
    /// all of the InitialiseWords work.
    /// </summary>
    public class Translate
    {
        /// <summary>
        /// Phrase table with one string column per language; it is assigned in InitialiseWords and
        /// read by every lookup.
        /// </summary>
        DataTable fWords;
        /// <summary>
        /// Owning DataSet for fWords; the table is added to it rather than created on its own.
        /// </summary>
        readonly DataSet fWordList = new DataSet();

        #region Constructors
        public Translate()
        {
            // Filling the table here means TranslateLine never runs against an unset fWords.
            InitialiseWords();
        }
        #endregion

        #region App Code
        public string TranslateLine(string text)
        {
            // The target column comes from the saved Language setting, so that value must equal
            // one of the column titles from CreateLanguageFields, or the column lookup in the
            // overload throws ArgumentException.
            return TranslateLine(text, Properties.Settings.Default.Language);
        }

        /// <summary>
        /// Scans rows in insertion order and every cell of each row, using exact, case-sensitive
        /// string equality. The first matching cell, in any language, selects the row, and that
        /// row's translateTo cell is returned. Because earlier rows win, text found in several rows
        /// always resolves to the earliest one. Example: "行間" with translateTo set to the
        /// Portuguese title matches the Japanese cell of the "Line spacing" row and returns "Espaço
        /// entre linhas".
        /// </summary>
        public string TranslateLine(string text, string translateTo)
        {
            foreach (DataRow r in fWords.Rows)
            {
                // Casting each cell to string fits this table, because every row is added with
                // three string values.
                foreach (string item in r.ItemArray)
                {
                    // There is no trimming or case folding, so "  Word count" with its two leading
                    // spaces matches only its own row, not the "Word count" row.
                    if (item == text)
                    {
                        // An unknown column name makes this indexer throw, but only after some
                        // cell has already matched.
                        string result = r[translateTo].ToString();
                        return result;
                    }
                }
            }
            // Text with no match comes back unchanged, and this includes an empty or null string,
            // since no cell is empty.
            return text;
        }

        /// <summary>
        /// Rows.Add fills columns by position, so the columns are added in the same order as the
        /// values in every Rows.Add call below: English, then Japanese, then Brazilian Portuguese.
        /// The titles become the column names that TranslateLine's translateTo must match.
        /// </summary>
        void CreateLanguageFields(DataTable table)
        {
            table.Columns.Add(Language.English.Title(), typeof(string));
            table.Columns.Add(Language.Japanese.Title(), typeof(string));
            table.Columns.Add(Language.BrazilianPortuguese.Title(), typeof(string));
        }

        /// <summary>
        /// Accepts any Control, not only a form. Layout is suspended while many Text values change,
        /// and the finally block resumes it even when a lookup throws, so the control is never left
        /// suspended.
        /// </summary>
        public void TranslateForm(Control form) 
        {
            form.SuspendLayout();  // prevent screen flickering

            try
            {
                ApplyLanguageToControls(form);
            }
            finally
            {
                form.ResumeLayout();
            }
        }

        /// <summary>
        /// Translates the given control's own text, then handles each child in turn. A child that
        /// has children is handled recursively first, a tool strip has its items translated, and
        /// the child's own text is translated last.
        /// </summary>
        void ApplyLanguageToControls(Control control)
        {
            // On the top-level call, this is the only place the root's own text, such as a form
            // caption, is translated, because the child loop never reaches the root.
            control.Text = control.Text.Translate();

            foreach (Control control1 in control.Controls)
            {
                if (control1.HasChildren)
                {
                    ApplyLanguageToControls(control1);
                }

                // Tool strip items live in Items rather than in Controls, so they need their own
                // walk.
                if (control1 is ToolStrip)
                {
                    ApplyLanguageToToolStrip((ToolStrip) control1);
                }

                if (control1 is ContextMenuStrip)
                {
                    ApplyLanguageToToolStrip((ToolStrip)control1);
                }

                // Text boxes and rich text boxes are left alone so the user's content is not
                // replaced. Empty text is skipped, since no row would match it anyway.
                if (!(control1 is RichTextBox || control1 is TextBox || control1.Text == ""))
                {
                    control1.Text = control1.Text.Translate();
                }
            }
        }

        /// <summary>
        /// Translates Text and ToolTipText of each top-level item. Only drop-down buttons are
        /// opened here: their sub-items are translated, and any menu items among them are walked
        /// recursively. Other top-level item types get only their own two strings changed. The
        /// method is public so it can be called on a strip directly.
        /// </summary>
        public void ApplyLanguageToToolStrip(ToolStrip toolStrip)
        {
            foreach (ToolStripItem item in toolStrip.Items)
            {
                item.Text = item.Text.Translate();
                item.ToolTipText = item.ToolTipText.Translate();
                if (item is ToolStripDropDownButton)
                {
                    foreach (ToolStripItem subItem in ((ToolStripDropDownButton)item).DropDownItems)
                    {
                        subItem.Text = subItem.Text.Translate();
                        subItem.ToolTipText = subItem.ToolTipText.Translate();
                        // Menu items can nest further levels, which the recursive helper handles;
                        // other sub-item types get no deeper walk.
                        if (subItem is ToolStripMenuItem)
                        {
                            ApplyLanguageToToolStripMenuItem((ToolStripMenuItem) subItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks a menu item's drop-down depth first, translating each entry's text and tooltip
        /// before descending into it, so every nesting level of ToolStripMenuItem is reached.
        /// Entries that are not menu items, such as separators, are translated but not entered.
        /// </summary>
        void ApplyLanguageToToolStripMenuItem(ToolStripMenuItem button)
        {
            foreach (ToolStripItem item in button.DropDownItems)
            {
                item.Text = item.Text.Translate();               
                item.ToolTipText = item.ToolTipText.Translate();
                if (item is ToolStripMenuItem)
                {
                    ApplyLanguageToToolStripMenuItem((ToolStripMenuItem)item);
                }
            }
        }

        /// <summary>
        /// Builds the phrase table. Each Rows.Add supplies the English, Japanese and Brazilian
        /// Portuguese values in column order, so a new phrase needs all three values in that order.
        /// Row order matters, because TranslateLine stops at the first row holding the looked-up
        /// text.
        /// </summary>
        void InitialiseWords()
        {
            // Tables.Add() with no argument creates the table under a default name, and the code
            // reaches it only through fWords.
            fWords = fWordList.Tables.Add();

            // The columns must exist first: Rows.Add with three values would throw on a table with
            // fewer columns.
            CreateLanguageFields(fWords);

            // Menu captions come first; the English text in each row must equal the designer text
            // of the item exactly for a lookup to find it.
            fWords.Rows.Add("Add to lines", "行に追加", "Adicionar a linhas");
            fWords.Rows.Add("Append text", "文字列", "Adicionar ao texto");
            fWords.Rows.Add("Prepend text", "先頭に文字列", "Adicionar antes do texto");
            fWords.Rows.Add("Append number", "段落番号", "Adicionar número");
            fWords.Rows.Add("Prepend number", "先頭に段落番号", "Adicionar número antes");
            fWords.Rows.Add("Line spacing", "行間", "Espaço entre linhas");
            fWords.Rows.Add("Sort lines", "行の並べ替え", "Ordenar linhas");
            fWords.Rows.Add("Text ascending", "文字列昇順", "Texto ascendente");
            fWords.Rows.Add("Text descending", "文字列降順", "Texto descendente");
            fWords.Rows.Add("Numeric ascending", "数値昇順", "Número ascendente");
            fWords.Rows.Add("Numeric descending", "数値降順", "Número descendente");
            fWords.Rows.Add("Reverse", "リバース", "Inverso");
            fWords.Rows.Add("Shuffle", "シャッフル", "Ordem aleatória");
            fWords.Rows.Add("Remove", "削除", "Remover");
            fWords.Rows.Add("Blank Lines", "空白行", "Linhas em branco");
            fWords.Rows.Add("Duplicate lines", "重複行", "Linhas duplicadas");
            fWords.Rows.Add("Leading characters", "行頭から○文字", "Remover caracteres a esquerda");
            fWords.Rows.Add("Trailing characters", "行末から○文字", "Remover caracteres a direita");
            fWords.Rows.Add("Leading spaces", "行頭の空白", "Remover espaços a esquerda");
            fWords.Rows.Add("Trailing spaces", "行末の空白", "Remover espaços a direita");
            fWords.Rows.Add("Lines starting with", "行頭の○○から始まる行", "Linhas começam com");
            fWords.Rows.Add("Lines ending with", "行末の○○から始まる行", "Linhas terminam com");
            fWords.Rows.Add("Change case", "ケースを変更", "Alterar caixa");
            fWords.Rows.Add("Upper", "大文字", "Alta");
            fWords.Rows.Add("Lower", "小文字", "Baixa");
            fWords.Rows.Add("Title", "タイトル ケース", "Título");
            fWords.Rows.Add("Sentence", "センテンス ケース", "Sentença");
            fWords.Rows.Add("Invert", "大文字と小文字を反転", "Inverter");
            fWords.Rows.Add("Random", "ランダム", "Randômico");
            // Where several cells in a row are identical, as here, that text maps to itself for
            // those languages.
            fWords.Rows.Add("Katakana", "カタカナ", "Katakana");
            fWords.Rows.Add("Hiragana", "ひらがな", "Hiragana");
            fWords.Rows.Add("Halfwidth", "半角", "Halfwidth");
            fWords.Rows.Add("Fullwidth", "全角", "Fullwidth");
            fWords.Rows.Add("Align", "整形", "Alinhar");
            fWords.Rows.Add("Left", "左揃え", "À esquerda");
            fWords.Rows.Add("Right", "右揃え", "À direita");
            fWords.Rows.Add("Center", "左右中央揃え", "Centralizar");
            fWords.Rows.Add("Clean", "クリーン", "Limpar");
            fWords.Rows.Add("Convert to plain text", "プレーン文字列に変換", "Converter a texto simples");
            fWords.Rows.Add("Remove HTML tags", "HTMLタグを削除", "Remover tags HTML");
            fWords.Rows.Add("Remove BBCode tags", "BBコードタグを削除", "Remover tags BBCode");
            fWords.Rows.Add("Wrap", "折り返し", "Quebra");
            // This is a second row with the English text "Sentence". A lookup of "Sentence" or
            // "Sentença" stops at the earlier row, so this row is chosen only when the text
            // matches its Japanese cell "センテンス".
            fWords.Rows.Add("Sentence", "センテンス", "Sentença");
            fWords.Rows.Add("Word", "英単語途中改行 無", "Palavra");
            fWords.Rows.Add("Character", "英単語途中改行 有", "Caracter");
            fWords.Rows.Add("Other", "その他", "Outros");
            fWords.Rows.Add("Repeat text", "文字列の繰り返し", "Repetir texto");
            fWords.Rows.Add("Word count", "文字カウント", "Contagem de palavras");
            fWords.Rows.Add("Get file names", "ファイル名を取得", "Coletar nome dos arquivos");
            fWords.Rows.Add("Join up lines", "行の結合", "Unir linhas");
            fWords.Rows.Add("Options...", "オプション...", "Opções...");
            fWords.Rows.Add("Donate / purchase...", "寄付/購入...", "Doação / compra...");
            fWords.Rows.Add("Hide / show menu items...", "メニュー項目の表示/非表示の設定...", 
                "Ocultar / Mostrar ítens de menu....");
            fWords.Rows.Add("Options...", "オプション...", "Opções...");
            fWords.Rows.Add("Help...", "ヘルプ...", "Ajuda...");
            fWords.Rows.Add("About...", "バージョン情報...", "Sobre...");
            fWords.Rows.Add("Donate...", "寄付...", "Doar...");
            fWords.Rows.Add("Install to a memory stick...", "メモリースティックへのインストール...", "Instalar em um memory stick...");
            fWords.Rows.Add("Close", "終了", "Fechar");

            // Phrases for the options dialog follow, then those for the update check, about and
            // help windows.
            fWords.Rows.Add("Options", "オプション", "Opções");
            fWords.Rows.Add("The hotkey is the keyboard shortcut that will display the text menu.", 
                "ホット キーはメニュー項目を表示するためのキーボード ショートカットです。", 
                "A tecla de atalho é o atalho de teclado que irá exibir o menu.");
            fWords.Rows.Add("Modifier", "修飾子", "Modificar");
            fWords.Rows.Add("Key", "キー", "Chave");
            fWords.Rows.Add("Check for latest version...", "ソフトウェアの更新を確認...", "Checar versão...");
            fWords.Rows.Add("Select programs to be ignored...", "メニュー項目の実行/非実行の設定...", 
                "Selecionar os programas a ignorar...");
            fWords.Rows.Add("Launch when your PC starts", "スタートアップに登録", "Iniciar com o PC");
            fWords.Rows.Add("Colour-code menu items", "メニュー項目にカラー アイコンを表示", "Cor dos ítens de menu");

            fWords.Rows.Add("Download new version?", "ソフトウェアの更新", "Baixar nova versão ?");
            fWords.Rows.Add("There is a new version of Dolphin Text Editor Menu available to download.", 
                "Dolphin Text Editor Menu の更新があります。", 
                "Há uma nova versão do Dolphin Text Editor Menu disponível para baixar.");
            fWords.Rows.Add("Would you like to download it now?", "今すぐダウンロードしますか？", "Gostaria de baixá-la agora ?");
            fWords.Rows.Add("Version checked", "ソフトウェアの更新", "Verificação de versão");
            fWords.Rows.Add("Your version of Dolphin Text Editor Menu is currently up-to-date.", 
                "Dolphin Text Editor Menu の更新がありません。", 
                "Sua versão do Dolphin Text Editor Menu está atualzada.");
            fWords.Rows.Add("About", "Dolphin Text Editor Menu のバージョン情報", "Sobre");
            // Identical cells in all three columns, so this text stays the same in every language.
            fWords.Rows.Add("Copyright", "Copyright", "Copyright");
            fWords.Rows.Add("All rights reserved", "All rights reserved", "Todos os direitos reservados");
            fWords.Rows.Add("Please post any suggestions or bug reports at:", 
                "ご意見やバグの報告をお寄せください：", "Por favor envie qualquer sugestão ou erro a:");
            fWords.Rows.Add("Thanks to http://www.visualpharm.com for the dolphin icon", 
                "イルカのアイコンを感謝： http：//www.visualpharm.com", 
                "Obrigado a http://www.visualpharm.com pelo ícone do golfinho");

            fWords.Rows.Add("Help", "Dolphin Text Editor Menu ヘルプ", "Ajuda");
            fWords.Rows.Add("Quick Start Guide", "クイック スタート ガイド", "Guia rápido");
            fWords.Rows.Add("1 - Highlight the text you want to change.", "1 - 変更したい文字列をハイライトします。", 
                "1 - Selecione o texto que deseja alterar.");
            fWords.Rows.Add("2 - Press the chosen modifier + hotkey to display the text menu.", 
                "2 - ホット キーでメニュー項目を表示します。", 
                "2 - Escolha a alteração + tecla de atalho para mostrar o menu.");
            // The leading spaces are part of the key, so the English text has to carry the same
            // five spaces to match.
            fWords.Rows.Add("     ( The default is Ctrl+NumPad0 )", "( デフォルト ： Ctrl+NumPad0 )", 
                "     ( O padrão é Ctrl+NumPad0 )");
            fWords.Rows.Add("3 - Navigate to an action in the menu and and select it.", 
                "3 - メニュー項目から動作を実行します。", 
                "3 - Navegue a uma ação no menu e selecione.");
            fWords.Rows.Add("4 - The highlighted text will then change.", "4 - ハイライトした文字列が変更されます。", 
                "4 - O texto selecionado será alterado.");
            fWords.Rows.Add("Right-click the icon in your system tray for more options.", 
                "他のオプションについてはトレイ アイコンを右クリック", 
                "Clique com botão direito no systray para mais opções.");
            fWords.Rows.Add("Online Help", "オンライン ヘルプ", "Ajuda Online");

            // Labels for the hotkey and ignored-programs settings, then prompts asking for input
            // values, follow.
            fWords.Rows.Add("Hotkey", "ホット キー", "Tecla de atalho");
            fWords.Rows.Add("Ignored programs", "メニュー項目の実行/非実行", "programas ignorados");
            fWords.Rows.Add("Please tick the programs that you want the menu to ignore:", 
                "メニュー項目の実行/非実行を設定してください：", 
                "Por favor escolha os programas a ignorar:");
            fWords.Rows.Add("Programs ignored by the menu", "非実行されるプログラム", "Programas ignorados pelo menu");
            fWords.Rows.Add("Currently running programs", "実行されるプログラム", "Programas em execução");
            fWords.Rows.Add("Ok", "実行", "Ok");

            fWords.Rows.Add("Insert special character", "特殊文字の挿入", "Inserir caracter especial");
            fWords.Rows.Add("Return", "戻す", "Voltar");
            fWords.Rows.Add("Tab", "Tab", "Tab");

            fWords.Rows.Add("Append with?", "追加する文字列を入力", "Acrescentar com?");
            fWords.Rows.Add("Prepend with?", "先頭に追加する文字列を入力", "Acrescentar antes com?");
            fWords.Rows.Add("Initial number?", "開始番号を入力", "Número inicial?");
            fWords.Rows.Add("How many lines?", "追加する行間隔を入力", "Quantas linhas?");
            fWords.Rows.Add("Remove how many characters?", "削除する文字数を入力", "Remover quantos caracteres?");
            fWords.Rows.Add("Starting with?", "削除する行頭の文字列を入力", "Começando com?");
            fWords.Rows.Add("Ending with?", "削除する行末の文字列を入力", "Terminado com?");
            fWords.Rows.Add("Repeat how many times?", "繰り返しする回数を入力", "Repetir quantas vezes?");
            fWords.Rows.Add("Replace carriage return with?", "キャリッジ・リターンする文字列を入力", 
                "Substitua troca de linha com?");
            fWords.Rows.Add("Wrap after how many characters?", "折り返しする文字数を入力", 
                "Quebrar após quantos caracteres?");
            fWords.Rows.Add("Select menu items", "メニュー項目の表示/非表示", "Selecionar ítens de menu");
            fWords.Rows.Add("Please select the menu items that you want displayed:", 
                "メニュー項目の表示/非表示を設定してください：",
                "Por favor selecione os itens de menu a mostrar:");

            // This is kept separate from the "Word count" row because lookups need the exact
            // leading spaces. For example, "  Word count" into Japanese gives "  文字カウント".
            fWords.Rows.Add("  Word count", "  文字カウント", "  Contagem de palavra");
            fWords.Rows.Add("Words:", "単語数：", "Palavras:");
            fWords.Rows.Add("Non-blank characters:", "文字数 (スペースを含めない)：", 
                "Caracteres sem espaço:");
            fWords.Rows.Add("Spaces / tabs:", "スペース/タブ数：", "Espaços e tabs:");
            fWords.Rows.Add("Total characters:", "文字数 (スペースを含める)：", 
                "Total de caracteres:");
            fWords.Rows.Add("Paragraphs:", "行数 (スペースを含めない)：", "Linhas não em branco:");
            fWords.Rows.Add("Blank lines:", "行数 (スペースを含める)：", "Parágrafos:");
            fWords.Rows.Add("Total lines:", "合計行数：", "Total de linhas:");
            fWords.Rows.Add("Copy to clipboard", "クリップボードへコピー", "Copiar ao clipboard");

            fWords.Rows.Add("Language...", "言語", "Idioma...");
            // Each cell holds that language's own name, so translating "English" into the current
            // language yields that language's name, for example "日本語" for the Japanese column.
            fWords.Rows.Add("English", "日本語", "Português-BR");
            fWords.Rows.Add("Choose a language", "言語を選択", "Escolha um idioma");
            fWords.Rows.Add("Choose a language...", "言語を選択...", "Escolha um idioma...");

            fWords.Rows.Add("Donate", "寄付", "Doar");
            // The whole sentence, price included, is one key and must match the control text
            // character for character.
            fWords.Rows.Add("If you wish to purchase a license for commercial use (£4.99) or you would like to show your appreciation and contribute to further development - please click on the button below.",
            "商用ラインセンスの購入を希望される方、また今後の開発のため寄付を募集しております。(£4.99)",
            "Se você quiser comprar uma licença para uso comercial (£4.99) ou demonstrar sua satisfação e contribuir para o contínuo desenvolvimento - por favor clique no botão abaixo.");
            fWords.Rows.Add("Thank you!", "ありがとうございます。", "Obrigado!");
            fWords.Rows.Add("Donate / Purchase", "寄付/購入", "Doar / Comprar");

            // Messages for the start-up shortcut and the error and memory stick prompts close the
            // table.
            fWords.Rows.Add("Failed to create the shortcut in the Start Menu.", 
                "スタート メニューにショートカットの作成を失敗しました。",
                "Falha ao tentar criar atalho no Menu iniciar.");
            fWords.Rows.Add("Please check that you have the correct permissions on this PC.", 
                "アクセス許可を得ているか確認してください。", 
                "Por favor verifique se você possue a correta permissão a este PC.");
            fWords.Rows.Add("Startup shortcut not created", "スタートアップにショートカットは作成されていません。", 
                "Atalho no Iniciar não criado");
            fWords.Rows.Add("Failed to remove the shortcut in the Start Menu.", 
                "スタート メニューのショートカットの削除を失敗しました。", 
                "Falha ao tentar remover atalho no Menu Iniciar.");
            fWords.Rows.Add("Startup shortcut not removed", 
                "スタートアップのショートカットは削除されていません。", 
                "Atalho não removido do Iniciar");

            fWords.Rows.Add("Error", "エラー", "Erro");
            fWords.Rows.Add("Memory stick", "メモリースティック", "Memory stick");
            fWords.Rows.Add("Folder", "フォルダ", "pasta");
            // This fragment is a key of its own, so it can only match a control or string holding
            // exactly this text.
            fWords.Rows.Add("is already in use.", "既に使用されています。", "já está em uso.");
        }
        #endregion
    }
}
