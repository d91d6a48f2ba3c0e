/*
 * Lets the user pick the two colors used to mark file 1 and file 2 when comparing. The constructor
 * takes the color section of the caller's settings and shows both colors as label backgrounds.
 * Each button opens the one shared ColorDialog and, on OK, writes the chosen color to its label
 * and to that settings section, with no separate save step here.
 */
namespace CreateDicom.設定パネル群 {
    /// <summary>
    /// 表示カラー設定を行うためのフォーム。ファイル比較時の色を設定可能
    /// </summary>
    public partial class 設定_表示カラー : System.Windows.Forms.Form {
        /// <summary>
        /// フォーム初期化時に登録した設定データを表示色の設定データにつなぐ
        /// </summary>
        setting表示カラー scolor;

        /// <summary>
        /// 呼び出し元が渡してくれた設定データを受け取る
        /// </summary>
        public 設定_表示カラー(tocreatedicomsettings sdc) {
            // This must run first, because setデータ全部 writes to the sample labels that it creates.
            InitializeComponent();
            scolor = sdc.まとめデータ.setcolor;
            setデータ全部();
        }

        /// <summary>
        /// 起動時に、設定データから色情報を読み込む
        /// </summary>
        private void setデータ全部() {
            colorサンプル1.BackColor = scolor.file比較1;
            colorサンプル2.BackColor = scolor.file比較2;
        }

        /// <summary>
        /// カラー設定ダイアログ表示ボタンイベント
        /// </summary>
        private void button比較彩色1_Click(object sender, System.EventArgs e) {
            // The dialog opens on the color now shown, so pressing OK without a change keeps it.
            colorダイアログ.Color = colorサンプル1.BackColor;
            if (colorダイアログ.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                // On Cancel neither the label nor the setting changes; on OK both get the same
                // color.
                scolor.file比較1 = colorサンプル1.BackColor = colorダイアログ.Color;
            }
        }

        /// <summary>
        /// カラー設定ダイアログ表示ボタンイベント
        /// </summary>
        private void button比較彩色2_Click(object sender, System.EventArgs e) {
            colorダイアログ.Color = colorサンプル2.BackColor;
            if (colorダイアログ.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                scolor.file比較2 = colorサンプル2.BackColor = colorダイアログ.Color;
            }
        }
    }
}
