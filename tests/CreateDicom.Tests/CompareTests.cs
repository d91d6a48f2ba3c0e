/*
 * Drives CDForm's two-file comparison through its controls. Files are built with the Dcm calls and
 * opened either through the CDForm constructor or through menu handlers, while Dialogs objects
 * answer the dialogs shown during their scope. The tests check the merged status rows and file
 * labels, the header view, the layout kept after settings OK, and the stop on a file that does not
 * exist.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace CreateDicom.Tests
{
    public class CompareTests
    {
        /// <summary>
        /// Raw bytes keep exact trailing spaces, such as the padded patient IDs in Pair.
        /// </summary>
        static byte[] Ascii(string s) { return Encoding.ASCII.GetBytes(s); }

        /// <summary>
        /// Builds a 0008,1140 sequence with one item holding a 0008,1150 UI value, so a UID change
        /// shows up in a nested element.
        /// </summary>
        static byte[] Ref(string uid)
        {
            return Dcm.Sq(2, 0x0008, 0x1140, true, Dcm.Item(2, true, Dcm.Text(2, 0x0008, 0x1150, "UI", uid)));
        }

        // Status and tag of each row.
        static string[] Rows(CDForm form)
        {
            var g = Ui.Get<DataGridView>(form, "ddv");
            // Joins the first two cells of each row, for example "同 00080060".
            return Enumerable.Range(0, g.Rows.Count).Select(r => Ui.Row(g, r)[0] + " " + Ui.Row(g, r)[1]).ToArray();
        }

        static Control[] Labels(CDForm form)
        {
            // Sorting by Top puts file1's label before file2's.
            return form.Controls.Cast<Control>().Where(c => c.Name.StartsWith("Label")).OrderBy(c => c.Top).ToArray();
        }

        /// <summary>
        /// a.dcm and b.dcm differ in one way per case: 0008,0020 exists only in b and 0010,0030
        /// only in a. The reference UIDs have different lengths and the names differ. The IDs
        /// differ only in trailing spaces ("ID001 " against "ID001   "), and 0028,0010 is written
        /// as US in a but SS in b.
        /// </summary>
        static string Pair(string dir)
        {
            Dcm.Write(dir, "a.dcm", Dcm.File(2, true,
                Dcm.Text(2, 0x0008, 0x0060, "CS", "CT"),
                Ref("1.2.3"),
                Dcm.Text(2, 0x0010, 0x0010, "PN", "TEST^TARO"),
                Dcm.El(2, 0x0010, 0x0020, "LO", Ascii("ID001 ")),
                Dcm.Text(2, 0x0010, 0x0030, "DA", "20200101"),
                Dcm.El(2, 0x0028, 0x0010, "US", Dcm.US(2, 512))));
            Dcm.Write(dir, "b.dcm", Dcm.File(2, true,
                Dcm.Text(2, 0x0008, 0x0020, "DA", "20200101"),
                Dcm.Text(2, 0x0008, 0x0060, "CS", "CT"),
                Ref("1.2.3.4"),
                Dcm.Text(2, 0x0010, 0x0010, "PN", "TEST^HANAKO"),
                Dcm.El(2, 0x0010, 0x0020, "LO", Ascii("ID001   ")),
                Dcm.El(2, 0x0028, 0x0010, "SS", Dcm.US(2, 512))));
            return dir;
        }

        [Fact]
        public void TwoArgumentsMergeRowsWithTheirStatusUnderTheFileLabels()
        {
            var dir = Pair(Ui.TempDir());
            // This is the grid top of an empty window, where the first label must sit once the
            // comparison is shown.
            var init = Ui.Get<DataGridView>(new CDForm(new string[0]), "ddv").Top;
            var form = new CDForm(new[] { Path.Combine(dir, "a.dcm"), Path.Combine(dir, "b.dcm") });

            // An element present in both files but differing is listed twice, once per file; equal
            // elements and elements in only one file appear once. The ">" marks elements inside
            // the sequence, where the different UIDs give 長違 on the sequence and item and 相違 on
            // the UID itself.
            Assert.Equal(new[] {
                "同 00020000", "同 00020001", "同 00020002", "同 00020010",
                "有2 00080020", "同 00080060",
                "長違 00081140", "長違 00081140", "長違 >FFFEE000", "長違 >FFFEE000",
                "相違 >00081150", "相違 >00081150",
                "相違 00100010", "相違 00100010", "同意 00100020", "同意 00100020", "有1 00100030",
                "VR違 00280010", "VR違 00280010" }, Rows(form));
            Assert.Equal("結果", Ui.Get<DataGridView>(form, "ddv").Columns[0].HeaderText);
            var labels = Labels(form);
            Assert.Equal(new[] { "file1: a.dcm", "file2: b.dcm" }, labels.Select(l => l.Text));
            Assert.Equal(init, labels[0].Top);
            Assert.Equal(labels[1].Bottom, Ui.Get<DataGridView>(form, "ddv").Top);
            // The second label takes its color from the file比較2 setting.
            Assert.Equal(form.TDs.まとめデータ.setcolor.file比較2, labels[1].BackColor);
            // A reread would put file1 alone in place of the comparison; the text output runs from the toolbar too.
            Assert.False(Ui.Get<ToolStripDropDownButton>(form, "toolStripDropDownButton").Enabled);
            Assert.True(Ui.Get<ToolStripButton>(form, "tool_FileSaveText").Enabled);
        }

        [Fact]
        public void ExplicitLittleAgainstExplicitBigDiffersOnlyInTheTransferSyntax()
        {
            var dir = Ui.TempDir();
            // By the test name the files differ only in byte order, so only 0002,0010 may differ,
            // listed once per file.
            var form = new CDForm(new[] { Dcm.Write(dir, "l.dcm", Dcm.File(2, true, Dcm.Sample(2))),
                                          Dcm.Write(dir, "b.dcm", Dcm.File(3, true, Dcm.Sample(3))) });

            var rows = Rows(form);
            Assert.Equal(new[] { "相違 00020010", "相違 00020010" }, rows.Where(r => !r.StartsWith("同 ")));
            // 0028,0010 is stored in a different byte order in each file, yet must still compare
            // as 同.
            Assert.Contains("同 00280010", rows);
        }

        [Fact]
        public void MenuCompareOpensHereAndTheHeaderViewTellsTheDifference()
        {
            var dir = Ui.TempDir();
            var a = Dcm.Write(dir, "a.dcm", Dcm.File(2, true, Dcm.Sample(2)));
            var n = Dcm.Write(dir, "n.dcm", Dcm.File(2, false, Dcm.Sample(2)));
            var form = new CDForm(new[] { a });     // a window in normal mode turns into the comparison
            // The one file dialog is shown twice, so a second Dialogs answers its second showing.
            Dialogs second = null;
            using (new Dialogs(f => { Dialogs.File(a)(f); second = new Dialogs(Dialogs.File(n)); }))
                Ui.Click(form, "DICOMCompareMenuItem_Click");
            second.Dispose();
            Assert.Equal("a.dcm - n.dcm の比較", form.Text);
            // Rows four and five show that 0002,0010 exists only in a.dcm while the shared data
            // compares equal.
            Assert.Equal(new[] { "有1 00020010", "同 00080060" }, Rows(form).Skip(3).Take(2));

            string[] texts = null;
            using (new Dialogs(Dialogs.Then(f => texts = Dialogs.All(f).Select(c => c.Text).ToArray(), "OK")))
                Ui.Click(form, "HeaderMenuItem_Click");
            Assert.Contains("file1: a.dcm", texts);
            Assert.Contains("44 49 43 4D  (DICM)", texts);
            Assert.Contains("なし", texts);
            Assert.Contains("ヘッダー内容が違います", texts);

            // A single-file window shows a hex dump instead. Offset 0070 lies in the 128-byte
            // preamble ahead of the DICM signature, and that preamble is expected to be zeros.
            var one = new CDForm(new[] { a });
            using (new Dialogs(Dialogs.Then(f => texts = Dialogs.All(f).Select(c => c.Text).ToArray(), "OK")))
                Ui.Click(one, "HeaderMenuItem_Click");
            Assert.Contains("44 49 43 4D  (DICM)", texts);
            Assert.Contains(texts, t => t.Contains("\n0070: 00 00 00 00"));
        }

        [Fact]
        public void SettingsOkRedrawsTheComparisonInPlace()
        {
            var dir = Pair(Ui.TempDir());
            var form = new CDForm(new[] { Path.Combine(dir, "a.dcm"), Path.Combine(dir, "b.dcm") });
            var grid = Ui.Get<DataGridView>(form, "ddv");
            var before = new[] { grid.Top, grid.Height, Labels(form)[1].Top };
            var bar = Ui.Get<ToolStrip>(form, "toolStrip1").Height;
            // Hiding the toolbar moves the grid and the second label up by the bar height and
            // makes the grid that much taller. For example, with a 25-pixel bar, a grid at 100
            // with height 300 ends at 75 with height 325.
            Ui.Click(form, "ToolbarDispMenuItem_Click");      // the labels move up with the grid
            Assert.Equal(new[] { before[0] - bar, before[1] + bar, before[2] - bar }, new[] { grid.Top, grid.Height, Labels(form)[1].Top });
            before = new[] { grid.Top, grid.Height, Labels(form)[1].Top };
            var cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;     // the settings file is written here
            try
            {
                // Answers the settings dialog with OK. The asserts then require the settings file,
                // two labels, unchanged positions and all 19 rows.
                using (new Dialogs(f => f.DialogResult = DialogResult.OK))
                    Ui.Click(form, "SettingsMenuItem_Click");
            }
            finally { Environment.CurrentDirectory = cwd; }

            Assert.True(File.Exists(Path.Combine(dir, "CreateDicomsettings.xml")));
            Assert.Equal(2, Labels(form).Length);
            Assert.Equal(before, new[] { grid.Top, grid.Height, Labels(form)[1].Top });
            Assert.Equal(19, grid.Rows.Count);
        }

        [Fact]
        public void AMissingFileStopsTheComparisonWithAMessage()
        {
            var dir = Ui.TempDir();
            var a = Dcm.Write(dir, "a.dcm", Dcm.File(2, true, Dcm.Sample(2)));
            CDForm form;
            using (var d = new Dialogs())
            {
                form = new CDForm(new[] { a, Path.Combine(dir, "zz.dcm") });
                // The message naming zz.dcm is shown during construction, and the window is left
                // with no rows and no labels.
                Assert.Contains(d.Shown, s => s.Contains("zz.dcm"));
                Assert.Equal(0, Ui.Get<DataGridView>(form, "ddv").Rows.Count);
                Assert.Empty(Labels(form));
                Assert.EndsWith("(" + Path.Combine(dir, "zz.dcm") + ")", Ui.Get<ToolStripStatusLabel>(form, "StatusLabel").Text);
            }

            // A file then opened in that window has the six columns, values under their headers.
            using (new Dialogs(Dialogs.File(a))) Ui.Click(form, "DrMenuItem_Click");
            var grid = Ui.Get<DataGridView>(form, "ddv");
            Assert.Equal(6, grid.Columns.Count);
            // The sixth row is 0010,0010, whose value keeps the trailing space that pads it to an
            // even length.
            Assert.Equal(new[] { "00100010", "00000010", "PN", "1", "患者名", "TEST^TARO " }, Ui.Row(grid, 5));
        }
    }
}
