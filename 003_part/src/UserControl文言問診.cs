/*
 * Lets a user edit a two-level phrase master. The first level is a list of names with a hidden
 * display order (sheet全体). The second holds, for the name picked there, detail rows with a SOAP
 * value, text, ten set choices and a hidden order (sheet詳細). 初期処理 must be called first with one of
 * two titles: the title picks which pair of shared 共変 arrays and CSV codes is loaded and saved,
 * and the permission and lock check decides whether everything is read-only. Edits live in the
 * private arrays Mk全体 and Mk詳細; switching tabs validates the sheet being left and writes it back
 * into them, and renaming a list entry renames its detail records. The end button can validate and
 * save (copying the arrays into 共変 and writing the CSV files), releases the lock, and raises the
 * two host callbacks.
 */
namespace 電子カルテ
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using GrapeCity.Win.ElTabelle;

    public class UserControl文言問診 : UserControl
    {
        /// <summary>
        /// Column indices of sheet全体. The methods below use the same numbers as literals (0 for the
        /// name, 1 for the hidden order), so moving a column means changing those literals too.
        /// </summary>
        private const int Mc表1_名称 = 0;
        private const int Mc表1_表示順 = 1;
        /// <summary>
        /// Column indices of sheet詳細: name, SOAP, detail text, set slots 1 to 10 in columns 3 to
        /// 12, and the hidden order in column 13. The methods below use these numbers as literals.
        /// </summary>
        private const int Mc表2_名称 = 0;
        private const int Mc表2_SOAP = 1;
        private const int Mc表2_詳細 = 2;
        private const int Mc表2_セット1 = 3;
        private const int Mc表2_セット2 = 4;
        private const int Mc表2_セット3 = 5;
        private const int Mc表2_セット4 = 6;
        private const int Mc表2_セット5 = 7;
        private const int Mc表2_セット6 = 8;
        private const int Mc表2_セット7 = 9;
        private const int Mc表2_セット8 = 10;
        private const int Mc表2_セット9 = 11;
        private const int Mc表2_セット10 = 12;
        private const int Mc表2_表示順 = 13;
        private GroupBox groupBox検索;
        private Button button行削除;
        private Button button下;
        private Button button上;
        private Button button行追加;
        private Button button終了;
        private WorkBook workBook編集;
        private Sheet sheet全体;
        private Sheet sheet詳細;
        /// <summary>
        /// Raised by button終了_Click on every close that is not cancelled, before OnSaveMaster.
        /// </summary>
        public EventHandler event画面遷移;
        /// <summary>
        /// Raised after event画面遷移 with true only when 登録処理 ran during this close.
        /// </summary>
        public MasterCloseHandler OnSaveMaster;
        /// <summary>
        /// Holds the detail records of every name, not only the one shown; sheet詳細 shows only the
        /// records whose N01_名称 equals Ms選択名称.
        /// </summary>
        private 共構_文言問診_詳細[] Mk詳細;
        private 共構_文言[] Mk全体;
        /// <summary>
        /// Element counts of Mk詳細 and Mk全体. Every method that rebuilds an array sets its count in
        /// the same step, and 登録処理 copies exactly this many elements.
        /// </summary>
        private int Ml詳細Cnt;
        private int Ml全体Cnt;
        /// <summary>
        /// True when the screen is read-only: cells are locked and coloured, the edit buttons are
        /// disabled, and closing neither prompts, saves nor releases the lock.
        /// </summary>
        private bool Mbl排他Flg;
        /// <summary>
        /// Re-entry guard. While false, the SheetIndexChanged and ValueChanged handlers skip their
        /// work, so filling cells or switching tabs in code does not trigger validation, merging or
        /// renaming.
        /// </summary>
        private bool Mbl表示Flg = true;
        private string Msタイトル;
        /// <summary>
        /// Choice list for the ten set columns. Index 0 is a blank entry; the list stays this
        /// single blank entry when no set names are loaded.
        /// </summary>
        private string[] Msセット = new string[] { "" };
        /// <summary>
        /// The name whose details are shown. It also serves as the old name when a list entry is
        /// renamed, which is why Click and KeyUp keep it current.
        /// </summary>
        private string Ms選択名称 = "";

        private IContainer components = null;

        public UserControl文言問診()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and wires the controls. The sheet layouts come from resources, but column counts,
        /// widths and captions are set again at run time by 一覧表示_全体_初期.
        /// </summary>
        private void InitializeComponent()
        {
            ResourceManager manager = new ResourceManager(typeof(UserControl文言問診));
            this.groupBox検索 = new GroupBox();
            this.button行削除 = new Button();
            this.button下 = new Button();
            this.button上 = new Button();
            this.button行追加 = new Button();
            this.button終了 = new Button();
            this.workBook編集 = new WorkBook();
            this.sheet全体 = new Sheet();
            this.sheet詳細 = new Sheet();
            this.groupBox検索.SuspendLayout();
            this.workBook編集.SuspendLayout();
            this.sheet全体.BeginInit();
            this.sheet詳細.BeginInit();
            base.SuspendLayout();
            this.groupBox検索.BackColor = SystemColors.Control;
            this.groupBox検索.Controls.Add(this.button行削除);
            this.groupBox検索.Controls.Add(this.button下);
            this.groupBox検索.Controls.Add(this.button上);
            this.groupBox検索.Controls.Add(this.button行追加);
            this.groupBox検索.Location = new Point(0x20, 0x18);
            this.groupBox検索.Name = "groupBox検索";
            this.groupBox検索.Size = new Size(560, 0x40);
            this.groupBox検索.TabIndex = 6;
            this.groupBox検索.TabStop = false;
            this.button行削除.BackColor = Color.Silver;
            this.button行削除.Location = new Point(400, 0x20);
            this.button行削除.Name = "button行削除";
            this.button行削除.Size = new Size(0x60, 0x18);
            this.button行削除.TabIndex = 6;
            this.button行削除.Text = "行削除";
            this.button行削除.Click += new EventHandler(this.button行削除_Click);
            this.button下.BackColor = Color.Silver;
            this.button下.Location = new Point(0x1f8, 0x20);
            this.button下.Name = "button下";
            this.button下.Size = new Size(40, 0x18);
            this.button下.TabIndex = 4;
            this.button下.Text = "下";
            this.button下.Click += new EventHandler(this.button下_Click);
            this.button上.BackColor = Color.Silver;
            this.button上.Location = new Point(0x1f8, 8);
            this.button上.Name = "button上";
            this.button上.Size = new Size(40, 0x18);
            this.button上.TabIndex = 3;
            this.button上.Text = "上";
            this.button上.Click += new EventHandler(this.button上_Click);
            this.button行追加.BackColor = Color.Silver;
            this.button行追加.Location = new Point(400, 8);
            this.button行追加.Name = "button行追加";
            this.button行追加.Size = new Size(0x60, 0x18);
            this.button行追加.TabIndex = 2;
            this.button行追加.Text = "行追加";
            this.button行追加.Click += new EventHandler(this.button行追加_Click);
            this.button終了.BackColor = Color.Silver;
            this.button終了.Location = new Point(600, 0x20);
            this.button終了.Name = "button終了";
            this.button終了.Size = new Size(0x60, 0x18);
            this.button終了.TabIndex = 7;
            this.button終了.Text = "終了";
            this.button終了.Click += new EventHandler(this.button終了_Click);
            this.workBook編集.Controls.Add(this.sheet全体);
            this.workBook編集.Controls.Add(this.sheet詳細);
            this.workBook編集.Location = new Point(0x20, 0x68);
            this.workBook編集.Name = "workBook編集";
            this.workBook編集.Size = new Size(0x250, 200);
            this.workBook編集.TabIndex = 8;
            this.workBook編集.SheetIndexChanged += new EventHandler(this.workBook編集_SheetIndexChanged);
            this.sheet全体.Data = (SheetData) manager.GetObject("sheet全体.Data");
            this.sheet全体.Location = new Point(2, 2);
            this.sheet全体.Name = "sheet全体";
            this.sheet全体.Size = new Size(572, 0xb4);
            this.sheet全体.TabIndex = 0;
            this.sheet全体.Text = "編集";
            this.sheet全体.ValueChanged += new ValueChangedEventHandler(this.sheet全体_ValueChanged);
            this.sheet全体.Click += new EventHandler(this.sheet全体_Click);
            this.sheet全体.KeyUp += new KeyEventHandler(this.sheet全体_KeyUp);
            this.sheet詳細.Data = (SheetData) manager.GetObject("sheet詳細.Data");
            this.sheet詳細.Location = new Point(2, 2);
            this.sheet詳細.Name = "sheet詳細";
            this.sheet詳細.Size = new Size(572, 0xb4);
            this.sheet詳細.TabIndex = 1;
            this.sheet詳細.Text = "詳細";
            base.Controls.Add(this.workBook編集);
            base.Controls.Add(this.button終了);
            base.Controls.Add(this.groupBox検索);
            base.Name = "UserControl文言問診";
            base.Size = new Size(0x310, 0x210);
            base.Load += new EventHandler(this.UserControl文言問診_Load);
            base.Layout += new LayoutEventHandler(this.UserControl文言問診_Layout);
            this.groupBox検索.ResumeLayout(false);
            this.workBook編集.ResumeLayout(false);
            this.sheet全体.EndInit();
            this.sheet詳細.EndInit();
            base.ResumeLayout(false);
        }

        public void 初期処理(string Vsタイトル)
        {
            try
            {
                string str3;
                string mS使用不可 = "";
                string mS使用者 = "";
                this.Msタイトル = Vsタイトル;
                // "○" means editable, subject to the lock; "△" forces read-only without taking the
                // lock. Any other value skips both, and Mbl排他Flg keeps its current value.
                string str = 共変.権限.N11_マスタ;
                if (str == "○")
                {
                    // 0 means the lock was taken and editing is allowed. 1 means another machine
                    // holds it, so the screen opens read-only and shows that machine and user. Any
                    // other result falls to default and returns before anything is loaded, leaving
                    // the sheets empty.
                    int num = 共通処理F.排他設定(this.Msタイトル, ref mS使用不可, ref mS使用者);
                    switch (num)
                    {
                        case 0:
                            this.Mbl排他Flg = false;
                            break;

                        case 1:
                            this.Mbl排他Flg = true;
                            str3 = "他端末でこのマスタを利用しています。\n";
                            str3 = str3 + "参照モードで処理を行います。\n\n";
                            str3 = str3 + "マシン名：" + mS使用不可 + "\n";
                            str3 = str3 + "利用者名：" + mS使用者;
                            MessageBox.Show(str3, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;

                        default:
                            return;
                    }
                }
                else if (str == "△")
                {
                    this.Mbl排他Flg = true;
                    str3 = "参照モードで処理を行います。\n\n";
                    MessageBox.Show(str3);
                }
                // The tab is reset with the guard off, so workBook編集_SheetIndexChanged does not
                // try to validate or merge before any data exists.
                this.Mbl表示Flg = false;
                this.workBook編集.ActiveSheetIndex = 0;
                this.Mbl表示Flg = true;
                this.groupBox検索.Update();
                // The order matters. The data must be loaded and the columns built before rows are
                // filled, and the buttons are set last from Mbl排他Flg.
                this.一覧表示_全体_初期();
                this.一覧表示_全体();
                this.検索条件_初期設定();
            }
            catch (Exception exception)
            {
                共通処理.ErrProc(base.Name + "初期処理", exception.Message);
            }
        }

        private void 一覧表示_全体()
        {
            try
            {
                this.Mbl表示Flg = false;
                this.workBook編集.Visible = false;
                this.sheet全体.MaxRows = 0;
                this.sheet全体.Protect = true;
                int index = 0;
                // i is the sheet row and index the array position; both advance together, so row i
                // shows Mk全体[i] and the loop runs Ml全体Cnt times.
                for (int i = 0; index < this.Ml全体Cnt; i++)
                {
                    this.sheet全体.MaxRows++;
                    共通部品.Sheet項目設定(ref this.sheet全体, 0, i, this.Mk全体[index].N01_名称);
                    共通部品.Sheet項目設定(ref this.sheet全体, 1, i, this.Mk全体[index].N02_表示順);
                    for (int j = 0; j < this.sheet全体.MaxColumns; j++)
                    {
                        // In read-only mode each cell is locked and tinted. The text colour is
                        // reset in either mode.
                        if (this.Mbl排他Flg)
                        {
                            this.sheet全体.SetCellInfo(j, i, CellInfo.Lock, true);
                            this.sheet全体.SetCellInfo(j, i, CellInfo.BackColor, Color.LemonChiffon);
                        }
                        this.sheet全体.SetCellInfo(j, i, CellInfo.ForeColor, Color.Black);
                    }
                    index++;
                }
                this.workBook編集.Visible = true;
                this.Mbl表示Flg = true;
            }
            catch (Exception exception)
            {
                共通処理.ErrProc(base.Name + "一覧表示_全体", exception.Message);
            }
        }

        /// <summary>
        /// Reads the CSV data for the current title into the shared arrays, then copies it into
        /// fresh private arrays sized by the counts read. A title other than the two known ones
        /// leaves the counts unchanged and copies nothing.
        /// </summary>
        private void 一覧表示_全体_データ作成()
        {
            try
            {
                string str = this.Msタイトル;
                if (str == "文言問診画面")
                {
                    共通処理F.CsvRead(0x6f);
                    this.Ml全体Cnt = 共変.文問症.Length;
                    共通処理F.CsvRead(0x71);
                    this.Ml詳細Cnt = 共変.文問症_詳細.Length;
                }
                else if (str == "文言問診病名画面")
                {
                    共通処理F.CsvRead(0x70);
                    this.Ml全体Cnt = 共変.文問病.Length;
                    共通処理F.CsvRead(0x72);
                    this.Ml詳細Cnt = 共変.文問病_詳細.Length;
                }
                // Set names are loaded for both titles. With 3 names, Msセット becomes {"", name1,
                // name2, name3}; with none, it keeps its previous contents.
                共通処理F.CsvRead(0x75);
                if (共変.セットORDER.Length > 0)
                {
                    this.Msセット = new string[共変.セットORDER.Length + 1];
                    this.Msセット[0] = "";
                    for (int i = 0; i < 共変.セットORDER.Length; i++)
                    {
                        this.Msセット[i + 1] = 共変.セットORDER[i].N01_セット名称;
                    }
                }
                // Later edits resize or replace these private arrays. The shared 共変 array
                // references are replaced only in 登録処理.
                this.Mk全体 = new 共構_文言[this.Ml全体Cnt];
                this.Mk詳細 = new 共構_文言問診_詳細[this.Ml詳細Cnt];
                if (str == "文言問診画面")
                {
                    Array.Copy(共変.文問症, this.Mk全体, 共変.文問症.Length);
                    Array.Copy(共変.文問症_詳細, this.Mk詳細, 共変.文問症_詳細.Length);
                }
                else if (str == "文言問診病名画面")
                {
                    Array.Copy(共変.文問病, this.Mk全体, 共変.文問病.Length);
                    Array.Copy(共変.文問病_詳細, this.Mk詳細, 共変.文問病_詳細.Length);
                }
            }
            catch (Exception exception)
            {
                共通処理.ErrProc(base.Name + "一覧表示_全体_データ作成", exception.Message);
            }
        }

        /// <summary>
        /// Loads the data and builds the column layout of both sheets, with no rows yet. It must
        /// run before 一覧表示_全体 and 一覧表示_詳細, which add rows into this layout.
        /// </summary>
        private void 一覧表示_全体_初期()
        {
            try
            {
                this.workBook編集.Visible = false;
                this.一覧表示_全体_データ作成();
                this.sheet全体.MaxRows = 0;
                // sheet全体 has two columns; column 1 keeps the display-order string and is hidden,
                // so only the name is visible.
                this.sheet全体.MaxColumns = 2;
                this.sheet全体.RowHeaders.SetAllColumnsWidth(30);
                this.sheet全体.Columns[0].Width = 500;
                this.sheet全体.Columns[1].Width = 100;
                this.sheet全体.Columns[1].Hidden = true;
                this.sheet全体.Columns[0].ImeMode = ImeMode.Hiragana;
                string str = this.Msタイトル;
                if (str == "文言問診画面")
                {
                    this.sheet全体.ColumnHeaders[0].Caption = "症状";
                }
                else if (str == "文言問診病名画面")
                {
                    this.sheet全体.ColumnHeaders[0].Caption = "病名";
                }
                this.sheet全体.ColumnHeaders[1].Caption = "表示順";
                this.sheet詳細.MaxRows = 0;
                this.sheet詳細.MaxColumns = 14;
                this.sheet詳細.RowHeaders.SetAllColumnsWidth(30);
                this.sheet詳細.Columns[0].Width = 100;
                this.sheet詳細.Columns[1].Width = 50;
                this.sheet詳細.Columns[2].Width = 500;
                this.sheet詳細.Columns[3].Width = 100;
                this.sheet詳細.Columns[4].Width = 100;
                this.sheet詳細.Columns[5].Width = 100;
                this.sheet詳細.Columns[6].Width = 100;
                this.sheet詳細.Columns[7].Width = 100;
                this.sheet詳細.Columns[8].Width = 100;
                this.sheet詳細.Columns[9].Width = 100;
                this.sheet詳細.Columns[10].Width = 100;
                this.sheet詳細.Columns[11].Width = 100;
                this.sheet詳細.Columns[12].Width = 100;
                this.sheet詳細.Columns[13].Width = 100;
                // In sheet詳細, the name (column 0) and the order (column 13) are hidden; the user
                // edits SOAP, text and the set choices.
                this.sheet詳細.Columns[0].Hidden = true;
                this.sheet詳細.Columns[13].Hidden = true;
                this.sheet詳細.Columns[2].ImeMode = ImeMode.Hiragana;
                this.sheet詳細.ColumnHeaders[0].Caption = "症状病名";
                this.sheet詳細.ColumnHeaders[1].Caption = "SOAP";
                this.sheet詳細.ColumnHeaders[2].Caption = "詳細";
                this.sheet詳細.ColumnHeaders[3].Caption = "セット1";
                this.sheet詳細.ColumnHeaders[4].Caption = "セット2";
                this.sheet詳細.ColumnHeaders[5].Caption = "セット3";
                this.sheet詳細.ColumnHeaders[6].Caption = "セット4";
                this.sheet詳細.ColumnHeaders[7].Caption = "セット5";
                this.sheet詳細.ColumnHeaders[8].Caption = "セット6";
                this.sheet詳細.ColumnHeaders[9].Caption = "セット7";
                this.sheet詳細.ColumnHeaders[10].Caption = "セット8";
                this.sheet詳細.ColumnHeaders[11].Caption = "セット9";
                this.sheet詳細.ColumnHeaders[12].Caption = "セット10";
                this.sheet詳細.ColumnHeaders[13].Caption = "表示順";
                // Column 1 draws its choices from 共定.SOAP, and columns 3 to 12 each draw from
                // Msセット, so every set slot can be left blank.
                共通部品.SheetコンボBox設定(ref this.sheet詳細, 2, 1, 共定.SOAP);
                共通部品.SheetコンボBox設定(ref this.sheet詳細, 2, 3, this.Msセット);
                共通部品.SheetコンボBox設定(ref this.sheet詳細, 2, 4, this.Msセット);
                共通部品.SheetコンボBox設定(ref this.sheet詳細, 2, 5, this.Msセット);
                共通部品.SheetコンボBox設定(ref this.sheet詳細, 2, 6, this.Msセット);
                共通部品.SheetコンボBox設定(ref this.sheet詳細, 2, 7, this.Msセット);
                共通部品.SheetコンボBox設定(ref this.sheet詳細, 2, 8, this.Msセット);
                共通部品.SheetコンボBox設定(ref this.sheet詳細, 2, 9, this.Msセット);
                共通部品.SheetコンボBox設定(ref this.sheet詳細, 2, 10, this.Msセット);
                共通部品.SheetコンボBox設定(ref this.sheet詳細, 2, 11, this.Msセット);
                共通部品.SheetコンボBox設定(ref this.sheet詳細, 2, 12, this.Msセット);
                this.workBook編集.Visible = true;
            }
            catch (Exception exception)
            {
                共通処理.ErrProc(base.Name + "一覧表示_全体_初期", exception.Message);
            }
        }

        /// <summary>
        /// Rebuilds sheet詳細 from Mk詳細 for Ms選択名称 and puts that name in the group box caption.
        /// Records keep their array order. With 5 records of which 2 match, the sheet gets 2 rows
        /// in the order they appear in the array.
        /// </summary>
        private void 一覧表示_詳細()
        {
            try
            {
                this.Mbl表示Flg = false;
                this.workBook編集.Visible = false;
                string str = this.Msタイトル;
                if (str == "文言問診画面")
                {
                    this.groupBox検索.Text = "選択症状：";
                }
                else if (str == "文言問診病名画面")
                {
                    this.groupBox検索.Text = "選択病名：";
                }
                this.groupBox検索.Text = this.groupBox検索.Text + this.Ms選択名称;
                this.sheet詳細.MaxRows = 0;
                this.sheet詳細.Protect = true;
                int num = 0;
                int index = 0;
                for (; num < this.Ml詳細Cnt; num++)
                {
                    if (this.Mk詳細[num].N01_名称 == this.Ms選択名称)
                    {
                        this.sheet詳細.MaxRows++;
                        共通部品.Sheet項目設定(ref this.sheet詳細, 0, index, this.Mk詳細[num].N01_名称);
                        共通部品.Sheet項目設定(ref this.sheet詳細, 1, index, this.Mk詳細[num].N02_SOAP);
                        共通部品.Sheet項目設定(ref this.sheet詳細, 2, index, this.Mk詳細[num].N03_詳細);
                        // The record's order value goes to the hidden column 13, not to column 3;
                        // the set fields then fill columns 3 to 12.
                        共通部品.Sheet項目設定(ref this.sheet詳細, 13, index, this.Mk詳細[num].N04_詳細表示順);
                        共通部品.Sheet項目設定(ref this.sheet詳細, 3, index, this.Mk詳細[num].N05_セット1);
                        共通部品.Sheet項目設定(ref this.sheet詳細, 4, index, this.Mk詳細[num].N06_セット2);
                        共通部品.Sheet項目設定(ref this.sheet詳細, 5, index, this.Mk詳細[num].N07_セット3);
                        共通部品.Sheet項目設定(ref this.sheet詳細, 6, index, this.Mk詳細[num].N08_セット4);
                        共通部品.Sheet項目設定(ref this.sheet詳細, 7, index, this.Mk詳細[num].N09_セット5);
                        共通部品.Sheet項目設定(ref this.sheet詳細, 8, index, this.Mk詳細[num].N10_セット6);
                        共通部品.Sheet項目設定(ref this.sheet詳細, 9, index, this.Mk詳細[num].N11_セット7);
                        共通部品.Sheet項目設定(ref this.sheet詳細, 10, index, this.Mk詳細[num].N12_セット8);
                        共通部品.Sheet項目設定(ref this.sheet詳細, 11, index, this.Mk詳細[num].N13_セット9);
                        共通部品.Sheet項目設定(ref this.sheet詳細, 12, index, this.Mk詳細[num].N14_セット10);
                        // In read-only mode each cell is locked and tinted, as in 一覧表示_全体.
                        for (int j = 0; j < this.sheet詳細.MaxColumns; j++)
                        {
                            if (this.Mbl排他Flg)
                            {
                                this.sheet詳細.SetCellInfo(j, index, CellInfo.Lock, true);
                                this.sheet詳細.SetCellInfo(j, index, CellInfo.BackColor, Color.LemonChiffon);
                            }
                            this.sheet詳細.SetCellInfo(j, index, CellInfo.ForeColor, Color.Black);
                        }
                        index++;
                    }
                }
                this.workBook編集.Visible = true;
                this.Mbl表示Flg = true;
            }
            catch (Exception exception)
            {
                共通処理.ErrProc(base.Name + "一覧表示_詳細", exception.Message);
            }
        }

        /// <summary>
        /// Enables the four edit buttons, then disables all of them in read-only mode. The end
        /// button is not touched.
        /// </summary>
        private void 検索条件_初期設定()
        {
            try
            {
                this.button行追加.Enabled = true;
                this.button行削除.Enabled = true;
                this.button上.Enabled = true;
                this.button下.Enabled = true;
                if (this.Mbl排他Flg)
                {
                    this.button行追加.Enabled = false;
                    this.button行削除.Enabled = false;
                    this.button上.Enabled = false;
                    this.button下.Enabled = false;
                }
            }
            catch (Exception exception)
            {
                共通処理.ErrProc(base.Name + "検索条件_初期設定", exception.Message);
            }
        }

        /// <summary>
        /// Replaces Mk全体 with the current sheet rows, reading name and order as strings. This is
        /// the only place where sheet全体 edits, added rows, deletions and moves reach Mk全体, and it
        /// is called through 登録データチェック.
        /// </summary>
        private void データ取得_Sheet()
        {
            try
            {
                string cell = "";
                string rCell = "";
                this.Ml全体Cnt = this.sheet全体.MaxRows;
                this.Mk全体 = new 共構_文言[this.Ml全体Cnt];
                for (int i = 0; i < this.sheet全体.MaxRows; i++)
                {
                    共通部品.Sheet項目取得_文字(this.sheet全体, 0, i, ref cell);
                    共通部品.Sheet項目取得_文字(this.sheet全体, 1, i, ref rCell);
                    this.Mk全体[i].N01_名称 = cell;
                    this.Mk全体[i].N02_表示順 = rCell;
                }
            }
            catch (Exception exception)
            {
                共通処理.ErrProc(base.Name + "データ取得_Sheet", exception.Message);
            }
        }

        /// <summary>
        /// Merges the detail sheet back into Mk詳細. Records of other names are kept in their order,
        /// and this name's records are replaced by the sheet rows appended at the end. With an
        /// empty sheet this name's records are all removed.
        /// </summary>
        private void データ取得_Sheet_詳細()
        {
            try
            {
                string cell = "";
                string str2 = "";
                string str3 = "";
                string str4 = "";
                // Buffers for the ten set columns, reused for every row.
                string[] strArray = new string[10];
                if (this.sheet詳細.MaxRows >= 0)
                {
                    共構_文言問診_詳細[] mk詳細 = new 共構_文言問診_詳細[this.sheet詳細.MaxRows];
                    for (int i = 0; i < this.sheet詳細.MaxRows; i++)
                    {
                        共通部品.Sheet項目取得_文字(this.sheet詳細, 0, i, ref cell);
                        共通部品.Sheet項目取得_文字(this.sheet詳細, 1, i, ref str2);
                        共通部品.Sheet項目取得_文字(this.sheet詳細, 2, i, ref str3);
                        共通部品.Sheet項目取得_文字(this.sheet詳細, 13, i, ref str4);
                        共通部品.Sheet項目取得_文字(this.sheet詳細, 3, i, ref strArray[0]);
                        共通部品.Sheet項目取得_文字(this.sheet詳細, 4, i, ref strArray[1]);
                        共通部品.Sheet項目取得_文字(this.sheet詳細, 5, i, ref strArray[2]);
                        共通部品.Sheet項目取得_文字(this.sheet詳細, 6, i, ref strArray[3]);
                        共通部品.Sheet項目取得_文字(this.sheet詳細, 7, i, ref strArray[4]);
                        共通部品.Sheet項目取得_文字(this.sheet詳細, 8, i, ref strArray[5]);
                        共通部品.Sheet項目取得_文字(this.sheet詳細, 9, i, ref strArray[6]);
                        共通部品.Sheet項目取得_文字(this.sheet詳細, 10, i, ref strArray[7]);
                        共通部品.Sheet項目取得_文字(this.sheet詳細, 11, i, ref strArray[8]);
                        共通部品.Sheet項目取得_文字(this.sheet詳細, 12, i, ref strArray[9]);
                        mk詳細[i].N01_名称 = cell;
                        mk詳細[i].N02_SOAP = str2;
                        mk詳細[i].N03_詳細 = str3;
                        mk詳細[i].N04_詳細表示順 = str4;
                        mk詳細[i].N05_セット1 = strArray[0];
                        mk詳細[i].N06_セット2 = strArray[1];
                        mk詳細[i].N07_セット3 = strArray[2];
                        mk詳細[i].N08_セット4 = strArray[3];
                        mk詳細[i].N09_セット5 = strArray[4];
                        mk詳細[i].N10_セット6 = strArray[5];
                        mk詳細[i].N11_セット7 = strArray[6];
                        mk詳細[i].N12_セット8 = strArray[7];
                        mk詳細[i].N13_セット9 = strArray[8];
                        mk詳細[i].N14_セット10 = strArray[9];
                    }
                    int index = 0;
                    int num2 = 0;
                    // First pass: count the records that belong to other names, so the kept array
                    // can be sized exactly.
                    for (index = 0; index < this.Ml詳細Cnt; index++)
                    {
                        if (this.Mk詳細[index].N01_名称 != this.Ms選択名称)
                        {
                            num2++;
                        }
                    }
                    共構_文言問診_詳細[] mk詳細Array2 = new 共構_文言問診_詳細[num2];
                    index = 0;
                    num2 = 0;
                    for (index = 0; index < this.Ml詳細Cnt; index++)
                    {
                        if (this.Mk詳細[index].N01_名称 != this.Ms選択名称)
                        {
                            mk詳細Array2[num2] = this.Mk詳細[index];
                            num2++;
                        }
                    }
                    // Example: 5 stored records, 2 of them for the selected name, and 3 sheet
                    // rows. num3 is 3, Ml詳細Cnt becomes 6, slots 0 to 2 hold the kept records and
                    // slots 3 to 5 hold the sheet rows.
                    int num3 = num2;
                    this.Ml詳細Cnt = num3 + this.sheet詳細.MaxRows;
                    this.Mk詳細 = new 共構_文言問診_詳細[this.Ml詳細Cnt];
                    for (index = 0; index < num3; index++)
                    {
                        this.Mk詳細[index] = mk詳細Array2[index];
                    }
                    index = num3;
                    num2 = 0;
                    while (index < this.Ml詳細Cnt)
                    {
                        this.Mk詳細[index] = mk詳細[num2];
                        num2++;
                        index++;
                    }
                }
            }
            catch (Exception exception)
            {
                共通処理.ErrProc(base.Name + "データ取得_Sheet_詳細", exception.Message);
            }
        }

        /// <summary>
        /// Refreshes Mk全体 from sheet全体, then checks each name for blanks and duplicates, stopping
        /// at the first problem. On failure it switches to sheet全体, puts the cursor on the
        /// offending cell, shows a message and returns false. Every validation of the list
        /// therefore also saves the sheet into Mk全体.
        /// </summary>
        private bool 登録データチェック()
        {
            try
            {
                string str = "";
                int num = 0;
                int row = 0;
                this.データ取得_Sheet();
                for (int i = 0; i < this.Ml全体Cnt; i++)
                {
                    // row is preset to -1; the name counts as missing when 未入力チェック leaves it at 0
                    // or above, and that value becomes the cursor column.
                    row = -1;
                    共通処理.未入力チェック(this.Mk全体[i].N01_名称, 0, ref row);
                    if (row >= 0)
                    {
                        str = "未入力の項目が存在します。\n";
                        num = i;
                        break;
                    }
                    // Resetting row to 0 sends the cursor to the name column for a duplicate.
                    row = 0;
                    int index = 0;
                    int num5 = 0;
                    // The count includes the row itself, so a unique name gives 1. For names [A,
                    // B, A] with i = 0, rows 0 and 2 match, so num5 is 2 and num ends at 2, which
                    // puts the cursor on the later copy.
                    while (index < this.Ml全体Cnt)
                    {
                        if (this.Mk全体[i].N01_名称 == this.Mk全体[index].N01_名称)
                        {
                            num = index;
                            num5++;
                        }
                        index++;
                    }
                    if (num5 > 1)
                    {
                        str = "名称の重複があります。\n";
                        break;
                    }
                }
                if (str.Length == 0)
                {
                    return true;
                }
                this.workBook編集.Visible = false;
                int num4 = num;
                this.workBook編集.Visible = true;
                this.workBook編集.ActiveSheetIndex = 0;
                if (this.sheet全体.MaxRows > 0)
                {
                    // Position takes the column first and the row second, as elsewhere in this
                    // control.
                    this.sheet全体.ActivePosition = new Position(row, num4);
                }
                MessageBox.Show(str, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            catch (Exception exception)
            {
                共通処理.ErrProc(base.Name + "登録データチェック", exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Checks only that SOAP (column 1) and detail text (column 2) are filled on each sheet詳細
        /// row. Unlike 登録データチェック, it does not copy anything into Mk詳細. On failure it switches to
        /// sheet詳細 and puts the cursor on the first blank cell.
        /// </summary>
        private bool 登録データチェック_詳細()
        {
            try
            {
                int num;
                int num2 = 0;
                int num3 = 0;
                int num4 = 0;
                string cell = "";
                string rCell = "";
                string str3 = "";
                for (num = 0; num < this.sheet詳細.MaxRows; num++)
                {
                    共通部品.Sheet項目取得_文字(this.sheet詳細, 1, num, ref cell);
                    共通部品.Sheet項目取得_文字(this.sheet詳細, 2, num, ref rCell);
                    // The same num3 goes to both checks, so a blank in either column sets it; if
                    // both are blank, the value from the later call stays.
                    num3 = -1;
                    共通処理.未入力チェック(cell, 1, ref num3);
                    共通処理.未入力チェック(rCell, 2, ref num3);
                    if (num3 >= 0)
                    {
                        str3 = "未入力の項目が存在します。\n";
                        num2 = num;
                        break;
                    }
                }
                if (str3.Length == 0)
                {
                    return true;
                }
                this.workBook編集.Visible = false;
                num4 = num2;
                this.workBook編集.Visible = true;
                this.workBook編集.ActiveSheetIndex = 1;
                if (this.sheet詳細.MaxRows > 0)
                {
                    this.sheet詳細.ActivePosition = new Position(num3, num4);
                }
                MessageBox.Show(str3, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            catch (Exception exception)
            {
                共通処理.ErrProc(base.Name + "登録データチェック_詳細", exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Replaces the shared 共変 arrays for the current title with copies of the private arrays,
        /// then passes the matching codes to CsvWrite; these are the same codes used by CsvRead
        /// when loading.
        /// </summary>
        private void 登録処理()
        {
            try
            {
                string str = this.Msタイトル;
                if (str == "文言問診画面")
                {
                    共変.文問症 = new 共構_文言[this.Ml全体Cnt];
                    Array.Copy(this.Mk全体, 共変.文問症, this.Ml全体Cnt);
                    共変.文問症_詳細 = new 共構_文言問診_詳細[this.Ml詳細Cnt];
                    Array.Copy(this.Mk詳細, 共変.文問症_詳細, this.Ml詳細Cnt);
                }
                else if (str == "文言問診病名画面")
                {
                    共変.文問病 = new 共構_文言[this.Ml全体Cnt];
                    Array.Copy(this.Mk全体, 共変.文問病, this.Ml全体Cnt);
                    共変.文問病_詳細 = new 共構_文言問診_詳細[this.Ml詳細Cnt];
                    Array.Copy(this.Mk詳細, 共変.文問病_詳細, this.Ml詳細Cnt);
                }
                if (str == "文言問診画面")
                {
                    共通処理F.CsvWrite(0x6f);
                    共通処理F.CsvWrite(0x71);
                }
                else if (str == "文言問診病名画面")
                {
                    共通処理F.CsvWrite(0x70);
                    共通処理F.CsvWrite(0x72);
                }
            }
            catch (Exception exception)
            {
                共通処理.ErrProc(base.Name + "登録処理", exception.Message);
            }
        }

        /// <summary>
        /// Keeps the group box at the top left, makes the workbook fill the rest of the control,
        /// and puts the end button 20 pixels right of the group box.
        /// </summary>
        private void UserControl文言問診_Layout(object sender, LayoutEventArgs e)
        {
            this.groupBox検索.Left = 0;
            this.groupBox検索.Top = 0;
            this.workBook編集.Left = 0;
            this.workBook編集.Top = this.groupBox検索.Height;
            this.workBook編集.Width = base.Width;
            this.workBook編集.Height = base.Height - this.groupBox検索.Height;
            this.button終了.Top = 0;
            this.button終了.Left = this.groupBox検索.Width + 20;
        }

        private void UserControl文言問診_Load(object sender, EventArgs e)
        {
            base.Show();
        }

        /// <summary>
        /// Runs on every tab switch unless the guard is off. It turns the guard off while it works,
        /// so its own changes to ActiveSheetIndex do not re-enter it, and turns the guard back on
        /// at each exit.
        /// </summary>
        private void workBook編集_SheetIndexChanged(object sender, EventArgs e)
        {
            if (this.Mbl表示Flg)
            {
                this.Mbl表示Flg = false;
                Cursor.Current = Cursors.WaitCursor;
                this.groupBox検索.Text = "";
                // ActiveSheet is already the new tab. Arriving at sheet全体 means the detail sheet
                // was just left.
                if (this.workBook編集.ActiveSheet.Name == "sheet全体")
                {
                    // On a failed check, 登録データチェック_詳細 switches back to sheet詳細, so the user stays
                    // on the incomplete rows.
                    if (!this.登録データチェック_詳細())
                    {
                        Cursor.Current = Cursors.Default;
                        this.Mbl表示Flg = true;
                        return;
                    }
                    // Leaving the detail tab is the point where detail edits are merged into Mk詳細;
                    // 一覧表示_詳細 rebuilds the sheet from Mk詳細 on the next visit, so unmerged edits
                    // would be lost then.
                    this.データ取得_Sheet_詳細();
                }
                else
                {
                    string str;
                    this.Ms選択名称 = "";
                    // Details can only be shown for a selected list row; with no active row, the
                    // tab is forced back to sheet全体 while the guard is still off.
                    int index = this.sheet全体.ActivePosition.Row;
                    if (index < 0)
                    {
                        this.workBook編集.ActiveSheetIndex = 0;
                        Cursor.Current = Cursors.Default;
                        str = "行が選択されていません。\n";
                        MessageBox.Show(str, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.Mbl表示Flg = true;
                        return;
                    }
                    // The name is taken before validation, so a blank selected name is caught by
                    // 登録データチェック. That check also pulls sheet全体 into Mk全体 and, on failure, switches
                    // back to sheet全体.
                    共通部品.Sheet項目取得_文字(this.sheet全体, 0, index, ref this.Ms選択名称);
                    if (!this.登録データチェック())
                    {
                        Cursor.Current = Cursors.Default;
                        this.Mbl表示Flg = true;
                        return;
                    }
                    this.一覧表示_詳細();
                }
                this.Mbl表示Flg = true;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Keeps Ms選択名称 equal to the active row's name. This lets sheet全体_ValueChanged know the old
        /// name when that cell is then edited.
        /// </summary>
        private void sheet全体_Click(object sender, EventArgs e)
        {
            int row = this.sheet全体.ActivePosition.Row;
            if (row >= 0)
            {
                共通部品.Sheet項目取得_文字(this.sheet全体, 0, row, ref this.Ms選択名称);
            }
        }

        /// <summary>
        /// Keyboard moves go through the same path as a click, so moving with the arrow keys also
        /// updates Ms選択名称.
        /// </summary>
        private void sheet全体_KeyUp(object sender, KeyEventArgs e)
        {
            this.sheet全体_Click(sender, e);
        }

        /// <summary>
        /// When a name cell is edited, every detail record filed under the previous name (Ms選択名称)
        /// is renamed, so the details follow the renamed entry. Ms選択名称 then takes the new value.
        /// </summary>
        private void sheet全体_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            string cell = "";
            if (this.Mbl表示Flg)
            {
                this.Mbl表示Flg = false;
                Cursor.Current = Cursors.WaitCursor;
                // The row comes from the active position, not from the event arguments, and column
                // 0 is read whichever cell changed. Example: Ms選択名称 is "A" and the cell becomes
                // "B"; every detail record named "A" is renamed "B".
                int row = this.sheet全体.ActivePosition.Row;
                共通部品.Sheet項目取得_文字(this.sheet全体, 0, row, ref cell);
                row = 0;
                while (row < this.Ml詳細Cnt)
                {
                    if (this.Mk詳細[row].N01_名称 == this.Ms選択名称)
                    {
                        this.Mk詳細[row].N01_名称 = cell;
                    }
                    row++;
                }
                this.Ms選択名称 = cell;
                this.Mbl表示Flg = true;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Closes the editor. In editable mode it asks Yes, No or Cancel. Cancel stays on the
        /// screen; Yes validates, merges and saves; Yes and No both release the lock. Read-only
        /// mode skips all of that. The host is then notified through both callbacks.
        /// </summary>
        private void button終了_Click(object sender, EventArgs e)
        {
            string str = "";
            bool bマスタ保存フラグ = false;
            Cursor.Current = Cursors.WaitCursor;
            if (!this.Mbl排他Flg)
            {
                str = "登録処理を行いますか？\n";
                str = str + "登録処理を行わない場合、入力データは破棄されます。";
                DialogResult result = MessageBox.Show(str, "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                if (result == DialogResult.Cancel)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }
                if (result == DialogResult.Yes)
                {
                    // When sheet全体 is active, its check also rebuilds Mk全体, and the details were
                    // merged when their tab was last left. When sheet詳細 is active, its rows still
                    // have to be checked and merged here.
                    if (this.workBook編集.ActiveSheet.Name == "sheet全体")
                    {
                        if (!this.登録データチェック())
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                    }
                    else
                    {
                        if (!this.登録データチェック_詳細())
                        {
                            Cursor.Current = Cursors.Default;
                            return;
                        }
                        this.データ取得_Sheet_詳細();
                    }
                    this.登録処理();
                    bマスタ保存フラグ = true;
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("登録処理が完了しました。");
                }
                // Reached on both Yes and No, so the lock taken by 排他設定 is released even when
                // nothing is saved.
                共通処理F.排他解除(this.Msタイトル);
            }
            Cursor.Current = Cursors.Default;
            if (this.event画面遷移 != null)
            {
                this.event画面遷移(this, e);
            }
            if (this.OnSaveMaster != null)
            {
                this.OnSaveMaster(this, bマスタ保存フラグ);
            }
        }

        /// <summary>
        /// Deletes the active row of whichever sheet is showing and renumbers the order column. The
        /// arrays are not touched here; the change reaches them when the sheet is next read by
        /// データ取得_Sheet or データ取得_Sheet_詳細.
        /// </summary>
        private void button行削除_Click(object sender, EventArgs e)
        {
            int column;
            int row;
            int num3;
            int num4;
            int num5;
            string str = "";
            Sheet activeSheet = this.workBook編集.ActiveSheet;
            if (this.workBook編集.ActiveSheet.Name == "sheet全体")
            {
                // The order column is 1 in sheet全体 and 13 in sheet詳細; num5 is the column that
                // receives the cursor afterwards (name or detail text).
                num4 = 1;
                num5 = 0;
            }
            else
            {
                num4 = 13;
                num5 = 2;
            }
            int num = 0;
            if (activeSheet.MaxRows > 0)
            {
                this.Mbl表示Flg = false;
                row = activeSheet.ActivePosition.Row;
                共通部品.Sheet項目取得_文字(activeSheet, num4, row, ref str);
                // int.Parse expects the order cell to hold digits, as written by the add and
                // delete buttons.
                num = int.Parse(str);
                this.workBook編集.Visible = false;
                activeSheet.RemoveRow(row);
                activeSheet.MaxRows--;
                // Rows whose order is at least the deleted one are renumbered as (row index × 10)
                // + 10 with five digits. Example: orders 00010, 00020, 00030 with row 1 deleted
                // leave 00010 untouched and turn 00030 (now row 1) into 00020.
                for (num3 = 0; num3 < activeSheet.MaxRows; num3++)
                {
                    共通部品.Sheet項目取得_文字(activeSheet, num4, num3, ref str);
                    column = int.Parse(str);
                    if (column >= num)
                    {
                        str = string.Format("{0:00000}", (num3 * 10) + 10);
                        共通部品.Sheet項目設定(ref activeSheet, num4, num3, str);
                    }
                }
                this.workBook編集.Visible = true;
                activeSheet.Refresh();
                // The cursor moves to the row above the deleted one. When row 0 was deleted it is
                // left where the sheet put it.
                if ((activeSheet.MaxRows > 0) & (row > 0))
                {
                    activeSheet.ActivePosition = new Position(num5, row - 1);
                }
                this.Mbl表示Flg = true;
            }
        }

        /// <summary>
        /// Moves the active row up by passing the sheet's order column and cursor column to
        /// Sheet行移動; button下_Click does the same with "下".
        /// </summary>
        private void button上_Click(object sender, EventArgs e)
        {
            int num;
            int num2;
            Sheet activeSheet = this.workBook編集.ActiveSheet;
            if (activeSheet.Name == "sheet全体")
            {
                num = 1;
                num2 = 0;
            }
            else
            {
                num = 13;
                num2 = 2;
            }
            共通部品.Sheet行移動(ref activeSheet, num, num2, "上");
        }

        private void button下_Click(object sender, EventArgs e)
        {
            int num;
            int num2;
            Sheet activeSheet = this.workBook編集.ActiveSheet;
            if (activeSheet.Name == "sheet全体")
            {
                num = 1;
                num2 = 0;
            }
            else
            {
                num = 13;
                num2 = 2;
            }
            共通部品.Sheet行移動(ref activeSheet, num, num2, "下");
        }

        /// <summary>
        /// Appends a row to the active sheet only after that sheet passes its check, and gives the
        /// new row the order (index × 10) + 10. With 4 existing rows, the new row 4 gets "00050".
        /// </summary>
        private void button行追加_Click(object sender, EventArgs e)
        {
            int maxRows;
            string str;
            if (this.workBook編集.ActiveSheet.Name == "sheet全体")
            {
                if (!this.登録データチェック())
                {
                    return;
                }
                // The guard is off while cells are filled in code, so the ValueChanged handler
                // does not rename details.
                this.Mbl表示Flg = false;
                this.sheet全体.MaxRows++;
                this.sheet全体.ActivePosition = new Position(0, this.sheet全体.MaxRows - 1);
                // Mk全体 was just rebuilt by 登録データチェック; it is grown by one element with the old
                // elements kept, so Ml全体Cnt matches the new row count.
                共構_文言[] array = new 共構_文言[this.Ml全体Cnt];
                Array.Copy(this.Mk全体, array, this.Ml全体Cnt);
                this.Ml全体Cnt++;
                this.Mk全体 = new 共構_文言[this.Ml全体Cnt];
                Array.Copy(array, this.Mk全体, this.Ml全体Cnt - 1);
                maxRows = this.sheet全体.MaxRows - 1;
                str = string.Format("{0:00000}", (maxRows * 10) + 10);
                共通部品.Sheet項目設定(ref this.sheet全体, 1, maxRows, str);
            }
            else
            {
                if (!this.登録データチェック_詳細())
                {
                    return;
                }
                this.Mbl表示Flg = false;
                this.sheet詳細.MaxRows++;
                this.sheet詳細.ActivePosition = new Position(2, this.sheet詳細.MaxRows - 1);
                maxRows = this.sheet詳細.MaxRows - 1;
                str = string.Format("{0:00000}", (maxRows * 10) + 10);
                // A new detail row is filed under the currently selected name, so データ取得_Sheet_詳細
                // merges it with that name's records.
                共通部品.Sheet項目設定(ref this.sheet詳細, 0, maxRows, this.Ms選択名称);
                共通部品.Sheet項目設定(ref this.sheet詳細, 13, maxRows, str);
            }
            this.Mbl表示Flg = true;
        }

        /// <summary>
        /// Signature of OnSaveMaster; bマスタ保存フラグ is true only when the close ran 登録処理.
        /// </summary>
        public delegate void MasterCloseHandler(object sender, bool bマスタ保存フラグ);
    }
}
