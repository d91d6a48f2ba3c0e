/*
 * Fills a dialog with one DicomData element's tag, VR, VM, length, Japanese and English names and
 * a hex/ASCII dump of its value bytes. The static Dump is also used by ErrorDialog, so a change to
 * its layout changes both dialogs.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace CreateDicom
{
    /// <summary>
    /// 選択タグの詳細(タグ、VR、VM、長さ、項目名、データの16進とASCII)を表示するダイアログ
    /// </summary>
    public partial class DataDitail : Form
    {
        public DataDitail()
        {
            InitializeComponent();
        }

        public void ShowDitail(DicomData dd)
        {
            // The tag is shown as two four-digit uppercase hex words, for example group 0x10 and
            // element 0x20 give "(0010,0020)".
            TagtextBox.Text = "(" + dd.Group.ToString("X04") + "," + dd.Element.ToString("X04") + ")";
            VRtextBox.Text = dd.Vr;
            VMtextBox.Text = dd.Vm;
            // The all-ones length is shown as "FFFFFFFF" rather than as the decimal 4294967295;
            // every other length is shown in decimal.
            LengthtextBox.Text = dd.Length == 0xFFFFFFFF ? "FFFFFFFF" : dd.Length.ToString();
            JptextBox.Text = dd.ExpJp;
            EntextBox.Text = dd.ExpEn;
            DatatextBox.Text = Dump(dd.Data);
        }

        /// <summary>
        /// 1行16バイトで、オフセット、16進、ASCII(表示できない文字は.)を並べる。データが無ければその旨を返す。
        /// </summary>
        internal static string Dump(byte[] data)
        {
            if (data == null || data.Length == 0)
                return "データはありません。(SQ・項目タグなど)";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < data.Length; i += 16)
            {
                StringBuilder hex = new StringBuilder(), asc = new StringBuilder();
                // The inner loop stops at data.Length, so the last row may be short; 20 bytes give
                // a full row at offset 00000000 and a 4-byte row at 00000010.
                for (int j = i; j < i + 16 && j < data.Length; j++)
                {
                    hex.Append(data[j].ToString("X02") + " ");
                    // Only bytes 0x20 to 0x7E are printed as characters.
                    asc.Append(data[j] >= 0x20 && data[j] < 0x7f ? (char)data[j] : '.');
                }
                // PadRight(48) is 16 bytes times three characters each, so the ASCII column stays
                // aligned even on a short last row.
                sb.Append(i.ToString("X08") + "  " + hex.ToString().PadRight(48) + " " + asc + "\r\n");
            }
            return sb.ToString();
        }
    }
}
