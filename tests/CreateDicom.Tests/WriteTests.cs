/*
 * Checks CDForm's DICOM-write command by building files with the Dcm helpers, opening them in the
 * form and comparing the bytes it writes against files built directly in the expected encoding.
 * Write drives the form's options dialog, records which choices were enabled and returns the saved
 * file. The tests cover conversion between the numbered encodings, adding or omitting the header,
 * repeated writes from one form, encapsulated pixel data, headerless input, and input that must be
 * refused.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CreateDicom.Tests
{
    public class WriteTests
    {
        /// <summary>
        /// Patient data, a defined-length sequence holding another inside a defined-length item,
        /// undefined-length sequences, an AT, and a defined-length item last in its sequence.
        /// </summary>
        static byte[] Body(int s)
        {
            // The same s is passed to every element, so Body(to) gives the bytes that a conversion
            // to encoding to should produce.
            return Dcm.Cat(Dcm.Sample(s),
                Dcm.Sq(s, 0x0008, 0x1140, true, Dcm.Item(s, true,
                    Dcm.Text(s, 0x0008, 0x1150, "UI", "1.2.3"),
                    Dcm.Sq(s, 0x0040, 0x0275, true, Dcm.Item(s, true, Dcm.Text(s, 0x0008, 0x1155, "UI", "1.2.3.4"))))),
                Dcm.Sq(s, 0x0008, 0x1140, false, Dcm.Item(s, false, Dcm.Text(s, 0x0008, 0x1150, "UI", "1.2.5"))),
                Dcm.El(s, 0x0020, 0x9165, "AT", Dcm.US(s, 0x0018, 0x1060)),
                Dcm.Sq(s, 0x0040, 0x0260, false, Dcm.Item(s, true, Dcm.Text(s, 0x0008, 0x0100, "SH", "CODE1"))));
        }

        /// <summary>Opens the file in CDForm, runs File > DICOMファイル化 with the given choices and returns what was written.</summary>
        static byte[] Write(string path, int transfer, bool header, out bool[] offered, CDForm form = null)
        {
            // Each call gets its own temporary directory, so a missing output file makes
            // File.ReadAllBytes throw rather than read an earlier result.
            var output = Path.Combine(Ui.TempDir(), "out.dcm");
            // A caller may pass a form that is already open, so that several writes come from one
            // form.
            form = form ?? new CDForm(new[] { path });
            bool[] seen = null;
            using (new Dialogs(Dialogs.Then(f =>
            {
                // The radio index matches transfer: index 0 keeps the encoding as read, and
                // indexes 1 to 3 match the numbers given to Dcm.File.
                var radios = new[] { "そのまま", "暗黙リトル", "明示リトル", "明示ビッグ" }.Select(n => Ui.Get<RadioButton>(f, "radioButton" + n)).ToArray();
                var box = Ui.Get<CheckBox>(f, "checkBoxヘッダー");
                // offered[0] is whether the header box is enabled, and offered[1..3] are whether
                // the three conversion radios are enabled; radio 0 is not recorded.
                seen = new[] { box.Enabled }.Concat(radios.Skip(1).Select(r => r.Enabled)).ToArray();
                box.Checked = header;
                radios[transfer].Checked = true;
            }, "OK"), Dialogs.File(output)))
                Ui.Click(form, "ToDICOMMenuItem_Click");
            // If the dialog handler never ran, offered stays null.
            offered = seen;
            return File.ReadAllBytes(output);
        }

        [Theory]
        [InlineData(2, 0, true)]
        [InlineData(2, 1, true)]
        [InlineData(2, 3, true)]
        [InlineData(3, 2, true)]
        [InlineData(1, 2, false)]
        public void WritesAsReadOrConvertedWithOrWithoutHeader(int from, int to, bool header)
        {
            var path = Dcm.Write(Ui.TempDir(), "a.dcm", Dcm.File(from, true, Body(from)));
            bool[] offered;
            var written = Write(path, to, header, out offered);

            Assert.Equal(new[] { true, true, true, true }, offered);
            // A to of 0 means keep the encoding as read, so the expected file is built with from;
            // for example, (2, 0, true) expects Dcm.File(2, true, Body(2)).
            Assert.Equal(Dcm.File(to == 0 ? from : to, header, Body(to == 0 ? from : to)), written);
        }

        [Fact]
        public void AWriteLeavesTheWindowsRecordsAsTheyWere()
        {
            var input = Dcm.File(2, true, Body(2));
            var path = Dcm.Write(Ui.TempDir(), "a.dcm", input);
            var form = new CDForm(new[] { path });
            bool[] offered;
            // The last write asks for no conversion and must still return the original bytes. This
            // shows that the two earlier conversions left the form's loaded data unchanged.
            Assert.Equal(Dcm.File(3, true, Body(3)), Write(path, 3, true, out offered, form));
            Assert.Equal(Dcm.File(1, true, Body(1)), Write(path, 1, true, out offered, form));
            Assert.Equal(input, Write(path, 0, true, out offered, form));
        }

        [Fact]
        public void EncapsulatedPixelDataIsWrittenAsRead()
        {
            // JPEG baseline: an empty offset table and one fragment, closed by (FFFE,E0DD).
            var input = Dcm.File("1.2.840.10008.1.2.4.50", Dcm.Sample(2), Dcm.El(2, 0x7fe0, 0x0010, "OB",
                Dcm.Cat(Dcm.Item(2, true), Dcm.Item(2, true, new byte[] { 1, 2, 3, 4 }), new byte[] { 0xfe, 0xff, 0xdd, 0xe0, 0, 0, 0, 0 }), 0xffffffff));
            bool[] offered;
            // With no conversion, the undefined-length pixel element and its delimiter must come
            // back byte for byte.
            Assert.Equal(input, Write(Dcm.Write(Ui.TempDir(), "j.dcm", input), 0, true, out offered));
        }

        [Fact]
        public void HeaderlessFileIsWrittenAsReadOnly()
        {
            var body = Body(2);
            var path = Dcm.Write(Ui.TempDir(), "a.dcm", body);
            bool[] offered;
            var written = Write(path, 0, true, out offered);

            // When the input has no header, the header box and every conversion radio are
            // disabled.
            Assert.Equal(new[] { false, false, false, false }, offered);
            // Although the header box was asked to be checked, no header is added to the output.
            Assert.Equal(body, written);
        }

        [Fact]
        public void UnsettledVrOrTransferSyntaxInSequenceIsListedAndNothingIsWritten()
        {
            var dir = Ui.TempDir();
            var path = Dcm.Write(dir, "a.dcm", Dcm.File(1, true, Dcm.Sample(1), Dcm.El(1, 0x0029, 0x1010, "", new byte[4]),
                Dcm.Sq(1, 0x0008, 0x1140, true, Dcm.Item(1, true, Dcm.Text(1, 0x0002, 0x0010, "UI", Dcm.ImLittle)))));
            var form = new CDForm(new[] { path });
            string[] listed = null;
            using (new Dialogs(Dialogs.Then(f => listed = Dialogs.All(f).OfType<ListView>().Single().Items.Cast<ListViewItem>()
                .Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray(), "OK")))
                Ui.Click(form, "ToDICOMMenuItem_Click");

            // Each row joins the texts of its subitems with spaces.
            Assert.Equal(new[] { "10 00291010  VRが無いか確定していません", "13 00020010 UI シーケンス内に転送構文(0002,0010)があります" }, listed);
            // Only the input file remains, so no output file was written.
            Assert.Equal(new[] { "a.dcm" }, Directory.GetFiles(dir).Select(Path.GetFileName));
        }
    }
}
