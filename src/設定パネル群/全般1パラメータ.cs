/*
 * Stores one output format choice, two Excel save-mode choices and a boolean switch behind plain
 * get/set properties. Nothing is validated, so any value of the enum types, even one outside the
 * declared members, is kept as given.
 */
using CreateDicom;

namespace CreateDicom.設定パネル群
{
    public class 全般1パラメータ
    {

        private out書式 出力書式;
        private out書式_Excel単体保存 pExcel単体出力書式;
        private out書式_Excel一括保存 pExcel一括出力書式;

        private bool 文法チェック;

        /// <summary>
        /// Defaults are csv output, 上書き新規 for single saves, 個別ファイル型 for batch saves, and the check
        /// switch turned on.
        /// </summary>
        public 全般1パラメータ()
        {
            出力書式 = out書式.csv;
            this.pExcel単体出力書式 = out書式_Excel単体保存.上書き新規;
            this.pExcel一括出力書式 = out書式_Excel一括保存.個別ファイル型;

            this.文法チェック = true;
        }

        public out書式 output書式
        {
            get { return 出力書式; }
            set { 出力書式 = value; }
        }

        public out書式_Excel単体保存 outputExcel単体保存書式
        {
            get { return pExcel単体出力書式; }
            set { pExcel単体出力書式 = value; }
        }
        public out書式_Excel一括保存 outputExcel一括保存書式
        {
            get { return pExcel一括出力書式; }
            set { pExcel一括出力書式 = value; }
        }

        public bool check文法
        { get { return 文法チェック; } set { 文法チェック = value; } }

    }


}
