/*
 * Hosts one spreadsheet that edits either the medical institution record or the user list, chosen
 * by the title string passed to 初期処理. 初期処理 takes a lock when the caller may edit, then builds the
 * sheet layout, fills it from the shared 共変 arrays after a CSV read, and shows or hides the row
 * buttons. Edits flow back from the sheet into the same shared arrays through データ取得_Sheet, which
 * 登録データチェック calls before it validates. Saving happens only from the exit button, which writes CSV
 * and releases the lock. Mbl排他Flg is the read-only switch shared by every step: it locks and
 * yellows the cells, masks passwords, disables the buttons and skips saving.
 */
using GrapeCity.Win.ElTabelle;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace 電子カルテ
{
    public class UserControlメンテ : UserControl
    {

        #region コンストラクタ（INIT）

        /// <summary>
        /// Builds only the controls; 初期処理 must be called afterwards to choose a mode and fill the
        /// sheet, and until then the title is null and no layout is applied.
        /// </summary>
        public UserControlメンテ()
        {
            // この呼び出しは、Windows フォーム デザイナで必要です。
            InitializeComponent();

            // InitializeComponent() 呼び出しの後に初期化を追加します
        }

        #endregion

        #region 変数

        //定数
        private const int Mc表1_医療機関名１ = 0;
        /// <summary>
        /// Row indexes 0 to 13 of the institution layout, which has a single value column; every
        /// read and write for that screen uses column 0 and one of these as the row.
        /// </summary>
        private const int Mc表1_医療機関名２ = 1;
        private const int Mc表1_郵便番号 = 2;
        private const int Mc表1_住所１ = 3;
        private const int Mc表1_住所２ = 4;
        private const int Mc表1_電話番号 = 5;
        private const int Mc表1_ＦＡＸ = 6;
        private const int Mc表1_ＥＭＡＩＬ = 7;
        private const int Mc表1_ＵＲＬ = 8;
        private const int Mc表1_病院診療所区分 = 9;
        private const int Mc表1_院内外区分 = 10;
        private const int Mc表1_施設ID区分 = 11;
        private const int Mc表1_施設ID = 12;
        private const int Mc表1_レセ連動 = 13;

        /// <summary>
        /// Column indexes 0 to 21 of the user layout, one row per user; columns 8 to 21 hold the
        /// rights symbols, and the loop that colours their headers relies on this contiguous range
        /// from 患者登録 to バックアップ復元.
        /// </summary>
        private const int Mc表2_表示順 = 0;
        private const int Mc表2_コード = 1;
        private const int Mc表2_所属科 = 2;
        private const int Mc表2_名称 = 3;
        private const int Mc表2_カナ = 4;
        private const int Mc表2_職種 = 5;
        private const int Mc表2_麻薬免許番号 = 6;
        private const int Mc表2_パスワード = 7;
        private const int Mc表2_権限_患者登録 = 8;
        private const int Mc表2_権限_患者属性 = 9;
        private const int Mc表2_権限_患者病名 = 10;
        private const int Mc表2_権限_患者一覧 = 11;
        private const int Mc表2_権限_診療問診診療図 = 12;
        private const int Mc表2_権限_オーダ = 13;
        private const int Mc表2_権限_サマリ = 14;
        private const int Mc表2_権限_処方歴 = 15;
        private const int Mc表2_権限_医療文書 = 16;
        private const int Mc表2_権限_保険選択 = 17;
        private const int Mc表2_権限_カルテ承認 = 18;
        private const int Mc表2_権限_医療機関利用者 = 19;
        private const int Mc表2_権限_マスタ = 20;
        private const int Mc表2_権限_バックアップ復元 = 21;

        /// <summary>
        /// Raised by Button終了_Click as the last step, after saving or discarding, so the hosting
        /// code can leave this screen; it is not raised when the user cancels the exit dialog.
        /// </summary>
        public System.EventHandler event画面遷移;

        /// <summary>
        /// Only "医療機関画面" and "利用者画面" have branches in the switch statements; any other title leaves
        /// the sheet with no rows or columns and the buttons visible but unused.
        /// </summary>
        string Msタイトル;                              //使用する画面のタイトル
        /// <summary>
        /// When true the screen is view-only: 一覧表示_全体 protects and yellows every cell, passwords
        /// show as asterisks, 検索条件_初期設定 disables the four row buttons and Button終了_Click neither
        /// saves nor releases the lock.
        /// </summary>
        bool Mbl排他Flg;                                //使用中フラグ
        //Spread読込
        GrapeCity.Win.ElTabelle.ImeHandler Furigana1;

        #endregion 変数

        #region Windows フォーム デザイナで生成されたコード

        //UserControl1 は Windows フォーム デザイナで必要です。
        private System.ComponentModel.Container components = null;

        //メモ : 以下のプロシージャは、Windows フォーム デザイナで必要です。
        //変更するには、Windows フォーム デザイナを使用してください。
        private GrapeCity.Win.ElTabelle.WorkBook workBook編集;
        private GrapeCity.Win.ElTabelle.Sheet sheet全体;
        private System.Windows.Forms.GroupBox groupBox検索;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button行削除;
        private System.Windows.Forms.Button button上;
        private System.Windows.Forms.Button button下;
        private System.Windows.Forms.Button button行追加;
        private System.Windows.Forms.Button button終了;

        /// <summary>
        /// Disposes the designer component container when the control is disposed explicitly, then
        /// lets the base class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the workbook, its single sheet, the button group and the exit button, and wires
        /// the sheet's CellNotify and ValueChanged events and the control's Load and Layout events.
        /// The sheet's initial data comes from the embedded resource, and the positions set here
        /// are overridden by the Layout handler.
        /// </summary>
        private void InitializeComponent()
        {

            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserControlメンテ));
            this.workBook編集 = new GrapeCity.Win.ElTabelle.WorkBook();
            this.sheet全体 = new GrapeCity.Win.ElTabelle.Sheet();
            this.groupBox検索 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button行削除 = new System.Windows.Forms.Button();
            this.button下 = new System.Windows.Forms.Button();
            this.button上 = new System.Windows.Forms.Button();
            this.button行追加 = new System.Windows.Forms.Button();
            this.button終了 = new System.Windows.Forms.Button();
            this.workBook編集.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sheet全体)).BeginInit();
            this.groupBox検索.SuspendLayout();
            this.SuspendLayout();
            // 
            // workBook編集
            // 
            this.workBook編集.Controls.Add(this.sheet全体);
            this.workBook編集.Location = new System.Drawing.Point(32, 112);
            this.workBook編集.Name = "workBook編集";
            this.workBook編集.Size = new System.Drawing.Size(376, 248);
            this.workBook編集.TabIndex = 0;
            // 
            // sheet全体
            // 
            this.sheet全体.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet全体.Data")));
            this.sheet全体.Location = new System.Drawing.Point(2, 2);
            this.sheet全体.Name = "sheet全体";
            this.sheet全体.Size = new System.Drawing.Size(356, 228);
            this.sheet全体.TabIndex = 0;
            this.sheet全体.Text = "編集";
            this.sheet全体.VScrollCount = 1;
            this.sheet全体.CellNotify += new GrapeCity.Win.ElTabelle.CellNotifyEventHandler(this.Sheet全体_CellNotify);
            this.sheet全体.ValueChanged += new GrapeCity.Win.ElTabelle.ValueChangedEventHandler(this.Sheet全体_ValueChanged);
            // 
            // groupBox検索
            // 
            this.groupBox検索.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.groupBox検索.Controls.Add(this.label1);
            this.groupBox検索.Controls.Add(this.button行削除);
            this.groupBox検索.Controls.Add(this.button下);
            this.groupBox検索.Controls.Add(this.button上);
            this.groupBox検索.Controls.Add(this.button行追加);
            this.groupBox検索.Location = new System.Drawing.Point(0, 24);
            this.groupBox検索.Name = "groupBox検索";
            this.groupBox検索.Size = new System.Drawing.Size(560, 64);
            this.groupBox検索.TabIndex = 6;
            this.groupBox検索.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(224, 32);
            this.label1.TabIndex = 7;
            this.label1.Text = "パスワード以降の項目は権限の設定です。（○：入力可、△：参照のみ、×：利用不可）";
            // 
            // button行削除
            // 
            this.button行削除.BackColor = System.Drawing.Color.Silver;
            this.button行削除.Location = new System.Drawing.Point(400, 32);
            this.button行削除.Name = "button行削除";
            this.button行削除.Size = new System.Drawing.Size(96, 24);
            this.button行削除.TabIndex = 3;
            this.button行削除.Text = "行削除";
            this.button行削除.Click += new System.EventHandler(this.Button行削除_Click);
            // 
            // button下
            // 
            this.button下.BackColor = System.Drawing.Color.Silver;
            this.button下.Location = new System.Drawing.Point(504, 32);
            this.button下.Name = "button下";
            this.button下.Size = new System.Drawing.Size(40, 24);
            this.button下.TabIndex = 5;
            this.button下.Text = "下";
            this.button下.Click += new System.EventHandler(this.Button下_Click);
            // 
            // button上
            // 
            this.button上.BackColor = System.Drawing.Color.Silver;
            this.button上.Location = new System.Drawing.Point(504, 8);
            this.button上.Name = "button上";
            this.button上.Size = new System.Drawing.Size(40, 24);
            this.button上.TabIndex = 4;
            this.button上.Text = "上";
            this.button上.Click += new System.EventHandler(this.Button上_Click);
            // 
            // button行追加
            // 
            this.button行追加.BackColor = System.Drawing.Color.Silver;
            this.button行追加.Location = new System.Drawing.Point(400, 8);
            this.button行追加.Name = "button行追加";
            this.button行追加.Size = new System.Drawing.Size(96, 24);
            this.button行追加.TabIndex = 2;
            this.button行追加.Text = "行追加";
            this.button行追加.Click += new System.EventHandler(this.Button行追加_Click);
            // 
            // button終了
            // 
            this.button終了.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button終了.BackColor = System.Drawing.Color.Silver;
            this.button終了.Location = new System.Drawing.Point(616, 0);
            this.button終了.Name = "button終了";
            this.button終了.Size = new System.Drawing.Size(96, 24);
            this.button終了.TabIndex = 7;
            this.button終了.Text = "終了";
            this.button終了.Click += new System.EventHandler(this.Button終了_Click);
            // 
            // UserControlメンテ
            // 
            this.Controls.Add(this.button終了);
            this.Controls.Add(this.groupBox検索);
            this.Controls.Add(this.workBook編集);
            this.Name = "UserControlメンテ";
            this.Size = new System.Drawing.Size(736, 400);
            this.Load += new System.EventHandler(this.UserControlメンテ_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.UserControlメンテ_Layout);
            this.workBook編集.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sheet全体)).EndInit();
            this.groupBox検索.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Windows フォーム デザイナで生成されたコード

        #region 定型処理

        /// <summary>
        /// Entry point that chooses the mode and read-only state, then builds the layout, loads the
        /// data and sets the buttons; the three calls at the end must stay in this order because
        /// loading needs the columns and the button state needs Mbl排他Flg.
        /// </summary>
        public void 初期処理(string Vsタイトル)
        {
            try
            {
                int intRtn;
                string strMsg;
                string pc = "";
                string user = "";

                Msタイトル = Vsタイトル;

                // The current user's own right for the institution/user screens decides the mode:
                // "○" tries to take the lock, "△" is always view-only, and any other value leaves
                // Mbl排他Flg at its previous value (false on first use) without taking a lock.
                switch (共変.権限.N10_医療機関_利用者)
                {
                    case "○":
                        // pc and user are filled through ref with the machine and user that hold
                        // the lock, and are shown only when the result is 1.
                        intRtn = 共通処理F.排他設定(Msタイトル, ref pc, ref user);
                        switch (intRtn)
                        {
                            // Result 0 means the lock was taken, so editing is allowed and
                            // Button終了_Click will release it later.
                            case 0:
                                Mbl排他Flg = false;         //使用中フラグ
                                break;
                            // Result 1 means another terminal holds the lock; the screen still
                            // opens, but view-only, and no release happens on exit because the
                            // flag is true.
                            case 1:
                                Mbl排他Flg = true;          //使用中フラグ
                                strMsg = "他端末でこのマスタを利用しています。\n";
                                strMsg += "参照モードで処理を行います。\n\n";
                                strMsg = strMsg + "マシン名：" + pc + "\n";
                                strMsg = strMsg + "利用者名：" + user;
                                MessageBox.Show(strMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                break;
                            // Any other result leaves the method before the sheet is built or the
                            // buttons are set.
                            default:
                                return;
                        }
                        break;
                    case "△":
                        Mbl排他Flg = true;                  //使用中フラグ
                        strMsg = "参照モードで処理を行います。\n\n";
                        MessageBox.Show(strMsg);
                        break;
                    default:
                        break;
                }

                // The workbook has one sheet, so index 0 is always the sheet being edited.
                workBook編集.ActiveSheetIndex = (0);

                // Repaints the button group right away, since the message boxes above may have
                // covered it.
                this.groupBox検索.Update();

                一覧表示_全体_初期();
                一覧表示_全体();
                検索条件_初期設定();
            }
            catch (Exception e)
            {
                共通処理.ErrProc(this.Name + "初期処理", e.Message);
            }
        }

        /// <summary>
        /// Resets the sheet to 0 by 0 and rebuilds the columns, captions, drop-down lists and IME
        /// modes for the current title; it sets no data, which 一覧表示_全体 fills in afterwards.
        /// </summary>
        private void 一覧表示_全体_初期()
        {
            try
            {
                // The workbook is hidden while rows and columns are recreated and shown again at
                // the end of the try block.
                this.workBook編集.Visible = false;

                sheet全体.MaxRows = 0;
                sheet全体.MaxColumns = 0;

                switch (Msタイトル)
                {
                    case "医療機関画面":
                        // Mc表2_権限_サマリ is 14, which gives rows 0 to 13, exactly the rows named by
                        // the Mc表1 constants below.
                        this.sheet全体.MaxRows = Mc表2_権限_サマリ;
                        this.sheet全体.MaxColumns = 1;

                        this.sheet全体.Columns[0].Width = 350;
                        this.sheet全体.ColumnHeaders[0].Caption = "";

                        // Row headers carry the field names here, since the layout is transposed:
                        // one record laid out down a single column 350 pixels wide.
                        this.sheet全体.RowHeaders.SetAllColumnsWidth(100);
                        this.sheet全体.RowHeaders[0].Caption = "医療機関名１";
                        this.sheet全体.RowHeaders[1].Caption = "医療機関名２";
                        this.sheet全体.RowHeaders[2].Caption = "郵便番号";
                        this.sheet全体.RowHeaders[3].Caption = "住所１";
                        this.sheet全体.RowHeaders[4].Caption = "住所２";
                        this.sheet全体.RowHeaders[5].Caption = "電話番号";
                        this.sheet全体.RowHeaders[6].Caption = "ＦＡＸ";
                        this.sheet全体.RowHeaders[7].Caption = "ＥＭＡＩＬ";
                        this.sheet全体.RowHeaders[8].Caption = "ＵＲＬ";
                        this.sheet全体.RowHeaders[9].Caption = "病院診療所区分";
                        this.sheet全体.RowHeaders[10].Caption = "院内外区分";
                        this.sheet全体.RowHeaders[11].Caption = "施設ID区分";
                        this.sheet全体.RowHeaders[12].Caption = "施設ID";
                        this.sheet全体.RowHeaders[13].Caption = "レセプト連動";

                        //表示上の全体に設定する時はこの引数
                        共通部品.SheetコンボBox設定(ref sheet全体, 1, Mc表1_病院診療所区分, 共定.病院診療所区分);
                        共通部品.SheetコンボBox設定(ref sheet全体, 1, Mc表1_院内外区分, 共定.院内外区分);
                        共通部品.SheetコンボBox設定(ref sheet全体, 1, Mc表1_施設ID区分, 共定.施設ID区分);
                        共通部品.SheetコンボBox設定(ref sheet全体, 1, Mc表1_レセ連動, 共定.レセ連動);

                        // Name and address rows take Japanese input, while code-like rows (postal
                        // code, phone, fax, mail, URL, facility ID) switch the IME off; the
                        // drop-down rows are left unchanged.
                        this.sheet全体.Rows[0].ImeMode = ImeMode.Hiragana;
                        this.sheet全体.Rows[1].ImeMode = ImeMode.Hiragana;
                        this.sheet全体.Rows[2].ImeMode = ImeMode.Off;
                        this.sheet全体.Rows[3].ImeMode = ImeMode.Hiragana;
                        this.sheet全体.Rows[4].ImeMode = ImeMode.Hiragana;
                        this.sheet全体.Rows[5].ImeMode = ImeMode.Off;
                        this.sheet全体.Rows[6].ImeMode = ImeMode.Off;
                        this.sheet全体.Rows[7].ImeMode = ImeMode.Off;
                        this.sheet全体.Rows[8].ImeMode = ImeMode.Off;
                        this.sheet全体.Rows[12].ImeMode = ImeMode.Off;
                        break;
                    case "利用者画面":
                        // Rows start at zero here; 一覧表示_全体 sets the row count from the number of
                        // loaded users.
                        this.sheet全体.MaxRows = 0;
                        this.sheet全体.MaxColumns = 22;

                        this.sheet全体.RowHeaders.SetAllColumnsWidth(30);

                        this.sheet全体.Columns[0].Width = 50;
                        this.sheet全体.Columns[1].Width = 50;
                        this.sheet全体.Columns[2].Width = 100;
                        this.sheet全体.Columns[3].Width = 100;
                        this.sheet全体.Columns[4].Width = 100;
                        this.sheet全体.Columns[5].Width = 100;
                        this.sheet全体.Columns[6].Width = 100;
                        this.sheet全体.Columns[7].Width = 70;
                        this.sheet全体.Columns[8].Width = 60;
                        this.sheet全体.Columns[9].Width = 60;
                        this.sheet全体.Columns[10].Width = 60;
                        this.sheet全体.Columns[11].Width = 60;
                        this.sheet全体.Columns[12].Width = 60;
                        this.sheet全体.Columns[13].Width = 60;
                        this.sheet全体.Columns[Mc表2_権限_サマリ].Width = 60;
                        this.sheet全体.Columns[Mc表2_権限_処方歴].Width = 60;
                        this.sheet全体.Columns[Mc表2_権限_医療文書].Width = 60;
                        this.sheet全体.Columns[Mc表2_権限_保険選択].Width = 60;
                        this.sheet全体.Columns[Mc表2_権限_カルテ承認].Width = 60;
                        this.sheet全体.Columns[Mc表2_権限_医療機関利用者].Width = 60;
                        this.sheet全体.Columns[Mc表2_権限_マスタ].Width = 60;
                        this.sheet全体.Columns[Mc表2_権限_バックアップ復元].Width = 60;

                        // Column 0 holds 表示順, which is recalculated from the row position, so it
                        // is hidden rather than edited.
                        this.sheet全体.Columns[0].Hidden = true;
                        this.sheet全体.Columns[1].ImeMode = ImeMode.Off;
                        this.sheet全体.Columns[2].ImeMode = ImeMode.Hiragana;
                        this.sheet全体.Columns[3].ImeMode = ImeMode.Hiragana;
                        // The カナ column expects half-width katakana, matching the narrow katakana
                        // that Furigana1_ResultString appends to it.
                        this.sheet全体.Columns[4].ImeMode = ImeMode.KatakanaHalf;
                        this.sheet全体.Columns[6].ImeMode = ImeMode.Off;
                        this.sheet全体.Columns[7].ImeMode = ImeMode.Off;
                        
                        this.sheet全体.ColumnHeaders[0].Caption = "表示順";
                        this.sheet全体.ColumnHeaders[1].Caption = "コード";
                        this.sheet全体.ColumnHeaders[2].Caption = "所属科";
                        this.sheet全体.ColumnHeaders[3].Caption = "名称";
                        this.sheet全体.ColumnHeaders[4].Caption = "カナ";
                        this.sheet全体.ColumnHeaders[5].Caption = "職種";
                        this.sheet全体.ColumnHeaders[6].Caption = "麻薬免許番号";
                        this.sheet全体.ColumnHeaders[7].Caption = "パスワード";
                        this.sheet全体.ColumnHeaders[8].Caption = "患者登録";
                        this.sheet全体.ColumnHeaders[9].Caption = "患者属性";
                        this.sheet全体.ColumnHeaders[10].Caption = "患者病名";
                        this.sheet全体.ColumnHeaders[11].Caption = "患者一覧";
                        this.sheet全体.ColumnHeaders[12].Caption = "診療";
                        this.sheet全体.ColumnHeaders[13].Caption = "オーダ";
                        this.sheet全体.ColumnHeaders[Mc表2_権限_サマリ].Caption = "サマリ";
                        this.sheet全体.ColumnHeaders[Mc表2_権限_処方歴].Caption = "処方歴";
                        this.sheet全体.ColumnHeaders[Mc表2_権限_医療文書].Caption = "医療文書";
                        this.sheet全体.ColumnHeaders[Mc表2_権限_保険選択].Caption = "保険選択";
                        this.sheet全体.ColumnHeaders[Mc表2_権限_カルテ承認].Caption = "カルテ承認";
                        this.sheet全体.ColumnHeaders[Mc表2_権限_医療機関利用者].Caption = "医療機関/利用者";
                        this.sheet全体.ColumnHeaders[Mc表2_権限_マスタ].Caption = "マスタ";
                        this.sheet全体.ColumnHeaders[Mc表2_権限_バックアップ復元].Caption = "ﾊﾞｯｸｱｯﾌﾟ復元";

                        // Shades the headers of columns 8 to 21 so the rights columns stand out
                        // from the personal data columns.
                        for (int i = Mc表2_権限_患者登録; i <= Mc表2_権限_バックアップ復元; i++)
                        {
                            sheet全体.ColumnHeaders[i].BackColor = Color.LightBlue;
                        }

                        // The second argument is 2 here, where the index is a column, and 1 in the
                        // institution layout, where the index is a row. Columns get either the
                        // three-symbol or the two-symbol list, matching the ○△× legend in label1.
                        共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表2_職種, 共定.職種);
                        共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表2_権限_患者登録, 共定.権限3種類);
                        共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表2_権限_患者属性, 共定.権限2種類);
                        共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表2_権限_患者病名, 共定.権限2種類);
                        共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表2_権限_患者一覧, 共定.権限2種類);
                        共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表2_権限_診療問診診療図, 共定.権限3種類);
                        共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表2_権限_オーダ, 共定.権限3種類);
                        共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表2_権限_サマリ, 共定.権限3種類);
                        共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表2_権限_処方歴, 共定.権限3種類);
                        共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表2_権限_医療文書, 共定.権限3種類);
                        共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表2_権限_保険選択, 共定.権限3種類);
                        共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表2_権限_カルテ承認, 共定.権限3種類);
                        共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表2_権限_医療機関利用者, 共定.権限3種類);
                        共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表2_権限_マスタ, 共定.権限3種類);
                        共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表2_権限_バックアップ復元, 共定.権限2種類);

                        //名称のスマートIME設定
                        if (sheet全体.Ime.Equals(Furigana1) == false)
                        {
                            // Storing the sheet's IME object makes the Equals test fail on later
                            // calls that find the same object, so the reading handler is attached
                            // only once even if the layout is rebuilt.
                            Furigana1 = sheet全体.Ime;
                            Furigana1.ResultString += new ResultStringEventHandler(this.Furigana1_ResultString);
                        }

                        // The カナ column gets a mask editor with default settings in place of the
                        // plain text editor.
                        GrapeCity.Win.ElTabelle.Editors.MaskEditor ME = new GrapeCity.Win.ElTabelle.Editors.MaskEditor();
                        this.sheet全体.Columns[4].Editor = ME;
                        
                        // These four rights columns stay loaded and saved but are hidden from the
                        // user.
                        this.sheet全体.Columns[13].Hidden = true;
                        this.sheet全体.Columns[Mc表2_権限_サマリ].Hidden = true;
                        this.sheet全体.Columns[Mc表2_権限_処方歴].Hidden = true;
                        this.sheet全体.Columns[Mc表2_権限_医療文書].Hidden = true;
                        break;
                    default:
                        break;
                }

                this.workBook編集.Visible = true;
            }
            catch (Exception e)
            {
                共通処理.ErrProc(this.Name + "一覧表示_全体_初期", e.Message);
            }
        }

        /// <summary>
        /// Reads the master CSV into the shared arrays and copies it into the sheet, then applies
        /// the read-only colouring, the borders and the starting cursor; it expects 一覧表示_全体_初期 to
        /// have set the columns first.
        /// </summary>
        private void 一覧表示_全体()
        {
            try
            {
                this.workBook編集.Visible = false;
                
                // The whole sheet is protected, so individual cells are editable only where their
                // own Protected flag is cleared, while read-only mode explicitly protects every
                // cell below.
                this.sheet全体.Protect = true;

                switch (this.Msタイトル)
                {
                    case "医療機関画面":
                        // Code 101 loads the institution master into 共変.マ医療機関; only element 0 is
                        // shown, and an empty array leaves the rows blank.
                        共通処理F.CsvRead(101);

                        if (共変.マ医療機関.Length > 0)
                        {
                            共通部品.Sheet項目設定(ref sheet全体, 0, Mc表1_医療機関名１, 共変.マ医療機関[0].N01_医療機関名1);
                            共通部品.Sheet項目設定(ref sheet全体, 0, Mc表1_医療機関名２, 共変.マ医療機関[0].N02_医療機関名2);
                            共通部品.Sheet項目設定(ref sheet全体, 0, Mc表1_郵便番号, 共変.マ医療機関[0].N03_郵便番号);
                            共通部品.Sheet項目設定(ref sheet全体, 0, Mc表1_住所１, 共変.マ医療機関[0].N04_住所1);
                            共通部品.Sheet項目設定(ref sheet全体, 0, Mc表1_住所２, 共変.マ医療機関[0].N05_住所2);
                            共通部品.Sheet項目設定(ref sheet全体, 0, Mc表1_電話番号, 共変.マ医療機関[0].N06_電話番号);
                            共通部品.Sheet項目設定(ref sheet全体, 0, Mc表1_ＦＡＸ, 共変.マ医療機関[0].N07_FAX);
                            共通部品.Sheet項目設定(ref sheet全体, 0, Mc表1_ＥＭＡＩＬ, 共変.マ医療機関[0].N08_EMAIL);
                            共通部品.Sheet項目設定(ref sheet全体, 0, Mc表1_ＵＲＬ, 共変.マ医療機関[0].N09_URL);
                            共通部品.Sheet項目設定(ref sheet全体, 0, Mc表1_病院診療所区分, 共変.マ医療機関[0].N10_診療所病院区分);
                            共通部品.Sheet項目設定(ref sheet全体, 0, Mc表1_院内外区分, 共変.マ医療機関[0].N11_院内外区分);
                            共通部品.Sheet項目設定(ref sheet全体, 0, Mc表1_施設ID区分, 共変.マ医療機関[0].N12_施設ID区分);
                            共通部品.Sheet項目設定(ref sheet全体, 0, Mc表1_施設ID, 共変.マ医療機関[0].N13_施設ID);

                            // The レセプト連動 row is not part of the CSV record; it reflects the
                            // environment flag, shown as entry 1 of the list when linked and entry
                            // 0 otherwise, the same mapping that 登録処理 reads back.
                            if (共変.環境.医事_bl連動Flg)
                            {
                                共通部品.Sheet項目設定(ref sheet全体, 0, Mc表1_レセ連動, 共定.レセ連動[1]);
                            }
                            else
                            {
                                共通部品.Sheet項目設定(ref sheet全体, 0, Mc表1_レセ連動, 共定.レセ連動[0]);
                            }
                        }
                        break;
                    case "利用者画面":
                        共通処理F.CsvRead(102);

                        // One sheet row per loaded user, so sheet row i and 共変.マ利用者[i] stay
                        // aligned; the add and delete handlers keep this pairing.
                        this.sheet全体.MaxRows = 共変.マ利用者.Length;

                        for (int i = 0; i < this.sheet全体.MaxRows; i++)
                        {
                            データ設定_利用者1(i);
                            データ設定_利用者2(i);
                        }

                        // The border range ends at MaxRows - 1, which would be -1 on an empty
                        // list, hence the guard. Afterwards the first eight columns, 表示順 through
                        // パスワード, are frozen so they stay in view while the rights columns scroll.
                        if (this.sheet全体.MaxRows > 0)
                        {
                            this.sheet全体.SetBorder(new GrapeCity.Win.ElTabelle.Range(0, 0, sheet全体.MaxColumns - 1, sheet全体.MaxRows - 1),
                                new GrapeCity.Win.ElTabelle.BorderLine(Color.Gray, GrapeCity.Win.ElTabelle.BorderLineStyle.Thin),
                                    Borders.Top | Borders.Right | Borders.Bottom | Borders.Left | Borders.Horizontal | Borders.Vertical);        // すべての罫線を引く
                        }

                        //列コードを固定する
                        this.sheet全体.FreezeColumns = (8);
                        break;
                    default:
                        break;
                }

                // 排他中は黄色にする。
                for (int intRow = 0; intRow < this.sheet全体.MaxRows; intRow++)
                {
                    for (int intCol = 0; intCol < this.sheet全体.MaxColumns; intCol++)
                    {
                        // In read-only mode each cell is locked and tinted LemonChiffon, the same
                        // colour used for locked cells elsewhere.
                        if (Mbl排他Flg == true)
                        {
                            sheet全体.SetCellInfo(intCol, intRow, CellInfo.Protected, true);
                            this.sheet全体.SetCellInfo(intCol, intRow, CellInfo.BackColor, Color.LemonChiffon);
                        }
                        // Rows whose 職種 equals 職種[4], the type that 登録データチェック counts as システム管理者,
                        // get their 医療機関/利用者 rights cell locked, so that right cannot be edited
                        // for them; Sheet全体_ValueChanged keeps this in step when the job changes.
                        if (Msタイトル == "利用者画面" && 共変.マ利用者[intRow].N05_職種 == 共定.職種[4])
                        {
                            sheet全体.SetCellInfo(Mc表2_権限_医療機関利用者, intRow, CellInfo.Protected, true);
                            this.sheet全体.SetCellInfo(Mc表2_権限_医療機関利用者, intRow, CellInfo.BackColor, Color.LemonChiffon);
                        }
                        // 規定値の設定
                        this.sheet全体.SetCellInfo(intCol, intRow, CellInfo.ForeColor, Color.Black);
                    }
                }

                //全ての行列に罫線を引く
                if (this.sheet全体.MaxRows > 0)
                {
                    // Same guard as above: with no rows the range would end at -1.
                    this.sheet全体.SetBorder(new GrapeCity.Win.ElTabelle.Range(0, 0, sheet全体.MaxColumns - 1, sheet全体.MaxRows - 1),
                        new GrapeCity.Win.ElTabelle.BorderLine(Color.Gray, GrapeCity.Win.ElTabelle.BorderLineStyle.Thin),
                        Borders.Top | Borders.Right | Borders.Bottom | Borders.Left | Borders.Horizontal | Borders.Vertical);        // すべての罫線を引く
                }
                //スプレッドを表示
                workBook編集.Visible = true;

                //アクティブシートをA1にセットする
                if (this.sheet全体.MaxRows > 0)
                {
                    // Puts the cursor on the first cell only when at least one row exists.
                    this.sheet全体.ActivePosition = (new GrapeCity.Win.ElTabelle.Position(0, 0));
                }
                
            }
            catch (Exception e)
            {
                共通処理.ErrProc(this.Name + "一覧表示_全体", e.Message);
            }
        }

        /// <summary>
        /// Writes the personal fields of user i into sheet row i; the caller must ensure index i
        /// exists in 共変.マ利用者.
        /// </summary>
        private void データ設定_利用者1(int i)
        {
            try
            {
                //表示順はコードから作成
                string strOut;

                // The display order is derived from the row position, not stored: i = 0 gives
                // "00010", i = 2 gives "00030", leaving gaps of ten between rows.
                strOut = string.Format("{0:00000}", ((i * 10) + 10));

                共通部品.Sheet項目設定(ref sheet全体, Mc表2_表示順, i, strOut);

                共通部品.Sheet項目設定(ref sheet全体, Mc表2_コード, i, 共変.マ利用者[i].N01_コード);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_所属科, i, 共変.マ利用者[i].N02_所属科);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_名称, i, 共変.マ利用者[i].N03_名称);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_カナ, i, 共変.マ利用者[i].N04_カナ);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_職種, i, 共変.マ利用者[i].N05_職種);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_麻薬免許番号, i, 共変.マ利用者[i].N07_麻薬免許番号);

                //使用中だったらパスワードを伏せる
                if (Mbl排他Flg == true)
                {
                    // The password cell is masked in read-only mode; the only save path, in
                    // Button終了_Click, runs only when the flag is false, so the mask is never
                    // saved.
                    共通部品.Sheet項目設定(ref sheet全体, Mc表2_パスワード, i, "*****");
                }
                else
                {
                    共通部品.Sheet項目設定(ref sheet全体, Mc表2_パスワード, i, 共変.マ利用者[i].N06_パスワード);
                }
            }
            catch (Exception e)
            {
                共通処理.ErrProc(this.Name + "データ設定_利用者1", e.Message);
            }
        }

        /// <summary>
        /// Writes the fourteen rights symbols of user i into columns 8 to 21. It is called at load
        /// time and again after a job change, when default rights have been put into the user's
        /// record.
        /// </summary>
        private void データ設定_利用者2(int i)
        {
            try
            {
                // Column order does not follow the N numbering of the rights fields; for example
                // N05_属性 goes to column 9 and N02_患者一覧 to column 11, so both directions must use
                // the same pairs.
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_権限_患者登録,i, 共変.マ利用者[i].画面利用権限.N01_患者登録);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_権限_患者属性, i, 共変.マ利用者[i].画面利用権限.N05_属性);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_権限_患者病名, i, 共変.マ利用者[i].画面利用権限.N06_病名);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_権限_患者一覧, i, 共変.マ利用者[i].画面利用権限.N02_患者一覧);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_権限_診療問診診療図, i, 共変.マ利用者[i].画面利用権限.N03_診療_問診_診療図);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_権限_オーダ, i, 共変.マ利用者[i].画面利用権限.N04_オーダ);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_権限_サマリ, i, 共変.マ利用者[i].画面利用権限.N07_サマリ);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_権限_処方歴, i, 共変.マ利用者[i].画面利用権限.N08_処方歴);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_権限_医療文書, i, 共変.マ利用者[i].画面利用権限.N09_医療文書);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_権限_保険選択, i, 共変.マ利用者[i].画面利用権限.N14_保険選択);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_権限_カルテ承認, i, 共変.マ利用者[i].画面利用権限.N15_カルテ承認);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_権限_医療機関利用者, i, 共変.マ利用者[i].画面利用権限.N10_医療機関_利用者);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_権限_マスタ, i, 共変.マ利用者[i].画面利用権限.N11_マスタ);
                共通部品.Sheet項目設定(ref sheet全体, Mc表2_権限_バックアップ復元, i, 共変.マ利用者[i].画面利用権限.N12_バックアップ復元);
            }
            catch (Exception e)
            {
                共通処理.ErrProc(this.Name + "データ設定_利用者2", e.Message);
            }

        }

        /// <summary>
        /// Shows the button group only for the user list, then enables the four row buttons unless
        /// the screen is read-only; the enable step runs for both titles.
        /// </summary>
        private void 検索条件_初期設定()
        {
            try
            {
                switch (Msタイトル){
                    case "医療機関画面":
                        //医療機関画面なら検索条件はなし
                        this.groupBox検索.Visible = false;
                        break;
                    case "利用者画面":
                        //利用者画面なら検索条件はあり
                        this.groupBox検索.Visible = true;
                        break;
                    default:
                        break;
                }
                button行追加.Enabled = true;
                button行削除.Enabled = true;
                button上.Enabled = true;
                button下.Enabled = true;

                if (Mbl排他Flg == true)
                {
                    button行追加.Enabled = false;
                    button行削除.Enabled = false;
                    button上.Enabled = false;
                    button下.Enabled = false;
                }
            }
            catch (Exception e)
            {
                共通処理.ErrProc(this.Name + "検索条件_初期設定", e.Message);
            }
        }

        /// <summary>
        /// Copies the sheet back into the shared arrays, the reverse of 一覧表示_全体, so that validation
        /// and CSV writing see what the user typed.
        /// </summary>
        private void データ取得_Sheet()
        {
            try {
                switch (Msタイトル)
                {
                    case "医療機関画面":
                        // An empty institution array is replaced by a one-element array so that
                        // element 0 can receive the sheet values.
                        if (共変.マ医療機関.Length < 1)
                        {
                            共変.マ医療機関 = new 共構_医療機関[1];
                        }

                        共通部品.Sheet項目取得_文字(this.sheet全体, 0, Mc表1_医療機関名１, ref 共変.マ医療機関[0].N01_医療機関名1);
                        共通部品.Sheet項目取得_文字(this.sheet全体, 0, Mc表1_医療機関名２, ref 共変.マ医療機関[0].N02_医療機関名2);
                        共通部品.Sheet項目取得_文字(this.sheet全体, 0, Mc表1_郵便番号, ref 共変.マ医療機関[0].N03_郵便番号);
                        共通部品.Sheet項目取得_文字(this.sheet全体, 0, Mc表1_住所１, ref 共変.マ医療機関[0].N04_住所1);
                        共通部品.Sheet項目取得_文字(this.sheet全体, 0, Mc表1_住所２, ref 共変.マ医療機関[0].N05_住所2);
                        共通部品.Sheet項目取得_文字(this.sheet全体, 0, Mc表1_電話番号, ref 共変.マ医療機関[0].N06_電話番号);
                        共通部品.Sheet項目取得_文字(this.sheet全体, 0, Mc表1_ＦＡＸ, ref 共変.マ医療機関[0].N07_FAX);
                        共通部品.Sheet項目取得_文字(this.sheet全体, 0, Mc表1_ＥＭＡＩＬ, ref 共変.マ医療機関[0].N08_EMAIL);
                        共通部品.Sheet項目取得_文字(this.sheet全体, 0, Mc表1_ＵＲＬ, ref 共変.マ医療機関[0].N09_URL);
                        共通部品.Sheet項目取得_文字(this.sheet全体, 0, Mc表1_病院診療所区分, ref 共変.マ医療機関[0].N10_診療所病院区分);
                        共通部品.Sheet項目取得_文字(this.sheet全体, 0, Mc表1_院内外区分, ref 共変.マ医療機関[0].N11_院内外区分);
                        共通部品.Sheet項目取得_文字(this.sheet全体, 0, Mc表1_施設ID区分, ref 共変.マ医療機関[0].N12_施設ID区分);
                        共通部品.Sheet項目取得_文字(this.sheet全体, 0, Mc表1_施設ID, ref 共変.マ医療機関[0].N13_施設ID);
                        break;
                    case "利用者画面":
                        // Reads by sheet row count and writes into 共変.マ利用者[i], which relies on the
                        // array being exactly as long as the sheet. The hidden 表示順 column is not
                        // read back; order comes from the row position.
                        for (int i = 0; i < this.sheet全体.MaxRows; i++)
                        {
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_コード, i, ref 共変.マ利用者[i].N01_コード);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_所属科, i, ref 共変.マ利用者[i].N02_所属科);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_名称, i, ref 共変.マ利用者[i].N03_名称);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_カナ, i, ref 共変.マ利用者[i].N04_カナ);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_職種, i, ref 共変.マ利用者[i].N05_職種);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_麻薬免許番号, i, ref 共変.マ利用者[i].N07_麻薬免許番号);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_パスワード, i, ref 共変.マ利用者[i].N06_パスワード);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_権限_患者登録, i, ref 共変.マ利用者[i].画面利用権限.N01_患者登録);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_権限_患者属性, i, ref 共変.マ利用者[i].画面利用権限.N05_属性);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_権限_患者病名, i, ref 共変.マ利用者[i].画面利用権限.N06_病名);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_権限_患者一覧, i, ref 共変.マ利用者[i].画面利用権限.N02_患者一覧);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_権限_診療問診診療図, i, ref 共変.マ利用者[i].画面利用権限.N03_診療_問診_診療図);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_権限_診療問診診療図, i, ref 共変.マ利用者[i].画面利用権限.N04_オーダ);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_権限_診療問診診療図, i, ref 共変.マ利用者[i].画面利用権限.N07_サマリ);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_権限_診療問診診療図, i, ref 共変.マ利用者[i].画面利用権限.N08_処方歴);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_権限_診療問診診療図, i, ref 共変.マ利用者[i].画面利用権限.N09_医療文書);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_権限_保険選択, i, ref 共変.マ利用者[i].画面利用権限.N14_保険選択);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_権限_カルテ承認, i, ref 共変.マ利用者[i].画面利用権限.N15_カルテ承認);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_権限_医療機関利用者, i, ref 共変.マ利用者[i].画面利用権限.N10_医療機関_利用者);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_権限_マスタ, i, ref 共変.マ利用者[i].画面利用権限.N11_マスタ);
                            共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_権限_バックアップ復元, i, ref 共変.マ利用者[i].画面利用権限.N12_バックアップ復元);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                共通処理.ErrProc(this.Name + "データ取得_Sheet", e.Message);
            }
        }

        /// <summary>
        /// Returns true when the sheet data passes the checks; the argument adds the
        /// system-administrator requirement, which 終了 asks for and adding a row does not. Its first
        /// step refreshes the shared arrays from the sheet, so 登録処理 must only run after a true
        /// result.
        /// </summary>
        private bool 登録データチェック(bool Vbl登録Flg)
        {
            int i, j, intCnt, intCol, intRow, intKabu;
            string strMsg;

            try
            {
                intCol = 0;
                intRow = 0;
                strMsg = "";

                //スプレッドからデータ取得
                データ取得_Sheet();

                // Each check stops at the first problem found: the message is set, the cursor may
                // be moved, and later checks in the same case are skipped.
                switch (Msタイトル)
                {
                    case "医療機関画面":
                        if (共変.マ医療機関.Length > 0)
                        {
                            // intRow starts at -1, so any value of 0 or more after the checks
                            // means one of them reported a blank field, and the cursor moves to
                            // that row in column 0.
                            intCol = 0;
                            intRow = -1;
                            共通処理.未入力チェック(共変.マ医療機関[0].N01_医療機関名1, Mc表1_医療機関名１, ref intRow);
                            共通処理.未入力チェック(共変.マ医療機関[0].N03_郵便番号, Mc表1_郵便番号, ref intRow);
                            共通処理.未入力チェック(共変.マ医療機関[0].N04_住所1, Mc表1_住所１, ref intRow);
                            共通処理.未入力チェック(共変.マ医療機関[0].N10_診療所病院区分, Mc表1_病院診療所区分, ref intRow);
                            共通処理.未入力チェック(共変.マ医療機関[0].N11_院内外区分, Mc表1_院内外区分, ref intRow);
                            共通処理.未入力チェック(共変.マ医療機関[0].N12_施設ID区分, Mc表1_施設ID区分, ref intRow);
                            共通処理.未入力チェック(共変.マ医療機関[0].N13_施設ID, Mc表1_施設ID, ref intRow);

                            if (intRow >= 0)
                            {
                                strMsg = "未入力の項目が存在します。\n";
                                this.sheet全体.ActivePosition = (new GrapeCity.Win.ElTabelle.Position(intCol, intRow));
                            }

                        }
                        break;

                    case "利用者画面":
                        // チェック開始（未入力チェック）
                        for (i = 0; i < 共変.マ利用者.Length; i++)
                        {
                            // Per row, intCol starts at -1 and receives a column index when a
                            // required field (code, name, kana, job or password) is blank.
                            intCol = -1;
                            intRow = i;
                            共通処理.未入力チェック(共変.マ利用者[i].N01_コード, Mc表2_コード, ref intCol);
                            共通処理.未入力チェック(共変.マ利用者[i].N03_名称, Mc表2_名称, ref intCol);
                            共通処理.未入力チェック(共変.マ利用者[i].N04_カナ, Mc表2_カナ, ref intCol);
                            共通処理.未入力チェック(共変.マ利用者[i].N05_職種, Mc表2_職種, ref intCol);
                            共通処理.未入力チェック(共変.マ利用者[i].N06_パスワード, Mc表2_パスワード, ref intCol);

                            // 行指定
                            if (intCol >= 0)
                            {
                                strMsg = "未入力の項目が存在します。\n";
                                this.sheet全体.ActivePosition = (new GrapeCity.Win.ElTabelle.Position(intCol, intRow));
                                // Leaves the row loop at the first row with a blank field, with
                                // the cursor already on it.
                                break;
                            }
                        }

                        // A blank field ends the user case here, so the duplicate check runs only
                        // on complete rows.
                        if (strMsg != "")
                        {
                            break;
                        }

                        //コードの重複チェック
                        intCol = 1;
                        // Each code is counted against the whole list including itself, so a count
                        // of 1 is normal; with codes A, B, A, the first row counts 2 and the check
                        // stops there.
                        for (i = 0; i < 共変.マ利用者.Length; i++)
                        {
                            intCnt = 0;
                            for (j = 0; j < 共変.マ利用者.Length; j++)
                            {
                                if (共変.マ利用者[i].N01_コード == 共変.マ利用者[j].N01_コード)
                                {
                                    intRow = j;
                                    intCnt = intCnt + 1;
                                }
                            }

                            if (intCnt > 1)
                            {
                                strMsg = "コードの重複があります。\n";
                                break;
                            }
                        }

                        if (strMsg != "")
                        {
                            break;
                        }

                        //システム管理者
                        if (Vbl登録Flg == true)
                        {
                            // Counts users whose job is 職種[4]; at least one must remain before
                            // saving, so deleting or retyping the last one blocks the save.
                            intKabu = 0;
                            intRow = 0;
                            for (i = 0; i < 共変.マ利用者.Length; i++)
                            {
                                if (共変.マ利用者[i].N05_職種 == 共定.職種[4])
                                {
                                    intKabu = intKabu + 1;
                                }
                            }

                            if (intKabu == 0)
                            {
                                strMsg = "システム管理者が必要です。データを再入力してください。\n";
                            }
                        }
                        break;
                    default:
                        break;
                }

                // スプレッドにメッセージ出して終了
                if (strMsg != "")
                {
                    // Any failure shows its message once and returns false, so callers abort their
                    // action.
                    MessageBox.Show(strMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                // An exception during the checks also returns false, so nothing is saved after an
                // unexpected error.
                共通処理.ErrProc(this.Name + "登録データチェック", e.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the shared arrays to the CSV file of the current title; it does not read the
        /// sheet itself, except for the レセプト連動 row, so 登録データチェック must have copied the sheet first.
        /// </summary>
        private void 登録処理()
        {
            string strRec連動;
            try
            {
                switch (Msタイトル)
                {
                    case "医療機関画面":
                        // Code 101 writes the institution record; the レセプト連動 value is kept
                        // separately in the environment file below.
                        共通処理F.CsvWrite(101);

                        // レセプトの連動フラグ（環境ファイルに保存）
                        strRec連動 = "";
                        // The drop-down text is compared with 共定.レセ連動[1]; any other text,
                        // including a blank cell, is saved as "0" and clears the in-memory flag.
                        共通部品.Sheet項目取得_文字(this.sheet全体, 0, Mc表1_レセ連動, ref strRec連動);

                        if (strRec連動 == 共定.レセ連動[1])
                        {
                            共変.環境.医事_bl連動Flg = true;
                            共通処理F.環境ファイルWrite("医事", "連動有無", "1");
                        }
                        else
                        {
                            共変.環境.医事_bl連動Flg = false;
                            共通処理F.環境ファイルWrite("医事", "連動有無", "0");
                        }
                        break;

                    case "利用者画面":
                        // Code 102 writes the whole user array, including rows added and removed
                        // in this session.
                        共通処理F.CsvWrite(102);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                共通処理.ErrProc(this.Name + "登録処理", e.Message);
            }
        }

        /// <summary>
        /// Fills the shared 共変.権限 record with preset rights for the job of user i; the caller then
        /// copies it into that user's record. This is the same record that 初期処理 reads to decide the
        /// current user's own mode. A job matching none of 職種[0] to 職種[4] leaves the previous
        /// values in place.
        /// </summary>
        private void デフォルト権限設定(int i)
        {
            try
            {
                string strWk = "";
                strWk = 共変.マ利用者[i].N05_職種;

                // 職種[0] gets every right as "○" except 医療機関/利用者, which is view-only "△".
                if (strWk == 共定.職種[0])
                {
                    共変.権限.N01_患者登録 = "○";
                    共変.権限.N05_属性 = "○";
                    共変.権限.N06_病名 = "○";
                    共変.権限.N02_患者一覧 = "○";
                    共変.権限.N03_診療_問診_診療図 = "○";
                    共変.権限.N04_オーダ = "○";
                    共変.権限.N07_サマリ = "○";
                    共変.権限.N08_処方歴 = "○";
                    共変.権限.N09_医療文書 = "○";
                    共変.権限.N10_医療機関_利用者 = "△";
                    共変.権限.N11_マスタ = "○";
                    共変.権限.N12_バックアップ復元 = "○";
                    共変.権限.N14_保険選択 = "○";
                    共変.権限.N15_カルテ承認 = "○";
                }

                // 職種[1] and 職種[3] share one preset: the patient list and insurance selection are
                // usable, most clinical screens are view-only, and registration, backup and chart
                // approval are off.
                if (strWk == 共定.職種[1] || strWk == 共定.職種[3])
                {
                    共変.権限.N01_患者登録 = "×";
                    共変.権限.N05_属性 = "×";
                    共変.権限.N06_病名 = "×";
                    共変.権限.N02_患者一覧 = "○";
                    共変.権限.N03_診療_問診_診療図 = "△";
                    共変.権限.N04_オーダ = "△";
                    共変.権限.N07_サマリ = "△";
                    共変.権限.N08_処方歴 = "△";
                    共変.権限.N09_医療文書 = "△";
                    共変.権限.N10_医療機関_利用者 = "△";
                    共変.権限.N11_マスタ = "△";
                    共変.権限.N12_バックアップ復元 = "×";
                    共変.権限.N14_保険選択 = "○";
                    共変.権限.N15_カルテ承認 = "×";
                }

                // 職種[2] differs from the previous preset by allowing patient registration and
                // turning off the institution/user and master screens.
                if (strWk == 共定.職種[2])
                {
                    共変.権限.N01_患者登録 = "○";
                    共変.権限.N05_属性 = "×";
                    共変.権限.N06_病名 = "×";
                    共変.権限.N02_患者一覧 = "○";
                    共変.権限.N03_診療_問診_診療図 = "△";
                    共変.権限.N04_オーダ = "△";
                    共変.権限.N07_サマリ = "△";
                    共変.権限.N08_処方歴 = "△";
                    共変.権限.N09_医療文書 = "△";
                    共変.権限.N10_医療機関_利用者 = "×";
                    共変.権限.N11_マスタ = "×";
                    共変.権限.N12_バックアップ復元 = "×";
                    共変.権限.N14_保険選択 = "○";
                    共変.権限.N15_カルテ承認 = "×";
                }

                // 職種[4] gets only the administrative rights, institution/user, master and backup,
                // and no clinical screens; its 医療機関/利用者 cell is then locked on the sheet.
                if (strWk == 共定.職種[4])
                {
                    共変.権限.N01_患者登録 = "×";
                    共変.権限.N05_属性 = "×";
                    共変.権限.N06_病名 = "×";
                    共変.権限.N02_患者一覧 = "×";
                    共変.権限.N03_診療_問診_診療図 = "×";
                    共変.権限.N04_オーダ = "×";
                    共変.権限.N07_サマリ = "×";
                    共変.権限.N08_処方歴 = "×";
                    共変.権限.N09_医療文書 = "×";
                    共変.権限.N10_医療機関_利用者 = "○";
                    共変.権限.N11_マスタ = "○";
                    共変.権限.N12_バックアップ復元 = "○";
                    共変.権限.N14_保険選択 = "×";
                    共変.権限.N15_カルテ承認 = "×";
                }

            }
            catch (Exception e)
            {
                共通処理.ErrProc(this.Name + "デフォルト権限設定", e.Message);
            }
        }

        #endregion 定型処理

        #region イベント

        /// <summary>
        /// When the IME reports a confirmed reading in the 名称 column, converts the reading to
        /// half-width katakana and appends it to the カナ cell of the same row, so typing the name
        /// builds the kana as well.
        /// </summary>
        private void Furigana1_ResultString(System.Object sender, GrapeCity.Win.ElTabelle.ResultStringEventArgs e)
        {
            try
            {
                string st;

                if (this.sheet全体.ActivePosition.Column == Mc表2_名称)
                {
                    // Moves the editing cell to column 4, カナ, on the active row, so CellText below
                    // reads and writes that cell rather than the name.
                    this.sheet全体.CellPosition = new GrapeCity.Win.ElTabelle.Position(4, this.sheet全体.ActivePosition.Row);

                    try
                    {
                        // The reading is first made katakana and then narrow; for example the
                        // reading やまだ becomes ﾔﾏﾀﾞ. Each confirmed segment is appended, so a name
                        // typed in two conversions produces both readings in order. Conversion
                        // errors are swallowed by the inner catch.
                        st = Microsoft.VisualBasic.Strings.StrConv(Microsoft.VisualBasic.Strings.StrConv(e.ReadString, Microsoft.VisualBasic.VbStrConv.Katakana, 0), Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                        this.sheet全体.CellText = (this.sheet全体.CellText.ToString() + st);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(this.Name + "Furigana1_ResultString", ex.Message);
            }
        }

        #region コントロール関連イベント

        /// <summary>
        /// Makes the control visible when it is first loaded.
        /// </summary>
        private void UserControlメンテ_Load(object sender, EventArgs e)
        {
            this.Show();
        }

        /// <summary>
        /// Fits the sheet under the button group across the full control; with the designer sizes,
        /// a 736 by 400 control and a 64-pixel group, the workbook sits at top 64 and is 336 pixels
        /// high. The group height is used even when the group is hidden for the institution screen.
        /// </summary>
        private void UserControlメンテ_Layout(object sender, LayoutEventArgs e)
        {
            // スプレッド位置調整
            workBook編集.Left = (0);
            workBook編集.Top = (groupBox検索.Height);
            workBook編集.Width = (Width);
            workBook編集.Height = (Height - groupBox検索.Height);

            groupBox検索.Left = 0;
            groupBox検索.Top = 0;

        }

        #endregion コントロール関連イベント

        #region スプレッドイベント

        /// <summary>
        /// In the user list, a change in the 職種 column resets that row's rights to the job's
        /// defaults, overwriting any rights typed earlier for the row, and updates the lock on its
        /// 医療機関/利用者 cell.
        /// </summary>
        private void Sheet全体_ValueChanged(System.Object sender, ValueChangedEventArgs e)
        {
            int introw;

            switch (Msタイトル)
            {
                case "医療機関画面":
                    break;
                case "利用者画面":
                    if (this.sheet全体.ActivePosition.Column == Mc表2_職種)
                    {
                        introw = sheet全体.ActivePosition.Row;

                        // The new job is copied into the array before デフォルト権限設定 runs, because that
                        // method reads the job from 共変.マ利用者.
                        共通部品.Sheet項目取得_文字(this.sheet全体, Mc表2_職種, introw, ref 共変.マ利用者[introw].N05_職種);
                        デフォルト権限設定(introw);

                        // The preset rights are put into the row's record, and データ設定_利用者2 redraws
                        // columns 8 to 21 from it.
                        共変.マ利用者[introw].画面利用権限 = 共変.権限;
                        データ設定_利用者2(introw);

                        // A job of 職種[4] locks and tints the 医療機関/利用者 cell; any other job unlocks
                        // it and sets it back to white.
                        if (共変.マ利用者[introw].N05_職種 == 共定.職種[4])
                        {
                            sheet全体.SetCellInfo(Mc表2_権限_医療機関利用者, introw, CellInfo.Protected, true);
                            sheet全体.SetCellInfo(Mc表2_権限_医療機関利用者, introw, CellInfo.BackColor, Color.LemonChiffon);
                        }
                        else
                        {
                            sheet全体.SetCellInfo(Mc表2_権限_医療機関利用者, introw, CellInfo.Protected, false);
                            sheet全体.SetCellInfo(Mc表2_権限_医療機関利用者, introw, CellInfo.BackColor, Color.White);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// When the text of a 職種 cell changes in the user list, hides and reshows the sheet with
        /// redraw off and puts the cursor back on the same cell, so the row is repainted once.
        /// </summary>
        private void Sheet全体_CellNotify(System.Object sender, GrapeCity.Win.ElTabelle.CellNotifyEventArgs e)
        {
            int introw;
            int intcol;
            switch (e.Name)
            {
                case "TextChanged":
                    introw = e.Position.Row;
                    intcol = e.Position.Column;

                    switch (Msタイトル)
                    {
                        case "医療機関画面":
                            break;
                        case "利用者画面":
                            if (intcol == Mc表2_職種)
                            {
                                this.sheet全体.Redraw = false;

                                this.sheet全体.Visible = false;

                                //スプレッドを再表示
                                this.sheet全体.Visible = true;
                                this.sheet全体.ActivePosition = new GrapeCity.Win.ElTabelle.Position(intcol, introw);
                                this.sheet全体.Select();

                                this.sheet全体.Redraw = true;
                            }
                            break;
                        default:
                            break;

                    }
                    break;

                default:
                    break;
            }

        }

        #endregion スプレッドイベント

        #region フォームイベント

        /// <summary>
        /// Validates the current rows without the administrator rule, then adds an empty sheet row
        /// and a matching array slot at the end and fills the row from that slot.
        /// </summary>
        private void Button行追加_Click(System.Object sender, System.EventArgs e)
        {
            // 行追加の時はデータチェック
            if (登録データチェック(false) == false)
            {
                return;
            }

            // The new row is last, and the cursor goes to its コード column, index 1, because column
            // 0 is hidden.
            this.sheet全体.MaxRows++;
            this.sheet全体.ActivePosition = (new GrapeCity.Win.ElTabelle.Position(1, sheet全体.MaxRows - 1));

            //値代入
            int intRow;
            // The array is grown by one through a copy into a temporary array and back; the old
            // elements keep their positions, and the new last element is the default value for
            // 共構_利用者.
            共構_利用者[] 共Tmp = new 共構_利用者[共変.マ利用者.Length];

            System.Array.Copy(共変.マ利用者, 共Tmp, 共変.マ利用者.Length);

            共変.マ利用者 = new 共構_利用者[共変.マ利用者.Length + 1];

            System.Array.Copy(共Tmp, 共変.マ利用者, 共Tmp.Length);

            // The new row index equals the old array length, so sheet row and array slot line up.
            intRow = sheet全体.MaxRows - 1;
            データ設定_利用者1(intRow);
            データ設定_利用者2(intRow);

        }

        /// <summary>
        /// Removes the active row from both the sheet and 共変.マ利用者, renumbers the display order and
        /// moves the cursor one row up; it does nothing when the sheet is empty or there is no
        /// active row.
        /// </summary>
        private void Button行削除_Click(System.Object sender, System.EventArgs e)
        {
            int introw;
            int i;
            string strWk;

            if (sheet全体.MaxRows <= 0)
            {
                return;
            }

            introw = sheet全体.ActivePosition.Row;

            if (introw < 0)
            {
                return;
            }

            this.workBook編集.Visible = false;

            this.sheet全体.RemoveRow(introw);
            this.sheet全体.MaxRows--;

            //コードの表示順を採番する
            for (i = 0; i < this.sheet全体.MaxRows; i++)
            {
                // After removal the display order is renumbered from the top: with three rows left
                // they read "00010", "00020" and "00030".
                strWk = string.Format("{0:00000}", ((i * 10) + 10));

                共通部品.Sheet項目設定(ref sheet全体, 0, i, strWk);
            }

            //マ利用者の配列の削除
            共構_利用者[] 共Tmp = new 共構_利用者[共変.マ利用者.Length];

            // The array shrinks by one by copying around the removed index; with five users and
            // row 2 removed, elements 0 to 1 are copied unchanged and elements 3 to 4 move to
            // positions 2 to 3.
            System.Array.Copy(共変.マ利用者, 共Tmp, 共変.マ利用者.Length);

            共変.マ利用者 = new 共構_利用者[共変.マ利用者.Length - 1];

            System.Array.Copy(共Tmp, 0, 共変.マ利用者, 0, introw);
            System.Array.Copy(共Tmp, introw + 1, 共変.マ利用者, introw, 共Tmp.Length - introw - 1);

            this.workBook編集.Visible = true;
            this.sheet全体.Refresh();

            // When the first row was removed the cursor is not moved; otherwise it goes to the コード
            // column of the row above.
            if (this.sheet全体.MaxRows > 0 && introw > 0)
            {
                // 行削除した時、一行上に移動する
                this.sheet全体.ActivePosition = (new GrapeCity.Win.ElTabelle.Position(1, introw - 1));
            }
        }

        /// <summary>
        /// Moves rows through the shared helper with direction "上"; the array order is not changed
        /// here.
        /// </summary>
        private void Button上_Click(System.Object sender, System.EventArgs e)
        {
            共通部品.Sheet行移動(ref sheet全体, 0, 1, "上");
        }

        /// <summary>
        /// Same as Button上_Click with direction "下".
        /// </summary>
        private void Button下_Click(System.Object sender, System.EventArgs e)
        {
            共通部品.Sheet行移動(ref sheet全体, 0, 1, "下");
        }

        /// <summary>
        /// Asks whether to save, validates and writes on Yes, discards on No, then releases the
        /// lock and raises event画面遷移; in read-only mode it skips the question and the release and
        /// only raises the event.
        /// </summary>
        private void Button終了_Click(System.Object sender, System.EventArgs e)
        {
            string strMsg = "";
            DialogResult intRtn;

            Cursor.Current = Cursors.WaitCursor;

            if (Mbl排他Flg == false)
            {
                strMsg = "登録処理を行いますか？\n";
                strMsg = strMsg + "登録処理を行わない場合、入力データは破棄されます。";

                intRtn = MessageBox.Show(strMsg, "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);

                // Cancel keeps the screen open with the lock still held and the event not raised.
                if (intRtn == DialogResult.Cancel)
                {
                    return;
                }

                if (intRtn == DialogResult.Yes)
                {
                    // A failed check returns without saving or releasing, so the user can correct
                    // the highlighted cell and press exit again.
                    if (登録データチェック(true) == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    登録処理();

                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("登録処理が完了しました。");
                }

                // Reached after both Yes and No, so the lock taken in 初期処理 is released whether or
                // not data was saved.
                共通処理F.排他解除(Msタイトル);
            }

            Cursor.Current = Cursors.Default;
            // The event is raised only when a handler is attached; the original click arguments
            // are passed on unchanged.
            if (event画面遷移 != null)
                event画面遷移(this, e);

        }

        #endregion フォームイベント

        #endregion イベント

    }
}
