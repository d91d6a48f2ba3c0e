/*
 * Loads a DICOM file into the grid (ddv) through a ToDicom object, or two files into a CompareDD
 * result, and lets the user view, syntax-check, edit or delete tags and export them as csv, tab
 * text, xlsx or DICOM binary. In single mode the grid rows stay index-aligned with td.dcm, and in
 * compare mode with cdd.Comp; modeflag tells the handlers which of the two is current. Edits and
 * deletions change td.dcm and the grid together, then push the length change up to the enclosing
 * SQ, item and other parent rows found through struct_count. Text export builds an object[] whose
 * slots are indexed by obj位置 constants, and dicomファイル出力 routes it by extension to the csv writer
 * or the OpenXml workbook writers. Opening another file while one is shown starts a new process of
 * this program with the quoted path, which the constructor reads from its arguments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;

using Excel =  DocumentFormat.OpenXml.Spreadsheet;


namespace CreateDicom
{
    public class CDForm : Form
    {
        /// <summary>
        /// Column count of a single-file row (tag, length, VR, VM, description, data); it sizes the
        /// reused elements array in 一シート.
        /// </summary>
        private const int num通常 = 6;
        /// <summary>
        /// Column count of a comparison row: the single-file columns plus the result column in
        /// front.
        /// </summary>
        private const int num比較 = 7;
        /// <summary>
        /// Number of public members declared on obj位置, counted by reflection in the constructor;
        /// createObject出力パラメータ makes its arrays this long.
        /// </summary>
        public readonly int obj位置個数;

        /// <summary>
        /// Path of the running program, used to start another instance for a further file and to
        /// find the help file beside it.
        /// </summary>
        private string Exefile = Application.ExecutablePath;

        /// <summary>
        /// Element list of the file shown in single mode, or of file1 in compare mode; it is
        /// replaced each time Init_Parameter is called.
        /// </summary>
        private ToDicom td;
        /// <summary>
        /// Element list of file2, set only by ShowCompareDicomData.
        /// </summary>
        private ToDicom td0;
        /// <summary>
        /// Holds a ModeFlag value cast to int; normal and compare decide which data the grid rows
        /// index into.
        /// </summary>
        private int modeflag = (int)ModeFlag.normal;
        /// <summary>
        /// Result of the last comparison. It stays null until a comparison succeeds, and
        /// ddv_DragDrop offers Ctrl-drop comparison only while it is null.
        /// </summary>
        private CompareDD cdd = null;
        private tocreatedicomsettings cd設定群 = new tocreatedicomsettings();
        /// <summary>
        /// Path of the file shown (file1 in compare mode); empty means nothing has been loaded,
        /// which the VR and settings handlers check before reloading.
        /// </summary>
        private string Currentfilename = "";
        /// <summary>
        /// Path of file2; SettingsMenuItem_Click treats an empty value as single-file mode.
        /// </summary>
        private string Comparefilename = "";
        /// <summary>
        /// Grid top before any comparison labels are inserted; ShowCompareFiles places the labels
        /// here, and SettingsMenuItem_Click moves the grid back to it.
        /// </summary>
        private int ddv_init_position;       // ddvの初期位置
        /// <summary>
        /// Panel index of the settings dialog, kept so that the next opening starts on the same
        /// panel.
        /// </summary>
        private int initツール位置 = 0;

        /// <summary>
        /// Control names of the two comparison labels, used to find, move and remove them.
        /// </summary>
        private string Label1_Name = "Label1_Name";
        private string Label2_Name = "Label2_Name";

        /// <summary>
        /// Parameters handed to the CreateTag dialog; its td is set once, in the constructor.
        /// </summary>
        private CreateTagParameter ctp = new CreateTagParameter();

        /// <summary>
        /// Field separator for text export, chosen from the extension by ext区切り設定 just before
        /// writing.
        /// </summary>
        private string 区切り = "";

        /// <summary>
        /// Exposes the settings object so that other code can read or replace it.
        /// </summary>
        public tocreatedicomsettings TDs { get { return cd設定群; } set { cd設定群 = value; } }

        /// <summary>
        /// One argument shows that file and two arguments compare them; this is how instances
        /// started by this form receive their files. An empty string in a used position leaves the
        /// form empty.
        /// </summary>
        public CDForm(string[] args)
        {
            InitializeComponent();
            td = Init_Parameter();
            ctp.td = td;
            // ShowCompareDicomData, which may run just below, shifts the grid down, so this value
            // must be captured before the arguments are handled.
            ddv_init_position = this.ddv.Location.Y;        // 読み込まれる前にとっとく

            if (args.Length > 0)
            {
                if (args.Length == 1 && (args[0] != ""))
                    ShowDicomData(args[0]);
                else if (args.Length > 1 && (args[0] != "" && args[1] != ""))
                    ShowCompareDicomData(args[0], args[1]);
            }

            //  メンバ数を数えて記憶。
            Type type0 = typeof(obj位置);
            // DeclaredOnly together with Public, Static and Instance counts the public fields,
            // properties and methods declared on obj位置 itself, not inherited ones.
            MemberInfo[] members = type0.GetMembers(BindingFlags.Static | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            obj位置個数 = members.Length;
        }

        //************************  ＩＮＩＴ   PARAMETER **********************//

        #region 辞書ファイルの読み込み

        private ToDicom Init_Parameter()
        {
            // Builds a fresh ToDicom that loads the standard dictionary and then the private one
            // from the current settings paths. Callers replace td with the result, so dictionary
            // or setting changes take effect on the next load.
            ToDicom tod;
            tod = new ToDicom();
            tod.LoadMainDicFile(cd設定群.まとめデータ.dcmp.dic標準辞書);
            tod.LoadSubDicFile(cd設定群.まとめデータ.dcmp.dicプライベート辞書);
            return tod;
        }
        #endregion

        #region =========== DICOMファイルを開く ================

        /// <summary>
        /// Shows the chosen file in this window only while the grid is empty; otherwise a new
        /// instance of this program opens it, so the current view and its edits stay as they are.
        /// </summary>
        private void DrMenuItem_Click(object sender, EventArgs e)
        {
            opendicomFileDialog.Title = "DICOMファイルを開く";
            if (opendicomFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (this.ddv.Rows.Count == 0)
                    ShowDicomData(opendicomFileDialog.FileName);
                else
                {
                    // Quoting keeps a path with spaces as one argument, which matches the
                    // constructor's one-argument case.
                    String fname = '"' + opendicomFileDialog.FileName + '"';
                    System.Diagnostics.Process p = System.Diagnostics.Process.Start(Exefile, fname);
                }
            }
        }
        #endregion


        #region DICOMファイルの比較
        private void DICOMCompareMenuItem_Click(object sender, EventArgs e)
        {
            // Two files are asked for in turn. Currentfilename is set after the first dialog but
            // restored from curbuf when the second is cancelled or when the comparison goes to a
            // new instance, so this window keeps pointing at what it shows.
            String curbuf = Currentfilename;   //次にファイルを開いた場合にバックアップ
            opendicomFileDialog.Title = "DICOMファイルを開く";
            if (opendicomFileDialog.ShowDialog() == DialogResult.OK)
            { 
                opendicomFileDialog.Title = "比較用DICOMファイルを開く";
                Currentfilename = opendicomFileDialog.FileName;
                if (opendicomFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // A window in normal mode, even one already showing a file, replaces its
                    // content with the comparison; a window that is already comparing starts a new
                    // instance with both quoted paths as two arguments.
                    if (modeflag == (int)ModeFlag.normal)
                        ShowCompareDicomData(Currentfilename, opendicomFileDialog.FileName);
                    else 
                    {
                        String fname = '"' + Currentfilename + '"' + ' ' + '"' + opendicomFileDialog.FileName + '"';
                        System.Diagnostics.Process p = System.Diagnostics.Process.Start(Exefile, fname);
                        Currentfilename = curbuf;
                    }
                }
                else
                    Currentfilename = curbuf;
            }
        }
        #endregion    

        #region ================= ＤＩＣＯＭ ＦＩＬＥ の表示 ==============

        private void ShowDicomData(String dfile)
        {
            // The file is reread from disk each time, so the VR handlers and the settings handler
            // reuse this method to redisplay with new options.
            modeflag = (int)ModeFlag.normal;
            Currentfilename = dfile;            // このファイルを保存していく
            ddv.Rows.Clear();
            // A comparison that could not read its files leaves the Status column behind.
            if (ddv.Columns["Status"] != null) ddv.Columns.Remove("Status");
            // A return of 0xFFFF is treated as an unreadable file and leaves the grid empty; a
            // return of 1 marks a file with a header.
            int ret = td.OpenDicomFile(dfile);
            if (ret == 0xFFFF)
            {
                StatusLabel.Text = "DICOMファイルを読み込めませんでした。";
                return;
            }
            else if (ret == 1)     //  ヘッダー有り
            {
                // For a file with a header, the no-header transfer-syntax drop-down is disabled
                // and the header view enabled; nothing in this method enables them again for other
                // files.
                toolStripDropDownButton.Enabled = false;
                HeaderMenuItem.Enabled = true;
            }
            SyntaxCheckButton.Enabled = true;
            SyntaxcheckMenuItem.Enabled = true;
            TextOutMenuItem.Enabled = true;
            ToDICOMMenuItem.Enabled = true;
            tool_FileSaveBin.Enabled = true;
            tool_FileSaveText.Enabled = true;
            TagEditMenuItem.Enabled = true;
            TagEditMenuItem.Checked = false;
            this.Text = System.IO.Path.GetFileName(dfile) + " - CreateDicom";

            StatusLabel.Text = ShowStatus();

            String SQspace_str = "";
            // One grid row is added per element, in td.dcm order, so row i and td.dcm[i] are the
            // same element. The tag text is prefixed with one '>' per SqDepth level: depth 2,
            // group 0x0008 and element 0x1140 give ">>00081140". Length 0xFFFFFFFF shows as
            // FFFFFFFF and any other length as eight decimal digits, 12 as "00000012". The
            // description falls back to English when the Japanese text is empty.
            for (int i = 0; i < td.dcm.Count; ++i)
            {
                ddv.Rows.Add(
            SQspace_str.PadLeft(td.dcm[i].SqDepth, '>') + td.dcm[i].Group.ToString("X4") + td.dcm[i].Element.ToString("X4"),
                        td.dcm[i].Length == 0xFFFFFFFF ? "FFFFFFFF" : td.dcm[i].Length.ToString("D8"),
                        td.dcm[i].Vr,
                        td.dcm[i].Vm,
                        td.dcm[i].ExpJp == "" ? td.dcm[i].ExpEn : td.dcm[i].ExpJp,
                        td.ConvData(i));
            }
            // The syntax check runs automatically when the settings ask for it, so rows are
            // coloured right after loading.
            if (cd設定群.まとめデータ.ippan1.check文法)
            {
                文法チェック実施();
            }

        }
        private void ShowCompareDicomData(String file1, String file2)
        {
            // modeflag and the Status column are set before either file is read. On a read failure
            // the form therefore stays in compare mode with an empty grid and a Status column,
            // which a later ShowDicomData undoes.
            modeflag = (int)ModeFlag.compare;
            ddv.Rows.Clear();
            AddColumnTitle();
            if (td != null)
                td.Clear();
            if (td0 != null)
                td0.Clear();
            // Both ToDicom objects are rebuilt with freshly loaded dictionaries; the old ones are
            // cleared first.
            td = Init_Parameter();
            td0 = Init_Parameter();

            StatusLabel.Text = "";

            // file2 is read only when file1 succeeded, and the status bar names the file that
            // failed.
            if (td.OpenDicomFile(file1) == 0xffff)
            {
                StatusLabel.Text = "DICOMファイルを読み込めませんでした。(" + file1 + ")";
                return;
            }
            else if (td0.OpenDicomFile(file2) == 0xffff)
            {
                StatusLabel.Text = "DICOMファイルを読み込めませんでした。(" + file2 + ")";
                return;
            }
            // The loop below reads cdd.Count, cdd.Comp and cdd.Status after this call, one entry
            // per grid row.
            cdd = new CompareDD();
            cdd.CompareDicom(td, td0);
            SyntaxCheckButton.Enabled = false;
            SyntaxcheckMenuItem.Enabled = false;
            toolStripDropDownButton.Enabled = false;    // 再読み込みは比較を file1 だけにしてしまう
            TextOutMenuItem.Enabled = true;
            tool_FileSaveText.Enabled = true;
            HeaderMenuItem.Enabled = true;
            TagEditMenuItem.Enabled = false;
            TagEditMenuItem.Checked = false;
            Currentfilename = file1;
            Comparefilename = file2;
            this.Text = System.IO.Path.GetFileName(file1) + " - " + System.IO.Path.GetFileName(file2) + " の比較";
            // The file-name labels are inserted and the grid pushed down before the rows are
            // added.
            ShowCompareFiles(file1, file2);

            String SQspace_str = "";
            // Same row layout as ShowDicomData, with the comparison result text first, in the
            // Status column at index 0.
            for (int i = 0; i < cdd.Count; ++i)
            {
                ddv.Rows.Add(ConvStatus(cdd.Status[i]),
                        SQspace_str.PadLeft(cdd.Comp[i].sqdepth, '>') + cdd.Comp[i].group.ToString("X4") + cdd.Comp[i].element.ToString("X4"),
                        cdd.Comp[i].length == 0xFFFFFFFF ? "FFFFFFFF" : cdd.Comp[i].length.ToString("D8"),
                        cdd.Comp[i].vr,
                        cdd.Comp[i].vm,
                        cdd.Comp[i].exp,
                        cdd.Comp[i].data);
            }
        }

        /// <summary>
        /// 比較ファイルの表示
        /// </summary>
        private void ShowCompareFiles(String file1, String file2)
        {
            // The two labels are stacked at the grid's initial top, and the grid is moved down and
            // shortened by their combined height so that its bottom edge stays put. Their back
            // colours match the colours ddv_CellFormatting uses for file1 and file2 rows. The
            // names are set so that SettingsMenuItem_Click can remove the labels by key.
            Label label1 = new Label();
            Label label2 = new Label();

            label1.Location = new Point(0, ddv_init_position);
            label2.Location = new Point(0, ddv_init_position + label1.Height);
            label1.Size = new Size(ddv.Size.Width, label1.Height);
            label2.Size = new Size(ddv.Size.Width, label2.Height);
            label1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            int cut_line = label1.Height + label2.Height;
            ddv.Location = new Point(0, ddv.Location.Y + cut_line);
            ddv.Size = new Size(ddv.Size.Width, ddv.Size.Height - cut_line);

            label1.Text = "file1: " + System.IO.Path.GetFileName(file1);
            label2.Text = "file2: " + System.IO.Path.GetFileName(file2);
            label1.BackColor = cd設定群.まとめデータ.setcolor.file比較1;
            label2.BackColor = cd設定群.まとめデータ.setcolor.file比較2;
            label1.TextAlign = ContentAlignment.MiddleLeft;
            label2.TextAlign = ContentAlignment.MiddleLeft;

            label1.Name = Label1_Name;
            label2.Name = Label2_Name;
  
            this.Controls.Add(label1);
            this.Controls.Add(label2);
        }

        /// <summary>
        /// 比較状態を文字列に変換して返す。
        /// </summary>
        /// <param name="st"></param>
        /// <returns></returns>
        private String ConvStatus(int st)
        {
            // Any value outside the seven listed statuses shows as 不明.
            switch (st)
            {
                case (int)Compare_status.ok:
                    return "同";
                case (int)Compare_status.same:
                    return "同意";
                case (int)Compare_status.ne:
                    return "相違";
                case (int)Compare_status.Long:
                    return "長違";
                case (int)Compare_status.No1:
                    return "有1";
                case (int)Compare_status.No2:
                    return "有2";
                case (int)Compare_status.VRne:
                    return "VR違";
                default:
                    return "不明";
            }
        }

        private void AddColumnTitle()
        {
            // The column is inserted only when absent, at position 0 with width 40, so repeated
            // comparisons never add a second Status column; ShowDicomData removes it again.
            if (this.ddv.Columns["Status"] == null)
            {
                DataGridViewColumn newcol = new DataGridViewColumn();
                newcol.Name = "Status";
                newcol.HeaderText = "結果";
                DataGridViewCell celltemp = new DataGridViewTextBoxCell();
                newcol.CellTemplate = celltemp;
                this.ddv.Columns.Insert(0, newcol);
                this.ddv.Columns["Status"].Width = 40;
            }

        }
        #endregion

        #region ============ ステータスバー表示 =====================

        private String ShowStatus()
        {
            // The status bar text after a load is taken from td.VrString.
            return td.VrString;
        }
        #endregion


        private void ddv_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped file is used.
            String[] files = (String[])e.Data.GetData(DataFormats.FileDrop, false);
            // A Ctrl-drop onto a grid that shows a file, when no comparison has succeeded in this
            // window, compares the shown file with the dropped one. An empty grid shows the
            // dropped file here, and any other case opens it in a new instance.
            if (this.ddv.Rows.Count != 0 && cdd == null && (ModifierKeys & Keys.Control) == Keys.Control)
                ShowCompareDicomData(Currentfilename, files[0]);
            else if (this.ddv.Rows.Count == 0)
                ShowDicomData(files[0]);
            else
            {
                String fname = '"' + files[0] + '"';
                System.Diagnostics.Process p = System.Diagnostics.Process.Start(Exefile, fname);
            }
        }

        private void ddv_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted; other data gets the no-drop cursor.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.All;
            else
                e.Effect = DragDropEffects.None;
        }


        //---------------------------------------------------------------------------
        //	終了
        //---------------------------------------------------------------------------
        private void ExitMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private int save書式種類ナンバー()
        {
            // Maps the saved output settings to a 1-based FilterIndex of saveTextFileDialog, whose
            // filter lists csv, tab text, xlsx new-or-overwrite and xlsx sheet-add in that order.
            // csv is tested before tab, and the xlsx choice is read only when neither text format
            // is set.
            if (cd設定群.まとめデータ.ippan1.output書式 == out書式.csv) return 1;
            if (cd設定群.まとめデータ.ippan1.output書式 == out書式.tab) return 2;
            if (cd設定群.まとめデータ.ippan1.outputExcel単体保存書式 == out書式_Excel単体保存.上書き新規) return 3;
            return 4;
        }
        private void TextOutMenuItem_Click(object sender, EventArgs e)
        {
            int savefliter = save書式種類ナンバー();
            saveTextFileDialog.FilterIndex = savefliter;

            // The suggested name is the shown file's name without its extension.
            saveTextFileDialog.FileName = Path.GetFileNameWithoutExtension(Currentfilename);

            if (saveTextFileDialog.ShowDialog() == DialogResult.OK)
            {
                string outfilename = saveTextFileDialog.FileName;

                outファイル名 outfn;
                // The chosen path is split into folder, name and extension; dicomファイル出力 later
                // picks the writer by this extension, not by the filter index.
                outfn.フォルダ名 = Path.GetDirectoryName(outfilename);
                outfn.ファイル名 = Path.GetFileNameWithoutExtension(outfilename);
                outfn.拡張子 = Path.GetExtension(outfilename);

                // Every slot starts null, and only the slots the writers read are filled in.
                object[] oj = createObject出力パラメータ();
                
                oj[obj位置.Outファイル名位置] = outfn;
                // Filter 3 means new-or-overwrite; any other index means add a sheet, including
                // the text formats, which do not read this slot.
                if (saveTextFileDialog.FilterIndex == 3) oj[obj位置.書式_Excel単体保存位置] = out書式_Excel単体保存.上書き新規;
                else oj[obj位置.書式_Excel単体保存位置] = out書式_Excel単体保存.既存ファイルにシート追加;

                oj[obj位置.書式_Excel一括保存位置] = out書式_Excel一括保存.無;
                oj[obj位置.Out保存形式位置] = out保存形式.単体保存;
                oj[obj位置.Inファイル名位置] = Currentfilename;
                // A null Outputparameters is passed on to ConvData for every data cell.
                oj[obj位置.Outputparameters位置] = null;

                // Single mode exports td. Compare mode exports cdd together with both paths, which
                // the writers print at the top.
                if (modeflag == (int)ModeFlag.normal)
                {
                    oj[obj位置.データ位置] = td;
                    oj[obj位置.Out種類位置] = out種類.通常;
                    this.dicomファイル出力(oj);
                }
                else if (modeflag == (int)ModeFlag.compare)
                {
                    oj[obj位置.データ位置] = cdd;
                    oj[obj位置.ファイル1位置] = this.Currentfilename;
                    oj[obj位置.ファイル2位置] = this.Comparefilename;
                    oj[obj位置.Out種類位置] = out種類.比較２ファイル;
                    this.dicomファイル出力(oj);
                }
            }
        }


        //---------------------------------------------------------------------------
        //	バージョン情報
        //---------------------------------------------------------------------------
        private void AboutMenuItem_Click(object sender, EventArgs e)
        {
            versionform dlg = new versionform();
            dlg.ShowDialog();
        }

        //  ===============    設定 ================= //
        private void SettingsMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog works on cd設定群 and opens on the panel used last.
            toolsform dlg = new toolsform(cd設定群, initツール位置);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                //td辞書の更新
                cd設定群.DataSet(dlg.tods);

                // Settings are copied from the dialog and saved at once, before any reload uses
                // them.
                cd設定群.保存();
                initツール位置 = dlg.パネル位置;        // 今回の内容を記憶

                td = Init_Parameter(); // これを入れておかないと再起動するまで辞書が読み込めないという思いもよらない現象が発生

                // What was shown is redisplayed so the new settings apply. A single file goes back
                // through ShowDicomData. For a comparison, the labels are removed and the grid is
                // returned to ddv_init_position and grown by the same distance, because
                // ShowCompareDicomData adds the labels and shifts the grid again.
                if (Currentfilename != "")
                {
                    if (Comparefilename == "")      // 単独
                        ShowDicomData(Currentfilename);
                    else                            // 比較
                    {
                        this.Controls.RemoveByKey(Label1_Name);
                        this.Controls.RemoveByKey(Label2_Name);
                        
                        // Example: if the grid now sits 46 pixels below ddv_init_position,
                        // del_position is 46, so the grid moves up 46 pixels and becomes 46 pixels
                        // taller.
                        int del_position = this.ddv.Location.Y - ddv_init_position;
                        this.ddv.Location = new Point(0, this.ddv_init_position);
                        this.ddv.Size = new Size(ddv.Size.Width, ddv.Size.Height + del_position);
                        ShowCompareDicomData(Currentfilename, Comparefilename);

                    }
                }
            }
        }
        //  ============   VRの自動判別＆強制型VR　切り替え   =======================

        private void AutoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The four items act as one radio group: only the clicked item is checked, and its
            // text goes onto the drop-down button. DefVR 0x100 is paired with automatic detection,
            // and the file is read again so the change shows at once.
            AutoToolStripMenuItem.Checked = true;
            ImlToolStripMenuItem.Checked = false;
            ExlToolStripMenuItem.Checked = false;
            ExbToolStripMenuItem.Checked = false;
            toolStripDropDownButton.Text = "自動判別";
            td.DefVR = 0x100;
            if (Currentfilename != "") ShowDicomData(Currentfilename);
        }

        private void ImlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AutoToolStripMenuItem.Checked = false;
            ImlToolStripMenuItem.Checked = true;
            ExlToolStripMenuItem.Checked = false;
            ExbToolStripMenuItem.Checked = false;
            toolStripDropDownButton.Text = "暗黙的リトル";
            // DefVR 0x0001 is paired with the 暗黙的リトル text.
            td.DefVR = 0x0001;
            if (Currentfilename != "") ShowDicomData(Currentfilename);
        }

        private void ExlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AutoToolStripMenuItem.Checked = false;
            ImlToolStripMenuItem.Checked = false;
            ExlToolStripMenuItem.Checked = true;
            ExbToolStripMenuItem.Checked = false;
            toolStripDropDownButton.Text = "明示的リトル";
            // DefVR 0x0002 is paired with the 明示的リトル text.
            td.DefVR = 0x0002;
            if (Currentfilename != "") ShowDicomData(Currentfilename);
        }

        private void ExbToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AutoToolStripMenuItem.Checked = false;
            ImlToolStripMenuItem.Checked = false;
            ExlToolStripMenuItem.Checked = false;
            ExbToolStripMenuItem.Checked = true;
            toolStripDropDownButton.Text = "明示的ビッグ";
            // DefVR 0x0003 is paired with the 明示的ビッグ text.
            td.DefVR = 0x0003;
            if (Currentfilename != "") ShowDicomData(Currentfilename);
        }
        //  ====================== ヘルプ ===============================


        private void HeaderMenuItem_Click(object sender, EventArgs e)
        {
            // Single mode shows td's header dialog; compare mode passes both element lists, both
            // paths, cdd.CompHeader and the settings to the comparison header dialog.
            if (modeflag == (int)ModeFlag.normal)
            {
                HeaderForm dlg = new HeaderForm(td);
                dlg.ShowDialog();
            }
            else if (modeflag == (int)ModeFlag.compare)
            {
                CompareHeader dlg = new CompareHeader(td, td0, this.Currentfilename, this.Comparefilename, this.cdd.CompHeader, this.cd設定群);
                dlg.ShowDialog();
            }
        }

        private void DicEditMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the dictionary editor on the standard dictionary with group_init(true).
            // However the dialog closes, td's main dictionary is then reloaded from the dialog's
            // file name.
            DicEdit dlg = new DicEdit();
            dlg.Text = "標準辞書登録";
            dlg.group_init(true);
            dlg.element_init();
            dlg.DicFilename = cd設定群.まとめデータ.dcmp.dic標準辞書;
            dlg.ShowDialog();
            td.LoadMainDicFile(dlg.DicFilename);     // 次に読むファイルから登録したタグを使う

        }

        private void pDicEditMenuItem_Click(object sender, EventArgs e)
        {
            // Same flow as DicEditMenuItem_Click, for the private dictionary with
            // group_init(false).
            DicEdit dlg = new DicEdit();
            dlg.Text = "プライベート辞書登録";
            dlg.group_init(false);
            dlg.element_init();
            dlg.DicFilename = cd設定群.まとめデータ.dcmp.dicプライベート辞書;
            dlg.ShowDialog();
            td.LoadSubDicFile(dlg.DicFilename);      // 次に読むファイルから登録したタグを使う

        }

        private void ToolbarDispMenuItem_Click(object sender, EventArgs e)
        {
            // Hiding the toolbar moves the grid up by the toolbar's height and makes it that much
            // taller; showing the toolbar reverses both.
            if (this.ToolbarDispMenuItem.Checked == true)
            {
                this.ToolbarDispMenuItem.Checked = false;
                toolStrip1.Visible = false;
                ddv.Location = new Point(0, ddv.Location.Y - toolStrip1.Size.Height);
                ddv.Size = new Size(ddv.Size.Width, ddv.Size.Height + toolStrip1.Size.Height);
            }
            else
            {
                this.ToolbarDispMenuItem.Checked = true;
                toolStrip1.Visible = true;
                ddv.Location = new Point(0, ddv.Location.Y + toolStrip1.Size.Height);
                ddv.Size = new Size(ddv.Size.Width, ddv.Size.Height - toolStrip1.Size.Height);
            }
            // The comparison labels and ddv_init_position move with the grid, so the labels stay
            // above it and later comparisons start under the toolbar as it is now.
            int move = ToolbarDispMenuItem.Checked ? toolStrip1.Size.Height : -toolStrip1.Size.Height;
            ddv_init_position += move;
            foreach (Control c in Controls.Find(Label1_Name, false).Concat(Controls.Find(Label2_Name, false)))
                c.Top += move;
        }

        private void tool_FileOpen_Click(object sender, EventArgs e)
        {
            // The toolbar open button runs the menu handler, with the same empty-grid rule.
            DrMenuItem_Click(sender, e);
        }

        private void tool_FileSaveText_Click(object sender, EventArgs e)
        {
            // The toolbar text button runs the text export menu handler.
            TextOutMenuItem_Click(sender, e);
        }

        private void ToDICOMMenuItem_Click(object sender, EventArgs e)
        {
            // The VR of every element is checked before writing; if any problem is found, the
            // errors are listed and nothing is written.
            OutputBin bin = new OutputBin(this.td);
            List<OutputBinCheckError> checkerrors = bin.CheckAllVR();

            if (checkerrors.Count != 0)
            {
                BinaryCheckRet dlg = new BinaryCheckRet(td, checkerrors);
                dlg.ShowDialog();
            }
            else
            {
                StatusStruct cbs = new StatusStruct();
                cbs.HeaderWrite = true;
                cbs.transferflag = 0;       // 明示的

                // headerflag tells the dialog whether the loaded file had a preamble, and
                // CheckConvTrans tells it whether the stored transfer syntax is one of
                // td.TransList.
                int headerflag = (td.Preamble == null) ? 0 : 1; // Preambleがなければ０
                WriteDicomBinary dlg = new WriteDicomBinary(cbs, headerflag == 1 ? true : false, CheckConvTrans() ? true : false);
                // The dialog returns the header and transfer choices in dlg.Status. The output
                // name is asked for only after the dialog is accepted, and cancelling either
                // dialog writes nothing.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    if (saveDicomFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        bin.OutputBinaryfile(saveDicomFileDialog.FileName, dlg.Status.HeaderWrite, dlg.Status.transferflag);
                    }
                }
            }
        }

        private void tool_FileSaveBin_Click(object sender, EventArgs e)
        {
            // The toolbar binary button runs the DICOM output menu handler.
            ToDICOMMenuItem_Click(sender, e);
        }

        /// <summary>
        /// 現在読み込んでいるファイルが転送構文を格納していた場合に
        /// 暗黙的リトルが選ばれているかどうかを判断し、そうであればtrueを返す。
        /// </summary>
        /// <returns>暗黙的リトルの場合はtrue</returns>
        private bool CheckConvTrans()
        {
            //  (0002,0010)タグ、転送構文を見つける
            int n=0;
            // Linear search for (0002,0010); when the tag is absent, n ends equal to td.dcm.Count.
            for (n = 0; n < td.dcm.Count; ++n)
            {
                if (td.dcm[n].Group == 2 && td.dcm[n].Element == 0x0010)
                    break;
            }
            // (0002,0010)が無ければ変換できない
            if (n == td.dcm.Count)
                return false;
            // 格納コードが暗黙的リトルということか？
            for (int i = 0; i < td.TransList.Length; ++i)
            {
                // Trailing NULs are removed before the exact string comparison, so a value padded
                // with '\0' still matches its list entry.
                if (td.ConvData(n).TrimEnd('\0') == td.TransList[i])
                    return true;
            }
            return false;
        }

        private void ddv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // This runs for every painted cell. In compare mode, rows with flag 1 take file1's
            // colour and rows with flag 2 take file2's; in those rows the Status cell of a 'same'
            // result turns light green. Other flags keep the default colours.
            if (modeflag == (int)ModeFlag.compare)
            {
                // Returns while no comparison data exists, so cdd.Comp is not indexed.
                if (cdd == null || cdd.Comp.Count == 0)
                    return;
                //  背景色
                switch (cdd.Comp[e.RowIndex].flag)
                {
                    case 1:
                        e.CellStyle.BackColor = cd設定群.まとめデータ.setcolor.file比較1;
                        if (ddv[e.ColumnIndex, e.RowIndex].OwningColumn.Name == "Status" && cdd.Status[e.RowIndex] == (int)Compare_status.same)
                            e.CellStyle.BackColor = Color.LightGreen;
                        break;
                    case 2:
                        e.CellStyle.BackColor = cd設定群.まとめデータ.setcolor.file比較2;
                        if (ddv[e.ColumnIndex, e.RowIndex].OwningColumn.Name == "Status" && cdd.Status[e.RowIndex] == (int)Compare_status.same)
                            e.CellStyle.BackColor = Color.LightGreen;
                        break;
                }

            }
            else if (modeflag == (int)ModeFlag.normal)
            {
                // In single mode only the Data cell is recoloured: file1's colour when es is set,
                // file2's when only ws is set. The selection colour is set too, so the colour
                // stays on a selected row.
                if (td == null || td.dcm.Count == 0)
                    return;
                if (td.dcm[e.RowIndex].es != null)
                {
                    if (ddv[e.ColumnIndex, e.RowIndex].OwningColumn.Name == "Data")
                    {
                        e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor = cd設定群.まとめデータ.setcolor.file比較1;
                    }
                }
                else if (td.dcm[e.RowIndex].ws != null)
                {
                    if (ddv[e.ColumnIndex, e.RowIndex].OwningColumn.Name == "Data")
                    {
                        e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor = cd設定群.まとめデータ.setcolor.file比較2;
                    }
                }
            }
        }

        private void tool_Compare_Click(object sender, EventArgs e)
        {
            // The toolbar compare button runs the compare menu handler.
            DICOMCompareMenuItem_Click(sender, e);
        }

        private void HelpfileMenuItem_Click(object sender, EventArgs e)
        {
            string path = Path.GetDirectoryName(Exefile);
            // The help file is looked for as CreateDicom.chm in the program's folder.
            Help.ShowHelp(new Control(), path + "\\CreateDicom.chm");
        }

        private void SyntaxcheckMenuItem_Click(object sender, EventArgs e)
        {
            文法チェック実施();
        }

        /// <summary>
        /// 文法チェックを実行する
        /// </summary>
        private void 文法チェック実施()
        {
            // After CheckStart, errorflag chooses the message; the count below is the number of
            // rows whose es or ws is set.
            Check_vmvr cv = new Check_vmvr(td,true);
            cv.CheckStart();
            if (!cv.errorflag)
            {
                StatusLabel.Text = "文法エラーはありません";
                StatusLabel.ForeColor = Color.Black;
            }
            else
            {
                int count = 0;
                for (int i = 0; i < td.dcm.Count; ++i)
                {
                    if (td.dcm[i].es != null || td.dcm[i].ws != null)
                        count++;
                }
                StatusLabel.Text = "文法エラーまたは警告があります。(エラータグ数：" + count.ToString() + ")";
                StatusLabel.ForeColor = Color.Red;
            }
            // Repaints the grid so that ddv_CellFormatting applies the new colours.
            ddv.Invalidate();
        }

        private void ddv_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A double-click opens the detail or error dialog for the row; header cells give index
            // -1, which ShowDetail ignores.
            ShowDetail(e.ColumnIndex, e.RowIndex);
        }


        private void SyntaxCheckButton_Click(object sender, EventArgs e)
        {
            // The toolbar syntax button runs the same check as the menu item.
            SyntaxcheckMenuItem_Click(sender, e);
        }

        private void TagEditMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void ddv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Shows the column, row and context of a grid data error; handling this event keeps
            // the grid's default error dialog from appearing.
            MessageBox.Show(e.ColumnIndex.ToString() + ":" + e.RowIndex.ToString() + " " + e.Context);
        }
        private void ddv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // An edited VR cell is copied back into td.dcm so the grid and the data agree; edits
            // in other columns are not copied.
            if (ddv[e.ColumnIndex, e.RowIndex].OwningColumn.Name == "Vr")
            {
                td.dcm[e.RowIndex].Vr= (string)ddv[e.ColumnIndex, e.RowIndex].Value;
            }
        }

        private void ddv_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The context menu is attached only on a right-click in single mode; in compare mode
            // none is shown, because its actions index td.dcm.
            if ((modeflag == (int)ModeFlag.normal) && ((e.Button & MouseButtons.Right) == MouseButtons.Right))
                ddv.ContextMenuStrip = DetailcontextMenuStrip;
            else
                ddv.ContextMenuStrip = null;
        }


        private void DetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The grid selects one whole row at a time, so the first selected cell gives the row;
            // its column matters only for the -1 check in ShowDetail.
            int cindex = ddv.SelectedCells[0].ColumnIndex;
            int rindex = ddv.SelectedCells[0].RowIndex;

            ShowDetail(cindex, rindex);
        }
        //  データ部のバイナリ出力
        private void WriteBinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int cindex = ddv.SelectedCells[0].ColumnIndex;
            int rindex = ddv.SelectedCells[0].RowIndex;
            WriteDetail(cindex, rindex);
        }

        #region <<<<<<<<<<<<<<    Text 出力      >>>>>>>>>> 

        /// <summary>
        /// グループ毎に他と異なる結果を一ファイルに保存する。
        /// </summary>
        private void TextOutGroupMenuItem_Click(object sender, EventArgs e)
        {
            TextOutGroup dlg = new TextOutGroup(this.cd設定群.まとめデータ.dcmp.dic標準辞書, this.cd設定群.まとめデータ.dcmp.dicプライベート辞書, this);
            dlg.ShowDialog();
        }
        #endregion

        //========================== タグ編集 ==============================//
        private void TEM_editMenuItem_Click(object sender, EventArgs e)
        {
            TE_editMenuItem_Click(sender, e);
        }

        private void TEM_deleteMenuItem_Click(object sender, EventArgs e)
        {
            TE_deleteMenuItem_Click(sender, e);
        }

        private void TE_deleteMenuItem_Click(object sender, EventArgs e)
        {
            // CurrentCellAddress.Y is -1 when no cell is current, and nothing is deleted then.
            int rindex = ddv.CurrentCellAddress.Y;
            if (rindex != -1)
            {
                if (MessageBox.Show("(" + td.dcm[rindex].Tag.ToString("X08") + ")を削除していいですか？\nSQ/項目タグの場合は、属するタグ全てが削除されます！",
                                        "削除確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // 0xFFFEE000 is an item, 0xFFFEE00D an item delimiter and 0xFFFEE0DD a
                    // sequence delimiter. A plain row is deleted alone, an SQ row together with
                    // its contents, and item and delimiter rows go to deleteDicomDataItemRow.
                    if (td.dcm[rindex].Vr != "SQ" && td.dcm[rindex].Tag != 0xFFFEE000 && td.dcm[rindex].Tag != 0xFFFEE00d && td.dcm[rindex].Tag != 0xFFFEE0dd)
                        this.deleteDicomDataRow(rindex);
                    else if (td.dcm[rindex].Vr == "SQ")
                        this.deleteDicomDataSQRow(rindex);
                    else
                        this.deleteDicomDataItemRow(rindex);
                }
            }
        }

        private void CDForm_Load(object sender, EventArgs e)
        {
            this.Text = "CreateDICOM";
        }

        /// <summary>
        /// The order matters. Vr is replaced first so that Data is encoded by the new VR, then
        /// ChangeLength sizes the row by its new VR and updates its parents, and then the grid cells
        /// are refreshed from td. A cancelled dialog or an empty VR changes nothing.
        /// </summary>
        private void TE_editMenuItem_Click(object sender, EventArgs e)
        {
            // A current row is required. The dialog receives the row's SQ path, tag, VR and the
            // Data text as it is displayed in the grid.
            int rindex = ddv.CurrentCellAddress.Y;
            if (rindex != -1)
            {
                ctp.sq = SQ_struct(rindex);
                ctp.tag = td.dcm[rindex].Tag.ToString("X08");
                ctp.vr = td.dcm[rindex].Vr;
                ctp.data = (String)ddv["Data", rindex].Value;
                CreateTag dlg = new CreateTag(ctp);
                if (ctp.vr != "" && dlg.ShowDialog() == DialogResult.OK)
                {
                    td.dcm[rindex].Vr = dlg.VRcomboBox.Text;
                    if (dlg.InputradioButton.Checked)
                    {
                        // Typed input is encoded from the text, with 0 for the JIS radio button
                        // and 1 otherwise; the file choice takes the value from the named file
                        // through ddvtagToFiledata.
                        td.dcm[rindex].Data = td.ddvtagToBinarydata(rindex, dlg.DatatextBox.Text, dlg.JISradioButton.Checked ? 0 : 1);
                    }
                    else
                    {
                        td.dcm[rindex].Data = td.ddvtagToFiledata(dlg.FiletextBox.Text);
                    }
                    this.ChangeLength(rindex);
                    // DefCharFlag becomes 1 for JIS and 8 otherwise; this is set after the new
                    // Data has already been encoded.
                    td.DefCharFlag = dlg.JISradioButton.Checked ? 1 : 8;
                    ddv["Vr", rindex].Value = td.dcm[rindex].Vr;
                    ddv["Data", rindex].Value = td.ConvData(rindex);
                    ddv["Length", rindex].Value = td.dcm[rindex].Length.ToString("D8");
                }

            }
        }

        private void EdittoolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            int rindex = ddv.CurrentCellAddress.Y;
            if (rindex != -1)
            {
                // The context-menu edit and insert items are disabled for rows whose VR is "--",
                // null, empty, SQ or UN; with no current row the previous state is kept.
                if (td.dcm[rindex].Vr == "--" || td.dcm[rindex].Vr == null || td.dcm[rindex].Vr == "" || td.dcm[rindex].Vr == "SQ" || td.dcm[rindex].Vr=="UN")
                {
                    this.TE_editMenuItem.Enabled = false;
                    this.TE_ForwardMenuItem.Enabled = false;
                    this.TE_BackwardMenuItem.Enabled = false;
                }
                else
                {
                    this.TE_editMenuItem.Enabled = true;
                    this.TE_ForwardMenuItem.Enabled = true;
                    this.TE_BackwardMenuItem.Enabled = true;
                }
            }           
        }

        private void TagEditMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            int rindex = ddv.CurrentCellAddress.Y;
            if (rindex != -1)
            {
                // This menu-bar check, like the context menu's, excludes "--", null, empty, SQ and
                // UN rows.
                if (td.dcm[rindex].Vr == "--" || td.dcm[rindex].Vr == null || td.dcm[rindex].Vr == "" || td.dcm[rindex].Vr == "SQ" || td.dcm[rindex].Vr == "UN")
                {
                    this.TEM_editMenuItem.Enabled = false;
                    this.TEM_ForwardMenuItem.Enabled = false;
                    this.TEM_BackwardMenuItem.Enabled = false;
                }
                else
                {
                    this.TEM_editMenuItem.Enabled = true;
                    this.TEM_ForwardMenuItem.Enabled = true;
                    this.TEM_BackwardMenuItem.Enabled = true;
                }

            }

        }
        private void CDForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are saved each time the form closes.
            cd設定群.保存();
        }

        // 出力関連

        public object[] createObject出力パラメータ()
        {
            // Returns an object[] with one null slot per obj位置 member. The method is public, like
            // dicomファイル出力, so code outside this form can build and submit a parameter array.
            object[] objs = new object[obj位置個数];
            for (int i = 0; i < obj位置個数; i++) objs[i] = null;
            return objs;
        }
        // 列挙体
        enum ModeFlag : int
        {
            /// <summary>
            /// These are the values stored in modeflag; only normal and compare are tested in this
            /// form.
            /// </summary>
            normal = 0,
            compare = 1,
            end = 2,     // フォーム終了
        }
        private void saveTextFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // シートの追加なので確認不要. The other types ask, and No keeps the dialog open. The
            // dialog's own question (OverwritePrompt, off) would come before FileOk for every type.
            if (saveTextFileDialog.FilterIndex != 4 && File.Exists(saveTextFileDialog.FileName)
                && MessageBox.Show(saveTextFileDialog.FileName + " は既に存在します。\n上書きしますか？", "名前を付けて保存",
                                   MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                e.Cancel = true;
        }


        //--------------------------------------------------------------------

        private void WriteDetail(int cindex, int rindex)
        {
            // Writes the row's raw Data bytes with no tag header. The default name is the source
            // file name plus "(GGGG,EEEE)", and FileMode.Create replaces an existing file. A row
            // with no value (SQ, item) writes an empty file.
            DicomData dcmdata = td.dcm[rindex];
            this.saveTagBinFileDialog.Title = "(" + dcmdata.Group.ToString("X04") + "," + dcmdata.Element.ToString("X04") + ")のファイル書き出し";
            saveTagBinFileDialog.FileName = Path.GetFileName(Currentfilename) + "(" + dcmdata.Group.ToString("X04") + "," + dcmdata.Element.ToString("X04") + ")";
            if (saveTagBinFileDialog.ShowDialog() == DialogResult.OK)
            {
                using (System.IO.FileStream wfs = new FileStream(saveTagBinFileDialog.FileName, FileMode.Create, FileAccess.Write))
                {
                    using (BinaryWriter bw = new BinaryWriter(wfs))
                    {
                        if (td.dcm[rindex].Data != null) bw.Write(td.dcm[rindex].Data);
                    }
                }                
            }
        }
        //-----------------------------------------------------------------------
        // 詳細表示
        private void ShowDetail(int cindex, int rindex)
        {
            // Header cells and the row header give -1 and are ignored.
            if (cindex < 0 || rindex < 0) return;

            // Only single mode has a detail view; in compare mode nothing opens.
            if (modeflag == (int)ModeFlag.normal)
            {
                // Rows with es or ws set open the error dialog instead of the data detail.
                if (td.dcm[rindex].es != null || td.dcm[rindex].ws != null)
                {
                    ErrorDialog dlg = new ErrorDialog();
                    dlg.DrawError(td.dcm[rindex]);
                    dlg.ShowDialog();
                }
                else
                {
                    DataDitail dlg = new DataDitail();
                    dlg.ShowDitail(td.dcm[rindex]);
                    dlg.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Collects the tags of the enclosing SQ rows, each shallower than the last one met, while
        /// walking back to the nearest depth-0 row, outermost first, each followed by '&gt;'. A
        /// row inside SQ 00081140, itself inside SQ 00400275, gives "00400275&gt;00081140&gt;";
        /// a closed sibling SQ before it is left out. Returns null for a depth-0 row.
        /// </summary>
        private string SQ_struct(int index)
        {
            string struct_str = null;

            if (td.dcm[index].SqDepth != 0)
            {
                int sindex = index;
                int depth = td.dcm[index].SqDepth;
                struct_str = "";

                do
                {
                    sindex--;
                    if (td.dcm[sindex].Vr == "SQ" && td.dcm[sindex].SqDepth < depth)
                    {
                        struct_str = td.dcm[sindex].Tag.ToString("X08") + ">" + struct_str;
                        depth = td.dcm[sindex].SqDepth;
                    }
                } while (td.dcm[sindex].SqDepth != 0);
            }
            return struct_str;
        }


        /// <summary>
        /// タグのLengthを変更する。
        /// </summary>
        /// <param name="index">配列の添え字(行番号)</param>

        private void ChangeLength(int index)
        {
            // The element's Length becomes the byte count of its new Data, with LongLength cast to
            // uint.
            td.dcm[index].Length = (uint)(td.dcm[index].Data.LongLength);

            // Group 0002 is always taken as 2; other groups use td.Vr08Flag, where the value 1
            // gives OB, OF, OW, UT and UN the shorter header.
            int vl08flag = (td.dcm[index].Group == 0x0002) ? 2 : td.Vr08Flag;   // VRの2バイト目の有無
            // The old TagLength is kept to work out how much the parent rows must change.
            int taglen = td.dcm[index].TagLength;

            switch (td.dcm[index].Vr)
            {
                    #region Switch文
                // These VRs add an 8-byte header to the value length: a 10-byte DA value gives
                // TagLength 18.
                case "AE":
                case "AS":
                case "CS":
                case "DA":
                case "DS":
                case "DT":
                case "IS":
                case "TM":
                case "UI":
                case "LO":
                case "LT":
                case "PN":
                case "SH":
                case "ST":
                case "US":
                case "SS":
                case "AT":
                case "FL":
                case "SL":
                case "UL":
                case "FD":
                    td.dcm[index].TagLength = (int)(8 + td.dcm[index].Length);
                    break;
                // These VRs add 4 more header bytes unless vl08flag is 1: a 10-byte OB value gives
                // 22, or 18 when vl08flag is 1.
                case "OB":
                case "OF":
                case "OW":
                case "UT":
                case "UN":
                    td.dcm[index].TagLength = (int)(8 + ((vl08flag == 1) ? 0 : 4) + td.dcm[index].Length);
                    break;
                case "SQ":
                case "--":
                    // SQ and "--" rows count only their header, 8 bytes, or 12 for SQ unless
                    // vl08flag is 1; their contents are separate rows with their own TagLength.
                    td.dcm[index].TagLength = 8 + ((td.dcm[index].Vr == "SQ" && vl08flag != 1) ? 4 : 0);
                    break;
                // Any other VR, including an unknown one, is sized like the first group.
                default:
                    td.dcm[index].TagLength = (int)(8 + td.dcm[index].Length);
                    break;
                    #endregion
            }

            //  ヘッダー部の変更 (振りかつ上位項目も忘れずに加減算を行う)
            
            int diff = taglen - td.dcm[index].TagLength;
            // Each earlier row whose struct_count reaches this row encloses it. SQs and items of
            // defined length get their Length adjusted in both td and the grid, while an undefined
            // length (0xFFFFFFFF) stays as it is. Any other enclosing row holds its total as a
            // decimal number in its Data cell; that number is parsed, adjusted and encoded back
            // into Data with flag 0.
            for (int proc_index = 0; proc_index < index; proc_index++)
            {
                if (td.dcm[proc_index].struct_count != 0)
                {
                    if (proc_index + td.dcm[proc_index].struct_count >= index)
                    {
                        if (td.dcm[proc_index].Vr == "SQ" || td.dcm[proc_index].Tag == 0xFFFEE000)
                        {
                            if (td.dcm[proc_index].Length != 0xFFFFFFFF)
                            {
                                td.dcm[proc_index].Length = (uint)(td.dcm[proc_index].Length - diff);
                                (ddv["Length", proc_index]).Value = td.dcm[proc_index].Length.ToString("D8");
                            }
                        }
                        else
                        {
                            uint datanumber = uint.Parse((String)(ddv["Data", proc_index]).Value);
                            datanumber = (uint)(datanumber - diff);
                            (ddv["Data", proc_index]).Value = datanumber.ToString();
                            td.dcm[proc_index].Data = td.ddvtagToBinarydata(proc_index, (String)(ddv["Data", proc_index]).Value, 0);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Before removing the row, each earlier row whose struct_count range covers it is updated:
        /// the count drops by one, and the row's TagLength is taken off a defined-length SQ or item
        /// Length, or off another parent's numeric Data. Example: deleting a 22-byte row inside an
        /// item of Length 100 leaves 78. The grid row and the td.dcm entry are removed together so
        /// their indexes stay aligned.
        /// </summary>
        private void deleteDicomDataRow(int index)
        {
            //  ここで　構造タグ数の確認と減らしておく
            for (int i = 0; i < index; i++)
            {
                if (td.dcm[i].struct_count != 0 && i + td.dcm[i].struct_count >= index)
                {
                    td.dcm[i].struct_count--;
                    if (td.dcm[i].Vr == "SQ" || td.dcm[i].Tag == 0xFFFEE000)  // Item
                    {
                        if (td.dcm[i].Length != 0xFFFFFFFF)
                        {
                            td.dcm[i].Length -= (uint)td.dcm[index].TagLength;
                            ddv["Length", i].Value = td.dcm[i].Length.ToString("D8");
                        }
                    }
                    else
                    {
                        uint d = uint.Parse((String)(ddv["Data", i]).Value);
                        d -= (uint)td.dcm[index].TagLength;
                        ddv["Data", i].Value = d.ToString();
                        td.dcm[i].Data = td.ddvtagToBinarydata(i, (String)(ddv["Data", i]).Value, 0);
                    }
                }
            }

            this.ddv.Rows.RemoveAt(index);
            this.td.dcm.RemoveAt(index);
        }

        /// <summary>
        /// Deletes an SQ row and every following row deeper than it, last row first, so each
        /// deleteDicomDataRow call finds its parents still in place and the indexes below it
        /// unchanged. Example: an SQ at row 10 with depth 0, rows 11 to 14 at depth 1 and row 15 at
        /// depth 0 give end 14, so rows 14 down to 10 are removed.
        /// </summary>
        private void deleteDicomDataSQRow(int index)
        {
            //  SQの情報をとっとく
            int depth = td.dcm[index].SqDepth;
            int end = index;
            end++;
            //  SQをたどる
            while (end < td.dcm.Count && td.dcm[end].SqDepth > depth) end++;
            end--;// SQの終わりにする
            for (int i = end; i >= index; i--)
            {
                deleteDicomDataRow(i);
            }
        }

        /// <summary>
        /// Deletes one item with its contents. The start moves first: an item delimiter walks back
        /// to the item at the same depth, and a sequence delimiter walks back to the SQ one level
        /// up and starts at the row after it. The end is index + struct_count when the item records
        /// a count; otherwise it is the first item delimiter at or above the item's depth, plus a
        /// following sequence delimiter when the row before the start is the SQ.
        /// </summary>
        private void deleteDicomDataItemRow(int index)
        {
            int top, ii, depth, end;
            if (td.dcm[index].Tag == 0xFFFEE00d)
            {
                top=index;
                depth=td.dcm[index].SqDepth;
                while(top>=0)
                {
                    if(td.dcm[top].Tag==0xFFFEE000 && td.dcm[top].SqDepth==depth)
                        break;
                    top--;
                }
                index=top;
            }
            else if(td.dcm[index].Tag == 0xFFFEE0DD)
            {
                top=index;
                depth=td.dcm[index].SqDepth;
                while(top>=0)
                {
                    if (td.dcm[top].Vr == "SQ" && td.dcm[top].SqDepth == depth - 1)
                        break;
                    top--;
                }
                index=top + 1;
            }
            // 配列の位置決め
            if (td.dcm[index].struct_count != 0)
            {
                end = index + td.dcm[index].struct_count;
            }
            else
            {
                end = index + 1;
                ii = td.dcm[index].SqDepth;
                while (end < td.dcm.Count)
                {
                    if (td.dcm[end].Tag == 0xFFFEE00d && td.dcm[end].SqDepth <= ii)
                        break;
                    end++;
                }
                if (td.dcm[end + 1].Tag == 0xFFFEE0DD && td.dcm[index - 1].Vr == "SQ")
                    end++;   // SQのLengthがUndef時の例外対応
            }
            //  削除対象タグ削除
            for (ii = end; ii >= index; ii--)
            {
                // Rows are removed from end back to the start, for the same reason as in
                // deleteDicomDataSQRow.
                deleteDicomDataRow(ii);
            }
            
            // An SQ of undefined length directly before the deleted range, left with no items, is
            // set to Length 0.
            if (td.dcm[index - 1].Vr == "SQ" && td.dcm[index - 1].Length == 0xFFFFFFFF
                && (index == td.dcm.Count || td.dcm[index].SqDepth <= td.dcm[index - 1].SqDepth))
            {
                td.dcm[index - 1].Length = 0;
                ddv["Length", index - 1].Value = td.dcm[index - 1].Length.ToString("D8");
            }

        }

        /// <summary>
        /// Releases the designer components, among them the context menu created on
        /// this.components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// Designer layout. The grid starts at y 52, below the 26-pixel menu and the 25-pixel
        /// toolbar, and that top is what the constructor stores in ddv_init_position. The order of
        /// entries in saveTextFileDialog.Filter gives the FilterIndex values 1 to 4 used by
        /// save書式種類ナンバー and by the FileOk handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CDForm));
            this.ddv = new System.Windows.Forms.DataGridView();
            this.TagC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Length = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Vr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Vm = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Exp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DrMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TextOutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TextOutGroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToDICOMMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.DICOMCompareMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HeaderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolbarDispMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SettingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DicMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DicEditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pDicEditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AllDicEditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.SyntaxcheckMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.TagEditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TEM_editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.TEM_ForwardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TEM_BackwardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.TEM_deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpfileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.AboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opendicomFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.ExbToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ImlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AutoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.saveTextFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tool_FileOpen = new System.Windows.Forms.ToolStripButton();
            this.tool_FileSaveText = new System.Windows.Forms.ToolStripButton();
            this.tool_FileSaveBin = new System.Windows.Forms.ToolStripButton();
            this.tool_Compare = new System.Windows.Forms.ToolStripButton();
            this.SyntaxCheckButton = new System.Windows.Forms.ToolStripButton();
            this.saveDicomFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.DetailcontextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.DetailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WriteBinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TE_editSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.EdittoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TE_editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TE_lineSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.TE_ForwardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TE_BackwardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.TE_deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveTagBinFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.ddv)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.DetailcontextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // ddv
            // 
            this.ddv.AllowDrop = true;
            this.ddv.AllowUserToAddRows = false;
            this.ddv.AllowUserToDeleteRows = false;
            this.ddv.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ddv.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.ddv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ddv.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.ddv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ddv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TagC,
            this.Length,
            this.Vr,
            this.Vm,
            this.Exp,
            this.Data});
            this.ddv.Location = new System.Drawing.Point(0, 52);
            this.ddv.MultiSelect = false;
            this.ddv.Name = "ddv";
            this.ddv.ReadOnly = true;
            this.ddv.RowTemplate.Height = 21;
            this.ddv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ddv.Size = new System.Drawing.Size(545, 357);
            this.ddv.TabIndex = 0;
            this.ddv.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ddv_CellMouseDown);
            this.ddv.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.ddv_CellFormatting);
            this.ddv.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.ddv_CellEndEdit);
            this.ddv.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.ddv_CellMouseDoubleClick);
            this.ddv.DragEnter += new System.Windows.Forms.DragEventHandler(this.ddv_DragEnter);
            this.ddv.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.ddv_DataError);
            this.ddv.DragDrop += new System.Windows.Forms.DragEventHandler(this.ddv_DragDrop);
            // 
            // TagC
            // 
            this.TagC.HeaderText = "Tag";
            this.TagC.Name = "TagC";
            this.TagC.ReadOnly = true;
            this.TagC.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.TagC.Width = 70;
            // 
            // Length
            // 
            this.Length.HeaderText = "長さ";
            this.Length.Name = "Length";
            this.Length.ReadOnly = true;
            this.Length.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Length.Width = 70;
            // 
            // Vr
            // 
            this.Vr.HeaderText = "VR";
            this.Vr.Name = "Vr";
            this.Vr.ReadOnly = true;
            this.Vr.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Vr.Width = 30;
            // 
            // Vm
            // 
            this.Vm.HeaderText = "VM";
            this.Vm.Name = "Vm";
            this.Vm.ReadOnly = true;
            this.Vm.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Vm.Width = 30;
            // 
            // Exp
            // 
            this.Exp.HeaderText = "説明";
            this.Exp.Name = "Exp";
            this.Exp.ReadOnly = true;
            this.Exp.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // Data
            // 
            this.Data.HeaderText = "データ";
            this.Data.Name = "Data";
            this.Data.ReadOnly = true;
            this.Data.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.Data.Width = 200;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItem,
            this.ViewMenuItem,
            this.ToolsMenuItem,
            this.HelpMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(545, 26);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // FileMenuItem
            // 
            this.FileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DrMenuItem,
            this.TextOutMenuItem,
            this.TextOutGroupMenuItem,
            this.ToDICOMMenuItem,
            this.toolStripSeparator2,
            this.DICOMCompareMenuItem,
            this.toolStripSeparator3,
            this.ExitMenuItem});
            this.FileMenuItem.Name = "FileMenuItem";
            this.FileMenuItem.Size = new System.Drawing.Size(85, 22);
            this.FileMenuItem.Text = "ファイル(&F)";
            // 
            // DrMenuItem
            // 
            this.DrMenuItem.Name = "DrMenuItem";
            this.DrMenuItem.Size = new System.Drawing.Size(231, 22);
            this.DrMenuItem.Text = "DICOMファイル読み込み(&R)";
            this.DrMenuItem.Click += new System.EventHandler(this.DrMenuItem_Click);
            // 
            // TextOutMenuItem
            // 
            this.TextOutMenuItem.Enabled = false;
            this.TextOutMenuItem.Name = "TextOutMenuItem";
            this.TextOutMenuItem.Size = new System.Drawing.Size(231, 22);
            this.TextOutMenuItem.Text = "テキスト化(&T)";
            this.TextOutMenuItem.Click += new System.EventHandler(this.TextOutMenuItem_Click);
            // 
            // TextOutGroupMenuItem
            // 
            this.TextOutGroupMenuItem.Name = "TextOutGroupMenuItem";
            this.TextOutGroupMenuItem.Size = new System.Drawing.Size(231, 22);
            this.TextOutGroupMenuItem.Text = "テキスト化-一括(&G)";
            this.TextOutGroupMenuItem.Click += new System.EventHandler(this.TextOutGroupMenuItem_Click);
            // 
            // ToDICOMMenuItem
            // 
            this.ToDICOMMenuItem.Enabled = false;
            this.ToDICOMMenuItem.Name = "ToDICOMMenuItem";
            this.ToDICOMMenuItem.Size = new System.Drawing.Size(231, 22);
            this.ToDICOMMenuItem.Text = "DICOMファイル化(&D)";
            this.ToDICOMMenuItem.Click += new System.EventHandler(this.ToDICOMMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(228, 6);
            // 
            // DICOMCompareMenuItem
            // 
            this.DICOMCompareMenuItem.Name = "DICOMCompareMenuItem";
            this.DICOMCompareMenuItem.Size = new System.Drawing.Size(231, 22);
            this.DICOMCompareMenuItem.Text = "DICOMファイル比較(&C)";
            this.DICOMCompareMenuItem.Click += new System.EventHandler(this.DICOMCompareMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(228, 6);
            // 
            // ExitMenuItem
            // 
            this.ExitMenuItem.Name = "ExitMenuItem";
            this.ExitMenuItem.Size = new System.Drawing.Size(231, 22);
            this.ExitMenuItem.Text = "終了(&X)";
            this.ExitMenuItem.Click += new System.EventHandler(this.ExitMenuItem_Click);
            // 
            // ViewMenuItem
            // 
            this.ViewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HeaderMenuItem,
            this.toolStripSeparator1,
            this.ToolbarDispMenuItem});
            this.ViewMenuItem.Name = "ViewMenuItem";
            this.ViewMenuItem.Size = new System.Drawing.Size(62, 22);
            this.ViewMenuItem.Text = "表示(&V)";
            // 
            // HeaderMenuItem
            // 
            this.HeaderMenuItem.Enabled = false;
            this.HeaderMenuItem.Name = "HeaderMenuItem";
            this.HeaderMenuItem.Size = new System.Drawing.Size(178, 22);
            this.HeaderMenuItem.Text = "ヘッダー表示(&H)";
            this.HeaderMenuItem.Click += new System.EventHandler(this.HeaderMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(175, 6);
            // 
            // ToolbarDispMenuItem
            // 
            this.ToolbarDispMenuItem.Checked = true;
            this.ToolbarDispMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ToolbarDispMenuItem.Name = "ToolbarDispMenuItem";
            this.ToolbarDispMenuItem.Size = new System.Drawing.Size(178, 22);
            this.ToolbarDispMenuItem.Text = "ツールバー表示(&T)";
            this.ToolbarDispMenuItem.Click += new System.EventHandler(this.ToolbarDispMenuItem_Click);
            // 
            // ToolsMenuItem
            // 
            this.ToolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SettingsMenuItem,
            this.DicMenuItem,
            this.toolStripSeparator5,
            this.SyntaxcheckMenuItem,
            this.toolStripSeparator6,
            this.TagEditMenuItem});
            this.ToolsMenuItem.Name = "ToolsMenuItem";
            this.ToolsMenuItem.Size = new System.Drawing.Size(74, 22);
            this.ToolsMenuItem.Text = "ツール(&T)";
            // 
            // SettingsMenuItem
            // 
            this.SettingsMenuItem.Name = "SettingsMenuItem";
            this.SettingsMenuItem.Size = new System.Drawing.Size(166, 22);
            this.SettingsMenuItem.Text = "設定(&S)";
            this.SettingsMenuItem.Click += new System.EventHandler(this.SettingsMenuItem_Click);
            // 
            // DicMenuItem
            // 
            this.DicMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DicEditMenuItem,
            this.pDicEditMenuItem,
            this.AllDicEditMenuItem});
            this.DicMenuItem.Name = "DicMenuItem";
            this.DicMenuItem.Size = new System.Drawing.Size(166, 22);
            this.DicMenuItem.Text = "辞書登録(&R)";
            // 
            // DicEditMenuItem
            // 
            this.DicEditMenuItem.Name = "DicEditMenuItem";
            this.DicEditMenuItem.Size = new System.Drawing.Size(213, 22);
            this.DicEditMenuItem.Text = "標準辞書登録(&D)";
            this.DicEditMenuItem.Click += new System.EventHandler(this.DicEditMenuItem_Click);
            // 
            // pDicEditMenuItem
            // 
            this.pDicEditMenuItem.Name = "pDicEditMenuItem";
            this.pDicEditMenuItem.Size = new System.Drawing.Size(213, 22);
            this.pDicEditMenuItem.Text = "プライベート辞書登録(&P)";
            this.pDicEditMenuItem.Click += new System.EventHandler(this.pDicEditMenuItem_Click);
            // 
            // AllDicEditMenuItem
            // 
            this.AllDicEditMenuItem.Enabled = false;
            this.AllDicEditMenuItem.Name = "AllDicEditMenuItem";
            this.AllDicEditMenuItem.Size = new System.Drawing.Size(213, 22);
            this.AllDicEditMenuItem.Text = "一括登録";
            this.AllDicEditMenuItem.Visible = false;
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(163, 6);
            // 
            // SyntaxcheckMenuItem
            // 
            this.SyntaxcheckMenuItem.Enabled = false;
            this.SyntaxcheckMenuItem.Name = "SyntaxcheckMenuItem";
            this.SyntaxcheckMenuItem.Size = new System.Drawing.Size(166, 22);
            this.SyntaxcheckMenuItem.Text = "文法チェック(&C)";
            this.SyntaxcheckMenuItem.Click += new System.EventHandler(this.SyntaxcheckMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(163, 6);
            // 
            // TagEditMenuItem
            // 
            this.TagEditMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TEM_editMenuItem,
            this.toolStripSeparator7,
            this.TEM_ForwardMenuItem,
            this.TEM_BackwardMenuItem,
            this.toolStripSeparator8,
            this.TEM_deleteMenuItem});
            this.TagEditMenuItem.Enabled = false;
            this.TagEditMenuItem.Name = "TagEditMenuItem";
            this.TagEditMenuItem.Size = new System.Drawing.Size(166, 22);
            this.TagEditMenuItem.Text = "タグ編集(&E)";
            this.TagEditMenuItem.DropDownOpening += new System.EventHandler(this.TagEditMenuItem_DropDownOpening);
            this.TagEditMenuItem.Click += new System.EventHandler(this.TagEditMenuItem_Click);
            // 
            // TEM_editMenuItem
            // 
            this.TEM_editMenuItem.Name = "TEM_editMenuItem";
            this.TEM_editMenuItem.Size = new System.Drawing.Size(238, 22);
            this.TEM_editMenuItem.Text = "選択タグを編集する(&E)";
            this.TEM_editMenuItem.Click += new System.EventHandler(this.TEM_editMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(235, 6);
            // 
            // TEM_ForwardMenuItem
            // 
            this.TEM_ForwardMenuItem.Name = "TEM_ForwardMenuItem";
            this.TEM_ForwardMenuItem.Size = new System.Drawing.Size(238, 22);
            this.TEM_ForwardMenuItem.Text = "新規タグを直前に挿入する(&F)";
            this.TEM_ForwardMenuItem.Visible = false;
            // 
            // TEM_BackwardMenuItem
            // 
            this.TEM_BackwardMenuItem.Name = "TEM_BackwardMenuItem";
            this.TEM_BackwardMenuItem.Size = new System.Drawing.Size(238, 22);
            this.TEM_BackwardMenuItem.Text = "新規タグを直後に挿入する(&B)";
            this.TEM_BackwardMenuItem.Visible = false;
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(235, 6);
            this.toolStripSeparator8.Visible = false;
            // 
            // TEM_deleteMenuItem
            // 
            this.TEM_deleteMenuItem.Name = "TEM_deleteMenuItem";
            this.TEM_deleteMenuItem.Size = new System.Drawing.Size(238, 22);
            this.TEM_deleteMenuItem.Text = "選択タグを削除する(&D)";
            this.TEM_deleteMenuItem.Click += new System.EventHandler(this.TEM_deleteMenuItem_Click);
            // 
            // HelpMenuItem
            // 
            this.HelpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpfileMenuItem,
            this.toolStripSeparator4,
            this.AboutMenuItem});
            this.HelpMenuItem.Name = "HelpMenuItem";
            this.HelpMenuItem.Size = new System.Drawing.Size(75, 22);
            this.HelpMenuItem.Text = "ヘルプ(&H)";
            // 
            // HelpfileMenuItem
            // 
            this.HelpfileMenuItem.Name = "HelpfileMenuItem";
            this.HelpfileMenuItem.Size = new System.Drawing.Size(178, 22);
            this.HelpfileMenuItem.Text = "ヘルプ(&H)";
            this.HelpfileMenuItem.Click += new System.EventHandler(this.HelpfileMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(175, 6);
            // 
            // AboutMenuItem
            // 
            this.AboutMenuItem.Name = "AboutMenuItem";
            this.AboutMenuItem.Size = new System.Drawing.Size(178, 22);
            this.AboutMenuItem.Text = "バージョン情報(&A)";
            this.AboutMenuItem.Click += new System.EventHandler(this.AboutMenuItem_Click);
            // 
            // opendicomFileDialog
            // 
            this.opendicomFileDialog.Title = "DICOMファイルを開く";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel,
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripDropDownButton,
            this.toolStripStatusLabel3});
            this.statusStrip.Location = new System.Drawing.Point(0, 410);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(545, 24);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "statusStrip1";
            // 
            // StatusLabel
            // 
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(0, 19);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(180, 19);
            this.toolStripStatusLabel1.Text = "          \u3000\u3000                           ";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(152, 19);
            this.toolStripStatusLabel2.Text = "ノーヘッダー時転送構文：";
            // 
            // toolStripDropDownButton
            // 
            this.toolStripDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExbToolStripMenuItem,
            this.ExlToolStripMenuItem,
            this.ImlToolStripMenuItem,
            this.AutoToolStripMenuItem});
            this.toolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton.Name = "toolStripDropDownButton";
            this.toolStripDropDownButton.Size = new System.Drawing.Size(69, 22);
            this.toolStripDropDownButton.Text = "自動判別";
            this.toolStripDropDownButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            // 
            // ExbToolStripMenuItem
            // 
            this.ExbToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ExbToolStripMenuItem.Name = "ExbToolStripMenuItem";
            this.ExbToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.ExbToolStripMenuItem.Text = "明示的ビック";
            this.ExbToolStripMenuItem.Click += new System.EventHandler(this.ExbToolStripMenuItem_Click);
            // 
            // ExlToolStripMenuItem
            // 
            this.ExlToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ExlToolStripMenuItem.Name = "ExlToolStripMenuItem";
            this.ExlToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.ExlToolStripMenuItem.Text = "明示的リトル";
            this.ExlToolStripMenuItem.Click += new System.EventHandler(this.ExlToolStripMenuItem_Click);
            // 
            // ImlToolStripMenuItem
            // 
            this.ImlToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ImlToolStripMenuItem.Name = "ImlToolStripMenuItem";
            this.ImlToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.ImlToolStripMenuItem.Text = "暗黙的リトル";
            this.ImlToolStripMenuItem.Click += new System.EventHandler(this.ImlToolStripMenuItem_Click);
            // 
            // AutoToolStripMenuItem
            // 
            this.AutoToolStripMenuItem.Checked = true;
            this.AutoToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AutoToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.AutoToolStripMenuItem.Name = "AutoToolStripMenuItem";
            this.AutoToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.AutoToolStripMenuItem.Text = "自動判別";
            this.AutoToolStripMenuItem.Click += new System.EventHandler(this.AutoToolStripMenuItem_Click);
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(134, 18);
            this.toolStripStatusLabel3.Text = "toolStripStatusLabel3";
            // 
            // saveTextFileDialog
            // 
            this.saveTextFileDialog.Filter = "csvファイル(*.csv)|*.csv|タブ区切り(*.txt)|*.txt|Excelファイル - 新規または上書き(*.xlsx)|*.xlsx|Excelファイル - シート追加(*.xlsx)|*.xlsx";
            this.saveTextFileDialog.OverwritePrompt = false;
            this.saveTextFileDialog.Title = "DICOMファイルのテキスト化";
            this.saveTextFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.saveTextFileDialog_FileOk);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tool_FileOpen,
            this.tool_FileSaveText,
            this.tool_FileSaveBin,
            this.tool_Compare,
            this.SyntaxCheckButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 26);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip1.Size = new System.Drawing.Size(545, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tool_FileOpen
            // 
            this.tool_FileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_FileOpen.Image = ((System.Drawing.Image)(resources.GetObject("tool_FileOpen.Image")));
            this.tool_FileOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_FileOpen.Name = "tool_FileOpen";
            this.tool_FileOpen.Size = new System.Drawing.Size(23, 22);
            this.tool_FileOpen.Text = "toolStripButton1";
            this.tool_FileOpen.ToolTipText = "DICOMファイルを開く";
            this.tool_FileOpen.Click += new System.EventHandler(this.tool_FileOpen_Click);
            // 
            // tool_FileSaveText
            // 
            this.tool_FileSaveText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_FileSaveText.Enabled = false;
            this.tool_FileSaveText.Image = ((System.Drawing.Image)(resources.GetObject("tool_FileSaveText.Image")));
            this.tool_FileSaveText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_FileSaveText.Name = "tool_FileSaveText";
            this.tool_FileSaveText.Size = new System.Drawing.Size(23, 22);
            this.tool_FileSaveText.Text = "toolStripButton1";
            this.tool_FileSaveText.ToolTipText = "テキスト化";
            this.tool_FileSaveText.Click += new System.EventHandler(this.tool_FileSaveText_Click);
            // 
            // tool_FileSaveBin
            // 
            this.tool_FileSaveBin.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_FileSaveBin.Enabled = false;
            this.tool_FileSaveBin.Image = ((System.Drawing.Image)(resources.GetObject("tool_FileSaveBin.Image")));
            this.tool_FileSaveBin.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_FileSaveBin.Name = "tool_FileSaveBin";
            this.tool_FileSaveBin.Size = new System.Drawing.Size(23, 22);
            this.tool_FileSaveBin.Text = "toolStripButton1";
            this.tool_FileSaveBin.ToolTipText = "DICOMファイルで保存する";
            this.tool_FileSaveBin.Click += new System.EventHandler(this.tool_FileSaveBin_Click);
            // 
            // tool_Compare
            // 
            this.tool_Compare.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tool_Compare.Image = ((System.Drawing.Image)(resources.GetObject("tool_Compare.Image")));
            this.tool_Compare.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tool_Compare.Name = "tool_Compare";
            this.tool_Compare.Size = new System.Drawing.Size(23, 22);
            this.tool_Compare.Text = "toolStripButton1";
            this.tool_Compare.ToolTipText = "DICOMファイルを比較する";
            this.tool_Compare.Click += new System.EventHandler(this.tool_Compare_Click);
            // 
            // SyntaxCheckButton
            // 
            this.SyntaxCheckButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SyntaxCheckButton.Enabled = false;
            this.SyntaxCheckButton.Image = ((System.Drawing.Image)(resources.GetObject("SyntaxCheckButton.Image")));
            this.SyntaxCheckButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SyntaxCheckButton.Name = "SyntaxCheckButton";
            this.SyntaxCheckButton.Size = new System.Drawing.Size(23, 22);
            this.SyntaxCheckButton.Text = "toolStripButton1";
            this.SyntaxCheckButton.ToolTipText = "文法チェック";
            this.SyntaxCheckButton.Click += new System.EventHandler(this.SyntaxCheckButton_Click);
            // 
            // saveDicomFileDialog
            // 
            this.saveDicomFileDialog.Filter = "DICOMファイル(*.dcm)|*.dcm";
            this.saveDicomFileDialog.Title = "DICOMファイル出力";
            // 
            // DetailcontextMenuStrip
            // 
            this.DetailcontextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DetailToolStripMenuItem,
            this.WriteBinToolStripMenuItem,
            this.TE_editSeparator,
            this.EdittoolStripMenuItem});
            this.DetailcontextMenuStrip.Name = "DetailcontextMenuStrip";
            this.DetailcontextMenuStrip.Size = new System.Drawing.Size(219, 76);
            // 
            // DetailToolStripMenuItem
            // 
            this.DetailToolStripMenuItem.Name = "DetailToolStripMenuItem";
            this.DetailToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.DetailToolStripMenuItem.Text = "詳細表示(&D)";
            this.DetailToolStripMenuItem.Click += new System.EventHandler(this.DetailToolStripMenuItem_Click);
            // 
            // WriteBinToolStripMenuItem
            // 
            this.WriteBinToolStripMenuItem.Name = "WriteBinToolStripMenuItem";
            this.WriteBinToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.WriteBinToolStripMenuItem.Text = "データをファイル出力(&W)";
            this.WriteBinToolStripMenuItem.Click += new System.EventHandler(this.WriteBinToolStripMenuItem_Click);
            // 
            // TE_editSeparator
            // 
            this.TE_editSeparator.Name = "TE_editSeparator";
            this.TE_editSeparator.Size = new System.Drawing.Size(215, 6);
            this.TE_editSeparator.Visible = false;
            // 
            // EdittoolStripMenuItem
            // 
            this.EdittoolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TE_editMenuItem,
            this.TE_lineSeparator,
            this.TE_ForwardMenuItem,
            this.TE_BackwardMenuItem,
            this.toolStripSeparator9,
            this.TE_deleteMenuItem});
            this.EdittoolStripMenuItem.Name = "EdittoolStripMenuItem";
            this.EdittoolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.EdittoolStripMenuItem.Text = "タグ編集(&E)";
            this.EdittoolStripMenuItem.DropDownOpening += new System.EventHandler(this.EdittoolStripMenuItem_DropDownOpening);
            // 
            // TE_editMenuItem
            // 
            this.TE_editMenuItem.Name = "TE_editMenuItem";
            this.TE_editMenuItem.Size = new System.Drawing.Size(238, 22);
            this.TE_editMenuItem.Text = "選択タグを編集する(&E)";
            this.TE_editMenuItem.Click += new System.EventHandler(this.TE_editMenuItem_Click);
            // 
            // TE_lineSeparator
            // 
            this.TE_lineSeparator.Name = "TE_lineSeparator";
            this.TE_lineSeparator.Size = new System.Drawing.Size(235, 6);
            this.TE_lineSeparator.Visible = false;
            // 
            // TE_ForwardMenuItem
            // 
            this.TE_ForwardMenuItem.Name = "TE_ForwardMenuItem";
            this.TE_ForwardMenuItem.Size = new System.Drawing.Size(238, 22);
            this.TE_ForwardMenuItem.Text = "新規タグを直前に挿入する(&F)";
            this.TE_ForwardMenuItem.Visible = false;
            // 
            // TE_BackwardMenuItem
            // 
            this.TE_BackwardMenuItem.Name = "TE_BackwardMenuItem";
            this.TE_BackwardMenuItem.Size = new System.Drawing.Size(238, 22);
            this.TE_BackwardMenuItem.Text = "新規タグを直後に挿入する(&B)";
            this.TE_BackwardMenuItem.Visible = false;
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(235, 6);
            this.toolStripSeparator9.Visible = false;
            // 
            // TE_deleteMenuItem
            // 
            this.TE_deleteMenuItem.Name = "TE_deleteMenuItem";
            this.TE_deleteMenuItem.Size = new System.Drawing.Size(238, 22);
            this.TE_deleteMenuItem.Text = "選択タグを削除する(&D)";
            this.TE_deleteMenuItem.Click += new System.EventHandler(this.TE_deleteMenuItem_Click);
            // 
            // saveTagBinFileDialog
            // 
            this.saveTagBinFileDialog.Filter = "バイナリファイル(*.bin)|*.bin|全てのファイル(*.*)|*.*";
            // 
            // CDForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 434);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.ddv);
            this.Controls.Add(this.menuStrip1);
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "CDForm";
            this.Text = "-";
            this.Load += new System.EventHandler(this.CDForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CDForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.ddv)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.DetailcontextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Grid row i shows td.dcm[i] in single mode and cdd.Comp[i] in compare mode; the edit,
        /// delete and formatting code depends on this.
        /// </summary>
        private System.Windows.Forms.DataGridView ddv;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DrMenuItem;
        private System.Windows.Forms.OpenFileDialog opendicomFileDialog;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
        private System.Windows.Forms.ToolStripMenuItem ToolsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AboutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TextOutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExitMenuItem;
        private System.Windows.Forms.SaveFileDialog saveTextFileDialog;
        private System.Windows.Forms.ToolStripMenuItem SettingsMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem AutoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ImlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExbToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ExlToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripMenuItem ViewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HeaderMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DicMenuItem;
        private System.Windows.Forms.ToolStripMenuItem DicEditMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pDicEditMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AllDicEditMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem ToolbarDispMenuItem;
        private System.Windows.Forms.ToolStripButton tool_FileOpen;
        private System.Windows.Forms.ToolStripButton tool_FileSaveText;
        private System.Windows.Forms.ToolStripButton tool_FileSaveBin;
        private System.Windows.Forms.ToolStripMenuItem ToDICOMMenuItem;
        private System.Windows.Forms.SaveFileDialog saveDicomFileDialog;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem DICOMCompareMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tool_Compare;
        private System.Windows.Forms.ToolStripMenuItem HelpfileMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem SyntaxcheckMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
        private System.Windows.Forms.ToolStripButton SyntaxCheckButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem TagEditMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn TagC;
        private System.Windows.Forms.DataGridViewTextBoxColumn Length;
        private System.Windows.Forms.DataGridViewTextBoxColumn Vr;
        private System.Windows.Forms.DataGridViewTextBoxColumn Vm;
        private System.Windows.Forms.DataGridViewTextBoxColumn Exp;
        private System.Windows.Forms.DataGridViewTextBoxColumn Data;
        private System.Windows.Forms.ContextMenuStrip DetailcontextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem DetailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem WriteBinToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveTagBinFileDialog;
        private System.Windows.Forms.ToolStripMenuItem TextOutGroupMenuItem;
        private System.Windows.Forms.ToolStripSeparator TE_editSeparator;
        private System.Windows.Forms.ToolStripMenuItem TEM_editMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem TEM_ForwardMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TEM_BackwardMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TEM_deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem EdittoolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TE_editMenuItem;
        private System.Windows.Forms.ToolStripSeparator TE_lineSeparator;
        private System.Windows.Forms.ToolStripMenuItem TE_ForwardMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TE_BackwardMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TE_deleteMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;

        /// <summary>
        /// 差し込み系の出力
        /// </summary>
        public void dicomファイル出力(object[] obj)
        {
            // The separator is set from the extension before dispatch. .csv and .txt go to the
            // text writer, .xlsx goes to the workbook writers, and any other extension writes
            // nothing.
            outファイル名 outfn = (outファイル名)obj[obj位置.Outファイル名位置];
            this.ext区切り設定(outfn.拡張子);
            switch (outfn.拡張子)
            {
                case ".csv":
                case ".txt":
                    csvファイルでの出力(obj);
                    break;
                case ".xlsx":
                    excel単体保存(obj);
                    break;
                default:
                    break;
            }
        }

        private void csvファイルでの出力(object[] obj)
        {
            // Writes one line per element, each field in double quotes and joined by 区切り, in code
            // page 932 (Shift_JIS). FileMode.Create replaces an existing file. Any exception is
            // shown in a message box and not rethrown, so a partly written file may remain.
            try
            {
                String SQspace_str = "";

                out種類 outtype = (out種類)obj[obj位置.Out種類位置];

                outファイル名 outfn = (outファイル名)obj[obj位置.Outファイル名位置];
                Outputparameters option = (Outputparameters)obj[obj位置.Outputparameters位置];

                using (System.IO.FileStream wfs = new FileStream(outfn.フォルダ名 + "\\" + outfn.ファイル名 + outfn.拡張子, FileMode.Create, FileAccess.Write))
                {
                    using (StreamWriter sw = new StreamWriter(wfs, System.Text.Encoding.GetEncoding(932)))
                    {
                        switch (outtype)
                        {
                            case out種類.通常:
                                ToDicom td = (ToDicom)obj[obj位置.データ位置];
                                for (int i = 0; i < td.dcm.Count; i++)
                                {
                                    // The description field uses ExpJp only, unlike the grid,
                                    // which falls back to ExpEn. Data is converted with the
                                    // Outputparameters from the array.
                                    sw.WriteLine('"' + SQspace_str.PadLeft(td.dcm[i].SqDepth, '>') + td.dcm[i].Group.ToString("X4") + td.dcm[i].Element.ToString("X4") + '"' + 区切り +
                                         '"' + (td.dcm[i].Length == 0xFFFFFFFF ? "FFFFFFFF" : td.dcm[i].Length.ToString("D8")) + '"' + 区切り +
                                         '"' + td.dcm[i].Vr + '"' + 区切り +
                                         '"' + td.dcm[i].Vm + '"' + 区切り +
                                         '"' + td.dcm[i].ExpJp + '"' + 区切り +
                                         '"' + td.ConvData(i, option) + '"');
                                }
                                break;
                            case out種類.比較２ファイル:
                                CompareDD cdd = (CompareDD)obj[obj位置.データ位置];
                                // Comparison output starts with both paths, a blank line, the
                                // header result and another blank line, and then the rows.
                                sw.WriteLine("file1: " + (string)obj[obj位置.ファイル1位置]);
                                sw.WriteLine("file2: " + (string)obj[obj位置.ファイル2位置]);
                                sw.WriteLine(System.Environment.NewLine + (cdd.CompHeader ? "ヘッダーに違いはありません" : "ヘッダー内容が違います") + System.Environment.NewLine);
                                for (int i = 0; i < cdd.Count; ++i)
                                {
                                    sw.WriteLine('"' + ConvStatus(cdd.Status[i]) + '"' + 区切り +
                                         '"' + SQspace_str.PadLeft(cdd.Comp[i].sqdepth, '>') + cdd.Comp[i].group.ToString("X4") + cdd.Comp[i].element.ToString("X4") + '"' + 区切り +
                                         '"' + (cdd.Comp[i].length == 0xFFFFFFFF ? "FFFFFFFF" : cdd.Comp[i].length.ToString("D8")) + '"' + 区切り +
                                         '"' + cdd.Comp[i].vr + '"' + 区切り +
                                         '"' + cdd.Comp[i].vm + '"' + 区切り +
                                         '"' + cdd.Comp[i].exp + '"' + 区切り +
                                         '"' + cdd.Comp[i].data + '"');
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("ファイル書き込みでエラーが発生しました" + System.Environment.NewLine + e.Message, "エラー発生", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        private void ext区切り設定(String outext)
        {
            // Only .csv and .txt give a separator; .xls, .xlsx and every other extension get an
            // empty one.
            switch (outext)
            {
                case ".csv": 区切り = ","; break;
                case ".txt": 区切り = "\t"; break;
                case ".xls": 区切り = ""; break;
                default: 区切り = ""; break;
            }
        }

        
        /// <summary>
        /// Converts a zero-based column and row into a cell reference: (2, 0) gives "C1". Only
        /// columns A to Z exist here, and an x of 26 or more makes Substring throw; the widest row
        /// built has 7 cells.
        /// </summary>
        private string Cell位置文字列(int x, int y)
        {
            return ("ABCDEFGHIJKLMNOPQRSTUVWXYZ".Substring(x, 1) + (y + 1).ToString());
        }

        private string[] Dicomタイトル通常()
        {
            return new[] { "タグ", "長さ", "VR", "VM", "説明", "データ" };
        }

        private string[] Dicomタイトル比較()
        {
            return new[] { "結果", "タグ", "長さ", "VR", "VM", "説明", "データ" };
        }

        private Excel.Row 一行(int y, string[] s)
        {
            Excel.Cell[] cells = new Excel.Cell[s.Length];
            for (int x = 0; x < s.Length; ++x)
            {
                // Each value becomes a string cell with an explicit reference, so a row built for
                // y = 5 holds A6, B6 and so on.
                cells[x] = new Excel.Cell() { DataType = Excel.CellValues.String, CellReference = Cell位置文字列(x, y), CellValue = new Excel.CellValue(s[x]) };
            }
            return new Excel.Row(cells);

        }

        private Excel.Worksheet 一シート(object[] obj)
        {
            // The whole sheet is built in memory, as one Row per line.
            out種類 outtype = (out種類)obj[obj位置.Out種類位置];
            Outputparameters option = (Outputparameters)obj[obj位置.Outputparameters位置];

            Excel.Row[] rows=null;

            string[] elements = null;
            string sq = "";

            int タイトル行数 = 0;


            switch (outtype)
            {
                case out種類.通常:
                    ToDicom td = (ToDicom)obj[obj位置.データ位置];
                    // Single mode has one title row and then one row per element, so element y
                    // lands on sheet row y + 2.
                    タイトル行数 = 1;
                    rows = new Excel.Row[td.dcm.Count + タイトル行数];
                    // elements is reused for every row; 一行 puts its strings into new cells at
                    // once, so reusing the array leaves earlier rows unchanged.
                    elements = new string[num通常];

                    rows[0] = 一行(0, Dicomタイトル通常());

                    for (int y=0; y < td.dcm.Count; ++y)
                    {
                        elements[0] = sq.PadLeft(td.dcm[y].SqDepth, '>') + td.dcm[y].Group.ToString("X4") + td.dcm[y].Element.ToString("X4");
                        elements[1] = (td.dcm[y].Length == 0xFFFFFFFF ? "FFFFFFFF" : td.dcm[y].Length.ToString("D8"));
                        elements[2] = td.dcm[y].Vr;
                        elements[3] = td.dcm[y].Vm;
                        elements[4] = td.dcm[y].ExpJp;
                        elements[5] = td.ConvData(y, option);

                        // One trailing character at or below a space (a space, a tab, NUL or
                        // another control character) is removed from each field, and only one: "AB
                        // " becomes "AB ".
                        for (int i=0; i<6; ++i)
                        {
                            int length = (elements[i] != null ? elements[i].Length : 0);
                            if ( (length > 0) && (elements[i][length - 1] <= ' '))
                            {
                                elements[i] = elements[i].Substring(0, length - 1);
                            }
                        }
                        rows[y + タイトル行数] = 一行(y + タイトル行数, elements);
                    }
                    break;



                case out種類.比較２ファイル:
                    CompareDD cdd = (CompareDD)obj[obj位置.データ位置];
                    // A comparison has six lines before the data (file1, file2, blank, header
                    // result, blank, titles), so comparison i lands on sheet row i + 7.
                    タイトル行数 = 6;
                    rows = new Excel.Row[cdd.Count + タイトル行数];
                    elements = new string[num比較];

                    rows[0] = 一行(0, new[] { "file1: " + (string)obj[obj位置.ファイル1位置] });
                    rows[1] = 一行(1, new[] { "file2: " + (string)obj[obj位置.ファイル2位置] });
                    rows[2] = 一行(2, new[] { "" });
                    rows[3] = 一行(3, new[] { (cdd.CompHeader ? "ヘッダーに違いはありません" : "ヘッダー内容が違います")});
                    rows[4] = 一行(4, new[] { "" });
                    rows[5] = 一行(5, Dicomタイトル比較());
                    for (int i = 0; i < cdd.Count; ++i)
                    {
                        elements[0] = ConvStatus(cdd.Status[i]);
                        elements[1] = sq.PadLeft(cdd.Comp[i].sqdepth, '>') + cdd.Comp[i].group.ToString("X4") + cdd.Comp[i].element.ToString("X4");
                        elements[2] = (cdd.Comp[i].length == 0xFFFFFFFF ? "FFFFFFFF" : cdd.Comp[i].length.ToString("D8"));
                        elements[3] = cdd.Comp[i].vr;
                        elements[4] = cdd.Comp[i].vm;
                        elements[5] = cdd.Comp[i].exp;
                        elements[6] = cdd.Comp[i].data;

                        for (int j = 0; j < num比較; ++j)
                        {
                            int length = (elements[j] != null ? elements[j].Length : 0);
                            if ((length > 0) && (elements[j][length - 1] <= ' '))
                            {
                                elements[j] = elements[j].Substring(0, length - 1);
                            }
                        }
                        rows[i+タイトル行数] = 一行(i+タイトル行数, elements);
                    }
                    break;

            }
            return new Excel.Worksheet(new Excel.SheetData(rows));
        }

        private void excel単体保存(object[] obj)
        {
            outファイル名 outfn = (outファイル名)obj[obj位置.Outファイル名位置];
            Outputparameters option = (Outputparameters)obj[obj位置.Outputparameters位置];

            out書式_Excel単体保存 outbook = (out書式_Excel単体保存)obj[obj位置.書式_Excel単体保存位置];
            String fullname = outfn.フォルダ名 + "\\" + outfn.ファイル名 + outfn.拡張子;
            // A missing file forces new-or-overwrite, because saveExcelシート追加 opens an existing
            // workbook.
            if (System.IO.File.Exists(fullname) == false) { 
                outbook = out書式_Excel単体保存.上書き新規; 
            }

            // 無 means the choice comes from the batch setting: 個別ファイル型 writes a new file, and any
            // other batch value adds a sheet. Values outside the three cases write nothing.
            switch (outbook)
            {
                default: return;
                case out書式_Excel単体保存.既存ファイルにシート追加:
                    saveExcelシート追加(obj); break;
                case out書式_Excel単体保存.上書き新規:
                    saveExcel新規上書き(obj); break;
                case out書式_Excel単体保存.無:
                    out書式_Excel一括保存 us = (out書式_Excel一括保存)obj[obj位置.書式_Excel一括保存位置];
                    if (us == out書式_Excel一括保存.個別ファイル型)
                    { saveExcel新規上書き(obj); }
                    else
                    { saveExcelシート追加(obj); }
                    break;
            }


        }

        // シート追加保存
        private void saveExcelシート追加(object[] obj)
        {
            outファイル名 outfn = (outファイル名)obj[obj位置.Outファイル名位置];
            string ファイル名 = System.IO.Path.GetFileNameWithoutExtension((string)obj[obj位置.Inファイル名位置]);
            List<string> usedsheetnames = (List<string>)obj[obj位置.変換ファイルリスト位置];

            string fullname = outfn.フォルダ名 + "\\" + outfn.ファイル名 + outfn.拡張子;
            // The workbook is opened for editing; the new sheet is stored in the file when the
            // document is disposed at the end of the using block.
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(fullname, isEditable: true))
            {
                WorksheetPart worksheetPart = document.WorkbookPart.AddNewPart<WorksheetPart>();

                worksheetPart.Worksheet = 一シート(obj);

                // シートのIDを付ける
                Excel.Sheets sheets = document.WorkbookPart.Workbook.GetFirstChild<Excel.Sheets>();
                string relationshipId = document.WorkbookPart.GetIdOfPart(worksheetPart);
                
                // The new SheetId is one more than the largest present, or 1 in a workbook with no
                // sheets, so an id is never reused: ids 1, 2 and 5 give 6.
                uint sheetId = 1;
                if (sheets.Elements<Excel.Sheet>().Count() > 0)
                {
                    int max = (int)sheets.Elements<Excel.Sheet>().Select(s => s.SheetId.Value).Max();
                    sheetId = (uint)(max + 1);
                }

                // The sheet name comes from the input file name, made unique among the names
                // already in the workbook.
                Excel.Sheet sheet = new Excel.Sheet() { Id = relationshipId, SheetId = sheetId, Name = Createシート名_追加名(sheets, ファイル名) };
                sheets.Append(sheet);
            }
        }

        // 新規書き込み上書き保存
        private void saveExcel新規上書き(object[] obj)
        {
            outファイル名 outfn = (outファイル名)obj[obj位置.Outファイル名位置];
            string ファイル名 = System.IO.Path.GetFileNameWithoutExtension((string)obj[obj位置.Inファイル名位置]);

            string fullname = outfn.フォルダ名 + "\\" + outfn.ファイル名 + outfn.拡張子;
                        
            // Create replaces any existing file with a new workbook that holds one sheet.
            using (SpreadsheetDocument document = SpreadsheetDocument.Create(fullname, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = document.AddWorkbookPart();
                
                WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();

                int len;
                // Sheet names are cut to 31 characters, Excel's limit, before forbidden characters
                // are replaced.
                if (ファイル名.Length <= 31)
                    len = ファイル名.Length;
                else
                    len = 31;
                workbookPart.Workbook =
                    new Excel.Workbook(
                        new Excel.Sheets(
                            new Excel.Sheet() { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = 1, Name = シート名check(ファイル名.Substring(0, len)) }
                         ));
                // The worksheet content is attached after the workbook already refers to its part
                // by relationship id.
                worksheetPart.Worksheet = 一シート(obj); 
            }
        }

        private string シート名check(string s)
        {
            // Replaces each character that Excel forbids in sheet names, in both ASCII and
            // full-width form, with '-': "a/b[1]" becomes "a-b-1-". The length does not change.
            char[] 禁止文字 = { ':', '\\', '?', '[', ']', '/', '*', '：', '￥', '？', '［', '］', '／', '＊' };
            string news = s;
            for (int i=0; i < 禁止文字.Length; ++i)
            {
                news = news.Replace(禁止文字[i], '-');
            }
            return news;
        }



        private string Createシート名_追加名(Excel.Sheets shs, string ファイル名)
        {
            // Names already in the workbook, later compared as exact strings.
            int cs = shs.Elements<Excel.Sheet>().Count();
            List<string> shns = new List<string>();

            for (int i = 0; i < cs; ++i)
            {
                shns.Add(((Excel.Sheet)shs.Elements<Excel.Sheet>().ElementAt(i)).Name);
            }

            // The base name is the first 31 characters of the file name, with forbidden characters
            // replaced.
            string ファイル名切捨て = シート名check(ファイル名.Substring(0, ファイル名.Length > 31 ? 31 : ファイル名.Length));
            string addfilename = ファイル名切捨て;

            int num = 1;
            int ii;

            // While the candidate is taken, a four-digit counter in parentheses is appended to the
            // base, which is cut to 25 characters when it has 26 or more, so the result stays
            // within 31. Example: with "CT1" taken the result is "CT1(0001)", and if that is taken
            // too, "CT1(0002)".
            while ((ii = shns.IndexOf(addfilename)) >= 0)
            {

                if (ファイル名切捨て.Length < 26)
                    addfilename = ファイル名切捨て;     //　工夫：ギリギリで全無力だと(0001)などの追加が出来ないので。
                else
                    addfilename = ファイル名切捨て.Substring(0, 25);

                addfilename += "(" + num.ToString("d04") + ")";
                num++;
            }

            return addfilename;
        }


    }

}
