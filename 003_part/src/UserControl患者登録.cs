/*
 * Shows and edits one patient's registration record in four ElTabelle grids: a one-column detail
 * sheet, a contact sheet of postal codes, addresses, phones and mails, a protected insurance list,
 * and a protected public-expense list tied to the selected insurance row. The host calls 初期処理
 * first. It sets reference mode from the permission value and the exclusion result, loads data
 * through 共通処理F.CsvRead into the shared 共変 arrays, copies one patient into the Mk buffers and then
 * into the cells. The 終了 button reads the cells back into the same buffers, validates them, writes
 * them through 共通処理F.CsvWrite, calls 共通処理F.排他解除 and raises event画面遷移. Mbl排他Flg, set at start,
 * governs cell locking, the row buttons and whether saving is offered.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using GrapeCity.Win.ElTabelle;
using GrapeCity.Win.ElTabelle.Editors;

namespace 電子カルテ
{
	/// <summary>
	/// UserControl患者登録 の概要の説明です。
	/// </summary>
	public class UserControl患者登録 : System.Windows.Forms.UserControl
	{
		#region コンポーネント間でのイベント送受信用
		/// <summary>
		/// Raised by button終了_Click after any save, passing the click's EventArgs; nothing is
		/// raised when no handler is attached.
		/// </summary>
		public EventHandler event画面遷移;
		#endregion

		#region 定数
		/// <summary>
		/// Row indices of sheet全体, which has a single value column; 一覧表示_全体_初期 sizes it to Mc表1_妊産婦
		/// + 1 = 8 rows, so a new row constant needs MaxRows raised to match.
		/// </summary>
		private const int Mc表1_患者ID = 0;
		private const int Mc表1_名称 = 1;
		private const int Mc表1_カナ = 2;
		private const int Mc表1_性別 = 3;
		private const int Mc表1_生年月日 = 4;
		private const int Mc表1_血液型 = 5;
		private const int Mc表1_血液型_RH = 6;
		private const int Mc表1_妊産婦 = 7;

		/// <summary>
		/// Row indices of sheet住所; the 20 rows set in 一覧表示_全体_初期 equal Mc表2_メール5 + 1, and each
		/// index pairs with one Mk患者連絡先 field both when filling and when reading back.
		/// </summary>
		private const int Mc表2_郵便番号1 = 0;
		private const int Mc表2_住所1 = 1;
		private const int Mc表2_郵便番号2 = 2;
		private const int Mc表2_住所2 = 3;
		private const int Mc表2_郵便番号3 = 4;
		private const int Mc表2_住所3 = 5;
		private const int Mc表2_郵便番号4 = 6;
		private const int Mc表2_住所4 = 7;
		private const int Mc表2_郵便番号5 = 8;
		private const int Mc表2_住所5 = 9;
		private const int Mc表2_電話番号1 = 10;
		private const int Mc表2_電話番号2 = 11;
		private const int Mc表2_電話番号3 = 12;
		private const int Mc表2_電話番号4 = 13;
		private const int Mc表2_電話番号5 = 14;
		private const int Mc表2_メール1 = 15;
		private const int Mc表2_メール2 = 16;
		private const int Mc表2_メール3 = 17;
		private const int Mc表2_メール4 = 18;
		private const int Mc表2_メール5 = 19;

		/// <summary>
		/// Column indices of sheet保険, which holds one row per insurance record; MaxColumns is
		/// Mc表3_外来時負担率 + 1 = 10.
		/// </summary>
		private const int Mc表3_被保険者情報_氏名 = 0;
		private const int Mc表3_健康保険種別 = 1;
		private const int Mc表3_健康保険者番号 = 2;
		private const int Mc表3_被保険者記号 = 3;
		private const int Mc表3_被保険者番号 = 4;
		private const int Mc表3_本人家族区分 = 5;
		private const int Mc表3_開始日 = 6;
		private const int Mc表3_有効期限 = 7;
		private const int Mc表3_入院時負担率 = 8;
		private const int Mc表3_外来時負担率 = 9;

		/// <summary>
		/// Column indices of sheet公費; MaxColumns is Mc表4_公費負担率 + 1 = 6.
		/// </summary>
		private const int Mc表4_公費負担名称 = 0;
		private const int Mc表4_公費負担者番号 = 1;
		private const int Mc表4_公費受給者番号 = 2;
		private const int Mc表4_公費開始日 = 3;
		private const int Mc表4_公費有効期限 = 4;
		private const int Mc表4_公費負担率 = 5;
		#endregion

		#region Private 変数
		private System.Windows.Forms.GroupBox groupBox検索;
		private System.Windows.Forms.Button button行削除;
		private System.Windows.Forms.Button button下;
		private System.Windows.Forms.Button button上;
		private System.Windows.Forms.Button button行追加;

		private System.Windows.Forms.Button button終了;
		private GrapeCity.Win.ElTabelle.WorkBook workBook公費;
		private GrapeCity.Win.ElTabelle.WorkBook workBook編集;
		/// <summary>
		/// Keeps the IME object of sheet全体 whose ResultString handler has been attached; comparing
		/// against it stops the handler from being added a second time.
		/// </summary>
		private GrapeCity.Win.ElTabelle.ImeHandler Furigana1;
		#endregion



		/// <summary>
		/// Title and patient ID given to 初期処理; joined they form the exclusion key used by both 排他設定
		/// and 排他解除, and an empty Ms患者ID marks a new patient in the duplicate and rename checks.
		/// </summary>
		private string Msタイトル;
		private string Ms患者ID;
		/// <summary>
		/// True means reference mode: every cell is locked, the row buttons are disabled, and 終了
		/// skips both saving and 排他解除.
		/// </summary>
		private bool   Mbl排他Flg;

		/// <summary>
		/// Working copies of one patient's records: 一覧表示_全体 fills them from 共変, データ取得_Sheet
		/// overwrites them from the cells, and 登録処理 copies them back into 共変 before writing.
		/// </summary>
		private 共構_患者情報1 Mk患者情報1;
		private 共構_患者情報2 Mk患者情報2;
		private 共構_患者連絡先 Mk患者連絡先;
		private 共構_患者保険 Mk患者保険;
		private 共構_患者保険_公費 Mk患者保険_公費;

		private System.Windows.Forms.Label label1;
		private GrapeCity.Win.ElTabelle.Sheet sheet全体;
		private GrapeCity.Win.ElTabelle.Sheet sheet住所;
		private GrapeCity.Win.ElTabelle.Sheet sheet保険;
		private GrapeCity.Win.ElTabelle.Sheet sheet公費;
	
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UserControl患者登録()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserControl患者登録));
			this.groupBox検索 = new System.Windows.Forms.GroupBox();
			this.button行削除 = new System.Windows.Forms.Button();
			this.button下 = new System.Windows.Forms.Button();
			this.button上 = new System.Windows.Forms.Button();
			this.button行追加 = new System.Windows.Forms.Button();
			this.button終了 = new System.Windows.Forms.Button();
			this.workBook編集 = new GrapeCity.Win.ElTabelle.WorkBook();
			this.sheet全体 = new GrapeCity.Win.ElTabelle.Sheet();
			this.sheet住所 = new GrapeCity.Win.ElTabelle.Sheet();
			this.sheet保険 = new GrapeCity.Win.ElTabelle.Sheet();
			this.workBook公費 = new GrapeCity.Win.ElTabelle.WorkBook();
			this.sheet公費 = new GrapeCity.Win.ElTabelle.Sheet();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox検索.SuspendLayout();
			this.workBook編集.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sheet全体)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sheet住所)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sheet保険)).BeginInit();
			this.workBook公費.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sheet公費)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox検索
			// 
			this.groupBox検索.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.groupBox検索.Controls.Add(this.button行削除);
			this.groupBox検索.Controls.Add(this.button下);
			this.groupBox検索.Controls.Add(this.button上);
			this.groupBox検索.Controls.Add(this.button行追加);
			this.groupBox検索.Location = new System.Drawing.Point(48, 32);
			this.groupBox検索.Name = "groupBox検索";
			this.groupBox検索.Size = new System.Drawing.Size(560, 64);
			this.groupBox検索.TabIndex = 7;
			this.groupBox検索.TabStop = false;
			// 
			// button行削除
			// 
			this.button行削除.BackColor = System.Drawing.Color.Silver;
			this.button行削除.Location = new System.Drawing.Point(400, 32);
			this.button行削除.Name = "button行削除";
			this.button行削除.Size = new System.Drawing.Size(96, 24);
			this.button行削除.TabIndex = 3;
			this.button行削除.Text = "行削除";
			this.button行削除.Click += new System.EventHandler(this.button行削除_Click);
			// 
			// button下
			// 
			this.button下.BackColor = System.Drawing.Color.Silver;
			this.button下.Location = new System.Drawing.Point(504, 32);
			this.button下.Name = "button下";
			this.button下.Size = new System.Drawing.Size(40, 24);
			this.button下.TabIndex = 5;
			this.button下.Text = "下";
			this.button下.Click += new System.EventHandler(this.button下_Click);
			// 
			// button上
			// 
			this.button上.BackColor = System.Drawing.Color.Silver;
			this.button上.Location = new System.Drawing.Point(504, 8);
			this.button上.Name = "button上";
			this.button上.Size = new System.Drawing.Size(40, 24);
			this.button上.TabIndex = 4;
			this.button上.Text = "上";
			this.button上.Click += new System.EventHandler(this.button上_Click);
			// 
			// button行追加
			// 
			this.button行追加.BackColor = System.Drawing.Color.Silver;
			this.button行追加.Location = new System.Drawing.Point(400, 8);
			this.button行追加.Name = "button行追加";
			this.button行追加.Size = new System.Drawing.Size(96, 24);
			this.button行追加.TabIndex = 2;
			this.button行追加.Text = "行追加";
			this.button行追加.Click += new System.EventHandler(this.button行追加_Click);
			// 
			// button終了
			// 
			this.button終了.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button終了.BackColor = System.Drawing.Color.Silver;
			this.button終了.Location = new System.Drawing.Point(672, 8);
			this.button終了.Name = "button終了";
			this.button終了.Size = new System.Drawing.Size(96, 24);
			this.button終了.TabIndex = 8;
			this.button終了.Text = "終了";
			this.button終了.Click += new System.EventHandler(this.button終了_Click);
			// 
			// workBook編集
			// 
			this.workBook編集.Controls.Add(this.sheet全体);
			this.workBook編集.Controls.Add(this.sheet住所);
			this.workBook編集.Controls.Add(this.sheet保険);
			this.workBook編集.Location = new System.Drawing.Point(40, 112);
			this.workBook編集.Name = "workBook編集";
			this.workBook編集.Size = new System.Drawing.Size(576, 280);
			this.workBook編集.TabIndex = 9;
			this.workBook編集.SheetIndexChanged += new System.EventHandler(this.OnSheetIndexChanged);
			// 
			// sheet全体
			// 
			this.sheet全体.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet全体.Data")));
			this.sheet全体.Location = new System.Drawing.Point(2, 2);
			this.sheet全体.Name = "sheet全体";
			this.sheet全体.Size = new System.Drawing.Size(556, 260);
			this.sheet全体.TabIndex = 0;
			this.sheet全体.Text = "詳細";
			this.sheet全体.VScrollCount = 1;
			// 
			// sheet住所
			// 
			this.sheet住所.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet住所.Data")));
			this.sheet住所.Location = new System.Drawing.Point(2, 2);
			this.sheet住所.Name = "sheet住所";
			this.sheet住所.Size = new System.Drawing.Size(556, 260);
			this.sheet住所.TabIndex = 1;
			this.sheet住所.Text = "連絡先";
			this.sheet住所.VScrollCount = 1;
			// 
			// sheet保険
			// 
			this.sheet保険.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet保険.Data")));
			this.sheet保険.Location = new System.Drawing.Point(2, 2);
			this.sheet保険.Name = "sheet保険";
			this.sheet保険.Size = new System.Drawing.Size(556, 260);
			this.sheet保険.TabIndex = 2;
			this.sheet保険.Text = "保険";
			this.sheet保険.VScrollCount = 1;
			this.sheet保険.Click += new System.EventHandler(this.sheet保険_Click);
			// 
			// workBook公費
			// 
			this.workBook公費.Controls.Add(this.sheet公費);
			this.workBook公費.Location = new System.Drawing.Point(40, 400);
			this.workBook公費.Name = "workBook公費";
			this.workBook公費.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.workBook公費.Size = new System.Drawing.Size(416, 128);
			this.workBook公費.TabIndex = 10;
			// 
			// sheet公費
			// 
			this.sheet公費.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet公費.Data")));
			this.sheet公費.Location = new System.Drawing.Point(2, 2);
			this.sheet公費.Name = "sheet公費";
			this.sheet公費.Size = new System.Drawing.Size(396, 108);
			this.sheet公費.TabIndex = 3;
			this.sheet公費.Text = "公費";
			this.sheet公費.VScrollCount = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(432, 23);
			this.label1.TabIndex = 11;
			// 
			// UserControl患者登録
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.workBook公費);
			this.Controls.Add(this.workBook編集);
			this.Controls.Add(this.button終了);
			this.Controls.Add(this.groupBox検索);
			this.Name = "UserControl患者登録";
			this.Size = new System.Drawing.Size(784, 576);
			this.Load += new System.EventHandler(this.UserControl患者登録_Load);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.UserControl患者登録_Layout);
			this.groupBox検索.ResumeLayout(false);
			this.workBook編集.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sheet全体)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sheet住所)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sheet保険)).EndInit();
			this.workBook公費.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sheet公費)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region 初期処理
		/// <summary>
		/// Entry point the host must call after creating the control; Vs患者ID may be empty for a new
		/// registration. An exclusion result other than 0 or 1 returns before anything is loaded,
		/// leaving the sheets as the designer built them. A permission value other than ○ or △ sets
		/// no mode and calls no exclusion, so the flag keeps its current value, false on a new
		/// control.
		/// </summary>
		public void 初期処理(string Vsタイトル, string Vs患者ID)
		{
			try
			{
				int iRtn;
				string Ls;

				string Work_端末名 = "";
				string Work_利用者名  = "";

				Msタイトル = Vsタイトル;
				Ms患者ID = Vs患者ID;

                switch (共変.権限.N01_患者登録)
                {
                    case "○":
						// 0 means edit mode; 1 means the key is already held by another terminal,
						// so the terminal and user names returned through ref are shown and the
						// screen opens in reference mode.
						iRtn = 共通処理F.排他設定(Msタイトル + Ms患者ID, ref Work_端末名, ref Work_利用者名);
						switch (iRtn)
						{
							case 0:
								Mbl排他Flg = false;
								break;
							case 1:
								Mbl排他Flg = true;
								Ls = "他端末でこの患者を利用しています。\n";
								Ls = Ls + "参照モードで処理を行います。\n\n";
								Ls = Ls + "マシン名：" + Work_端末名 + "\n";
								Ls = Ls + "利用者名：" + Work_利用者名;
								MessageBox.Show(Ls, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
								break;
							default:
								return;
						}
						break;
                    // △ opens in reference mode without calling 排他設定, and 終了 skips 排他解除 in that
                    // mode, so no key is taken or released.
                    case "△":
						Mbl排他Flg = true;
						Ls = "参照モードで処理を行います。\n\n";
						MessageBox.Show(Ls);
						break;
                }

				共通処理F.CsvRead(241);    // 郵便番号ﾃﾞｰﾀ
				共通処理F.CsvRead(242);    // 病院基本情報
				共通処理F.CsvRead(243);    // 市町村ﾃﾞｰﾀ

				workBook編集.ActiveSheetIndex = 0;
				groupBox検索.Update();

				// Order matters: the layout must size rows and columns before 一覧表示_全体 writes
				// cells, and 検索条件_初期設定 reads the Mbl排他Flg set above.
				一覧表示_全体_初期();
				一覧表示_全体();
				検索条件_初期設定();
			}
			catch( Exception e )
			{
				// Exceptions go to 共通処理.ErrProc with the control and method name and are not
				// rethrown, so the caller sees a normal return; every method here follows the same
				// pattern.
				共通処理.ErrProc( this.Name + "初期処理", e.Message );
			}
		}

		private void 一覧表示_全体_初期()
		{
			try
			{
				// The workbook stays hidden while rows, editors and captions are rebuilt so partly
				// built grids are not drawn.
				workBook編集.Visible = false;

				// Setting MaxRows to 0 first drops cells left from an earlier build before the
				// eight rows are recreated.
				sheet全体.MaxRows = 0;
				sheet全体.MaxRows = Mc表1_妊産婦 + 1;
				sheet全体.MaxColumns = 1;

				sheet全体.Columns[0].Width = 150;
				sheet全体.ColumnHeaders[0].Caption = "";

				sheet全体.RowHeaders.SetAllColumnsWidth(100);
				sheet全体.RowHeaders[Mc表1_患者ID].Caption = "患者ID";
				sheet全体.RowHeaders[Mc表1_名称].Caption = "名称";
				sheet全体.RowHeaders[Mc表1_カナ].Caption = "カナ";
				sheet全体.RowHeaders[Mc表1_性別].Caption = "性別";
				sheet全体.RowHeaders[Mc表1_生年月日].Caption = "生年月日";
				sheet全体.RowHeaders[Mc表1_血液型].Caption = "血液型";
				sheet全体.RowHeaders[Mc表1_血液型_RH].Caption = "血液型_RH";
				sheet全体.RowHeaders[Mc表1_妊産婦].Caption = "妊産婦";

				一覧表示_全体_初期コンボ(Mc表1_性別);      // 性別設定
				一覧表示_全体_初期コンボ(Mc表1_血液型);    // 血液型
				一覧表示_全体_初期コンボ(Mc表1_血液型_RH); // 血液型_RH
				一覧表示_全体_初期コンボ(Mc表1_妊産婦);    // 妊産婦

				// 生年月日セル
				GrapeCity.Win.ElTabelle.Editors.DateEditor LeditorDt = new DateEditor();
				// This yyyyMMdd editor is replaced by the 年月日 display pattern in 一覧表示_全体 right
				// after.
				LeditorDt.Format = new DateFormat("yyyyMMdd", "", "");
				LeditorDt.DisplayFormat = new DateDisplayFormat("yyyyMMdd", "", "");
				LeditorDt.ShowDropDown = Visibility.Visible ;
				sheet全体.Rows[Mc表1_生年月日].Editor = LeditorDt;
		
				sheet全体.Rows[Mc表1_患者ID].ImeMode = ImeMode.Off ;	// 英数モード
				sheet全体.Rows[Mc表1_名称].ImeMode = ImeMode.Hiragana ;	// かなモード
				sheet全体.Rows[Mc表1_カナ].ImeMode = ImeMode.KatakanaHalf ;	// カタカナ半角モード
				sheet全体.Rows[Mc表1_生年月日].ImeMode = ImeMode.Off ;	// 英数モード
				// Ime is read from the sheet on each call; the handler is attached only when that
				// instance differs from the stored one, so repeated calls do not fire
				// Furigana1_ResultString twice per input.
				if (!sheet全体.Ime.Equals(Furigana1))
				{
					Furigana1 = sheet全体.Ime;
					Furigana1.ResultString += new ResultStringEventHandler(Furigana1_ResultString);
				}
						
				GrapeCity.Win.ElTabelle.Editors.MaskEditor LmeMaskEdit = new MaskEditor();
				sheet全体.Rows[Mc表1_カナ].Editor = LmeMaskEdit;

				// 住所
				sheet住所.MaxRows = 0;
				sheet住所.MaxColumns = 1;
				sheet住所.MaxRows = 20;
				sheet住所.RowHeaders.SetAllColumnsWidth(30);
				sheet住所.Columns[0].Width = 250;
				sheet住所.ColumnHeaders[0].Caption = "";
				// This later call is the one that takes effect, giving the row headers a width of
				// 100.
				sheet住所.RowHeaders.SetAllColumnsWidth(100);
				sheet住所.RowHeaders[Mc表2_郵便番号1].Caption = "郵便番号１";
				sheet住所.RowHeaders[Mc表2_郵便番号2].Caption = "郵便番号２";
				sheet住所.RowHeaders[Mc表2_郵便番号3].Caption = "郵便番号３";
				sheet住所.RowHeaders[Mc表2_郵便番号4].Caption = "郵便番号４";
				sheet住所.RowHeaders[Mc表2_郵便番号5].Caption = "郵便番号５";
				sheet住所.RowHeaders[Mc表2_住所1].Caption = "住所１";
				sheet住所.RowHeaders[Mc表2_住所2].Caption = "住所２";
				sheet住所.RowHeaders[Mc表2_住所3].Caption = "住所３";
				sheet住所.RowHeaders[Mc表2_住所4].Caption = "住所４";
				sheet住所.RowHeaders[Mc表2_住所5].Caption = "住所５";
				sheet住所.RowHeaders[Mc表2_電話番号1].Caption = "電話番号１";
				sheet住所.RowHeaders[Mc表2_電話番号2].Caption = "電話番号２";
				sheet住所.RowHeaders[Mc表2_電話番号3].Caption = "電話番号３";
				sheet住所.RowHeaders[Mc表2_電話番号4].Caption = "電話番号４";
				sheet住所.RowHeaders[Mc表2_電話番号5].Caption = "電話番号５";
				sheet住所.RowHeaders[Mc表2_メール1].Caption = "メール１";
				sheet住所.RowHeaders[Mc表2_メール2].Caption = "メール２";
				sheet住所.RowHeaders[Mc表2_メール3].Caption = "メール３";
				sheet住所.RowHeaders[Mc表2_メール4].Caption = "メール４";
				sheet住所.RowHeaders[Mc表2_メール5].Caption = "メール５";

				sheet住所.Rows[Mc表2_郵便番号1].ImeMode = ImeMode.Off ;	// 英数モード
				sheet住所.Rows[Mc表2_郵便番号2].ImeMode = ImeMode.Off ;	// 英数モード
				sheet住所.Rows[Mc表2_郵便番号3].ImeMode = ImeMode.Off ;	// 英数モード
				sheet住所.Rows[Mc表2_郵便番号4].ImeMode = ImeMode.Off ;	// 英数モード
				sheet住所.Rows[Mc表2_郵便番号5].ImeMode = ImeMode.Off ;	// 英数モード
				sheet住所.Rows[Mc表2_住所1].ImeMode = ImeMode.Hiragana ;		// かなモード
				sheet住所.Rows[Mc表2_住所2].ImeMode = ImeMode.Hiragana ;		// かなモード
				sheet住所.Rows[Mc表2_住所3].ImeMode = ImeMode.Hiragana ;		// かなモード
				sheet住所.Rows[Mc表2_住所4].ImeMode = ImeMode.Hiragana ;		// かなモード
				sheet住所.Rows[Mc表2_住所5].ImeMode = ImeMode.Hiragana ;		// かなモード
				sheet住所.Rows[Mc表2_電話番号1].ImeMode = ImeMode.Off ;	// 英数モード
				sheet住所.Rows[Mc表2_電話番号2].ImeMode = ImeMode.Off ;	// 英数モード
				sheet住所.Rows[Mc表2_電話番号3].ImeMode = ImeMode.Off ;	// 英数モード
				sheet住所.Rows[Mc表2_電話番号4].ImeMode = ImeMode.Off ;	// 英数モード
				sheet住所.Rows[Mc表2_電話番号5].ImeMode = ImeMode.Off ;	// 英数モード
				sheet住所.Rows[Mc表2_メール1].ImeMode = ImeMode.Off ;		// 英数モード
				sheet住所.Rows[Mc表2_メール2].ImeMode = ImeMode.Off ;		// 英数モード
				sheet住所.Rows[Mc表2_メール3].ImeMode = ImeMode.Off ;		// 英数モード
				sheet住所.Rows[Mc表2_メール4].ImeMode = ImeMode.Off ;		// 英数モード
				sheet住所.Rows[Mc表2_メール5].ImeMode = ImeMode.Off ;		// 英数モード

				//保険

				sheet保険.MaxRows = 0;
				sheet保険.MaxColumns = 0 ;                                                       
				sheet保険.MaxColumns = Mc表3_外来時負担率 + 1;                                                       
				sheet保険.RowHeaders.SetAllColumnsWidth(30) ;
				sheet保険.Columns[Mc表3_被保険者情報_氏名].Width = 90;
				sheet保険.Columns[Mc表3_健康保険種別].Width = 55;
				sheet保険.Columns[Mc表3_健康保険者番号].Width = 70;
				sheet保険.Columns[Mc表3_被保険者記号].Width = 60;
				sheet保険.Columns[Mc表3_被保険者番号].Width = 60;
				sheet保険.Columns[Mc表3_本人家族区分].Width = 55;
				sheet保険.Columns[Mc表3_開始日].Width = 70;
				sheet保険.Columns[Mc表3_有効期限].Width = 70;
				sheet保険.Columns[Mc表3_入院時負担率].Width = 80;
				sheet保険.Columns[Mc表3_外来時負担率].Width = 80;

				// All ten columns are locked and the sheet is protected, so insurance rows are
				// display-only on this screen.
				sheet保険.Columns[Mc表3_被保険者情報_氏名].Lock = true ;
				sheet保険.Columns[Mc表3_健康保険種別].Lock = true ;
				sheet保険.Columns[Mc表3_健康保険者番号].Lock = true ;
				sheet保険.Columns[Mc表3_被保険者記号].Lock = true ;
				sheet保険.Columns[Mc表3_被保険者番号].Lock = true ;
				sheet保険.Columns[Mc表3_本人家族区分].Lock = true ;
				sheet保険.Columns[Mc表3_開始日].Lock = true ;
				sheet保険.Columns[Mc表3_有効期限].Lock = true ;
				sheet保険.Columns[Mc表3_入院時負担率].Lock = true ;
				sheet保険.Columns[Mc表3_外来時負担率].Lock = true ;

				sheet保険.ColumnHeaders[Mc表3_被保険者情報_氏名].Caption = "被保険者名";
				sheet保険.ColumnHeaders[Mc表3_健康保険者番号].Caption = "保険者番号";
				sheet保険.ColumnHeaders[Mc表3_健康保険種別].Caption = "保険種別";
				sheet保険.ColumnHeaders[Mc表3_被保険者記号].Caption = "記号";
				sheet保険.ColumnHeaders[Mc表3_被保険者番号].Caption = "番号";
				sheet保険.ColumnHeaders[Mc表3_本人家族区分].Caption = "続柄区分";
				sheet保険.ColumnHeaders[Mc表3_開始日].Caption = "開始日";
				sheet保険.ColumnHeaders[Mc表3_有効期限].Caption = "有効期限";
				sheet保険.ColumnHeaders[Mc表3_入院時負担率].Caption = "入院時負担率";
				sheet保険.ColumnHeaders[Mc表3_外来時負担率].Caption = "外来時負担率";

				sheet保険.Protect = true;

				//公費
				sheet公費.MaxRows = 0;
				sheet公費.MaxColumns = 0 ;                                                       
				sheet公費.MaxColumns = Mc表4_公費負担率 + 1;                                                       
				sheet公費.RowHeaders.SetAllColumnsWidth(30) ;

				sheet公費.Columns[Mc表4_公費負担名称].Width = 70;
				sheet公費.Columns[Mc表4_公費負担者番号].Width = 80;
				sheet公費.Columns[Mc表4_公費受給者番号].Width = 80;
				sheet公費.Columns[Mc表4_公費開始日].Width = 70;
				sheet公費.Columns[Mc表4_公費有効期限].Width = 70;
				sheet公費.Columns[Mc表4_公費負担率].Width = 60;

				// Same treatment as the insurance sheet: every column locked and the sheet
				// protected.
				sheet公費.Columns[Mc表4_公費負担名称].Lock = true;
				sheet公費.Columns[Mc表4_公費負担者番号].Lock = true;
				sheet公費.Columns[Mc表4_公費受給者番号].Lock = true;
				sheet公費.Columns[Mc表4_公費開始日].Lock = true;
				sheet公費.Columns[Mc表4_公費有効期限].Lock = true;
				sheet公費.Columns[Mc表4_公費負担率].Lock = true;

				sheet公費.ColumnHeaders[Mc表4_公費負担名称].Caption = "負担名称";
				sheet公費.ColumnHeaders[Mc表4_公費負担者番号].Caption = "負担者番号";
				sheet公費.ColumnHeaders[Mc表4_公費受給者番号].Caption = "受給者番号";
				sheet公費.ColumnHeaders[Mc表4_公費開始日].Caption = "開始日";
				sheet公費.ColumnHeaders[Mc表4_公費有効期限].Caption = "有効期限";
				sheet公費.ColumnHeaders[Mc表4_公費負担率].Caption = "負担率/金";

				sheet公費.Protect = true;

				workBook編集.Visible = true;
			}
			catch( Exception e )
			{
				共通処理.ErrProc( this.Name + "一覧表示_全体_初期", e.Message );
			}
		}

		/// <summary>
		/// 一覧表示_全体_初期コンボ
		/// </summary>
		/// <param name="ViIdx"></param>
		private void 一覧表示_全体_初期コンボ(int ViIdx)
		{
			try
			{
				// Builds a fresh non-editable combo editor for one sheet全体 row, filled by
				// 共通部品.cellコンボBox設定 from the matching 共定 list; a ViIdx outside the four cases
				// still installs an editor, but with no items.
				GrapeCity.Win.ElTabelle.Editors.ComboBoxEditor LcmbEdit ;
				LcmbEdit = new ComboBoxEditor();
				LcmbEdit.Items.Clear();

				switch (ViIdx)
				{
					case Mc表1_性別:             // 性別
						共通部品.cellコンボBox設定(ref LcmbEdit, 共定.性別);
						break;
					case Mc表1_血液型:    // 血液型
						共通部品.cellコンボBox設定(ref LcmbEdit, 共定.血液型);
						break;
					case Mc表1_血液型_RH: // 血液型_RH
						共通部品.cellコンボBox設定(ref LcmbEdit, 共定.血液型_RH);
						break;
					case Mc表1_妊産婦:    // 妊産婦
						共通部品.cellコンボBox設定(ref LcmbEdit, 共定.妊産婦);
						break;
				}

				LcmbEdit.Editable = false;
				sheet全体.Rows[ViIdx].Editor = LcmbEdit;
			}
			catch( Exception e )
			{
				共通処理.ErrProc( this.Name + "一覧表示_全体_初期コンボ", e.Message );
			}
		}

		private void 一覧表示_全体()
		{
			// Compared with 医事_bl連動Flg below; when that flag equals true, most detail rows and the
			// whole contact, insurance and public-expense sheets are locked.
			bool Lbl連動する = true;

			try
			{
				bool Lbl編集不可;

				workBook編集.Visible = false;
				workBook公費.Visible = false;
				sheet全体.Protect = true;

				// Every buffer field is blanked first, so when a read returns an empty array the
				// cells show blanks instead of the previous patient's values.
				Mk患者情報1.N01_患者ID = "";
				Mk患者情報1.N02_名称 = "";
				Mk患者情報1.N03_カナ = "";
				Mk患者情報1.N04_性別 = "";
				Mk患者情報1.N05_生年月日 = "";

				Mk患者情報2.N01_患者ID = "";
				Mk患者情報2.N06_血液型 = "";
				Mk患者情報2.N07_血液型_RH = "";
				Mk患者情報2.N08_妊産婦 = "";

				Mk患者連絡先.N01_患者ID = "";
				Mk患者連絡先.N11_郵便番号1 = "";
				Mk患者連絡先.N12_郵便番号2 = "";
				Mk患者連絡先.N13_郵便番号3 = "";
				Mk患者連絡先.N14_郵便番号4 = "";
				Mk患者連絡先.N15_郵便番号5 = "";
				Mk患者連絡先.N21_住所1 = "";
				Mk患者連絡先.N22_住所2 = "";
				Mk患者連絡先.N23_住所3 = "";
				Mk患者連絡先.N24_住所4 = "";
				Mk患者連絡先.N25_住所5 = "";
				Mk患者連絡先.N31_電話番号1 = "";
				Mk患者連絡先.N32_電話番号2 = "";
				Mk患者連絡先.N33_電話番号3 = "";
				Mk患者連絡先.N34_電話番号4 = "";
				Mk患者連絡先.N35_電話番号5 = "";
				Mk患者連絡先.N41_メール1 = "";
				Mk患者連絡先.N42_メール2 = "";
				Mk患者連絡先.N43_メール3 = "";
				Mk患者連絡先.N44_メール4 = "";
				Mk患者連絡先.N45_メール5 = "";

				Mk患者保険.N01_患者ID = "";
				Mk患者保険.N02_アクセス権限 = "";
				Mk患者保険.N03_健康保険者番号 = "";
				Mk患者保険.N04_被保険者記号 = "";
				Mk患者保険.N05_被保険者番号 = "";
				Mk患者保険.N06_本人家族区分 = "";
				Mk患者保険.N07_開始日_交付年月日 = "";
				Mk患者保険.N08_有効期限 = "";
				Mk患者保険.N09_被保険者情報_氏名 = "";
				Mk患者保険.N10_健康保種別 = "";
				Mk患者保険.N11_入院時負担率 = "";
				Mk患者保険.N12_外来時負担率 = "";

				// The patient ID goes into 共変.環境 before the reads; only element 0 of 共変.患者情報1 and
				// 共変.患者情報2 is used.
				共変.環境.患者ID = Ms患者ID;

				共通処理F.CsvRead(201);      // 患者情報一覧1
				共通処理F.CsvRead(202);      // 患者情報一覧2

				if (共変.患者情報1.Length > 0)
				{
					Mk患者情報1 = 共変.患者情報1[0];
				}
				if (共変.患者情報2.Length > 0)
				{
					Mk患者情報2 = 共変.患者情報2[0];
				}

				共通部品.Sheet項目設定( ref sheet全体, 0, Mc表1_患者ID, Mk患者情報1.N01_患者ID);
				共通部品.Sheet項目設定( ref sheet全体, 0, Mc表1_名称, Mk患者情報1.N02_名称);
				共通部品.Sheet項目設定( ref sheet全体, 0, Mc表1_カナ, Mk患者情報1.N03_カナ);
				共通部品.Sheet項目設定( ref sheet全体, 0, Mc表1_性別, Mk患者情報1.N04_性別);
				// The stored birth date passes through 共通処理.書式設定_年月日 before being placed in the
				// cell.
				共通部品.Sheet項目設定( ref sheet全体, 0, Mc表1_生年月日, 共通処理.書式設定_年月日(Mk患者情報1.N05_生年月日));

				共通部品.Sheet項目設定( ref sheet全体, 0, Mc表1_血液型, Mk患者情報2.N06_血液型);
				共通部品.Sheet項目設定( ref sheet全体, 0, Mc表1_血液型_RH, Mk患者情報2.N07_血液型_RH);
				共通部品.Sheet項目設定( ref sheet全体, 0, Mc表1_妊産婦, Mk患者情報2.N08_妊産婦);

				// 生年月日セル
				GrapeCity.Win.ElTabelle.Editors.DateEditor LeditorDt = new DateEditor();
				// Replaces the yyyyMMdd editor from 一覧表示_全体_初期 with the 年月日 pattern; データ取得_Sheet
				// swaps back briefly when it reads the value.
				LeditorDt.Format = new DateFormat("ggg ee年MM月dd日", "", "");
				LeditorDt.DisplayFormat = new DateDisplayFormat("ggg ee年MM月dd日", "", "");
				LeditorDt.ShowDropDown = Visibility.Visible ;
				sheet全体.Rows[Mc表1_生年月日].Editor = LeditorDt;

				// With one column this visits each of the 8 rows, and SetCellInfo takes column
				// then row. Example: linked flag true and Mbl排他Flg false lock rows 0 to 4 in
				// LemonChiffon while blood type, Rh and 妊産婦 stay editable; Mbl排他Flg true locks all
				// 8 rows.
				for (int x = 0; x < sheet全体.MaxRows; x++)
				{
					for (int y = 0; y < sheet全体.MaxColumns; y++)
					{
						Lbl編集不可 = false;
						if (共変.環境.医事_bl連動Flg == Lbl連動する)
						{
							if ((x == Mc表1_血液型) | (x == Mc表1_血液型_RH) | (x == Mc表1_妊産婦))
							{
							}
							else
							{
								Lbl編集不可 = true;
							}
						}
						if (Mbl排他Flg)
						{
							Lbl編集不可 = true;
						}

						if (Lbl編集不可)
						{
							sheet全体.SetCellInfo(y, x, CellInfo.Locked, true);
							sheet全体.SetCellInfo(y, x, CellInfo.BackColor, Color.LemonChiffon);
						}
						sheet全体.SetCellInfo(y, x, CellInfo.ForeColor, Color.Black);
					}
				}

				if (sheet全体.MaxRows > 0)
				{
					// Draws a gray border around every filled cell.
					sheet全体.SetBorder(new GrapeCity.Win.ElTabelle.Range(0, 0
						, (sheet全体.MaxColumns - 1), (sheet全体.MaxRows - 1)),
						 new BorderLine(Color.Gray, BorderLineStyle.Solid),
						 Borders.All);
				}

				共通処理F.CsvRead(204);      // 患者連絡先

				if (共変.患者連絡先.Length > 0)
				{
					Mk患者連絡先 = 共変.患者連絡先[0];
				}

				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_郵便番号1, Mk患者連絡先.N11_郵便番号1);
				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_郵便番号2, Mk患者連絡先.N12_郵便番号2);
				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_郵便番号3, Mk患者連絡先.N13_郵便番号3);
				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_郵便番号4, Mk患者連絡先.N14_郵便番号4);
				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_郵便番号5, Mk患者連絡先.N15_郵便番号5);

				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_住所1, Mk患者連絡先.N21_住所1);
				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_住所2, Mk患者連絡先.N22_住所2);
				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_住所3, Mk患者連絡先.N23_住所3);
				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_住所4, Mk患者連絡先.N24_住所4);
				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_住所5, Mk患者連絡先.N25_住所5);

				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_電話番号1, Mk患者連絡先.N31_電話番号1);
				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_電話番号2, Mk患者連絡先.N32_電話番号2);
				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_電話番号3, Mk患者連絡先.N33_電話番号3);
				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_電話番号4, Mk患者連絡先.N34_電話番号4);
				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_電話番号5, Mk患者連絡先.N35_電話番号5);

				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_メール1, Mk患者連絡先.N41_メール1);
				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_メール2, Mk患者連絡先.N42_メール2);
				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_メール3, Mk患者連絡先.N43_メール3);
				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_メール4, Mk患者連絡先.N44_メール4);
				共通部品.Sheet項目設定( ref sheet住所, 0, Mc表2_メール5, Mk患者連絡先.N45_メール5);

				// The call with Mbl排他Flg runs first, and when linked a second call with true
				// follows, so that later setting is the one left in place.
				共通部品.Sheet編集不可(ref sheet住所, Mbl排他Flg);      // 住所
				if (共変.環境.医事_bl連動Flg == Lbl連動する)
				{
					共通部品.Sheet編集不可(ref sheet住所, true);      // 住所
				}

				if (sheet住所.MaxRows > 0)
				{
					sheet住所.SetBorder(new GrapeCity.Win.ElTabelle.Range(0, 0
						, (sheet住所.MaxColumns - 1), (sheet住所.MaxRows - 1)),
						 new BorderLine(Color.Gray, BorderLineStyle.Solid),
						 Borders.All);
				}


				共通処理F.CsvRead(206);      // 患者保険
				// Rows are rebuilt from zero, one per record, and row ii holds 共変.患者保険[ii];
				// sheet保険_Click relies on this index match.
				sheet保険.MaxRows = 0;
				if (共変.患者保険.Length > 0)
				{
					for (int ii = 0; ii < 共変.患者保険.Length; ii++)
					{
						Mk患者保険 = 共変.患者保険[ii];
						sheet保険.MaxRows++;
						sheet保険.ActivePosition = new Position(0, 0);
						sheet保険.CellPosition = sheet保険.ActivePosition;

						共通部品.Sheet項目設定( ref sheet保険, Mc表3_健康保険者番号, ii, Mk患者保険.N03_健康保険者番号);
						共通部品.Sheet項目設定( ref sheet保険, Mc表3_被保険者記号, ii, Mk患者保険.N04_被保険者記号);
						共通部品.Sheet項目設定( ref sheet保険, Mc表3_被保険者番号, ii, Mk患者保険.N05_被保険者番号);
						共通部品.Sheet項目設定( ref sheet保険, Mc表3_本人家族区分, ii, Mk患者保険.N06_本人家族区分);
						共通部品.Sheet項目設定( ref sheet保険, Mc表3_開始日, ii, Mk患者保険.N07_開始日_交付年月日);
						共通部品.Sheet項目設定( ref sheet保険, Mc表3_有効期限, ii, Mk患者保険.N08_有効期限);
						共通部品.Sheet項目設定( ref sheet保険, Mc表3_被保険者情報_氏名, ii, Mk患者保険.N09_被保険者情報_氏名);
						共通部品.Sheet項目設定( ref sheet保険, Mc表3_健康保険種別, ii, Mk患者保険.N10_健康保種別);
						共通部品.Sheet項目設定( ref sheet保険, Mc表3_入院時負担率, ii, Mk患者保険.N11_入院時負担率);
						共通部品.Sheet項目設定( ref sheet保険, Mc表3_外来時負担率, ii, Mk患者保険.N12_外来時負担率);
					}
				}
				共通部品.Sheet編集不可(ref sheet保険, Mbl排他Flg);          // 保険
				if (共変.環境.医事_bl連動Flg == Lbl連動する)
				{
					共通部品.Sheet編集不可(ref sheet保険, true);		// 保険
				}

				//公費
				共通処理F.CsvRead(207);      // 患者保険_公費

				sheet公費.MaxRows = 0;
				// On first load only expenses for the first insurance record are listed: a record
				// matches when patient ID, insurer number, symbol and number all equal those of
				// 共変.患者保険[0].
				if (共変.患者保険_公費.Length > 0)
				{
					for (int ii = 0; ii < 共変.患者保険_公費.Length; ii++)
					{
						Mk患者保険_公費 = 共変.患者保険_公費[ii];
						if (Mk患者保険_公費.N01_患者ID == 共変.患者保険[0].N01_患者ID )
						{
							if (Mk患者保険_公費.N02_健康保険者番号 == 共変.患者保険[0].N03_健康保険者番号
								&& Mk患者保険_公費.N03_被保険者記号 == 共変.患者保険[0].N04_被保険者記号
								&& Mk患者保険_公費.N04_被保険者番号 == 共変.患者保険[0].N05_被保険者番号)
							{
								// The row just added has index MaxRows - 1, so the second match
								// lands in row 1.
								sheet公費.MaxRows++;
								共通部品.Sheet項目設定( ref sheet公費, Mc表4_公費負担者番号, sheet公費.MaxRows-1, Mk患者保険_公費.N06_負担者番号);
								共通部品.Sheet項目設定( ref sheet公費, Mc表4_公費受給者番号, sheet公費.MaxRows-1, Mk患者保険_公費.N07_受給者番号);
								共通部品.Sheet項目設定( ref sheet公費, Mc表4_公費開始日, sheet公費.MaxRows-1, Mk患者保険_公費.N08_開始日);
								共通部品.Sheet項目設定( ref sheet公費, Mc表4_公費有効期限, sheet公費.MaxRows-1, Mk患者保険_公費.N09_有効期限);
								共通部品.Sheet項目設定( ref sheet公費, Mc表4_公費負担名称, sheet公費.MaxRows-1, Mk患者保険_公費.N10_公費負担名称);
								共通部品.Sheet項目設定( ref sheet公費, Mc表4_公費負担率, sheet公費.MaxRows-1, Mk患者保険_公費.N11_負担率_負担金);
							}
						}
					}
				}


				if (sheet公費.MaxRows > 0)
				{
					sheet公費.SetBorder(new GrapeCity.Win.ElTabelle.Range(0, 0
						, (sheet公費.MaxColumns - 1), (sheet公費.MaxRows - 1)),
						 new BorderLine(Color.Gray, BorderLineStyle.Solid),
						 Borders.All);
				}

				// Same two-step locking rule as the contact and insurance sheets.
				共通部品.Sheet編集不可(ref sheet公費, Mbl排他Flg);          // 公費
				if (共変.環境.医事_bl連動Flg == Lbl連動する)
				{
					共通部品.Sheet編集不可(ref sheet公費, true);		// 公費
				}
				if (sheet公費.MaxRows > 0)
				{
					sheet公費.SetBorder(new GrapeCity.Win.ElTabelle.Range(0, 0
						, (sheet公費.MaxColumns - 1), (sheet公費.MaxRows - 1)),
						 new BorderLine(Color.Gray, BorderLineStyle.Solid),
						 Borders.All);
				}

				// workBook公費 stays hidden here; OnSheetIndexChanged shows it only while the
				// insurance tab is active.
				workBook編集.Visible = true ;

				if (sheet全体.MaxRows > 0)
				{
					sheet全体.ActivePosition = new Position(0, 0);
				}
			}
			catch( Exception e )
			{
				共通処理.ErrProc( this.Name + "一覧表示_全体", e.Message );
			}
		}

		/// <summary>
		/// 検索条件_初期設定
		/// </summary>
		private void 検索条件_初期設定()
		{
			try
			{
				// Hides the row-button group; the buttons are enabled, then disabled again in
				// reference mode.
				groupBox検索.Visible=false ;

				button行追加.Enabled = true;
				button行削除.Enabled = true;
				button上.Enabled = true;
				button下.Enabled = true;
				if (Mbl排他Flg==true)
				{
					button行追加.Enabled = false;
					button行削除.Enabled = false;
					button上.Enabled = false;
					button下.Enabled = false;
				}
			}
			catch( Exception e )
			{
				共通処理.ErrProc( this.Name + "検索条件_初期設定", e.Message );
			}
		}
		#endregion

		#region データ
		/// <summary>
		/// データ取得
		/// </summary>
		private void データ取得_Sheet()
		{
			// Reverse of 一覧表示_全体 for the detail and contact sheets; the ID typed in row 0 is
			// copied into Mk患者情報2 and Mk患者連絡先 so all records carry the same key. Insurance and
			// public-expense rows are not read back.
			try
			{
				共通部品.Sheet項目取得_文字( sheet全体, 0, Mc表1_患者ID, ref Mk患者情報1.N01_患者ID );
				Mk患者情報2.N01_患者ID = Mk患者情報1.N01_患者ID;

				共通部品.Sheet項目取得_文字( sheet全体, 0, Mc表1_名称, ref Mk患者情報1.N02_名称 );
				共通部品.Sheet項目取得_文字( sheet全体, 0, Mc表1_カナ, ref Mk患者情報1.N03_カナ );
				共通部品.Sheet項目取得_文字( sheet全体, 0, Mc表1_性別, ref Mk患者情報1.N04_性別 );
				共通部品.Sheet項目取得_文字( sheet全体, 0, Mc表1_血液型, ref Mk患者情報2.N06_血液型 );
				共通部品.Sheet項目取得_文字( sheet全体, 0, Mc表1_血液型_RH, ref Mk患者情報2.N07_血液型_RH );
				共通部品.Sheet項目取得_文字( sheet全体, 0, Mc表1_妊産婦, ref Mk患者情報2.N08_妊産婦 );

				// The editor is switched to yyyyMMdd only for the read, so N05_生年月日 receives eight
				// digits instead of the display text; the 年月日 pattern and drop-down are then
				// restored on the same editor instance.
				GrapeCity.Win.ElTabelle.Editors.DateEditor LeditorDt = new DateEditor();
				LeditorDt.Format = new DateFormat("yyyyMMdd", "", "");
				LeditorDt.DisplayFormat = new DateDisplayFormat("yyyyMMdd", "", "");
				sheet全体.Rows[Mc表1_生年月日].Editor = LeditorDt;
				共通部品.Sheet項目取得_文字( sheet全体, 0, Mc表1_生年月日, ref Mk患者情報1.N05_生年月日 );
				LeditorDt.Format = new DateFormat("ggg ee年MM月dd日", "", "");
				LeditorDt.DisplayFormat = new DateDisplayFormat("ggg ee年MM月dd日", "", "");
				LeditorDt.ShowDropDown = Visibility.Visible ;
				sheet全体.Rows[Mc表1_生年月日].Editor = LeditorDt;

				// 連絡先
				Mk患者連絡先.N01_患者ID= Mk患者情報1.N01_患者ID;
				共通部品.Sheet項目取得_文字( sheet住所, 0,  Mc表2_郵便番号1, ref Mk患者連絡先.N11_郵便番号1 );
				共通部品.Sheet項目取得_文字( sheet住所, 0,  Mc表2_郵便番号2, ref Mk患者連絡先.N12_郵便番号2 );
				共通部品.Sheet項目取得_文字( sheet住所, 0,  Mc表2_郵便番号3, ref Mk患者連絡先.N13_郵便番号3 );
				共通部品.Sheet項目取得_文字( sheet住所, 0,  Mc表2_郵便番号4, ref Mk患者連絡先.N14_郵便番号4 );
				共通部品.Sheet項目取得_文字( sheet住所, 0,  Mc表2_郵便番号5, ref Mk患者連絡先.N15_郵便番号5 );
				共通部品.Sheet項目取得_文字( sheet住所, 0,  Mc表2_住所1, ref Mk患者連絡先.N21_住所1 );
				共通部品.Sheet項目取得_文字( sheet住所, 0,  Mc表2_住所2, ref Mk患者連絡先.N22_住所2 );
				共通部品.Sheet項目取得_文字( sheet住所, 0,  Mc表2_住所3, ref Mk患者連絡先.N23_住所3 );
				共通部品.Sheet項目取得_文字( sheet住所, 0,  Mc表2_住所4, ref Mk患者連絡先.N24_住所4 );
				共通部品.Sheet項目取得_文字( sheet住所, 0,  Mc表2_住所5, ref Mk患者連絡先.N25_住所5 );
				共通部品.Sheet項目取得_文字( sheet住所, 0, Mc表2_電話番号1, ref Mk患者連絡先.N31_電話番号1 );
				共通部品.Sheet項目取得_文字( sheet住所, 0, Mc表2_電話番号2, ref Mk患者連絡先.N32_電話番号2 );
				共通部品.Sheet項目取得_文字( sheet住所, 0, Mc表2_電話番号3, ref Mk患者連絡先.N33_電話番号3 );
				共通部品.Sheet項目取得_文字( sheet住所, 0, Mc表2_電話番号4, ref Mk患者連絡先.N34_電話番号4 );
				共通部品.Sheet項目取得_文字( sheet住所, 0, Mc表2_電話番号5, ref Mk患者連絡先.N35_電話番号5 );
				共通部品.Sheet項目取得_文字( sheet住所, 0, Mc表2_メール1, ref Mk患者連絡先.N41_メール1 );
				共通部品.Sheet項目取得_文字( sheet住所, 0, Mc表2_メール2, ref Mk患者連絡先.N42_メール2 );
				共通部品.Sheet項目取得_文字( sheet住所, 0, Mc表2_メール3, ref Mk患者連絡先.N43_メール3 );
				共通部品.Sheet項目取得_文字( sheet住所, 0, Mc表2_メール4, ref Mk患者連絡先.N44_メール4 );
				共通部品.Sheet項目取得_文字( sheet住所, 0, Mc表2_メール5, ref Mk患者連絡先.N45_メール5 );
			}
			catch( Exception e )
			{
				共通処理.ErrProc( this.Name + "データ取得_Sheet", e.Message );
			}
		}
		
		#endregion
		#region 登録処理
		/// <summary>
		/// Returns true only when the required fields are filled and the ID does not collide;
		/// otherwise a warning is shown, the cursor moves to the row at fault, and false is
		/// returned. It calls データ取得_Sheet first, so the buffers hold the current cell values for
		/// 登録処理 afterwards.
		/// </summary>
		private bool 登録データチェック(bool Vbl登録Flg)
		{
			try
			{
				int ii;
				int CtlIdx = 0;

				int Li重複件数 = 0;

				bool Lbl存在なし = true;

				string Ls = "";

				データ取得_Sheet();

				//　必須項目のﾁｪｯｸ

				CtlIdx = -1 ;
				// The CtlIdx < 0 test means only the first empty field in this order is reported;
				// with ID and name both empty, the message names the ID and the cursor goes to row
				// 0.
				if (Mk患者情報1.N01_患者ID == "" && CtlIdx < 0)
				{
					Ls = "ＩＤが未入力です。\n";
					CtlIdx = Mc表1_患者ID;
				}
				if (Mk患者情報1.N02_名称 == "" && CtlIdx < 0)
				{
					Ls = "漢字名が未入力です。\n";
					CtlIdx = Mc表1_名称;
				}
				if (Mk患者情報1.N03_カナ == "" && CtlIdx < 0)
				{
					Ls = "カナ名が未入力です。\n";
					CtlIdx = Mc表1_カナ;
				}
				if (Mk患者情報1.N04_性別 == "" && CtlIdx < 0)
				{
					Ls = "性別が未入力です。\n";
					CtlIdx = Mc表1_性別;
				}
				if (Mk患者情報1.N05_生年月日 == "" && CtlIdx < 0)
				{
					Ls = "生年月日が未入力です。\n";
					CtlIdx = Mc表1_生年月日;
				}

				if (CtlIdx >= 0)
				{
					sheet全体.ActivePosition = new Position( 0, CtlIdx );
				}
				else
				{
					Li重複件数 = 0;
					// Counts entries in 共変.患者情報一覧1 whose ID equals the entered one.
					for (ii = 0; ii < 共変.患者情報一覧1.Length; ii++)
					{
						if (共変.患者情報一覧1[ii].N01_患者ID == Mk患者情報1.N01_患者ID)
						{
							Li重複件数++ ;
						}
					}

					// For a new patient any match is a duplicate; for an existing one a match
					// counts only when the ID was changed, because an unchanged ID can find its
					// own record. Example: editing patient A and keeping ID A passes despite one
					// match; changing it to B fails if B exists.
					if (Ms患者ID == "" )
					{
						if (Li重複件数 > 0)
						{
							Lbl存在なし = false;
						}
					}
					else
					{
						if (Ms患者ID != Mk患者情報1.N01_患者ID)
						{
							if (Li重複件数 > 0)
							{
								Lbl存在なし = false;
							}
						}
					}


					if (Lbl存在なし == false)
					{
						Ls = "コードの重複があります。\n";
					 	// A duplicate moves the cursor to the ID cell at row 0.
					 	sheet全体.ActivePosition = new Position( 0, 0 );
					}
					else
					{

						return true;
					}
				}
				// Reached after a missing field or a duplicate; Ls holds the single message chosen
				// above.
				MessageBox.Show(Ls,"",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return false;
			}
			catch( Exception e )
			{
				共通処理.ErrProc( this.Name + "登録データチェック", e.Message );
				return false;
			}
		
		}

		/// <summary>
		/// SQL文字列リテラル用に引用符をエスケープ
		/// </summary>
		private static string SQL文字列(string Vs)
		{
			// Doubles single quotes so a value can sit inside the '...' literal of the WHERE text;
			// null becomes empty. Example: ab'c becomes ab''c.
			return Vs == null ? "" : Vs.Replace("'", "''");
		}
		
		/// <summary>
		/// 登録処理
		/// </summary>
		private void 登録処理()
		{
			// Writes the buffers filled by 登録データチェック, so call it only after that returns true;
			// every record gets one shared timestamp from 現在時刻取得 and the login user ID.
			try
			{
				string LsWhere句 = "";

				string Ls日時 = 共通処理.現在時刻取得( enum現在時.YYYYMMDDHHMMSSMMM );

				string Ls移動前;
				string Ls移動後;

				// 患者IDが変更されたら
				if (Ms患者ID != "" & Ms患者ID != Mk患者情報1.N01_患者ID )
				{

					Ls移動前 = 共変.環境.DirData + @"\患者\" + Ms患者ID ;
					Ls移動後 = 共変.環境.DirData + @"\患者\" + Mk患者情報1.N01_患者ID ;

					共通処理F.ディレクトリ名称変更(Ls移動前, Ls移動後);
					// When linked, 患者情報一覧1 and 患者属性一覧 are left alone and only the 患者情報一覧2 rows are
					// deleted.
					if(共変.環境.医事_bl連動Flg == false)
					{
						LsWhere句 = "select * from 患者情報一覧1 ";
						LsWhere句 = LsWhere句 + "where 患者ID = '" + SQL文字列(Ms患者ID) + "'";
						共通DB.削除(201,LsWhere句);

						LsWhere句 = "select * from 患者属性一覧 ";
						LsWhere句 = LsWhere句 + "where 患者ID = '" + SQL文字列(Ms患者ID) + "'";
						共通DB.削除(203,LsWhere句);
					}
					LsWhere句 = "select * from 患者情報一覧2 ";
					LsWhere句 = LsWhere句 + "where 患者ID = '" + SQL文字列(Ms患者ID) + "'";
					共通DB.削除(202,LsWhere句);
				}


				// 患者情報一覧１
				if(共変.環境.医事_bl連動Flg == false)
				{
					Mk患者情報1.N11_削除フラグ = Convert.ToString(0);
				}
				if(共変.環境.医事_bl連動Flg == false)
				{
					// Each shared array is replaced by a one-element array holding the edited
					// record, so it holds only this patient when CsvWrite runs.
					共変.患者情報1 = new 共構_患者情報1[1];
					共変.患者情報1[0] = Mk患者情報1;

					共変.患者情報1[0].N09_データ変更日時 = Ls日時 ;
					共変.患者情報1[0].N10_データ変更者ID = 共変.環境.Login利用者ID ;

					// 患者連絡先
					共変.患者連絡先 = new 共構_患者連絡先[1];
					共変.患者連絡先[0] = Mk患者連絡先;
					共変.患者連絡先[0].N51_データ変更日時 = Ls日時 ;
					共変.患者連絡先[0].N52_データ変更者ID = 共変.環境.Login利用者ID ;
				}

				// 患者情報一覧２
				共変.患者情報2 = new 共構_患者情報2[1];
				共変.患者情報2[0] = Mk患者情報2;
				共変.患者情報2[0].N09_データ変更日時 = Ls日時 ;
				共変.患者情報2[0].N10_データ変更者ID = 共変.環境.Login利用者ID ;

				// The new ID is stored in 共変.環境 before the writes.
				共変.環境.患者ID = Mk患者情報1.N01_患者ID;

				if(共変.環境.医事_bl連動Flg == false)
				{
					共通処理F.CsvWrite(201);
					共通処理F.CsvWrite(204);
				}
				// When linked, only this write runs; it carries Mk患者情報2, whose blood type, Rh and
				// 妊産婦 fields are the detail rows left editable in that mode.
				共通処理F.CsvWrite(202);
				if(共変.環境.医事_bl連動Flg == false)
				{
					共通処理F.CsvRead(241);    // 郵便番号ﾃﾞｰﾀ
				}
				共通処理F.CsvRead(242);    // 病院基本情報
			}
			catch( Exception e )
			{
				共通処理.ErrProc( this.Name + "登録処理", e.Message );
			}
		
		}

		#endregion
		private void Furigana1_ResultString(object sender, ResultStringEventArgs e)
		{
			try
			{
				// Only a conversion committed on the name row is handled. The cell cursor moves to
				// the カナ row in the same column, and e.ReadString is appended unless the cell
				// already equals it. Example: cell ア and ReadString イ give アイ.
				if (sheet全体.ActivePosition.Row == Mc表1_名称) // 名称
				{
					// カナ名に移動
					sheet全体.CellPosition = new Position(sheet全体.ActivePosition.Column, Mc表1_カナ);
					if (sheet全体.CellText.ToString() != e.ReadString.ToString())
					{
						sheet全体.CellText = sheet全体.CellText.ToString() + e.ReadString.ToString();
					}
				}
			}
			catch( Exception E )
			{
				共通処理.ErrProc(this.Name + "Furigana1_ResultString", E.Message);
			}
		}

		private void UserControl患者登録_Load(object sender, System.EventArgs e)
		{
			// 画面の表示
			this.Show();
		}

		#region サイズ・行追加・削除
		private void UserControl患者登録_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			// Group box at top left, then the edit workbook taking half of the remaining height,
			// then the public-expense workbook below at the same height. Example: height 576 and
			// group height 64 give (576 - 64) / 2 = 256, so workBook公費 starts at 64 + 256 = 320.
			groupBox検索.Left = 0;
			groupBox検索.Top = 0;
			workBook編集.Left=0;
			workBook編集.Top=groupBox検索.Height;
			workBook編集.Width = this.Width;
			workBook編集.Height = (this.Height - groupBox検索.Height) / 2 ;

			workBook公費.Top = workBook編集.Top + workBook編集.Height;
			workBook公費.Left=0;
			workBook公費.Width = this.Width;
			workBook公費.Height=workBook編集.Height;
		}

		private void button行追加_Click(object sender, System.EventArgs e)
		{
		}

		private void button行削除_Click(object sender, System.EventArgs e)
		{
		}

		private void button上_Click(object sender, System.EventArgs e)
		{
		}
	
		private void button下_Click(object sender, System.EventArgs e)
		{
		}
		#endregion
		#region サイズ・行追加・削除
		/// <summary>
		/// 終了ボタンの押下
		/// </summary>

		private void button終了_Click(object sender, System.EventArgs e)
		{
		
			string Ls;
			
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// In edit mode the user picks Yes, No or Cancel. Cancel stays on the screen; Yes saves
			// only if 登録データチェック passes, otherwise it stays so the flagged cell can be corrected;
			// No discards the edits. Reference mode skips the prompt and the release.
			if (Mbl排他Flg==false)
			{
				Ls = "登録処理を行いますか？\n";
				Ls = Ls + "登録処理を行わない場合、入力データは破棄されます。";
				DialogResult result = MessageBox.Show(Ls,"",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Warning);
				if(result == DialogResult.Cancel)
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					return ;
				}
				else if(result == DialogResult.Yes)
				{
					if (登録データチェック(true) == false)
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
						return ;
					}
					登録処理();
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				}
				// Reached after Yes with a save or after No, using the same key built in 初期処理.
				共通処理F.排他解除(Msタイトル + Ms患者ID);
			}

			// Every path that gets this far notifies the host through event画面遷移 when a handler is
			// attached.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

			//父画面に戻る
			if (this.event画面遷移 != null)
			{
				//父画面("main")に通知する
				this.event画面遷移(this, e);
			}

		}

		#endregion

		private void OnSheetIndexChanged(object sender, System.EventArgs e)
		{
			// Runs when the edit workbook changes tabs. Away from the detail tab, label1 shows ID,
			// name, kana and sex, plus the birth date followed by 生 when present, inside
			// <患者ID:...>. The public-expense grid shows only on the insurance tab, and on the
			// detail tab the label is cleared and the grid hidden.
			string Ls患者ID = "";
			string Ltemp = "";
			if (workBook編集.ActiveSheet != sheet全体)
			{
				共通部品.Sheet項目取得_文字( sheet全体, 0, Mc表1_患者ID, ref Ltemp );
				// Each part gets a trailing space, so the Trim below is what detects an all-empty
				// result and clears the label.
				Ls患者ID = Ltemp + " ";

				共通部品.Sheet項目取得_文字( sheet全体, 0, Mc表1_名称, ref Ltemp );
				Ls患者ID = Ls患者ID + Ltemp + " ";

				共通部品.Sheet項目取得_文字( sheet全体, 0, Mc表1_カナ, ref Ltemp );
				Ls患者ID = Ls患者ID + Ltemp + " ";

				共通部品.Sheet項目取得_文字( sheet全体, 0, Mc表1_性別, ref Ltemp );
				Ls患者ID = Ls患者ID + Ltemp + " ";

				共通部品.Sheet項目取得_文字( sheet全体, 0, Mc表1_生年月日, ref Ltemp );
				if (Ltemp.Length > 0)
				{
					Ls患者ID = Ls患者ID + Ltemp + "生";
				}
				if (Ls患者ID.Trim().Length > 0)
				{
					label1.Text = "<患者ID:" + Ls患者ID + ">";
				}
				else
				{
					label1.Text = "";
				}
				if (workBook編集.ActiveSheet == sheet保険)
				{
					workBook公費.Visible = true;
				}
				else
				{
					workBook公費.Visible = false;
				}
			}
			else
			{
				label1.Text = "";
				workBook公費.Visible = false;
			}
		}

		private void sheet保険_Click(object sender, System.EventArgs e)
		{
			int Li保険;
			int ii;
			
			// The active row doubles as an index into 共変.患者保険, which holds because 一覧表示_全体 wrote
			// record ii to row ii; a negative row leaves the public-expense grid unchanged.
			Li保険= sheet保険.ActivePosition.Row ;

			if (Li保険>=0)
			{
				// Drawing is suspended while the grid is emptied and refilled, then resumed at the
				// end.
				sheet公費.Redraw = false;
				sheet公費.MaxRows =0 ;

				for (ii = 0; ii < 共変.患者保険_公費.Length; ii++)
				{
					Mk患者保険_公費 = 共変.患者保険_公費[ii];
					// Same four-key match as the initial load, but against the clicked insurance
					// record instead of the first one.
					if (Mk患者保険_公費.N01_患者ID == 共変.患者保険[Li保険].N01_患者ID )
					{
						if (Mk患者保険_公費.N02_健康保険者番号 == 共変.患者保険[Li保険].N03_健康保険者番号
							&& Mk患者保険_公費.N03_被保険者記号 == 共変.患者保険[Li保険].N04_被保険者記号
							&& Mk患者保険_公費.N04_被保険者番号 == 共変.患者保険[Li保険].N05_被保険者番号)
						{
							sheet公費.MaxRows++;
							共通部品.Sheet項目設定( ref sheet公費, Mc表4_公費負担者番号, sheet公費.MaxRows-1, Mk患者保険_公費.N06_負担者番号);
							共通部品.Sheet項目設定( ref sheet公費, Mc表4_公費受給者番号, sheet公費.MaxRows-1, Mk患者保険_公費.N07_受給者番号);
							共通部品.Sheet項目設定( ref sheet公費, Mc表4_公費開始日, sheet公費.MaxRows -1, Mk患者保険_公費.N08_開始日);
							共通部品.Sheet項目設定( ref sheet公費, Mc表4_公費有効期限, sheet公費.MaxRows-1, Mk患者保険_公費.N09_有効期限);
							共通部品.Sheet項目設定( ref sheet公費, Mc表4_公費負担名称, sheet公費.MaxRows-1, Mk患者保険_公費.N10_公費負担名称);
							共通部品.Sheet項目設定( ref sheet公費, Mc表4_公費負担率, sheet公費.MaxRows-1, Mk患者保険_公費.N11_負担率_負担金);
						}
					}
				}
				sheet公費.Redraw = true;
			}
		}
	}
}
