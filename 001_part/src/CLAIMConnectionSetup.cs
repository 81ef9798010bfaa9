/*
 * A fixed-size WinForms dialog edits a CLAIMConnectionSetupData object across four tabs: reception
 * receive port, claim send address and port, calculation receive port, and log output. The caller
 * hands in settings with setSetupData, which copies every field into the controls and then syncs
 * which folder controls are enabled; getSetupData hands the object back. Only btnOK_Click writes
 * control values into that same object and passes it to CLAIMConnectionSetupData.save, while
 * Cancel leaves it untouched. One shared FolderBrowserDialog serves all four folder buttons, and
 * each file or log checkbox gates its own folder button and text box.
 */
namespace 電子カルテ.レセ接続 
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// 通信設定のダイアログ
    /// </summary>
    public class CLAIMConnectionSetup : System.Windows.Forms.Form
    {
        /// <summary>
        /// OK
        /// </summary>
        private System.Windows.Forms.Button btnOK;

        /// <summary>
        /// キャンセル
        /// </summary>
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// フォルダ指定用のダイアログ
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        /// <summary>
        /// The three port text boxes are capped at five characters, so btnOK_Click's int.Parse only
        /// ever sees short inputs such as 99999 or -1234.
        /// </summary>
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.CheckBox chkReceTempFile;
        private System.Windows.Forms.TextBox txtRecePort;
        private System.Windows.Forms.CheckBox chkClaimTempFile;
        private System.Windows.Forms.TextBox txtClaimPort;
        private System.Windows.Forms.Label lblClaimPort;
        private System.Windows.Forms.TextBox txtClaimIPAddr;
        private System.Windows.Forms.Label lblClaimIpAddr;
        private System.Windows.Forms.Button btnCalcSelectDir;
        private System.Windows.Forms.TextBox txtCalcDir;
        private System.Windows.Forms.CheckBox chkCalcTempFile;
        private System.Windows.Forms.TextBox txtCalcPort;
        private System.Windows.Forms.Label lblCalcPort;
        private System.Windows.Forms.Button btnReceSelectDir;
        private System.Windows.Forms.TextBox txtReceDir;
        private System.Windows.Forms.TextBox txtClaimDir;
        private System.Windows.Forms.Button btnClaimSelectDir;
        private System.Windows.Forms.TabPage tabRece;
        private System.Windows.Forms.Label lblRecePort;
        private System.Windows.Forms.TabPage tabClaim;
        private System.Windows.Forms.TabPage tabCalc;
        private System.Windows.Forms.TabPage tabLog;
        private System.Windows.Forms.CheckBox chkLogWrite;
        private System.Windows.Forms.Button btnLogDir;
        private System.Windows.Forms.TextBox txtLogDir;
        private System.Windows.Forms.Label lblDay;
        private System.Windows.Forms.CheckBox chkLogDelete;
        private System.Windows.Forms.NumericUpDown numUDLogDeleteRange;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The settings object being edited. It is the caller's own instance when setSetupData
        /// received one, so OK changes it in place. It stays null until setSetupData, getSetupData
        /// or OK creates a default.
        /// </summary>
        private CLAIMConnectionSetupData data = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CLAIMConnectionSetup()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // InitializeComponent never adds anything to components, so it stays null and this
            // check skips it. Child controls are disposed through base.Dispose.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの中身をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabRece = new System.Windows.Forms.TabPage();
            this.btnReceSelectDir = new System.Windows.Forms.Button();
            this.txtReceDir = new System.Windows.Forms.TextBox();
            this.chkReceTempFile = new System.Windows.Forms.CheckBox();
            this.txtRecePort = new System.Windows.Forms.TextBox();
            this.lblRecePort = new System.Windows.Forms.Label();
            this.tabClaim = new System.Windows.Forms.TabPage();
            this.btnClaimSelectDir = new System.Windows.Forms.Button();
            this.txtClaimDir = new System.Windows.Forms.TextBox();
            this.chkClaimTempFile = new System.Windows.Forms.CheckBox();
            this.txtClaimPort = new System.Windows.Forms.TextBox();
            this.lblClaimPort = new System.Windows.Forms.Label();
            this.txtClaimIPAddr = new System.Windows.Forms.TextBox();
            this.lblClaimIpAddr = new System.Windows.Forms.Label();
            this.tabCalc = new System.Windows.Forms.TabPage();
            this.btnCalcSelectDir = new System.Windows.Forms.Button();
            this.txtCalcDir = new System.Windows.Forms.TextBox();
            this.chkCalcTempFile = new System.Windows.Forms.CheckBox();
            this.txtCalcPort = new System.Windows.Forms.TextBox();
            this.lblCalcPort = new System.Windows.Forms.Label();
            this.tabLog = new System.Windows.Forms.TabPage();
            this.lblDay = new System.Windows.Forms.Label();
            this.numUDLogDeleteRange = new System.Windows.Forms.NumericUpDown();
            this.chkLogDelete = new System.Windows.Forms.CheckBox();
            this.txtLogDir = new System.Windows.Forms.TextBox();
            this.btnLogDir = new System.Windows.Forms.Button();
            this.chkLogWrite = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabRece.SuspendLayout();
            this.tabClaim.SuspendLayout();
            this.tabCalc.SuspendLayout();
            this.tabLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUDLogDeleteRange)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(200, 194);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(112, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "設定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(320, 194);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabRece);
            this.tabControl1.Controls.Add(this.tabClaim);
            this.tabControl1.Controls.Add(this.tabCalc);
            this.tabControl1.Controls.Add(this.tabLog);
            this.tabControl1.Location = new System.Drawing.Point(8, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(432, 176);
            this.tabControl1.TabIndex = 5;
            // 
            // tabRece
            // 
            this.tabRece.Controls.Add(this.btnReceSelectDir);
            this.tabRece.Controls.Add(this.txtReceDir);
            this.tabRece.Controls.Add(this.chkReceTempFile);
            this.tabRece.Controls.Add(this.txtRecePort);
            this.tabRece.Controls.Add(this.lblRecePort);
            this.tabRece.Location = new System.Drawing.Point(4, 21);
            this.tabRece.Name = "tabRece";
            this.tabRece.Size = new System.Drawing.Size(424, 151);
            this.tabRece.TabIndex = 0;
            this.tabRece.Text = "受付情報受信";
            // 
            // btnReceSelectDir
            // 
            this.btnReceSelectDir.Location = new System.Drawing.Point(24, 64);
            this.btnReceSelectDir.Name = "btnReceSelectDir";
            this.btnReceSelectDir.Size = new System.Drawing.Size(120, 24);
            this.btnReceSelectDir.TabIndex = 4;
            this.btnReceSelectDir.Text = "ファイルの出力先";
            this.btnReceSelectDir.Click += new System.EventHandler(this.btnReceSelectDir_Click);
            // 
            // txtReceDir
            // 
            this.txtReceDir.Location = new System.Drawing.Point(152, 67);
            this.txtReceDir.Name = "txtReceDir";
            this.txtReceDir.Size = new System.Drawing.Size(240, 19);
            this.txtReceDir.TabIndex = 5;
            this.txtReceDir.Text = "";
            // 
            // chkReceTempFile
            // 
            this.chkReceTempFile.Location = new System.Drawing.Point(16, 40);
            this.chkReceTempFile.Name = "chkReceTempFile";
            this.chkReceTempFile.Size = new System.Drawing.Size(200, 16);
            this.chkReceTempFile.TabIndex = 3;
            this.chkReceTempFile.Text = "通信時にファイルを作成する";
            this.chkReceTempFile.CheckStateChanged += new System.EventHandler(this.chkReceTempFile_CheckStateChanged);
            // 
            // txtRecePort
            // 
            this.txtRecePort.Location = new System.Drawing.Point(120, 12);
            this.txtRecePort.MaxLength = 5;
            this.txtRecePort.Name = "txtRecePort";
            this.txtRecePort.Size = new System.Drawing.Size(80, 19);
            this.txtRecePort.TabIndex = 2;
            this.txtRecePort.Text = "";
            // 
            // lblRecePort
            // 
            this.lblRecePort.Location = new System.Drawing.Point(16, 16);
            this.lblRecePort.Name = "lblRecePort";
            this.lblRecePort.Size = new System.Drawing.Size(96, 16);
            this.lblRecePort.TabIndex = 1;
            this.lblRecePort.Text = "受信ポート番号";
            // 
            // tabClaim
            // 
            this.tabClaim.Controls.Add(this.btnClaimSelectDir);
            this.tabClaim.Controls.Add(this.txtClaimDir);
            this.tabClaim.Controls.Add(this.chkClaimTempFile);
            this.tabClaim.Controls.Add(this.txtClaimPort);
            this.tabClaim.Controls.Add(this.lblClaimPort);
            this.tabClaim.Controls.Add(this.txtClaimIPAddr);
            this.tabClaim.Controls.Add(this.lblClaimIpAddr);
            this.tabClaim.Location = new System.Drawing.Point(4, 21);
            this.tabClaim.Name = "tabClaim";
            this.tabClaim.Size = new System.Drawing.Size(424, 151);
            this.tabClaim.TabIndex = 1;
            this.tabClaim.Text = "予約請求送信";
            // 
            // btnClaimSelectDir
            // 
            this.btnClaimSelectDir.Location = new System.Drawing.Point(24, 96);
            this.btnClaimSelectDir.Name = "btnClaimSelectDir";
            this.btnClaimSelectDir.Size = new System.Drawing.Size(120, 24);
            this.btnClaimSelectDir.TabIndex = 7;
            this.btnClaimSelectDir.Text = "ファイルの出力先";
            this.btnClaimSelectDir.Click += new System.EventHandler(this.btnClaimSelectDir_Click);
            // 
            // txtClaimDir
            // 
            this.txtClaimDir.Location = new System.Drawing.Point(152, 98);
            this.txtClaimDir.Name = "txtClaimDir";
            this.txtClaimDir.Size = new System.Drawing.Size(240, 19);
            this.txtClaimDir.TabIndex = 8;
            this.txtClaimDir.Text = "";
            // 
            // chkClaimTempFile
            // 
            this.chkClaimTempFile.Location = new System.Drawing.Point(16, 72);
            this.chkClaimTempFile.Name = "chkClaimTempFile";
            this.chkClaimTempFile.Size = new System.Drawing.Size(200, 16);
            this.chkClaimTempFile.TabIndex = 5;
            this.chkClaimTempFile.Text = "通信時にファイルを作成する";
            this.chkClaimTempFile.CheckedChanged += new System.EventHandler(this.chkClaimTempFile_CheckedChanged);
            // 
            // txtClaimPort
            // 
            this.txtClaimPort.Location = new System.Drawing.Point(120, 37);
            this.txtClaimPort.MaxLength = 5;
            this.txtClaimPort.Name = "txtClaimPort";
            this.txtClaimPort.Size = new System.Drawing.Size(80, 19);
            this.txtClaimPort.TabIndex = 4;
            this.txtClaimPort.Text = "";
            // 
            // lblClaimPort
            // 
            this.lblClaimPort.Location = new System.Drawing.Point(16, 40);
            this.lblClaimPort.Name = "lblClaimPort";
            this.lblClaimPort.Size = new System.Drawing.Size(96, 16);
            this.lblClaimPort.TabIndex = 3;
            this.lblClaimPort.Text = "送信先ポート番号";
            // 
            // txtClaimIPAddr
            // 
            this.txtClaimIPAddr.Location = new System.Drawing.Point(120, 12);
            this.txtClaimIPAddr.Name = "txtClaimIPAddr";
            this.txtClaimIPAddr.Size = new System.Drawing.Size(192, 19);
            this.txtClaimIPAddr.TabIndex = 2;
            this.txtClaimIPAddr.Text = "";
            // 
            // lblClaimIpAddr
            // 
            this.lblClaimIpAddr.Location = new System.Drawing.Point(16, 16);
            this.lblClaimIpAddr.Name = "lblClaimIpAddr";
            this.lblClaimIpAddr.Size = new System.Drawing.Size(96, 16);
            this.lblClaimIpAddr.TabIndex = 1;
            this.lblClaimIpAddr.Text = "送信先IPアドレス";
            // 
            // tabCalc
            // 
            this.tabCalc.Controls.Add(this.btnCalcSelectDir);
            this.tabCalc.Controls.Add(this.txtCalcDir);
            this.tabCalc.Controls.Add(this.chkCalcTempFile);
            this.tabCalc.Controls.Add(this.txtCalcPort);
            this.tabCalc.Controls.Add(this.lblCalcPort);
            this.tabCalc.Location = new System.Drawing.Point(4, 21);
            this.tabCalc.Name = "tabCalc";
            this.tabCalc.Size = new System.Drawing.Size(424, 151);
            this.tabCalc.TabIndex = 2;
            this.tabCalc.Text = "医事算定受信";
            // 
            // btnCalcSelectDir
            // 
            this.btnCalcSelectDir.Location = new System.Drawing.Point(24, 64);
            this.btnCalcSelectDir.Name = "btnCalcSelectDir";
            this.btnCalcSelectDir.Size = new System.Drawing.Size(120, 24);
            this.btnCalcSelectDir.TabIndex = 5;
            this.btnCalcSelectDir.Text = "ファイルの出力先";
            this.btnCalcSelectDir.Click += new System.EventHandler(this.btnCalcSelectDir_Click);
            // 
            // txtCalcDir
            // 
            this.txtCalcDir.Location = new System.Drawing.Point(152, 67);
            this.txtCalcDir.Name = "txtCalcDir";
            this.txtCalcDir.Size = new System.Drawing.Size(240, 19);
            this.txtCalcDir.TabIndex = 6;
            this.txtCalcDir.Text = "";
            // 
            // chkCalcTempFile
            // 
            this.chkCalcTempFile.Location = new System.Drawing.Point(16, 40);
            this.chkCalcTempFile.Name = "chkCalcTempFile";
            this.chkCalcTempFile.Size = new System.Drawing.Size(200, 16);
            this.chkCalcTempFile.TabIndex = 4;
            this.chkCalcTempFile.Text = "通信時にファイルを作成する";
            this.chkCalcTempFile.CheckedChanged += new System.EventHandler(this.chkCalcTempFile_CheckedChanged);
            // 
            // txtCalcPort
            // 
            this.txtCalcPort.Location = new System.Drawing.Point(120, 12);
            this.txtCalcPort.MaxLength = 5;
            this.txtCalcPort.Name = "txtCalcPort";
            this.txtCalcPort.Size = new System.Drawing.Size(80, 19);
            this.txtCalcPort.TabIndex = 3;
            this.txtCalcPort.Text = "";
            // 
            // lblCalcPort
            // 
            this.lblCalcPort.Location = new System.Drawing.Point(16, 16);
            this.lblCalcPort.Name = "lblCalcPort";
            this.lblCalcPort.Size = new System.Drawing.Size(96, 16);
            this.lblCalcPort.TabIndex = 2;
            this.lblCalcPort.Text = "受信ポート番号";
            // 
            // tabLog
            // 
            this.tabLog.Controls.Add(this.lblDay);
            this.tabLog.Controls.Add(this.numUDLogDeleteRange);
            this.tabLog.Controls.Add(this.chkLogDelete);
            this.tabLog.Controls.Add(this.txtLogDir);
            this.tabLog.Controls.Add(this.btnLogDir);
            this.tabLog.Controls.Add(this.chkLogWrite);
            this.tabLog.Location = new System.Drawing.Point(4, 21);
            this.tabLog.Name = "tabLog";
            this.tabLog.Size = new System.Drawing.Size(424, 151);
            this.tabLog.TabIndex = 3;
            this.tabLog.Text = "ログ出力";
            // 
            // lblDay
            // 
            this.lblDay.Location = new System.Drawing.Point(375, 94);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new System.Drawing.Size(24, 16);
            this.lblDay.TabIndex = 5;
            this.lblDay.Text = "日";
            this.lblDay.Visible = false;
            // 
            // numUDLogDeleteRange
            // 
            this.numUDLogDeleteRange.Location = new System.Drawing.Point(312, 88);
            this.numUDLogDeleteRange.Maximum = new System.Decimal(new int[] {
                                                                                365,
                                                                                0,
                                                                                0,
                                                                                0});
            this.numUDLogDeleteRange.Minimum = new System.Decimal(new int[] {
                                                                                1,
                                                                                0,
                                                                                0,
                                                                                0});
            this.numUDLogDeleteRange.Name = "numUDLogDeleteRange";
            this.numUDLogDeleteRange.Size = new System.Drawing.Size(56, 19);
            this.numUDLogDeleteRange.TabIndex = 4;
            this.numUDLogDeleteRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numUDLogDeleteRange.Value = new System.Decimal(new int[] {
                                                                              30,
                                                                              0,
                                                                              0,
                                                                              0});
            this.numUDLogDeleteRange.Visible = false;
            // 
            // chkLogDelete
            // 
            this.chkLogDelete.Location = new System.Drawing.Point(24, 90);
            this.chkLogDelete.Name = "chkLogDelete";
            this.chkLogDelete.Size = new System.Drawing.Size(288, 16);
            this.chkLogDelete.TabIndex = 3;
            this.chkLogDelete.Text = "起動時に一定期間が経過したログファイルを削除する";
            this.chkLogDelete.Visible = false;
            this.chkLogDelete.CheckedChanged += new System.EventHandler(this.chkLogDelete_CheckedChanged);
            // 
            // txtLogDir
            // 
            this.txtLogDir.Location = new System.Drawing.Point(152, 41);
            this.txtLogDir.Name = "txtLogDir";
            this.txtLogDir.Size = new System.Drawing.Size(240, 19);
            this.txtLogDir.TabIndex = 2;
            this.txtLogDir.Text = "";
            // 
            // btnLogDir
            // 
            this.btnLogDir.Location = new System.Drawing.Point(24, 40);
            this.btnLogDir.Name = "btnLogDir";
            this.btnLogDir.Size = new System.Drawing.Size(120, 24);
            this.btnLogDir.TabIndex = 1;
            this.btnLogDir.Text = "ログファイルの出力先";
            this.btnLogDir.Click += new System.EventHandler(this.btnLogDir_Click);
            // 
            // chkLogWrite
            // 
            this.chkLogWrite.Location = new System.Drawing.Point(24, 16);
            this.chkLogWrite.Name = "chkLogWrite";
            this.chkLogWrite.Size = new System.Drawing.Size(192, 16);
            this.chkLogWrite.TabIndex = 0;
            this.chkLogWrite.Text = "送受信ログをファイルに出力する";
            this.chkLogWrite.CheckedChanged += new System.EventHandler(this.chkLogWrite_CheckedChanged);
            // 
            // CLAIMConnectionSetup
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(448, 231);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CLAIMConnectionSetup";
            this.Text = "通信設定";
            this.tabControl1.ResumeLayout(false);
            this.tabRece.ResumeLayout(false);
            this.tabClaim.ResumeLayout(false);
            this.tabCalc.ResumeLayout(false);
            this.tabLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUDLogDeleteRange)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        public void setSetupData(CLAIMConnectionSetupData setupData)
        {
            // A null argument is replaced with a freshly constructed default object, so the reads
            // below always work on a non-null instance.
            if (setupData != null) {
                this.data = setupData;
            } else {
                this.data = new CLAIMConnectionSetupData();
            }
            this.txtRecePort.Text = data.RecePort.ToString();
            this.chkReceTempFile.Checked = data.ReceTempFileFlg;
            this.txtReceDir.Text = data.ReceDir;

            this.txtClaimIPAddr.Text = data.ClaimIPAddr;
            this.txtClaimPort.Text = data.ClaimPort.ToString();
            this.chkClaimTempFile.Checked = data.ClaimTempFileFlg;
            this.txtClaimDir.Text = data.ClaimDir;

            this.txtCalcPort.Text = data.CalcPort.ToString();
            this.chkCalcTempFile.Checked = data.CalcTempFileFlg;
            this.txtCalcDir.Text = data.CalcDir;

            this.chkLogWrite.Checked = data.LogOutputFlg;
            this.txtLogDir.Text = data.LogDir;
            this.chkLogDelete.Checked = data.LogDeleteFlg;
            // NumericUpDown throws when given a value outside its 1 to 365 range. A stored
            // LogDeleteRange of 0 or 400 therefore fails here, before the enabled states are
            // synced.
            this.numUDLogDeleteRange.Value = data.LogDeleteRange;
            // Setting Checked raises CheckedChanged only when the value actually changes, so a
            // flag that stays false would leave its folder controls enabled. This call applies
            // every enabled state explicitly.
            setDefaultEnabled();
        }

        /// <summary>
        /// Returns the object that setSetupData stored and btnOK_Click updated, or a new default if
        /// neither ran. No copy is made, so the caller sees the edits made on OK.
        /// </summary>
        public CLAIMConnectionSetupData getSetupData()
        {
            if (this.data == null) {
                this.data = new CLAIMConnectionSetupData();
            }
            return data;
        }

        /// <summary>
        /// フォルダ選択のダイアログの表示
        /// </summary>
        private void btnReceSelectDir_Click(object sender, System.EventArgs e)
        {
            // The single dialog is reused by all four folder buttons, so its description and
            // starting path are reset on every click. The text box changes only when the user
            // confirms, and a cancel keeps the typed path.
            this.folderBrowserDialog.Description = "受信した医事受付情報を保存するフォルダを指定してください。";
            this.folderBrowserDialog.SelectedPath = this.txtReceDir.Text;
            DialogResult result = this.folderBrowserDialog.ShowDialog(this);
            if (DialogResult.OK.Equals(result))
            {
                this.txtReceDir.Text = this.folderBrowserDialog.SelectedPath;
            }
        }
        private void btnClaimSelectDir_Click(object sender, System.EventArgs e)
        {
            this.folderBrowserDialog.Description = "送信した予約請求情報を保存するフォルダを指定してください。";
            // Same pattern as the reception folder: the starting path comes from the claim text
            // box and is written back only on OK.
            this.folderBrowserDialog.SelectedPath = this.txtClaimDir.Text;
            DialogResult result = this.folderBrowserDialog.ShowDialog(this);
            if (DialogResult.OK.Equals(result))
            {
                this.txtClaimDir.Text = this.folderBrowserDialog.SelectedPath;
            }
        }
        private void btnCalcSelectDir_Click(object sender, System.EventArgs e)
        {
            this.folderBrowserDialog.Description = "受信した医事算定情報を保存するフォルダを指定してください。";
            // Same pattern again, using the calculation folder text box.
            this.folderBrowserDialog.SelectedPath = this.txtCalcDir.Text;
            DialogResult result = this.folderBrowserDialog.ShowDialog(this);
            if (DialogResult.OK.Equals(result))
            {
                this.txtCalcDir.Text = this.folderBrowserDialog.SelectedPath;
            }
        }
        private void btnLogDir_Click(object sender, System.EventArgs e)
        {
            this.folderBrowserDialog.Description = "送受信ログを保存するフォルダを指定してください。";
            // Same pattern again, using the log folder text box.
            this.folderBrowserDialog.SelectedPath = this.txtLogDir.Text;
            DialogResult result = this.folderBrowserDialog.ShowDialog(this);
            if (DialogResult.OK.Equals(result))
            {
                this.txtLogDir.Text = this.folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// OKボタンのイベントハンドラ
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs arg)
        {
            // Covers the dialog being shown without setSetupData, so OK still has an object to
            // fill.
            if (data == null) {
                data = new CLAIMConnectionSetupData();
            }
            // Text that fails to parse, such as "" or "12a", throws and the exception is
            // swallowed. RecePort then keeps its previous value rather than becoming zero.
            try {
                data.RecePort = int.Parse(txtRecePort.Text);
            }
            catch { }
            data.ReceTempFileFlg = chkReceTempFile.Checked;
            // The directory text is copied even when its checkbox is off and the box is disabled,
            // so a path entered earlier is kept.
            data.ReceDir = this.txtReceDir.Text;

            data.ClaimIPAddr = this.txtClaimIPAddr.Text;
            try {
                // As with the reception port, unparsable text leaves ClaimPort unchanged.
                data.ClaimPort = int.Parse(txtClaimPort.Text);
            }
            catch { }
            data.ClaimTempFileFlg = chkClaimTempFile.Checked;
            data.ClaimDir = this.txtClaimDir.Text;

            try {
                // As with the reception port, unparsable text leaves CalcPort unchanged.
                data.CalcPort = int.Parse(txtCalcPort.Text);
            }
            catch { }

            data.CalcTempFileFlg = chkCalcTempFile.Checked;
            data.CalcDir = this.txtCalcDir.Text;

            data.LogOutputFlg = chkLogWrite.Checked;
            data.LogDir = this.txtLogDir.Text;
            data.LogDeleteFlg = chkLogDelete.Checked;
            // The spinner is limited to 1 to 365 with no decimal places, so the cast yields a
            // whole day count such as 30.
            data.LogDeleteRange = (int)numUDLogDeleteRange.Value;
            // The settings are saved before the form closes. The button's DialogResult is OK, so
            // the dialog closes after this handler returns; a failed save is shown to the user.
            try
            {
                CLAIMConnectionSetupData.save(data);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// キャンセルボタンのイベントハンドラ
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
        }

        //メソッド
        private void setDefaultEnabled() {
            // Each helper touches only the controls tied to its own checkbox, so the order of
            // these calls does not affect the result.
            this.setChkReceTempFile();
            this.setChkClaimTempFile();
            this.setChkCalcTempFile();
            this.setChkLogWrite();
            this.setChkLogDelete();
        }

        /// <summary>
        /// This handler is attached to CheckStateChanged while the other tabs use CheckedChanged.
        /// For a two-state checkbox both events fire on each toggle.
        /// </summary>
        private void chkReceTempFile_CheckStateChanged(object sender, System.EventArgs e) {
            setChkReceTempFile();
        }
        /// <summary>
        /// The reception folder button and text box are usable only while file creation is checked.
        /// </summary>
        private void setChkReceTempFile() {
            bool enabled = this.chkReceTempFile.Checked;
            this.btnReceSelectDir.Enabled = enabled;
            this.txtReceDir.Enabled = enabled;
        }

        private void chkClaimTempFile_CheckedChanged(object sender, System.EventArgs e) {
            setChkClaimTempFile();
        }
        /// <summary>
        /// The claim folder controls follow their checkbox in the same way.
        /// </summary>
        private void setChkClaimTempFile() {
            bool enabled = this.chkClaimTempFile.Checked;
            this.btnClaimSelectDir.Enabled = enabled;
            this.txtClaimDir.Enabled = enabled;
        }

        private void chkCalcTempFile_CheckedChanged(object sender, System.EventArgs e) {
            setChkCalcTempFile();
        }
        /// <summary>
        /// The calculation folder controls follow their checkbox in the same way.
        /// </summary>
        private void setChkCalcTempFile() {
            bool enabled = this.chkCalcTempFile.Checked;
            this.btnCalcSelectDir.Enabled = enabled;
            this.txtCalcDir.Enabled = enabled;
        }

        private void chkLogWrite_CheckedChanged(object sender, System.EventArgs e) {
            setChkLogWrite();
        }
        /// <summary>
        /// The log folder controls follow the write-log checkbox just as the file-creation
        /// checkboxes gate theirs.
        /// </summary>
        private void setChkLogWrite() {
            bool enabled = this.chkLogWrite.Checked;
            this.btnLogDir.Enabled = enabled;
            this.txtLogDir.Enabled = enabled;
        }

        private void chkLogDelete_CheckedChanged(object sender, System.EventArgs e) {
            setChkLogDelete();
        }
        private void setChkLogDelete() {
            bool enabled = !this.chkLogDelete.Checked;
            this.numUDLogDeleteRange.Enabled = enabled;
        }
    }
}
