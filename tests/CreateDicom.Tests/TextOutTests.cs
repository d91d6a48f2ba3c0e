/*
 * Checks CDForm's text export, both the single save through TextOutMenuItem_Click and the batch
 * dialog opened by TextOutGroupMenuItem_Click, in csv, tab and Excel form. Make writes small files
 * with a patient name and 7FE0,0010 pixel data. Choose sets the export format directly in the
 * form's settings object before a handler runs. Text reads results back as code page 932, and Book
 * reads a workbook as sheet names with their cell values. Batch fills and runs the batch dialog in
 * one answer and returns the Dialogs, so the messages it recorded can be asserted.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using CreateDicom.設定パネル群;
using Xunit;

namespace CreateDicom.Tests
{
    public class TextOutTests
    {
        static string Make(string dir, string name, string pn, byte[] pixel)
        {
            return Dcm.Write(dir, name, Dcm.File(2, true, Dcm.Text(2, 0x0010, 0x0010, "PN", pn), Dcm.El(2, 0x7fe0, 0x0010, "OB", pixel)));
        }

        static string Text(string path)
        {
            return File.ReadAllText(path, Encoding.GetEncoding(932));
        }

        /// <summary>Sheet names, each with all its cell values joined by '|'.</summary>
        static string[] Book(string path)
        {
            using (var doc = SpreadsheetDocument.Open(path, false))
                return doc.WorkbookPart.Workbook.Sheets.Elements<Sheet>().Select(s => s.Name + ":" + string.Join("|",
                    ((WorksheetPart)doc.WorkbookPart.GetPartById(s.Id)).Worksheet.Descendants<Cell>().Select(c => c.CellValue.Text))).ToArray();
        }

        static void Choose(CDForm form, out書式 f, out書式_Excel単体保存 x)
        {
            // The choice is written to ippan1 directly, bypassing the settings dialog; the handler
            // run next reads it from there.
            全般1パラメータ p = form.TDs.まとめデータ.ippan1;
            p.output書式 = f;
            p.outputExcel単体保存書式 = x;
        }

        [Fact]
        public void ViewAndComparisonGoToEachChoiceWithTheFileNameOffered()
        {
            var dir = Ui.TempDir();
            var a = Make(dir, "a.dcm", "TEST^TARO", new byte[] { 0x41, 0x42 });
            var b = Make(dir, "b.dcm", "TEST^HANAKO", new byte[] { 0x41, 0x42 });
            // A one-file form and a form comparing two files run the same four exports under
            // different base names.
            foreach (var form in new[] { new CDForm(new[] { a }), new CDForm(new[] { a, b }) })
            {
                string p = Path.Combine(dir, form.Text.Contains("比較") ? "cmp" : "one"), offered = null;
                Choose(form, out書式.csv, out書式_Excel単体保存.上書き新規);
                // The offered name is read from the last ComboBox of exactly that type in the save
                // dialog before the path is typed; derived combo types are left out by the exact
                // type check.
                using (var d = new Dialogs(f => { offered = Dialogs.All(f).OfType<ComboBox>().Last(c => c.GetType() == typeof(ComboBox)).Text; Dialogs.File(p + ".csv")(f); }))
                    Ui.Click(form, "TextOutMenuItem_Click");
                Choose(form, out書式.tab, out書式_Excel単体保存.上書き新規);
                using (new Dialogs(Dialogs.File(p + ".txt"))) Ui.Click(form, "TextOutMenuItem_Click");
                Choose(form, out書式.excel, out書式_Excel単体保存.上書き新規);
                using (new Dialogs(Dialogs.File(p + ".xlsx"))) Ui.Click(form, "TextOutMenuItem_Click");
                // The second Excel save adds a sheet to the book just written instead of replacing
                // it.
                Choose(form, out書式.excel, out書式_Excel単体保存.既存ファイルにシート追加);
                using (var d = new Dialogs(Dialogs.File(p + ".xlsx")))
                {
                    Ui.Click(form, "TextOutMenuItem_Click");
                    Assert.Single(d.Shown);  // adding a sheet asks no overwrite question
                }
                string csv = Text(p + ".csv"), txt = Text(p + ".txt");
                string[] book = Book(p + ".xlsx");
                Assert.Equal(2, book.Length);
                // The offered name is the source file's name without its extension, and the added
                // sheet gets the (0001) suffix.
                Assert.Equal(new[] { "a", "a", "a(0001)" }, new[] { offered }.Concat(book.Select(s => s.Split(':')[0])));
                Assert.Equal(book[0].Substring(book[0].IndexOf(':')), book[1].Substring(book[1].IndexOf(':')));
                Assert.Contains("\"00100010\",\"00000010\",\"PN\"", csv);
                // The tab file is the csv with only the separators between quoted fields changed.
                Assert.Equal(csv.Replace("\",\"", "\"\t\""), txt);
                Assert.Contains("TEST^TARO", book[0]);
                if (p.EndsWith("cmp"))
                {
                    // A comparison export names the second file and includes its name value as
                    // well.
                    Assert.Contains("file2: " + b, csv);
                    Assert.Contains("TEST^HANAKO", csv);
                    Assert.Contains("TEST^HANAKO", book[0]);
                }
            }
        }

        /// <summary>Chooses the type at the 1-based index in the save dialog's type list.</summary>
        static void Type(Form f, int index)
        {
            // The type list is the combo whose items start with csv; SelectedIndex is 0-based,
            // hence index - 1.
            Dialogs.All(f).OfType<ComboBox>().First(c => c.Items.Cast<object>().Any(i => i.ToString().StartsWith("csv"))).SelectedIndex = index - 1;
        }

        [Fact]
        public void TheOverwriteQuestionFollowsTheTypeChosenInTheDialog()
        {
            var dir = Ui.TempDir();
            var form = new CDForm(new[] { Make(dir, "a.dcm", "TEST^TARO", new byte[2]) });
            string book = Path.Combine(dir, "book.xlsx"), csv = Dcm.Write(dir, "a.csv", new byte[] { 0x41 });
            Choose(form, out書式.excel, out書式_Excel単体保存.上書き新規);
            using (new Dialogs(Dialogs.File(book))) Ui.Click(form, "TextOutMenuItem_Click");
            Choose(form, out書式.csv, out書式_Excel単体保存.上書き新規);
            // Choosing type 4 in the dialog overrides the csv setting. The book gets a second
            // sheet and no overwrite question is asked, so the save dialog is the only one shown.
            using (var d = new Dialogs(f => { Type(f, 4); Dialogs.File(book)(f); }))
            {
                Ui.Click(form, "TextOutMenuItem_Click");
                Assert.Single(d.Shown);
            }
            Assert.Equal(2, Book(book).Length);

            Choose(form, out書式.excel, out書式_Excel単体保存.既存ファイルにシート追加);
            // With the add-sheet setting but type 1 chosen, saving onto an existing csv asks to
            // overwrite; the No answer must leave the file as it was.
            using (var d = new Dialogs(f => { Type(f, 1); Dialogs.File(csv)(f); Dialogs.Press("Cancel")(f); }, Dialogs.Press("No")))
            {
                Ui.Click(form, "TextOutMenuItem_Click");
                Assert.Contains("上書きしますか", d.Shown[1]);
            }
            // The file still holds the single byte written by Dcm.Write.
            Assert.Equal("A", File.ReadAllText(csv));
        }

        /// <summary>Opens テキスト化-一括 from the menu, lets set fill it, runs it and closes it.</summary>
        static Dialogs Batch(CDForm form, string[] files, string outdir, System.Action<Form> set, params System.Action<Form>[] more)
        {
            // 実行 runs after the answer returns, so that its message boxes get answered too.
            var d = new Dialogs(new System.Action<Form>[] { f =>
            {
                Ui.Get<ListBox>(f, "listBoxファイル").Items.AddRange(files);
                Ui.Get<TextBox>(f, "textBox出力フォルダ").Text = outdir;
                set(f);
                // Close follows 実行 so the dialog's modal loop ends and Ui.Click returns.
                f.BeginInvoke((MethodInvoker)(() => { Dialogs.Press("実行")(f); f.Close(); }));
            } }.Concat(more).ToArray());
            // Disposing d ends the answers, but its Shown list stays readable for the caller.
            using (d) Ui.Click(form, "TextOutGroupMenuItem_Click");
            return d;
        }

        static void Check(Form f, string name, bool on = true)
        {
            var c = Dialogs.All(f).First(x => x.Name == name);
            // Radio buttons and check boxes both take on; any other control throws on the cast.
            if (c is RadioButton) ((RadioButton)c).Checked = on; else ((CheckBox)c).Checked = on;
        }

        [Fact]
        public void BatchWritesEachFormatAndAddsSheetsOnASecondRun()
        {
            var dir = Ui.TempDir();
            var files = new[] { "x1", "x2", "x3" }.Select(n => Make(dir, n + ".dcm", n.ToUpper(), new byte[] { 1, 2 })).ToArray();
            var form = new CDForm(new string[0]);
            Choose(form, out書式.tab, out書式_Excel単体保存.上書き新規);
            // With no option changed the batch uses the tab format set through Choose, so it
            // writes .txt files.
            var d = Batch(form, files, dir, f => { });  // starts at the 全般 choice
            Assert.Equal("テキスト化-一括: 3個のファイルを出力しました。", d.Shown.Last());
            Assert.Contains("\"X2\"", Text(Path.Combine(dir, "x2.txt")));
            Batch(form, files, dir, f => Check(f, "radioButtonCsv"));
            Assert.Contains("\"00100010\",", Text(Path.Combine(dir, "x3.csv")));
            Batch(form, files, dir, f => Check(f, "radioButtonExcel"));
            // A single-book Excel run gives each source its own book with one sheet named after
            // it.
            Assert.Equal("x1", Book(Path.Combine(dir, "x1.xlsx")).Single().Split(':')[0]);
            // Running the multi-sheet export twice into the same book appends a second set of
            // sheets with the (0001) suffix instead of overwriting the first.
            for (int run = 0; run < 2; run++)
                Batch(form, files, dir, f => { Check(f, "radioButtonExcel"); Check(f, "radioButton複数シート"); Ui.Get<TextBox>(f, "textBoxブック名").Text = "book"; });
            Assert.Equal(new[] { "x1", "x2", "x3", "x1(0001)", "x2(0001)", "x3(0001)" }, Book(Path.Combine(dir, "book.xlsx")).Select(s => s.Split(':')[0]));
        }

        [Fact]
        public void OptionsDecideThePixelDataColumn()
        {
            var dir = Ui.TempDir();
            var file = Make(dir, "p.dcm", "A", new byte[] { 0x41, 0x01, 0x42, 0x43 });
            var form = new CDForm(new string[0]);
            Choose(form, out書式.csv, out書式_Excel単体保存.上書き新規);
            // Each case sets batch options and gives the text expected in the last csv field, the
            // pixel data value. Without データ出力 the value is summarised by its length. With the stop
            // tag or the 7fe00010 box off, the bytes are written as text, where 0x01 shows as '.',
            // or as hex. A length limit of 3, below the 4 bytes, or 7fe00010 in the tag list
            // brings the summary back.
            var cases = new (System.Action<Form>, string)[] {
                (f => { }, "(4bytes data.....)"),
                (f => { Check(f, "checkBoxデータ出力"); Check(f, "checkBoxストップタグ", false); }, "A.BC"),
                (f => { Check(f, "checkBoxデータ出力"); Check(f, "checkBox7fe00010", false); Check(f, "radioButton16進"); }, "41 01 42 43 "),
                (f => { Check(f, "checkBoxデータ出力"); Check(f, "checkBoxストップタグ", false); Ui.Get<NumericUpDown>(f, "numericUpDown長さ").Value = 3; }, "(4bytes data.....)"),
                (f => { Check(f, "checkBoxデータ出力"); Check(f, "checkBox7fe00010", false);
                        Ui.Get<TextBox>(f, "textBoxタグ").Text = "7fe00010"; Ui.Click(f, "buttonタグ追加_Click"); }, "(4bytes data.....)"),
            };
            foreach (var c in cases)
            {
                Batch(form, new[] { file }, dir, c.Item1);
                // Each run overwrites p.csv, and Trim drops any trailing line break before the
                // last field is compared.
                Assert.EndsWith("\"" + c.Item2 + "\"", Text(Path.Combine(dir, "p.csv")).Trim());
            }
        }

        [Fact]
        public void UnreadableFileIsReportedAndTheRestGoOnAndNothingWithoutListOrFolder()
        {
            var dir = Ui.TempDir();
            // The middle path is never written, so it can't be read.
            var files = new[] { Make(dir, "r1.dcm", "A", new byte[2]), Path.Combine(dir, "gone.dcm"), Make(dir, "r3.dcm", "B", new byte[2]) };
            var form = new CDForm(new string[0]);
            Choose(form, out書式.csv, out書式_Excel単体保存.上書き新規);
            var d = Batch(form, files, dir, f => { });
            // The missing file's error follows the dialog itself, and the count covers only the
            // two files written; r3, after the failure, is still exported.
            Assert.StartsWith(": エラー0001", d.Shown[1]);
            Assert.Equal("テキスト化-一括: 2個のファイルを出力しました。", d.Shown[2]);
            Assert.True(File.Exists(Path.Combine(dir, "r3.csv")));

            var empty = Ui.TempDir();
            // Each run is refused before anything is written: an empty list, an output folder that
            // doesn't exist, and a blank book name for a multi-sheet export.
            d = Batch(form, new string[0], empty, f => { });
            var d2 = Batch(form, files, Path.Combine(empty, "none"), f => { });
            var d3 = Batch(form, files, empty, f => { Check(f, "radioButtonExcel"); Check(f, "radioButton複数シート"); Ui.Get<TextBox>(f, "textBoxブック名").Text = ""; });
            Assert.Equal(new[] { "テキスト化-一括: 変換するファイルがありません。", "テキスト化-一括: 出力フォルダを指定してください。", "テキスト化-一括: ブック名を指定してください。" },
                         new[] { d.Shown[1], d2.Shown[1], d3.Shown[1] });
            // The empty folder is still empty after all three refusals.
            Assert.Empty(Directory.GetFiles(empty));
        }
    }
}
