/*
 * Shows the caller's DICOM write settings and returns the user's choice through Status. The header
 * option is offered only when a header exists, and the target transfer syntaxes only when
 * conversion is possible. The radio button array is indexed by transferflag, so the constructor
 * selects a button by index and Status reads it back with FindIndex.
 */
using System.Windows.Forms;
namespace CreateDicom
{
    /// <summary>
    /// DICOMファイル出力の設定
    /// </summary>
    public struct StatusStruct
    {
        /// <summary>
        /// プリアンブルとgroup 0002を出力するかどうか
        /// </summary>
        public bool HeaderWrite;
        /// <summary>
        /// 0 読み込み時のまま、1 暗黙的リトル、2 明示的リトル、3 明示的ビッグ
        /// </summary>
        public int transferflag;
    }

    /// <summary>
    /// DICOMファイル化の出力方法を選ぶフォーム
    /// </summary>
    public class WriteDicomBinary : Form
    {
        /// <summary>
        /// 転送構文のラジオボタン、添え字がtransferflag
        /// </summary>
        private RadioButton[] radioButtons転送構文;

        /// <summary>
        /// ヘッダーがあるときだけヘッダー出力を、転送構文が変換できるときだけ変換先を選べる
        /// </summary>
        public WriteDicomBinary(StatusStruct status, bool hasHeader, bool convertible)
        {
            InitializeComponent();
            // The order must be 0 as read, 1 implicit little, 2 explicit little, 3 explicit big,
            // to match transferflag.
            radioButtons転送構文 = new RadioButton[] { radioButtonそのまま, radioButton暗黙リトル, radioButton明示リトル, radioButton明示ビッグ };
            checkBoxヘッダー.Enabled = hasHeader;
            // Without a header the box is disabled and unchecked, so Status then reports
            // HeaderWrite false.
            checkBoxヘッダー.Checked = hasHeader && status.HeaderWrite;
            // The loop starts at 1 so "as read" is always selectable.
            for (int i = 1; i < radioButtons転送構文.Length; i++)
            {
                radioButtons転送構文[i].Enabled = convertible;
            }
            // When not convertible, index 0 is chosen whatever the stored flag is; otherwise
            // transferflag must be 0 to 3.
            radioButtons転送構文[convertible ? status.transferflag : 0].Checked = true;
        }

        /// <summary>
        /// 選ばれた出力方法
        /// </summary>
        public StatusStruct Status
        {
            get
            {
                StatusStruct s = new StatusStruct();
                s.HeaderWrite = checkBoxヘッダー.Checked;
                // For example, 明示リトル checked gives 2. FindIndex returns -1 if no button is
                // checked.
                s.transferflag = System.Array.FindIndex(radioButtons転送構文, r => r.Checked);
                return s;
            }
        }

        private void InitializeComponent()
        {
            this.checkBoxヘッダー = new System.Windows.Forms.CheckBox();
            this.groupBox転送構文 = new System.Windows.Forms.GroupBox();
            this.radioButtonそのまま = new System.Windows.Forms.RadioButton();
            this.radioButton暗黙リトル = new System.Windows.Forms.RadioButton();
            this.radioButton明示リトル = new System.Windows.Forms.RadioButton();
            this.radioButton明示ビッグ = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBox転送構文.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxヘッダー
            // 
            this.checkBoxヘッダー.AutoSize = true;
            this.checkBoxヘッダー.Location = new System.Drawing.Point(12, 12);
            this.checkBoxヘッダー.Name = "checkBoxヘッダー";
            this.checkBoxヘッダー.Size = new System.Drawing.Size(220, 16);
            this.checkBoxヘッダー.TabIndex = 0;
            this.checkBoxヘッダー.Text = "ヘッダー(プリアンブル、group 0002)を出力";
            this.checkBoxヘッダー.UseVisualStyleBackColor = true;
            // 
            // groupBox転送構文
            // 
            this.groupBox転送構文.Controls.Add(this.radioButtonそのまま);
            this.groupBox転送構文.Controls.Add(this.radioButton暗黙リトル);
            this.groupBox転送構文.Controls.Add(this.radioButton明示リトル);
            this.groupBox転送構文.Controls.Add(this.radioButton明示ビッグ);
            this.groupBox転送構文.Location = new System.Drawing.Point(12, 38);
            this.groupBox転送構文.Name = "groupBox転送構文";
            this.groupBox転送構文.Size = new System.Drawing.Size(260, 116);
            this.groupBox転送構文.TabIndex = 1;
            this.groupBox転送構文.TabStop = false;
            this.groupBox転送構文.Text = "転送構文";
            // 
            // radioButtonそのまま
            // 
            this.radioButtonそのまま.AutoSize = true;
            this.radioButtonそのまま.Location = new System.Drawing.Point(12, 18);
            this.radioButtonそのまま.Name = "radioButtonそのまま";
            this.radioButtonそのまま.Size = new System.Drawing.Size(200, 16);
            this.radioButtonそのまま.TabIndex = 0;
            this.radioButtonそのまま.Text = "読み込み時のまま";
            this.radioButtonそのまま.UseVisualStyleBackColor = true;
            // 
            // radioButton暗黙リトル
            // 
            this.radioButton暗黙リトル.AutoSize = true;
            this.radioButton暗黙リトル.Location = new System.Drawing.Point(12, 42);
            this.radioButton暗黙リトル.Name = "radioButton暗黙リトル";
            this.radioButton暗黙リトル.Size = new System.Drawing.Size(200, 16);
            this.radioButton暗黙リトル.TabIndex = 1;
            this.radioButton暗黙リトル.Text = "暗黙的リトルエンディアン";
            this.radioButton暗黙リトル.UseVisualStyleBackColor = true;
            // 
            // radioButton明示リトル
            // 
            this.radioButton明示リトル.AutoSize = true;
            this.radioButton明示リトル.Location = new System.Drawing.Point(12, 66);
            this.radioButton明示リトル.Name = "radioButton明示リトル";
            this.radioButton明示リトル.Size = new System.Drawing.Size(200, 16);
            this.radioButton明示リトル.TabIndex = 2;
            this.radioButton明示リトル.Text = "明示的リトルエンディアン";
            this.radioButton明示リトル.UseVisualStyleBackColor = true;
            // 
            // radioButton明示ビッグ
            // 
            this.radioButton明示ビッグ.AutoSize = true;
            this.radioButton明示ビッグ.Location = new System.Drawing.Point(12, 90);
            this.radioButton明示ビッグ.Name = "radioButton明示ビッグ";
            this.radioButton明示ビッグ.Size = new System.Drawing.Size(200, 16);
            this.radioButton明示ビッグ.TabIndex = 3;
            this.radioButton明示ビッグ.Text = "明示的ビッグエンディアン";
            this.radioButton明示ビッグ.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(116, 166);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(197, 166);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // WriteDicomBinary
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(284, 201);
            this.Controls.Add(this.checkBoxヘッダー);
            this.Controls.Add(this.groupBox転送構文);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WriteDicomBinary";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DICOMファイル化";
            this.groupBox転送構文.ResumeLayout(false);
            this.groupBox転送構文.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox checkBoxヘッダー;
        private System.Windows.Forms.GroupBox groupBox転送構文;
        private System.Windows.Forms.RadioButton radioButtonそのまま;
        private System.Windows.Forms.RadioButton radioButton暗黙リトル;
        private System.Windows.Forms.RadioButton radioButton明示リトル;
        private System.Windows.Forms.RadioButton radioButton明示ビッグ;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
