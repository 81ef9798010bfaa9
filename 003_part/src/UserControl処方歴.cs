/*
 * Shows a patient's past drug and injection orders in a grid with one column per visit, and hands
 * the rows the user picks back to the host as orders to repeat. 初期処理 builds the list through 一覧表示,
 * which resets the sheet and lets データ取得 fill it from the shared 共変 history and order data. 一覧表示
 * then sets column captions, hides all but three fixed columns and styles cells in 一覧表示_セルロック.
 * Changing the date picker or either radio button rebuilds the whole list. Clicking a cell toggles
 * its row header to LightBlue, and button1_Click copies every LightBlue row into 共変.オーダDO処理用
 * before raising OnDO_Click.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle;

namespace 電子カルテ
{
	/// <summary>
	/// UserControl処方歴 の概要の説明です。
	/// </summary>
	public class UserControl処方歴 : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Column indexes of the sheet. Columns 0 to 19 are fixed and each row holds one order in
        /// them, while visit columns are appended from index 20 onward. The dummy column holds the
        /// sort key built in データ取得.
        /// </summary>
        private const Int32 Mc表1_ダミー = 0;

        /// <summary>
        /// Hidden copies of 区分 and 名称 that button1_Click reads back; unlike Mc表1_区分 and Mc表1_名称
        /// they are not passed to SheetAutoColumnMerge.
        /// </summary>
        private const Int32 取得用Mc表1_区分 = 1;
        private const Int32 取得用Mc表1_名称 = 2;
        private const Int32 Mc表1_区分 = 3;
        private const Int32 Mc表1_名称 = 4;
        private const Int32 Mc表1_使用量 = 5;
        private const Int32 Mc表1_単位 = 6;
        private const Int32 Mc表1_回数 = 7;
        private const Int32 Mc表1_コード = 8;
        private const Int32 Mc表1_金額1_現金額 = 9;
        private const Int32 Mc表1_厚生 = 10;
        private const Int32 Mc表1_単位_コード = 11;
        private const Int32 Mc表1_麻毒 = 12;
        private const Int32 Mc表1_数量 = 13;
        private const Int32 Mc表1_用法コード = 14;
        private const Int32 Mc表1_用法 = 15;
        private const Int32 Mc表1_用法コメント = 16;
        private const Int32 Mc表1_院内外 = 17;
        private const Int32 Mc表1_粉末化 = 18;
        private const Int32 Mc表1_保険 = 19;
        /// <summary>
        /// The value 20 is used three ways: as the fixed column count that 一覧表示 resets MaxColumns
        /// to, as the index of the first visit column and the frozen-column count, and as the cap
        /// on history entries counted in データ取得.
        /// </summary>
        private const Int32 Mc表1_日回数 = 20;
        private GrapeCity.Win.ElTabelle.WorkBook workBook編集;
		private System.Windows.Forms.GroupBox groupBox条件;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.RadioButton radioButtonカルテ;
		private System.Windows.Forms.RadioButton radioButton薬;
		private System.Windows.Forms.Button button1;
        /// <summary>
        /// One flag per sheet row, rebuilt on each button1_Click from the row header colour.
        /// </summary>
        private bool[] selectedrow;
        private GrapeCity.Win.ElTabelle.Sheet sheet1;
        private String Msタイトル;

        public delegate void ButtonHandler();
        /// <summary>
        /// Called synchronously at the end of button1_Click, after 共変.オーダDO処理用 is filled, so
        /// subscribers read the selected orders from there.
        /// </summary>
        private ButtonHandler OnDO_ClickHandler;
        public event ButtonHandler OnDO_Click
        {
            add { OnDO_ClickHandler += value; }
            remove { OnDO_ClickHandler -= value; }
        }

        public EventHandler event画面遷移;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;
        private bool _ReadOnly = false;
		public UserControl処方歴()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserControl処方歴));
            this.sheet1 = new GrapeCity.Win.ElTabelle.Sheet();
            this.workBook編集 = new GrapeCity.Win.ElTabelle.WorkBook();
            this.groupBox条件 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.radioButton薬 = new System.Windows.Forms.RadioButton();
            this.radioButtonカルテ = new System.Windows.Forms.RadioButton();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.sheet1)).BeginInit();
            this.workBook編集.SuspendLayout();
            this.groupBox条件.SuspendLayout();
            this.SuspendLayout();
            // 
            // sheet1
            // 
            this.sheet1.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet1.Data")));
            this.sheet1.DataAutoSave = false;
            this.sheet1.Location = new System.Drawing.Point(2, 2);
            this.sheet1.Name = "sheet1";
            this.sheet1.Size = new System.Drawing.Size(572, 188);
            this.sheet1.TabIndex = 0;
            this.sheet1.Text = "処方歴";
            this.sheet1.VScrollCount = 1;
            this.sheet1.Click += new System.EventHandler(this.sheet1_Click);
            // 
            // workBook編集
            // 
            this.workBook編集.Controls.Add(this.sheet1);
            this.workBook編集.Location = new System.Drawing.Point(8, 64);
            this.workBook編集.Name = "workBook編集";
            this.workBook編集.ShowTabs = false;
            this.workBook編集.Size = new System.Drawing.Size(592, 208);
            this.workBook編集.TabIndex = 5;
            // 
            // groupBox条件
            // 
            this.groupBox条件.Controls.Add(this.button1);
            this.groupBox条件.Controls.Add(this.radioButton薬);
            this.groupBox条件.Controls.Add(this.radioButtonカルテ);
            this.groupBox条件.Controls.Add(this.dateTimePicker1);
            this.groupBox条件.Location = new System.Drawing.Point(8, 8);
            this.groupBox条件.Name = "groupBox条件";
            this.groupBox条件.Size = new System.Drawing.Size(592, 48);
            this.groupBox条件.TabIndex = 9;
            this.groupBox条件.TabStop = false;
            this.groupBox条件.Text = "条件";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(296, 16);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(64, 24);
            this.button1.TabIndex = 10;
            this.button1.Text = "選択DO";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // radioButton薬
            // 
            this.radioButton薬.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButton薬.BackColor = System.Drawing.SystemColors.Control;
            this.radioButton薬.Location = new System.Drawing.Point(224, 16);
            this.radioButton薬.Name = "radioButton薬";
            this.radioButton薬.Size = new System.Drawing.Size(64, 24);
            this.radioButton薬.TabIndex = 9;
            this.radioButton薬.Text = "薬毎";
            this.radioButton薬.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButton薬.Click += new System.EventHandler(this.radioButton薬_Click);
            // 
            // radioButtonカルテ
            // 
            this.radioButtonカルテ.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonカルテ.BackColor = System.Drawing.SystemColors.Control;
            this.radioButtonカルテ.Checked = true;
            this.radioButtonカルテ.Location = new System.Drawing.Point(152, 16);
            this.radioButtonカルテ.Name = "radioButtonカルテ";
            this.radioButtonカルテ.Size = new System.Drawing.Size(64, 24);
            this.radioButtonカルテ.TabIndex = 8;
            this.radioButtonカルテ.TabStop = true;
            this.radioButtonカルテ.Text = "診療毎";
            this.radioButtonカルテ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.radioButtonカルテ.Click += new System.EventHandler(this.radioButtonカルテ_Click);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Location = new System.Drawing.Point(8, 16);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(120, 19);
            this.dateTimePicker1.TabIndex = 7;
            this.dateTimePicker1.CloseUp += new System.EventHandler(this.dateTimePicker1_CloseUp);
            // 
            // UserControl処方歴
            // 
            this.Controls.Add(this.groupBox条件);
            this.Controls.Add(this.workBook編集);
            this.Name = "UserControl処方歴";
            this.Size = new System.Drawing.Size(656, 600);
            this.Load += new System.EventHandler(this.UserControl処方歴_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.UserControl処方歴_Layout);
            ((System.ComponentModel.ISupportInitialize)(this.sheet1)).EndInit();
            this.workBook編集.ResumeLayout(false);
            this.groupBox条件.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Setting this to true hides button1, so rows can still be toggled but not sent on as
        /// orders.
        /// </summary>
        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set
            {
                _ReadOnly = value;
                button1.Visible = !_ReadOnly;
            }
        }

		/// <summary>
		/// Entry point for the host: stores the title and builds the list; any exception is
		/// reported through 共通処理.ErrProc under this control's name plus the method name rather than
		/// thrown.
		/// </summary>
		public void 初期処理(String Vsタイトル)
		{
			try
			{
                Msタイトル = Vsタイトル;

                一覧表示();
			}
            catch (Exception e)
			{
                共通処理.ErrProc(this.Name + "初期処理", e.Message);
			}
		}

        private void 一覧表示()
		{
			try
			{
                // Setting rows to 0 and columns back to 20 drops every row and visit column from
                // the previous build, so データ取得 appends to an empty sheet.
                sheet1.MaxRows       = 0;
                sheet1.MaxColumns    = Mc表1_日回数;

                データ取得();

                // Only the fixed columns are sized and captioned here; visit columns get their
                // width and caption in データ取得 as they are added.
                sheet1.Columns[Mc表1_ダミー].Width = 100; // Mc表1_ダミー
                sheet1.Columns[Mc表1_区分].Width = 30; // Mc表1_区分
                sheet1.Columns[Mc表1_名称].Width = 100; // Mc表1_名称
                sheet1.Columns[取得用Mc表1_区分].Width = 30; // 取得用Mc表1_区分
                sheet1.Columns[取得用Mc表1_名称].Width = 100; // 取得用Mc表1_名称
                sheet1.Columns[Mc表1_使用量].Width = 60; // Mc表1_使用量
                sheet1.Columns[Mc表1_単位].Width = 50; // Mc表1_単位
                sheet1.Columns[Mc表1_回数].Width = 50; // Mc表1_回数
                sheet1.Columns[Mc表1_コード].Width = 50; // Mc表1_コード
                sheet1.Columns[Mc表1_金額1_現金額].Width = 50; // Mc表1_金額1_現金額
                sheet1.Columns[Mc表1_厚生].Width = 50; // Mc表1_厚生
                sheet1.Columns[Mc表1_単位_コード].Width = 50; // Mc表1_単位_コード
                sheet1.Columns[Mc表1_麻毒].Width = 50; // Mc表1_麻毒
                sheet1.Columns[Mc表1_数量].Width = 50; // Mc表1_数量
                sheet1.Columns[Mc表1_用法コード].Width = 50; // Mc表1_用法コード
                sheet1.Columns[Mc表1_用法].Width = 50; // Mc表1_用法
                sheet1.Columns[Mc表1_用法コメント].Width = 50; // Mc表1_用法コメント
                sheet1.Columns[Mc表1_院内外].Width = 50; // Mc表1_院内外
                sheet1.Columns[Mc表1_粉末化].Width = 50; // Mc表1_粉末化
                sheet1.Columns[Mc表1_保険].Width = 50; // Mc表1_保険

                sheet1.ColumnHeaders[Mc表1_ダミー].Caption = "ダミー";
                sheet1.ColumnHeaders[Mc表1_区分].Caption = "区分";
                sheet1.ColumnHeaders[Mc表1_名称].Caption = "薬・注射";
                sheet1.ColumnHeaders[取得用Mc表1_区分].Caption = "区分";
                sheet1.ColumnHeaders[取得用Mc表1_名称].Caption = "薬・注射";
                sheet1.ColumnHeaders[Mc表1_使用量].Caption = "使用量(単)";
                sheet1.ColumnHeaders[Mc表1_単位].Caption = "単位";
                sheet1.ColumnHeaders[Mc表1_回数].Caption = "回数";
                sheet1.ColumnHeaders[Mc表1_コード].Caption = "コード";
                sheet1.ColumnHeaders[Mc表1_金額1_現金額].Caption = "金額1_現金額";
                sheet1.ColumnHeaders[Mc表1_厚生].Caption = "厚生";
                sheet1.ColumnHeaders[Mc表1_単位_コード].Caption = "単位_コード";
                sheet1.ColumnHeaders[Mc表1_麻毒].Caption = "麻毒";
                sheet1.ColumnHeaders[Mc表1_数量].Caption = "数量";
                sheet1.ColumnHeaders[Mc表1_用法コード].Caption = "用法コード";
                sheet1.ColumnHeaders[Mc表1_用法].Caption = "用法";
                sheet1.ColumnHeaders[Mc表1_用法コメント].Caption = "用法コメント";
                sheet1.ColumnHeaders[Mc表1_院内外].Caption = "院内外";
                sheet1.ColumnHeaders[Mc表1_粉末化].Caption = "粉末化";
                sheet1.ColumnHeaders[Mc表1_保険].Caption = "保険";

                sheet1.Columns[Mc表1_使用量].AlignHorizontal = AlignHorizontal.Right;

                // Of the fixed columns only 区分, 名称 and 使用量 stay visible; the hidden ones carry the
                // order fields that button1_Click copies back.
                sheet1.Columns[Mc表1_ダミー].Hidden = true;
                sheet1.Columns[Mc表1_単位].Hidden = true;
                sheet1.Columns[Mc表1_コード].Hidden = true;
                sheet1.Columns[Mc表1_回数].Hidden = true;
                sheet1.Columns[Mc表1_ダミー].Hidden = true;
                sheet1.Columns[Mc表1_用法].Hidden = true;
                sheet1.Columns[取得用Mc表1_区分].Hidden = true;
                sheet1.Columns[取得用Mc表1_名称].Hidden = true;
                sheet1.Columns[Mc表1_厚生].Hidden = true;
                sheet1.Columns[Mc表1_単位_コード].Hidden = true;
                sheet1.Columns[Mc表1_麻毒].Hidden = true;
                sheet1.Columns[Mc表1_数量].Hidden = true;
                sheet1.Columns[Mc表1_用法コード].Hidden = true;
                sheet1.Columns[Mc表1_用法コメント].Hidden = true;
                sheet1.Columns[Mc表1_院内外].Hidden = true;
                sheet1.Columns[Mc表1_粉末化].Hidden = true;
                sheet1.Columns[Mc表1_金額1_現金額].Hidden = true;
                sheet1.Columns[Mc表1_保険].Hidden = true;

                // MaxColumns is at least 20 here, so the column test holds and styling runs only
                // when some row was added; with no rows the ranges below would end at row -1.
                if (sheet1.MaxRows > 0 & sheet1.MaxColumns > Mc表1_回数)
				{
                    一覧表示_セルロック();
				}
			}
            catch (Exception e)
			{
                共通処理.ErrProc(this.Name + "一覧表示", e.Message);
			}
		}

        private void 一覧表示_セルロック()
        {
            try
            {
                // LFC freezes all fixed columns so the drug columns stay in view while visit
                // columns scroll; LFR is 0, so no rows are frozen and the top-row styling further
                // down does not apply.
                Int32 LFC = Mc表1_日回数;
                Int32 LFR = 0;
                Int32 Vi = 0;
                Int32 Vj = 0;
                String LS値 = "";

                sheet1.Redraw = false;
                // Scrolls back to the first cell before restyling, so a rebuilt list does not open
                // at an old scroll position.
                sheet1.TopLeft = new GrapeCity.Win.ElTabelle.Position(0, 0);

                //全体----------------------------------------------------------
                sheet1.SetBorder(new GrapeCity.Win.ElTabelle.Range(0, 0, sheet1.MaxColumns - 1, sheet1.MaxRows - 1), new BorderLine(Color.Empty, BorderLineStyle.Thin), GrapeCity.Win.ElTabelle.Borders.All);
                // Every cell is locked and given a pale background first; later steps only
                // override colours, so the whole grid stays read-only.
                sheet1.SetCellInfo(new GrapeCity.Win.ElTabelle.Range(0, 0, sheet1.MaxColumns - 1, sheet1.MaxRows - 1), CellInfo.Locked, true);
                sheet1.SetCellInfo(new GrapeCity.Win.ElTabelle.Range(0, 0, sheet1.MaxColumns - 1, sheet1.MaxRows - 1), CellInfo.BackColor, Color.LemonChiffon);

                sheet1.FreezeColumns = LFC;
                sheet1.FreezeRows = LFR;

                // Scans only the visit columns: a non-empty cell means the drug appeared in that
                // visit, so it is highlighted in Azure. Starting at LFC skips the fixed columns.
                for (Vi = LFC; Vi < sheet1.MaxColumns; Vi++)
                {
                    for (Vj = LFR; Vj < sheet1.MaxRows; Vj++)
                    {
                        共通部品.Sheet項目取得_文字(sheet1, Vi, Vj, ref LS値);

                        if (LS値 != "")
                        {
                            sheet1.SetCellInfo(new GrapeCity.Win.ElTabelle.Range(Vi, Vj, Vi, Vj), CellInfo.BackColor, Color.Azure);
                        }
                    }
                }

                if (LFR > 0)
                {
                    sheet1.SetCellInfo(new GrapeCity.Win.ElTabelle.Range(0, 0, sheet1.MaxColumns - 1, LFR - 1), CellInfo.Locked, true);
                    sheet1.SetCellInfo(new GrapeCity.Win.ElTabelle.Range(0, 0, sheet1.MaxColumns - 1, LFR - 1), CellInfo.BackColor, Color.LightGray);
                    sheet1.SetBorder(new GrapeCity.Win.ElTabelle.Range(0, 0, sheet1.MaxColumns - 1, LFR - 1), new BorderLine(Color.Gray, BorderLineStyle.Thin), GrapeCity.Win.ElTabelle.Borders.All);
                }

                // Fixed columns get their green background after the scan, which never touched
                // them, so the two colourings do not overlap.
                if (LFC > 0)
                {
                    sheet1.SetCellInfo(new GrapeCity.Win.ElTabelle.Range(0, 0, LFC - 1, sheet1.MaxRows - 1), CellInfo.Locked, true);
                    sheet1.SetCellInfo(new GrapeCity.Win.ElTabelle.Range(0, 0, LFC - 1, sheet1.MaxRows - 1), CellInfo.BackColor, Color.LightGreen);
                    sheet1.SetBorder(new GrapeCity.Win.ElTabelle.Range(0, 0, LFC - 1, sheet1.MaxRows - 1), new BorderLine(Color.Gray, BorderLineStyle.Thin), GrapeCity.Win.ElTabelle.Borders.All);
                }
                sheet1.Redraw = true;

            }
            catch (Exception e)
            {
                共通処理.ErrProc(this.Name + "一覧表示_セルロック", e.Message);
            }
        }

        /// <summary>
        /// For each history entry up to the picked date, loads that visit's orders and keeps and
        /// merges the drug and injection lines. It then adds a column for the visit and appends one
        /// row per kept order, with its count in that column.
        /// </summary>
        private void データ取得()
        {
            try
            {
                Int32 Vi       = 0;
                Int32 Vj       = 0;
                Int32 Vk       = 0;
                Int32 LI数     = 0;
                Int32 LI       = 0;
                Int32 LI列     = 0;
                Int32 LI回数   = 0;
                String Ls5      = "";
                String Ls8      = "";
                String Ls_初期年 = "";
                String Ls_初期月 = "";
                String Ls9CSV   = "";
                String Ls9      = "";
                String Ls_VX    = "";
                共構_オーダ[] ta01  = null;

                sheet1.Redraw = false;
                // The three shared environment values are saved because the loop overwrites them
                // for each history entry before loading its orders; they are put back once the
                // sheet is built.
                Ls_初期年 = 共変.環境.診療年月日;
                Ls_初期月 = 共変.環境.診療カルテNO;
                Ls9 = 共変.環境.診療カルテ枝番;

                //指定日以前の最新のカルテ番号を取得する

                Ls_VX = dateTimePicker1.Value.ToString("d");
                // Turns the picker's short date into an eight-digit yyyymmdd string; this relies
                // on the culture's pattern putting the year in the first four characters and
                // separators at positions 4 and 7.
                Ls5 = Ls_VX.Substring(0, 4);
                Ls5 = Ls5 + Ls_VX.Substring(5, 2);
                Ls5 = Ls5 + Ls_VX.Substring(8, 2);


                // Walks the history in its stored order. Eight-digit yyyymmdd values compare
                // numerically in date order, so every entry on or before the picked day is taken.
                for (Vk = 0; Vk < 共変.カルテ履歴.Length; Vk++)
                {
                    if (Int32.Parse(共変.カルテ履歴[Vk].N04_受診日) <= Int32.Parse(Ls5))
                    {
                        //一覧のカルテを取得
                        共変.環境.診療年月日 = 共変.カルテ履歴[Vk].N04_受診日;
                        共変.環境.診療カルテNO = 共変.カルテ履歴[Vk].N02_カルテNO;
                        共変.環境.診療カルテ枝番 = 共変.カルテ履歴[Vk].N03_修正NO;
                        // The orders read next come from 共変.オーダ, which this call is relied on to
                        // load for the entry just placed in the environment.
                        共通処理F.CsvRead(209);
                        // Sized to all orders of the visit, which is enough because each order
                        // adds at most one entry; LI回数 counts the entries used.
                        ta01 = new 共構_オーダ[共変.オーダ.Length];
                        LI回数 = 0;
                        for (Vj = 0; Vj < 共変.オーダ.Length; Vj++)
                        {
                            // Only orders whose N09_厚生 is one of these seven codes are kept; every
                            // other order is left out of the list.
                            if (共変.オーダ[Vj].N09_厚生 == "21" |
                                共変.オーダ[Vj].N09_厚生 == "22" |
                                共変.オーダ[Vj].N09_厚生 == "23" |
                                共変.オーダ[Vj].N09_厚生 == "30" |
                                共変.オーダ[Vj].N09_厚生 == "31" |
                                共変.オーダ[Vj].N09_厚生 == "32" |
                                共変.オーダ[Vj].N09_厚生 == "33")
                            {
                                Vi = 0;
                                LI数 = 0;

                                // An order equal to an earlier kept one in 区分, 数量 and コード is not
                                // added again; its 回数 is summed into that entry, so 3 and 4 become
                                // "7". A non-numeric 回数 makes Int32.Parse throw, which ends データ取得
                                // in its catch.
                                for (Vi = 0; Vi < LI回数; Vi++)
                                {
                                    if (ta01[Vi].N05_区分 == 共変.オーダ[Vj].N05_区分 &
                                         ta01[Vi].N14_数量 == 共変.オーダ[Vj].N14_数量 &
                                         ta01[Vi].N04_コード == 共変.オーダ[Vj].N04_コード)
                                    {
                                        //同じだった場合足すのみ
                                        ta01[Vi].N15_回数 = string.Format("{0:}", Int32.Parse(ta01[Vi].N15_回数) + Int32.Parse(共変.オーダ[Vj].N15_回数));
                                        LI数 = LI数 + 1;
                                    }
                                }

                                if (LI数 == 0)
                                {
                                    // A new order is kept as it is, and later duplicates in the
                                    // same visit add their counts to this entry.
                                    ta01[LI回数] = 共変.オーダ[Vj];
                                    LI回数 = LI回数 + 1;
                                }
                            }
                        }

                        //オーダが1件でもあれば表示
                        if (LI回数 > 0)
                        {
                            // A column is added for this visit only when it has kept orders, so
                            // visits without such orders leave no column.
                            sheet1.MaxColumns = sheet1.MaxColumns + 1;
                            // Ls8 holds the year of the last column added and starts empty. The
                            // first column of each year is therefore 55 wide, and later ones in
                            // the same year are 30.
                            if (Ls8 == 共変.環境.診療年月日.Substring(0, 4))
                            {
                                sheet1.Columns[sheet1.MaxColumns - 1].Width = 30;
                            }
                            else
                            {
                                sheet1.Columns[sheet1.MaxColumns - 1].Width = 55;
                            }
                            // The caption is the first eight characters of the visit date, and the
                            // header colour is picked from the month characters at positions 4 and
                            // 5, one colour per month.
                            sheet1.ColumnHeaders[sheet1.MaxColumns - 1].Caption = 共変.環境.診療年月日.Substring(0, 8);

                            switch (共変.環境.診療年月日.Substring(4, 2))
                            {
                                case "01":
                                    sheet1.ColumnHeaders[sheet1.MaxColumns - 1].BackColor = System.Drawing.Color.LightBlue;
                                    break;
                                case "02":
                                    sheet1.ColumnHeaders[sheet1.MaxColumns - 1].BackColor = System.Drawing.Color.LightCoral;
                                    break;
                                case "03":
                                    sheet1.ColumnHeaders[sheet1.MaxColumns - 1].BackColor = System.Drawing.Color.LightCyan;
                                    break;
                                case "04":
                                    sheet1.ColumnHeaders[sheet1.MaxColumns - 1].BackColor = System.Drawing.Color.LightGoldenrodYellow;
                                    break;
                                case "05":
                                    sheet1.ColumnHeaders[sheet1.MaxColumns - 1].BackColor = System.Drawing.Color.LightGreen;
                                    break;
                                case "06":
                                    sheet1.ColumnHeaders[sheet1.MaxColumns - 1].BackColor = System.Drawing.Color.LightGray;
                                    break;
                                case "07":
                                    sheet1.ColumnHeaders[sheet1.MaxColumns - 1].BackColor = System.Drawing.Color.LightPink;
                                    break;
                                case "08":
                                    sheet1.ColumnHeaders[sheet1.MaxColumns - 1].BackColor = System.Drawing.Color.LightSalmon;
                                    break;
                                case "09":
                                    sheet1.ColumnHeaders[sheet1.MaxColumns - 1].BackColor = System.Drawing.Color.LightSeaGreen;
                                    break;
                                case "10":
                                    sheet1.ColumnHeaders[sheet1.MaxColumns - 1].BackColor = System.Drawing.Color.LightSkyBlue;
                                    break;
                                case "11":
                                    sheet1.ColumnHeaders[sheet1.MaxColumns - 1].BackColor = System.Drawing.Color.LightSlateGray;
                                    break;
                                case "12":
                                    sheet1.ColumnHeaders[sheet1.MaxColumns - 1].BackColor = System.Drawing.Color.LightSteelBlue;
                                    break;
                            }
                            sheet1.ColumnHeaders[sheet1.MaxColumns - 1].AlignHorizontal = AlignHorizontal.Right;
                            Ls8 = 共変.環境.診療年月日.Substring(0, 4);
                        }

                        if (LI回数 > 0)
                        {//データが存在したら
                            // New rows go at the bottom; Vi walks the new sheet rows while Vj
                            // walks ta01 in step.
                            sheet1.MaxRows = sheet1.MaxRows + LI回数;
                            Vi = sheet1.MaxRows - LI回数;
                            Vj = 0;
                            while (Vi < sheet1.MaxRows)
                            {
                                // The visit column for this batch is always the last one, added
                                // just above for the same history entry.
                                LI列 = sheet1.MaxColumns - 1;

                                // Maps 区分 to a sort prefix, giving 内服 and 頓服 the same one. Any
                                // other 区分 keeps the prefix of the previous row, or an empty one
                                // for the first row.
                                switch (ta01[Vj].N05_区分)
                                {
                                    case "内服":
                                        Ls9CSV = "01";
                                        break;
                                    case "頓服":
                                        Ls9CSV = "01";
                                        break;
                                    case "外用":
                                        Ls9CSV = "03";
                                        break;
                                    case "注射":
                                        Ls9CSV = "04";
                                        break;
                                }

                                //名称作成
                                if (radioButtonカルテ.Checked == true)
                                {
                                    // In 診療毎 mode the key is prefix + カルテNO + name, grouping rows
                                    // by visit within each prefix; in 薬毎 mode it is prefix + name
                                    // + カルテNO, grouping by drug. Prefix "01", number K and name A
                                    // give "01KA" or "01AK".
                                    Ls_VX = Ls9CSV + ta01[Vj].N02_カルテNO + ta01[Vj].N10_名称;
                                }
                                else
                                {
                                    Ls_VX = Ls9CSV + ta01[Vj].N10_名称 + ta01[Vj].N02_カルテNO;
                                }
                                //ダミー
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_ダミー, Vi, Ls_VX);
                                //区分
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_区分, Vi, ta01[Vj].N05_区分);
                                //名称
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_名称, Vi, ta01[Vj].N10_名称);
                                //区分
                                共通部品.Sheet項目設定(ref sheet1, 取得用Mc表1_区分, Vi, ta01[Vj].N05_区分);
                                //名称
                                共通部品.Sheet項目設定(ref sheet1, 取得用Mc表1_名称, Vi, ta01[Vj].N10_名称);
                                //使用量
                                Ls_VX = ta01[Vj].N14_数量 + ta01[Vj].N12_単位;
                                // 使用量 shows 数量 and 単位 joined, while separate hidden columns keep
                                // them apart for copying back.
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_使用量, Vi, Ls_VX);
                                //単位
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_単位, Vi, ta01[Vj].N12_単位);
                                //回数
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_回数, Vi, ta01[Vj].N15_回数);
                                //コード
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_コード, Vi, ta01[Vj].N04_コード);
                                //金額1_現金額
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_金額1_現金額, Vi, ta01[Vj].N07_金額1_現金額);
                                //厚生
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_厚生, Vi, ta01[Vj].N09_厚生);
                                //単位_コード
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_単位_コード, Vi, ta01[Vj].N11_単位_コード);
                                //麻毒
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_麻毒, Vi, ta01[Vj].N13_麻毒);
                                //数量
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_数量, Vi, ta01[Vj].N14_数量);
                                //用法コード
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_用法コード, Vi, ta01[Vj].N16_用法コード);
                                //用法
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_用法, Vi, ta01[Vj].N17_用法);
                                //用法コメント
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_用法コメント, Vi, ta01[Vj].N18_用法コメント);
                                //院内外
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_院内外, Vi, ta01[Vj].N20_院内外);
                                //粉末化
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_粉末化, Vi, ta01[Vj].N21_粉末化);
                                //保険
                                共通部品.Sheet項目設定(ref sheet1, Mc表1_保険, Vi, ta01[Vj].N23_保険);
                                //データ
                                共通部品.Sheet項目設定(ref sheet1, LI列, Vi, ta01[Vj].N15_回数);
                                sheet1.Columns[LI列].AlignHorizontal = AlignHorizontal.Right;

                                Vi = Vi + 1;
                                Vj = Vj + 1;
                            }
                        }
                        // LI counts every history entry on or before the picked day, including
                        // those with no kept orders, and the loop stops after 20 of them.
                        LI = LI + 1;
                    }

                    if (LI >= Mc表1_日回数)
                    {//最大数
                        break;
                    }
                }
                // Sorting on the dummy key orders rows by prefix, then by visit or drug as set by
                // the radio buttons; the merges run after the sort, so they see the final row
                // order.
                共通部品.Sheetソート(ref sheet1, Mc表1_ダミー, "昇順");

                共通部品.SheetAutoColumnMerge(ref sheet1, Mc表1_区分);
                共通部品.SheetAutoColumnMerge(ref sheet1, Mc表1_名称);
                共通部品.SheetAutoColumnMerge(ref sheet1, Mc表1_使用量);
                共通部品.SheetAutoColumnMerge(ref sheet1, Mc表1_単位);

                // Restores the saved environment, so the rest of the program sees the current
                // visit again.
                共変.環境.診療年月日 = Ls_初期年;
                共変.環境.診療カルテNO = Ls_初期月;
                共変.環境.診療カルテ枝番 = Ls9;

                sheet1.Redraw = true;
            }
            catch (Exception e)
            {
                共通処理.ErrProc(Name + "データ取得", e.Message);
            }
        }

		private void UserControl処方歴_Load(object sender, System.EventArgs e)
		{
            this.Show();
        }

        /// <summary>
        /// On every layout pass, keeps the condition box at the top-left and makes the grid fill
        /// the rest of the control.
        /// </summary>
        private void UserControl処方歴_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			groupBox条件.Left           = 0;
			groupBox条件.Top            = 0;
			workBook編集.Left           = 0;
			workBook編集.Top            = groupBox条件.Height;
			workBook編集.Width          = this.Width;
			workBook編集.Height         = this.Height - groupBox条件.Height;
		}

		/// <summary>
		/// Picking a date rebuilds the list with that day as the upper bound.
		/// </summary>
		private void dateTimePicker1_CloseUp(object sender, EventArgs e)
		{
            一覧表示();
		}

		/// <summary>
		/// Switching mode rebuilds the list, since the mode changes the sort key and so the row
		/// order.
		/// </summary>
		private void radioButtonカルテ_Click(object sender, EventArgs e)
		{
            一覧表示();
		}

		private void radioButton薬_Click(object sender, EventArgs e)
		{
            一覧表示();
		}


        /// <summary>
        /// Copies the selected rows into a new 共変.オーダDO処理用 array and raises OnDO_Click; declining
        /// the confirmation leaves the shared array unchanged.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Vi first counts the selected rows to size the array and is then reused as the write
            // index.
            Int32 Vi = 0;
            // Any exception here, including one raised by a subscriber, is discarded without a
            // message, unlike the other methods, which report through ErrProc.
            try
            {
                Int32 Vj = 0;
                Int32 Vk = 0;
                selectedrow = new bool[sheet1.MaxRows];

                for (Vj = 0; Vj < sheet1.MaxRows; Vj++)
                {
                    // A row counts as selected only when its header is LightBlue, the colour that
                    // sheet1_Click sets.
                    if (sheet1.RowHeaders[Vj].BackColor == Color.LightBlue)
                    {
                        selectedrow[Vj] = true;
                        Vi = Vi + 1;
                    }
                    else
                    {
                        selectedrow[Vj] = false;
                    }
                }

                if (MessageBox.Show("選択されたオーダーを本日のオーダーに登録してよろしいですか？",
                   "選択DO",
                   MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }

                共変.オーダDO処理用 = new 共構_オーダ[Vi];
                Vi = 0;

                for (Vk = 0; Vk < sheet1.MaxRows; Vk++)
                {
                    if (selectedrow[Vk] == true)
                    {
                        // Fields the sheet does not carry are set empty. コード and 単位_コード are
                        // cleared too but then overwritten from the sheet, and 回数 comes from the
                        // hidden column holding the count summed per visit.
                        共変.オーダDO処理用[Vi].N08_定期フラグ      = "";
                        共変.オーダDO処理用[Vi].N06_混剤区分番号    = "";
                        共変.オーダDO処理用[Vi].N06_混剤区分番号    = "";
                        共変.オーダDO処理用[Vi].N11_単位_コード     = "";
                        共変.オーダDO処理用[Vi].N22_混剤            = "";
                        共変.オーダDO処理用[Vi].N19_コメント        = "";

                        共変.オーダDO処理用[Vi].N04_コード          = "";
                        共変.オーダDO処理用[Vi].N24_グループ番号    = "";
                        //コード
                        共通部品.Sheet項目取得_文字(sheet1, Mc表1_コード, Vk, ref 共変.オーダDO処理用[Vi].N04_コード);
                        //区分
                        共通部品.Sheet項目取得_文字(sheet1, 取得用Mc表1_区分, Vk, ref 共変.オーダDO処理用[Vi].N05_区分);
                        //金額1_現金額
                        共通部品.Sheet項目取得_文字(sheet1, Mc表1_金額1_現金額, Vk, ref 共変.オーダDO処理用[Vi].N07_金額1_現金額);
                        //厚生
                        共通部品.Sheet項目取得_文字(sheet1, Mc表1_厚生, Vk, ref 共変.オーダDO処理用[Vi].N09_厚生);
                        //単位_コード
                        共通部品.Sheet項目取得_文字(sheet1, Mc表1_単位_コード, Vk, ref 共変.オーダDO処理用[Vi].N11_単位_コード);
                        //名称
                        共通部品.Sheet項目取得_文字(sheet1, 取得用Mc表1_名称, Vk, ref 共変.オーダDO処理用[Vi].N10_名称);
                        //単位
                        共通部品.Sheet項目取得_文字(sheet1, Mc表1_単位, Vk, ref 共変.オーダDO処理用[Vi].N12_単位);
                        //麻毒
                        共通部品.Sheet項目取得_文字(sheet1, Mc表1_麻毒, Vk, ref 共変.オーダDO処理用[Vi].N13_麻毒);
                        //数量
                        共通部品.Sheet項目取得_文字(sheet1, Mc表1_数量, Vk, ref 共変.オーダDO処理用[Vi].N14_数量);
                        //用法コード
                        共通部品.Sheet項目取得_文字(sheet1, Mc表1_用法コード, Vk, ref 共変.オーダDO処理用[Vi].N16_用法コード);
                        //用法
                        共通部品.Sheet項目取得_文字(sheet1, Mc表1_用法, Vk, ref 共変.オーダDO処理用[Vi].N17_用法);
                        //用法コメント
                        共通部品.Sheet項目取得_文字(sheet1, Mc表1_用法コメント, Vk, ref 共変.オーダDO処理用[Vi].N18_用法コメント);
                        //院内外
                        共通部品.Sheet項目取得_文字(sheet1, Mc表1_院内外, Vk, ref 共変.オーダDO処理用[Vi].N20_院内外);
                        //粉末化
                        共通部品.Sheet項目取得_文字(sheet1, Mc表1_粉末化, Vk, ref 共変.オーダDO処理用[Vi].N21_粉末化);
                        //保険
                        共通部品.Sheet項目取得_文字(sheet1, Mc表1_保険, Vk, ref 共変.オーダDO処理用[Vi].N23_保険);
                        //回数
                        共通部品.Sheet項目取得_文字(sheet1, Mc表1_回数, Vk, ref 共変.オーダDO処理用[Vi].N15_回数);

                        Vi = Vi + 1;
                    }
                }

                //電カル画面に呼出すイベント
                OnDO_ClickHandler();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Toggles the active row: LightBlue marks it selected, and clearing it copies the ダミー
        /// column header colour back as the unselected colour.
        /// </summary>
        private void sheet1_Click(object sender, EventArgs e)
        {
            Int32 Vi = sheet1.ActivePosition.Row;
            Int32 Vj = sheet1.ActivePosition.Column;

            if (Vi >= 0 && Vj >= 0)
            {
                if (sheet1.RowHeaders[Vi].BackColor == Color.LightBlue)
                {
                    sheet1.RowHeaders[Vi].BackColor = sheet1.ColumnHeaders[Mc表1_ダミー].BackColor;
                }
                else
                {
                    sheet1.RowHeaders[Vi].BackColor = System.Drawing.Color.LightBlue;
                }

                // Any cell click enables button1, and it stays enabled even if later clicks clear
                // every selection; button1_Click then builds an empty array.
                button1.Enabled = true;
            }
        }
    }
}
