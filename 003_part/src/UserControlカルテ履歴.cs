/*
 * Displays a patient's chart history from 共変.カルテ履歴 in one of two ElTabelle sheets and reports row
 * picks to the host through events. 初期処理 loads CSV data, fills RirekiSheet2 through カルテ履歴_一覧表示2
 * and shows initial BMI values; Load and セル保持 make RirekiSheet2 the active sheet and move its
 * cursor. Clicks on either sheet go to RirekiSheet_OnClick. For RirekiSheet2 it highlights the
 * chosen row and raises OnRowSelect; for RirekiSheet it raises OnSelect with column and row. The
 * top panel holds a BMI control and two DO buttons that only forward their clicks as On診療DOClick
 * and OnオーダーDOClick.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle;

namespace 電子カルテ
{
	/// <summary>
	/// UserControlカルテ履歴 の概要の説明です。
	/// </summary>
	public class UserControlカルテ履歴 : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		private GrapeCity.Win.ElTabelle.WorkBook workBook1;
		private GrapeCity.Win.ElTabelle.Sheet RirekiSheet;
		private GrapeCity.Win.ElTabelle.Sheet RirekiSheet2;
		/// <summary>
		/// Back color painted on the selected RirekiSheet2 row; every other row is reset to
		/// _BackColor.
		/// </summary>
		private Color _SelectionColor = Color.LightBlue;
		private Color _BackColor = Color.White;
		/// <summary>
		/// When true, the whole top panel is hidden, including the BMI display and both DO buttons.
		/// </summary>
		private Boolean _SelectTuiki = false;
		/// <summary>
		/// When true, only the オーダーDO button is hidden; 診療DO stays visible.
		/// </summary>
		private Boolean _SinryoOnly = false;
        private Button button診療DO;
        private Button buttonオーダーDO;
        private UserControlBMI userControlBMI1;
		public EventHandler event画面遷移;

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		//--------------------------------------------------------------------------------
		// 固定値宣言
		//--------------------------------------------------------------------------------
		private const int Mc表1_症状病名 = 0;					// 症状病名
		private const int Mc表1_表示順  = 1;					// 表示順

	
		public UserControlカルテ履歴()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();

			// Starts the first sheet empty, overriding the two rows set by the designer.
			this.RirekiSheet.MaxRows = 0;
		}

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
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

		#region Windows フォーム デザイナで生成されたコード
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserControlカルテ履歴));
            this.panel1 = new System.Windows.Forms.Panel();
            this.userControlBMI1 = new 電子カルテ.UserControlBMI();
            this.button診療DO = new System.Windows.Forms.Button();
            this.buttonオーダーDO = new System.Windows.Forms.Button();
            this.workBook1 = new GrapeCity.Win.ElTabelle.WorkBook();
            this.RirekiSheet = new GrapeCity.Win.ElTabelle.Sheet();
            this.RirekiSheet2 = new GrapeCity.Win.ElTabelle.Sheet();
            this.panel1.SuspendLayout();
            this.workBook1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RirekiSheet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RirekiSheet2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.userControlBMI1);
            this.panel1.Controls.Add(this.button診療DO);
            this.panel1.Controls.Add(this.buttonオーダーDO);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(632, 40);
            this.panel1.TabIndex = 0;
            // 
            // userControlBMI1
            // 
            this.userControlBMI1.Location = new System.Drawing.Point(3, 6);
            this.userControlBMI1.Name = "userControlBMI1";
            this.userControlBMI1.Size = new System.Drawing.Size(296, 24);
            this.userControlBMI1.TabIndex = 0;
            // 
            // button診療DO
            // 
            this.button診療DO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button診療DO.Location = new System.Drawing.Point(456, 8);
            this.button診療DO.Name = "button診療DO";
            this.button診療DO.Size = new System.Drawing.Size(80, 23);
            this.button診療DO.TabIndex = 1;
            this.button診療DO.Text = "診療DO";
            this.button診療DO.Click += new System.EventHandler(this.button診療DO_Click);
            // 
            // buttonオーダーDO
            // 
            this.buttonオーダーDO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonオーダーDO.Location = new System.Drawing.Point(544, 8);
            this.buttonオーダーDO.Name = "buttonオーダーDO";
            this.buttonオーダーDO.Size = new System.Drawing.Size(80, 23);
            this.buttonオーダーDO.TabIndex = 2;
            this.buttonオーダーDO.Text = "オーダーDO";
            this.buttonオーダーDO.Click += new System.EventHandler(this.buttonオーダーDO_Click);
            // 
            // workBook1
            // 
            this.workBook1.AllowTabsResize = false;
            this.workBook1.AutoCalculate = false;
            this.workBook1.Controls.Add(this.RirekiSheet);
            this.workBook1.Controls.Add(this.RirekiSheet2);
            this.workBook1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workBook1.Location = new System.Drawing.Point(0, 40);
            this.workBook1.Name = "workBook1";
            this.workBook1.ProcessTabKey = false;
            this.workBook1.ShowTabs = false;
            this.workBook1.Size = new System.Drawing.Size(632, 152);
            this.workBook1.TabFont = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.workBook1.TabIndex = 3;
            this.workBook1.TabStyle = GrapeCity.Win.ElTabelle.TabStyle.ExcelStyle;
            // 
            // RirekiSheet
            // 
            this.RirekiSheet.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("RirekiSheet.Data")));
            this.RirekiSheet.Location = new System.Drawing.Point(2, 2);
            this.RirekiSheet.MaxColumns = 15;
            this.RirekiSheet.MaxRows = 2;
            this.RirekiSheet.Name = "RirekiSheet";
            this.RirekiSheet.Protect = true;
            this.RirekiSheet.SelectableArea = GrapeCity.Win.ElTabelle.SelectableArea.Sheet;
            this.RirekiSheet.SelectionType = GrapeCity.Win.ElTabelle.SelectionType.Row;
            this.RirekiSheet.Size = new System.Drawing.Size(612, 132);
            this.RirekiSheet.TabIndex = 0;
            this.RirekiSheet.Text = "RirekiSheet";
            this.RirekiSheet.VScrollCount = 1;
            this.RirekiSheet.Click += new System.EventHandler(this.RirekiSheet_OnClick);
            // 
            // RirekiSheet2
            // 
            this.RirekiSheet2.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("RirekiSheet2.Data")));
            this.RirekiSheet2.Location = new System.Drawing.Point(2, 2);
            this.RirekiSheet2.MaxColumns = 15;
            this.RirekiSheet2.MaxRows = 1;
            this.RirekiSheet2.Name = "RirekiSheet2";
            this.RirekiSheet2.Protect = true;
            this.RirekiSheet2.SelectableArea = GrapeCity.Win.ElTabelle.SelectableArea.Sheet;
            this.RirekiSheet2.SelectionType = GrapeCity.Win.ElTabelle.SelectionType.Row;
            this.RirekiSheet2.Size = new System.Drawing.Size(612, 132);
            this.RirekiSheet2.TabIndex = 1;
            this.RirekiSheet2.Text = "RirekiSheet2";
            this.RirekiSheet2.ViewMode = GrapeCity.Win.ElTabelle.ViewMode.Page;
            this.RirekiSheet2.VScrollCount = 1;
            this.RirekiSheet2.Click += new System.EventHandler(this.RirekiSheet_OnClick);
            // 
            // UserControlカルテ履歴
            // 
            this.Controls.Add(this.workBook1);
            this.Controls.Add(this.panel1);
            this.Name = "UserControlカルテ履歴";
            this.Size = new System.Drawing.Size(632, 192);
            this.Load += new System.EventHandler(this.UserControlカルテ履歴_Load);
            this.panel1.ResumeLayout(false);
            this.workBook1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.RirekiSheet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RirekiSheet2)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
		#region プロパティ
		//****************************************************************
		// SelectTuikiプロパティ
		// ・機能
		//		SelectTuikiフラグの設定
		// ・入力
		//		
		// ・編集
		//		なし
		// ・出力
		//		SelectTuikiフラグの設定
		// ・備考
		//		なし
		//****************************************************************
		public Boolean SelectTuiki
		{
			set
			{
				this._SelectTuiki = value;
				this.panel1.Visible = !this._SelectTuiki;
			}
			get
			{
				return this._SelectTuiki;
			}
		}
		//****************************************************************
		// SinryoOnlyプロパティ
		// ・機能
		//		SinryoOnlyフラグの設定
		// ・入力
		//		
		// ・編集
		//		なし
		// ・出力
		//		SinryoOnlyフラグの設定
		// ・備考
		//		なし
		//****************************************************************
		public Boolean SinryoOnly
		{
			set
			{
				this._SinryoOnly = value;
				this.buttonオーダーDO.Visible = !this._SinryoOnly;
			}
			get
			{
				return this._SinryoOnly;
			}
		}
		//****************************************************************
		// MaxLineプロパティ
		// ・機能
		//		最大ライン数の設定
		// ・入力
		//		なし
		// ・編集
		//		なし
		// ・出力
		//		最大ライン数の設定
		// ・備考
		//		なし
		//****************************************************************
		public int MaxLine
		{
			set
			{
				// Reads and writes the row count of RirekiSheet only, not RirekiSheet2, which Load
				// and セル保持 activate.
				this.RirekiSheet.MaxRows = value;
			}
			get
			{
				return this.RirekiSheet.MaxRows;
			}
		}
		//****************************************************************
		// SelectionColorプロパティ
		// ・機能
		//		選択ラインの色
		// ・入力
		//		なし
		// ・編集
		//		なし
		// ・出力
		//		選択ラインの色
		// ・備考
		//		なし
		//****************************************************************
		public Color SelectionColor
		{
			set
			{
				// Takes effect on the next row click or セル保持 call; rows already painted keep their
				// color until then.
				this._SelectionColor = value;
			}
			get
			{
				return this._SelectionColor;
			}
		}
		#endregion

		#region カスタムイベント
		/// <summary>
		/// 選択イベント用デリゲート
		/// </summary>
		public delegate void SelectHandler(Int32 col, Int32 row);
		/// <summary>
		/// 選択イベント
		/// </summary>
		public event SelectHandler OnSelect;
		/// <summary>
		/// 行選択イベント用デリゲート
		/// </summary>
		public delegate void RowSelectHandler(Int32 row);
		/// <summary>
		/// 行選択イベント
		/// </summary>
		public event RowSelectHandler OnRowSelect;
		/// <summary>
		/// 診療DOクリックイベントイベント
		/// </summary>
		public event System.EventHandler On診療DOClick;
		/// <summary>
		/// オーダーDOクリックイベントイベント
		/// </summary>
		public event System.EventHandler OnオーダーDOClick;
		#endregion
		#region イベント処理
		//****************************************************************
		// 初期処理()
		// ・機能
		//		初期処理
		//			CSVデータ読込
		//			カルテ履歴一覧表示
		// ・入力
		//		なし
		// ・編集
		//		なし
		// ・出力
		//		なし
		// ・備考
		//		なし
		//****************************************************************
		public void 初期処理()
		{
			try
			{
				// The data load comes before the fill, which reads 共変.カルテ履歴; an exception in any
				// of the three steps is reported through ErrProc and the remaining steps are
				// skipped.
				共通処理F.CsvRead(244);

				this.カルテ履歴_一覧表示2();
				this.userControlBMI1.初期値表示();

			}
			catch ( System.Exception e )
			{
				共通処理.ErrProc(this.Name + "初期処理", e.Message );
			}
		}
		public void GetBodyMesure()
		{
			try
			{
				// Forwards to the BMI control; failures are reported through ErrProc rather than
				// thrown to the caller.
				this.userControlBMI1.GetBodyMesure();
			}
			catch ( System.Exception e )
			{
				共通処理.ErrProc(this.Name + "GetBodyMesure", e.Message );
			}
		}
		public void RirekiSheet_OnClick(object sender, System.EventArgs e)
		{
			try
			{
				Int32 Col = 0;
				Int32 Row = 0;
				Int32 i = 0;
				// Index 1 is RirekiSheet2, the second sheet added to workBook1; any other index is
				// handled as RirekiSheet.
				if ( this.workBook1.ActiveSheetIndex == 1 )
				{
					Row = this.RirekiSheet2.ActivePosition.Row;
					// A negative row means there is no active cell, so nothing is repainted or
					// raised.
					if ( Row < 0 )
					{
						return;
					}
					// Repaints every row so that at most one carries _SelectionColor; e.g. with 4
					// rows and Row 2, rows 0, 1 and 3 get _BackColor.
					for( i = 0; i < this.RirekiSheet2.Rows.Count; i++ )
					{
						if (i == Row)
						{
							this.RirekiSheet2.Rows[i].BackColor = this._SelectionColor;
						}
						else
						{
							this.RirekiSheet2.Rows[i].BackColor = this._BackColor;
						}
					}
					if ( this.OnRowSelect != null )
					{
						// The row passed is a position in RirekiSheet2 as currently ordered on
						// screen.
						this.OnRowSelect(Row);
					}
				}
				else
				{
					// RirekiSheet gets no highlighting here; only the active column and row are
					// reported.
					Col = this.RirekiSheet.ActivePosition.Column;
					Row = this.RirekiSheet.ActivePosition.Row;

					if ( this.OnSelect != null )
					{
						this.OnSelect(Col, Row);
					}
				}
			}
			catch ( System.Exception e3 )
			{
				共通処理.ErrProc( this.Name + "Cell選択時イベント", e3.Message );
			}
		}
		//****************************************************************
		// カルテ履歴_一覧表示()
		// ・機能
		//		カルテ履歴を一覧表示する
		// ・入力
		//		なし
		// ・編集
		//		なし
		// ・出力
		//		なし
		// ・備考
		//		なし
		//****************************************************************
		private void カルテ履歴_一覧表示()
		{
			string wk文字;
			Int32 i;
			int wk行 = 0;

			try
			{
				// The row count is cleared before the null check, so a missing history leaves an
				// empty sheet instead of old rows.
				this.RirekiSheet.MaxRows = 0;
				if ( 共変.カルテ履歴 == null )
				{
					return;
				}
				this.RirekiSheet.Visible = false;
				// Columns 0 (カルテNO), 7 (検査 order flag) and 9 (検査画像 flag) are filled below but kept
				// hidden.
				this.RirekiSheet.Columns[ 0 ].Hidden = true;
				this.RirekiSheet.Columns[ 7 ].Hidden = true;
				this.RirekiSheet.Columns[ 9 ].Hidden = true;
				// One sheet row per history entry; row i receives 15 values in columns 0 to 14,
				// matching the designer's MaxColumns of 15.
				this.RirekiSheet.MaxRows = 共変.カルテ履歴.Length;
				for( i = 0; i < 共変.カルテ履歴.Length; i++ )
				{
					string wk年月日;

					wk年月日 = 共通処理.書式設定_年月日(共変.カルテ履歴[i].N04_受診日);
					wk文字 = 共変.カルテ履歴[i].N02_カルテNO;
					共通部品.Sheet項目設定(ref this.RirekiSheet, 0, i, wk文字);
					共通部品.Sheet項目設定(ref this.RirekiSheet, 1, i, wk年月日);
					共通部品.Sheet項目設定(ref this.RirekiSheet, 2, i, 共変.カルテ履歴[i].N05_診療科);
					共通部品.Sheet項目設定(ref this.RirekiSheet, 3, i, 共変.カルテ履歴[i].N14_ORDER診療フラグ);
					共通部品.Sheet項目設定(ref this.RirekiSheet, 4, i, 共変.カルテ履歴[i].N15_ORDER薬フラグ);
					共通部品.Sheet項目設定(ref this.RirekiSheet, 5, i, 共変.カルテ履歴[i].N16_ORDER注射フラグ);
					共通部品.Sheet項目設定(ref this.RirekiSheet, 6, i, 共変.カルテ履歴[i].N17_ORDERその他フラグ);
					共通部品.Sheet項目設定(ref this.RirekiSheet, 7, i, 共変.カルテ履歴[i].N18_ORDER検査フラグ);
					共通部品.Sheet項目設定(ref this.RirekiSheet, 8, i, 共変.カルテ履歴[i].N20_紹介状フラグ);
					共通部品.Sheet項目設定(ref this.RirekiSheet, 9, i, 共変.カルテ履歴[i].N21_検査画像フラグ);
					共通部品.Sheet項目設定(ref this.RirekiSheet, 10, i, 共変.カルテ履歴[i].N42_承認フラグ);
					共通部品.Sheet項目設定(ref this.RirekiSheet, 11, i, 共変.カルテ履歴[i].N11_身長);
					共通部品.Sheet項目設定(ref this.RirekiSheet, 12, i, 共変.カルテ履歴[i].N12_体重);
					共通部品.Sheet項目設定(ref this.RirekiSheet, 13, i, 共変.カルテ履歴[i].N13_BMI);
					共通部品.Sheet項目設定(ref this.RirekiSheet, 14, i, 共通処理.書式設定_年月日(共変.カルテ履歴[i].N25_データ変更日時));
				}
				// The ascending sort keys on column 0, the カルテNO text, so the cursor move below
				// refers to the sorted order.
				共通部品.Sheetソート(ref this.RirekiSheet, 0, "昇順");
				this.RirekiSheet.Visible = true;
				i = this.RirekiSheet.MaxRows - 1;	// 一番下の行に自動的に移動する
				wk行 = 1;
				// The cursor moves only when there are at least two rows: 5 entries give i = 4,
				// and one entry gives i = 0 and no move.
				if (i > 0 )
				{
					this.RirekiSheet.ActivePosition = new Position( wk行, i );
					this.RirekiSheet.CellPosition = this.RirekiSheet.ActivePosition;
				}
			}
			catch ( System.Exception e )
			{
				共通処理.ErrProc(this.Name + "カルテ履歴_一覧表示", e.Message );
			}
		}
		//****************************************************************
		// カルテ履歴_一覧表示2()
		// ・機能
		//		カルテ履歴を一覧表示する
		// ・入力
		//		なし
		// ・編集
		//		なし
		// ・出力
		//		なし
		// ・備考
		//		なし
		//****************************************************************
		public void カルテ履歴_一覧表示2()
		{
			string wk文字;
			Int32 i;

			try
			{
				this.RirekiSheet2.MaxRows = 0;
				if ( 共変.カルテ履歴 == null )
				{
					return;
				}
				// Painting is suspended while rows are filled and sorted, then resumed.
				this.RirekiSheet2.Redraw = false;

				this.RirekiSheet2.MaxRows = 共変.カルテ履歴.Length;

				// Same layout as RirekiSheet except that columns 2 and 3 hold SOAP text and 病名
				// instead of 診療科 and the 診療 order flag; no columns are hidden and the cursor is
				// not moved here.
				for( i = 0; i < 共変.カルテ履歴.Length; i++ )
				{
					string wk年月日;

					wk文字 = 共変.カルテ履歴[i].N02_カルテNO;
					wk年月日 = 共通処理.書式設定_年月日(共変.カルテ履歴[i].N04_受診日);
					共通部品.Sheet項目設定(ref this.RirekiSheet2, 0, i, wk文字);
					共通部品.Sheet項目設定(ref this.RirekiSheet2, 1, i, wk年月日);
					共通部品.Sheet項目設定(ref this.RirekiSheet2, 2, i, 共変.カルテ履歴[i].N07_SOAP);
					共通部品.Sheet項目設定(ref this.RirekiSheet2, 3, i, 共変.カルテ履歴[i].N51_病名);
					共通部品.Sheet項目設定(ref this.RirekiSheet2, 4, i, 共変.カルテ履歴[i].N15_ORDER薬フラグ);
					共通部品.Sheet項目設定(ref this.RirekiSheet2, 5, i, 共変.カルテ履歴[i].N16_ORDER注射フラグ);
					共通部品.Sheet項目設定(ref this.RirekiSheet2, 6, i, 共変.カルテ履歴[i].N17_ORDERその他フラグ);
					共通部品.Sheet項目設定(ref this.RirekiSheet2, 7, i, 共変.カルテ履歴[i].N18_ORDER検査フラグ);
					共通部品.Sheet項目設定(ref this.RirekiSheet2, 8, i, 共変.カルテ履歴[i].N20_紹介状フラグ);
					共通部品.Sheet項目設定(ref this.RirekiSheet2, 9, i, 共変.カルテ履歴[i].N21_検査画像フラグ);
					共通部品.Sheet項目設定(ref this.RirekiSheet2, 10, i, 共変.カルテ履歴[i].N42_承認フラグ);
					共通部品.Sheet項目設定(ref this.RirekiSheet2, 11, i, 共変.カルテ履歴[i].N11_身長);
					共通部品.Sheet項目設定(ref this.RirekiSheet2, 12, i, 共変.カルテ履歴[i].N12_体重);
					共通部品.Sheet項目設定(ref this.RirekiSheet2, 13, i, 共変.カルテ履歴[i].N13_BMI);
					共通部品.Sheet項目設定(ref this.RirekiSheet2, 14, i, 共通処理.書式設定_年月日(共変.カルテ履歴[i].N25_データ変更日時));
				}
				共通部品.Sheetソート(ref this.RirekiSheet2, 0, "昇順");

				this.RirekiSheet2.Redraw = true;
			}
			catch ( System.Exception e )
			{
				共通処理.ErrProc(this.Name + "カルテ履歴_一覧表示2", e.Message );
			}
		}

		//****************************************************************
		// UserControlカルテ履歴_Load()
		// ・機能
		//		Loadイベント
		// ・入力
		//		なし
		// ・編集
		//		なし
		// ・出力
		//		なし
		// ・備考
		//		なし
		//****************************************************************
		private void UserControlカルテ履歴_Load(object sender, System.EventArgs e)
		{
			// Shows RirekiSheet2 rather than RirekiSheet when the control loads.
			this.workBook1.ActiveSheetIndex = 1;
			this.Show();
			int i = this.RirekiSheet2.MaxRows - 1;	// 一番下の行に自動的に移動する
			if (i > 0 )
			{
				this.RirekiSheet2.ActivePosition = new Position( 1, i );
				this.RirekiSheet2.CellPosition = this.RirekiSheet2.ActivePosition;
			}
		}
		/// <summary>
		/// The DO buttons have no logic of their own and only pass the click to subscribers.
		/// </summary>
		private void button診療DO_Click(object sender, EventArgs e)
		{
			if( this.On診療DOClick != null )
			{
				this.On診療DOClick(this, e);
			}
		}

		private void buttonオーダーDO_Click(object sender, EventArgs e)
		{
			if( this.OnオーダーDOClick != null )
			{
				this.OnオーダーDOClick(this, e);
			}
		}
		/// <summary>
		/// Re-selects a given row on RirekiSheet2, then repeats RirekiSheet_OnClick's highlight and
		/// event steps, so subscribers get the same OnRowSelect call as for a real click.
		/// </summary>
		public void セル保持(Int32 selected_row)
		{
			this.workBook1.ActiveSheetIndex = 1;
			this.Show();
			int i = this.RirekiSheet2.MaxRows - 1;	// 一番下の行に自動的に移動する
			Int32 row = selected_row;
			// The move happens only when the sheet has at least two rows; selected_row itself is
			// used as given.
			if (i > 0 )
			{
				this.RirekiSheet2.ActivePosition = new Position( 1, row );
				this.RirekiSheet2.CellPosition = this.RirekiSheet2.ActivePosition;
			}

			i = this.RirekiSheet2.ActivePosition.Row;
			Int32 Col = 0;
			Int32 Row = 0;

			// ActiveSheetIndex was set to 1 at the start, so the RirekiSheet2 branch runs after
			// that assignment.
			if ( this.workBook1.ActiveSheetIndex == 1 )
			{
				Row = this.RirekiSheet2.ActivePosition.Row;
				if ( Row < 0 )
				{
					return;
				}
				for( i = 0; i < this.RirekiSheet2.Rows.Count; i++ )
				{
					if (i == Row)
					{
						this.RirekiSheet2.Rows[i].BackColor = this._SelectionColor;
					}
					else
					{
						this.RirekiSheet2.Rows[i].BackColor = this._BackColor;
					}
				}
				if ( this.OnRowSelect != null )
				{
					this.OnRowSelect(Row);
				}
			}
			else
			{
				Col = this.RirekiSheet.ActivePosition.Column;
				Row = this.RirekiSheet.ActivePosition.Row;

				if ( this.OnSelect != null )
				{
					this.OnSelect(Col, Row);
				}
			}
		}
		#endregion
	}
}
