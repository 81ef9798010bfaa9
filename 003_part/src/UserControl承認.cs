/*
 * A WinForms control that shows one patient's sent orders and their billing breakdown, and lets
 * the user mark the chart as approved. 初期処理 takes an exclusive lock or falls back to reference
 * mode, depending on the permission value and ReadOnly, then fills both sheets. The sheets are
 * filled from the shared 共変 arrays after CsvRead calls, and the breakdown sheet gets an appended
 * totals row. The approve button writes an approval flag and updates the reception record. Both
 * buttons then raise event画面遷移 so the parent can move on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle;
using System.ComponentModel;
using System.Resources;

namespace 電子カルテ
{
    public class UserControl承認 : System.Windows.Forms.UserControl
    {
        //----- オーダー定期等 -----
        private const int Mc表1_健康保険者番号 = 0;
        private const int Mc表1_被保険者記号 = 1;
        private const int Mc表1_被保険者番号 = 2;
        private const int Mc表1_公費負担者番号 = 3;
        private const int Mc表1_公費受給者番号 = 4;
        private const int Mc表1_選択 = 5;
        private const int Mc表1_定期 = 6;
        private const int Mc表1_厚生 = 7;
        private const int Mc表1_区分 = 8;
        private const int Mc表1_名称 = 9;
        private const int Mc表1_用法 = 10;
        private const int Mc表1_数量 = 11;
        private const int Mc表1_単位 = 12;
        private const int Mc表1_単位コード = 13;
        private const int Mc表1_粉末化 = 14;
        private const int Mc表1_混剤 = 15;
        private const int Mc表1_混区 = 16;
        private const int Mc表1_回数 = 17;
        private const int Mc表1_保険 = 18;
        private const int Mc表1_院内外 = 19;
        private const int Mc表1_コメント = 20;
        private const int Mc表1_現金額 = 21;
        private const int Mc表1_麻毒 = 22;
        private const int Mc表1_コード = 23;
        private const int Mc表1_グループ番号 = 24;
        private const int Mc表1_表示順 = 25;
        private const int Mc表1_混剤不可 = 26;
        private const int Mc表1_粉末不可 = 27;
        private const int Mc表1_ソート用 = 28;
        private const int Mc表1_用法コード = 29;
        private const int Mc表1_用法コメント = 30;

        /// <summary>
        /// Column indexes of sheet明細; they run from 0 to 8, matching its MaxColumns of 9.
        /// </summary>
        private const int Mc表2_診療括り = 0;
        private const int Mc表2_名称 = 1;
        private const int Mc表2_請求点数 = 2;
        private const int Mc表2_手技料合計点数 = 3;
        private const int Mc表2_材料料合計点数 = 4;
        private const int Mc表2_薬剤料合計点数 = 5;
        private const int Mc表2_合計請求点数 = 6;
        private const int Mc表2_明細単価 = 7;
        private const int Mc表2_合計請求額 = 8;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// When true, 初期処理 takes no lock and ChangeView hides both buttons.
        /// </summary>
        private bool _ReadOnly = false;

        private WorkBook workBook一覧;
        private Button button承認;
        private Button button戻る;

        public GrapeCity.Win.ElTabelle.Sheet sheet送信オーダ一覧;
        public GrapeCity.Win.ElTabelle.Sheet sheet明細;
        private GrapeCity.Win.ElTabelle.WorkBook workBook明細;

        /// <summary>
        /// The parent subscribes here; both buttons raise it with this control as sender and the
        /// click's EventArgs, so the parent cannot tell them apart by arguments.
        /// </summary>
        public EventHandler event画面遷移;

        private string Msタイトル;
        /// <summary>
        /// True means reference mode: the approve button ends up disabled, and a click only raises
        /// event画面遷移 without saving.
        /// </summary>
        private bool Mbl排他Flg = false;

        private string Ms患者ID = "";

        /// <summary>
        /// Top of workBook一覧 as set by ChangeView; the Layout handler subtracts it before splitting
        /// the remaining height between the two grids.
        /// </summary>
        private int iTop = 0;

        public UserControl承認()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }


        #region StyleViewer で作成された基底コード

        /// <summary>
        /// The list grid starts at y = 50, the same value ChangeView uses for iTop when not
        /// read-only; the buttons sit above it at y = 8.
        /// </summary>
        private void InitializeComponent()
        {
            // NOTE: 以下のプロシージャは Windows フォーム デザイナで必要
            // 変更するには、Windows フォーム デザイナを使用してください。  
            // コード エディタでは変更しないでください。

            var resources = new System.Resources.ResourceManager(typeof(UserControl承認));
            this.workBook一覧 = new GrapeCity.Win.ElTabelle.WorkBook();
            this.sheet送信オーダ一覧 = new GrapeCity.Win.ElTabelle.Sheet();
            this.workBook明細 = new GrapeCity.Win.ElTabelle.WorkBook();
            this.sheet明細 = new GrapeCity.Win.ElTabelle.Sheet();
            this.button承認 = new System.Windows.Forms.Button();
            this.button戻る = new System.Windows.Forms.Button();
            this.workBook一覧.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sheet送信オーダ一覧)).BeginInit();
            this.workBook明細.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sheet明細)).BeginInit();
            this.SuspendLayout();
            // 
            // workBook一覧
            // 
            this.workBook一覧.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.workBook一覧.AutoCalculate = false;
            this.workBook一覧.Controls.Add(this.sheet送信オーダ一覧);
            this.workBook一覧.Location = new System.Drawing.Point(8, 50);
            this.workBook一覧.Name = "workBook一覧";
            this.workBook一覧.ProcessTabKey = false;
            this.workBook一覧.Size = new System.Drawing.Size(632, 262);
            this.workBook一覧.TabIndex = 15;
            // 
            // sheet送信オーダ一覧
            // 
            this.sheet送信オーダ一覧.Data = (GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet送信オーダ一覧.Data"));
            this.sheet送信オーダ一覧.Location = new System.Drawing.Point(2, 2);
            this.sheet送信オーダ一覧.MaxColumns = 31;
            this.sheet送信オーダ一覧.MaxRows = 2;
            this.sheet送信オーダ一覧.Name = "sheet送信オーダ一覧";
            this.sheet送信オーダ一覧.Protect = true;
            this.sheet送信オーダ一覧.Size = new System.Drawing.Size(612, 242);
            this.sheet送信オーダ一覧.TabIndex = 1;
            this.sheet送信オーダ一覧.Text = "送信オーダー";
            this.sheet送信オーダ一覧.VScrollCount = 1;
            // 
            // workBook明細
            // 
            this.workBook明細.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.workBook明細.AutoCalculate = false;
            this.workBook明細.Controls.Add(this.sheet明細);
            this.workBook明細.Location = new System.Drawing.Point(8, 320);
            this.workBook明細.Name = "workBook明細";
            this.workBook明細.ProcessTabKey = false;
            this.workBook明細.Size = new System.Drawing.Size(632, 264);
            this.workBook明細.TabIndex = 16;
            // 
            // sheet明細
            // 
            this.sheet明細.Data = (GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet明細.Data"));
            this.sheet明細.Location = new System.Drawing.Point(2, 2);
            this.sheet明細.MaxColumns = 9;
            this.sheet明細.MaxRows = 2;
            this.sheet明細.Name = "sheet明細";
            this.sheet明細.Protect = true;
            this.sheet明細.Size = new System.Drawing.Size(612, 244);
            this.sheet明細.TabIndex = 0;
            this.sheet明細.Text = "明細";
            this.sheet明細.VScrollCount = 1;
            // 
            // button承認
            // 
            this.button承認.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button承認.Location = new System.Drawing.Point(472, 8);
            this.button承認.Name = "button承認";
            this.button承認.TabIndex = 17;
            this.button承認.Text = "承認";
            this.button承認.Click += new System.EventHandler(this.button承認_Click);
            // 
            // button戻る
            // 
            this.button戻る.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button戻る.Location = new System.Drawing.Point(560, 8);
            this.button戻る.Name = "button戻る";
            this.button戻る.TabIndex = 18;
            this.button戻る.Text = "戻る";
            this.button戻る.Click += new System.EventHandler(this.button戻る_Click);
            // 
            // UserControl承認
            // 
            this.Controls.Add(this.button戻る);
            this.Controls.Add(this.button承認);
            this.Controls.Add(this.workBook明細);
            this.Controls.Add(this.workBook一覧);
            this.Name = "UserControl承認";
            this.Size = new System.Drawing.Size(648, 592);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.UserControl承認_Layout);
            this.workBook一覧.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sheet送信オーダ一覧)).EndInit();
            this.workBook明細.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sheet明細)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion StyleViewer で作成された基底コード

        /// <summary>
        /// Set this before 初期処理, because 初期処理 reads _ReadOnly to decide whether to take the lock;
        /// the setter also repositions the view immediately.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return _ReadOnly;
            }
            set
            {
                _ReadOnly = value;
                this.UserControl承認_ChangeView();
            }
        }

        //----- ここから基本処理
        public void 初期処理(string Vsタイトル)
        {
            try
            {
                int iRtn;
                string sMsg;
                string sSagyousya = "";
                string sSagyosyaID = "";

                Msタイトル = Vsタイトル;
                Ms患者ID = 共変.環境.患者ID;

                // With "○" permission, a lock keyed by title plus patient ID is requested. A
                // result of 0 makes the screen editable, 1 means another machine holds the lock
                // (its machine and user name are shown and reference mode is used), and any other
                // result returns before the sheets are filled.
                if (共変.権限.N15_カルテ承認 == "○")
                {
                    if (_ReadOnly == false)
                    {
                        iRtn = 共通処理F.排他設定(Msタイトル + Ms患者ID, ref sSagyousya, ref sSagyosyaID);
                        switch (iRtn)
                        {
                            case 0:
                                Mbl排他Flg = false;
                                break;
                            case 1:
                                //エラー処理
                                Mbl排他Flg = true;
                                sMsg = "他端末でこの患者を利用しています。\n";
                                sMsg = sMsg + "参照モードで処理を行います。\n\n";
                                sMsg = sMsg + "マシン名：" + sSagyousya + "\n";
                                sMsg = sMsg + "利用者名：" + sSagyosyaID;

                                MessageBox.Show(sMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            default:
                                //処理中止
                                return;
                        }
                    }
                }
                else if (共変.権限.N15_カルテ承認 == "△")
                {
                    // "△" permission goes straight to reference mode without asking for a lock.
                    // Any other permission value leaves Mbl排他Flg false.
                    if (_ReadOnly == false)
                    {
                        Mbl排他Flg = true;
                        sMsg = "参照モードで処理を行います。\n\n";
                        System.Windows.Forms.MessageBox.Show(sMsg);
                        this.button承認.Enabled = false;
                    }
                }
                //承認可能画面は常にボタンを表示させておく
                this.button承認.Enabled = true;

                // Enabled was just reset to true above, so after this line the button's state
                // depends only on Mbl排他Flg.
                if (Mbl排他Flg == true)
                {
                    this.button承認.Enabled = false;
                }

                // Reached in every branch except an unexpected lock result.
                一覧表示_全体_初期();

            }
            catch (Exception ex)
            {
                共通処理.ErrProc(this.Name + "初期処理", ex.Message);
            }
        }

        //詳細一覧の画面表示
        private void 一覧表示_全体_初期()
        {
            try
            {
                // Both sheets stop repainting while they are rebuilt; the catch turns repainting
                // back on so a failure does not leave a frozen grid.
                this.sheet明細.Redraw = false;
                this.sheet送信オーダ一覧.Redraw = false;

                オーダ_一覧表示();
                明細_一覧表示();

                this.sheet送信オーダ一覧.Redraw = true;
                this.sheet明細.Redraw = true;
            }
            catch (Exception ex)
            {
                this.sheet送信オーダ一覧.Redraw = true;
                this.sheet明細.Redraw = true;
                共通処理.ErrProc(this.Name + "一覧表示_全体_初期", ex.Message);
            }
        }

        private void オーダ_一覧表示()
        {
            try
            {
                this.sheet送信オーダ一覧.Redraw = false;
                // Rows are cleared and then added one per record, so sheet row lp always
                // corresponds to 共変.オーダ[lp].
                this.sheet送信オーダ一覧.MaxRows = 0;

                // These reads run before the loop that walks 共変.オーダ and 共変.オーダ保険.
                共通処理F.CsvRead(209);
                共通処理F.CsvRead(251);

                for (int lp = 0; lp <= 共変.オーダ.Length - 1; lp++)
                {
                    this.sheet送信オーダ一覧.MaxRows = this.sheet送信オーダ一覧.MaxRows + 1;
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_定期, lp, 共変.オーダ[lp].N08_定期フラグ);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_厚生, lp, 共変.オーダ[lp].N09_厚生);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_区分, lp, 共変.オーダ[lp].N05_区分);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_混区, lp, 共変.オーダ[lp].N06_混剤区分番号);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_名称, lp, 共変.オーダ[lp].N10_名称);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_数量, lp, 共変.オーダ[lp].N14_数量);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_単位, lp, 共変.オーダ[lp].N12_単位);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_単位コード, lp, 共変.オーダ[lp].N11_単位_コード);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_粉末化, lp, 共変.オーダ[lp].N21_粉末化);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_混剤, lp, 共変.オーダ[lp].N22_混剤);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_保険, lp, 共変.オーダ[lp].N23_保険);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_回数, lp, 共変.オーダ[lp].N15_回数);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_院内外, lp, 共変.オーダ[lp].N20_院内外);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_現金額, lp, 共変.オーダ[lp].N07_金額1_現金額);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_麻毒, lp, 共変.オーダ[lp].N13_麻毒);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_用法, lp, 共変.オーダ[lp].N17_用法);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_用法コード, lp, 共変.オーダ[lp].N16_用法コード);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_用法コメント, lp, 共変.オーダ[lp].N18_用法コメント);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_コメント, lp, 共変.オーダ[lp].N19_コメント);

                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_コード, lp, 共変.オーダ[lp].N04_コード);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_グループ番号, lp, 共変.オーダ[lp].N24_グループ番号);
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_表示順, lp, 共変.オーダ[lp].N03_表示順);

                    // The sort key is 厚生 followed by 表示順, but a blank 厚生 on any row after the
                    // first takes the previous record's 厚生, looking back one step only. For
                    // example, 厚生 "A", "", "" with 表示順 1, 2, 3 gives keys "A1", "A2" and "3",
                    // since row 2 copies row 1's blank value. A blank on row 0 yields just 表示順.
                    string WS02_厚生 = "";
                    if (共変.オーダ[lp].N09_厚生 == "" & lp > 0)
                    {
                        WS02_厚生 = 共変.オーダ[lp - 1].N09_厚生;
                    }
                    else
                    {
                        WS02_厚生 = 共変.オーダ[lp].N09_厚生;
                    }
                    //ソート用に表示順には厚生を結合しておく
                    共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_ソート用, lp, WS02_厚生 + 共変.オーダ[lp].N03_表示順);

                    //保険を駆使して引き当てていく
                    for (int i = 0; i < 共変.オーダ保険.Length; i++)
                    {
                        // Each insurance record whose group number matches fills the five
                        // insurance columns. If several match, the last one wins; if none match,
                        // those cells stay empty.
                        if (共変.オーダ保険[i].N01_グループ番号 == 共変.オーダ[lp].N24_グループ番号)
                        {
                            共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_健康保険者番号, lp, 共変.オーダ保険[i].N02_健康保険者番号);
                            共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_被保険者記号, lp, 共変.オーダ保険[i].N03_被保険者記号);
                            共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_被保険者番号, lp, 共変.オーダ保険[i].N04_被保険者番号);
                            共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_公費負担者番号, lp, 共変.オーダ保険[i].N05_負担者番号);
                            共通部品.Sheet項目設定(ref this.sheet送信オーダ一覧, Mc表1_公費受給者番号, lp, 共変.オーダ保険[i].N06_受給者番号);
                        }
                    }

                    // The column index is 0, so after the loop the cursor rests on the first
                    // column of the last row.
                    this.sheet送信オーダ一覧.ActivePosition = new GrapeCity.Win.ElTabelle.Position(Mc表2_診療括り, this.sheet送信オーダ一覧.MaxRows - 1);
                    this.sheet送信オーダ一覧.CellPosition = this.sheet送信オーダ一覧.ActivePosition;
                }

                this.sheet送信オーダ一覧.Redraw = true;

            }
            catch (Exception ex)
            {
                this.sheet送信オーダ一覧.Redraw = true;
                共通処理.ErrProc(this.Name + "オーダ_一覧表示", ex.Message);
            }
        }

        private void 明細_一覧表示()
        {
            try
            {
                this.sheet明細.Redraw = false;
                this.sheet明細.MaxRows = 0;

                // Runs before the loop over 共変.オーダ承認.
                共通処理F.CsvRead(254);

                for (int lp = 0; lp <= 共変.オーダ承認.Length - 1; lp++)
                {
                    this.sheet明細.MaxRows = this.sheet明細.MaxRows + 1;

                    //項目を設定
                    共通部品.Sheet項目設定(ref this.sheet明細, Mc表2_診療括り, lp, 共変.オーダ承認[lp].N02_診療括り);
                    共通部品.Sheet項目設定(ref this.sheet明細, Mc表2_合計請求点数, lp, 共変.オーダ承認[lp].N03_合計請求点数);
                    共通部品.Sheet項目設定(ref this.sheet明細, Mc表2_合計請求額, lp, 共変.オーダ承認[lp].N04_合計請求額);
                    共通部品.Sheet項目設定(ref this.sheet明細, Mc表2_手技料合計点数, lp, 共変.オーダ承認[lp].N05_手技料合計点数);
                    共通部品.Sheet項目設定(ref this.sheet明細, Mc表2_材料料合計点数, lp, 共変.オーダ承認[lp].N06_材料料合計点数);
                    共通部品.Sheet項目設定(ref this.sheet明細, Mc表2_薬剤料合計点数, lp, 共変.オーダ承認[lp].N07_薬剤合計点数);
                    共通部品.Sheet項目設定(ref this.sheet明細, Mc表2_名称, lp, 共変.オーダ承認[lp].N08_名称);
                    共通部品.Sheet項目設定(ref this.sheet明細, Mc表2_請求点数, lp, 共変.オーダ承認[lp].N09_請求点数);
                    共通部品.Sheet項目設定(ref this.sheet明細, Mc表2_明細単価, lp, 共変.オーダ承認[lp].N10_明細単価);

                    // The cursor moves with each new row and is replaced by the totals-row
                    // position below when that row is added.
                    this.sheet明細.ActivePosition = new GrapeCity.Win.ElTabelle.Position(Mc表2_合計請求点数, this.sheet明細.MaxRows - 1);
                    this.sheet明細.CellPosition = this.sheet明細.ActivePosition;
                }

                //指示を合計する
                if (this.sheet明細.MaxRows > 0)
                {
                    // The totals row is added only when there is at least one detail row; with no
                    // records the sheet stays at zero rows.
                    this.sheet明細.MaxRows = this.sheet明細.MaxRows + 1; //１行追加
                    double DBG5_合計請求点数 = 0;
                    double DBG5_合計請求額 = 0;
                    double DBG5_手技料合計点数 = 0;
                    double DBG5_材料料合計点数 = 0;
                    double DBG5_薬剤料合計点数 = 0;
                    double DBG5_明細単価 = 0;
                    // Each column is summed while skipping values that 数値チェック rejects; if it
                    // rejects "abc", the values "120", "abc", "30" sum to 150. The accumulator
                    // named 明細単価 adds up N09_請求点数 and is written to the 請求点数 column, so the 明細単価
                    // cell of the totals row is left blank.
                    for (int lp = 0; lp <= 共変.オーダ承認.Length - 1; lp++)
                    {
                        if (共通処理.数値チェック(共変.オーダ承認[lp].N03_合計請求点数))
                        {
                            DBG5_合計請求点数 = DBG5_合計請求点数 + double.Parse(共変.オーダ承認[lp].N03_合計請求点数);
                        }
                        if (共通処理.数値チェック(共変.オーダ承認[lp].N04_合計請求額))
                        {
                            DBG5_合計請求額 = DBG5_合計請求額 + double.Parse(共変.オーダ承認[lp].N04_合計請求額);
                        }
                        if (共通処理.数値チェック(共変.オーダ承認[lp].N05_手技料合計点数))
                        {
                            DBG5_手技料合計点数 = DBG5_手技料合計点数 + double.Parse(共変.オーダ承認[lp].N05_手技料合計点数);
                        }
                        if (共通処理.数値チェック(共変.オーダ承認[lp].N06_材料料合計点数))
                        {
                            DBG5_材料料合計点数 = DBG5_材料料合計点数 + double.Parse(共変.オーダ承認[lp].N06_材料料合計点数);
                        }
                        if (共通処理.数値チェック(共変.オーダ承認[lp].N07_薬剤合計点数))
                        {
                            DBG5_薬剤料合計点数 = DBG5_薬剤料合計点数 + double.Parse(共変.オーダ承認[lp].N07_薬剤合計点数);
                        }
                        if (共通処理.数値チェック(共変.オーダ承認[lp].N09_請求点数))
                        {
                            DBG5_明細単価 = DBG5_明細単価 + double.Parse(共変.オーダ承認[lp].N09_請求点数);
                        }
                    }

                    // The label "合計" marks the totals row in the 診療括り column, and each sum is
                    // written with double.ToString, so 150 appears as "150".
                    共通部品.Sheet項目設定(ref this.sheet明細, Mc表2_診療括り, this.sheet明細.MaxRows - 1, "合計");
                    共通部品.Sheet項目設定(ref this.sheet明細, Mc表2_合計請求点数, this.sheet明細.MaxRows - 1, DBG5_合計請求点数.ToString());
                    共通部品.Sheet項目設定(ref this.sheet明細, Mc表2_合計請求額, this.sheet明細.MaxRows - 1, DBG5_合計請求額.ToString());
                    共通部品.Sheet項目設定(ref this.sheet明細, Mc表2_手技料合計点数, this.sheet明細.MaxRows - 1, DBG5_手技料合計点数.ToString());
                    共通部品.Sheet項目設定(ref this.sheet明細, Mc表2_材料料合計点数, this.sheet明細.MaxRows - 1, DBG5_材料料合計点数.ToString());
                    共通部品.Sheet項目設定(ref this.sheet明細, Mc表2_薬剤料合計点数, this.sheet明細.MaxRows - 1, DBG5_薬剤料合計点数.ToString());
                    共通部品.Sheet項目設定(ref this.sheet明細, Mc表2_請求点数, this.sheet明細.MaxRows - 1, DBG5_明細単価.ToString());

                    this.sheet明細.ActivePosition = new GrapeCity.Win.ElTabelle.Position(Mc表2_診療括り, this.sheet明細.MaxRows - 1);
                    this.sheet明細.CellPosition = this.sheet明細.ActivePosition;
                }

                this.sheet明細.Redraw = true;

            }
            catch (Exception ex)
            {
                // The exception is swallowed here. When called from 一覧表示_全体_初期, that caller still
                // goes on to set sheet明細.Redraw back to true afterwards.
                this.sheet送信オーダ一覧.Redraw = true;
                共通処理.ErrProc(this.Name + "明細_一覧表示", ex.Message);
            }
        }

        private void UserControl承認_ChangeView()
        {
            try
            {
                // The control is hidden while the buttons and list position change. It is made
                // visible again both on success and in the catch.
                this.Visible = false;

                this.button戻る.Visible = _ReadOnly == false;
                this.button承認.Visible = _ReadOnly == false;

                if (_ReadOnly == true)
                {
                    // The buttons occupy the band above y = 50. When they are hidden in read-only
                    // mode, the list moves up to y = 5.
                    iTop = 5;
                }
                else
                {
                    iTop = 50;
                }

                this.workBook一覧.Top = iTop;

                Visible = true;

            }
            catch (Exception ex)
            {
                共通処理.ErrProc(this.Name + "ReadOnly設定", ex.Message);
                Visible = true;
            }
        }

        /// <summary>
        /// The Layout handler splits the height below iTop evenly between the grids and sizes each
        /// width to keep equal left and right margins. For example, a height of 592 with iTop 50
        /// gives the list 271, the details grid a top of 321 and a height of 271. A width of 648
        /// with a left of 8 gives 632 for both.
        /// </summary>
        private void UserControl承認_Layout(object sender, LayoutEventArgs e)
        {
            //画面サイズ変更時、一覧のサイズも変えておく
            this.workBook一覧.Height = (this.Height - iTop) / 2;
            // The list's Top is not set here; it comes from ChangeView.
            this.workBook一覧.Width = this.Width - this.workBook一覧.Left * 2;

            this.workBook明細.Top = this.workBook一覧.Height + this.workBook一覧.Top;
            this.workBook明細.Height = this.workBook一覧.Height;
            this.workBook明細.Width = this.Width - this.workBook明細.Left * 2;
        }

        /// <summary>
        /// The approve handler saves the approval only outside reference mode, restores the cursor,
        /// and then notifies the parent.
        /// </summary>
        private void button承認_Click(object sender, EventArgs e)
        {
            string sMsg = "";
            Cursor.Current = Cursors.WaitCursor;

            // In reference mode nothing is read or written, and control skips straight to the
            // notification.
            if (Mbl排他Flg == false)
            {
                // Chart history is read first. If it is empty, a warning is shown and the method
                // returns without raising event画面遷移.
                共通処理F.CsvRead(244);
                if (共変.カルテ履歴.Length <= 0)
                {
                    sMsg = "カルテが存在しません。\n";
                    MessageBox.Show(sMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    //キャンセル
                    return;
                }

                sMsg = "承認しますか？\n";
                DialogResult sel = MessageBox.Show(sMsg, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (sel == System.Windows.Forms.DialogResult.Yes)
                {
                    //承認フラグを立てて
                    共変.カルテ履歴[共変.カルテ履歴.Length - 1].N42_承認フラグ = 共定.有無[1];
                    // The flag was set on the last history entry only, and the history is then
                    // written back using the same number it was read with.
                    共通処理F.CsvWrite(244);

                    string Ws検索条件 = "";
                    string Ws日付 = "";
                    // One timestamp is shared by 完了日時 and データ変更日時, so both fields get an identical
                    // value.
                    Ws日付 = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);
                    // Only the first reception entry for the current patient is copied into 共変.受付
                    // and updated; if none matches, 共変.受付 is not changed here.
                    for (int wk = 0; wk <= 共変.受付一覧.Length - 1; wk++)
                    {
                        if (共変.受付一覧[wk].N01_患者ID == 共変.環境.患者ID)
                        {
                            共変.受付 = 共変.受付一覧[wk];
                            共変.受付.N03_状態 = "承認済";
                            共変.受付.N08_完了日時 = Ws日付;
                            共変.受付.N10_マシン名称 = 共変.環境.マシン名;
                            共変.受付.N11_データ変更日時 = Ws日付;
                            共変.受付.N12_データ変更者ID = 共変.環境.Login利用者ID;

                            break;
                        }
                    }

                    // Single quotes in the patient ID are doubled so the ID stays inside the SQL
                    // literal, and a null ID becomes an empty string.
                    Ws検索条件 = "select * from 受付テーブル ";
                    Ws検索条件 = Ws検索条件 + "where 患者ID='" + (共変.環境.患者ID ?? "").Replace("'", "''") + "' ";
                    共通DB.登録更新(301, Ws検索条件);
                }
            }

            // The cursor is restored on every path that reaches this line, in both editable and
            // reference mode.
            Cursor.Current = Cursors.Default;

            //親クラスへ終了を通知
            if (event画面遷移 != null)
                event画面遷移(this, e);
        }

        /// <summary>
        /// The back button does not save; it only raises the same notification the approve button
        /// does.
        /// </summary>
        private void button戻る_Click(object sender, EventArgs e)
        {
            //親クラスへ終了を通知
            if (event画面遷移 != null)
                event画面遷移(this, e);
        }
    }

} //end of root namespace
