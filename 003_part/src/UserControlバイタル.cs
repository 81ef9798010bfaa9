/*
 * Shows a patient's vital-sign readings (time, temperature, pulse, left and right SP/DP) in a
 * protected grid and lets permitted users add, edit and delete rows. 初期処理 applies the order
 * permission, then fills the grid by walking the shared chart history. For each history entry it
 * temporarily switches the global 共変.環境 chart keys and restores them afterward. The number of rows
 * loaded at that point is kept in iTodayIndex; only rows at or past it can be deleted, edited by
 * double-click, or gathered by バイタルデータ取得, which writes the non-empty ones back into the shared
 * 共変.バイタル array. Edited temperatures of 37.0 or more are shown in red.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace 電子カルテ
{
    /// <summary>
    /// Valitalコントロール の概要の説明です。
    /// </summary>
    public class UserControlバイタル : UserControl
    {
        /// <summary>
        /// Toolbar whose add and delete buttons drive TuikaClick and SakujoClick; its IsSakujo flag
        /// is switched on and off as the active row moves.
        /// </summary>
        private KarteControl.KarteToolMonsin karteToolMonsin1;
        /// <summary>
        /// Column indexes of VitalSheet, 0 to 7, matching its eight columns; column 0 holds the
        /// visit date and column 1 the time.
        /// </summary>
        private const int Mc表_受信日 = 0;
        private const int Mc表_時刻 = 1;
        private const int Mc表_体温 = 2;
        private const int Mc表_脈拍 = 3;
        private const int Mc表_左SP = 4;
        private const int Mc表_左DP = 5;
        private const int Mc表_右SP = 6;
        private const int Mc表_右DP = 7;
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.Container components = null;
        private GrapeCity.Win.ElTabelle.WorkBook workBook1;
        /// <summary>
        /// The grid is protected and only unlocked cells are selectable, so a row can be selected
        /// or edited only after its Lock is cleared.
        /// </summary>
        private GrapeCity.Win.ElTabelle.Sheet VitalSheet;
        public EventHandler event画面遷移;
        private bool _ReadOnly = false;

        /// <summary>
        /// Despite its comment, this is set to the total number of rows loaded from history, so it
        /// is the index of the first row added in this session; rows below it cannot be deleted,
        /// edited by dialog or collected.
        /// </summary>
        private int  iTodayIndex = 0;                            // 当日行の位置を保存
        /// <summary>
        /// Starts true and is cleared only when the order permission is "△"; while false, adding,
        /// deleting, dialog editing and unlocking of the current chart's rows are all skipped.
        /// </summary>
        private bool b登録フラグ = true;

        public UserControlバイタル()
        {
            // この呼び出しは、Windows.Forms コンポーネント コンストラクタ で必要です。
            InitializeComponent();

            // The designer leaves two rows; clearing them keeps the grid empty until 初期処理 loads
            // data.
            this.VitalSheet.MaxRows = 0;
        }

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserControlバイタル));
            this.karteToolMonsin1 = new KarteControl.KarteToolMonsin();
            this.workBook1 = new GrapeCity.Win.ElTabelle.WorkBook();
            this.VitalSheet = new GrapeCity.Win.ElTabelle.Sheet();
            this.workBook1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.VitalSheet)).BeginInit();
            this.SuspendLayout();
            // 
            // karteToolMonsin1
            // 
            this.karteToolMonsin1.Dock = System.Windows.Forms.DockStyle.Top;
            this.karteToolMonsin1.EditMode = false;
            this.karteToolMonsin1.IsAdd = true;
            this.karteToolMonsin1.IsCopy = false;
            this.karteToolMonsin1.IsCut = false;
            this.karteToolMonsin1.IsDown = false;
            this.karteToolMonsin1.IsPaste = false;
            this.karteToolMonsin1.IsSakujo = false;
            this.karteToolMonsin1.IsUp = false;
            this.karteToolMonsin1.IsコンボAdd = true;
            this.karteToolMonsin1.IsラジオAdd = true;
            this.karteToolMonsin1.Is数値Add = true;
            this.karteToolMonsin1.Location = new System.Drawing.Point(0, 0);
            this.karteToolMonsin1.Name = "karteToolMonsin1";
            this.karteToolMonsin1.Size = new System.Drawing.Size(496, 24);
            this.karteToolMonsin1.TabIndex = 16;
            this.karteToolMonsin1.TreeViewMode = true;
            this.karteToolMonsin1.UpDown = false;
            this.karteToolMonsin1.TuikaClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_TuikaClick);
            this.karteToolMonsin1.SakujoClick += new KarteControl.KarteToolMonsin.ToolButtonClickHandler(this.karteToolMonsin1_SakujoClick);
            // 
            // workBook1
            // 
            this.workBook1.AllowTabsResize = false;
            this.workBook1.AutoCalculate = false;
            this.workBook1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.workBook1.Controls.Add(this.VitalSheet);
            this.workBook1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workBook1.Location = new System.Drawing.Point(0, 24);
            this.workBook1.Name = "workBook1";
            this.workBook1.ProcessTabKey = false;
            this.workBook1.ShowTabs = false;
            this.workBook1.Size = new System.Drawing.Size(496, 432);
            this.workBook1.TabFont = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.workBook1.TabIndex = 17;
            this.workBook1.TabStyle = GrapeCity.Win.ElTabelle.TabStyle.Normal;
            // 
            // VitalSheet
            // 
            this.VitalSheet.ClipMode = GrapeCity.Win.ElTabelle.DataTransferMode.OnlyValue;
            this.VitalSheet.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("VitalSheet.Data")));
            this.VitalSheet.ExitOnArrows = true;
            this.VitalSheet.Location = new System.Drawing.Point(1, 1);
            this.VitalSheet.MaxColumns = 8;
            this.VitalSheet.MaxRows = 2;
            this.VitalSheet.Name = "VitalSheet";
            this.VitalSheet.Protect = true;
            this.VitalSheet.SelectableArea = GrapeCity.Win.ElTabelle.SelectableArea.UnlockedCell;
            this.VitalSheet.SelectionType = GrapeCity.Win.ElTabelle.SelectionType.CellBlock;
            this.VitalSheet.ShowOutLine = true;
            this.VitalSheet.Size = new System.Drawing.Size(478, 414);
            this.VitalSheet.TabIndex = 0;
            this.VitalSheet.Text = "VitalSheet";
            this.VitalSheet.VScrollCount = 1;
            this.VitalSheet.DoubleClick += new System.EventHandler(this.VitalSheet_DoubleClick);
            this.VitalSheet.ValueChanged += new GrapeCity.Win.ElTabelle.ValueChangedEventHandler(this.VitalSheet_ValueChanged);
            this.VitalSheet.EnteredCell += new System.EventHandler(this.VitalSheet_EnteredCell);
            // 
            // UserControlバイタル
            // 
            this.AutoScrollMargin = new System.Drawing.Size(1, 1);
            this.Controls.Add(this.workBook1);
            this.Controls.Add(this.karteToolMonsin1);
            this.Name = "UserControlバイタル";
            this.Size = new System.Drawing.Size(496, 456);
            this.workBook1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.VitalSheet)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region プロパティ  

        /// <summary>
        /// Hiding the toolbar removes only the add and delete buttons; it does not lock the grid or
        /// stop double-click editing.
        /// </summary>
        public bool  ReadOnly
        {
            set 
            {
                this._ReadOnly = value;
                this.karteToolMonsin1.Visible = (_ReadOnly == false);
            }
            get { return _ReadOnly; }
        }

        #endregion    

        #region 共通関数   

        public void   初期処理()
        {
            // Errors anywhere in setup are reported through ErrProc with this control's name
            // rather than thrown.
            try
            {
                // "○" enables the toolbar, "△" disables it and turns off registration, and "×" or
                // any other value leaves both as they were.
                switch (共変.権限.N04_オーダ)
                {
                    case "○":
                        karteToolMonsin1.Enabled = true;
                        break;
                    case "△":
                        b登録フラグ      = false;
                        karteToolMonsin1.Enabled = false;
                        break;
                    case "×":
                        break;
                }

                バイタル_一覧表示();

                // Delete stays off until a cell at or past iTodayIndex is entered.
                karteToolMonsin1.IsSakujo = false;

            }
            catch (Exception ex)
            {
                共通処理.ErrProc(this.Name + "初期処理", ex.Message);
            }
        }

        private void バイタル_一覧表示()
        {
            try
            {
                string wk受診日;

                // The current chart keys are saved because the loop below overwrites the shared
                // 共変.環境 values for each history entry; they are put back after the loop.
                string wk診療カルテNO     = 共変.環境.診療カルテNO;         
                string wk診療カルテ枝番   = 共変.環境.診療カルテ枝番;       
                string wk診療年月日       = 共変.環境.診療年月日;                

                VitalSheet.MaxRows        = 0;

                // With no vital data loaded yet, the grid is left empty and iTodayIndex keeps its
                // previous value.
                if(共変.バイタル == null) return;
               
                // Painting is suspended while rows are added and turned back on at the end.
                VitalSheet.Redraw         = false;

                // s1 is the sheet row where the current history entry's block of rows starts.
                int s1 = 0;

                // History is walked from the last element to the first, so the last entry's rows
                // appear at the top.
                for (int p = 共変.カルテ履歴.Length -1; p >= 0; p--)
                {
                    共変.環境.診療カルテNO     = 共変.カルテ履歴[p].N02_カルテNO;         
                    共変.環境.診療カルテ枝番   = 共変.カルテ履歴[p].N03_修正NO;       
                    共変.環境.診療年月日       = 共変.カルテ履歴[p].N04_受診日;                


                    // The lines below read 共変.バイタル right after this call, so the call is expected
                    // to refill that array for the chart keys just set.
                    共通処理F.CsvRead(210);

                    VitalSheet.MaxRows        += 共変.バイタル.Length ;

                    // Every column is painted the read-only colour; rows of the current chart are
                    // repainted white below.
                    VitalSheet.Columns[Mc表_受信日].BackColor = System.Drawing.Color.LemonChiffon;
                    VitalSheet.Columns[Mc表_時刻  ].BackColor = System.Drawing.Color.LemonChiffon;
                    VitalSheet.Columns[Mc表_体温  ].BackColor = System.Drawing.Color.LemonChiffon;
                    VitalSheet.Columns[Mc表_脈拍  ].BackColor = System.Drawing.Color.LemonChiffon;
                    VitalSheet.Columns[Mc表_左SP  ].BackColor = System.Drawing.Color.LemonChiffon;
                    VitalSheet.Columns[Mc表_左DP  ].BackColor = System.Drawing.Color.LemonChiffon;
                    VitalSheet.Columns[Mc表_右SP  ].BackColor = System.Drawing.Color.LemonChiffon;
                    VitalSheet.Columns[Mc表_右DP  ].BackColor = System.Drawing.Color.LemonChiffon;

                    int i = 0;
                    for (; i < 共変.バイタル.Length; i++)
                    {
                        wk受診日  = 共変.カルテ履歴[p].N04_受診日;
                        // Turns an eight-character yyyyMMdd visit date into yyyy/MM/dd form; a
                        // shorter string throws and ends the load through the catch.
                        wk受診日  = wk受診日.Substring(0, 4) + "/" + wk受診日.Substring(4, 2) + "/" + wk受診日.Substring(6, 2);

                        共通部品.Sheet項目設定(ref  VitalSheet ,Mc表_受信日   , i + s1,  wk受診日);  
                  
                        共通部品.Sheet項目設定(ref  VitalSheet ,Mc表_時刻     , i + s1,  共変.バイタル[i].N04_バイタル時刻);
                        共通部品.Sheet項目設定(ref  VitalSheet ,Mc表_体温     , i + s1,  共変.バイタル[i].N05_体温);
                        共通部品.Sheet項目設定(ref  VitalSheet ,Mc表_脈拍     , i + s1,  共変.バイタル[i].N06_脈拍);
                        共通部品.Sheet項目設定(ref  VitalSheet ,Mc表_左SP     , i + s1,  共変.バイタル[i].N07_左SP);
                        共通部品.Sheet項目設定(ref  VitalSheet ,Mc表_左DP     , i + s1,  共変.バイタル[i].N08_左DP);
                        共通部品.Sheet項目設定(ref  VitalSheet ,Mc表_右SP     , i + s1,  共変.バイタル[i].N09_右SP);
                        共通部品.Sheet項目設定(ref  VitalSheet ,Mc表_右DP     , i + s1,  共変.バイタル[i].N10_右DP);

                        // A row becomes white and editable only if its history entry matches the
                        // saved current chart keys and registration is allowed.
                        if (共変.環境.診療カルテNO == wk診療カルテNO && 共変.環境.診療カルテ枝番 == wk診療カルテ枝番 && 共変.環境.診療年月日 == wk診療年月日 && b登録フラグ)
                        {
                            VitalSheet.Rows[i + s1].BackColor = System.Drawing.Color.White;  
                            VitalSheet.Rows[i + s1].Lock = false;
                        }

                    }
                    // Moves the block start past the rows just written; for example, blocks of 2
                    // and 3 rows put the next block at row 5.
                    s1 += i;
                }
                // Equals the total rows loaded, so any row added later by TuikaClick lands at this
                // index or beyond.
                iTodayIndex = s1;

                共変.環境.診療カルテNO     = wk診療カルテNO;         
                共変.環境.診療カルテ枝番   = wk診療カルテ枝番;       
                共変.環境.診療年月日       = wk診療年月日;                
  
                // Puts the cursor in the first column of the last row.
                if(VitalSheet.MaxRows > 0)
                    VitalSheet.ActivePosition = new GrapeCity.Win.ElTabelle.Position(0,VitalSheet.MaxRows -1);

                VitalSheet.Redraw  = true;

            }
            catch (Exception ex)
            {
                共通処理.ErrProc(this.Name + "バイタル_一覧表示", ex.Message);
            }
        }

        /// <summary>
        /// Builds records from the rows added in this session and leaves them in 共変.バイタル; errors
        /// are reported, not thrown.
        /// </summary>
        public  void   バイタルデータ取得()
        {
            try
            {
                int       iUser              = 0;
                int       iMaxRow            = 0;
                int       row                = 0;
                string    登録日               ;

                // Only rows from iTodayIndex to the end are collected; with 3 loaded rows and 5 in
                // the sheet, two entries are built, from rows 3 and 4.
                iMaxRow              = VitalSheet.MaxRows - iTodayIndex;
                共構_バイタル[] tmp編集s = new 共構_バイタル[iMaxRow];

                // Every collected row gets the same timestamp and the login user ID as its change
                // stamp.
                登録日 = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);
                共通処理.指定利用者情取得(共変.環境.Login利用者ID,ref iUser);

                int S = 0;
                for (row = iTodayIndex; row < VitalSheet.MaxRows; row++,S++)
                {
                    tmp編集s[S] = new 共構_バイタル();

                    tmp編集s[S].N01_患者ID         = 共変.環境.患者ID;
                    // The visit date column is not read; each entry takes the patient ID and chart
                    // number from the current 共変.環境 values.
                    tmp編集s[S].N02_カルテNO       = 共変.環境.診療カルテNO;

                    共通部品.Sheet項目取得_文字(VitalSheet ,Mc表_時刻    ,row   ,ref tmp編集s[S].N04_バイタル時刻  );
                    共通部品.Sheet項目取得_文字(VitalSheet ,Mc表_体温    ,row   ,ref tmp編集s[S].N05_体温          );
                    共通部品.Sheet項目取得_文字(VitalSheet ,Mc表_脈拍    ,row   ,ref tmp編集s[S].N06_脈拍          );
                    共通部品.Sheet項目取得_文字(VitalSheet ,Mc表_左SP    ,row   ,ref tmp編集s[S].N07_左SP          );
                    共通部品.Sheet項目取得_文字(VitalSheet ,Mc表_左DP    ,row   ,ref tmp編集s[S].N08_左DP          );
                    共通部品.Sheet項目取得_文字(VitalSheet ,Mc表_右SP    ,row   ,ref tmp編集s[S].N09_右SP          );
                    共通部品.Sheet項目取得_文字(VitalSheet ,Mc表_右DP    ,row   ,ref tmp編集s[S].N10_右DP          );
 
                    tmp編集s[S].N11_データ変更日時 = 登録日;
                    tmp編集s[S].N12_データ変更者ID = 共変.環境.Login利用者ID;
                }

                // This replaces whatever 共変.バイタル held, including the history data loaded for
                // display.
                共変.バイタル = new 共構_バイタル[S];
                
                S = 0;
                //-------  入力されていない情報はスキップします。  ----------//
                for (row = 0; row < tmp編集s.Length; row ++)
                {
                    // A row counts as entered if temperature, pulse or any of the four pressure
                    // values is non-empty; a row holding only the time is dropped.
                    if (      tmp編集s[row].N05_体温.Length > 0
                            ||tmp編集s[row].N06_脈拍.Length > 0
                            ||tmp編集s[row].N07_左SP.Length > 0
                            ||tmp編集s[row].N08_左DP.Length > 0
                            ||tmp編集s[row].N09_右SP.Length > 0
                            ||tmp編集s[row].N10_右DP.Length > 0 )
                    {
                        共変.バイタル[S] = tmp編集s[row];
                        S = S + 1 ;
                    }
                }
                // Trims the array to the rows kept, so 共変.バイタル ends with exactly the filled rows,
                // possibly none.
                共構_バイタル[] wk結果 = new 共構_バイタル[S];
                Array.Copy(共変.バイタル, wk結果, S);
                共変.バイタル = wk結果;
 
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(this.Name + "バイタルデータ取得", ex.Message);
            }
        }

        /// <summary>
        /// Gives callers direct access to the grid itself.
        /// </summary>
        public GrapeCity.Win.ElTabelle.Sheet GetVitalSheet()
        {
            return VitalSheet;
        }


        #endregion             

        #region ＩＢコントロールイベント

        private void karteToolMonsin1_TuikaClick()
        {
            try
            {
                if (b登録フラグ == false )
                    return;

                // The new row goes at the end, which is always at or past iTodayIndex, so it can
                // be deleted, edited and collected.
                int     newRow = VitalSheet.MaxRows;

                VitalSheet.MaxRows = VitalSheet.MaxRows + 1;
                VitalSheet.Rows[newRow].BackColor = System.Drawing.Color.White;
                VitalSheet.Rows[newRow].Lock      = false;
                // Locks the whole date column so the date filled in below cannot be typed over in
                // the otherwise unlocked row.
                VitalSheet.Columns[Mc表_受信日].Lock = true;

                // The new row is stamped with today's date and the current hour and minute, and
                // entry starts in the temperature cell.
                string wk日   = 共通処理.現在時刻取得(enum現在時.年月日);
                共通部品.Sheet項目設定(ref VitalSheet  , Mc表_受信日  ,newRow   ,wk日);
                string wk時分 = 共通処理.現在時刻取得(enum現在時.時分);
                共通部品.Sheet項目設定(ref VitalSheet  , Mc表_時刻    ,newRow   ,wk時分);

                VitalSheet.ActivePosition = new GrapeCity.Win.ElTabelle.Position(Mc表_体温,newRow); 
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(this.Name + "karteToolMonsin1_TuikaClick", ex.Message);
            }
        }
        
        private void karteToolMonsin1_SakujoClick()
        {

            try
            {
                if (b登録フラグ == false)
                    return;

                int row;
                //--------  作成日が当日の場合のみ削除できる  ----------------------//
                row = VitalSheet.ActivePosition.Row;
                // Rows loaded from history, below iTodayIndex, cannot be deleted.
                if (row < iTodayIndex)
                    return;

                VitalSheet.RemoveRow(row);
                VitalSheet.MaxRows = VitalSheet.MaxRows - 1;

                //--------  削除処理終了後に再度削除ボタン押下を抑止します  --------------------------//
                row = VitalSheet.ActivePosition.Row;
                // After removal the cursor may land on a loaded row; delete is then turned off,
                // and otherwise its state is left as it was.
                if (row < iTodayIndex)
                    karteToolMonsin1.IsSakujo = false;
               
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(this.Name + "karteToolMonsin1_SakujoClick", ex.Message);
            }
        }

        //================================================================//
        //=== VitalSheet_EnteredCell                                    ==//
        //================================================================//

        private void VitalSheet_EnteredCell(object sender, System.EventArgs e)
        {
            try
            {
                if (b登録フラグ == false)
                    return;
                int row;
                //--------  作成日が当日の場合のみ削除できる  ----------------------//
                row = VitalSheet.ActivePosition.Row;
                // Delete is enabled only while the active row is one added in this session.
                if (row < iTodayIndex)
                {
                    karteToolMonsin1.IsSakujo = false;
                }
                else
                {
                    karteToolMonsin1.IsSakujo = true;
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(this.Name + "VitalSheet_EnteredCell", ex.Message);
            }
        }


        //================================================================//
        //=== VitalSheet_DoubleClick                                    ==//
        //================================================================//
        private void VitalSheet_DoubleClick(object sender, System.EventArgs e)
        {
            int column;
            int row;

            if (b登録フラグ == false)
                return;

            column  = VitalSheet.ActivePosition.Column;
            row     = VitalSheet.ActivePosition.Row;
                             
            //--------  作成日が当日の場合のみ修正できる  ----------------------------//
            if (row < iTodayIndex)
                return;

            // The date column is never edited by dialog; loaded rows were already excluded above.
            if (column == 0)
            {
                return;
            }

            // ワーク詳細1 marks the kind of value being edited: "時刻" for the time column and empty for
            // the others.
            共変.環境.ワーク詳細1 = "";

            if (column == 1)
            {
                共変.環境.ワーク詳細1 = "時刻";
            }


            // The cell's current text goes into the shared 共変.環境.ワーク before the dialog opens, and
            // whatever that field holds after it closes is written back to the cell.
            共通部品.Sheet項目取得_文字(VitalSheet, column, row, ref 共変.環境.ワーク);

            Form項目入力 form = new Form項目入力();

            switch (column)
            {
                case Mc表_時刻:
                    form.Text = "時刻を入力してください。";
                    break;
                case Mc表_体温:
                    form.Text = "体温を入力してください。";
                    break;
                case Mc表_脈拍:
                    form.Text = "脈拍を入力してください。";
                    break;
                case Mc表_左SP:
                    form.Text = "左ＳＰを入力してください。";
                    break;
                case Mc表_左DP:
                    form.Text = "左ＤＰを入力してください。";
                    break;
                case Mc表_右SP:
                    form.Text = "右ＳＰを入力してください。";
                    break;
                case Mc表_右DP:
                    form.Text = "右ＤＰを入力してください。";
                    break;
            }
            // The dialog is modal, so the write-back below runs only after it closes.
            form.ShowDialog();
            form.Dispose();

            // The time column is written with the time-specific setter and the others with the
            // plain one.
            if(column == 1)
                共通部品.Sheet項目設定_時刻(ref VitalSheet    , column  ,row   ,共変.環境.ワーク);
            else
                共通部品.Sheet項目設定(ref VitalSheet         , column  ,row   ,共変.環境.ワーク);

        }

        private void VitalSheet_ValueChanged(object sender, GrapeCity.Win.ElTabelle.ValueChangedEventArgs e)
        {
            string wk体温;
            int  row;
           
            // Only edits to the temperature column are checked; the literal column 2 read below is
            // that same column.
            if( e.Range.Position.Column == Mc表_体温)
            {
                wk体温 = "";
                row    = e.Range.Position.Row;
                共通部品.Sheet項目取得_文字(VitalSheet ,2   ,row   ,ref wk体温);

                double 体温;
                // Parsing follows the current culture; for example "37.2" turns red, while "36.8",
                // empty text and non-numeric text turn black.
                if(double.TryParse(wk体温, out 体温) && 体温 >= 37.0)
                {
                    VitalSheet.SetCellInfo(Mc表_体温, row, GrapeCity.Win.ElTabelle.CellInfo.TextColor, Color.Red);
                }
                else
                {
                    VitalSheet.SetCellInfo(Mc表_体温, row, GrapeCity.Win.ElTabelle.CellInfo.TextColor, Color.Black);
                }
            }
        }
        #endregion
    }
}
