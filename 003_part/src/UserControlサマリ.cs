/*
 * A Windows Forms control for editing a patient's summary in the large upper rich ink box and the
 * problem text in a bottom-docked panel that grows when the mouse enters it and shrinks back when
 * the summary area is entered or hovered. 初期処理 loads the first record of the shared 共変.サマリ and
 * 共変.プロブレム arrays into the two boxes, stamping today's date into the summary when editable.
 * writeサマリ copies both boxes' RTF back into fresh one-element arrays in 共変 and can also write them
 * out through 共通処理F.CsvWrite. ReadOnly should be set before 初期処理, since the date stamp is skipped
 * only if the control is already read-only at load time. Exceptions are reported through
 * 共通処理.ErrProc instead of being thrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using KarteControl;

namespace 電子カルテ
{
    /// <summary>
    /// サマリ・プロブレム入力のコンポーネントです。
    /// </summary>
    public class UserControlサマリ : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Height the problem panel expands to when the mouse enters it, giving room to edit the
        /// problem box below the label.
        /// </summary>
        private const int プロブレム表示サイズ = 150;

        /// <summary>
        /// Collapsed height of the problem panel, the same as its designer height, which leaves
        /// just the label visible.
        /// </summary>
        private const int プロブレム非表示サイズ = 32;

        private const double サイズ増分 = 1.2;

        private const double サイズ減分 = 0.4;

        public FloatingToolBar floatingToolBar1 = null;

        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Panel panel2;

        public RichInkTextBox richInkTextBox1;

        private RichInkTextBox richInkTextBox2;

        public System.EventHandler event画面遷移;

        public UserControl病名 UserCon病名;

        private string Msタイトル;

        private System.ComponentModel.Container components = null;

        private bool _ReadOnly = false;

        public UserControlサマリ()
        {
            // この呼び出しはデザイナで必要です。
            InitializeComponent();
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.richInkTextBox2 = new KarteControl.RichInkTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.richInkTextBox1 = new KarteControl.RichInkTextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.richInkTextBox2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 320);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(360, 32);
            this.panel1.TabIndex = 6;
            this.panel1.MouseEnter += new System.EventHandler(this.UserControlサマリ_プロブレムSelect);
            // 
            // richInkTextBox2
            // 
            this.richInkTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.richInkTextBox2.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.richInkTextBox2.Ink = false;
            this.richInkTextBox2.InkMode = KarteControl.RichInkTextBox.enumInkMode.Marker;
            this.richInkTextBox2.Location = new System.Drawing.Point(7, 26);
            this.richInkTextBox2.MarkerSize = 1;
            this.richInkTextBox2.Name = "richInkTextBox2";
            this.richInkTextBox2.PenColor = System.Drawing.Color.Black;
            this.richInkTextBox2.Size = new System.Drawing.Size(345, 0);
            this.richInkTextBox2.TabIndex = 1;
            this.richInkTextBox2.TabStop = false;
            this.richInkTextBox2.Text = "";
            this.richInkTextBox2.MouseEnter += new System.EventHandler(this.UserControlサマリ_プロブレムSelect);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "プロブレム";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.richInkTextBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(360, 320);
            this.panel2.TabIndex = 7;
            this.panel2.MouseEnter += new System.EventHandler(this.UserControlサマリ_サマリSelect);
            // 
            // richInkTextBox1
            // 
            this.richInkTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richInkTextBox1.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.richInkTextBox1.Ink = false;
            this.richInkTextBox1.InkMode = KarteControl.RichInkTextBox.enumInkMode.Marker;
            this.richInkTextBox1.Location = new System.Drawing.Point(0, 0);
            this.richInkTextBox1.MarkerSize = 1;
            this.richInkTextBox1.Name = "richInkTextBox1";
            this.richInkTextBox1.PenColor = System.Drawing.Color.Black;
            this.richInkTextBox1.Size = new System.Drawing.Size(360, 320);
            this.richInkTextBox1.TabIndex = 6;
            this.richInkTextBox1.Text = "";
            this.richInkTextBox1.MouseHover += new System.EventHandler(this.richInkTextBox1_MouseHover);
            this.richInkTextBox1.OnSelect += new KarteControl.RichInkTextBox.SelectHandler(this.richInkTextBox1_OnSelect);
            this.richInkTextBox1.MouseEnter += new System.EventHandler(this.UserControlサマリ_サマリSelect);
            // 
            // UserControlサマリ
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "UserControlサマリ";
            this.Size = new System.Drawing.Size(360, 352);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public bool ReadOnly {
            get { return _ReadOnly; }
            // Applies the flag to both text boxes at once; it does not redo or undo a date stamp
            // already added by サマリ表示.
            set { _ReadOnly = value; UserControlサマリ_ChangeView(); }
        }

        public FloatingToolBar FloatingToolBar {
            set
            {
                if (floatingToolBar1 != value)
                {
                    this.floatingToolBar1 = value;
                }
                // These resets run on every assignment, even when the same toolbar is set again,
                // and they bind its formatting to the summary box.
                this.floatingToolBar1.図 = false;
                this.floatingToolBar1.サマリGO = false;
                this.floatingToolBar1.SetFormat(this.richInkTextBox1);
            }
        }

        /// <summary>
        /// Exposes the problem box as plain text, while writeサマリ stores its RTF.
        /// </summary>
        public string プロブレム追加 {
            get { return richInkTextBox2.Text; }
            set { richInkTextBox2.Text = value; }
        }

        /// <summary>
        /// 初期処理
        /// </summary>
        public void 初期処理(string Vsタイトル)
        {
            try
            {
                Msタイトル = Vsタイトル; //タイトル取得

                //サマリー表示
                //問題表示
                サマリ表示();
                // The summary is filled before the problem box; a failure in either skips the rest
                // and goes to ErrProc.
                プロブレム表示();
            }
            catch (Exception e)
            {
                // The control name plus the step name identifies where the error came from.
                共通処理.ErrProc(this.Name + "初期処理", e.Message);
            }
        }

        /// <summary>
        /// サマリー・プロブレムを取得・書込
        /// </summary>
        public void writeサマリ(bool VblFile書込Flg)
        {
            try
            {
                //データ取得
                サマリ_データ取得();
                プロブレム_データ取得();

                // The shared records in 共変 are rebuilt in both cases; only when this flag is true
                // are they also written out by CsvWrite.
                if (VblFile書込Flg)
                {
                    共通処理F.CsvWrite(211);
                    共通処理F.CsvWrite(214);
                }
            }
            catch (Exception e)
            {
                共通処理.ErrProc(this.Name + "writeサマリ", e.Message);
            }
        }

        /// <summary>
        /// Readonlyの切替
        /// </summary>
        private void UserControlサマリ_ChangeView()
        {
            try
            {
                this.richInkTextBox1.ReadOnly = _ReadOnly;
                this.richInkTextBox2.ReadOnly = _ReadOnly;
            }
            catch (Exception e)
            {
                共通処理.ErrProc(this.Name + "ReadOnly設定", e.Message);
            }
        }

        /// <summary>
        /// サマリー位置設定
        /// </summary>
        private void UserControlサマリ_サマリSelect(object sender, EventArgs e)
        {
            // The problem panel collapses only if the problem box is not focused, so moving the
            // mouse over the summary does not cut off typing in the problem box.
            if (this.richInkTextBox2.Focused == false)
            {
                this.panel1.Height = プロブレム非表示サイズ;
                this.richInkTextBox1.Select();
            }
        }

        /// <summary>
        /// プロブレム位置設定
        /// </summary>
        private void UserControlサマリ_プロブレムSelect(object sender, EventArgs e)
        {
            this.panel1.Height = プロブレム表示サイズ;
        }

        /// <summary>
        /// サマリー表示
        /// </summary>
        private void サマリ表示()
        {
            //表示
            this.richInkTextBox1.Rtf = "";

            // A null or empty array means no summary is stored yet, so the box starts with only a
            // date line.
            if (共変.サマリ == null || 共変.サマリ.Length == 0)
            {
                //未登録の場合には、日付を自動表示する。既に有り場合は、何もしない
                if (!_ReadOnly)
                {
                    string str = "[" + 共通処理.現在時刻取得(enum現在時.年月日) + "]\n\r";
                    // The date text is inserted by a clipboard paste, so whatever the user had on
                    // the clipboard is overwritten and then cleared.
                    Clipboard.SetDataObject(str, false);
                    // The RTF length is at least the plain text length, so this puts the caret at
                    // the end of the text before the paste.
                    this.richInkTextBox1.SelectionStart = this.richInkTextBox1.Rtf.Length;
                    this.richInkTextBox1.Paste();
                    Clipboard.SetDataObject("", false);
                }
            }
            else
            {
                if (共変.サマリ.Length > 0)
                {
                    this.richInkTextBox1.Rtf = 共変.サマリ[0].N02_サマリ;

                    //初回の場合は日付を添付する
                    if (!_ReadOnly && (共変.サマリ[0].N03_サマリ日付.Equals(共通処理.現在時刻取得(enum現在時.年月日)) == false))
                    {
                        // The leading line break starts the new date on its own line after the
                        // existing summary.
                        string str = "\r\n[" + 共通処理.現在時刻取得(enum現在時.年月日) + "]\n\r";
                        Clipboard.SetDataObject(str, false);
                        this.richInkTextBox1.SelectionStart = this.richInkTextBox1.Rtf.Length;
                        this.richInkTextBox1.Paste();
                        Clipboard.SetDataObject("", false);
                    }
                }
            }
        }

        /// <summary>
        /// プロブレム表示
        /// </summary>
        private void プロブレム表示()
        {
            //表示
            this.richInkTextBox2.Rtf = "";

            // A null or empty problem array leaves the box blank.
            if (共変.プロブレム == null)
            {
            }
            else
            {
                if (共変.プロブレム.Length > 0)
                {
                    this.richInkTextBox2.Rtf = 共変.プロブレム[0].N03_プロブレム;
                }
            }
        }

        /// <summary>
        /// サマリー データ取得
        /// </summary>
        private void サマリ_データ取得()
        {
            //メモリに取得
            共変.サマリ = new 共構_サマリ[1];

            // The whole array is replaced by a single new record, so only the fields set below
            // carry values.
            共変.サマリ[0].N01_患者ID = 共変.環境.患者ID;
            共変.サマリ[0].N02_サマリ = this.richInkTextBox1.Rtf;
            // Today's date stored here is what サマリ表示 compares against to decide on a new date
            // stamp.
            共変.サマリ[0].N03_サマリ日付 = 共通処理.現在時刻取得(enum現在時.年月日);

            共変.サマリ[0].N05_データ変更日時 = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);
            共変.サマリ[0].N06_データ変更者ID = 共変.環境.Login利用者ID;
        }

        /// <summary>
        /// プロブレム データ取得
        /// </summary>
        private void プロブレム_データ取得()
        {
            //メモリに取得
            共変.プロブレム = new 共構_プロブレム[1];

            // Like the summary, this replaces the shared array with one record taken from the
            // problem box.
            共変.プロブレム[0].N02_患者ID = 共変.環境.患者ID;
            共変.プロブレム[0].N03_プロブレム = this.richInkTextBox2.Rtf;
            共変.プロブレム[0].N04_カルテNO = 共変.環境.診療カルテNO;

            共変.プロブレム[0].N07_データ変更日時 = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);
            共変.プロブレム[0].N08_データ変更者ID = 共変.環境.Login利用者ID;
        }
        private void richInkTextBox1_OnSelect(RichInkTextBox copyText)
        {
            try
            {
                // The toolbar follows the box's formatting only while that box has focus.
                if (floatingToolBar1 != null && copyText != null && copyText.Focused == true)
                {
                    floatingToolBar1.SetFormat(copyText);
                }
                // With no clipboard data object, the toolbar's text selection step is skipped.
                if (Clipboard.GetDataObject() == null)
                {
                    return;
                }
                if (floatingToolBar1 != null)
                {
                    floatingToolBar1.SelectText();
                }
            }
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "TextBox文字選択時処理", err.Message);
            }
        }

        private void richTextBox1_Leave(object sender, EventArgs e)
        {
            this.UserControlサマリ_サマリSelect(sender, e);
        }

        private void richInkTextBox1_MouseHover(object sender, EventArgs e)
        {
            // Unlike the mouse-enter handler, hovering collapses the problem panel and focuses the
            // summary even while the problem box has focus.
            this.panel1.Height = プロブレム非表示サイズ;
            this.richInkTextBox1.Select();
        }
    }
}
