/*
 * Shows a patient's diagnosis list in an ElTabelle sheet and lets the user add diagnoses from a
 * master list, attach modifier words before or after each name, toggle suspected and main marks,
 * and mark rows deleted. 初期処理 fills the sheet from 共変.病名 and groups 共変.病名修飾語 into Hash病名一覧, whose
 * values are tables holding a 前 list and a 後 list of modifiers. Edits live only in the sheet and
 * those tables until write病名 copies the sheet rows back into 共変.病名 and, when asked, calls
 * 共通処理F.CsvWrite for the diagnoses and for a rebuilt modifier array. Hash病名修飾, Array前修飾 and
 * Array後修飾 are shared working slots that 病名修飾リスト_取得 points at one row's lists, so each modifier
 * edit loads them first and stores them back under the row index string. Double-clicking a name
 * raises Onプロブレム追加, and ReadOnly hides the editing panel and turns clicks into clipboard copies.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle;

namespace 電子カルテ
{
	//////////////////////////////////////////////////////////////////////
	//		病名一覧UserControlクラス
	///////////////////////////////////////////////////////////////////////
	public class UserControl病名 : System.Windows.Forms.UserControl
	{
        #region プロブレム追加イベント処理
        /// <summary>
        /// プロブレム追加メソッドの代理人となるデリゲートです
        /// イベント駆動されるメソッドはすべてこのデリゲートと同じ引数を持っていなければいけない
        /// このデリゲートはイベントを駆動するメソッドがどんな引数型を持っているかを表している
        /// この場合戻り値はvoidで引数が文字列であるメソッドを呼び出す
        /// </summary>
        public delegate void AddProbremHandler(string s病名);
        /// <summary>
        /// Raised only from ByomeiSheet_OnDoubleClick after the user confirms, with the name column
        /// text, which includes any modifiers; nothing is raised when no handler is attached.
        /// </summary>
        public event AddProbremHandler Onプロブレム追加;
        #endregion

        #region コンポーネント
        private System.Windows.Forms.ColumnHeader Col1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ColumnHeader Col2;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ListView listView2;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ListView listView3;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Splitter splitter3;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label編集病名;
        private System.Windows.Forms.Label label元病名;
        private System.Windows.Forms.Button button後追加;
        private System.Windows.Forms.Button button後削除;
        private System.Windows.Forms.Button button前削除;
        private System.Windows.Forms.Button button前追加;
        private GrapeCity.Win.ElTabelle.WorkBook workBook2;
        private GrapeCity.Win.ElTabelle.Sheet ByomeiSheet;
        private System.ComponentModel.IContainer components;
        #endregion

        #region コンポネントイベント

        /// <summary>
        /// A plain public delegate field rather than an event, so any code holding the control can
        /// both assign and invoke it.
        /// </summary>
        public EventHandler event画面遷移;
        #endregion

        #region 定数
        //症状病名(共通DATA準拠)
        private const int Mc表1_症状病名 = 0;
        private const int Mc表1_表示順 = 1;

        //病名修飾語(共通DATA準拠)
        private const int Mc表2_病名修飾語 = 0;
        private const int Mc表2_修飾語ID = 1;

        /// <summary>
        /// Marks written into the 疑 and 主 columns by ByomeiSheet_OnClick; the clear mark replaces
        /// either one, and any non-blank cell text counts as set when toggling.
        /// </summary>
        private const string cs疑マーク = "疑";
        private const string cs主病マーク = "◎";
        private const string csクリアマーク = "";
        private const string cs前 = "前";
        private const string cs後 = "後";

        //病名シートのxls仕様用
        private enum enum病名一覧項目 : int
        {
            /// <summary>
            /// Each member's value is a sheet column index, 0 to 16, matching MaxColumns 17;
            /// 病名_一覧表示, UserControl病名_ChangeView, ByomeiSheet_OnClick and ByomeiSheet_CellNotify
            /// also use the literal numbers 0 to 5 and 7, so reordering members shifts data into
            /// the wrong columns.
            /// </summary>
            病名 = 0,
            疑,
            開始日,
            終了日,
            転帰,
            主,
            診療科,
            更新日,
            削除,
            病名ID,
            傷病名ID,
            患者ID,
            データ変更日時,
            データ変更者ID,
            削除フラグ,
            削除医師ID,
            元病名
        }
        #endregion

        #region private変数
        /// <summary>
        /// Read by the click, double-click and view code; change it through ReadOnly so the layout
        /// is reapplied.
        /// </summary>
        private bool _ReadOnly = false;
        //病名リストキー:row(int)病名　		病名リストデータ:修飾語Hash
        private Hashtable Hash病名一覧 = null;
        //修飾語HAshキー:"前" or "後" 修飾語リストデータ:ArrayList
        private Hashtable Hash病名修飾 = null;
        /// <summary>
        /// Together with Hash病名修飾 these hold one row's front and back modifier lists at a time;
        /// they stay null until 病名修飾リスト_取得 or 病名_一覧表示 first sets them, which 編集病名_表示 checks before
        /// building a name.
        /// </summary>
        private ArrayList Array前修飾 = null;
        private ArrayList Array後修飾 = null;
        private string Msタイトル;
        #endregion

        #region public変数
        public UserControlサマリ UserConサマリ;
        #endregion

        #region 画面設定プロパティー

        /// <summary>
        /// Setting the value always reruns UserControl病名_ChangeView, even when it is unchanged, so
        /// colours and column locks are reapplied at once.
        /// </summary>
        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set
            {
                _ReadOnly = value;
                UserControl病名_ChangeView();
            }
        }
        #endregion

        #region プロパティー

        /// <summary>
        /// Returns the name of an active diagnosis: a row counts only when its deletion flag is not
        /// あり, its end date is empty and its outcome is not 治癒, 中止 or 死亡. It reads the sheet
        /// directly and does not depend on checkBox1 or hidden rows. With no rows or no qualifying
        /// row the result is an empty string.
        /// </summary>
        public string 病名
        {
            get
            {
                string s病名;

                s病名 = "";
                //病名の取得

                if (ByomeiSheet.MaxRows > 0)
                {
                    // Rows are visited from last to first, so the lowest-index qualifying row is
                    // read last and sets the value that is returned.
                    for (int row = ByomeiSheet.MaxRows - 1; row >= 0; row--)
                    {
                        string str = "";
                        string s終了日 = "";
                        string s転帰 = "";
                        共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.削除フラグ, row, ref str);
                        共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.終了日, row, ref s終了日);
                        共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.転帰, row, ref s転帰);
                        if (!(str.Equals(enum有無.あり.ToString())) &&
                            s終了日.Length == 0 &&
                            !(s転帰.Equals("治癒")) &&
                            !(s転帰.Equals("中止")) &&
                            !(s転帰.Equals("死亡")))
                        {
                            共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.病名, row, ref s病名);
                            string s疑 = "";
                            共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.疑, row, ref s疑);
                            if (s疑.Trim().Length > 0)
                            {
                                // The suffix is added only for the row just read, so a suspected
                                // mark on an earlier-read row does not carry over once a later row
                                // replaces the name.
                                s病名 += "(疑)";
                            }
                        }
                    }
                }
                return (s病名);

            }
        }
        #endregion
        #region コンストラクター

        /// <summary>
        /// The designer leaves the sheet with one row; setting MaxRows to 0 keeps the sheet empty
        /// until 病名_一覧表示 sizes it from 共変.病名.
        /// </summary>
        public UserControl病名()
        {
            // ( この呼び出しは、Windows.Forms コンポーネント コンスタイナ ( constructors ) で必要 )
            InitializeComponent();
            // シートの初期化
            ByomeiSheet.MaxRows = 0;

        }
        #endregion

        #region Dispose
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

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserControl病名));
            this.Col1 = new System.Windows.Forms.ColumnHeader();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.listView2 = new System.Windows.Forms.ListView();
            this.Col2 = new System.Windows.Forms.ColumnHeader();
            this.listView1 = new System.Windows.Forms.ListView();
            this.listView3 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.button6 = new System.Windows.Forms.Button();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.panel6 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.button後追加 = new System.Windows.Forms.Button();
            this.button後削除 = new System.Windows.Forms.Button();
            this.button前削除 = new System.Windows.Forms.Button();
            this.label編集病名 = new System.Windows.Forms.Label();
            this.button前追加 = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label元病名 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.workBook2 = new GrapeCity.Win.ElTabelle.WorkBook();
            this.ByomeiSheet = new GrapeCity.Win.ElTabelle.Sheet();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.workBook2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ByomeiSheet)).BeginInit();
            this.SuspendLayout();
            // 
            // Col1
            // 
            this.Col1.Text = "分     類";
            this.Col1.Width = 140;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.SystemColors.Control;
            this.button1.Location = new System.Drawing.Point(280, 8);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(64, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "病名検索";
            this.toolTip1.SetToolTip(this.button1, "先頭文字が同じものを検索します。");
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // listView2
            // 
            this.listView2.BackColor = System.Drawing.Color.LemonChiffon;
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.Col2});
            this.listView2.Dock = System.Windows.Forms.DockStyle.Left;
            this.listView2.FullRowSelect = true;
            this.listView2.Location = new System.Drawing.Point(0, 0);
            this.listView2.MultiSelect = false;
            this.listView2.Name = "listView2";
            this.listView2.Size = new System.Drawing.Size(144, 96);
            this.listView2.TabIndex = 5;
            this.toolTip1.SetToolTip(this.listView2, "選択された病名を選択一覧に追加します。");
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.Click += new System.EventHandler(this.listView2_Click);
            this.listView2.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView2_ColumnClick);
            // 
            // Col2
            // 
            this.Col2.Text = "病名";
            this.Col2.Width = 350;
            // 
            // listView1
            // 
            this.listView1.BackColor = System.Drawing.Color.LemonChiffon;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.Col1});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(104, 224);
            this.listView1.TabIndex = 1;
            this.toolTip1.SetToolTip(this.listView1, "該当する病名リストを表示します。");
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.Click += new System.EventHandler(this.listView1_Click);
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            // 
            // listView3
            // 
            this.listView3.BackColor = System.Drawing.Color.LemonChiffon;
            this.listView3.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnHeader1});
            this.listView3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView3.FullRowSelect = true;
            this.listView3.HideSelection = false;
            this.listView3.Location = new System.Drawing.Point(152, 0);
            this.listView3.MultiSelect = false;
            this.listView3.Name = "listView3";
            this.listView3.Size = new System.Drawing.Size(272, 96);
            this.listView3.TabIndex = 11;
            this.toolTip1.SetToolTip(this.listView3, "選択された病名を選択一覧に追加します。");
            this.listView3.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "修飾語";
            this.columnHeader1.Width = 350;
            // 
            // button6
            // 
            this.button6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button6.BackColor = System.Drawing.SystemColors.Control;
            this.button6.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button6.Location = new System.Drawing.Point(344, 8);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(76, 23);
            this.button6.TabIndex = 12;
            this.button6.Text = "修飾語検索";
            this.toolTip1.SetToolTip(this.button6, "先頭文字が同じものを検索します。");
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.Control;
            this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 224);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(536, 8);
            this.splitter2.TabIndex = 9;
            this.splitter2.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.splitter1);
            this.panel2.Controls.Add(this.listView1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(536, 224);
            this.panel2.TabIndex = 8;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.panel6);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(112, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(424, 224);
            this.panel1.TabIndex = 6;
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.listView3);
            this.panel5.Controls.Add(this.splitter3);
            this.panel5.Controls.Add(this.listView2);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 40);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(424, 96);
            this.panel5.TabIndex = 25;
            // 
            // splitter3
            // 
            this.splitter3.Location = new System.Drawing.Point(144, 0);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(8, 96);
            this.splitter3.TabIndex = 6;
            this.splitter3.TabStop = false;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.button6);
            this.panel6.Controls.Add(this.textBox1);
            this.panel6.Controls.Add(this.button1);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(424, 40);
            this.panel6.TabIndex = 24;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(4, 9);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(268, 19);
            this.textBox1.TabIndex = 2;
            this.textBox1.Text = "";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.button後追加);
            this.panel4.Controls.Add(this.button後削除);
            this.panel4.Controls.Add(this.button前削除);
            this.panel4.Controls.Add(this.label編集病名);
            this.panel4.Controls.Add(this.button前追加);
            this.panel4.Controls.Add(this.label6);
            this.panel4.Controls.Add(this.label元病名);
            this.panel4.Controls.Add(this.label8);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 136);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(424, 88);
            this.panel4.TabIndex = 26;
            // 
            // button後追加
            // 
            this.button後追加.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button後追加.BackColor = System.Drawing.SystemColors.Control;
            this.button後追加.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button後追加.Location = new System.Drawing.Point(57, 62);
            this.button後追加.Name = "button後追加";
            this.button後追加.Size = new System.Drawing.Size(56, 23);
            this.button後追加.TabIndex = 25;
            this.button後追加.Text = "後追加";
            this.button後追加.Click += new System.EventHandler(this.button後追加_Click);
            // 
            // button後削除
            // 
            this.button後削除.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button後削除.BackColor = System.Drawing.SystemColors.Control;
            this.button後削除.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button後削除.Location = new System.Drawing.Point(366, 62);
            this.button後削除.Name = "button後削除";
            this.button後削除.Size = new System.Drawing.Size(56, 23);
            this.button後削除.TabIndex = 27;
            this.button後削除.Text = "後削除";
            this.button後削除.Click += new System.EventHandler(this.button後削除_Click);
            // 
            // button前削除
            // 
            this.button前削除.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button前削除.BackColor = System.Drawing.SystemColors.Control;
            this.button前削除.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button前削除.Location = new System.Drawing.Point(312, 62);
            this.button前削除.Name = "button前削除";
            this.button前削除.Size = new System.Drawing.Size(53, 23);
            this.button前削除.TabIndex = 26;
            this.button前削除.Text = "前削除";
            this.button前削除.Click += new System.EventHandler(this.button前削除_Click);
            // 
            // label編集病名
            // 
            this.label編集病名.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label編集病名.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label編集病名.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label編集病名.Location = new System.Drawing.Point(72, 32);
            this.label編集病名.Name = "label編集病名";
            this.label編集病名.Size = new System.Drawing.Size(347, 20);
            this.label編集病名.TabIndex = 28;
            this.label編集病名.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button前追加
            // 
            this.button前追加.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button前追加.BackColor = System.Drawing.SystemColors.Control;
            this.button前追加.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button前追加.Location = new System.Drawing.Point(3, 62);
            this.button前追加.Name = "button前追加";
            this.button前追加.Size = new System.Drawing.Size(53, 23);
            this.button前追加.TabIndex = 24;
            this.button前追加.Text = "前追加";
            this.button前追加.Click += new System.EventHandler(this.button前追加_Click);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 15);
            this.label6.TabIndex = 30;
            this.label6.Text = "元病名";
            // 
            // label元病名
            // 
            this.label元病名.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label元病名.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label元病名.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label元病名.Location = new System.Drawing.Point(72, 6);
            this.label元病名.Name = "label元病名";
            this.label元病名.Size = new System.Drawing.Size(347, 20);
            this.label元病名.TabIndex = 29;
            this.label元病名.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 37);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(54, 15);
            this.label8.TabIndex = 31;
            this.label8.Text = "編集病名";
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(104, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(8, 224);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.checkBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 232);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(536, 32);
            this.panel3.TabIndex = 0;
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(181, 4);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(351, 24);
            this.checkBox1.TabIndex = 1;
            this.checkBox1.Text = "転帰が治癒、死亡、中止または終了日が入力された病名を非表示";
            this.checkBox1.CheckedChanged += new System.EventHandler(this.OnCheckedChange);
            // 
            // workBook2
            // 
            this.workBook2.AllowTabsResize = false;
            this.workBook2.AutoCalculate = false;
            this.workBook2.Controls.Add(this.ByomeiSheet);
            this.workBook2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workBook2.Location = new System.Drawing.Point(0, 264);
            this.workBook2.Name = "workBook2";
            this.workBook2.ProcessTabKey = false;
            this.workBook2.ShowTabs = false;
            this.workBook2.Size = new System.Drawing.Size(536, 216);
            this.workBook2.TabIndex = 11;
            // 
            // ByomeiSheet
            // 
            this.ByomeiSheet.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("ByomeiSheet.Data")));
            this.ByomeiSheet.DataShowHeadings = false;
            this.ByomeiSheet.Location = new System.Drawing.Point(2, 2);
            this.ByomeiSheet.MaxColumns = 17;
            this.ByomeiSheet.MaxRows = 1;
            this.ByomeiSheet.Name = "ByomeiSheet";
            this.ByomeiSheet.Protect = true;
            this.ByomeiSheet.SelectableArea = GrapeCity.Win.ElTabelle.SelectableArea.Cells;
            this.ByomeiSheet.SelectionType = GrapeCity.Win.ElTabelle.SelectionType.Single;
            this.ByomeiSheet.Size = new System.Drawing.Size(516, 196);
            this.ByomeiSheet.TabIndex = 0;
            this.ByomeiSheet.Text = "sheet1";
            this.ByomeiSheet.VScrollCount = 1;
            this.ByomeiSheet.CellNotify += new GrapeCity.Win.ElTabelle.CellNotifyEventHandler(this.ByomeiSheet_CellNotify);
            this.ByomeiSheet.DoubleClick += new System.EventHandler(this.ByomeiSheet_OnDoubleClick);
            this.ByomeiSheet.ValueChanged += new GrapeCity.Win.ElTabelle.ValueChangedEventHandler(this.OnValueChanged);
            this.ByomeiSheet.Click += new System.EventHandler(this.ByomeiSheet_OnClick);
            // 
            // UserControl病名
            // 
            this.Controls.Add(this.workBook2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panel2);
            this.Name = "UserControl病名";
            this.Size = new System.Drawing.Size(536, 480);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.workBook2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ByomeiSheet)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region 初期処理

        /// <summary>
        /// Stores the title, then fills the diagnosis sheet and the category list; any exception is
        /// passed to 共通処理.ErrProc instead of reaching the caller, so a failure leaves whatever was
        /// filled before it.
        /// </summary>
        public void 初期処理(string Vsタイトル)
        {
            try
            {
                Msタイトル = Vsタイトル;

                //病名一覧表示
                病名_一覧表示();
                //分類表示
                分類表示_マスタ();

            }
            catch (Exception ex)
            {
                共通処理.ErrProc(this.Name + "初期処理", ex.Message);
            }
            return;
        }
        #endregion

        #region マスタ関連再設定
        /// <summary>
        /// マスタ関連再設定
        /// </summary>
        public void マスタ関連再設定()
        {
        }
        #endregion

        #region ファイル書き込み処理
        /// <summary>
        /// Always copies the sheet back into 共変.病名 first; the file writes run only when the flag is
        /// true, so callers can refresh the shared array without touching files.
        /// </summary>
        public void write病名(bool VblFile書込Flg)
        {
            try
            {
                //病名データ取得
                病名_データ取得();
                // The diagnosis array is written before the modifiers, and 病名修飾_write reads
                // Hash病名一覧 by the same row index strings that 病名_データ取得 puts into N01_病名ID.
                if (VblFile書込Flg)
                {
                    //病名ファイル出力
                    共通処理F.CsvWrite(212);
                    //病名修飾記録ファイル出力
                    病名修飾_write();
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(this.Name + "write病名", ex.Message);
            }
            return;
        }
        #endregion

        #region 分類表示_マスタ
        /// <summary>
        /// Fills listView1 with one entry per element of 共変.文分病 in array order; the list is cleared
        /// first, so a null array leaves it empty.
        /// </summary>
        private void 分類表示_マスタ()
        {
            try
            {
                //表示クリア
                listView1.Items.Clear();
                //データがなければ終了
                if (共変.文分病 == null)
                {
                    return;
                }
                //一覧表示
                for (int i = 0; i < 共変.文分病.Length; i++)
                {
                    // listView1_Click later passes this display text straight to the category
                    // filter, so the text must equal the category names held in the master
                    // entries.
                    listView1.Items.Add(共変.文分病[i].N01_名称);
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(this.Name + "分類表示_マスタ", ex.Message);
            }
        }
        #endregion

        #region 一覧表示処理_マスタ傷病名
        private void 一覧表示_マスタ傷病名_分類(string s分類)
        {
            try
            {
                // The one-element array is only a placeholder; the filter method replaces it with
                // an array sized to the whole master and returns the real match count separately.
                共構_マスタ[] k傷病名絞込 = new 共構_マスタ[1];
                int i傷病名絞込Cnt = 0;

                //傷病名絞込み
                一覧表示_マスタ_分類絞込み(共変.マ傷, 共変.マ傷.Length, ref k傷病名絞込, ref i傷病名絞込Cnt, s分類);

                //一覧表示
                一覧表示_マスタ傷病名_リスト(k傷病名絞込, i傷病名絞込Cnt);
            }
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "一覧表示_マスタ傷病名_分類", err.Message);
            }

        }
        #endregion

        #region 一覧表示処理_マスタ傷病名
        /// <summary>
        /// Same flow as the category version, but entries are matched by substring of the display
        /// name instead of by category.
        /// </summary>
        private void 一覧表示_マスタ傷病名_検索(string s検索文字列)
        {
            try
            {
                共構_マスタ[] k傷病名絞込 = new 共構_マスタ[1];
                int i傷病名絞込Cnt = 0;

                //傷病名絞込み
                一覧表示_マスタ_検索絞込み(共変.マ傷, 共変.マ傷.Length, ref k傷病名絞込, ref i傷病名絞込Cnt, s検索文字列);

                //一覧表示
                一覧表示_マスタ傷病名_リスト(k傷病名絞込, i傷病名絞込Cnt);
            }
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "一覧表示_マスタ傷病名_検索", err.Message);
            }

        }
        #endregion

        #region 一覧表示処理_マスタ修飾語
        private void 一覧表示_マスタ修飾語_検索(string s検索文字列)
        {
            try
            {
                共構_マスタ[] k修飾語絞込 = new 共構_マスタ[1];
                int i修飾語絞込Cnt = 0;

                //修飾語絞込み
                一覧表示_マスタ_検索絞込み(共変.マ修, 共変.マ修.Length, ref k修飾語絞込, ref i修飾語絞込Cnt, s検索文字列);

                //一覧表示
                一覧表示_マスタ修飾語_リスト(k修飾語絞込, i修飾語絞込Cnt);
            }
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "一覧表示_マスタ修飾語_検索", err.Message);
            }

        }
        #endregion

        #region 一覧表示処理_マスタ傷病名
        /// <summary>
        /// Only the first Vi傷病名Cnt elements are used, because the filter's array is sized to the
        /// whole master and the tail stays unfilled.
        /// </summary>
        private void 一覧表示_マスタ傷病名_リスト(共構_マスタ[] k傷病名, int Vi傷病名Cnt)
        {
            try
            {
                string s表示;

                listView2.Items.Clear();
                //入力主病名作成
                if (k傷病名 == null)
                {
                    return;
                }
                for (int i = 0; i < Vi傷病名Cnt; i++)
                {
                    // The item text is the display name and sub-item 1 is the master code;
                    // listView2_Click reads them back as SubItems[0] and SubItems[1], and the code
                    // goes into the 傷病名ID column.
                    ListViewItem lv = new ListViewItem();

                    //主病名追加
                    lv.SubItems.Add(k傷病名[i].N01_コード);

                    //病名追加
                    lv.Text = k傷病名[i].N03_表示名;

                    //リストビューに追加
                    listView2.Items.Add(lv);
                }
                // A zero count still leaves the list cleared and then shows a warning, so an empty
                // search result replaces the previous list.
                if (Vi傷病名Cnt <= 0)
                {
                    s表示 = "対象データがありません。";
                    MessageBox.Show(s表示, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "一覧表示_マスタ傷病名_リスト", err.Message);
            }

        }
        #endregion

        #region 一覧表示処理_マスタ修飾語
        /// <summary>
        /// Mirrors the diagnosis list for listView3; the name and code stored here are read back by
        /// the 前追加 and 後追加 buttons as the modifier name and 修飾語ID.
        /// </summary>
        private void 一覧表示_マスタ修飾語_リスト(共構_マスタ[] k修飾語, int Vi修飾語Cnt)
        {
            try
            {
                string s表示;

                listView3.Items.Clear();
                //入力主病名作成
                if (k修飾語 == null)
                {
                    return;
                }
                for (int i = 0; i < Vi修飾語Cnt; i++)
                {
                    ListViewItem lv = new ListViewItem();

                    //コード追加
                    lv.SubItems.Add(k修飾語[i].N01_コード);

                    //修飾語追加
                    lv.Text = k修飾語[i].N03_表示名;

                    //リストビューに追加
                    listView3.Items.Add(lv);
                }
                if (Vi修飾語Cnt <= 0)
                {
                    s表示 = "対象データがありません。";
                    MessageBox.Show(s表示, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "一覧表示_マスタ修飾語_リスト", err.Message);
            }

        }
        #endregion

        #region 一覧表示処理_分類絞込み
        /// <summary>
        /// Copies matching master entries into VkData, which is sized to the full master length,
        /// and sets ViDataCnt to the number copied. An entry qualifies only when N32_分類なし is
        /// non-empty and any of its five category names equals s分類 exactly.
        /// </summary>
        private void 一覧表示_マスタ_分類絞込み(共構_マスタ[] Vkマスタ, int ViマスタCnt, ref 共構_マスタ[] VkData, ref int ViDataCnt, string s分類)
        {
            try
            {
                ViDataCnt = ViマスタCnt;
                VkData = new 共構_マスタ[ViDataCnt];
                int i;
                int ij = 0;
                for (i = 0; i < ViマスタCnt; i++)
                {
                    //削除フラグがたっていないかどうか
                    if (Vkマスタ[i].N32_分類なし.Length > 0)
                    {
                        if (Vkマスタ[i].N11_分類名称1.Equals(s分類) ||
                           Vkマスタ[i].N12_分類名称2.Equals(s分類) ||
                           Vkマスタ[i].N13_分類名称3.Equals(s分類) ||
                           Vkマスタ[i].N14_分類名称4.Equals(s分類) ||
                           Vkマスタ[i].N15_分類名称5.Equals(s分類))
                        {
                            //データ登録
                            VkData[ij] = Vkマスタ[i];
                            ij++;
                        }
                    }
                }
                // Until this line ViDataCnt still holds the master length, so callers must use the
                // count only after the method returns normally.
                ViDataCnt = ij;
            }
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "一覧表示_マスタ_分類絞込み", err.Message);
            }


        }
        #endregion

        #region 一覧表示処理_検索絞込み
        /// <summary>
        /// Same shape as the category filter; only entries with a non-empty N32_分類なし are
        /// considered.
        /// </summary>
        private void 一覧表示_マスタ_検索絞込み(共構_マスタ[] Vkマスタ, int ViマスタCnt, ref 共構_マスタ[] VkData, ref int ViDataCnt, string s検索文字列)
        {
            try
            {
                ViDataCnt = ViマスタCnt;
                VkData = new 共構_マスタ[ViDataCnt];
                int i;
                int ij = 0;
                for (i = 0; i < ViマスタCnt; i++)
                {
                    //削除フラグがたっていないかどうか
                    if (Vkマスタ[i].N32_分類なし.Length > 0)
                    {
                        // IndexOf with an empty search string returns 0, so an empty text box
                        // lists every qualifying master entry.
                        if (Vkマスタ[i].N03_表示名.IndexOf(s検索文字列) >= 0)
                        {
                            //データ登録
                            VkData[ij] = Vkマスタ[i];
                            ij++;
                        }
                    }
                }
                ViDataCnt = ij;
            }
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "一覧表示_マスタ_検索絞込み", err.Message);
            }


        }
        #endregion

        #region 病名一覧表示
        /// <summary>
        /// 病名一覧を一覧に表示します
        /// </summary>
        private void 病名_一覧表示()
        {
            try
            {
                // Receives the index of the changing user in 共変.マ利用者 from 共通処理.指定利用者情取得; a
                // negative value leaves the department cell unset.
                int iRC = 0;
                //データがなければ終了
                if (共変.病名 == null)
                {
                    // Returning here leaves the sheet, labels, lists and Hash病名一覧 as they were.
                    return;
                }
                // Setting 0 before the real length resets the rows so nothing from a previous load
                // remains in them.
                ByomeiSheet.MaxRows = 0;
                ByomeiSheet.MaxRows = 共変.病名.Length;
                label編集病名.Text = "";
                label元病名.Text = "";
                listView2.Items.Clear();
                listView3.Items.Clear();
                //病名表示
                Hash病名一覧 = new Hashtable();
                // Groups every modifier record by its N01_病名ID: 病名修飾リスト_取得 returns the tables
                // already built for that ID in this loop or fresh empty ones, and the record is
                // placed into the front or back list.
                for (int j = 0; j < 共変.病名修飾語.Length; j++)
                {
                    病名修飾リスト_取得(共変.病名修飾語[j].N01_病名ID);
                    // A record whose 表示順 is below 病名表示順 comes before the name. For example with
                    // 病名表示順 2, records 0 and 1 go to the front list and records 3 and 4 go to the
                    // back list at offsets 1 and 2.
                    if (int.Parse(共変.病名修飾語[j].N03_表示順) < int.Parse(共変.病名修飾語[j].N06_病名表示順))
                    {
                        // When the position is beyond the current list length the record is
                        // appended, so records arriving out of order still end up in a valid list,
                        // though not always at their stored position.
                        if (int.Parse(共変.病名修飾語[j].N03_表示順) > Array前修飾.Count)
                        {
                            Array前修飾.Add(共変.病名修飾語[j]);
                        }
                        else
                        {
                            Array前修飾.Insert(int.Parse(共変.病名修飾語[j].N03_表示順), 共変.病名修飾語[j]);
                        }
                    }
                    else
                    {
                        // The back-list position is 表示順 minus 病名表示順; with 病名表示順 2, a record with
                        // 表示順 3 gives offset 1, which is appended while the list is still empty.
                        if (int.Parse(共変.病名修飾語[j].N03_表示順) - int.Parse(共変.病名修飾語[j].N06_病名表示順) > Array後修飾.Count)
                        {
                            Array後修飾.Add(共変.病名修飾語[j]);
                        }
                        else
                        {
                            Array後修飾.Insert(int.Parse(共変.病名修飾語[j].N03_表示順) - int.Parse(共変.病名修飾語[j].N06_病名表示順), 共変.病名修飾語[j]);
                        }
                    }
                    // Storing the lists and the table back on each pass keeps the entry in
                    // Hash病名一覧 current even for the first record of an ID.
                    Hash病名修飾[cs前] = Array前修飾;
                    Hash病名修飾[cs後] = Array後修飾;
                    Hash病名一覧[共変.病名修飾語[j].N01_病名ID] = Hash病名修飾;
                }

                // Row i of the sheet always holds 共変.病名[i]; 病名_データ取得 later relies on this to
                // compare each loaded row with its original record.
                for (int i = 0; i < 共変.病名.Length; i++)
                {
                    //削除フラグがたっていたら非表示に設定
                    if (共変.病名[i].N15_削除フラグ.Equals(enum有無.あり.ToString()))
                    {
                        ByomeiSheet.Rows[i].Hidden = true;
                    }
                    //未治癒のみならば
                    if (this.checkBox1.Checked)
                    {
                        //終了日が入力されていたら非表示に設定
                        if (共変.病名[i].N06_終了日.Length > 0 || 共変.病名[i].N08_転帰.Equals("治癒") || 共変.病名[i].N08_転帰.Equals("中止") || 共変.病名[i].N08_転帰.Equals("死亡"))
                        {
                            // Rows already hidden for deletion are checked again here; the
                            // checkbox test only ever hides and never shows a row.
                            ByomeiSheet.Rows[i].Hidden = true;
                        }
                    }

                    string str病名;
                    str病名 = "";
                    // The lookup key is the record's N01_病名ID, while modifier edits elsewhere key
                    // by row index string, so the two meet only where those values agree.
                    if (Hash病名一覧.Contains(共変.病名[i].N01_病名ID))
                    {
                        Hash病名修飾 = (Hashtable)Hash病名一覧[共変.病名[i].N01_病名ID];
                        if (Hash病名修飾.Contains(cs前))
                        {
                            Array前修飾 = (ArrayList)Hash病名修飾[cs前];
                            for (int j = 0; j < Array前修飾.Count; j++)
                            {
                                str病名 += ((共構_病名修飾語)Array前修飾[j]).N05_名称;
                            }
                        }
                        // The displayed name is the front modifiers, then the base name, then the
                        // back modifiers joined with no separators; the plain base name goes
                        // separately into the 元病名 column.
                        str病名 += 共変.病名[i].N10_病名;
                        if (Hash病名修飾.Contains(cs後))
                        {
                            Array後修飾 = (ArrayList)Hash病名修飾[cs後];
                            for (int j = 0; j < Array後修飾.Count; j++)
                            {
                                str病名 += ((共構_病名修飾語)Array後修飾[j]).N05_名称;
                            }
                        }
                    }
                    else
                    {
                        str病名 += 共変.病名[i].N10_病名;
                    }


                    // Literal column numbers match enum病名一覧項目: 0 name, 1 疑, 2 start, 3 end, 4
                    // outcome, 5 主, 7 update date taken from データ変更日時.
                    共通部品.Sheet項目設定(ref ByomeiSheet, 0, i, str病名);
                    共通部品.Sheet項目設定(ref ByomeiSheet, 1, i, 共変.病名[i].N04_疑);
                    共通部品.Sheet項目設定(ref ByomeiSheet, 2, i, 共通処理.書式設定_年月日(共変.病名[i].N05_開始日));
                    共通部品.Sheet項目設定(ref ByomeiSheet, 3, i, 共通処理.書式設定_年月日(共変.病名[i].N06_終了日));
                    共通部品.Sheet項目設定(ref ByomeiSheet, 5, i, 共変.病名[i].N07_主病名);
                    共通部品.Sheet項目設定(ref ByomeiSheet, 4, i, 共変.病名[i].N08_転帰);
                    共通部品.Sheet項目設定(ref ByomeiSheet, 7, i, 共通処理.書式設定_年月日(共変.病名[i].N13_データ変更日時));
                    共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.病名ID, i, 共変.病名[i].N01_病名ID);
                    共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.傷病名ID, i, 共変.病名[i].N03_傷病名ID);
                    共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.患者ID, i, 共変.病名[i].N02_患者ID);
                    共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.データ変更日時, i, 共変.病名[i].N13_データ変更日時);
                    共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.データ変更者ID, i, 共変.病名[i].N14_データ変更者ID);
                    共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.削除フラグ, i, 共変.病名[i].N15_削除フラグ);
                    共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.削除医師ID, i, 共変.病名[i].N16_削除医師ID);
                    // The unmodified name is kept here so 編集病名_表示 can rebuild the display after
                    // modifier edits and 病名_データ取得 can save the base name.
                    共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.元病名, i, 共変.病名[i].N10_病名);

                    // The department shown is that of the user who last changed the row, not of
                    // the login user.
                    共通処理.指定利用者情取得(共変.病名[i].N14_データ変更者ID, ref iRC);
                    if (iRC >= 0)
                    {
                        共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.診療科, i, 共変.マ利用者[iRC].N02_所属科);
                    }

                    //診療科・更新日は編集不可とし背景色を設定
                    ByomeiSheet.SetCellInfo((int)enum病名一覧項目.診療科, i, CellInfo.Lock, true);
                    ByomeiSheet.SetCellInfo((int)enum病名一覧項目.診療科, i, CellInfo.BackColor, Color.LemonChiffon);
                    ByomeiSheet.SetCellInfo((int)enum病名一覧項目.更新日, i, CellInfo.Lock, true);
                    ByomeiSheet.SetCellInfo((int)enum病名一覧項目.更新日, i, CellInfo.BackColor, Color.LemonChiffon);
                    //最初に非表示でない行を選択する
                    if (!ByomeiSheet.Rows[i].Hidden && label編集病名.Text == "")
                    {
                        // The label is empty until a row has been selected, so this block picks
                        // the first row that is not hidden and fills both labels from it.
                        ByomeiSheet.ActivePosition = new GrapeCity.Win.ElTabelle.Position((int)enum病名一覧項目.病名, i);
                        ByomeiSheet.CellPosition = ByomeiSheet.ActivePosition;
                        label編集病名.Text = str病名;
                        label元病名.Text = 共変.病名[i].N10_病名;
                    }
                }

            }
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "病名_一覧表示", err.Message);
            }

        }
        #endregion

        #region 病名情報No.12 取得
        /// <summary>
        /// Rebuilds 共変.病名 from every sheet row, reading each column back through the same enum
        /// indexes used to fill it.
        /// </summary>
        private void 病名_データ取得()
        {
            try
            {
                //現在時刻取得
                string s現在時 = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);

                // The work array is sized to the row count; skipped rows leave unused slots at the
                // end, which the final copy drops.
                共構_病名[] str病名 = new 共構_病名[ByomeiSheet.MaxRows];
                int index = 0;

                for (int i = 0; i < ByomeiSheet.MaxRows; i++)
                {
                    共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.削除フラグ, i, ref str病名[index].N15_削除フラグ);
                    共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.患者ID, i, ref str病名[index].N02_患者ID);
                    共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.削除医師ID, i, ref str病名[index].N16_削除医師ID);
                    // Rows marked deleted are kept only when they carry a 患者ID, which rows loaded
                    // from 共変.病名 may have and rows added in listView2_Click never have.
                    if (str病名[index].N15_削除フラグ.Equals(enum有無.あり.ToString()))
                    {
                        //DBに病名もなく削除した場合、
                        //new で設定している
                        //病名ID,患者IDの登録がない場合は、処理抜け
                        if (str病名[index].N02_患者ID.Length <= 0)
                        {
                            // A row added in this session and then deleted is dropped entirely,
                            // and index is not advanced.
                            continue;
                        }
                        // A kept deleted row with no deleting user gets the login user's ID.
                        if (str病名[index].N16_削除医師ID.Length <= 0)
                        {
                            str病名[index].N16_削除医師ID = 共変.環境.Login利用者ID;
                        }
                    }

                    // The ID is the sheet row index, not the output position; for rows 0, 1, 2
                    // where row 1 is skipped the saved IDs are "0" and "2", matching the row index
                    // keys used by the modifier tables.
                    str病名[index].N01_病名ID = i.ToString();

                    // The base name from the 元病名 column is saved, so modifiers are never stored
                    // inside the name itself.
                    共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.元病名, i, ref str病名[index].N10_病名);
                    共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.疑, i, ref str病名[index].N04_疑);
                    共通部品.Sheet項目取得_年月日(ByomeiSheet, (int)enum病名一覧項目.開始日, i, ref str病名[index].N05_開始日);
                    共通部品.Sheet項目取得_年月日(ByomeiSheet, (int)enum病名一覧項目.終了日, i, ref str病名[index].N06_終了日);
                    共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.主, i, ref str病名[index].N07_主病名);
                    共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.転帰, i, ref str病名[index].N08_転帰);
                    共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.傷病名ID, i, ref str病名[index].N03_傷病名ID);
                    共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.データ変更日時, i, ref str病名[index].N13_データ変更日時);
                    共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.データ変更者ID, i, ref str病名[index].N14_データ変更者ID);
                    //------------------2013/08/14　何度も保存していると値が変わるbugの修正-----------　
                    if (str病名[index].N02_患者ID.Length > 0)
                    {
                        // Only rows with a 患者ID are compared with 共変.病名[i]; loaded rows sit at
                        // their original index, while rows without an ID go to the else branch,
                        // which avoids reading past the loaded array. The stamp changes only when
                        // 疑, dates, 主 or outcome differ.
                        if (共変.病名[i].N04_疑 != str病名[index].N04_疑 ||
                            共変.病名[i].N05_開始日 != str病名[index].N05_開始日 ||
                            共変.病名[i].N06_終了日 != str病名[index].N06_終了日 ||
                            共変.病名[i].N07_主病名 != str病名[index].N07_主病名 ||
                            共変.病名[i].N08_転帰 != str病名[index].N08_転帰)
                        {
                            str病名[index].N13_データ変更日時 = s現在時;
                            str病名[index].N14_データ変更者ID = 共変.環境.Login利用者ID;
                        }
                    }
                    else
                    {
                        // Rows without a 患者ID are always stamped with the current time and login
                        // user.
                        str病名[index].N13_データ変更日時 = s現在時;
                        str病名[index].N14_データ変更者ID = 共変.環境.Login利用者ID;

                    }
                    //------------------2013/08/14　何度も保存していると値が変わるbugの修正-----------　
                    if (str病名[index].N02_患者ID.Length <= 0)
                    {
                        // New rows take the patient from 共変.環境.患者ID.
                        str病名[index].N02_患者ID = 共変.環境.患者ID;
                    }
                    index++;
                }

                // Replaces the shared array with exactly index elements; afterwards its positions
                // no longer match sheet rows when any row was skipped.
                共変.病名 = new 共構_病名[index];
                Array.Copy(str病名, 共変.病名, index);

            }
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "病名_データ取得", err.Message);
            }

        }
        #endregion

        #region 病名修飾記録情報 No.13 データ取得(仕様変更PG)
        /// <summary>
        /// Rebuilds 共変.病名修飾語 from Hash病名一覧 and writes it to file 213. The first pass only counts
        /// entries, so the array can be sized exactly before the second pass fills it. If no row
        /// has any modifier, 共変.病名修飾語 becomes an empty array and file 213 is written empty.
        /// </summary>
        private void 病名修飾_write()
        {
            try
            {
                string s現在時 = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);

                int iCnt = 0;
                // Deleted rows are not filtered here, so a row marked deleted still has its
                // modifiers counted and written.
                for (int i = 0; i < ByomeiSheet.MaxRows; i++)
                {
                    if (Hash病名一覧.Contains(i.ToString()))
                    {
                        //病名別選択表示配列取得
                        病名修飾リスト_取得(i.ToString());
                        iCnt = iCnt + Array前修飾.Count;
                        iCnt = iCnt + Array後修飾.Count;

                    }
                }
                // With no entries, an empty array is stored and written so that removed modifiers
                // are not loaded again.
                if (iCnt == 0)
                {
                    共変.病名修飾語 = new 共構_病名修飾語[0];
                    共通処理F.CsvWrite(213);
                    return;
                }
                共変.病名修飾語 = new 共構_病名修飾語[iCnt];
                int temp_iCnt = 0;
                for (int i = 0; i < ByomeiSheet.MaxRows; i++)
                {
                    if (Hash病名一覧.Contains(i.ToString()))
                    {
                        Hash病名修飾 = (Hashtable)Hash病名一覧[i.ToString()];
                        //病名別選択表示配列取得
                        病名修飾リスト_取得(i.ToString());
                        // Every record of a row gets the front-list count as 病名表示順, so with two
                        // front modifiers the name sits at position 2, fronts at 0 and 1, and
                        // backs from 3 onward; 病名_一覧表示 splits them again by this value.
                        string str病名表示順 = Array前修飾.Count.ToString();
                        for (int j = 0; j < Array前修飾.Count; j++)
                        {
                            共変.病名修飾語[temp_iCnt].N01_病名ID = ((共構_病名修飾語)Array前修飾[j]).N01_病名ID;
                            共変.病名修飾語[temp_iCnt].N02_患者ID = ((共構_病名修飾語)Array前修飾[j]).N02_患者ID;
                            共変.病名修飾語[temp_iCnt].N03_表示順 = ((共構_病名修飾語)Array前修飾[j]).N03_表示順;
                            共変.病名修飾語[temp_iCnt].N04_修飾語ID = ((共構_病名修飾語)Array前修飾[j]).N04_修飾語ID;
                            共変.病名修飾語[temp_iCnt].N05_名称 = ((共構_病名修飾語)Array前修飾[j]).N05_名称;
                            共変.病名修飾語[temp_iCnt].N06_病名表示順 = str病名表示順;
                            temp_iCnt++;
                        }
                        for (int j = 0; j < Array後修飾.Count; j++)
                        {
                            共変.病名修飾語[temp_iCnt].N01_病名ID = ((共構_病名修飾語)Array後修飾[j]).N01_病名ID;
                            共変.病名修飾語[temp_iCnt].N02_患者ID = ((共構_病名修飾語)Array後修飾[j]).N02_患者ID;
                            共変.病名修飾語[temp_iCnt].N03_表示順 = ((共構_病名修飾語)Array後修飾[j]).N03_表示順;
                            共変.病名修飾語[temp_iCnt].N04_修飾語ID = ((共構_病名修飾語)Array後修飾[j]).N04_修飾語ID;
                            共変.病名修飾語[temp_iCnt].N05_名称 = ((共構_病名修飾語)Array後修飾[j]).N05_名称;
                            共変.病名修飾語[temp_iCnt].N06_病名表示順 = str病名表示順;
                            temp_iCnt++;
                        }
                    }
                }
                //病名修飾語ファイル出力
                共通処理F.CsvWrite(213);
            }
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "病名修飾_write", err.Message);
            }
        }

        #endregion

        #region 画面表示
        /// <summary>
        /// Applies _ReadOnly to the layout: the search and modifier area and its splitter are
        /// hidden when read-only, every column's background is set, and columns 2, 3, 4 and 7 are
        /// locked or unlocked. Other columns keep their own lock state.
        /// </summary>
        private void UserControl病名_ChangeView()
        {
            try
            {
                // The control is hidden while columns change and shown again at the end, including
                // on error in the catch block.
                this.Visible = false;
                panel2.Visible = !_ReadOnly;
                splitter2.Visible = !_ReadOnly;
                for (int c = 0; c < ByomeiSheet.MaxColumns; c++)
                {
                    if (_ReadOnly)
                    {
                        ByomeiSheet.Columns[c].BackColor = System.Drawing.Color.LemonChiffon;
                    }
                    else
                    {
                        ByomeiSheet.Columns[c].BackColor = System.Drawing.SystemColors.Window;
                    }
                    // Cases 2, 3, 4 and 7 are the start date, end date, outcome and update date
                    // columns of enum病名一覧項目.
                    switch (c)
                    {
                        //開始日
                        case 2:
                        //終了日
                        case 3:
                        //転帰
                        case 4:
                        //更新日
                        case 7:
                            if (_ReadOnly)
                            {
                                ByomeiSheet.Columns[c].Lock = true;
                            }
                            else
                            {
                                ByomeiSheet.Columns[c].Lock = false;
                            }
                            break;
                        default:
                            break;

                    }
                }
                this.Visible = true;

            }
            catch (Exception ex)
            {
                共通処理.ErrProc(this.Name + "ReadOnly設定", ex.Message);
                this.Visible = true;

            }
        }
        #endregion

        #region 編集病名表示
        /// <summary>
        /// Builds the displayed name from the current Array前修飾 and Array後修飾 around label元病名, then
        /// writes it to the row's name column and to label編集病名. For example fronts "左" and "急性",
        /// base "肺炎" and no backs give "左急性肺炎".
        /// </summary>
        private void 編集病名_表示(int row)
        {
            try
            {
                // Before any modifier list has been loaded there is nothing to compose, so the row
                // is left as it is.
                if (Array前修飾 == null || Array後修飾 == null)
                {
                    return;
                }
                string s編集病名;
                s編集病名 = "";
                for (int i = 0; i < Array前修飾.Count; i++)
                {
                    s編集病名 += ((共構_病名修飾語)Array前修飾[i]).N05_名称;
                }
                // The base name comes from the label, not the sheet, so the label must already
                // hold this row's 元病名; the click and focus code set it before the buttons can be
                // used.
                s編集病名 += label元病名.Text.ToString();
                for (int j = 0; j < Array後修飾.Count; j++)
                {
                    s編集病名 += ((共構_病名修飾語)Array後修飾[j]).N05_名称;
                }
                共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.病名, row, s編集病名);
                label編集病名.Text = s編集病名;

            }
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "編集病名_表示", err.Message);
            }
        }
        #endregion

        #region 病名修飾リスト取得
        /// <summary>
        /// 病名修飾リスト取得
        /// </summary>
        /// <param name="row"></param>
        private void 病名修飾リスト_取得(string row)
        {
            try
            {
                // Points the shared working slots at one key's tables, creating empty ones when
                // missing; new tables are not put into Hash病名一覧 here, so callers must store them
                // back after changing them.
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
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "病名修飾リスト_取得", err.Message);
            }
        }
        #endregion

        #region 病名シート ■□変更処理
        /// <summary>
        /// Handles a single click on the sheet, ignoring positions outside the rows and hidden
        /// rows.
        /// </summary>
        private void ByomeiSheet_OnClick(object sender, System.EventArgs e)
        {
            try
            {
                int col = ByomeiSheet.ActivePosition.Column;
                int row = ByomeiSheet.ActivePosition.Row;
                if (row < 0 || row >= ByomeiSheet.MaxRows)
                {
                    return;
                }
                if (ByomeiSheet.Rows[row].Hidden)
                {
                    return;
                }

                // In read-only mode the click only copies the row and returns before any cell is
                // changed.
                if (_ReadOnly)
                {
                    if (row >= 0)
                    {
                        string S複写;
                        string s;
                        S複写 = "";
                        s = "";
                        共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.病名, row, ref s);
                        S複写 = S複写 + s;
                        共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.疑, row, ref s);
                        S複写 = S複写 + " " + s;
                        共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.開始日, row, ref s);
                        S複写 = S複写 + " " + s;
                        共通部品.Sheet項目取得_文字(ByomeiSheet, 3, row, ref s);
                        S複写 = S複写 + " " + s;
                        共通部品.Sheet項目取得_文字(ByomeiSheet, 4, row, ref s);
                        S複写 = S複写 + " " + s;
                        // The text is name, 疑, start date, column 3 and column 4 joined by single
                        // spaces; passing false asks the clipboard not to keep the data after the
                        // program exits.
                        Clipboard.SetDataObject(S複写, false);
                    }
                    return;
                }
                // Clicking any visible row makes it the current row for the modifier buttons by
                // loading both labels from it.
                string s新病名 = "";
                共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.病名, row, ref s新病名);
                label編集病名.Text = s新病名;
                string s元病名 = "";
                共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.元病名, row, ref s元病名);
                label元病名.Text = s元病名;
                // Only clicks in the 疑 or 主 column change data; each click flips the cell between
                // the mark and the clear mark.
                switch (col)
                {
                    //疑マーク
                    case (int)enum病名一覧項目.疑:
                        {
                            string s作業中疑文字 = "";
                            共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.疑, row, ref s作業中疑文字);
                            if (s作業中疑文字.Trim().Length > 0)
                            {
                                共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.疑, row, csクリアマーク);
                            }
                            else
                            {
                                共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.疑, row, cs疑マーク);
                            }
                            break;
                        }
                    //主病マーク
                    case (int)enum病名一覧項目.主:
                        {
                            string s作業中主病 = "";
                            共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.主, row, ref s作業中主病);
                            if (s作業中主病.Trim().Length > 0)
                            {
                                共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.主, row, csクリアマーク);
                            }
                            else
                            {
                                共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.主, row, cs主病マーク);
                            }
                            break;
                        }
                }
            }
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "病名一覧 項目選択時処理", err.Message);
            }
            return;
        }
        #endregion

        #region 病名シート 項目選択処理
        /// <summary>
        /// Double-click acts only in editable mode, on a visible row inside the sheet, and only in
        /// the name or delete column.
        /// </summary>
        private void ByomeiSheet_OnDoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                int col = ByomeiSheet.ActivePosition.Column;
                int row = ByomeiSheet.ActivePosition.Row;
                string sメッセージ = "";
                string s病名 = "";

                if (_ReadOnly) { return; }
                if (row < 0 || row >= ByomeiSheet.MaxRows)
                {
                    return;
                }
                if (ByomeiSheet.Rows[row].Hidden)
                {
                    return;
                }
                switch (col)
                {
                    //病名
                    case (int)enum病名一覧項目.病名:
                        sメッセージ = "プロブレムに追加しますか？" + "\n";
                        DialogResult r;
                        r = MessageBox.Show(sメッセージ, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // When no handler is attached the dialog is still shown but a Yes answer
                        // does nothing.
                        if (r == DialogResult.Yes && Onプロブレム追加 != null)
                        {
                            共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.病名, row, ref s病名);
                            Onプロブレム追加(s病名);
                        }
                        break;
                    case (int)enum病名一覧項目.削除:
                        共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.病名, row, ref s病名);
                        // The second button, No, is the default, so pressing Enter does not
                        // delete. Deletion only sets the flag and hides the row; the row stays in
                        // the sheet until 病名_データ取得 decides whether to keep it.
                        if (MessageBox.Show("選択された行を削除してよろしいですか？", s病名, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            ByomeiSheet.Redraw = false;
                            共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.削除フラグ, row, enum有無.あり.ToString());
                            ByomeiSheet.Rows[row].Hidden = true;
                            // Moves the selection and the labels to a visible neighbour row so
                            // later modifier edits do not act on the hidden one.
                            SetByomeiFocus(row);
                            ByomeiSheet.Redraw = true;
                        }
                        break;
                }
            }
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "病名シート・病名ダブルクリック時処理", err.Message);
            }
        }
        #endregion

        #region 項目選択時処理
        /// <summary>
        /// A selected category shows the matching diagnosis master entries in listView2.
        /// </summary>
        private void listView1_Click(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (listView1.SelectedItems.Count > 0)
                {
                    string ic = listView1.SelectedItems[0].Text;
                    一覧表示_マスタ傷病名_分類(ic);
                }
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "分類リスト・分類選択時", err.Message);
            }
        }
        #endregion

        #region リストビューソート処理
        /// <summary>
        /// Sorting is delegated to 共通部品.ListViewソート for the clicked column.
        /// </summary>
        private void listView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            共通部品.ListViewソート(ref listView1, e.Column, "", false);
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        #endregion

        #region リストビュー クリック処理

        /// <summary>
        /// Appends the selected master diagnosis as a new sheet row unless the same name is already
        /// on a row not marked deleted.
        /// </summary>
        private void listView2_Click(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                ByomeiSheet.Redraw = false;
                if (listView2.SelectedItems.Count > 0)
                {
                    //既に登録されていないか
                    string s病名コード1 = listView2.SelectedItems[0].SubItems[0].Text;
                    // SubItems[0] is the item text, the display name, and SubItems[1] is the
                    // master code stored when the list was filled.
                    string s傷病名ID = listView2.SelectedItems[0].SubItems[1].Text;

                    // The loop variable walks rows; each row's 元病名 is compared with the selected
                    // display name, so the check is by name text, not by code.
                    for (int col = 0; col < ByomeiSheet.MaxRows; col++)
                    {
                        string s病名コード2 = "";
                        string s削除フラグ = "";
                        共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.元病名, col, ref s病名コード2);
                        共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.削除フラグ, col, ref s削除フラグ);
                        // Deleted rows are ignored, so a diagnosis deleted earlier can be added
                        // again as a new row.
                        if (s病名コード2.Equals(s病名コード1) && s削除フラグ != enum有無.あり.ToString())
                        {

                            // Redraw is restored before the message box because the method returns
                            // here.
                            ByomeiSheet.Redraw = true;
                            string s表示 = "その病名は既に登録されています。" + "\n" + "\n";
                            s表示 += "(" + s病名コード2 + ")";
                            MessageBox.Show(s表示, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                    //病名一覧シートに選択病名を登録
                    //情報の設定(保存はしない)

                    int ln = ByomeiSheet.MaxRows;
                    // The new row gets the name, base name, 傷病名ID and a 病名ID equal to its row
                    // index, but no 患者ID; 病名_データ取得 treats that empty ID as the mark of a new row.
                    ByomeiSheet.MaxRows = ln + 1;
                    label編集病名.Text = s病名コード1;
                    label元病名.Text = s病名コード1;
                    共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.病名, ln, s病名コード1);
                    共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.元病名, ln, s病名コード1);
                    共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.傷病名ID, ln, s傷病名ID);
                    共通部品.Sheet項目設定(ref ByomeiSheet, (int)enum病名一覧項目.病名ID, ln, ln.ToString());
                    ByomeiSheet.SetCellInfo((int)enum病名一覧項目.診療科, ln, CellInfo.Lock, true);
                    ByomeiSheet.SetCellInfo((int)enum病名一覧項目.診療科, ln, CellInfo.BackColor, Color.LemonChiffon);
                    ByomeiSheet.SetCellInfo((int)enum病名一覧項目.更新日, ln, CellInfo.Lock, true);
                    ByomeiSheet.SetCellInfo((int)enum病名一覧項目.更新日, ln, CellInfo.BackColor, Color.LemonChiffon);
                    ByomeiSheet.ActivePosition = new GrapeCity.Win.ElTabelle.Position((int)enum病名一覧項目.病名, ln);
                    ByomeiSheet.CellPosition = ByomeiSheet.ActivePosition;
                }
                ByomeiSheet.Redraw = true;
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception err)
            {
                ByomeiSheet.Redraw = true;
                共通処理.ErrProc(this.Name + "病名リスト・病名選択時", err.Message);
            }
        }
        #endregion
        #region リストビューソート処理
        /// <summary>
        /// Same sorting as the category list, applied to listView2.
        /// </summary>
        private void listView2_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            共通部品.ListViewソート(ref listView2, e.Column, "", false);
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        #endregion
        #region 検索ボタン　処理
        /// <summary>
        /// Searches the diagnosis master with the shared search box text.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            try
            {

                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                一覧表示_マスタ傷病名_検索(textBox1.Text);
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "病名リスト・検索結果表示", err.Message);
            }
        }
        /// <summary>
        /// Searches the modifier master with the same search box text, filling listView3.
        /// </summary>
        private void button6_Click(object sender, System.EventArgs e)
        {
            try
            {

                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                一覧表示_マスタ修飾語_検索(textBox1.Text);
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception err)
            {
                共通処理.ErrProc(this.Name + "修飾語リスト・検索結果表示", err.Message);
            }
        }
        #endregion

        #region 未治癒のみ処理
        /// <summary>
        /// Recomputes every row's hidden state with drawing paused so the rows change at once.
        /// </summary>
        private void OnCheckedChange(object sender, System.EventArgs e)
        {
            ByomeiSheet.Redraw = false;
            RowHidden();
            ByomeiSheet.Redraw = true;
        }
        #endregion

        /// <summary>
        /// Any cell value change recomputes hidden rows, so entering an end date or a closing
        /// outcome hides the row at once while checkBox1 is checked.
        /// </summary>
        private void OnValueChanged(object sender, GrapeCity.Win.ElTabelle.ValueChangedEventArgs e)
        {
            ByomeiSheet.Redraw = false;
            RowHidden();
            ByomeiSheet.Redraw = true;
        }
        #region 病名 再配置処理
        /// <summary>
        /// Splits the space inside panel1 evenly between the diagnosis list and the modifier list
        /// below the search row and above panel4.
        /// </summary>
        private void panel1_Resize(object sender, System.EventArgs e)
        {
            panel1.Visible = false;
            listView2.Left = 2;
            listView2.Top = 40;
            listView3.Top = 40;
            // With panel1 424 wide, both lists become 210 wide and listView3 starts at 214; with
            // height 224 and panel4 88, each list is 224 minus 88 minus 40, giving 96.
            listView2.Width = (panel1.Width - 4) / 2;
            listView3.Width = listView2.Width;
            listView3.Left = panel1.Width - listView3.Width;
            listView2.Height = panel1.Height - panel4.Height - listView2.Top;
            listView3.Height = listView2.Height;
            panel1.Visible = true;
        }
        #endregion
        /// <summary>
        /// Adds the selected modifier as the last front modifier of the active row and refreshes
        /// that row's displayed name.
        /// </summary>
        private void button前追加_Click(object sender, System.EventArgs e)
        {
            //修飾語を表示配列に取り込む
            int iR = ByomeiSheet.ActivePosition.Row;
            // Both a selected modifier and an active row are needed; otherwise the click does
            // nothing.
            if (listView3.SelectedItems.Count > 0 && iR >= 0)
            {
                // Loads the row's existing lists into the shared slots so the new entry is added
                // to them, not to another row's lists.
                病名修飾リスト_取得(iR.ToString());
                //修飾語名称,コードの取得
                string s修飾語 = listView3.SelectedItems[0].SubItems[0].Text;
                string s修飾語ID = listView3.SelectedItems[0].SubItems[1].Text;
                //前修飾の登録
                共構_病名修飾語 表示 = new 共構_病名修飾語();

                表示.N01_病名ID = iR.ToString();
                表示.N02_患者ID = 共変.患者情報1[0].N01_患者ID;
                // Front positions count from 0, so the new entry takes the current length; with
                // two front modifiers it gets "2".
                表示.N03_表示順 = Array前修飾.Count.ToString();
                表示.N04_修飾語ID = s修飾語ID;
                表示.N05_名称 = s修飾語;
                Array前修飾.Add(表示);
                Hash病名修飾[cs前] = Array前修飾;
                Hash病名一覧[iR.ToString()] = Hash病名修飾;
                //編集病名の表示
                編集病名_表示(iR);
                //後修飾の表示順をカウントする
                for (int i = 0; i < Array後修飾.Count; i++)
                {
                    共構_病名修飾語 表示2;
                    表示2 = (共構_病名修飾語)Array後修飾[i];
                    // Back entries are renumbered to follow the grown front list and the name
                    // slot; with three fronts the backs become 4, 5 and so on. The changed entry
                    // is assigned back into the list.
                    表示2.N03_表示順 = (Array前修飾.Count + 1 + i).ToString();
                    Array後修飾[i] = 表示2;
                }
                listView3.SelectedItems.Clear();
            }
        }

        /// <summary>
        /// Appends the selected modifier as the last back modifier of the active row.
        /// </summary>
        private void button後追加_Click(object sender, System.EventArgs e)
        {
            //修飾語を表示配列に取り込む
            int row = ByomeiSheet.ActivePosition.Row;
            if (listView3.SelectedItems.Count > 0 && row >= 0)
            {
                病名修飾リスト_取得(row.ToString());
                //修飾語名称,コードの取得
                string str名称 = listView3.SelectedItems[0].SubItems[0].Text;
                string str修飾語ID = listView3.SelectedItems[0].SubItems[1].Text;
                //後修飾の登録
                共構_病名修飾語 s表示 = new 共構_病名修飾語();

                s表示.N01_病名ID = row.ToString();
                s表示.N02_患者ID = 共変.患者情報1[0].N01_患者ID;
                // The position follows all fronts, the name slot and the existing backs; with one
                // front and no backs it is 1 + 1 + 0, giving 2.
                int s = Array前修飾.Count + 1 + Array後修飾.Count;
                s表示.N03_表示順 = s.ToString();
                s表示.N04_修飾語ID = str修飾語ID;
                s表示.N05_名称 = str名称;
                Array後修飾.Add(s表示);
                Hash病名修飾[cs後] = Array後修飾;
                Hash病名一覧[row.ToString()] = Hash病名修飾;
                //編集病名の表示
                編集病名_表示(row);
                listView3.SelectedItems.Clear();
            }
        }

        /// <summary>
        /// Removes the last front modifier of the active row; with no front modifiers nothing
        /// changes.
        /// </summary>
        private void button前削除_Click(object sender, System.EventArgs e)
        {
            int row = ByomeiSheet.ActivePosition.Row;
            if (row >= 0)
            {
                病名修飾リスト_取得(row.ToString());
                if (Array前修飾.Count <= 0)
                {
                    return;
                }
                //前修飾の最後のデータを消す
                Array前修飾.RemoveAt((Array前修飾.Count - 1));
                // Storing back keeps Hash病名一覧 pointing at the shortened list, which 病名修飾_write
                // reads later.
                Hash病名修飾[cs前] = Array前修飾;
                Hash病名一覧[row.ToString()] = Hash病名修飾;
                //編集病名の表示
                編集病名_表示(row);
                //後修飾の表示順をカウントする
                for (int i = 0; i < Array後修飾.Count; i++)
                {
                    共構_病名修飾語 temp_array;
                    temp_array = (共構_病名修飾語)Array後修飾[i];
                    // Back entries are renumbered because the front list is now one shorter; with
                    // one front left the backs start at 2.
                    temp_array.N03_表示順 = (Array前修飾.Count + 1 + i).ToString();
                    Array後修飾[i] = temp_array;
                }
                listView3.SelectedItems.Clear();
            }

        }

        /// <summary>
        /// Removes the last back modifier; the remaining backs keep their positions, so no
        /// renumbering is needed.
        /// </summary>
        private void button後削除_Click(object sender, System.EventArgs e)
        {
            int row = ByomeiSheet.ActivePosition.Row;
            if (row >= 0)
            {
                病名修飾リスト_取得(row.ToString());
                if (Array後修飾.Count <= 0)
                {
                    return;
                }
                //後修飾の最後のデータを消す
                Array後修飾.RemoveAt((Array後修飾.Count - 1));
                // The tables are stored under the row index string, the same key 病名修飾_write looks
                // up.
                Hash病名修飾[cs後] = Array後修飾;
                Hash病名一覧[row.ToString()] = Hash病名修飾;
                //編集病名の表示
                編集病名_表示(row);
                listView3.SelectedItems.Clear();
            }
        }



        /// <summary>
        /// When a dropdown closes in column 3 or 4, the end date or outcome, an Enter key press is
        /// sent to the focused control so the choice is applied as if Enter had been pressed.
        /// </summary>
        private void ByomeiSheet_CellNotify(object sender, CellNotifyEventArgs e)
        {
            // 日付コンボボックスかどうか
            if (e.Name.Equals("DropClose"))
            {
                // 終了日・転帰
                if (e.Position.Column == 4 || e.Position.Column == 3)
                {
                    // エンターキーを送る
                    SendKeys.Send("{ENTER}");
                }
            }
        }

        //row.Hidden のプロパティーをセットする, e.g row.Hidden = false -> 表示する row.Hidden = true -> 表示しない
        private void RowHidden()
        {
            // Each row is first shown and then hidden when its deletion flag is あり or, with
            // checkBox1 checked, when it has an end date or the outcome 治癒, 中止 or 死亡; the same
            // rule is used at load time.
            string 終了日 = "";
            string 転帰 = "";
            string 削除フラグ = "";
            for (int i = 0; i < ByomeiSheet.MaxRows; i++)
            {
                // Resetting to visible first lets unchecking the box bring back rows hidden only
                // for being closed.
                ByomeiSheet.Rows[i].Hidden = false;
                //非表示設定
                共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.削除フラグ, i, ref 削除フラグ);
                if (削除フラグ.Equals(enum有無.あり.ToString()))
                {
                    ByomeiSheet.Rows[i].Hidden = true;
                }
                else if (checkBox1.Checked)
                {
                    共通部品.Sheet項目取得_年月日(ByomeiSheet, (int)enum病名一覧項目.終了日, i, ref 終了日);
                    共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.転帰, i, ref 転帰);
                    if (終了日.Length > 0 || 転帰.Equals("治癒") || 転帰.Equals("中止") || 転帰.Equals("死亡"))
                    {
                        //終了日が入力されていたり、転帰が治癒・死亡・中止だったら非表示に設定
                        ByomeiSheet.Rows[i].Hidden = true;
                    }
                }
            }
        }

        /// <summary>
        /// Selects the nearest visible row after iRow, or if none the nearest one before it, and
        /// loads both labels from it; when every row is hidden both labels are cleared.
        /// </summary>
        private void SetByomeiFocus(int iRow)
        {
            try
            {
                for (int i = (iRow + 1); i < ByomeiSheet.MaxRows; i++)
                {
                    if (!(ByomeiSheet.Rows[i].Hidden))
                    {
                        ByomeiSheet.ActivePosition = new GrapeCity.Win.ElTabelle.Position((int)enum病名一覧項目.病名, i);
                        ByomeiSheet.CellPosition = ByomeiSheet.ActivePosition;
                        string s病名 = "";
                        共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.病名, i, ref s病名);
                        label編集病名.Text = s病名;
                        string s元病名 = "";
                        共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.元病名, i, ref s元病名);
                        label元病名.Text = s元病名;
                        return;
                    }
                }

                // Only reached when no visible row follows iRow, for example after deleting the
                // last visible row.
                for (int i = (iRow - 1); i >= 0; i--)
                {
                    if (!(ByomeiSheet.Rows[i].Hidden))
                    {
                        label元病名.Text = "";
                        label編集病名.Text = "";
                        ByomeiSheet.ActivePosition = new GrapeCity.Win.ElTabelle.Position((int)enum病名一覧項目.病名, i);
                        ByomeiSheet.CellPosition = ByomeiSheet.ActivePosition;
                        string s病名 = "";
                        共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.病名, i, ref s病名);
                        label編集病名.Text = s病名;
                        string s元病名 = "";
                        共通部品.Sheet項目取得_文字(ByomeiSheet, (int)enum病名一覧項目.元病名, i, ref s元病名);
                        label元病名.Text = s元病名;
                        return;
                    }
                }
                // With no visible row left, empty labels mean 編集病名_表示 has no base name to build
                // from.
                label編集病名.Text = "";
                label元病名.Text = "";
            }
            catch (Exception err)
            {
                // The caller turns drawing off before calling, so drawing is switched back on here
                // in case the error skipped the caller's own restore.
                ByomeiSheet.Redraw = true;
                共通処理.ErrProc(this.Name + "SetByomeiFocus", err.Message);
            }
        }


    }
}
