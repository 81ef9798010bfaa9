/*
 * Hosts a rich text box that takes both typed text and ink (pen, marker, eraser), with a tool
 * strip docked above it. 初期処理 loads the SOAP RTF from the first shared karte record and the pen
 * data from a file. write診療 rebuilds that shared record from the screen and, when asked, saves the
 * CSV data and the pen data. Tool strip events switch the box between text and ink modes. The
 * box's undo and redo buffer counts enable or disable the tool strip's undo and redo buttons.
 * Every method reports exceptions through 共通処理.ErrProc and swallows them, so a failure skips the
 * remaining steps of that method.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// UserControl診療 の概要の説明です。
	/// </summary>
	public class UserControl診療 : System.Windows.Forms.UserControl
	{
		private const int iMAXバイタルHeight = 188;
		private const int iMINバイタルHeight = 88;
		private const int iバイタルHeight増分 = 20;
		private KarteControl.KarteTool karteTool1;
		public KarteControl.RichInkTextBox richInkTextBox1;
		public System.EventHandler event画面遷移;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		/// 
		public KarteControl.FloatingToolBar floatingToolBar1 = null;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Backing value for ReadOnly; UserControl診療_ChangeView reads it to set the tool strip and
		/// the text.
		/// </summary>
		private bool _ReadOnly = false;
		private string Msタイトル;
		
		/// <summary>
		/// Assigned to the text box when the control switches to read-only, replacing whatever was
		/// shown.
		/// </summary>
		string	テキストクリア = "";
		/// <summary>
		/// Assigned to the text box when the control switches back to editable.
		/// </summary>
		string	テキスト初期値 = "";
		
		public UserControl診療()
		{
			//この呼び出しは、Windows.Form フォーム デザイナで必要です。
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
			this.karteTool1 = new KarteControl.KarteTool();
			this.richInkTextBox1 = new KarteControl.RichInkTextBox();
			this.SuspendLayout();
			// 
			// karteTool1
			// 
			this.karteTool1.Dock = System.Windows.Forms.DockStyle.Top;
			this.karteTool1.Location = new System.Drawing.Point(0, 0);
			this.karteTool1.Name = "karteTool1";
			this.karteTool1.Size = new System.Drawing.Size(464, 26);
			this.karteTool1.TabIndex = 16;
			this.karteTool1.TextColorClick += new KarteControl.KarteTool.ColorClickHandler(this.karteTool1_TextColorClick);
			this.karteTool1.UndoClick += new KarteControl.KarteTool.UndoActionHandler(this.karteTool1_UndoClick);
			this.karteTool1.EraserClick += new KarteControl.KarteTool.EraserClickHandler(this.karteTool1_EraserClick);
			this.karteTool1.MarkerClick += new KarteControl.KarteTool.SizeColorClickHandler(this.karteTool1_MarkerClick);
			this.karteTool1.TextClick += new KarteControl.KarteTool.TextClickHandler(this.karteTool1_TextClick);
			this.karteTool1.PenClick += new KarteControl.KarteTool.ColorClickHandler(this.karteTool1_PenClick);
			this.karteTool1.RedoClick += new KarteControl.KarteTool.UndoActionHandler(this.karteTool1_RedoClick);
			// 
			// richInkTextBox1
			// 
			this.richInkTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richInkTextBox1.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.richInkTextBox1.Ink = false;
			this.richInkTextBox1.InkMode = KarteControl.RichInkTextBox.enumInkMode.Marker;
			this.richInkTextBox1.Location = new System.Drawing.Point(0, 26);
			this.richInkTextBox1.MarkerSize = 1;
			this.richInkTextBox1.Name = "richInkTextBox1";
			this.richInkTextBox1.PenColor = System.Drawing.Color.Black;
			this.richInkTextBox1.Size = new System.Drawing.Size(464, 446);
			this.richInkTextBox1.TabIndex = 17;
			this.richInkTextBox1.Text = "";
			this.richInkTextBox1.UndoBuffChanged += new KarteControl.RichInkTextBox.BuffChangeHandler(this.richInkTextBox1_UndoBuffChanged);
			this.richInkTextBox1.RedoBuffChanged += new KarteControl.RichInkTextBox.BuffChangeHandler(this.richInkTextBox1_RedoBuffChanged);
			this.richInkTextBox1.OnSelect += new KarteControl.RichInkTextBox.SelectHandler(this.richInkTextBox1_OnSelect);
			this.richInkTextBox1.OnFocus += new KarteControl.RichInkTextBox.FocusHandler(this.richInkTextBox1_OnFocus);
			// 
			// UserControl診療
			// 
			this.Controls.Add(this.richInkTextBox1);
			this.Controls.Add(this.karteTool1);
			this.Name = "UserControl診療";
			this.Size = new System.Drawing.Size(464, 472);
			this.Load += new System.EventHandler(this.UserControl診療_Load);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.UserControl診療_Layout);
			this.ResumeLayout(false);

		}
		#endregion

		[System.ComponentModel.Browsable(false), System.ComponentModel.Description("リードオンリー"), System.ComponentModel.Category("動作")]
		public bool ReadOnly
		{
			// Applies the view at once, so setting this property also replaces the text box
			// contents, including any SOAP loaded earlier.
			set 
			{
				_ReadOnly = value;
				UserControl診療_ChangeView();
			}

			get 
			{
				return _ReadOnly;
			}
		}
		/// <summary>
		/// Only a getter is overridden; it returns the inner box's text rather than the control's
		/// own.
		/// </summary>
		public override string Text{
			get{
				return this.richInkTextBox1.Text ;
			}
		}
		[System.ComponentModel.Browsable(false), System.ComponentModel.Description("インク入力モード切り替え"), System.ComponentModel.Category("動作")]
		public bool Ink
		{
			set 
			{
				this.richInkTextBox1.Ink = value;
			}

			get 
			{
				return richInkTextBox1.Ink;
			}
		}
		[System.ComponentModel.Browsable(false), System.ComponentModel.Description("入力モード切り替え"), System.ComponentModel.Category("動作")]

		public KarteControl.RichInkTextBox.enumInkMode InkMode
		{
			set 
			{
				this.richInkTextBox1.InkMode = value;
			}

			get 
			{
				return richInkTextBox1.InkMode;
			}
		}

		/// <summary>
		/// 初期処理
		/// </summary>
		public void 初期処理(string Vsタイトル)
		{
			// The steps run in order: show the box, load the RTF, load ink from the file, then
			// clear undo so the loaded content cannot be undone.
			try{
				Msタイトル = Vsタイトル;

				this.richInkTextBox1.Visible = true;
				// カルテの表示
				SOAP表示();
				string FileName = "";

				// The same number is used in write診療 with a third argument of 2, so loading and
				// saving may resolve to different file names.
				共通処理F.Csv名取得(221, out FileName, 1);

				// ペンデータの読み込み
				ペンデータ読み込み(FileName);
				// UNDO,REDOバッファをクリア
				this.richInkTextBox1.UndoBuffClear();

				//診療日繰越_時刻取得追加
				共通処理.現在時刻取得(enum現在時.時分);
			}
			catch(Exception ex){
				共通処理.ErrProc(this.Name + "初期処理",ex.Message);
			}
		}


		/// <summary>
		/// 画面入力情報の取得
		/// </summary>
		public void write診療(bool VblFile書込Flg)
		{
			// Always rebuilds 共変.カルテ from the screen; the CSV writes and the pen file save happen
			// only when the flag is true.
			try{
				//カルテの取得
				カルテデータ取得();

				if (VblFile書込Flg)
				{
					共通処理F.CsvWrite(208);	// バイタル
					共通処理F.CsvWrite(210);	// 第一印象
								
					string FileName = "";

					共通処理F.Csv名取得(221, out FileName, 2);

					//ペンデータ保存
					ペンデータ保存(FileName);
				}
				return;
			}
			catch(Exception ex){
				共通処理.ErrProc(this.Name  + "write診療",ex.Message);
			}
		}

		/// <summary>
		/// In read-only mode the tool strip is hidden and editing is blocked on the box.
		/// </summary>
		private void UserControl診療_ChangeView()
		{
			try{
				karteTool1.Visible = !_ReadOnly;
				this.richInkTextBox1.ReadOnly = _ReadOnly;
				if(_ReadOnly){
					richInkTextBox1.Text = テキストクリア;
				}else{
					richInkTextBox1.Text = テキスト初期値;
				}
			}
			catch(Exception ex){
				共通処理.ErrProc(this.Name  + "ReadOnly設定",ex.Message);
			}
		}


		private void UserControl診療_Load(object sender, System.EventArgs e)
		{
			this.Show();
		}


		private void UserControl診療_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			
		}


		/// <summary>
		/// Returns early when the clipboard has no data object, so the floating toolbar is not told
		/// about the selection.
		/// </summary>
		private void richInkTextBox1_OnSelect(KarteControl.RichInkTextBox copyText)
		{
			try{
				//クリップエリアが空だったらインク化を不可能とする
				if(Clipboard.GetDataObject() == null) return;

				if(floatingToolBar1 != null)
					floatingToolBar1.SelectText();
			}catch(Exception ex){
				共通処理.ErrProc(this.Name + "TextBox文字選択時処理",ex.Message);
			}
		}

		private void richInkTextBox1_OnFocus(KarteControl.RichInkTextBox copyText)
		{
			try{
				if(floatingToolBar1 != null)
					floatingToolBar1.SinryozuOK();
			}catch(Exception ex){
				共通処理.ErrProc(this.Name + "TextBox選択時処理",ex.Message);
			}
		}

		/// <summary>
		/// SOAP表示
		/// </summary>
		private void SOAP表示()
		{
			try{
				// With no karte records, the text is set by the current read-only state instead of
				// from RTF; otherwise the SOAP RTF comes from the first record.
				if(共変.カルテ.Length <= 0)
				{
					UserControl診療_ChangeView();
					return;
				}

				this.richInkTextBox1.Rtf = 共変.カルテ[0].N07_SOAP;
			}
			catch(Exception ex){
				共通処理.ErrProc(this.Name + "SOAP表示表示",ex.Message);
			}
		}

		/// <summary>
		/// カルテデータ取得
		/// </summary>
		private void カルテデータ取得()
		{
			try{
				// Filled through ref by 指定利用者情取得 and then used as the index into 共変.マ利用者 for the
				// department and the doctor name.
				int i = 0;
				// データ更新日付求める
				string Ws変更日時 = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);

				//利用者情報1取得
				// 処理中の利用者情報取得
				共通処理.指定利用者情取得(共変.環境.Login利用者ID, ref i);

				共構_カルテ カルテtemp;
				カルテtemp = new 共構_カルテ();

				// 患者ID
				カルテtemp.N01_患者ID = 共変.環境.患者ID;
				// カルテNO
				カルテtemp.N02_カルテNO = 共変.環境.診療カルテNO;
				// 修正NO
				カルテtemp.N03_修正NO = 共変.環境.診療カルテ枝番;

				// 受診日
				カルテtemp.N04_受診日 = 共変.環境.診療年月日;

				//診療科
				カルテtemp.N05_診療科 = 共変.マ利用者[i].N02_所属科;

				// 医師ID
				カルテtemp.N06_医師ID = 共変.環境.Login利用者ID;

				// SOAP
				カルテtemp.N07_SOAP = this.richInkTextBox1.Rtf;
				//9,10は使用していない
				// 身長
				カルテtemp.N11_身長 = 共変.カルテ身長体重.N11_身長;
				// 体重
				カルテtemp.N12_体重 = 共変.カルテ身長体重.N12_体重;
				// BMI
				カルテtemp.N13_BMI = 共変.カルテ身長体重.N13_BMI;
				// ORDER診療フラグ
				カルテtemp.N14_ORDER診療フラグ = "";
				// ORDER薬フラグ
				カルテtemp.N15_ORDER薬フラグ = "";
				// ORDER注射フラグ
				カルテtemp.N16_ORDER注射フラグ = "";
				// ORDERその他フラグ
				カルテtemp.N17_ORDERその他フラグ = "";
				// ORDER検査フラグ
				カルテtemp.N18_ORDER検査フラグ = "";
				//放射線科受取フラグ・放射線科転送場所はシステムで使用していない
				// 紹介状フラグ
				カルテtemp.N20_紹介状フラグ = "";
				// 検査画像フラグ
				カルテtemp.N21_検査画像フラグ = "";
				// データ変更日時
				カルテtemp.N25_データ変更日時 = Ws変更日時;
				// データ変更者ID
				カルテtemp.N26_データ変更者ID = 共変.環境.Login利用者ID;
				// 医師名
				カルテtemp.N27_医師名 = 共変.マ利用者[i].N03_名称;
				// 患者名
				カルテtemp.N28_患者名 = 共変.患者情報1[0].N02_名称;
				// 性別
				カルテtemp.N29_性別 = 共変.患者情報1[0].N04_性別;
				// 生年月日
				カルテtemp.N30_生年月日 = 共変.患者情報1[0].N05_生年月日;
				// 血液型_RH
				カルテtemp.N31_血液型 = 共変.患者情報2[0].N06_血液型;
				カルテtemp.N32_血液型_Rh = 共変.患者情報2[0].N07_血液型_RH;
				// 診療状態
				カルテtemp.N41_診療状態 = "";

				// 承認フラグ
				カルテtemp.N42_承認フラグ = "";


				// Replaces the whole shared array with this one record, so any other records
				// previously held there are dropped.
				共変.カルテ = new 共構_カルテ[1];
				共変.カルテ[0] = カルテtemp;
			}
			catch(Exception ex){
				共通処理.ErrProc(this.Name + "カルテデータ取得",ex.Message);
			}
		}

		/// <summary>
		/// 鉛筆データの読み込み
		/// </summary>
		private void ペンデータ読み込み(string fName)
		{
			// A load error is reported but not rethrown, so 初期処理 continues on to clear undo.
			try
			{
				//鉛筆情報の読み込み
				//切り替えて画面表示
				richInkTextBox1.LoadInkData(fName);
			}
			catch(Exception ex)
			{
				共通処理.ErrProc(this.Name  + "ペンデータ読み込み",ex.Message);
			}
		}

		/// <summary>
		/// 鉛筆データの保存
		/// </summary>
		private void ペンデータ保存(string fName)
		{
			try
			{
				//鉛筆情報の保存
				richInkTextBox1.SaveInkData(fName);
			}
			catch(Exception ex)
			{
				共通処理.ErrProc(this.Name + "ペンデータ保存",ex.Message);
			}
		}
		private void karteTool1_TextClick()
		{
			//文字オンリーに切り替える
			richInkTextBox1.Ink = false;
		}

		/// <summary>
		/// Turns ink on and sets color, size and Marker mode together, so the next stroke uses all
		/// three.
		/// </summary>
		private void karteTool1_MarkerClick(int iSize, Color selColor)
		{
			richInkTextBox1.Ink = true;
			richInkTextBox1.PenColor = selColor;
			richInkTextBox1.MarkerSize = iSize;
			richInkTextBox1.InkMode = KarteControl.RichInkTextBox.enumInkMode.Marker;
		}

		/// <summary>
		/// Sets the Fluorescence mode with the chosen color and leaves the marker size unchanged.
		/// </summary>
		private void karteTool1_PenClick(Color selColor)
		{
			richInkTextBox1.Ink = true;
			richInkTextBox1.PenColor = selColor;
			richInkTextBox1.InkMode = KarteControl.RichInkTextBox.enumInkMode.Fluorescence;
		}

		private void karteTool1_TextColorClick(Color selColor)
		{
			richInkTextBox1.StringColorChange(selColor, false);
		}

		/// <summary>
		/// In ink mode this only switches to erasing strokes. In text mode it puts an empty string
		/// on the clipboard and pastes it over the selection, which deletes the selected text and
		/// overwrites the user's clipboard. It then collapses the selection.
		/// </summary>
		private void karteTool1_EraserClick()
		{
			if(richInkTextBox1.Ink){
				richInkTextBox1.InkMode = KarteControl.RichInkTextBox.enumInkMode.Eraser;
			}
			else{
				//テキストえしゃ
				Clipboard.SetDataObject("");
				richInkTextBox1.Paste();
				richInkTextBox1.SelectionLength = 0;
			}
		}

		/// <summary>
		/// Undo is enabled only while the count is positive; zero disables it.
		/// </summary>
		private void richInkTextBox1_UndoBuffChanged(int BuffCount)
		{
			if(BuffCount > 0){
				karteTool1.UndoEnabled(true);
			}
			else{
				karteTool1.UndoEnabled(false);
			}
		}

		private void richInkTextBox1_RedoBuffChanged(int BuffCount)
		{
			if(BuffCount > 0){
				karteTool1.RedoEnabled(true);
			}
			else{
				karteTool1.RedoEnabled(false);
			}
		}

		private void karteTool1_UndoClick()
		{
			richInkTextBox1.Undo();
		}

		private void karteTool1_RedoClick()
		{
			richInkTextBox1.Redo();
		}
	}
}
