/*
 * Binds the output format radio buttons and the grammar check box to the 全般1パラメータ inside the
 * settings passed in. The constructor copies the stored values onto the controls. After that, one
 * shared handler rewrites all four values from the whole screen on every change, so the settings
 * always mirror the controls.
 */
namespace CreateDicom.設定パネル群 {
    /// <summary>
    /// 全般設定を行うためのフォーム。出力書式、Excel保存形式、読み込み時の文法チェックを設定可能
    /// </summary>
    public partial class 設定_全般1 : System.Windows.Forms.Form {
        /// <summary>
        /// フォーム初期化時に登録した設定データを全般の設定データにつなぐ
        /// </summary>
        全般1パラメータ p全般1;

        /// <summary>
        /// 呼び出し元が渡してくれた設定データを受け取る
        /// </summary>
        public 設定_全般1(tocreatedicomsettings sdc) {
            InitializeComponent();
            p全般1 = sdc.まとめデータ.ippan1;
            setデータ全部();
        }

        /// <summary>
        /// 起動時に、設定データから各項目を読み込む。途中で変更イベントが設定データを書き換えるので、
        /// 先に値を控えておく
        /// </summary>
        private void setデータ全部() {
            out書式 書式 = p全般1.output書式;
            out書式_Excel単体保存 単体 = p全般1.outputExcel単体保存書式;
            out書式_Excel一括保存 一括 = p全般1.outputExcel一括保存書式;
            bool 文法 = p全般1.check文法;
            // For example, with tab and 既存ファイルにシート追加 stored, checking radioButtonタブ fires the
            // handler while radioButtonシート追加 is still unchecked, so 上書き新規 is written. The local 単体
            // keeps the original value for the later check.
            radioButtonCSV.Checked = 書式 == out書式.csv;
            radioButtonタブ.Checked = 書式 == out書式.tab;
            radioButtonExcel.Checked = 書式 == out書式.excel;
            radioButton上書き新規.Checked = 単体 == out書式_Excel単体保存.上書き新規;
            radioButtonシート追加.Checked = 単体 == out書式_Excel単体保存.既存ファイルにシート追加;
            radioButton複数シート.Checked = 一括 == out書式_Excel一括保存.複数シート型;
            radioButton個別ファイル.Checked = 一括 == out書式_Excel一括保存.個別ファイル型;
            checkBox文法チェック.Checked = 文法;
        }

        /// <summary>
        /// どの項目が変わっても、画面の状態をそのまま設定データに書き込む
        /// </summary>
        private void 項目_CheckedChanged(object sender, System.EventArgs e) {
            // When none of the three is checked, as during loading, excel is written.
            if (radioButtonCSV.Checked) p全般1.output書式 = out書式.csv;
            else if (radioButtonタブ.Checked) p全般1.output書式 = out書式.tab;
            else p全般1.output書式 = out書式.excel;
            // Radio buttons in one group box uncheck each other, so a switch fires this handler
            // twice; writing the full state each time makes that harmless.
            p全般1.outputExcel単体保存書式 = radioButtonシート追加.Checked ? out書式_Excel単体保存.既存ファイルにシート追加 : out書式_Excel単体保存.上書き新規;
            p全般1.outputExcel一括保存書式 = radioButton複数シート.Checked ? out書式_Excel一括保存.複数シート型 : out書式_Excel一括保存.個別ファイル型;
            p全般1.check文法 = checkBox文法チェック.Checked;
        }
    }
}
