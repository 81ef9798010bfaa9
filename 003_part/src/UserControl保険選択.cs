/*
 * Lets the user link one of a patient's health insurances, optionally with one of its public-fee
 * subsidies, to the orders of a chosen visit or to the patient's disease names, and writes those
 * links back when the screen is closed. 初期処理 first settles edit or read-only mode from the
 * permission and the exclusive lock. It then has 一覧表示_全体_初期 fill the insurance, subsidy, disease
 * and visit lists from the shared 共変 arrays that 共通処理F.CsvRead loads. Clicking an insurance or
 * subsidy row stores the selection in the Ms fields. Clicking an order or disease row then toggles
 * that selection onto the row; for orders it applies to every row of the clicked group. Order
 * links are kept per visit in lists indexed like the combo box, and disease links live only in the
 * sheet until 登録処理 writes both with CsvWrite.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using GrapeCity.Win.ElTabelle;


namespace 電子カルテ
{
    /// <summary>
    /// The layout is a top bar (panel1) with the view radio buttons and the exit button, then the
    /// insurance and subsidy sheets (panel2), a splitter, and a lower area (panel3) that shows
    /// either the disease sheet or panel4, which holds the visit combo box and the order sheet.
    /// </summary>
    public class UserControl保険選択 : System.Windows.Forms.UserControl
    {
        #region "定数定義"

        /// <summary>
        /// Column indexes of sheet保険, 0 to 11, in the order 一覧表示_全体 writes each insurance record;
        /// the designer's MaxColumns of 12 matches.
        /// </summary>
        const int Mc表1_被保険者情報_氏名 = 0;
        const int Mc表1_健康保険種別 = 1;
        const int Mc表1_健康保険者番号 = 2;
        const int Mc表1_被保険者記号 = 3;
        const int Mc表1_被保険者番号 = 4;
        const int Mc表1_本人家族区分 = 5;
        const int Mc表1_開始日 = 6;
        const int Mc表1_有効期限 = 7;
        const int Mc表1_入院時負担率 = 8;
        const int Mc表1_外来時負担率 = 9;
        const int Mc表1_ID = 10;
        const int Mc表1_uid = 11;

        /// <summary>
        /// Column indexes of sheet公費; columns 1 and 2 are read back as the selected subsidy's payer
        /// and recipient numbers whenever a subsidy row becomes the selection.
        /// </summary>
        const int Mc表2_公費負担名称 = 0;
        const int Mc表2_公費負担者番号 = 1;
        const int Mc表2_公費受給者番号 = 2;
        const int Mc表2_公費開始日 = 3;
        const int Mc表2_公費有効期限 = 4;
        const int Mc表2_公費負担率 = 5;

        /// <summary>
        /// Column indexes of sheet病名一覧; columns 0 to 4 hold the insurance linked to each disease,
        /// which sheet病名一覧_Click toggles and 病名保険登録 reads back, and column 13 holds the disease ID
        /// that is saved with them.
        /// </summary>
        const int Mc表3_健康保険者番号 = 0;
        const int Mc表3_被保険者記号 = 1;
        const int Mc表3_被保険者番号 = 2;
        const int Mc表3_公費負担者番号 = 3;
        const int Mc表3_公費受給者番号 = 4;
        const int Mc表3_病名 = 5;
        const int Mc表3_疑 = 6;
        const int Mc表3_開始日 = 7;
        const int Mc表3_終了日 = 8;
        const int Mc表3_転帰 = 9;
        const int Mc表3_主病 = 10;
        const int Mc表3_診療科 = 11;
        const int Mc表3_更新日 = 12;
        const int Mc表3_病名ID = 13;
        const int Mc表3_傷病名ID = 14;

        /// <summary>
        /// Column indexes of sheetオーダ一覧; columns 0 to 4 and 31 hold the insurance assigned to an
        /// order, column 24 is the group number that ties orders together, and column 28 holds the
        /// sort key built in オーダ_一覧表示.
        /// </summary>
        const int Mc表4_健康保険者番号 = 0;
        const int Mc表4_被保険者記号 = 1;
        const int Mc表4_被保険者番号 = 2;
        const int Mc表4_公費負担者番号 = 3;
        const int Mc表4_公費受給者番号 = 4;
        const int Mc表4_選択 = 5;
        const int Mc表4_定期 = 6;
        const int Mc表4_厚生 = 7;
        const int Mc表4_区分 = 8;
        const int Mc表4_名称 = 9;
        const int Mc表4_用法 = 10;
        const int Mc表4_数量 = 11;
        const int Mc表4_単位 = 12;
        const int Mc表4_単位コード = 13;
        const int Mc表4_粉末化 = 14;
        const int Mc表4_混剤 = 15;
        const int Mc表4_混区 = 16;
        const int Mc表4_回数 = 17;
        const int Mc表4_保険 = 18;
        const int Mc表4_院内外 = 19;
        const int Mc表4_コメント = 20;
        const int Mc表4_金額 = 21;
        const int Mc表4_麻毒 = 22;
        const int Mc表4_コード = 23;
        const int Mc表4_グループ番号 = 24;
        const int Mc表4_表示順 = 25;
        const int Mc表4_混剤不可 = 26;
        const int Mc表4_粉末不可 = 27;
        const int Mc表4_ソート用 = 28;
        const int Mc表4_用法コード = 29;
        const int Mc表4_用法コメント = 30;
        const int Mc表4_ID = 31;

        /// <summary>
        /// Keys of the per-disease Hashtable stored in Hash病名一覧: cs前 maps to the modifiers shown
        /// before the disease name, cs後 to those shown after it.
        /// </summary>
        const string cs前 = "前";
        const string cs後 = "後";
        #endregion

        #region "ファイル記者テンプレート"

        
        /// <summary>
        /// Workbooks that host the disease, insurance and subsidy sheets; 一覧表示_全体_初期 hides the
        /// disease one until the source screen decides which lower view is shown.
        /// </summary>
        GrapeCity.Win.ElTabelle.WorkBook workBook病名一覧;
        GrapeCity.Win.ElTabelle.WorkBook workBook保険;
        GrapeCity.Win.ElTabelle.WorkBook workBook公費;
        #endregion

        #region "フィールド変数"

        
        #endregion

        #region "フィールド変数宣言"
        private System.Windows.Forms.RadioButton radioButtonオーダ;
        private System.Windows.Forms.RadioButton radioButton病名;
        private System.Windows.Forms.Button button終了;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        private GrapeCity.Win.ElTabelle.Sheet sheet公費;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxカルテNO;
        private System.Windows.Forms.Label label2;
        private GrapeCity.Win.ElTabelle.WorkBook workBookオーダ一覧;
        public GrapeCity.Win.ElTabelle.Sheet sheetオーダ一覧;
        private GrapeCity.Win.ElTabelle.Sheet sheet病名一覧;
        private GrapeCity.Win.ElTabelle.Sheet sheet保険;

        /// <summary>
        /// True only when the screen was opened from "病名画面"; 一覧表示_全体_初期 sets it and the 病名送信
        /// property exposes it.
        /// </summary>
        private bool _病名送信 = false;
        #endregion

        #region System固有変数
        
        /// <summary>
        /// Raised by button終了_Click as the last step, after any save and lock release, so the host
        /// can switch screens.
        /// </summary>
        public EventHandler event画面遷移;

        /// <summary>
        /// Arguments of 初期処理; the title joined with the patient ID forms the key of the exclusive
        /// lock, so 排他設定 and 排他解除 must receive the same string.
        /// </summary>
        private string Msタイトル;
        private string Ms患者ID;
        private string Ms遷移元画面;

        /// <summary>
        /// The current selection. 一覧表示_全体, sheet保険_Click and sheet公費_CLick set these fields, and
        /// the order and disease click handlers copy them into rows. The subsidy fields hold ""
        /// when the insurance is chosen without a subsidy.
        /// </summary>
        private string Ms保険者番号;
        private string Ms番号;
        private string Ms記号;
        private string Ms公費負担者番号;
        private string Ms公費受給者番号;
        private string MsID;
        private string Msuid;

        /// <summary>
        /// True means read-only mode: button終了_Click then neither asks to save nor releases the
        /// lock.
        /// </summary>
        private bool Mbl排他Flg = false;

        /// <summary>
        /// Index of the selected combo box item, which is also the index into every per-visit list
        /// below.
        /// </summary>
        private int MiカルテNOindex = 0;
        /// <summary>
        /// Per-visit lists kept index for index with comboBoxカルテNO.Items: chart number, revision
        /// number and visit date, all filled together by オーダ_一覧初期.
        /// </summary>
        private ArrayList Ma診療カルテNO = null;
        private ArrayList Ma診療カルテ枝番 = null;
        private ArrayList Ma診療年月日 = null;
        /// <summary>
        /// The saved list holds, per visit, the order-insurance entries read at start. The work
        /// list holds null until that visit is displayed; a null slot means the visit was not
        /// opened and is not written back.
        /// </summary>
        private ArrayList 保存済オーダ保険リスト = null;
        private ArrayList ワークオーダ保険リスト = null;
        /// <summary>
        /// Order-insurance entries of the visit currently shown; it is the same ArrayList object as
        /// the work list slot for that visit.
        /// </summary>
        private ArrayList Maオーダ保険 = null;

        /// <summary>
        /// Scratch records for the insurance or subsidy row being processed in a loop.
        /// </summary>
        private 共構_患者保険 Mk患者保険;
        private 共構_患者保険_公費 Mk患者保険_公費;
        /// <summary>
        /// Maps a disease ID to a Hashtable whose cs前 and cs後 entries are ArrayLists of modifier
        /// records, rebuilt on each call of 病名_一覧表示.
        /// </summary>
        private Hashtable Hash病名一覧 = null;
        private Hashtable Hash病名修飾 = null;
        /// <summary>
        /// Scratch state shared by 病名修飾リスト_取得 and 病名_一覧表示: the first loads them for a disease ID,
        /// the second adds to them and stores them back.
        /// </summary>
        private ArrayList Array前修飾 = null;
        private ArrayList Array後修飾 = null;
        
        
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only builds the controls; the lists and the per-visit state stay empty until 初期処理 is
        /// called.
        /// </summary>
        public UserControl保険選択()
        {
            // この呼び出しは、Windows の UserControlDesigner で設定します。
            InitializeComponent();
        }

        /// <summary> 
        /// 使用中のすべてのリソースをクリーンアップします。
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

        #endregion

        #region UserControl固有プロパティ


        #endregion


        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(電子カルテ.UserControl保険選択));
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxカルテNO = new System.Windows.Forms.ComboBox();
            this.workBookオーダ一覧 = new GrapeCity.Win.ElTabelle.WorkBook();
            this.sheetオーダ一覧 = new GrapeCity.Win.ElTabelle.Sheet();
            this.workBook病名一覧 = new GrapeCity.Win.ElTabelle.WorkBook();
            this.sheet病名一覧 = new GrapeCity.Win.ElTabelle.Sheet();
            this.panel2 = new System.Windows.Forms.Panel();
            this.workBook公費 = new GrapeCity.Win.ElTabelle.WorkBook();
            this.sheet公費 = new GrapeCity.Win.ElTabelle.Sheet();
            this.workBook保険 = new GrapeCity.Win.ElTabelle.WorkBook();
            this.sheet保険 = new GrapeCity.Win.ElTabelle.Sheet();
            this.radioButtonオーダ = new System.Windows.Forms.RadioButton();
            this.radioButton病名 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.button終了 = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.workBookオーダ一覧.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sheetオーダ一覧)).BeginInit();
            this.workBook病名一覧.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sheet病名一覧)).BeginInit();
            this.panel2.SuspendLayout();
            this.workBook公費.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sheet公費)).BeginInit();
            this.workBook保険.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sheet保険)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.workBook病名一覧);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 240);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(536, 224);
            this.panel3.TabIndex = 16;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.comboBoxカルテNO);
            this.panel4.Controls.Add(this.workBookオーダ一覧);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(536, 224);
            this.panel4.TabIndex = 18;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 15);
            this.label1.TabIndex = 19;
            this.label1.Text = "診療日 ：";
            // 
            // comboBoxカルテNO
            // 
            this.comboBoxカルテNO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxカルテNO.Location = new System.Drawing.Point(72, 0);
            this.comboBoxカルテNO.Name = "comboBoxカルテNO";
            this.comboBoxカルテNO.Size = new System.Drawing.Size(120, 20);
            this.comboBoxカルテNO.TabIndex = 18;
            this.comboBoxカルテNO.SelectedIndexChanged += new System.EventHandler(this.comboBoxカルテNO_SelectedIndexChanged);
            // 
            // workBookオーダ一覧
            // 
            this.workBookオーダ一覧.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.workBookオーダ一覧.AutoCalculate = false;
            this.workBookオーダ一覧.Controls.Add(this.sheetオーダ一覧);
            this.workBookオーダ一覧.Location = new System.Drawing.Point(0, 24);
            this.workBookオーダ一覧.Name = "workBookオーダ一覧";
            this.workBookオーダ一覧.ProcessTabKey = false;
            this.workBookオーダ一覧.ShowTabs = false;
            this.workBookオーダ一覧.Size = new System.Drawing.Size(536, 200);
            this.workBookオーダ一覧.TabIndex = 0;
            // 
            // sheetオーダ一覧
            // 
            this.sheetオーダ一覧.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheetオーダ一覧.Data")));
            this.sheetオーダ一覧.Location = new System.Drawing.Point(2, 2);
            this.sheetオーダ一覧.MaxColumns = 32;
            this.sheetオーダ一覧.MaxRows = 2;
            this.sheetオーダ一覧.Name = "sheetオーダ一覧";
            this.sheetオーダ一覧.Protect = true;
            this.sheetオーダ一覧.Size = new System.Drawing.Size(516, 180);
            this.sheetオーダ一覧.TabIndex = 0;
            this.sheetオーダ一覧.Text = "一覧";
            this.sheetオーダ一覧.VScrollCount = 1;
            this.sheetオーダ一覧.Click += new System.EventHandler(this.sheetオーダ一覧_Click);
            // 
            // workBook病名一覧
            // 
            this.workBook病名一覧.AllowTabsResize = false;
            this.workBook病名一覧.Controls.Add(this.sheet病名一覧);
            this.workBook病名一覧.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workBook病名一覧.Location = new System.Drawing.Point(0, 0);
            this.workBook病名一覧.Name = "workBook病名一覧";
            this.workBook病名一覧.ShowTabs = false;
            this.workBook病名一覧.Size = new System.Drawing.Size(536, 224);
            this.workBook病名一覧.TabFont = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.workBook病名一覧.TabIndex = 17;
            this.workBook病名一覧.TabsAreaWidth = 0;
            this.workBook病名一覧.TabStyle = GrapeCity.Win.ElTabelle.TabStyle.OfficeXP;
            // 
            // sheet病名一覧
            // 
            this.sheet病名一覧.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet病名一覧.Data")));
            this.sheet病名一覧.Location = new System.Drawing.Point(2, 2);
            this.sheet病名一覧.MaxColumns = 21;
            this.sheet病名一覧.MaxRows = 256;
            this.sheet病名一覧.Name = "sheet病名一覧";
            this.sheet病名一覧.Protect = true;
            this.sheet病名一覧.SelectableArea = GrapeCity.Win.ElTabelle.SelectableArea.SelectValidArea;
            this.sheet病名一覧.SelectionType = GrapeCity.Win.ElTabelle.SelectionType.RangeSelection;
            this.sheet病名一覧.Size = new System.Drawing.Size(516, 204);
            this.sheet病名一覧.TabIndex = 0;
            this.sheet病名一覧.Text = "Byomeisheet";
            this.sheet病名一覧.VScrollCount = 1;
            this.sheet病名一覧.Click += new System.EventHandler(this.sheet病名一覧_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.workBook公費);
            this.panel2.Controls.Add(this.workBook保険);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 40);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(536, 192);
            this.panel2.TabIndex = 1;
            this.panel2.Resize += new System.EventHandler(this.panel2_Resize);
            // 
            // workBook公費
            // 
            this.workBook公費.Controls.Add(this.sheet公費);
            this.workBook公費.KeepHighlighted = false;
            this.workBook公費.Location = new System.Drawing.Point(80, 104);
            this.workBook公費.Name = "workBook公費";
            this.workBook公費.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.workBook公費.Size = new System.Drawing.Size(416, 80);
            this.workBook公費.TabIndex = 12;
            // 
            // sheet公費
            // 
            this.sheet公費.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet公費.Data")));
            this.sheet公費.GridLine = new GrapeCity.Win.ElTabelle.GridLine(GrapeCity.Win.ElTabelle.GridLineStyle.CellBack, System.Drawing.Color.DarkGray);
            this.sheet公費.Location = new System.Drawing.Point(2, 2);
            this.sheet公費.MaxColumns = 6;
            this.sheet公費.MaxRows = 2;
            this.sheet公費.Name = "sheet公費";
            this.sheet公費.SelectableArea = GrapeCity.Win.ElTabelle.SelectableArea.SelectValidArea;
            this.sheet公費.SelectionType = GrapeCity.Win.ElTabelle.SelectionType.RangeSelection;
            this.sheet公費.Size = new System.Drawing.Size(396, 60);
            this.sheet公費.TabIndex = 4;
            this.sheet公費.Text = "公費";
            this.sheet公費.ViewMode = GrapeCity.Win.ElTabelle.ViewMode.Normal;
            this.sheet公費.VScrollCount = 1;
            this.sheet公費.Click += new System.EventHandler(this.sheet公費_CLick);
            // 
            // workBook保険
            // 
            this.workBook保険.Controls.Add(this.sheet保険);
            this.workBook保険.Location = new System.Drawing.Point(16, 16);
            this.workBook保険.Name = "workBook保険";
            this.workBook保険.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.workBook保険.Size = new System.Drawing.Size(416, 80);
            this.workBook保険.TabIndex = 11;
            // 
            // sheet保険
            // 
            this.sheet保険.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet保険.Data")));
            this.sheet保険.GridLine = new GrapeCity.Win.ElTabelle.GridLine(GrapeCity.Win.ElTabelle.GridLineStyle.CellBack, System.Drawing.Color.DarkGray);
            this.sheet保険.Location = new System.Drawing.Point(2, 2);
            this.sheet保険.MaxColumns = 12;
            this.sheet保険.MaxRows = 2;
            this.sheet保険.Name = "sheet保険";
            this.sheet保険.Protect = true;
            this.sheet保険.SelectableArea = GrapeCity.Win.ElTabelle.SelectableArea.SelectValidArea;
            this.sheet保険.SelectionType = GrapeCity.Win.ElTabelle.SelectionType.RangeSelection;
            this.sheet保険.Size = new System.Drawing.Size(396, 60);
            this.sheet保険.TabIndex = 3;
            this.sheet保険.Text = "保険";
            this.sheet保険.ViewMode = GrapeCity.Win.ElTabelle.ViewMode.Normal;
            this.sheet保険.VScrollCount = 1;
            this.sheet保険.Click += new System.EventHandler(this.sheet保険_Click);
            // 
            // radioButtonオーダ
            // 
            this.radioButtonオーダ.Location = new System.Drawing.Point(16, 8);
            this.radioButtonオーダ.Name = "radioButtonオーダ";
            this.radioButtonオーダ.Size = new System.Drawing.Size(80, 24);
            this.radioButtonオーダ.TabIndex = 19;
            this.radioButtonオーダ.Text = "オーダ";
            this.radioButtonオーダ.CheckedChanged += new System.EventHandler(this.radioButtonオーダ_CheckedChanged);
            // 
            // radioButton病名
            // 
            this.radioButton病名.Location = new System.Drawing.Point(104, 8);
            this.radioButton病名.Name = "radioButton病名";
            this.radioButton病名.Size = new System.Drawing.Size(96, 24);
            this.radioButton病名.TabIndex = 20;
            this.radioButton病名.Text = "病名";
            this.radioButton病名.CheckedChanged += new System.EventHandler(this.radioButton病名_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button終了);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.radioButton病名);
            this.panel1.Controls.Add(this.radioButtonオーダ);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(536, 40);
            this.panel1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(240, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(192, 23);
            this.label2.TabIndex = 22;
            this.label2.Text = "保険を選択後、関連付けたいオーダ、病名を選択してください。";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button終了
            // 
            this.button終了.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button終了.Location = new System.Drawing.Point(451, 8);
            this.button終了.Name = "button終了";
            this.button終了.TabIndex = 21;
            this.button終了.Text = "終了";
            this.button終了.Click += new System.EventHandler(this.button終了_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 232);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(536, 8);
            this.splitter1.TabIndex = 22;
            this.splitter1.TabStop = false;
            // 
            // UserControl保険選択
            // 
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "UserControl保険選択";
            this.Size = new System.Drawing.Size(536, 464);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.workBookオーダ一覧.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sheetオーダ一覧)).EndInit();
            this.workBook病名一覧.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sheet病名一覧)).EndInit();
            this.panel2.ResumeLayout(false);
            this.workBook公費.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sheet公費)).EndInit();
            this.workBook保険.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sheet保険)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        #region "プロパティ"

        /// <summary>
        /// 病名送信改修
        /// </summary>
        public bool 病名送信
        {
            // Reports the flag set by 一覧表示_全体_初期; it has no setter.
            get
            {
                return _病名送信;
            }
        }
        #endregion       
        #region "初期処理"

        /// <summary>
        /// 遷移参照処理
        /// </summary>
        /// <remarks>
        /// 作成　2006.03.20
        /// </remarks>
        public void 初期処理(string Vsタイトル, string Vs患者ID, string Vs遷移元画面)
        {
            // Any exception in the steps below is handed to 共通処理.ErrProc with the method name and
            // is not rethrown, so the caller carries on with a partly built screen.
            try
            {
                string Ls排他情報メッセージ = null;

                string pmsg = null;
                string LsPcName = "";
                string LsUserName = "";

                long lngret = 0;


                // Stored first because the lock key and the later source-screen check both use
                // these values.
                Msタイトル = Vsタイトル;
                Ms患者ID = Vs患者ID;
                Ms遷移元画面 = Vs遷移元画面;

                // The permission code picks the mode: "○" tries to take the lock, "△" forces
                // read-only, and "×" or any other value leaves the flag as it is, which is false
                // on a new control.
                switch (共変.権限.N14_保険選択)
                {
                    case "○":
                        // 排他設定 returns 0 when the lock was taken (edit mode) and 1 when another
                        // terminal holds it, filling in that terminal's machine and user names for
                        // the message.
                        lngret = 共通処理F.排他設定(Msタイトル + Ms患者ID, ref LsPcName, ref LsUserName);
                        switch (lngret)
                        {
                            case 0:
                                Mbl排他Flg = false;
                                break;
                            case 1:
                                Mbl排他Flg = true;
                                Ls排他情報メッセージ = "他端末でこの患者を利用しています。\n";
                                Ls排他情報メッセージ += "参照モードで処理を行います。\n\n";
                                Ls排他情報メッセージ += "マシン名：" + LsPcName + "\n";
                                Ls排他情報メッセージ += "利用者名：" + LsUserName;
                                System.Windows.Forms.MessageBox.Show(Ls排他情報メッセージ, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                break;
                            // Any other return value leaves the method before the lists are built,
                            // so the screen stays empty.
                            default:
                                return;
                        }
                        break;
                    // Read-only without calling 排他設定, so no lock is taken here and none is
                    // released on exit.
                    case "△":
                        Mbl排他Flg = true;
                        pmsg = "参照モードで処理を行います。\n\n";
                        System.Windows.Forms.MessageBox.Show(pmsg);
                        break;
                    // Mbl排他Flg is not changed here, so the screen acts as editable and no lock
                    // call is made.
                    case "×":
                        break;
                    default:
                        break;
                }


                //病名選択時にカルテNO一覧設定

                一覧表示_全体_初期();
            }
            catch (System.Exception ex)
            {
                // 共通処理.ErrProc receives the control name and method name as its first argument;
                // the same pattern is used in every try/catch of this class.
                共通処理.ErrProc(this.Name + "初期処理", ex.Message);
            }
        }

        /// <summary>
        /// 最初に表示される情報の取得
        /// </summary>
        /// <remarks>
        /// 作成　2006.03.20
        /// </remarks>
        private void 一覧表示_全体_初期()
        {
            // Redraw is turned off while rows are rebuilt and turned back on at the end. An
            // exception would leave it off, since the catch only reports.
            try
            {
                sheet保険.Redraw = false;
                sheet公費.Redraw = false;

                // Both lower views are hidden here, and the branch at the end shows one of them.
                // panel2 then takes half the height left after panel1 and the splitter: with the
                // designer sizes, (464 − 40 − 8) / 2 = 208.
                workBookオーダ一覧.Visible = false;
                workBook病名一覧.Visible = false;

                //上段エリア高さ
                panel2.Height = (this.Height - panel1.Height - splitter1.Height) / 2;

                //オーダ用診療年月日リスト
                Ma診療カルテNO = new ArrayList();
                // The per-visit lists and the combo box are recreated together so their indexes
                // stay aligned. オーダ_一覧初期 must fill them before the last combo item is selected,
                // because that selection raises SelectedIndexChanged and オーダ_一覧表示 reads them.
                Ma診療カルテ枝番 = new ArrayList();
                Ma診療年月日 = new ArrayList();
                保存済オーダ保険リスト = new ArrayList();
                ワークオーダ保険リスト = new ArrayList();
                comboBoxカルテNO.Items.Clear();

                //保険一覧表示
                一覧表示_全体();

                //病名一覧表示
                病名_一覧表示();

                //オーダ用一覧表示
                オーダ_一覧初期();

                //オーダ用　年月日　選択
                comboBoxカルテNO.SelectedIndex = comboBoxカルテNO.Items.Count - 1;

                // Checking a radio button also raises its CheckedChanged handler, which toggles
                // panel4 and workBook病名一覧 the same way.
                if (Ms遷移元画面 == "病名画面")
                {
                    radioButton病名.Checked = true;
                    workBook病名一覧.Visible = true;
                    _病名送信 = true;
                }
                else
                {
                    radioButtonオーダ.Checked = true;
                    workBookオーダ一覧.Visible = true;
                    _病名送信 = false;
                }

                sheet保険.Redraw = true;
                sheet公費.Redraw = true;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "一覧表示_全体_初期", ex.Message);
            }
        }

        #endregion
        #region "共通処理"

        /// <summary>
        /// 患者保険情報一覧表示
        /// </summary>
        /// <remarks>
        /// 作成　2006.03.20
        /// </remarks>
        private void 一覧表示_全体()
        {
            try
            {
                // The patient ID goes into the shared environment before the read, and the rows
                // are then taken from 共変.患者保険.
                共変.環境.患者ID = Ms患者ID;
                共通処理F.CsvRead(206);
                // The sheet is cleared and grows by one row per record, so sheet row i always
                // shows 共変.患者保険[i]. sheet保険_Click depends on that when it indexes the array by the
                // clicked row.
                sheet保険.MaxRows = 0;

                if (共変.患者保険.Length > 0)
                {
                    for (int i = 0; i < 共変.患者保険.Length; i++)
                    {
                        Mk患者保険 = 共変.患者保険[i];
                        sheet保険.MaxRows += 1;
                        共通部品.Sheet項目設定(ref sheet保険, Mc表1_被保険者情報_氏名, i, Mk患者保険.N09_被保険者情報_氏名);
                        共通部品.Sheet項目設定(ref sheet保険, Mc表1_健康保険種別, i, Mk患者保険.N10_健康保種別);
                        共通部品.Sheet項目設定(ref sheet保険, Mc表1_健康保険者番号, i, Mk患者保険.N03_健康保険者番号);
                        共通部品.Sheet項目設定(ref sheet保険, Mc表1_被保険者記号, i, Mk患者保険.N04_被保険者記号);
                        共通部品.Sheet項目設定(ref sheet保険, Mc表1_被保険者番号, i, Mk患者保険.N05_被保険者番号);
                        共通部品.Sheet項目設定(ref sheet保険, Mc表1_本人家族区分, i, Mk患者保険.N06_本人家族区分);
                        共通部品.Sheet項目設定(ref sheet保険, Mc表1_開始日, i, Mk患者保険.N07_開始日_交付年月日);
                        共通部品.Sheet項目設定(ref sheet保険, Mc表1_有効期限, i, Mk患者保険.N08_有効期限);
                        共通部品.Sheet項目設定(ref sheet保険, Mc表1_入院時負担率, i, Mk患者保険.N11_入院時負担率);
                        共通部品.Sheet項目設定(ref sheet保険, Mc表1_外来時負担率, i, Mk患者保険.N12_外来時負担率);
                        共通部品.Sheet項目設定(ref sheet保険, Mc表1_ID, i, Mk患者保険.N01_患者ID);
                        共通部品.Sheet項目設定(ref sheet保険, Mc表1_uid, i, Mk患者保険.N13_uid);
                    }

                    // Blue on white marks the row that is the current selection; this first row is
                    // the default.
                    if (sheet保険.MaxRows > 0)
                    {
                        sheet保険.ActivePosition = new Position(0, 0);
                        sheet保険.CellPosition = sheet保険.ActivePosition;

                        sheet保険.Rows[0].BackColor = Color.Blue;
                        sheet保険.Rows[0].ForeColor = Color.White;
                    }
                }

                共通処理F.CsvRead(207);
                sheet公費.MaxRows = 0;

                // Only subsidies whose patient ID, insurer number, symbol and insured number all
                // equal those of the first insurance are listed, because that insurance starts out
                // selected.
                if (共変.患者保険_公費.Length > 0)
                {
                    for (int i = 0; i < 共変.患者保険_公費.Length; i++)
                    {
                        Mk患者保険_公費 = 共変.患者保険_公費[i];
                        if (Mk患者保険_公費.N01_患者ID == 共変.患者保険[0].N01_患者ID)
                        {
                            if (Mk患者保険_公費.N02_健康保険者番号 == 共変.患者保険[0].N03_健康保険者番号)
                            {
                                if (Mk患者保険_公費.N03_被保険者記号 == 共変.患者保険[0].N04_被保険者記号)
                                {
                                    if (Mk患者保険_公費.N04_被保険者番号 == 共変.患者保険[0].N05_被保険者番号)
                                    {
                                        // The sheet grows by one row before the row MaxRows − 1 is
                                        // written. For example, the third matching subsidy makes
                                        // MaxRows 3 and is written to row 2.
                                        sheet公費.MaxRows += 1;
                                        共通部品.Sheet項目設定(ref sheet公費, Mc表2_公費負担名称, sheet公費.MaxRows - 1, Mk患者保険_公費.N10_公費負担名称);
                                        共通部品.Sheet項目設定(ref sheet公費, Mc表2_公費負担者番号, sheet公費.MaxRows - 1, Mk患者保険_公費.N06_負担者番号);
                                        共通部品.Sheet項目設定(ref sheet公費, Mc表2_公費受給者番号, sheet公費.MaxRows - 1, Mk患者保険_公費.N07_受給者番号);
                                        共通部品.Sheet項目設定(ref sheet公費, Mc表2_公費開始日, sheet公費.MaxRows - 1, Mk患者保険_公費.N08_開始日);
                                        共通部品.Sheet項目設定(ref sheet公費, Mc表2_公費有効期限, sheet公費.MaxRows - 1, Mk患者保険_公費.N09_有効期限);
                                        共通部品.Sheet項目設定(ref sheet公費, Mc表2_公費負担率, sheet公費.MaxRows - 1, Mk患者保険_公費.N11_負担率_負担金);
                                    }
                                }
                            }
                        }
                    }
                }

                workBook保険.Visible = true;

                // The default selection is the first insurance; the subsidy fields start as "",
                // which means the insurance alone.
                if (sheet保険.MaxRows > 0)
                {
                    sheet保険.ActivePosition = new Position(0, 0);
                    Ms公費負担者番号 = "";
                    Ms公費受給者番号 = "";

                    Ms保険者番号 = 共変.患者保険[0].N03_健康保険者番号;
                    Ms記号 = 共変.患者保険[0].N04_被保険者記号;
                    Ms番号 = 共変.患者保険[0].N05_被保険者番号;
                    MsID = 共変.患者保険[0].N01_患者ID;
                    Msuid = 共変.患者保険[0].N13_uid;
                    // When the first insurance has subsidies, the highlight moves from the
                    // insurance row to the first subsidy row, and that row's payer and recipient
                    // numbers become part of the selection.
                    if (sheet公費.MaxRows > 0)
                    {
                        sheet保険.Rows[0].BackColor = Color.White;
                        sheet保険.Rows[0].ForeColor = Color.Black;

                        sheet公費.ActivePosition = new Position(0, 0);
                        共通部品.Sheet項目取得_文字(sheet公費, Mc表2_公費負担者番号, 0, ref Ms公費負担者番号);
                        共通部品.Sheet項目取得_文字(sheet公費, Mc表2_公費受給者番号, 0, ref Ms公費受給者番号);

                        sheet公費.Rows[0].BackColor = Color.Blue;
                        sheet公費.Rows[0].ForeColor = Color.White;

                        // Moves the input focus to the subsidy sheet.
                        sheet公費.Select();
                    }
                }
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "一覧表示_全体", ex.Message);
            }
        }

        /// <summary>
        /// 病名情報を表示
        /// </summary>
        /// <remarks>
        /// 作成　2006.03.20
        /// </remarks>
        private void 病名_一覧表示()
        {
            try
            {
                // AiUserIndex receives the position of the changing user in 共変.マ利用者, and ai番号 is
                // the sheet row being written.
                int AiUserIndex = 0;
                int ai番号 = 0;
                string modify = null;
                sheet病名一覧.Redraw = false;
                sheet病名一覧.MaxRows = 0;

                // After these three reads the method uses 共変.病名修飾語, 共変.病名, 共変.病名保険 and 共変.マ利用者.
                共通処理F.CsvRead(212);
                共通処理F.CsvRead(252);
                共通処理F.CsvRead(213);

                // The map is rebuilt on every call, so modifiers from an earlier call are not
                // carried over.
                Hash病名一覧 = new Hashtable();

                for (int AiCount = 0; AiCount < 共変.病名修飾語.Length; AiCount++)
                {
                    // Loads Hash病名修飾, Array前修飾 and Array後修飾 for this modifier's disease ID, either
                    // the ones already stored or new empty ones.
                    病名修飾リスト_取得(共変.病名修飾語[AiCount].N01_病名ID);

                    // A modifier whose display order is below the disease name's goes before the
                    // name. For example, order 2 with name order 3 goes to the front list, and
                    // order 5 with name order 3 goes to the back list. A value that is not a
                    // number makes int.Parse throw, and the catch reports it.
                    if (int.Parse(共変.病名修飾語[AiCount].N03_表示順) < int.Parse(共変.病名修飾語[AiCount].N06_病名表示順))
                    {
                        // A position past the end is appended. For example, order 2 with a front
                        // list of 1 entry is added as the second entry, while order 2 with 3
                        // entries is inserted at index 2.
                        if (int.Parse(共変.病名修飾語[AiCount].N03_表示順) > Array前修飾.Count)
                        {
                            Array前修飾.Add(共変.病名修飾語[AiCount]);
                        }
                        else
                        {
                            Array前修飾.Insert(int.Parse(共変.病名修飾語[AiCount].N03_表示順), 共変.病名修飾語[AiCount]);
                        }
                    }
                    else
                    {
                        // The back list uses the distance from the name's order. For example,
                        // order 5 with name order 3 gives 2: the entry is appended when the list
                        // holds fewer than 2 entries and is inserted at index 2 otherwise.
                        if ((int.Parse(共変.病名修飾語[AiCount].N03_表示順) - int.Parse(共変.病名修飾語[AiCount].N06_病名表示順)) > Array後修飾.Count)
                        {
                            Array後修飾.Add(共変.病名修飾語[AiCount]);
                        }
                        else
                        {
                            Array後修飾.Insert(int.Parse(共変.病名修飾語[AiCount].N03_表示順) - int.Parse(共変.病名修飾語[AiCount].N06_病名表示順), 共変.病名修飾語[AiCount]);
                        }
                    }

                    // Stores the lists back under their keys and the Hashtable under the disease
                    // ID. The first modifier for an ID creates its entry, and later modifiers of
                    // that ID update the same objects.
                    Hash病名修飾[cs前] = Array前修飾;
                    Hash病名修飾[cs後] = Array後修飾;
                    Hash病名一覧[共変.病名修飾語[AiCount].N01_病名ID] = Hash病名修飾;
                }

                //Byomei
                for (int AiCount = 0; AiCount < 共変.病名.Length; AiCount++)
                {
                    // Records whose deletion flag equals enum有無.あり.ToString() get no row.
                    if (共変.病名[AiCount].N15_削除フラグ.Equals(enum有無.あり.ToString()) != true)
                    {
                        sheet病名一覧.MaxRows += 1;
                        ai番号 = sheet病名一覧.MaxRows - 1;
                        modify = "";
                        // The shown name is the front modifiers in list order, then the disease
                        // name, then the back modifiers. For example, front "A" and "B", name "X"
                        // and back "C" give "ABXC". A disease without modifiers shows its plain
                        // name.
                        if (Hash病名一覧.Contains(共変.病名[AiCount].N01_病名ID))
                        {
                            Hash病名修飾 = (Hashtable)Hash病名一覧[共変.病名[AiCount].N01_病名ID];
                            if (Hash病名修飾.Contains(cs前))
                            {
                                Array前修飾 = (ArrayList)Hash病名修飾[cs前];
                                for (int x = 0; x < Array前修飾.Count; x++)
                                {
                                    modify += ((共構_病名修飾語)Array前修飾[x]).N05_名称;
                                }

                            }
                            modify += 共変.病名[AiCount].N10_病名;
                            if (Hash病名修飾.Contains(cs後))
                            {
                                Array後修飾 = (ArrayList)Hash病名修飾[cs後];
                                for (int y = 0; y < Array後修飾.Count; y++)
                                {
                                    modify += ((共構_病名修飾語)Array後修飾[y]).N05_名称;
                                }
                            }
                        }
                        else
                        {
                            modify += 共変.病名[AiCount].N10_病名;
                        }

                        共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_病名, ai番号, modify);
                        共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_疑, ai番号, 共変.病名[AiCount].N04_疑);
                        共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_開始日, ai番号, 共通処理.書式設定_年月日(共変.病名[AiCount].N05_開始日));
                        共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_終了日, ai番号, 共通処理.書式設定_年月日(共変.病名[AiCount].N06_終了日));
                        共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_主病, ai番号, 共変.病名[AiCount].N07_主病名);
                        共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_転帰, ai番号, 共変.病名[AiCount].N08_転帰);
                        共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_更新日, ai番号, 共通処理.書式設定_年月日(共変.病名[AiCount].N13_データ変更日時));
                        共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_病名ID, ai番号, 共変.病名[AiCount].N01_病名ID);
                        共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_傷病名ID, ai番号, 共変.病名[AiCount].N03_傷病名ID);

                        // The 診療科 column shows the department of the user who last changed the
                        // record; a negative index leaves the column blank.
                        共通処理.指定利用者情取得(共変.病名[AiCount].N14_データ変更者ID, ref AiUserIndex);
                        if (0 <= AiUserIndex)
                        {
                            共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_診療科, ai番号, 共変.マ利用者[AiUserIndex].N02_所属科);
                        }

                        //保険
                        for (int ai_SytokuIndex = 0; ai_SytokuIndex < 共変.病名保険.Length; ai_SytokuIndex++)
                        {
                            // Every disease-insurance record with the same disease ID is written
                            // to the same row, so when there are several, the last one in the
                            // array is what the row shows.
                            if (共変.病名保険[ai_SytokuIndex].N01_病名ID == 共変.病名[AiCount].N01_病名ID)
                            {
                                共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_健康保険者番号, ai番号, 共変.病名保険[ai_SytokuIndex].N02_健康保険者番号);
                                共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_被保険者記号, ai番号, 共変.病名保険[ai_SytokuIndex].N03_被保険者記号);
                                共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_被保険者番号, ai番号, 共変.病名保険[ai_SytokuIndex].N04_被保険者番号);
                                共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_公費負担者番号, ai番号, 共変.病名保険[ai_SytokuIndex].N05_負担者番号);
                                共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_公費受給者番号, ai番号, 共変.病名保険[ai_SytokuIndex].N06_受給者番号);
                            }
                        }
                    }
                }

                // Moves the cursor to the last added row.
                if (sheet病名一覧.MaxRows > 0)
                {
                    sheet病名一覧.ActivePosition = new Position(0, ai番号);
                    sheet病名一覧.CellPosition = sheet病名一覧.ActivePosition;
                }

                sheet病名一覧.Redraw = true;
            }
            catch (System.Exception ex)
            {
                // Redraw is restored here as well, so a failed parse does not leave the sheet
                // frozen.
                sheet病名一覧.Redraw = true;
                共通処理.ErrProc(this.Name + "病名_一覧表示", ex.Message);
            }
        }
        
        /// <summary>
        /// オーダ情報用表示リスト作成
        /// </summary>
        /// <remarks>
        /// 作成　2006.03.20
        /// </remarks>
        private void オーダ_一覧初期()
        {
            try
            {
                string str診察日付 = "";
                共通処理F.CsvRead(244);

                // The history is walked from the end and each entry is inserted at index 0. The
                // final order therefore matches the array order, and the last array entry becomes
                // the last combo item, which 一覧表示_全体_初期 selects.
                for (int li_index = (共変.カルテ履歴.Length - 1); li_index >= 0; li_index += -1)
                {
                    // Entries whose approval flag equals 共定.有無[1] are left out of the visit list.
                    if (共変.カルテ履歴[li_index].N42_承認フラグ != 共定.有無[1])
                    {
                        // The label is the converted visit date, six spaces, "- " and the chart
                        // number. オーダ_一覧表示 later cuts the chart number back out of this text.
                        str診察日付 = 共通処理.和暦変換(共変.カルテ履歴[li_index].N04_受診日) + "      - " + 共変.カルテ履歴[li_index].N02_カルテNO;
                        // A label already in the list is skipped. Walking from the end, the entry
                        // with the highest index wins, and every per-visit list stays the same
                        // length as the combo items.
                        if (!comboBoxカルテNO.Items.Contains(str診察日付))
                        {
                            comboBoxカルテNO.Items.Insert(0, str診察日付);
                            Ma診療カルテNO.Insert(0, 共変.カルテ履歴[li_index].N02_カルテNO);
                            Ma診療カルテ枝番.Insert(0, 共変.カルテ履歴[li_index].N03_修正NO);
                            Ma診療年月日.Insert(0, 共変.カルテ履歴[li_index].N04_受診日);

                            // Each visit's chart number, revision and date are put into the shared
                            // environment before CsvRead(251), and the entries are then copied
                            // from 共変.オーダ保険.
                            共変.環境.診療カルテNO = 共変.カルテ履歴[li_index].N02_カルテNO;
                            共変.環境.診療カルテ枝番 = 共変.カルテ履歴[li_index].N03_修正NO;
                            共変.環境.診療年月日 = 共変.カルテ履歴[li_index].N04_受診日;
                            共通処理F.CsvRead(251);
                            // A new ArrayList per visit keeps each visit's saved entries apart,
                            // even though 共変.オーダ保険 is reused for every read.
                            Maオーダ保険 = new ArrayList();
                            for (int ai_index = 0; ai_index < 共変.オーダ保険.Length; ai_index++)
                            {
                                Maオーダ保険.Add(共変.オーダ保険[ai_index]);
                            }
                            保存済オーダ保険リスト.Insert(0, Maオーダ保険);
                            // The null slot marks the visit as not yet displayed, so 登録処理 will not
                            // write it.
                            ワークオーダ保険リスト.Insert(0, null);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "オーダ_一覧初期", ex.Message);
            }
        }

        /// <summary>
        /// オーダ情報を表示
        /// </summary>
        /// <remarks>
        /// 作成　2006.03.20
        /// </remarks>
        private void オーダ_一覧表示()
        {
            try
            {
                int AiHoykenJyusinkaIndex = 0;
                int ai項目 = 0;

                sheetオーダ一覧.Redraw = false;
                sheetオーダ一覧.MaxRows = 0;

                // A negative or out-of-range index, for example −1 when the combo is empty, leaves
                // the order sheet empty and returns with Redraw restored.
                if (MiカルテNOindex >= 0)
                {
                    if (Ma診療カルテNO.Count > MiカルテNOindex)
                    {
                        共変.環境.診療カルテNO = (string)Ma診療カルテNO[MiカルテNOindex];
                        共変.環境.診療カルテ枝番 = (string)Ma診療カルテ枝番[MiカルテNOindex];
                        共変.環境.診療年月日 = (string)Ma診療年月日[MiカルテNOindex];
                    }
                    else
                    {
                        sheetオーダ一覧.Redraw = true;
                        return;
                    }
                }
                else
                {
                    sheetオーダ一覧.Redraw = true;
                    return;
                }

                // Read after the environment points at the chosen visit; the rows below come from
                // 共変.オーダ.
                共通処理F.CsvRead(209);

                // On the first display of a visit, its slot in the work list is filled with the
                // saved ArrayList object itself, not a copy. Removing and inserting at the same
                // index replaces the slot and keeps the lists aligned.
                if (ワークオーダ保険リスト[MiカルテNOindex] == null)
                {
                    Maオーダ保険 = (ArrayList)保存済オーダ保険リスト[MiカルテNOindex];
                    ワークオーダ保険リスト.RemoveAt(MiカルテNOindex);
                    ワークオーダ保険リスト.Insert(MiカルテNOindex, Maオーダ保険);
                }
                else
                {
                    Maオーダ保険 = (ArrayList)ワークオーダ保険リスト[MiカルテNOindex];
                }

                string str診察日 = comboBoxカルテNO.SelectedItem.ToString();
                str診察日 = comboBoxカルテNO.SelectedItem.ToString();
                // Keeps the text after the first "-" and the space that follows it. For example, a
                // label ending in "- 12" yields "12", which is compared with each order's chart
                // number.
                str診察日 = str診察日.Substring(str診察日.IndexOf("-") + 2);

                ai項目 = 0;
                AiHoykenJyusinkaIndex = 0;

                for (ai項目 = 0; ai項目 < 共変.オーダ.Length; ai項目++)
                {
                    // Only orders of this patient on the chosen chart number get rows; & evaluates
                    // both comparisons without short-circuiting.
                    if (共変.オーダ[ai項目].N01_患者ID == 共変.環境.患者ID & 共変.オーダ[ai項目].N02_カルテNO == str診察日)
                    {
                        sheetオーダ一覧.MaxRows += 1;
                        //オーダ情報表示
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_定期, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N08_定期フラグ);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_厚生, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N09_厚生);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_区分, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N05_区分);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_混区, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N06_混剤区分番号);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_名称, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N10_名称);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_数量, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N14_数量);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_単位, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N12_単位);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_単位コード, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N11_単位_コード);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_粉末化, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N21_粉末化);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_混剤, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N22_混剤);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_保険, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N23_保険);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_回数, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N15_回数);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_院内外, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N20_院内外);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_金額, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N07_金額1_現金額);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_麻毒, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N13_麻毒);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_用法, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N17_用法);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_用法コード, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N16_用法コード);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_用法コメント, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N18_用法コメント);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_コメント, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N19_コメント);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_コード, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N04_コード);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_グループ番号, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N24_グループ番号);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_表示順, AiHoykenJyusinkaIndex, 共変.オーダ[ai項目].N03_表示順);

                        string str区分 = "";

                        // An order with a blank 厚生 value borrows the value of the order just
                        // before it in the array. For example, a previous value "A" and display
                        // order "3" give the sort key "A3".
                        if ((共変.オーダ[ai項目].N09_厚生 == "" & ai項目 > 0))
                        {
                            str区分 = 共変.オーダ[ai項目 - 1].N09_厚生;
                        }
                        else
                        {
                            str区分 = 共変.オーダ[ai項目].N09_厚生;
                        }

                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_ソート用, AiHoykenJyusinkaIndex, str区分 + 共変.オーダ[ai項目].N03_表示順);

                        // Insurance columns are filled from the visit's entries with the same
                        // group number, so all orders of one group show the same insurance; if
                        // several entries match, the last one is shown.
                        for (int li_index = 0; li_index < Maオーダ保険.Count; li_index++)
                        {
                            共構_オーダ保険 Mkオーダ保険 = (共構_オーダ保険)Maオーダ保険[li_index];
                            if (Mkオーダ保険.N01_グループ番号 == 共変.オーダ[ai項目].N24_グループ番号)
                            {
                                共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_健康保険者番号, AiHoykenJyusinkaIndex, Mkオーダ保険.N02_健康保険者番号);
                                共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_被保険者記号, AiHoykenJyusinkaIndex, Mkオーダ保険.N03_被保険者記号);
                                共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_被保険者番号, AiHoykenJyusinkaIndex, Mkオーダ保険.N04_被保険者番号);
                                共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_公費負担者番号, AiHoykenJyusinkaIndex, Mkオーダ保険.N05_負担者番号);
                                共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_公費受給者番号, AiHoykenJyusinkaIndex, Mkオーダ保険.N06_受給者番号);
                                共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_ID, AiHoykenJyusinkaIndex, Mkオーダ保険.N07_ID);
                            }
                        }
                        // The cursor follows each added row, so it ends on the last one.
                        sheetオーダ一覧.ActivePosition = new Position(0, AiHoykenJyusinkaIndex);
                        sheetオーダ一覧.CellPosition = sheetオーダ一覧.ActivePosition;

                        // Kept equal to MaxRows − 1, the row that the next matching order is
                        // written to.
                        AiHoykenJyusinkaIndex += 1;
                    }
                }

                sheetオーダ一覧.Redraw = true;
            }
            catch (System.Exception ex)
            {
                sheetオーダ一覧.Redraw = true;
                共通処理.ErrProc(this.Name + "オーダ_一覧表示", ex.Message);
            }
        }

        /// <summary>
        /// 登録処理
        /// </summary>
        /// <remarks>
        /// 作成　2006.03.20
        /// </remarks>
        private void 登録処理()
        {

            try
            {
                // Each step has its own try/catch, so a failure while writing orders does not stop
                // the disease links from being written.
                オーダ保険登録();
                病名保険登録();
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "登録処理", ex.Message);
            }
        }

        /// <summary>
        /// オーダ保険登録
        /// </summary>
        /// <remarks>
        /// 作成　2006.03.20
        /// </remarks>
        private void オーダ保険登録()
        {

            try
            {
                int AiOperatorindex = 0;
                string str現在時刻 = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);
                共通処理.指定利用者情取得(共変.環境.Login利用者ID, ref AiOperatorindex);

                //2007.06.23
                //保存済みオーダ保険リストに格納する
                for (int ai_index = 0; ai_index < ワークオーダ保険リスト.Count; ai_index++)
                {
                    // Only visits that were displayed have a list here. Each list is copied into a
                    // new 共変.オーダ保険 array and written with the visit's chart number, revision and
                    // date set in the environment, taken from the lists at the same index.
                    if (ワークオーダ保険リスト[ai_index] != null)
                    {
                        ArrayList Local = (ArrayList)ワークオーダ保険リスト[ai_index];
                        共変.オーダ保険 = new 共構_オーダ保険[Local.Count];
                        for (int li_Lindex = 0; li_Lindex < Local.Count; li_Lindex++)
                        {
                            共変.オーダ保険[li_Lindex] = (共構_オーダ保険)Local[li_Lindex];
                        }

                        共変.環境.診療カルテNO = (string)Ma診療カルテNO[ai_index];
                        共変.環境.診療カルテ枝番 = (string)Ma診療カルテ枝番[ai_index];
                        共変.環境.診療年月日 = (string)Ma診療年月日[ai_index];
                        共通処理F.CsvWrite(251);
                    }
                }

            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "オーダ保険登録", ex.Message);
            }
        }

        /// <summary>
        /// 病名保険登録
        /// </summary>
        /// <remarks>
        /// 作成　2006.03.20
        /// </remarks>
        private void 病名保険登録()
        {
            try
            {
                int ai_index = 0;
                int AiOperatorindex = 0;
                int AiCount = 0;
                string str現在時刻 = null;

                string Ls健康保険者番号 = "";

                str現在時刻 = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);

                共通処理.指定利用者情取得(共変.環境.Login利用者ID, ref AiOperatorindex);

                //配列カウント
                for (ai_index = 0; ai_index < sheet病名一覧.MaxRows; ai_index++)
                {
                    // First pass: a row counts only when its insurer number is not blank after
                    // Trim.
                    共通部品.Sheet項目取得_文字(sheet病名一覧, Mc表3_健康保険者番号, ai_index, ref Ls健康保険者番号);
                    if (Ls健康保険者番号.Trim().Length > 0)
                    {
                        AiCount += 1;
                    }
                }

                // With no linked rows, an empty array is still written, so the stored
                // disease-insurance links for the patient are replaced by none.
                if (AiCount == 0)
                {
                    共変.病名保険 = new 共構_病名保険[0];
                    共通処理F.CsvWrite(252);
                    return;
                }

                // Second pass: the array is sized from the count and refilled from zero. For
                // example, 5 rows of which 2 have an insurer number give an array of 2, filled
                // from those two rows in sheet order.
                共変.病名保険 = new 共構_病名保険[AiCount];
                AiCount = 0;

                for (ai_index = 0; ai_index < sheet病名一覧.MaxRows; ai_index++)
                {
                    // Each element's insurer number is read first. The slot index only advances
                    // when it is not blank, so a blank row's value is overwritten by the next
                    // linked row.
                    if (AiCount < 共変.病名保険.Length)
                    {
                        共通部品.Sheet項目取得_文字(sheet病名一覧, Mc表3_健康保険者番号, ai_index, ref 共変.病名保険[AiCount].N02_健康保険者番号);
                        if (共変.病名保険[AiCount].N02_健康保険者番号.Trim().Length > 0)
                        {

                            共通部品.Sheet項目取得_文字(sheet病名一覧, Mc表3_病名ID, ai_index, ref 共変.病名保険[AiCount].N01_病名ID);
                            共通部品.Sheet項目取得_文字(sheet病名一覧, Mc表3_被保険者記号, ai_index, ref 共変.病名保険[AiCount].N03_被保険者記号);
                            共通部品.Sheet項目取得_文字(sheet病名一覧, Mc表3_被保険者番号, ai_index, ref 共変.病名保険[AiCount].N04_被保険者番号);
                            共通部品.Sheet項目取得_文字(sheet病名一覧, Mc表3_公費負担者番号, ai_index, ref 共変.病名保険[AiCount].N05_負担者番号);
                            共通部品.Sheet項目取得_文字(sheet病名一覧, Mc表3_公費受給者番号, ai_index, ref 共変.病名保険[AiCount].N06_受給者番号);
                            // Every saved link gets the same timestamp and the code of the
                            // logged-in user found by 指定利用者情取得.
                            共変.病名保険[AiCount].N07_データ変更日時 = str現在時刻;
                            共変.病名保険[AiCount].N08_データ変更者ID = 共変.マ利用者[AiOperatorindex].N01_コード;
                            AiCount += 1;
                        }
                    }
                }

                共通処理F.CsvWrite(252);
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "病名保険登録", ex.Message);
            }
        }

        
        /// <summary>
        /// Layout変更
        /// </summary>
        /// <remarks>
        /// 作成　2006.03.20
        /// </remarks>
        private void Layout変更()
        {
            try
            {
                // The insurance sheet takes the top half of panel2 and the subsidy sheet the rest.
                // For example, a height of 209 gives 104 and 105.
                workBook保険.Left = 0;
                workBook保険.Top = 0;
                workBook保険.Width = panel2.Width;
                workBook保険.Height = panel2.Height / 2;
                workBook公費.Left = 0;
                workBook公費.Top = workBook保険.Height;
                workBook公費.Width = panel2.Width;
                workBook公費.Height = panel2.Height - workBook保険.Height;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "登録処理", ex.Message);
            }
        }

        /// <summary>
        /// Sets Hash病名修飾 to the stored Hashtable for the disease ID, or to a new one, and then sets
        /// Array前修飾 and Array後修飾 from its cs前 and cs後 entries, or to new lists. The caller relies
        /// on these fields afterwards.
        /// </summary>
        private void 病名修飾リスト_取得(string row)
        {
            try
            {
                if (Hash病名一覧.Contains(row))
                {
                    Hash病名修飾 = (Hashtable)Hash病名一覧[row];
                }
                else
                {
                    Hash病名修飾 = new Hashtable();
                }

                if (Hash病名修飾.Contains(cs前))
                {
                    Array前修飾 = (ArrayList)Hash病名修飾[cs前];
                }
                else
                {
                    Array前修飾 = new ArrayList();
                }
                if (Hash病名修飾.Contains(cs後))
                {
                    Array後修飾 = (ArrayList)Hash病名修飾[cs後];
                }
                else
                {
                    Array後修飾 = new ArrayList();
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(this.Name + "病名修飾リスト_取得", ex.Message);
            }
        }

        #endregion
        #region "イベント処理"

        /// <summary>
        /// Panel2リサイズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 作成　2006.03.20
        /// </remarks>
        private void panel2_Resize(object sender, EventArgs e)
        {
            // Keeps the two sheets filling panel2 whenever the splitter or the control changes its
            // height.
            Layout変更();
        }


        /// <summary>
        /// Shows the disease sheet and hides panel4, which holds the visit combo and the order
        /// sheet.
        /// </summary>
        private void radioButton病名_CheckedChanged(object sender, EventArgs e)
        {
            workBook病名一覧.Visible = true;
            panel4.Visible = false;
        }

        /// <summary>
        /// Shows panel4 with the visit combo and the order sheet, and hides the disease sheet.
        /// </summary>
        private void radioButtonオーダ_CheckedChanged(object sender, EventArgs e)
        {
            panel4.Visible = true;
            workBook病名一覧.Visible = false;
        }

        /// <summary>
        /// 保険Sheet Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 作成　2006.03.20
        /// </remarks>
        private void sheet保険_Click(object sender, EventArgs e)
        {
            // A row below 0 means no active cell, and the click is then ignored.
            int actRow = sheet保険.ActivePosition.Row;
            int MyCurIndex = 0;

            if (actRow >= 0)
            {
                sheet保険.Redraw = false;
                sheet公費.Redraw = false;

                // The subsidy list is rebuilt for the clicked insurance, and the subsidy part of
                // the selection is reset to "".
                sheet公費.MaxRows = 0;
                Ms公費負担者番号 = "";
                Ms公費受給者番号 = "";

                // Indexes the array with the sheet row, which matches because 一覧表示_全体 wrote record
                // i to row i.
                Ms保険者番号 = 共変.患者保険[actRow].N03_健康保険者番号;
                Ms記号 = 共変.患者保険[actRow].N04_被保険者記号;
                Ms番号 = 共変.患者保険[actRow].N05_被保険者番号;
                MsID = 共変.患者保険[actRow].N01_患者ID;
                Msuid = 共変.患者保険[actRow].N13_uid;
                for (MyCurIndex = 0; MyCurIndex < 共変.患者保険_公費.Length; MyCurIndex++)
                {
                    Mk患者保険_公費 = 共変.患者保険_公費[MyCurIndex];
                    if (Mk患者保険_公費.N01_患者ID == 共変.患者保険[actRow].N01_患者ID)
                    {
                        if (Mk患者保険_公費.N02_健康保険者番号 == 共変.患者保険[actRow].N03_健康保険者番号)
                        {
                            if (Mk患者保険_公費.N03_被保険者記号 == 共変.患者保険[actRow].N04_被保険者記号)
                            {
                                if (Mk患者保険_公費.N04_被保険者番号 == 共変.患者保険[actRow].N05_被保険者番号)
                                {
                                    sheet公費.MaxRows += 1;
                                    共通部品.Sheet項目設定(ref sheet公費, Mc表2_公費負担名称, sheet公費.MaxRows - 1, Mk患者保険_公費.N10_公費負担名称);
                                    共通部品.Sheet項目設定(ref sheet公費, Mc表2_公費負担者番号, sheet公費.MaxRows - 1, Mk患者保険_公費.N06_負担者番号);
                                    共通部品.Sheet項目設定(ref sheet公費, Mc表2_公費受給者番号, sheet公費.MaxRows - 1, Mk患者保険_公費.N07_受給者番号);
                                    共通部品.Sheet項目設定(ref sheet公費, Mc表2_公費開始日, sheet公費.MaxRows - 1, Mk患者保険_公費.N08_開始日);
                                    共通部品.Sheet項目設定(ref sheet公費, Mc表2_公費有効期限, sheet公費.MaxRows - 1, Mk患者保険_公費.N09_有効期限);
                                    共通部品.Sheet項目設定(ref sheet公費, Mc表2_公費負担率, sheet公費.MaxRows - 1, Mk患者保険_公費.N11_負担率_負担金);
                                }
                            }
                        }
                    }
                }
                // With subsidies, the first subsidy row becomes the selection and every insurance
                // row loses its highlight. Without subsidies, only the clicked insurance row is
                // highlighted and the insurance alone is selected.
                if (sheet公費.MaxRows > 0)
                {
                    for (int Ai_index = 0; Ai_index < sheet保険.MaxRows; Ai_index++)
                    {
                        sheet保険.Rows[Ai_index].BackColor = Color.White;
                        sheet保険.Rows[Ai_index].ForeColor = Color.Black;
                    }

                    sheet公費.ActivePosition = new Position(0, 0);
                    共通部品.Sheet項目取得_文字(sheet公費, Mc表2_公費負担者番号, 0, ref Ms公費負担者番号);
                    共通部品.Sheet項目取得_文字(sheet公費, Mc表2_公費受給者番号, 0, ref Ms公費受給者番号);

                    sheet公費.Rows[0].BackColor = Color.Blue;
                    sheet公費.Rows[0].ForeColor = Color.White;

                    sheet公費.Select();
                }
                else
                {
                    for (int Ai_index = 0; Ai_index < sheet保険.MaxRows; Ai_index++)
                    {
                        if (Ai_index == actRow)
                        {
                            sheet保険.Rows[Ai_index].BackColor = Color.Blue;
                            sheet保険.Rows[Ai_index].ForeColor = Color.White;
                        }
                        else
                        {
                            sheet保険.Rows[Ai_index].BackColor = Color.White;
                            sheet保険.Rows[Ai_index].ForeColor = Color.Black;
                        }
                    }
                }
                sheet公費.Redraw = true;
                sheet保険.Redraw = true;
            }
        }

        /// <summary>
        /// 公費sheet click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 作成　2007.9
        /// </remarks>
        private void sheet公費_CLick(object sender, EventArgs e)
        {
            // Only the subsidy part of the selection changes here; the insurance fields keep the
            // insurance whose subsidies are listed.
            int actRow = sheet公費.ActivePosition.Row;
            if (actRow >= 0)
            {
                sheet保険.Redraw = false;
                // The insurance highlight is cleared so that only the chosen subsidy row appears
                // selected.
                for (int Ai_index = 0; Ai_index < sheet保険.MaxRows; Ai_index++)
                {
                    sheet保険.Rows[Ai_index].BackColor = Color.White;
                    sheet保険.Rows[Ai_index].ForeColor = Color.Black;
                }
                sheet保険.Redraw = true;
                sheet公費.Redraw = false;

                for (int Ai_index = 0; Ai_index < sheet公費.MaxRows; Ai_index++)
                {
                    if (Ai_index == actRow)
                    {
                        sheet公費.Rows[Ai_index].BackColor = Color.Blue;
                        sheet公費.Rows[Ai_index].ForeColor = Color.White;

                        // The clicked row's payer and recipient numbers become the selected
                        // subsidy.
                        共通部品.Sheet項目取得_文字(sheet公費, Mc表2_公費負担者番号, Ai_index, ref Ms公費負担者番号);
                        共通部品.Sheet項目取得_文字(sheet公費, Mc表2_公費受給者番号, Ai_index, ref Ms公費受給者番号);
                    }
                    else
                    {
                        sheet公費.Rows[Ai_index].BackColor = Color.White;
                        sheet公費.Rows[Ai_index].ForeColor = Color.Black;
                    }
                }
                sheet公費.Redraw = true;

            }
        }

        
        /// <summary>
        /// ボタン終了　Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 作成　2006.03.20
        /// </remarks>
        private void button終了_Click(object sender, EventArgs e)
        {
            // The wait cursor is reset on every path before returning or raising event画面遷移.
            string pmsg = "";
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // In read-only mode there is no prompt, no save and no lock release; the screen only
            // raises the transition event.
            if (Mbl排他Flg == false)
            {
                pmsg = "登録処理を行いますか？\n";
                pmsg += "登録処理を行わない場合、入力データは破棄されます。";
                DialogResult LiAnswer = System.Windows.Forms.MessageBox.Show(pmsg, "", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Warning);

                // Cancel keeps the screen open with nothing saved.
                if (LiAnswer == System.Windows.Forms.DialogResult.Cancel)
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    return;
                }
                else if (LiAnswer == System.Windows.Forms.DialogResult.Yes)
                {
                    // Yes saves the order links and then the disease links; No skips saving, and
                    // the unsaved links are dropped with the screen.
                    登録処理();
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
                // Reached after Yes or No, using the same key that 初期処理 passed to 排他設定.
                共通処理F.排他解除(Msタイトル + Ms患者ID);
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            //画面遷移処理
            if (event画面遷移 != null) event画面遷移(this, e);
        }
        #endregion
        #region "メッセージ「オーダ」関連"

        private void comboBoxカルテNO_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Also runs when 一覧表示_全体_初期 selects the last item, which fills the order sheet for
            // that visit.
            MiカルテNOindex = comboBoxカルテNO.SelectedIndex;
            オーダ_一覧表示();
        }
        /// <summary>
        /// オーダ情報一覧 Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 作成　2006.03.20
        /// </remarks>
        private void sheetオーダ一覧_Click(object sender, EventArgs e)
        {
            // A row below 0 means no active cell, and the click is then ignored.
            int iActRow = sheetオーダ一覧.ActivePosition.Row;
            int i = 0;
            string strGroupNO = "";
            string sh保険者番号 = "";
            string str番号 = "";
            string sh記号 = "";
            string sh公負者 = "";
            string sh公受者 = "";

            string str比較ID = "";
            string strpreGroupNO = "";
            bool bln削除 = false;

            共構_オーダ保険 Mk = default(共構_オーダ保険);
            if (iActRow >= 0)
            {
                共通部品.Sheet項目取得_文字(sheetオーダ一覧, Mc表4_健康保険者番号, iActRow, ref sh保険者番号);
                共通部品.Sheet項目取得_文字(sheetオーダ一覧, Mc表4_被保険者番号, iActRow, ref str番号);
                共通部品.Sheet項目取得_文字(sheetオーダ一覧, Mc表4_被保険者記号, iActRow, ref sh記号);
                共通部品.Sheet項目取得_文字(sheetオーダ一覧, Mc表4_公費負担者番号, iActRow, ref sh公負者);
                共通部品.Sheet項目取得_文字(sheetオーダ一覧, Mc表4_公費受給者番号, iActRow, ref sh公受者);
                共通部品.Sheet項目取得_文字(sheetオーダ一覧, Mc表4_ID, iActRow, ref str比較ID);
                共通部品.Sheet項目取得_文字(sheetオーダ一覧, Mc表4_グループ番号, iActRow, ref strpreGroupNO);
                // The clicked row's group number decides which rows are toggled below.
                string str選択GroupNO = strpreGroupNO;

                sheetオーダ一覧.Redraw = false;

                for (i = 0; i < sheetオーダ一覧.MaxRows; i++)
                {
                    共通部品.Sheet項目取得_文字(sheetオーダ一覧, Mc表4_グループ番号, i, ref strGroupNO);
                    if (strGroupNO != str選択GroupNO)
                    {
                        continue;
                    }

                    // The test uses the clicked row's values but is evaluated once per row, so
                    // every row of the clicked group gets the same outcome. If the clicked row
                    // already carries the selected insurance and subsidy, the group's rows are
                    // cleared. Otherwise they are set to the selection. The assignment therefore
                    // applies to the whole group, not to a single order.
                    if (sh保険者番号 == Ms保険者番号 & str番号 == Ms番号 & sh記号 == Ms記号 & sh公負者 == Ms公費負担者番号 & sh公受者 == Ms公費受給者番号)
                    {
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_健康保険者番号, i, "");
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_被保険者番号, i, "");
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_被保険者記号, i, "");
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_公費負担者番号, i, "");
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_公費受給者番号, i, "");
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_ID, i, "");

                    }
                    else
                    {
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_健康保険者番号, i, Ms保険者番号);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_被保険者番号, i, Ms番号);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_被保険者記号, i, Ms記号);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_公費負担者番号, i, Ms公費負担者番号);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_公費受給者番号, i, Ms公費受給者番号);
                        共通部品.Sheet項目設定(ref sheetオーダ一覧, Mc表4_ID, i, MsID);
                        bln削除 = true;
                    }
                }

                sheetオーダ一覧.Redraw = true;

                //C#でのコード記述時は以下の配列操作を要注意
                ワークオーダ保険リスト.RemoveAt(MiカルテNOindex);
                // Maオーダ保険 is the same list object that the work list held for this visit date, and
                // at first also the saved list's object. Removing the clicked group's entries changes
                // those shared entries too, and the group's entry is re-added below from the sheet.
                for (i = Maオーダ保険.Count - 1; i >= 0; i--)
                {
                    // The list is walked from the end so that RemoveAt does not shift entries that
                    // have not been checked yet.
                    if (((共構_オーダ保険)Maオーダ保険[i]).N01_グループ番号 == str選択GroupNO)
                    {
                        Maオーダ保険.RemoveAt(i);
                    }
                }
                if (bln削除 == true)
                {
                    strpreGroupNO = "";

                    // One entry is added for the clicked group only; rows of other groups are
                    // skipped, so their existing entries are kept.
                    for (i = 0; i < sheetオーダ一覧.MaxRows; i++)
                    {
                        共通部品.Sheet項目取得_文字(sheetオーダ一覧, Mc表4_グループ番号, i, ref strGroupNO);
                        if (strGroupNO != str選択GroupNO)
                        {
                            continue;
                        }

                        // strpreGroupNO lets the first row of the group create the single entry,
                        // and the later rows of that group are skipped.
                        if (strpreGroupNO != strGroupNO)
                        {
                            //オーダ情報設定
                            Mk = default(共構_オーダ保険);
                            Mk.N01_グループ番号 = strGroupNO;
                            Mk.N02_健康保険者番号 = Ms保険者番号;
                            Mk.N03_被保険者記号 = Ms記号;
                            Mk.N04_被保険者番号 = Ms番号;
                            Mk.N05_負担者番号 = Ms公費負担者番号;
                            Mk.N06_受給者番号 = Ms公費受給者番号;
                            Mk.N07_ID = MsID;
                            // The uid of the selected insurance is saved with the entry, although
                            // the sheet has no column for it.
                            Mk.N08_uid = Msuid;
                            strpreGroupNO = strGroupNO;

                            Maオーダ保険.Add(Mk);
                        }
                    }
                }
                // When a removal happens, bln削除 stays false and the list is reinserted without the
                // clicked group's entry. The list is still non-null, so オーダ保険登録 writes it and
                // that group's saved assignment is removed.
                ワークオーダ保険リスト.Insert(MiカルテNOindex, Maオーダ保険);
            }
        }
        #endregion
        
        #region "メッセージ「病名」関連"

        /// <summary>
        /// 病名Sheet Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// 作成　2006.03.20
        /// </remarks>
        private void sheet病名一覧_Click(object sender, EventArgs e)
        {

            // Unlike the order sheet, only the clicked row changes. The change stays in the sheet
            // until 病名保険登録 reads every row back.
            int iActRow = sheet病名一覧.ActivePosition.Row;
            string sh保険者番号 = "";
            string str番号 = "";
            string sh記号 = "";
            string sh公負者 = "";
            string sh公受者 = "";

            if (iActRow >= 0)
            {
                共通部品.Sheet項目取得_文字(sheet病名一覧, Mc表3_健康保険者番号, iActRow, ref sh保険者番号);
                共通部品.Sheet項目取得_文字(sheet病名一覧, Mc表3_被保険者番号, iActRow, ref str番号);
                共通部品.Sheet項目取得_文字(sheet病名一覧, Mc表3_被保険者記号, iActRow, ref sh記号);
                共通部品.Sheet項目取得_文字(sheet病名一覧, Mc表3_公費負担者番号, iActRow, ref sh公負者);
                共通部品.Sheet項目取得_文字(sheet病名一覧, Mc表3_公費受給者番号, iActRow, ref sh公受者);

                sheet病名一覧.Redraw = false;

                // When the row already holds exactly the selected insurance and subsidy, its link
                // is cleared; otherwise the selection is written over whatever it held. For
                // example, clicking the same row twice links it and then unlinks it.
                if (sh保険者番号 == Ms保険者番号 & str番号 == Ms番号 & sh記号 == Ms記号 & sh公負者 == Ms公費負担者番号 & sh公受者 == Ms公費受給者番号)
                {
                    共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_健康保険者番号, iActRow, "");
                    共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_被保険者番号, iActRow, "");
                    共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_被保険者記号, iActRow, "");
                    共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_公費負担者番号, iActRow, "");
                    共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_公費受給者番号, iActRow, "");
                }
                else
                {
                    共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_健康保険者番号, iActRow, Ms保険者番号);
                    共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_被保険者番号, iActRow, Ms番号);
                    共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_被保険者記号, iActRow, Ms記号);
                    共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_公費負担者番号, iActRow, Ms公費負担者番号);
                    共通部品.Sheet項目設定(ref sheet病名一覧, Mc表3_公費受給者番号, iActRow, Ms公費受給者番号);
                }
                sheet病名一覧.Redraw = true;
            }
        }
        #endregion

    }
}
