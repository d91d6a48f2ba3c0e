/*
 * Converts a batch of DICOM files to text by handing each one to CDForm's output routine. The file
 * list, output folder and stop tags are collected through the buttons, and stoptags is shared by
 * the tag add and remove handlers and createOutputparameters. On run, each file gets a fresh
 * ToDicom loaded with both dictionaries. The file is opened, packed with the chosen format and
 * options into CDForm's parameter array, and passed to dicomファイル出力. Unreadable files are skipped
 * and counted out of the final total.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CreateDicom
{
    /// <summary>
    /// 複数のDICOMファイルをまとめてテキスト化するフォーム。出力はCDFormの書き出しを使う
    /// </summary>
    public partial class TextOutGroup : Form
    {
        string dic標準辞書;
        string dicプライベート辞書;
        CDForm cdform;
        /// <summary>
        /// 固定の4タグとその他のタグ（16進8桁、大文字）の組
        /// </summary>
        StopTagsList stoptags = new StopTagsList();

        public TextOutGroup(string 標準辞書, string プライベート辞書, CDForm form)
        {
            InitializeComponent();
            dic標準辞書 = 標準辞書;
            dicプライベート辞書 = プライベート辞書;
            cdform = form;
            // Tags must exist before the tag add and remove handlers call Contains, Add or Remove
            // on it.
            stoptags.Tags = new List<string>();

            // 書式の初期値は全般の設定から
            radioButtonCsv.Checked = form.TDs.まとめデータ.ippan1.output書式 == out書式.csv;
            radioButtonTab.Checked = form.TDs.まとめデータ.ippan1.output書式 == out書式.tab;
            radioButtonExcel.Checked = form.TDs.まとめデータ.ippan1.output書式 == out書式.excel;
            radioButton複数シート.Checked = form.TDs.まとめデータ.ippan1.outputExcel一括保存書式 == out書式_Excel一括保存.複数シート型;
            // The Excel save mode is set as a complement, so exactly one of its two buttons is
            // always checked.
            radioButton個別ファイル.Checked = !radioButton複数シート.Checked;
        }

        private void button追加_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                listBoxファイル.Items.AddRange(openFileDialog.FileNames);
            }
        }

        private void button削除_Click(object sender, EventArgs e)
        {
            // The selection is copied to a list first, because removing items changes
            // SelectedItems while it is being enumerated.
            foreach (object item in listBoxファイル.SelectedItems.Cast<object>().ToList())
            {
                listBoxファイル.Items.Remove(item);
            }
        }

        private void button参照_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                textBox出力フォルダ.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void buttonタグ追加_Click(object sender, EventArgs e)
        {
            // StopTagTestは大文字16進8桁で比べる
            string tag = textBoxタグ.Text.Trim().ToUpper();
            // For example, " 7fe00010 " becomes "7FE00010" and passes, while "7FE0001" (seven
            // digits) or "0x7FE00010" is rejected.
            if (!Regex.IsMatch(tag, "^[0-9A-F]{8}$"))
            {
                MessageBox.Show("タグは16進数8桁で入力してください。（例：7FE00010）", "タグ入力");
                return;
            }
            // A duplicate is ignored, so Tags and listBoxタグ keep the same entries. The text box is
            // cleared either way.
            if (!stoptags.Tags.Contains(tag))
            {
                stoptags.Tags.Add(tag);
                listBoxタグ.Items.Add(tag);
            }
            textBoxタグ.Text = "";
        }

        private void buttonタグ削除_Click(object sender, EventArgs e)
        {
            // Same copy-first reason as the file list. Since tags are unique, Remove drops the
            // only match.
            foreach (string tag in listBoxタグ.SelectedItems.Cast<string>().ToList())
            {
                stoptags.Tags.Remove(tag);
                listBoxタグ.Items.Remove(tag);
            }
        }

        /// <summary>
        /// OB、OW、不明データの出力方法をConvDataに渡す形にする
        /// </summary>
        private Outputparameters createOutputparameters()
        {
            // The stop-tag checkboxes are stored in stoptags first, and the op fields below are
            // then read from stoptags.
            stoptags.Tag7fe00010 = checkBox7fe00010.Checked;
            stoptags.Tagfffee000 = checkBoxfffee000.Checked;
            stoptags.Tag60xx3000 = checkBox60xx3000.Checked;
            stoptags.Tag00283006 = checkBox00283006.Checked;

            Outputparameters op = new Outputparameters();
            op.TextOut = checkBoxデータ出力.Checked;
            op.Ascii = radioButtonAscii.Checked;
            op.LengthCheck = checkBox長さ制限.Checked;
            op.Length = (UInt32)numericUpDown長さ.Value;
            op.StopTags = checkBoxストップタグ.Checked;
            op.Tag7fe00010 = stoptags.Tag7fe00010;
            op.Tagfffee000 = stoptags.Tagfffee000;
            op.Tag60xx3000 = stoptags.Tag60xx3000;
            op.Tag00283006 = stoptags.Tag00283006;
            op.Tags = stoptags.Tags;
            op.un = checkBoxUn.Checked;
            return op;
        }

        /// <summary>
        /// 一覧のファイルを一つずつ読み、選んだ書式で出力フォルダに書き出す。読めないファイルは飛ばす
        /// </summary>
        private void button実行_Click(object sender, EventArgs e)
        {
            if (listBoxファイル.Items.Count == 0)
            {
                MessageBox.Show("変換するファイルがありません。", "テキスト化-一括");
                return;
            }
            // An empty or nonexistent path stops the run before any file is read.
            if (!Directory.Exists(textBox出力フォルダ.Text))
            {
                MessageBox.Show("出力フォルダを指定してください。", "テキスト化-一括");
                return;
            }

            List<string> files = listBoxファイル.Items.Cast<string>().ToList();
            Outputparameters op = createOutputparameters();
            // Excel is the fallback when neither CSV nor tab is checked.
            out書式 書式 = radioButtonCsv.Checked ? out書式.csv : (radioButtonTab.Checked ? out書式.tab : out書式.excel);
            // For CSV or tab, the Excel batch mode stays 無, so the sheet and file choices are
            // ignored.
            out書式_Excel一括保存 excel一括 = out書式_Excel一括保存.無;
            if (書式 == out書式.excel)
            {
                excel一括 = radioButton複数シート.Checked ? out書式_Excel一括保存.複数シート型 : out書式_Excel一括保存.個別ファイル型;
            }
            if (excel一括 == out書式_Excel一括保存.複数シート型 && textBoxブック名.Text.Trim() == "")
            {
                MessageBox.Show("ブック名を指定してください。", "テキスト化-一括");
                return;
            }
            // This array is indexed by the numeric value of out書式, so its order must match that
            // enum.
            string[] 拡張子 = { ".csv", ".txt", ".xlsx" };

            int count = 0;
            foreach (string file in files)
            {
                // A new ToDicom per file means no parsed data from an earlier file carries into
                // the next.
                ToDicom td = new ToDicom();
                td.LoadMainDicFile(dic標準辞書);
                td.LoadSubDicFile(dicプライベート辞書);
                // 読めないファイルはOpenDicomFileがメッセージを出すので、残りを続ける
                if (td.OpenDicomFile(file) == 0xffff) continue;

                outファイル名 outfn;
                outfn.フォルダ名 = textBox出力フォルダ.Text;
                // In multi-sheet mode every file gets the same book name. Otherwise
                // C:\in\img01.dcm with CSV becomes img01.csv in the output folder.
                outfn.ファイル名 = excel一括 == out書式_Excel一括保存.複数シート型 ? textBoxブック名.Text : Path.GetFileNameWithoutExtension(file);
                outfn.拡張子 = 拡張子[(int)書式];

                object[] oj = cdform.createObject出力パラメータ();
                oj[obj位置.データ位置] = td;
                // The whole file list is passed along with the current file name.
                oj[obj位置.変換ファイルリスト位置] = files;
                oj[obj位置.Inファイル名位置] = file;
                oj[obj位置.Outファイル名位置] = outfn;
                oj[obj位置.Outputparameters位置] = op;
                oj[obj位置.Out書式位置] = 書式;
                oj[obj位置.Out種類位置] = out種類.通常;
                oj[obj位置.Out保存形式位置] = out保存形式.一括保存;
                oj[obj位置.書式_Excel単体保存位置] = out書式_Excel単体保存.無;
                oj[obj位置.書式_Excel一括保存位置] = excel一括;
                cdform.dicomファイル出力(oj);
                // Only files that opened are counted; with 5 listed and 1 unreadable the message
                // reports 4.
                count++;
            }
            MessageBox.Show(count.ToString() + "個のファイルを出力しました。", "テキスト化-一括");
        }
    }
}
