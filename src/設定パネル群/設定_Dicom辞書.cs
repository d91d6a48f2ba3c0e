/*
 * Binds two text boxes to the Dicom辞書パラメータ inside the settings passed in. The constructor fills
 * the boxes, and each TextChanged writes its box straight back. The browse buttons only set the
 * box text, so the chosen file goes through the same path.
 */
namespace CreateDicom.設定パネル群 {
    /// <summary>
    /// DICOM辞書の設定を行うためのフォーム。標準辞書とプライベート辞書のファイルを設定可能
    /// </summary>
    public partial class 設定_Dicom辞書 : System.Windows.Forms.Form {
        /// <summary>
        /// フォーム初期化時に登録した設定データを辞書の設定データにつなぐ
        /// </summary>
        Dicom辞書パラメータ p辞書;

        /// <summary>
        /// 呼び出し元が渡してくれた設定データを受け取る
        /// </summary>
        public 設定_Dicom辞書(tocreatedicomsettings sdc) {
            InitializeComponent();
            // p辞書 must be set before the boxes get text, because setting Text raises TextChanged,
            // which writes through p辞書.
            p辞書 = sdc.まとめデータ.dcmp;
            textBox標準辞書.Text = p辞書.dic標準辞書;
            textBoxプライベート辞書.Text = p辞書.dicプライベート辞書;
        }

        private void textBox標準辞書_TextChanged(object sender, System.EventArgs e) {
            p辞書.dic標準辞書 = textBox標準辞書.Text;
        }

        private void textBoxプライベート辞書_TextChanged(object sender, System.EventArgs e) {
            p辞書.dicプライベート辞書 = textBoxプライベート辞書.Text;
        }

        /// <summary>
        /// 辞書ファイル選択ボタンイベント
        /// </summary>
        private void button標準辞書_Click(object sender, System.EventArgs e) {
            // If the file dialog is cancelled, the box and the setting are left unchanged.
            if (openFileDialog辞書.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                textBox標準辞書.Text = openFileDialog辞書.FileName;
            }
        }

        private void buttonプライベート辞書_Click(object sender, System.EventArgs e) {
            if (openFileDialog辞書.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                textBoxプライベート辞書.Text = openFileDialog辞書.FileName;
            }
        }
    }
}
