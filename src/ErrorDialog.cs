/*
 * Shows the tag, VR and byte dump of an element that has check errors or warnings, with every
 * message listed below them.
 */
using System.Windows.Forms;

namespace CreateDicom
{
    /// <summary>
    /// 文法チェックでエラーまたは警告が付いたタグの内容とメッセージを表示するダイアログ
    /// </summary>
    public partial class ErrorDialog : Form
    {
        public ErrorDialog()
        {
            InitializeComponent();
        }

        public void DrawError(DicomData dd)
        {
            TagtextBox.Text = "(" + dd.Group.ToString("X04") + "," + dd.Element.ToString("X04") + ")";
            VRtextBox.Text = dd.Vr;
            DatatextBox.Text = DataDitail.Dump(dd.Data);
            // A null list means none of that kind; all errors are added before any warning.
            if (dd.es != null)
                foreach (string s in dd.es) ErrorlistBox.Items.Add("エラー：" + s);
            if (dd.ws != null)
                foreach (string s in dd.ws) ErrorlistBox.Items.Add("警告：" + s);
        }
    }
}
