/*
 * Drives the CDForm element grid through its menu handlers on DICOM files built in temporary
 * folders, checking syntax flags, detail and error dialogs, binary export, value edits and
 * deletions. Open builds a one-file form, and Find and Tags read grid rows. As the asserts use
 * them, a row's columns are tag, zero-padded decimal length, VR, VM, description and value, with
 * one leading '>' per nesting level. Show and Edit select the row first because the handlers act
 * on the current cell, then answer the dialog that opens. WriteAndRead saves the form's ToDicom
 * data and reopens it, so changes are also checked after a round trip.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace CreateDicom.Tests
{
    public class EditTests
    {
        /// <summary>
        /// Writes the body as a.dcm in a new temporary folder and opens it; the grid is handed out
        /// because every test reads rows from it.
        /// </summary>
        static CDForm Open(byte[] body, out DataGridView grid)
        {
            var form = new CDForm(new[] { Dcm.Write(Ui.TempDir(), "a.dcm", Dcm.File(2, true, body)) });
            grid = Ui.Get<DataGridView>(form, "ddv");
            return form;
        }

        /// <summary>
        /// Returns the first row at or after from whose tag cell equals tag; First throws when none
        /// matches, so a missing row fails the test. Passing from reaches a later duplicate, such
        /// as the item delimiter after 00400275 in the delete test.
        /// </summary>
        static int Find(DataGridView g, string tag, int from = 0)
        {
            return Enumerable.Range(from, g.Rows.Count - from).First(r => Ui.Row(g, r)[0] == tag);
        }

        static string[] Tags(DataGridView g)
        {
            // Group 0002 rows are dropped so the lists compare only the data set, not the file
            // meta header written by Dcm.File.
            return Enumerable.Range(0, g.Rows.Count).Select(r => Ui.Row(g, r)[0]).Where(t => !t.StartsWith("0002")).ToArray();
        }

        /// <summary>Runs a handler on the row and returns the text of the dialog it opens.</summary>
        static string Show(CDForm form, DataGridView g, int row, string handler)
        {
            g.CurrentCell = g[0, row];
            string text = null;
            // The answer records the dialog caption, then every text box's text and every list
            // box's items, all joined by '|', before pressing OK; the prefix asserts below rely on
            // that order.
            using (new Dialogs(Dialogs.Then(f => text = f.Text + ":" + string.Join("|", Dialogs.All(f).Where(c => c is TextBox || c is ListBox)
                .Select(c => c is ListBox ? string.Join("|", ((ListBox)c).Items.Cast<string>()) : c.Text)), "OK")))
            {
                // A null handler stands for a double-click: it calls the form's
                // ddv_CellMouseDoubleClick handler directly with a left-button event of two
                // clicks.
                if (handler == null) Ui.Call(form, "ddv_CellMouseDoubleClick", g, new DataGridViewCellMouseEventArgs(0, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
                else Ui.Click(form, handler);
            }
            return text;
        }

        static void Edit(CDForm form, DataGridView g, int row, string handler, System.Action<CreateTag> set, string press = "OK")
        {
            g.CurrentCell = g[0, row];
            // The CreateTag dialog is handed to set before press closes it, so set can change
            // fields or assert on them; pressing キャンセル checks that nothing is applied.
            using (new Dialogs(Dialogs.Then(f => set((CreateTag)f), press))) Ui.Click(form, handler);
        }

        static void Check(Form f, string radio)
        {
            ((RadioButton)f.Controls.Find(radio, true)[0]).Checked = true;
        }

        static DataGridView WriteAndRead(CDForm form)
        {
            var path = Path.Combine(Ui.TempDir(), "b.dcm");
            // The ToDicom object behind the form is written to b.dcm and read back by a new
            // CDForm, whose grid is returned.
            new OutputBin(Ui.Get<ToDicom>(form, "td")).OutputBinaryfile(path, true, 0);
            return Ui.Get<DataGridView>(new CDForm(new[] { path }), "ddv");
        }

        [Fact]
        public void SyntaxCheckCountsFlaggedRowsAndDetailsShowErrorsOrBytes()
        {
            DataGridView g;
            // Three elements are flagged: the date with month 13, the LO given as three raw bytes
            // through Dcm.El, and the IS holding a letter; the name and the reference sequence are
            // well formed.
            var form = Open(Dcm.Cat(Dcm.Text(2, 0x0008, 0x0020, "DA", "20261399"),
                Dcm.Sq(2, 0x0008, 0x1140, true, Dcm.Item(2, true, Dcm.Text(2, 0x0008, 0x1150, "UI", "1.2.3"))),
                Dcm.Text(2, 0x0010, 0x0010, "PN", "TEST^TARO"),
                Dcm.El(2, 0x0010, 0x0020, "LO", Encoding.ASCII.GetBytes("ID1")),
                Dcm.Text(2, 0x0020, 0x0013, "IS", "12A")), out g);
            var status = Ui.Get<ToolStripStatusLabel>(form, "StatusLabel");
            // The count is in the status bar as soon as the file is opened, and the explicit check
            // below leaves it at 3 rather than adding to it.
            Assert.EndsWith("(エラータグ数：3)", status.Text);
            Ui.Click(form, "SyntaxCheckButton_Click");
            Assert.EndsWith("(エラータグ数：3)", status.Text);

            // Both the double-click and the detail menu open the error text for a flagged row.
            Assert.Contains("エラー：フォーマットが異常です。", Show(form, g, Find(g, "00200013"), null));
            Assert.Contains("エラー：存在しない日付", Show(form, g, Find(g, "00080020"), "DetailToolStripMenuItem_Click"));
            Assert.StartsWith("文法エラー:(0010,0020)|LO|", Show(form, g, Find(g, "00100020"), null));
            var pn = Show(form, g, Find(g, "00100010"), "DetailToolStripMenuItem_Click");
            // A clean row's detail lists tag, VR, VM 1, length 10, both names and an
            // offset-prefixed hex dump of the value including its trailing pad.
            Assert.StartsWith("詳細表示:(0010,0010)|PN|1|10|患者名|Patient's Name|00000000  54 45 53 54 5E 54 41 52 4F 20", pn);
            Assert.Contains("TEST^TARO ", pn);
            // A sequence row has no value bytes of its own to show.
            Assert.Contains("データはありません", Show(form, g, Find(g, "00081140"), null));

            var clean = new CDForm(new[] { Dcm.Write(Ui.TempDir(), "c.dcm", Dcm.File(2, true, Dcm.Sample(2))) });
            // Dcm.Sample gives no flagged rows, so the status label shows the no-error text
            // instead of a count.
            Assert.Equal("文法エラーはありません", Ui.Get<ToolStripStatusLabel>(clean, "StatusLabel").Text);

            // Empty values after a trailing backslash, letters in a UID, a blank IS and one too long
            // for a long are each told, and the check runs to the end.
            var odd = Open(Dcm.Cat(Dcm.Text(2, 0x0008, 0x0020, "DA", "20260101\\"),
                Dcm.Text(2, 0x0020, 0x000D, "UI", "1.2.3\\"),
                Dcm.Text(2, 0x0020, 0x000E, "UI", "1.2.abc"),
                Dcm.Text(2, 0x0020, 0x0011, "IS", " "),
                Dcm.Text(2, 0x0020, 0x0012, "IS", "12345678901234567890")), out g);
            Assert.EndsWith("(エラータグ数：5)", Ui.Get<ToolStripStatusLabel>(odd, "StatusLabel").Text);
            Assert.Contains("使用できない文字", Show(odd, g, Find(g, "0020000E"), null));
            Assert.Contains("有効範囲外です。", Show(odd, g, Find(g, "00200012"), null));

            // The escape sequence of a declared Korean set (ESC $ ) C) is no error.
            var korean = Open(Dcm.Cat(Dcm.Text(2, 0x0008, 0x0005, "CS", "\\ISO 2022 IR 149"), Dcm.El(2, 0x0010, 0x0010, "PN",
                Dcm.Cat(Encoding.ASCII.GetBytes("Hong^Gildong="), new byte[] { 0x1b, 0x24, 0x29, 0x43, 0xfb, 0xf3, 0x20 }))), out g);
            Assert.Equal("文法エラーはありません", Ui.Get<ToolStripStatusLabel>(korean, "StatusLabel").Text);
        }

        [Fact]
        public void WriteBinSavesTheValueBytesAndNoneForASequence()
        {
            DataGridView g;
            // The empty item inside 00400275 leaves the sequence row without value bytes, so its
            // export writes an empty file.
            var form = Open(Dcm.Cat(Dcm.Sample(2), Dcm.Sq(2, 0x0040, 0x0275, true, Dcm.Item(2, true))), out g);
            var path = Path.Combine(Ui.TempDir(), "pn.bin");
            g.CurrentCell = g[0, Find(g, "00100010")];
            using (new Dialogs(Dialogs.File(path))) Ui.Click(form, "WriteBinToolStripMenuItem_Click");
            // The saved bytes include the pad space that brings the name to an even length.
            Assert.Equal("TEST^TARO ", Encoding.ASCII.GetString(File.ReadAllBytes(path)));
            g.CurrentCell = g[0, Find(g, "00400275")];
            using (new Dialogs(Dialogs.File(path + ".sq"))) Ui.Click(form, "WriteBinToolStripMenuItem_Click");
            Assert.Empty(File.ReadAllBytes(path + ".sq"));
        }

        [Fact]
        public void EditedNamesGrowEnclosingLengthsAndAreWritten()
        {
            DataGridView g;
            // The character set, the nested name and a group length of 18 (8 header bytes plus the
            // 10-byte padded name) are the values the edits must keep in step.
            var form = Open(Dcm.Cat(Dcm.Text(2, 0x0008, 0x0005, "CS", "ISO_IR 192"),
                Dcm.Sq(2, 0x0008, 0x1140, true, Dcm.Item(2, true, Dcm.Text(2, 0x0010, 0x0010, "PN", "A^B"))),
                Dcm.El(2, 0x0010, 0x0000, "UL", new byte[] { 18, 0, 0, 0 }),
                Dcm.Text(2, 0x0010, 0x0010, "PN", "TEST^TARO")), out g);

            // Editing the nested name must grow every enclosing defined length by the same amount
            // as the element.
            Edit(form, g, Find(g, ">00100010"), "TE_editMenuItem_Click", d => d.DatatextBox.Text = "山田^太郎");
            // ESC $ B 山田 ESC ( B ^ ESC $ B 太郎 ESC ( B and a pad: 22 bytes in place of 4
            Assert.Equal(new[] { "00081140", "00000038", "SQ" }, Ui.Row(g, Find(g, "00081140")).Take(3));
            // The item is the 8-byte element header plus 22 = 30, and the sequence adds its own 8
            // bytes for 38. The lengths display as zero-padded decimal.
            Assert.Equal("00000030", Ui.Row(g, Find(g, ">FFFEE000"))[1]);
            Assert.Equal(new[] { ">00100010", "00000022", "PN", "1", "患者名", "山田^太郎 " }, Ui.Row(g, Find(g, ">00100010")));

            // With the Unicode choice, 山田^太郎 is 4×3+1 = 13 UTF-8 bytes, padded to 14. The group
            // length goes from 18 to 18−10+14 = 22.
            Edit(form, g, Find(g, "00100010"), "TEM_editMenuItem_Click", d => { d.DatatextBox.Text = "山田^太郎"; Check(d, "UnicoderadioButton"); });
            Assert.Equal("00000014", Ui.Row(g, Find(g, "00100010"))[1]);
            Assert.Equal("22", Ui.Row(g, Find(g, "00100000"))[5]);

            // Both encodings must read back to the same text once saved and reopened.
            var back = WriteAndRead(form);
            Assert.Equal("山田^太郎 ", Ui.Row(back, Find(back, ">00100010"))[5]);
            Assert.Equal("山田^太郎 ", Ui.Row(back, Find(back, "00100010"))[5]);
        }

        [Fact]
        public void EditSetsVrValueOrFileBytesAndCancelKeepsTheRow()
        {
            DataGridView g;
            // Besides Dcm.Sample, the body holds a UN element and an LT with CR LF. It also holds
            // a sequence whose item contains an empty sequence followed by a second sequence with
            // a nested SH.
            var form = Open(Dcm.Cat(Dcm.Sample(2), Dcm.El(2, 0x0011, 0x1010, "UN", new byte[4]), Dcm.Text(2, 0x0020, 0x4000, "LT", "AB\r\nCD"),
                Dcm.Sq(2, 0x0040, 0x0275, true, Dcm.Item(2, true, Dcm.Sq(2, 0x0008, 0x1140, true, Dcm.Item(2, true)),
                    Dcm.Sq(2, 0x0040, 0x0008, true, Dcm.Item(2, true, Dcm.Text(2, 0x0008, 0x0100, "SH", "CODE1")))))), out g);
            g.CurrentCell = g[0, Find(g, "00111010")];
            // The menu's enabled states are set when it drops down, so the opening handler runs
            // before TEM_editMenuItem is read.
            Ui.Click(form, "TagEditMenuItem_DropDownOpening");
            Assert.False(Ui.Get<ToolStripMenuItem>(form, "TEM_editMenuItem").Enabled);
            int rows = Find(g, "00280010");
            // The dialog starts from the row's US, and 70000 is above the 65535 a US holds, so the
            // VR is switched to UL first; the result is one 4-byte value.
            Edit(form, g, rows, "TE_editMenuItem_Click", d => { Assert.Equal("US", d.VRcomboBox.Text); d.VRcomboBox.SelectedItem = "UL"; d.DatatextBox.Text = "70000"; });
            Assert.Equal(new[] { "00280010", "00000004", "UL", "1", "行", "70000" }, Ui.Row(g, rows));

            var file = Dcm.Write(Ui.TempDir(), "v.bin", Encoding.ASCII.GetBytes("XY12"));
            int id = Find(g, "00100020");
            // A file that can't be read is told, and the dialog stays open for another choice.
            bool closed = false, stayed = false;
            // The first pass points at a missing file and presses OK, and stayed records that the
            // dialog did not close; the real path is then set and OK is pressed again.
            using (var d = new Dialogs(Dialogs.Then(f =>
            {
                f.FormClosed += (o, e) => closed = true;
                Check(f, "FileradioButton");
                ((CreateTag)f).FiletextBox.Text = file + ".gone";
                Dialogs.Press("OK")(f);
                stayed = !closed;
                ((CreateTag)f).FiletextBox.Text = file;
            }, "OK")))
            {
                g.CurrentCell = g[0, id];
                Ui.Click(form, "TE_editMenuItem_Click");
                // Shown[1] is the message raised by the unreadable path, recorded after the edit
                // dialog itself.
                Assert.Contains("ファイルを読み込めません", d.Shown[1]);
            }
            Assert.True(stayed);
            // The file's four bytes become the value as they are, so the length is 4 and the VR
            // stays LO.
            Assert.Equal(new[] { "00000004", "LO" }, Ui.Row(g, id).Skip(1).Take(2));
            Assert.Equal("XY12", Ui.Row(g, id)[5]);

            // Cancel leaves the value taken from the file in place.
            Edit(form, g, id, "TE_editMenuItem_Click", d => d.DatatextBox.Text = "ZZ", "キャンセル");
            Assert.Equal("XY12", Ui.Row(g, id)[5]);

            // A line break stays a line break in JIS, and the path leaves out the closed sibling SQ.
            int lt = Find(g, "00204000");
            // Accepting the dialog without changes still re-encodes the value, and the length must
            // stay 6.
            Edit(form, g, lt, "TE_editMenuItem_Click", d => { });
            Assert.Equal(new[] { "00000006", "LT" }, Ui.Row(g, lt).Skip(1).Take(2));
            Assert.Equal("AB\r\nCD", Ui.Row(g, lt)[5]);
            string path = null;
            // The path lists only the sequences that enclose the doubly nested SH, outermost
            // first.
            Edit(form, g, Find(g, ">>00080100"), "TE_editMenuItem_Click", d => path = Ui.Get<TextBox>(d, "SQtextBox").Text, "キャンセル");
            Assert.Equal("00400275>00400008>", path);
            // The UL value 70000 also survives save and reload.
            Assert.Equal("70000", Ui.Row(WriteAndRead(form), rows)[5]);
        }

        [Fact]
        public void DeleteElementItemAndSequenceKeepLengthsAndAreWritten()
        {
            DataGridView g;
            // The first sequence has defined lengths: two UIDs padded to 6 bytes, 14 bytes each
            // with header, make an item of 28 and a sequence of 36. The second sequence has
            // undefined lengths and two items.
            var form = Open(Dcm.Cat(
                Dcm.Sq(2, 0x0008, 0x1140, true, Dcm.Item(2, true, Dcm.Text(2, 0x0008, 0x1150, "UI", "1.2.3"), Dcm.Text(2, 0x0008, 0x1155, "UI", "1.2.4"))),
                Dcm.El(2, 0x0010, 0x0000, "UL", new byte[] { 18, 0, 0, 0 }),
                Dcm.Text(2, 0x0010, 0x0010, "PN", "TEST^TARO"),
                Dcm.Sq(2, 0x0040, 0x0275, false, Dcm.Item(2, false, Dcm.Text(2, 0x0008, 0x1150, "UI", "1.2.6")),
                                                   Dcm.Item(2, false, Dcm.Text(2, 0x0008, 0x1150, "UI", "1.2.7")))), out g);
            // Selects the row, clicks the delete handler and answers the single 削除確認 question with
            // Yes; the top-level name uses the TEM handler, every other row the TE one.
            System.Action<string, int> del = (tag, from) =>
            {
                g.CurrentCell = g[0, Find(g, tag, from)];
                using (var d = new Dialogs(Dialogs.Press("Yes", "はい")))
                {
                    Ui.Click(form, tag == "00100010" ? "TEM_deleteMenuItem_Click" : "TE_deleteMenuItem_Click");
                    Assert.StartsWith("削除確認", d.Shown.Single());
                }
            };

            del(">00081155", 0);
            // Removing one 14-byte element leaves the item at 14 and the sequence at 8+14 = 22.
            Assert.Equal("00000014", Ui.Row(g, Find(g, ">FFFEE000"))[1]);
            Assert.Equal("00000022", Ui.Row(g, Find(g, "00081140"))[1]);
            // Searching from 00400275 reaches the first item's delimiter in the undefined-length
            // sequence; deleting it removes that whole item, the one holding 1.2.6.
            del(">FFFEE00D", Find(g, "00400275"));
            Assert.Equal(new[] { "00081140", ">FFFEE000", ">00081150", "00100000", "00100010", "00400275", ">FFFEE000", ">00081150", ">FFFEE00D", ">FFFEE0DD" }, Tags(g));
            // An undefined sequence length stays FFFFFFFF instead of being recomputed.
            Assert.Equal("FFFFFFFF", Ui.Row(g, Find(g, "00400275"))[1]);
            del("00100010", 0);
            // The group length drops by the name's 18 bytes, from 18 to 0.
            Assert.Equal("0", Ui.Row(g, Find(g, "00100000"))[5]);
            // Deleting a sequence row removes its items and their elements with it.
            del("00081140", 0);

            var back = WriteAndRead(form);
            // After the round trip only the group length and the remaining item of the
            // undefined-length sequence are left.
            Assert.Equal(new[] { "00100000", "00400275", ">FFFEE000", ">00081150", ">FFFEE00D", ">FFFEE0DD" }, Tags(back));
            Assert.StartsWith("1.2.7", Ui.Row(back, Find(back, ">00081150"))[5]);
        }
    }
}
