/*
 * Pre-fills a tag edit dialog from a CreateTagParameter. The caller reads the public controls once
 * the dialog returns OK. Closing with OK is refused while file input is selected and the path does
 * not exist.
 */
using System.Windows.Forms;

namespace CreateDicom
{
    /// <summary>
    /// 選択タグの編集ダイアログ。OK後に呼び出し元が公開コントロールの内容を読み取る。
    /// </summary>
    public partial class CreateTag : Form
    {
        public CreateTag(CreateTagParameter ctp)
        {
            InitializeComponent();
            TagtextBox.Text = ctp.tag;
            SQtextBox.Text = ctp.sq;
            // If ctp.vr is not one of the listed VRs, nothing is selected.
            VRcomboBox.SelectedItem = ctp.vr;
            DatatextBox.Text = ctp.data;
        }

        /// <summary>
        /// ファイルから読み込む時、読めないファイルならOKで閉じない
        /// </summary>
        private void CreateTag_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK is checked, so Cancel always closes.
            if (DialogResult == DialogResult.OK && FileradioButton.Checked && !System.IO.File.Exists(FiletextBox.Text))
            {
                MessageBox.Show("ファイルを読み込めません。(" + FiletextBox.Text + ")", "タグ編集");
                e.Cancel = true;
            }
        }

        private void Filebutton_Click(object sender, System.EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                FiletextBox.Text = openFileDialog.FileName;
                // Choosing a file switches to file mode, so the existence check applies on OK.
                FileradioButton.Checked = true;
            }
        }
    }
}
