/*
 * Edits one master list at a time, chosen by the screen title given to 初期処理: source entries and
 * the locally saved master are merged into Mkマスタ, searched and edited in the sheet全体 grid, given
 * per-category display orders and sub-categories on the other tabs, and saved back to the shared
 * 共変 array and its CSV. 初期処理 must run first. It sets edit or read-only mode from the authority
 * value and 共通処理F.排他設定, shows only the tabs, columns and buttons of that screen, and builds Mkマスタ,
 * while rows appear only after button検索_Click runs 一覧表示_全体. Each grid row keeps its Mkマスタ index in
 * the hidden Mc表1_表示順 column, which is how データ取得_Sheet, row deletion and the validation find the
 * record behind a row. Mbl表示Flg is cleared whenever code fills cells or switches tabs, so the
 * sheet event handlers ignore those changes. Switching to a category tab, searching, adding a row
 * and saving all pass 登録データチェック first, and button終了_Click saves through 登録処理, releases the lock in
 * edit mode and raises event画面遷移 and OnSaveMaster.
 */
using System;

using System.ComponentModel;

using System.Drawing;

using System.Windows.Forms;

namespace 電子カルテ
{
    public partial class UserControlメンテマスタ : UserControl
    {
        //定数
        const int McSheetCnt = 12;

        /// <summary>
        /// Columns of sheet全体. Columns 0 to 11 are the category columns, in the same order as the
        /// category tabs, so column c has its tab at workbook position c+1 (sheet全体 is position 0);
        /// McSheetCnt, 12, is the last tab position. Several loops run from 0 to Mc表1_分類なし to visit
        /// exactly the category columns, so every category column must stay inside that range.
        /// </summary>
        const int Mc表1_分類内服 = 0;
        const int Mc表1_分類頓服 = 1;
        const int Mc表1_分類外用 = 2;
        const int Mc表1_分類注射 = 3;
        const int Mc表1_分類画像 = 4;
        const int Mc表1_分類生体 = 5;
        const int Mc表1_分類処置 = 6;
        const int Mc表1_分類リハ = 7;
        const int Mc表1_分類材料 = 8;
        const int Mc表1_分類手技 = 9;
        const int Mc表1_分類指導 = 10;
        const int Mc表1_分類なし = 11;
        /// <summary>
        /// Columns 12 to 23 hold the entry itself. Mc表1_表示順 is always hidden on sheet全体 and carries
        /// the row's index into Mkマスタ as five digits; データ取得_Sheet, button行削除_Click and
        /// button行追加_Click rely on it. On sheet全体 it is not a category display order.
        /// </summary>
        const int Mc表1_表示名 = 12;
        const int Mc表1_カナ = 13;
        const int Mc表1_コード = 14;
        const int Mc表1_元名称 = 15;
        const int Mc表1_単位 = 16;
        const int Mc表1_コメント = 17;
        const int Mc表1_点数 = 18;
        const int Mc表1_麻毒 = 19;
        const int Mc表1_剤型 = 20;
        const int Mc表1_経過措置年月日 = 21;
        const int Mc表1_点数欄集計先識別 = 22;
        const int Mc表1_表示順 = 23;

        /// <summary>
        /// Columns of the category tabs (sheet内服 and the rest). 分類名称1 to 5 are the only cells left
        /// typeable there. Mc表2_表示順 is drawn with width 0 and holds the category display order,
        /// renumbered in steps of 10 by 一覧表示_表示順設定画面.
        /// </summary>
        const int Mc表2_表示名 = 0;
        const int Mc表2_カナ = 1;
        const int Mc表2_コード = 2;
        const int Mc表2_コメント = 3;
        const int Mc表2_分類名称1 = 4;
        const int Mc表2_分類名称2 = 5;
        const int Mc表2_分類名称3 = 6;
        const int Mc表2_分類名称4 = 7;
        const int Mc表2_分類名称5 = 8;
        const int Mc表2_表示順  = 9;

        /// <summary>
        /// Only builds the controls. The host must call 初期処理 with a screen title before anything
        /// else, because Mkマスタ stays null and the tab and column setup is not done until then.
        /// </summary>
        public UserControlメンテマスタ()
		{

			InitializeComponent();

		}



		/// <summary>

		/// 使用されているすべてのリソースをクリーンアップします。

		/// </summary>

		protected override void Dispose(bool disposing)

		{

			if (disposing && (components != null))

			{

				components.Dispose();

			}

			base.Dispose(disposing);

		}

        private System.ComponentModel.Container components = null;

        //自クラス内で使う「初期化処理(起動時)」変数
        private int initial_num_of_row = 0;

        /// <summary>
        /// Working copy of the master being edited: source entries first, then user-added entries,
        /// each a record in its own slot. Grid rows point back into it by index through the
        /// Mc表1_表示順 column, so adding and deleting entries must keep those indexes in step with the
        /// array.
        /// </summary>
        private 共構_マスタ[] Mkマスタ;
        /// <summary>
        /// Screen title given to 初期処理. Every switch in this class picks the master, the tabs, the
        /// columns and the CSV numbers by comparing it with fixed strings, and a title that matches
        /// none of them gets no screen-specific handling.
        /// </summary>
        private string Msタイトル;
        /// <summary>
        /// Guard for the sheet event handlers, which return at once while it is false. Code that
        /// fills cells, switches tabs or rebuilds sheets clears it first and sets it back
        /// afterwards, so that its own cell writes and tab changes are not taken as user edits.
        /// </summary>
        private bool Mbl表示Flg = true;
        /// <summary>
        /// True in read-only mode (another terminal holds the master, or the authority value is △).
        /// It locks every grid cell and disables add, delete, copy, up and down. It also makes
        /// clicks and double-clicks do nothing, and makes button終了_Click skip both saving and
        /// releasing the lock.
        /// </summary>
        private bool Mbl排他Flg;
        /// <summary>
        /// Group box caption with the row count as (shown / shown). textBox検索条件_Enter appends the
        /// kana hint to it when the search box gets focus.
        /// </summary>
        private string Ms検索件数表示;

        /// <summary>
        /// Raised with this control as sender at the end of button終了_Click, whether or not data was
        /// saved.
        /// </summary>
        public EventHandler event画面遷移;
        /// <summary>
        /// Raised after event画面遷移 in button終了_Click. The flag it passes is true only when 登録処理 ran.
        /// </summary>
        public MasterCloseHandler OnSaveMaster;

        /// <summary>
        /// bマスタ保存フラグ is true when the user chose to save and the check passed.
        /// </summary>
        public delegate void MasterCloseHandler(object sender, bool bマスタ保存フラグ);

        /// <summary>
        /// Prepares the control for one master screen and must be called before use. It sets edit
        /// or read-only mode from the user's authority and the lock. It shows only the tabs, radio
        /// buttons and copy button that the screen uses. It builds Mkマスタ through 一覧表示_全体_初期 and
        /// leaves the list empty until a search. Errors go to 共通処理.ErrProc, and the control is left
        /// as far as it got.
        /// </summary>
        public void 初期処理(string Vsタイトル)
        {
            //
            //引数:  Vsタイトル  表示画面のタイトル
            //
            try
            {
                int I1;

                string W_Ms;
                string W_Ms2 = "";
                string W_Ms3 = "";
                Msタイトル = Vsタイトル;
                Ms検索件数表示 = groupBox検索.Text;

                // Authority ○ may edit when the lock result allows it, and △ always gets read-only
                // mode. × or any other value leaves Mbl排他Flg as it already is (false on a new
                // control), so that path gives edit mode without any lock call.
                switch (共変.権限.N11_マスタ)
                {
                    case "○":
                        // 排他設定 fills W_Ms2 and W_Ms3; they are shown as machine name and user name
                        // when the result is 1.
                        I1 = 共通処理F.排他設定(Msタイトル, ref W_Ms2, ref W_Ms3);

                        switch (I1)
                        {
                            case 0:
                                // 別の人がマスタメンテナンスを起動していない（記録していただけ）
                                Mbl排他Flg = false;
                                break;

                            case 1:
                                // 既に起動している
                                Mbl排他Flg = true;
                                W_Ms = "他端末でこのマスタを利用しています。\n";
                                W_Ms = W_Ms + "参照モードで処理を行います。\n\n";
                                W_Ms = W_Ms + "マシン名：" + W_Ms2 + "\n";
                                W_Ms = W_Ms + "利用者名：" + W_Ms3;
                                MessageBox.Show(W_Ms, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;

                            // Any other result ends 初期処理 at once, before tabs, columns or data are
                            // set up. Mkマスタ then stays null and the screen is not usable.
                            default:
                                return;
                        }
                        break;

                    case "△":
                        Mbl排他Flg = true;
                        W_Ms = "参照モードで処理を行います。\n\n";
                        MessageBox.Show(W_Ms);
                        break;

                    case "×":
                        break;
                    default:
                        break;
                }

                // The workbook is hidden and Mbl表示Flg cleared while tab visibility changes, so
                // workBook編集_SheetIndexChanged ignores any tab change this causes.
                Mbl表示Flg = false;
                workBook編集.Visible = false;
                // Shows every tab at Sheets positions 0 to 12 first, so that each screen below
                // only has to hide what it does not use (Sheets[12] is the display-order tab of the
                // diagnosis, modifier and self-pay screens).
                for (I1 = 0; I1 <= McSheetCnt; I1++)
                {
                    workBook編集.Sheets[I1].Visible = true;
                }

                // Sheets positions follow the order in which InitializeComponent adds the sheets:
                // position 0 is sheet全体, and category column c has its tab at c+1. The Mc表1
                // constants used here as positions therefore point one tab past their own
                // category: Mc表1_分類指導 (10) is the 手技 tab and Mc表1_分類なし (11) is the 指導 tab. The
                // drug screen thus keeps tabs 1 to 9, 内服 through 材料.
                switch (Msタイトル)
                {
                    case "医薬品画面":
                        workBook編集.Sheets[Mc表1_分類指導].Visible = false;
                        workBook編集.Sheets[Mc表1_分類なし].Visible = false;
                        workBook編集.Sheets[12].Visible = false;
                        break;

                    // Keeps 画像, 生体, 処置, リハ, 手技 and 指導 (positions 5 to 8, 10 and 11), the same
                    // categories whose columns 一覧表示_全体_初期 unhides for this screen.
                    case "診療行為画面":
                        workBook編集.Sheets[1].Visible = false;
                        workBook編集.Sheets[2].Visible = false;
                        workBook編集.Sheets[3].Visible = false;
                        workBook編集.Sheets[4].Visible = false;
                        workBook編集.Sheets[9].Visible = false;
                        workBook編集.Sheets[12].Visible = false;
                        break;

                    // Keeps positions 5, 6, 7 and 9: 画像, 生体, 処置 and 材料, matching the category
                    // columns shown for materials.
                    case "特定機材画面":
                        workBook編集.Sheets[1].Visible = false;
                        workBook編集.Sheets[2].Visible = false;
                        workBook編集.Sheets[3].Visible = false;
                        workBook編集.Sheets[4].Visible = false;
                        workBook編集.Sheets[8].Visible = false;
                        workBook編集.Sheets[Mc表1_分類指導].Visible = false;
                        workBook編集.Sheets[Mc表1_分類なし].Visible = false;
                        workBook編集.Sheets[12].Visible = false;
                        break;

                    // Keeps only positions 1 to 3, 内服, 頓服 and 外用, the three category columns the
                    // usage screen shows.
                    case "用法画面":
                        workBook編集.Sheets[4].Visible = false;
                        workBook編集.Sheets[5].Visible = false;
                        workBook編集.Sheets[6].Visible = false;
                        workBook編集.Sheets[7].Visible = false;
                        workBook編集.Sheets[8].Visible = false;
                        workBook編集.Sheets[9].Visible = false;
                        workBook編集.Sheets[Mc表1_分類指導].Visible = false;
                        workBook編集.Sheets[Mc表1_分類なし].Visible = false;
                        workBook編集.Sheets[12].Visible = false;
                        break;
                    default:
                        break;
                }

                // These three screens keep only position 12 besides sheet全体. With an unknown title
                // none of the branches apply, and every tab stays visible.
                if (Msタイトル == "傷病名画面" | Msタイトル == "修飾語画面" | Msタイトル == "自費画面")
                {
                    workBook編集.Sheets[1].Visible = false;
                    workBook編集.Sheets[2].Visible = false;
                    workBook編集.Sheets[3].Visible = false;
                    workBook編集.Sheets[4].Visible = false;
                    workBook編集.Sheets[5].Visible = false;
                    workBook編集.Sheets[6].Visible = false;
                    workBook編集.Sheets[7].Visible = false;
                    workBook編集.Sheets[8].Visible = false;
                    workBook編集.Sheets[9].Visible = false;
                    workBook編集.Sheets[Mc表1_分類なし].Visible = false;
                    workBook編集.Sheets[Mc表1_分類指導].Visible = false;
                    // Position 12 is sheet分類なし. These screens use only the single category column
                    // 分類なし, so its tab is relabelled as the display-order tab.
                    workBook編集.Sheets[12].Text = "表示順";
                }

                workBook編集.Visible = true;
                // Goes back to the sheet全体 tab while Mbl表示Flg is still false, so the tab-change
                // handler runs neither the check nor the order rebuild.
                workBook編集.ActiveSheetIndex = 0;
                Mbl表示Flg = true;

                if (Msタイトル == "傷病名画面")
                {
                    // Only the diagnosis screen loads data set 116 here, before 一覧表示_全体_初期 reads
                    // its own sets.
                    共通処理F.CsvRead(116);
                }

                // The copy button is shown on the usage screen only; there the duplicate check
                // accepts a second entry with the same code as long as the comment differs.
                buttonコピー.Visible = false;

                if (Msタイトル == "用法画面")
                {
                    buttonコピー.Visible = true;
                }

                checkBox選択データ.Checked = false;
                radioButton1.Visible = true;
                radioButton2.Visible = true;
                radioButton3.Visible = true;
                radioButton4.Visible = true;
                radioButton5.Visible = true;
                radioButton6.Visible = true;
                radioButton7.Visible = true;
                // radioButton1 (全件) starts checked. All seven radio buttons are hidden except on
                // the procedure screen, the only one whose search filter reads them.
                radioButton1.Checked = true;

                if (Msタイトル != "診療行為画面")
                {
                    radioButton1.Visible = false;
                    radioButton2.Visible = false;
                    radioButton3.Visible = false;
                    radioButton4.Visible = false;
                    radioButton5.Visible = false;
                    radioButton6.Visible = false;
                    radioButton7.Visible = false;
                }

                groupBox検索.Update();

                // Builds Mkマスタ and the column layout. The rows themselves come later from
                // button検索_Click.
                一覧表示_全体_初期();

                検索条件_初期設定();

                textBox検索条件.Focus();
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(Name + "初期処理", ex.Message);
            }
        }

        /// <summary>
        /// Builds Mkマスタ from the source and saved masters, then lays out sheet全体 for the current
        /// screen with no rows. It sets widths, decides which columns show, sets the IME per
        /// column, and sets captions, drop-down lists and the score editor. The workbook is hidden
        /// during the work. Protect is switched on for the sheet at the end, and 一覧表示_全体 sets
        /// Protect per cell on top of it.
        /// </summary>
        private void 一覧表示_全体_初期()
        {
            try
            {
                //ビジュアルオフ
                workBook編集.Visible = false;

                //マスタデータ作成
                一覧表示_全体_データ作成();

                // Drops any previous rows. The 24 columns cover Mc表1_分類内服 through Mc表1_表示順.
                sheet全体.MaxRows = 0;
                sheet全体.MaxColumns = 24;
                sheet全体.RowHeaders.SetAllColumnsWidth(30);
                int i;
                // Category columns 0 to 11 get a narrow width of 40; the entry columns get their
                // own widths below.
                for (i = 0; i <= Mc表1_分類なし; i++)
                {
                    sheet全体.Columns[i].Width = 40;
                }
                sheet全体.Columns[Mc表1_表示名].Width = 150;
                sheet全体.Columns[Mc表1_カナ].Width = 100;
                sheet全体.Columns[Mc表1_コード].Width = 60;
                sheet全体.Columns[Mc表1_元名称].Width = 70;
                sheet全体.Columns[Mc表1_単位].Width = 50;
                sheet全体.Columns[Mc表1_コメント].Width = 150;
                sheet全体.Columns[Mc表1_点数].Width = 50;
                sheet全体.Columns[Mc表1_麻毒].Width = 50;
                sheet全体.Columns[Mc表1_剤型].Width = 50;
                sheet全体.Columns[Mc表1_経過措置年月日].Width = 80;
                sheet全体.Columns[Mc表1_点数欄集計先識別].Width = 50;
                sheet全体.Columns[Mc表1_表示順].Width = 50;

                // Every category column and most data columns are hidden first. The switch below
                // unhides only what the current screen uses, and 表示名, カナ and コード stay visible on
                // every screen.
                sheet全体.Columns[Mc表1_分類内服].Hidden = true;
                sheet全体.Columns[Mc表1_分類頓服].Hidden = true;
                sheet全体.Columns[Mc表1_分類外用].Hidden = true;
                sheet全体.Columns[Mc表1_分類注射].Hidden = true;
                sheet全体.Columns[Mc表1_分類画像].Hidden = true;
                sheet全体.Columns[Mc表1_分類生体].Hidden = true;
                sheet全体.Columns[Mc表1_分類処置].Hidden = true;
                sheet全体.Columns[Mc表1_分類リハ].Hidden = true;
                sheet全体.Columns[Mc表1_分類材料].Hidden = true;
                sheet全体.Columns[Mc表1_分類手技].Hidden = true;
                sheet全体.Columns[Mc表1_分類指導].Hidden = true;
                sheet全体.Columns[Mc表1_分類なし].Hidden = true;
                sheet全体.Columns[Mc表1_単位].Hidden = true;
                sheet全体.Columns[Mc表1_コメント].Hidden = true;
                sheet全体.Columns[Mc表1_点数].Hidden = true;
                sheet全体.Columns[Mc表1_麻毒].Hidden = true;
                sheet全体.Columns[Mc表1_剤型].Hidden = true;
                sheet全体.Columns[Mc表1_経過措置年月日].Hidden = true;
                sheet全体.Columns[Mc表1_点数欄集計先識別].Hidden = true;
                sheet全体.Columns[Mc表1_元名称].Hidden = true;

                switch (Msタイトル)
                {
                    case "医薬品画面":
                        sheet全体.Columns[Mc表1_分類内服].Hidden = false;
                        sheet全体.Columns[Mc表1_分類頓服].Hidden = false;
                        sheet全体.Columns[Mc表1_分類外用].Hidden = false;
                        sheet全体.Columns[Mc表1_分類注射].Hidden = false;
                        sheet全体.Columns[Mc表1_分類画像].Hidden = false;
                        sheet全体.Columns[Mc表1_分類生体].Hidden = false;
                        sheet全体.Columns[Mc表1_分類処置].Hidden = false;
                        sheet全体.Columns[Mc表1_分類リハ].Hidden = false;
                        sheet全体.Columns[Mc表1_分類材料].Hidden = false;
                        sheet全体.Columns[Mc表1_単位].Hidden = false;
                        sheet全体.Columns[Mc表1_点数].Hidden = false;
                        sheet全体.Columns[Mc表1_麻毒].Hidden = false;
                        sheet全体.Columns[Mc表1_剤型].Hidden = false;
                        sheet全体.Columns[Mc表1_経過措置年月日].Hidden = false;
                        sheet全体.Columns[Mc表1_元名称].Hidden = false;

                        break;

                    // The procedure screen also shows the 点数欄集計先識別 column. 一覧表示_全体 fills it from
                    // wk点数欄集計先識別_入院外, which 一覧表示_全体_検索絞込み判定 sets while filtering.
                    case "診療行為画面":
                        sheet全体.Columns[Mc表1_分類画像].Hidden = false;
                        sheet全体.Columns[Mc表1_分類生体].Hidden = false;
                        sheet全体.Columns[Mc表1_分類処置].Hidden = false;
                        sheet全体.Columns[Mc表1_分類リハ].Hidden = false;
                        sheet全体.Columns[Mc表1_分類手技].Hidden = false;
                        sheet全体.Columns[Mc表1_分類指導].Hidden = false;
                        sheet全体.Columns[Mc表1_点数].Hidden = false;
                        sheet全体.Columns[Mc表1_経過措置年月日].Hidden = false;
                        sheet全体.Columns[Mc表1_点数欄集計先識別].Hidden = false;
                        sheet全体.Columns[Mc表1_元名称].Hidden = false;

                        break;

                    case "特定機材画面":
                        sheet全体.Columns[Mc表1_分類画像].Hidden = false;
                        sheet全体.Columns[Mc表1_分類生体].Hidden = false;
                        sheet全体.Columns[Mc表1_分類処置].Hidden = false;
                        sheet全体.Columns[Mc表1_分類材料].Hidden = false;
                        sheet全体.Columns[Mc表1_単位].Hidden = false;
                        sheet全体.Columns[Mc表1_点数].Hidden = false;
                        sheet全体.Columns[Mc表1_元名称].Hidden = false;

                        break;

                    case "傷病名画面":
                        sheet全体.Columns[Mc表1_分類なし].Hidden = false;
                        sheet全体.Columns[Mc表1_元名称].Hidden = false;

                        break;

                    case "修飾語画面":
                        sheet全体.Columns[Mc表1_分類なし].Hidden = false;
                        sheet全体.Columns[Mc表1_元名称].Hidden = false;

                        break;

                    case "用法画面":
                        sheet全体.Columns[Mc表1_分類内服].Hidden = false;
                        sheet全体.Columns[Mc表1_分類頓服].Hidden = false;
                        sheet全体.Columns[Mc表1_分類外用].Hidden = false;
                        sheet全体.Columns[Mc表1_コメント].Hidden = false;

                        break;

                    case "自費画面":
                        sheet全体.Columns[Mc表1_分類なし].Hidden = false;
                        sheet全体.Columns[Mc表1_点数].Hidden = false;
                        break;
                    default:
                        break;
                }

                //表示順
                sheet全体.Columns[Mc表1_表示順].Hidden = true;

                //IME設定
                sheet全体.Columns[Mc表1_表示名].ImeMode = ImeMode.Hiragana;

                // Kana input is full-width katakana on the diagnosis and modifier screens and
                // half-width on all others. textBox検索条件_Enter uses the same split for the search
                // box, since the search compares kana text as stored.
                if (Msタイトル == "傷病名画面" || Msタイトル == "修飾語画面")
                {
                    sheet全体.Columns[Mc表1_カナ].ImeMode = ImeMode.Katakana;
                }
                else
                {
                    sheet全体.Columns[Mc表1_カナ].ImeMode = ImeMode.KatakanaHalf;
                }

                sheet全体.Columns[Mc表1_コード].ImeMode = ImeMode.Off;
                sheet全体.Columns[Mc表1_コメント].ImeMode = ImeMode.Hiragana;

                sheet全体.ColumnHeaders[Mc表1_分類内服].Caption = "内服";
                sheet全体.ColumnHeaders[Mc表1_分類頓服].Caption = "頓服";
                sheet全体.ColumnHeaders[Mc表1_分類外用].Caption = "外用";
                sheet全体.ColumnHeaders[Mc表1_分類注射].Caption = "注射";
                sheet全体.ColumnHeaders[Mc表1_分類画像].Caption = "画像";
                sheet全体.ColumnHeaders[Mc表1_分類生体].Caption = "生体";
                sheet全体.ColumnHeaders[Mc表1_分類処置].Caption = "処置";
                sheet全体.ColumnHeaders[Mc表1_分類リハ].Caption = "リハ";
                sheet全体.ColumnHeaders[Mc表1_分類材料].Caption = "材料";
                sheet全体.ColumnHeaders[Mc表1_分類手技].Caption = "手技";
                sheet全体.ColumnHeaders[Mc表1_分類指導].Caption = "指導";
                sheet全体.ColumnHeaders[Mc表1_分類なし].Caption = "分類";

                sheet全体.ColumnHeaders[Mc表1_表示名].Caption = "漢字名";
                sheet全体.ColumnHeaders[Mc表1_カナ].Caption = "カナ";
                sheet全体.ColumnHeaders[Mc表1_コード].Caption = "コード";
                sheet全体.ColumnHeaders[Mc表1_元名称].Caption = "元名称";
                sheet全体.ColumnHeaders[Mc表1_単位].Caption = "単位";
                sheet全体.ColumnHeaders[Mc表1_コメント].Caption = "コメント";
                sheet全体.ColumnHeaders[Mc表1_点数].Caption = "点数";
                sheet全体.ColumnHeaders[Mc表1_麻毒].Caption = "麻毒";
                sheet全体.ColumnHeaders[Mc表1_剤型].Caption = "剤型";
                sheet全体.ColumnHeaders[Mc表1_経過措置年月日].Caption = "経過措置年月日";
                sheet全体.ColumnHeaders[Mc表1_点数欄集計先識別].Caption = "点数欄集計先識別";
                sheet全体.ColumnHeaders[Mc表1_表示順].Caption = "表示順";

                //sheet用 コンボボックス設定
                共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表1_単位, 共定.単位);
                // The unit, narcotic and form columns get drop-down lists from the 共定 tables.
                // 一覧表示_全体_データ作成 reads the same tables for 麻毒 and 剤型, and button行追加_Click takes
                // item 0 from them as the default.
                共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表1_麻毒, 共定.麻毒);
                共通部品.SheetコンボBox設定(ref sheet全体, 2, Mc表1_剤型, 共定.剤型);

                // The score column uses a number editor without its drop-down. sheet全体_DoubleClick
                // also offers an input dialog for it.
                GrapeCity.Win.ElTabelle.Editors.NumberEditor W_Ne = new GrapeCity.Win.ElTabelle.Editors.NumberEditor();

                W_Ne.ShowDropDown = GrapeCity.Win.ElTabelle.Visibility.NotShown;
                sheet全体.Columns[Mc表1_点数].Editor = W_Ne;

                // With no rows yet, this reads (0 / 0).
                Ms検索件数表示 = "検索条件設定 (" + sheet全体.MaxRows + " / " + sheet全体.MaxRows + ")";

                if (Msタイトル == "傷病名画面" || Msタイトル == "修飾語画面")
                {
                    groupBox検索.Text = Ms検索件数表示 + "　「全角カナ検索を行います。」";
                }
                else
                {
                    groupBox検索.Text = Ms検索件数表示 + "　「半角カナ検索を行います。」";
                }

                //シート保護
                sheet全体.Protect = true;

                //ビジュアルオン
                workBook編集.Visible = true;
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(Name + "一覧表示_全体_初期", ex.Message);
            }
        }

        /// <summary>
        /// Gives each category column 0 to 11 its own ComboBoxEditor. 共通部品.cellコンボBox設定 fills it
        /// from the matching 共定.分類 table, and the switch case for each column uses the constant of
        /// the same number.
        /// </summary>
        private void 一覧表示_全体_初期分類()
        {
            try
            {
                int x;
                for (x = 0; x <= Mc表1_分類なし; x++)
                {
                    GrapeCity.Win.ElTabelle.Editors.ComboBoxEditor Ce = new GrapeCity.Win.ElTabelle.Editors.ComboBoxEditor();
                    Ce.Items.Clear();
                    // Shows up to 10 items before scrolling; 10 is the value of Mc表1_分類指導.
                    Ce.MaxDropDownItems = Mc表1_分類指導;

                    switch (x)
                    {
                        case Mc表1_分類内服:
                            共通部品.cellコンボBox設定(ref Ce, 共定.分類内服);
                            break;

                        case Mc表1_分類頓服:
                            共通部品.cellコンボBox設定(ref Ce, 共定.分類頓服);
                            break;

                        case Mc表1_分類外用:
                            共通部品.cellコンボBox設定(ref Ce, 共定.分類外用);
                            break;

                        case Mc表1_分類注射:
                            共通部品.cellコンボBox設定(ref Ce, 共定.分類注射);
                            break;

                        case Mc表1_分類画像:
                            共通部品.cellコンボBox設定(ref Ce, 共定.分類画像);
                            break;

                        case Mc表1_分類生体:
                            共通部品.cellコンボBox設定(ref Ce, 共定.分類生体);
                            break;

                        case Mc表1_分類処置:
                            共通部品.cellコンボBox設定(ref Ce, 共定.分類処置);
                            break;

                        case Mc表1_分類リハ:
                            共通部品.cellコンボBox設定(ref Ce, 共定.分類リハ);
                            break;

                        case Mc表1_分類材料:
                            共通部品.cellコンボBox設定(ref Ce, 共定.分類材料);
                            break;

                        case Mc表1_分類手技:
                            共通部品.cellコンボBox設定(ref Ce, 共定.分類手技);
                            break;

                        case Mc表1_分類指導:
                            共通部品.cellコンボBox設定(ref Ce, 共定.分類指導);
                            break;

                        case Mc表1_分類なし:
                            共通部品.cellコンボBox設定(ref Ce, 共定.分類なし);
                            break;
                    }
                    // The editor cannot be typed in; only list items can be picked.
                    Ce.Editable = false;
                    sheet全体.Columns[x].Editor = Ce;
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(Name + "一覧表示_全体_初期分類", ex.Message);
            }
        }

        /// <summary>
        /// Fills sheet全体 with the entries of Mkマスタ whose kana contains the search text, after
        /// optional filters, and sets each cell's lock and colour. It first counts matches and asks
        /// before showing more than 1000. It then adds rows one by one, writing the Mkマスタ index
        /// into Mc表1_表示順 so that each row can be traced back. Mbl表示Flg is false throughout, so the
        /// cell writes do not reach データ取得_Sheet.
        /// </summary>
        private void 一覧表示_全体()
        {
            // b1 is only a constant true used in comparisons below.
            bool b1 = true;

            try
            {
                Mbl表示Flg = false;
                workBook編集.Visible = false;

                int x;
                int y;
                int i;
                int m;
                bool bl;
                bool b2;
                bool b3;
                string W_Ms = "";
                // Current time in the YYYYMMDDHHMMSSMMM layout. Its first eight characters are
                // compared with expiry values to colour expired rows.
                string W_Ms2 = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);
                y = 0;
                m = 0;
                // Counting pass. An empty search box matches every entry, because IndexOf of an
                // empty string returns 0.
                for (x = 0; x < Mkマスタ.Length; x++)
                {
                    i = Mkマスタ[x].N04_カナ.IndexOf(textBox検索条件.Text);
                    if (i > -1)
                    {
                        m += 1;
                    }
                }
                bl = false;
                // The prompt appears for more than 1000 matches. It is skipped on the procedure
                // screen when a radio button other than 全件 is checked, and also when 選択データのみ is
                // checked. The count m itself ignores those filters.
                if (m > 1000)
                {
                    bl = true;
                }
                if (Msタイトル == "診療行為画面" & radioButton1.Checked != b1)
                {
                    bl = false;
                }
                if (checkBox選択データ.Checked)
                {
                    bl = false;
                }
                if (bl)
                {
                    W_Ms = "表示対象件数が多いため処理に時間がかかります。\n";
                    W_Ms += "処理を続行しますか？\n\n";
                    W_Ms = W_Ms + "（件数 = " + m + " )";
                    DialogResult W_Dr = MessageBox.Show(W_Ms, "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    // On No, the old rows stay on screen, the caption is rebuilt from their count,
                    // and the display guard is restored.
                    if (W_Dr == DialogResult.No)
                    {
                        Ms検索件数表示 = "検索条件設定 (" + sheet全体.MaxRows + " / " + sheet全体.MaxRows + ")";
                        groupBox検索.Text = Ms検索件数表示;
                        workBook編集.Visible = true;
                        Mbl表示Flg = true;
                        return;
                    }
                }


                // Date editor with the yyyy/MM/dd format. It is attached below only to the expiry
                // cell of editable user-added rows.
                GrapeCity.Win.ElTabelle.Editors.DateEditor W_De = new GrapeCity.Win.ElTabelle.Editors.DateEditor();
                W_De.Format = new GrapeCity.Win.ElTabelle.Editors.DateFormat("yyyy/MM/dd", "", "");
                W_De.DisplayFormat = new GrapeCity.Win.ElTabelle.Editors.DateDisplayFormat("yyyy/MM/dd", "", "");
                W_De.ShowDropDown = GrapeCity.Win.ElTabelle.Visibility.WhenFocused;

                // Clears the old rows. From here y is the next sheet row, while x runs over Mkマスタ.
                sheet全体.MaxRows = 0;
                y = 0;
                for (x = 0; x < Mkマスタ.Length; x++)
                {
                    b2 = true;
                    // Main pass. It repeats the kana test of the counting pass, and then 選択データのみ
                    // keeps only entries with at least one category filled; a null or empty
                    // category counts as unset.
                    i = Mkマスタ[x].N04_カナ.IndexOf(textBox検索条件.Text);

                    if (i <= -1)
                    {
                        b2 = false;
                    }
                    else if (checkBox選択データ.Checked)
                    {
                        // 選択データのみチェック

                        b2 = false;

                        // 分類のいずれかに入っているか判別

                        if ((Mkマスタ[x].N21_分類内服 != "" & Mkマスタ[x].N21_分類内服 != null) | (Mkマスタ[x].N22_分類頓服 != "" & Mkマスタ[x].N22_分類頓服 != null) | (Mkマスタ[x].N23_分類外用 != "" & Mkマスタ[x].N23_分類外用 != null) | (Mkマスタ[x].N24_分類注射 != "" & Mkマスタ[x].N24_分類注射 != null) | (Mkマスタ[x].N25_分類画像 != "" & Mkマスタ[x].N25_分類画像 != null) | (Mkマスタ[x].N26_分類生体 != "" & Mkマスタ[x].N26_分類生体 != null) | (Mkマスタ[x].N27_分類処置 != "" & Mkマスタ[x].N27_分類処置 != null) | (Mkマスタ[x].N28_分類リハ != "" & Mkマスタ[x].N28_分類リハ != null) | (Mkマスタ[x].N29_分類材料 != "" & Mkマスタ[x].N29_分類材料 != null) | (Mkマスタ[x].N30_分類手技 != "" & Mkマスタ[x].N30_分類手技 != null) | (Mkマスタ[x].N31_分類指導 != "" & Mkマスタ[x].N31_分類指導 != null) | (Mkマスタ[x].N32_分類なし != "" & Mkマスタ[x].N32_分類なし != null))
                        {
                            b2 = true;
                        }
                    }

                    // b2 is true here only for entries that passed the kana test and the
                    // selected-only test.
                    if (b2 == b1)
                    {
                        // Procedure screen only: the checked radio button narrows by category. For
                        // master entries, the code passed ('700' for 画像 and so on) is compared
                        // with the source record's 点数欄集計先識別. For user-added entries, the category
                        // field is checked instead, so a user entry shows under 画像 only when its
                        // 画像 category is set.
                        if (Msタイトル == "診療行為画面")
                        {
                            if (radioButton1.Checked)
                            {
                                // With 全件, no code is compared and the category argument is
                                // non-empty, so every entry passes. The call is still made because
                                // it fills wk点数欄集計先識別_入院外, which is written to the 点数欄集計先識別 column
                                // below.
                                b2 = 一覧表示_全体_検索絞込み判定(x, "", "全体");
                            }
                            if (radioButton2.Checked)
                            {
                                b2 = 一覧表示_全体_検索絞込み判定(x, "700", Mkマスタ[x].N25_分類画像);
                            }
                            if (radioButton3.Checked)
                            {
                                b2 = 一覧表示_全体_検索絞込み判定(x, "600", Mkマスタ[x].N26_分類生体);
                            }
                            if (radioButton4.Checked)
                            {
                                b2 = 一覧表示_全体_検索絞込み判定(x, "400", Mkマスタ[x].N27_分類処置);
                            }
                            if (radioButton5.Checked)
                            {
                                b2 = 一覧表示_全体_検索絞込み判定(x, "800", Mkマスタ[x].N28_分類リハ);
                            }
                            if (radioButton6.Checked)
                            {
                                // 手技 accepts either code 300 or code 331. The row is dropped only
                                // when both calls reject it; otherwise b2 keeps its earlier true.
                                b3 = 一覧表示_全体_検索絞込み判定(x, "300", Mkマスタ[x].N30_分類手技);
                                bool b3a = 一覧表示_全体_検索絞込み判定(x, "331", Mkマスタ[x].N30_分類手技);
                                if (!b3 & !b3a)
                                {
                                    b2 = false;
                                }
                            }
                            if (radioButton7.Checked)
                            {
                                b2 = 一覧表示_全体_検索絞込み判定(x, "130", Mkマスタ[x].N31_分類指導);
                            }
                        }

                        if (b2)
                        {
                            // The row count grows by one for each accepted entry, so sheet row y
                            // and Mkマスタ index x drift apart as soon as any entry is skipped.
                            // Mc表1_表示順 keeps the link between them.
                            sheet全体.MaxRows += 1;

                            // Each screen fills only the columns it shows; its hidden columns stay
                            // empty on the row.
                            switch (Msタイトル)
                            {
                                case "医薬品画面":
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類内服, y, Mkマスタ[x].N21_分類内服);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類頓服, y, Mkマスタ[x].N22_分類頓服);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類外用, y, Mkマスタ[x].N23_分類外用);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類注射, y, Mkマスタ[x].N24_分類注射);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類画像, y, Mkマスタ[x].N25_分類画像);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類生体, y, Mkマスタ[x].N26_分類生体);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類処置, y, Mkマスタ[x].N27_分類処置);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類リハ, y, Mkマスタ[x].N28_分類リハ);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類材料, y, Mkマスタ[x].N29_分類材料);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_単位, y, Mkマスタ[x].N05_単位ORコメント);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_点数, y, Mkマスタ[x].N06_点数);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_麻毒, y, Mkマスタ[x].N07_麻毒);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_剤型, y, Mkマスタ[x].N08_剤型);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_経過措置年月日, y, 共通処理.書式設定_年月日(Mkマスタ[x].N09_経過措置年月日));
                                    break;

                                case "診療行為画面":
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類画像, y, Mkマスタ[x].N25_分類画像);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類生体, y, Mkマスタ[x].N26_分類生体);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類処置, y, Mkマスタ[x].N27_分類処置);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類リハ, y, Mkマスタ[x].N28_分類リハ);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類手技, y, Mkマスタ[x].N30_分類手技);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類指導, y, Mkマスタ[x].N31_分類指導);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_点数, y, Mkマスタ[x].N06_点数);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_経過措置年月日, y, 共通処理.書式設定_年月日(Mkマスタ[x].N09_経過措置年月日));
                                    // Filled only by the 一覧表示_全体_検索絞込み判定 call made earlier in this
                                    // same pass. A user-added entry has no source record, so it
                                    // shows whatever its own record holds.
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_点数欄集計先識別, y, Mkマスタ[x].wk点数欄集計先識別_入院外);
                                    break;

                                case "特定機材画面":
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類画像, y, Mkマスタ[x].N25_分類画像);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類生体, y, Mkマスタ[x].N26_分類生体);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類処置, y, Mkマスタ[x].N27_分類処置);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類材料, y, Mkマスタ[x].N29_分類材料);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_単位, y, Mkマスタ[x].N05_単位ORコメント);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_点数, y, Mkマスタ[x].N06_点数);
                                    break;

                                case "傷病名画面":
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類なし, y, Mkマスタ[x].N32_分類なし);
                                    break;

                                case "修飾語画面":
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類なし, y, Mkマスタ[x].N32_分類なし);
                                    break;

                                case "用法画面":
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_コメント, y, Mkマスタ[x].N05_単位ORコメント);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類内服, y, Mkマスタ[x].N21_分類内服);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類頓服, y, Mkマスタ[x].N22_分類頓服);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類外用, y, Mkマスタ[x].N23_分類外用);
                                    break;

                                case "自費画面":
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_分類なし, y, Mkマスタ[x].N32_分類なし);
                                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_点数, y, Mkマスタ[x].N06_点数);
                                    break;

                                default:
                                    break;
                            }

                            // Name, kana, code and 元名称 are written on every screen. 元名称 is empty
                            // for user-added entries, and later code tests exactly that to tell
                            // them apart from master entries.
                            共通部品.Sheet項目設定(ref sheet全体, Mc表1_表示名, y, Mkマスタ[x].N03_表示名);
                            共通部品.Sheet項目設定(ref sheet全体, Mc表1_カナ, y, Mkマスタ[x].N04_カナ);
                            共通部品.Sheet項目設定(ref sheet全体, Mc表1_コード, y, Mkマスタ[x].N01_コード);
                            共通部品.Sheet項目設定(ref sheet全体, Mc表1_元名称, y, Mkマスタ[x].N02_元名称);
                            // The Mkマスタ index, zero-padded: entry 42 is written as 00042.
                            // データ取得_Sheet and button行削除_Click read it back with int.Parse.
                            W_Ms = string.Format("{0:00000}", x);
                            共通部品.Sheet項目設定(ref sheet全体, Mc表1_表示順, y, W_Ms);

                            // Cell state is set only on visible columns; hidden ones keep the
                            // sheet defaults.
                            for (i = 0; i < sheet全体.MaxColumns; i++)
                            {
                                if (sheet全体.Columns[i].Hidden == false)
                                {
                                    // Cells become locked and yellow in three cases: every cell in
                                    // read-only mode, the 元名称 column always, and, for master
                                    // entries (non-empty 元名称), every data column except 表示名, カナ
                                    // and コメント. On a master entry the user can therefore rename,
                                    // change the kana and comment, and toggle categories. A
                                    // user-added entry can be edited in all its data columns.
                                    if (Mbl排他Flg == true | i == Mc表1_元名称 | (Mkマスタ[x].N02_元名称 != "" & i > Mc表1_分類なし & i != Mc表1_表示名 & i != Mc表1_コメント & i != Mc表1_カナ))
                                    {
                                        sheet全体.SetCellInfo(i, y, GrapeCity.Win.ElTabelle.CellInfo.Protect, true);
                                        sheet全体.SetCellInfo(i, y, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LemonChiffon);
                                    }
                                    else
                                    {

                                        // Category cells are locked too, but coloured green. They
                                        // change by clicking, which sheet全体_Click handles as a
                                        // toggle, not by typing.
                                        switch (i)
                                        {
                                            case Mc表1_分類内服:
                                            case Mc表1_分類頓服:
                                            case Mc表1_分類外用:
                                            case Mc表1_分類注射:
                                            case Mc表1_分類画像:
                                            case Mc表1_分類生体:
                                            case Mc表1_分類処置:
                                            case Mc表1_分類リハ:
                                            case Mc表1_分類材料:
                                            case Mc表1_分類手技:
                                            case Mc表1_分類指導:
                                            case Mc表1_分類なし:
                                                sheet全体.SetCellInfo(i, y, GrapeCity.Win.ElTabelle.CellInfo.Protect, true);
                                                sheet全体.SetCellInfo(i, y, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LightGreen);
                                                break;
                                        }
                                        if (Msタイトル == "用法画面" & i == Mc表1_表示名)
                                        {
                                            if (Mkマスタ[x].N02_元名称 != "")
                                            {
                                                sheet全体.SetCellInfo(i, y, GrapeCity.Win.ElTabelle.CellInfo.Protect, true);
                                                sheet全体.SetCellInfo(i, y, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LemonChiffon);
                                            }
                                        }
                                    }

                                    // Expired entries: when an expiry value is set and, read as an
                                    // eight-digit number, is below today's date part of W_Ms2, the
                                    // category and expiry cells turn pink. This overrides the
                                    // yellow or green set above but not the lock.
                                    if (Mkマスタ[x].N09_経過措置年月日 != null)
                                    {
                                        if (Mkマスタ[x].N09_経過措置年月日 != "")
                                        {
                                            switch (i)
                                            {
                                                case Mc表1_分類内服:
                                                case Mc表1_分類頓服:
                                                case Mc表1_分類外用:
                                                case Mc表1_分類注射:
                                                case Mc表1_分類画像:
                                                case Mc表1_分類生体:
                                                case Mc表1_分類処置:
                                                case Mc表1_分類リハ:
                                                case Mc表1_分類材料:
                                                case Mc表1_分類手技:
                                                case Mc表1_分類指導:
                                                case Mc表1_分類なし:
                                                case Mc表1_経過措置年月日:
                                                    // An expiry one day before today gives the smaller
                                                    // eight-digit number, so its cells turn pink; an
                                                    // expiry equal to today does not.
                                                    if (int.Parse(Mkマスタ[x].N09_経過措置年月日) < int.Parse(W_Ms2.Substring(0, 8)))
                                                    {
                                                        sheet全体.SetCellInfo(i, y, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LightPink);
                                                    }
                                                    break;
                                            }
                                        }
                                    }

                                    // Resets the text colour on every visible cell of the row.
                                    sheet全体.SetCellInfo(i, y, GrapeCity.Win.ElTabelle.CellInfo.ForeColor, Color.Black);

                                    // Only editable user-added rows get the date editor on their
                                    // expiry cell; master rows keep the plain display.
                                    if (Mbl排他Flg == false & (Mkマスタ[x].N02_元名称 == "" | Mkマスタ[x].N02_元名称 == null))
                                    {
                                        if (i == Mc表1_経過措置年月日)
                                        {
                                            sheet全体.SetCellInfo(i, y, GrapeCity.Win.ElTabelle.CellInfo.Editor, W_De);
                                        }
                                    }
                                }
                            }

                            y += 1;
                        }
                    }
                }

                //セル枠　再描画
                if (sheet全体.MaxRows > 0)
                {
                    // Grid lines are drawn once over the whole filled range. button行追加_Click draws
                    // them separately for each row it adds.
                    sheet全体.SetBorder(new GrapeCity.Win.ElTabelle.Range(0, 0, sheet全体.MaxColumns - 1, sheet全体.MaxRows - 1), new GrapeCity.Win.ElTabelle.BorderLine(Color.Gray, GrapeCity.Win.ElTabelle.BorderLineStyle.Thin), GrapeCity.Win.ElTabelle.Borders.All);
                }

                initial_num_of_row = this.sheet全体.Rows.Count;

                Ms検索件数表示 = "検索条件設定 (" + sheet全体.MaxRows + " / " + sheet全体.MaxRows + ")";
                groupBox検索.Text = Ms検索件数表示;

                workBook編集.Visible = true;

                Mbl表示Flg = true;
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(Name + "一覧表示_全体", ex.Message);
            }
        }

        /// <summary>
        /// Procedure-screen filter for Mkマスタ[ViIdx]. A master entry (non-empty 元名称) is looked up by
        /// code in the source master 共変.厚診. The first match copies its 点数欄集計先識別_入院外 into the
        /// entry's wk field, and the entry is rejected when Vs区分 is given and differs. A master
        /// entry with no matching code passes. A user-added entry passes only when Vs分類 is
        /// non-empty. For example, with Vs区分 '600', a master entry whose source record has '700'
        /// returns false.
        /// </summary>
        private bool 一覧表示_全体_検索絞込み判定(int ViIdx, string Vs区分, string Vs分類)
        {
            try
            {
                int y, i;
                bool b2 = true;

                y = ViIdx;

                if (Mkマスタ[y].N02_元名称 != "")
                {
                    for (i = 0; i < 共変.厚診.Length; i++)
                    {
                        if (Mkマスタ[y].N01_コード == 共変.厚診[i].N003_診療行為ｺｰﾄﾞ)
                        {

                            Mkマスタ[y].wk点数欄集計先識別_入院外 = 共変.厚診[i].N015_点数欄集計先識別_入院外;
                            if (Vs区分 != "" && 共変.厚診[i].N015_点数欄集計先識別_入院外 != Vs区分)
                            {
                                b2 = false;
                            }
                            break;
                        }
                    }
                }
                else
                {
                    if (Vs分類 == "" | Vs分類 == null)
                    {
                        b2 = false;
                    }
                }
                return b2;
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(Name + "一覧表示_全体_検索絞込み判定", ex.Message);

                // Any exception is reported, and the entry is left out of the list.
                return false;
            }
        }

        /// <summary>
        /// Builds Mkマスタ for the current screen from two parts. One is the source master (厚医, 厚診 and
        /// so on), loaded only if it is not yet in memory. The other is the saved master (マ医, マ診
        /// and so on), re-read from CSV every time. Source entries come first, then saved entries
        /// whose 元名称 is empty, which are the user-added ones. A merge step then carries the user's
        /// settings onto the source entries, and out-of-range expiry values are replaced by a fixed
        /// fallback. The self-pay screen has no source master and copies its saved master as it is.
        /// </summary>
        private void 一覧表示_全体_データ作成()
        {
            try
            {
                int x = 0;
                int y;
                int m = 0;

                switch (Msタイトル)
                {
                    case "医薬品画面":
                        // The source master is read only when it is still null, so a copy already
                        // held in 共変 is reused. The saved master below is re-read on every call.
                        if (共変.厚医 == null)
                        {
                            共通処理F.CsvRead(1);
                        }

                        共通処理F.CsvRead(103);

                        x = 0;
                        y = 0;
                        // Counting pass that sizes the array. It counts source entries whose 変更区分
                        // is neither 1 nor 9, plus saved entries with an empty 元名称. The filling
                        // pass below uses exactly the same tests, so both must change together or
                        // the array size will not match.
                        for (m = 0; m < 共変.厚医.Length; m++)
                        {
                            if (共変.厚医[m].N01_変更区分 != "1" & 共変.厚医[m].N01_変更区分 != "9")
                            {
                                y += 1;
                            }
                        }
                        for (m = 0; m < 共変.マ医.Length; m++)
                        {
                            if (共変.マ医[m].N02_元名称 == "")
                            {
                                y += 1;
                            }
                        }
                        // Slots of the new array are filled field by field below, which relies on
                        // 共構_マスタ being a value type whose slots start as empty records.
                        Mkマスタ = new 共構_マスタ[y];

                        x = 0;
                        y = 0;
                        for (m = 0; m < 共変.厚医.Length; m++)
                        {
                            if (共変.厚医[m].N01_変更区分 != "1" & 共変.厚医[m].N01_変更区分 != "9")
                            {
                                Mkマスタ[y].N01_コード = 共変.厚医[m].N03_医薬品ｺｰﾄﾞ;
                                Mkマスタ[y].N02_元名称 = 共変.厚医[m].N05_医薬品名_漢字名称;
                                Mkマスタ[y].N03_表示名 = 共変.厚医[m].N05_医薬品名_漢字名称;
                                Mkマスタ[y].N04_カナ = 共変.厚医[m].N07_医薬品名_ｶﾅ名称;
                                Mkマスタ[y].N05_単位ORコメント = 共変.厚医[m].N10_単位_漢字名称;
                                Mkマスタ[y].N06_点数 = 共変.厚医[m].N12_金額1_現金額;
                                Mkマスタ[y].N09_経過措置年月日 = 共変.厚医[m].N34_経過措置年月日;

                                // Maps the source's one-character 麻毒 and 剤型 codes to the 共定 list
                                // items whose first character equals the code. Items 1 to 6 are
                                // tried, so both lists must have at least seven items. A later
                                // match overwrites an earlier one, and without any match the field
                                // stays unset.
                                for (x = 1; x < 7; x++)
                                {
                                    if (共定.麻毒[x].Substring(0, 1) == 共変.厚医[m].N14_麻毒区分)
                                    {
                                        Mkマスタ[y].N07_麻毒 = 共定.麻毒[x];
                                    }
                                    if (共定.剤型[x].Substring(0, 1) == 共変.厚医[m].N28_剤型)
                                    {
                                        Mkマスタ[y].N08_剤型 = 共定.剤型[x];
                                    }
                                }
                                y += 1;
                            }
                        }
                        // User-added saved entries are copied whole, including their categories,
                        // orders and sub-categories.
                        for (m = 0; m < 共変.マ医.Length; m++)
                        {
                            if (共変.マ医[m].N02_元名称 == "")
                            {
                                Mkマスタ[y] = 共変.マ医[m];
                                y += 1;
                            }
                        }
                        break;

                    case "診療行為画面":
                        if (共変.厚診 == null)
                        {
                            共通処理F.CsvRead(2);
                        }

                        共通処理F.CsvRead(104);

                        x = 0;
                        y = 0;
                        for (m = 0; m < 共変.厚診.Length; m++)
                        {
                            // By operator precedence this reads as: (変更区分 is neither 1 nor 9) and
                            // (病院診療所区分 is 0, or equals the first character of the facility's
                            // 診療所病院区分 in 共変.マ医療機関[0]). This holds because & and | bind tighter
                            // than &&. The counting pass above must use the identical test.
                            if (共変.厚診[m].N001_変更区分 != "1" & 共変.厚診[m].N001_変更区分 != "9" && 共変.厚診[m].N019_病院診療所区分 == "0" | 共変.厚診[m].N019_病院診療所区分 == 共変.マ医療機関[0].N10_診療所病院区分.Substring(0, 1))
                            {
                                y += 1;
                            }
                        }
                        for (m = 0; m < 共変.マ診.Length; m++)
                        {
                            if (共変.マ診[m].N02_元名称 == "")
                            {
                                y += 1;
                            }
                        }
                        Mkマスタ = new 共構_マスタ[y];

                        x = 0;
                        y = 0;
                        for (m = 0; m < 共変.厚診.Length; m++)
                        {
                            if (共変.厚診[m].N001_変更区分 != "1" & 共変.厚診[m].N001_変更区分 != "9" && 共変.厚診[m].N019_病院診療所区分 == "0" | 共変.厚診[m].N019_病院診療所区分 == 共変.マ医療機関[0].N10_診療所病院区分.Substring(0, 1))
                            {
                                Mkマスタ[y].N01_コード = 共変.厚診[m].N003_診療行為ｺｰﾄﾞ;
                                Mkマスタ[y].N02_元名称 = 共変.厚診[m].N005_診療行為略称名称_漢字名称;
                                Mkマスタ[y].N03_表示名 = 共変.厚診[m].N005_診療行為略称名称_漢字名称;
                                Mkマスタ[y].N04_カナ = 共変.厚診[m].N007_診療行為略称名称_ｶﾅ名称;
                                Mkマスタ[y].N06_点数 = 共変.厚診[m].N012_点数_現点数;
                                Mkマスタ[y].N09_経過措置年月日 = 共変.厚診[m].N088_廃止年月日;
                                Mkマスタ[y].N05_単位ORコメント = 共変.厚診[m].N010_ﾃﾞｰﾀ規格_漢字名称;
                                // The procedure screen also carries the quantity flag, the lower
                                // and upper step values, the inclusion flag and the day count. The
                                // merge step copies these from the source onto the saved record as
                                // well.
                                Mkマスタ[y].N71_数量フラグ = 共変.厚診[m].N008_ﾃﾞｰﾀ規格ｺｰﾄﾞ;
                                Mkマスタ[y].N72_下限値 = 共変.厚診[m].N031_きざみ値_下限値;
                                Mkマスタ[y].N73_上限値 = 共変.厚診[m].N032_きざみ値_上限値;
                                Mkマスタ[y].N74_包括対象 = 共変.厚診[m].N016_包括対象検査;
                                Mkマスタ[y].N75_実日数 = 共変.厚診[m].N027_実日数;
                                y += 1;
                            }
                        }
                        for (m = 0; m < 共変.マ診.Length; m++)
                        {
                            if (共変.マ診[m].N02_元名称 == "")
                            {
                                Mkマスタ[y] = 共変.マ診[m];
                                y += 1;
                            }
                        }
                        break;

                    case "特定機材画面":
                        if (共変.厚特 == null)
                        {
                            共通処理F.CsvRead(3);
                        }

                        共通処理F.CsvRead(105);

                        x = 0;
                        y = 0;
                        for (m = 0; m < 共変.厚特.Length; m++)
                        {
                            if (共変.厚特[m].N01_変更区分 != "1" & 共変.厚特[m].N01_変更区分 != "9")
                            {
                                y += 1;
                            }
                        }
                        for (m = 0; m < 共変.マ特.Length; m++)
                        {
                            if (共変.マ特[m].N02_元名称 == "")
                            {
                                y += 1;
                            }
                        }
                        Mkマスタ = new 共構_マスタ[y];

                        x = 0;
                        y = 0;
                        for (m = 0; m < 共変.厚特.Length; m++)
                        {
                            if (共変.厚特[m].N01_変更区分 != "1" & 共変.厚特[m].N01_変更区分 != "9")
                            {
                                Mkマスタ[y].N01_コード = 共変.厚特[m].N03_特定器材ｺｰﾄﾞ;
                                Mkマスタ[y].N02_元名称 = 共変.厚特[m].N05_特定器材名_漢字名称;
                                Mkマスタ[y].N03_表示名 = 共変.厚特[m].N05_特定器材名_漢字名称;
                                Mkマスタ[y].N04_カナ = 共変.厚特[m].N07_特定器材名_ｶﾅ名称;
                                Mkマスタ[y].N05_単位ORコメント = 共変.厚特[m].N10_単位_漢字名称;
                                Mkマスタ[y].N06_点数 = 共変.厚特[m].N12_金額1_現金額;
                                y += 1;
                            }
                        }
                        for (m = 0; m < 共変.マ特.Length; m++)
                        {
                            if (共変.マ特[m].N02_元名称 == "")
                            {
                                Mkマスタ[y] = 共変.マ特[m];
                                y += 1;
                            }
                        }
                        break;

                    case "傷病名画面":
                        if (共変.厚傷 == null)
                        {
                            共通処理F.CsvRead(4);
                        }

                        共通処理F.CsvRead(106);

                        x = 0;
                        y = 0;
                        for (m = 0; m < 共変.厚傷.Length; m++)
                        {
                            if (共変.厚傷[m].N01_変更区分 != "1" & 共変.厚傷[m].N01_変更区分 != "9")
                            {
                                y += 1;
                            }
                        }
                        for (m = 0; m < 共変.マ傷.Length; m++)
                        {
                            if (共変.マ傷[m].N02_元名称 == "")
                            {
                                y += 1;
                            }
                        }
                        Mkマスタ = new 共構_マスタ[y];

                        x = 0;
                        y = 0;
                        for (m = 0; m < 共変.厚傷.Length; m++)
                        {
                            if (共変.厚傷[m].N01_変更区分 != "1" & 共変.厚傷[m].N01_変更区分 != "9")
                            {
                                Mkマスタ[y].N01_コード = 共変.厚傷[m].N03_傷病名ｺｰﾄﾞ;
                                Mkマスタ[y].N02_元名称 = 共変.厚傷[m].N08_傷病名称_省略名称;
                                Mkマスタ[y].N03_表示名 = 共変.厚傷[m].N08_傷病名称_省略名称;
                                Mkマスタ[y].N04_カナ = 共変.厚傷[m].N10_傷病名称_ｶﾅ名称;
                                y += 1;
                            }
                        }
                        for (m = 0; m < 共変.マ傷.Length; m++)
                        {
                            if (共変.マ傷[m].N02_元名称 == "")
                            {
                                Mkマスタ[y] = 共変.マ傷[m];
                                y += 1;
                            }
                        }
                        break;

                    case "修飾語画面":
                        if (共変.厚修 == null)
                        {
                            共通処理F.CsvRead(5);
                        }

                        共通処理F.CsvRead(107);

                        x = 0;
                        y = 0;
                        for (m = 0; m < 共変.厚修.Length; m++)
                        {
                            if (共変.厚修[m].N01_変更区分 != "1" & 共変.厚修[m].N01_変更区分 != "9")
                            {
                                y += 1;
                            }
                        }
                        for (m = 0; m < 共変.マ修.Length; m++)
                        {
                            if (共変.マ修[m].N02_元名称 == "")
                            {
                                y += 1;
                            }
                        }
                        Mkマスタ = new 共構_マスタ[y];

                        x = 0;
                        y = 0;
                        for (m = 0; m < 共変.厚修.Length; m++)
                        {
                            if (共変.厚修[m].N01_変更区分 != "1" & 共変.厚修[m].N01_変更区分 != "9")
                            {
                                Mkマスタ[y].N01_コード = 共変.厚修[m].N03_修飾語ｺｰﾄﾞ;
                                Mkマスタ[y].N02_元名称 = 共変.厚修[m].N07_修飾語名称_漢字名称;
                                Mkマスタ[y].N03_表示名 = 共変.厚修[m].N07_修飾語名称_漢字名称;
                                Mkマスタ[y].N04_カナ = 共変.厚修[m].N10_修飾語名称_ｶﾅ名称;
                                y += 1;
                            }
                        }
                        for (m = 0; m < 共変.マ修.Length; m++)
                        {
                            if (共変.マ修[m].N02_元名称 == "")
                            {
                                Mkマスタ[y] = 共変.マ修[m];
                                y += 1;
                            }
                        }
                        break;

                    case "用法画面":
                        // On the usage screen, both the source 元用 and the saved master are re-read
                        // every time. There is no change-code filter, so every source row is
                        // included.
                        共通処理F.CsvRead(7);
                        共通処理F.CsvRead(109);

                        x = 0;
                        y = 0;
                        for (m = 0; m < 共変.元用.Length; m++)
                        {
                            y += 1;
                        }
                        for (m = 0; m < 共変.マ用.Length; m++)
                        {
                            if (共変.マ用[m].N02_元名称 == "")
                            {
                                y += 1;
                            }
                        }
                        Mkマスタ = new 共構_マスタ[y];

                        x = 0;
                        y = 0;
                        for (m = 0; m < 共変.元用.Length; m++)
                        {
                            Mkマスタ[y].N01_コード = 共変.元用[m].N01_コード;
                            Mkマスタ[y].N02_元名称 = 共変.元用[m].N02_用法;
                            Mkマスタ[y].N03_表示名 = 共変.元用[m].N02_用法;
                            Mkマスタ[y].N04_カナ = 共変.元用[m].N03_カナ;
                            y += 1;
                        }
                        for (m = 0; m < 共変.マ用.Length; m++)
                        {
                            if (共変.マ用[m].N02_元名称 == "")
                            {
                                Mkマスタ[y] = 共変.マ用[m];
                                y += 1;
                            }
                        }
                        break;

                    case "自費画面":
                        共通処理F.CsvRead(108);

                        // Self-pay has no source master: every saved entry is taken as it is, and
                        // the merge step below is skipped.
                        Mkマスタ = new 共構_マスタ[共変.マ自.Length];
                        Array.Copy(共変.マ自, Mkマスタ, 共変.マ自.Length);
                        break;
                    default:
                        break;
                }

                // Merge step. For each source entry (N02_元名称 non-empty), the first saved record of
                // a source entry (N02_元名称 non-empty too, so not a row the user added or copied)
                // with the same code replaces it. Name, kana, score, limits, flags and date
                // are then taken back from the source, while categories, display orders and
                // sub-categories stay from the saved record. N02_元名称 is set to the source display
                // name, so the entry still counts as a master entry.
                if (Msタイトル != "自費画面")
                {

                    // m is the number of saved entries scanned for each source entry in the merge.
                    switch (Msタイトル)
                    {
                        case "医薬品画面":
                            m = 共変.マ医.Length;
                            break;

                        case "診療行為画面":
                            m = 共変.マ診.Length;
                            break;

                        case "特定機材画面":
                            m = 共変.マ特.Length;
                            break;

                        case "傷病名画面":
                            m = 共変.マ傷.Length;
                            break;

                        case "修飾語画面":
                            m = 共変.マ修.Length;
                            break;

                        case "自費画面":
                            m = 共変.マ自.Length;
                            break;

                        case "用法画面":
                            m = 共変.マ用.Length;
                            break;
                        default:
                            break;
                    }
                    for (x = 0; x < Mkマスタ.Length; x++)
                    {
                        // mk1 and mk2 are copies of the entry. Blanking mk1's code leaves Mkマスタ[x]
                        // untouched.
                        共構_マスタ mk1 = Mkマスタ[x];
                        共構_マスタ mk2 = Mkマスタ[x];
                        mk1.N01_コード = "";

                        for (y = 0; y < m; y++)
                        {
                            switch (Msタイトル)
                            {
                                case "医薬品画面":
                                    mk1 = 共変.マ医[y];
                                    break;

                                case "診療行為画面":
                                    mk1 = 共変.マ診[y];
                                    break;

                                case "特定機材画面":
                                    mk1 = 共変.マ特[y];
                                    break;

                                case "傷病名画面":
                                    mk1 = 共変.マ傷[y];
                                    break;

                                case "修飾語画面":
                                    mk1 = 共変.マ修[y];
                                    break;

                                case "自費画面":
                                    mk1 = 共変.マ自[y];
                                    break;

                                case "用法画面":
                                    mk1 = 共変.マ用[y];
                                    break;
                                default:
                                    break;
                            }
                            // A match needs equal codes and a non-empty 元名称 on both records.
                            // User-added entries therefore never match and never take another
                            // record's settings, and the break below makes the first matching
                            // saved record win.
                            if (Mkマスタ[x].N01_コード == mk1.N01_コード & Mkマスタ[x].N02_元名称 != "" & mk1.N02_元名称 != "")
                            {
                                mk2 = Mkマスタ[x];
                                Mkマスタ[x] = mk1;

                                Mkマスタ[x].N02_元名称 = mk2.N03_表示名;
                                Mkマスタ[x].N04_カナ = mk2.N04_カナ;
                                Mkマスタ[x].N06_点数 = mk2.N06_点数;
                                // On the usage screen N05 is the user's comment, so it stays from
                                // the saved record; on the other screens N05 is the unit and is
                                // refreshed from the source. 麻毒, 剤型 and 表示名 are not in this list,
                                // so they keep their saved values.
                                if (Msタイトル != "用法画面")
                                {
                                    Mkマスタ[x].N05_単位ORコメント = mk2.N05_単位ORコメント;
                                }
                                Mkマスタ[x].N71_数量フラグ = mk2.N71_数量フラグ;
                                Mkマスタ[x].N72_下限値 = mk2.N72_下限値;
                                Mkマスタ[x].N73_上限値 = mk2.N73_上限値;
                                Mkマスタ[x].N74_包括対象 = mk2.N74_包括対象;
                                Mkマスタ[x].N75_実日数 = mk2.N75_実日数;
                                Mkマスタ[x].N09_経過措置年月日 = mk2.N09_経過措置年月日;

                                // The matched saved usage record has its code blanked in 共変.マ用
                                // itself. A later source entry with the same code therefore cannot
                                // take that record again and moves on to the next saved record
                                // with that code, if any.
                                if (Msタイトル == "用法画面")
                                {
                                    共変.マ用[y].N01_コード = "";
                                }
                                break;
                            }
                        }
                    }
                }

                //経過措置年月日編集
                for (x = 0; x < Mkマスタ.Length; x++)
                {
                    if (Mkマスタ[x].N09_経過措置年月日 != null)
                    {
                        if (Mkマスタ[x].N09_経過措置年月日 != "")
                        {
                            // Values of 0 or below, or of 99999999 and above, such as '0' or
                            // '99999999', are replaced by the fixed fallback. Later comparisons
                            // and date formatting then see an eight-digit value.
                            if (int.Parse(Mkマスタ[x].N09_経過措置年月日) <= 0 | int.Parse(Mkマスタ[x].N09_経過措置年月日) >= 99999999)
                            {
                                Mkマスタ[x].N09_経過措置年月日 = "99990101";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(Name + "一覧表示_全体_データ作成", ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds every visible category tab from Mkマスタ, not only the active one. Each tab lists
        /// the entries with that category set, ordered by their saved display order for the
        /// category, with entries lacking an order appended after them. The order values are then
        /// renumbered 10, 20, 30 in the sheet only. Mkマスタ keeps its old values until 表示順反映_Sheet
        /// runs after an up or down move.
        /// </summary>
        private void 一覧表示_表示順設定画面()
        {
            try
            {
                GrapeCity.Win.ElTabelle.Sheet tsheet1;
                tsheet1 = sheet内服;

                int x;
                int y;
                int z;
                int k;
                bool b;

                string W_Ms = "";
                string W_Ms2 = "";
                Mbl表示Flg = false;
                workBook編集.Visible = false;

                // y runs over the category numbers 0 to 11 and picks the tab, the category field
                // and the order field of the same number.
                for (y = Mc表1_分類内服; y <= Mc表1_分類なし; y++)
                {

                    switch (y)
                    {
                        case 0:
                            tsheet1 = sheet内服;
                            break;

                        case 1:
                            tsheet1 = sheet頓服;
                            break;

                        case 2:
                            tsheet1 = sheet外用;
                            break;

                        case 3:
                            tsheet1 = sheet注射;
                            break;

                        case 4:
                            tsheet1 = sheet画像;
                            break;

                        case 5:
                            tsheet1 = sheet生体;
                            break;

                        case 6:
                            tsheet1 = sheet処置;
                            break;

                        case 7:
                            tsheet1 = sheetリハ;
                            break;

                        case 8:
                            tsheet1 = sheet材料;
                            break;

                        case 9:
                            tsheet1 = sheet手技;
                            break;

                        case 10:
                            tsheet1 = sheet指導;
                            break;

                        case 11:
                            tsheet1 = sheet分類なし;
                            break;
                    }

                    // Tabs hidden for this screen by 初期処理 are skipped and keep their old content.
                    if (tsheet1.Visible == true)
                    {
                        tsheet1.MaxRows = 0;
                        tsheet1.MaxColumns = 10;

                        tsheet1.RowHeaders.SetAllColumnsWidth(30);
                        tsheet1.Columns[Mc表2_表示名].Width = sheet全体.Columns[Mc表1_表示名].Width;
                        tsheet1.Columns[Mc表2_カナ].Width = sheet全体.Columns[Mc表1_カナ].Width;
                        tsheet1.Columns[Mc表2_コード].Width = sheet全体.Columns[Mc表1_コード].Width;
                        tsheet1.Columns[Mc表2_コメント].Width = sheet全体.Columns[Mc表1_コメント].Width;
                        tsheet1.Columns[Mc表2_分類名称1].Width = 70;
                        tsheet1.Columns[Mc表2_分類名称2].Width = 70;
                        tsheet1.Columns[Mc表2_分類名称3].Width = 70;
                        tsheet1.Columns[Mc表2_分類名称4].Width = 70;
                        tsheet1.Columns[Mc表2_分類名称5].Width = 70;
                        // Width 0 keeps the order column out of sight, while the sort and the row
                        // moves still use it.
                        tsheet1.Columns[Mc表2_表示順].Width = 0;

                        tsheet1.ColumnHeaders[Mc表2_表示名].Caption = sheet全体.ColumnHeaders[Mc表1_表示名].Caption;
                        tsheet1.ColumnHeaders[Mc表2_カナ].Caption = sheet全体.ColumnHeaders[Mc表1_カナ].Caption;
                        tsheet1.ColumnHeaders[Mc表2_コード].Caption = sheet全体.ColumnHeaders[Mc表1_コード].Caption;
                        tsheet1.ColumnHeaders[Mc表2_コメント].Caption = sheet全体.ColumnHeaders[Mc表1_コメント].Caption;
                        tsheet1.ColumnHeaders[Mc表2_分類名称1].Caption = "第一分類1";
                        tsheet1.ColumnHeaders[Mc表2_分類名称2].Caption = "第一分類2";
                        tsheet1.ColumnHeaders[Mc表2_分類名称3].Caption = "第一分類3";
                        tsheet1.ColumnHeaders[Mc表2_分類名称4].Caption = "第一分類4";
                        tsheet1.ColumnHeaders[Mc表2_分類名称5].Caption = "第一分類5";
                        tsheet1.ColumnHeaders[Mc表2_表示順].Caption = sheet全体.ColumnHeaders[Mc表1_表示順].Caption;

                        // The five sub-category columns are shown only on the diagnosis screen's
                        // tab and on the 手技 tab, each with its own item list below.
                        // sheet分類なし_ValueChanged and sheet手技_ValueChanged store what is entered
                        // there.
                        if (Msタイトル != "傷病名画面" & tsheet1 != sheet手技)
                        {
                            tsheet1.Columns[Mc表2_分類名称1].Hidden = true;
                            tsheet1.Columns[Mc表2_分類名称2].Hidden = true;
                            tsheet1.Columns[Mc表2_分類名称3].Hidden = true;
                            tsheet1.Columns[Mc表2_分類名称4].Hidden = true;
                            tsheet1.Columns[Mc表2_分類名称5].Hidden = true;
                        }

                        if (Msタイトル == "傷病名画面")
                        {
                            共通部品.SheetコンボBox設定(ref tsheet1, 2, Mc表2_分類名称1, 共定.文言分類病名);
                            共通部品.SheetコンボBox設定(ref tsheet1, 2, Mc表2_分類名称2, 共定.文言分類病名);
                            共通部品.SheetコンボBox設定(ref tsheet1, 2, Mc表2_分類名称3, 共定.文言分類病名);
                            共通部品.SheetコンボBox設定(ref tsheet1, 2, Mc表2_分類名称4, 共定.文言分類病名);
                            共通部品.SheetコンボBox設定(ref tsheet1, 2, Mc表2_分類名称5, 共定.文言分類病名);
                        }

                        if (tsheet1 == sheet手技)
                        {
                            共通部品.SheetコンボBox設定(ref tsheet1, 2, Mc表2_分類名称1, 共定.分類手技詳細);
                            共通部品.SheetコンボBox設定(ref tsheet1, 2, Mc表2_分類名称2, 共定.分類手技詳細);
                            共通部品.SheetコンボBox設定(ref tsheet1, 2, Mc表2_分類名称3, 共定.分類手技詳細);
                            共通部品.SheetコンボBox設定(ref tsheet1, 2, Mc表2_分類名称4, 共定.分類手技詳細);
                            共通部品.SheetコンボBox設定(ref tsheet1, 2, Mc表2_分類名称5, 共定.分類手技詳細);
                        }

                        tsheet1.Protect = true;

                        k = 0;
                        // Two passes over Mkマスタ. Pass 0 takes entries in this category that
                        // already have an order value; pass 1 takes those in the category without
                        // one, so new entries end up at the bottom. k counts the rows written.
                        for (z = 0; z < 2; z++)
                        {
                            for (x = 0; x < Mkマスタ.Length; x++)
                            {


                                switch (y)
                                {
                                    case Mc表1_分類内服:
                                        W_Ms = Mkマスタ[x].N21_分類内服;
                                        break;

                                    case Mc表1_分類頓服:
                                        W_Ms = Mkマスタ[x].N22_分類頓服;
                                        break;

                                    case Mc表1_分類外用:
                                        W_Ms = Mkマスタ[x].N23_分類外用;
                                        break;

                                    case Mc表1_分類注射:
                                        W_Ms = Mkマスタ[x].N24_分類注射;
                                        break;

                                    case Mc表1_分類画像:
                                        W_Ms = Mkマスタ[x].N25_分類画像;
                                        break;

                                    case Mc表1_分類生体:
                                        W_Ms = Mkマスタ[x].N26_分類生体;
                                        break;

                                    case Mc表1_分類処置:
                                        W_Ms = Mkマスタ[x].N27_分類処置;
                                        break;

                                    case Mc表1_分類リハ:
                                        W_Ms = Mkマスタ[x].N28_分類リハ;
                                        break;

                                    case Mc表1_分類材料:
                                        W_Ms = Mkマスタ[x].N29_分類材料;
                                        break;

                                    case Mc表1_分類手技:
                                        W_Ms = Mkマスタ[x].N30_分類手技;
                                        break;

                                    case Mc表1_分類指導:
                                        W_Ms = Mkマスタ[x].N31_分類指導;
                                        break;

                                    case Mc表1_分類なし:
                                        W_Ms = Mkマスタ[x].N32_分類なし;
                                        break;
                                }

                                switch (y)
                                {
                                    case Mc表1_分類内服:
                                        W_Ms2 = Mkマスタ[x].N51_表示順内服;
                                        break;

                                    case Mc表1_分類頓服:
                                        W_Ms2 = Mkマスタ[x].N52_表示順頓服;
                                        break;

                                    case Mc表1_分類外用:
                                        W_Ms2 = Mkマスタ[x].N53_表示順外用;
                                        break;

                                    case Mc表1_分類注射:
                                        W_Ms2 = Mkマスタ[x].N54_表示順注射;
                                        break;

                                    case Mc表1_分類画像:
                                        W_Ms2 = Mkマスタ[x].N55_表示順画像;
                                        break;

                                    case Mc表1_分類生体:
                                        W_Ms2 = Mkマスタ[x].N56_表示順生体;
                                        break;

                                    case Mc表1_分類処置:
                                        W_Ms2 = Mkマスタ[x].N57_表示順処置;
                                        break;

                                    case Mc表1_分類リハ:
                                        W_Ms2 = Mkマスタ[x].N58_表示順リハ;
                                        break;

                                    case Mc表1_分類材料:
                                        W_Ms2 = Mkマスタ[x].N59_表示順材料;
                                        break;

                                    case Mc表1_分類手技:
                                        W_Ms2 = Mkマスタ[x].N60_表示順手技;
                                        break;

                                    case Mc表1_分類指導:
                                        W_Ms2 = Mkマスタ[x].N61_表示順指導;
                                        break;

                                    case Mc表1_分類なし:
                                        W_Ms2 = Mkマスタ[x].N62_表示順分類なし;
                                        break;
                                }

                                if (W_Ms == null)
                                {
                                    W_Ms = "";
                                }
                                if (W_Ms2 == null)
                                {
                                    W_Ms2 = "";
                                }

                                // Pass 0 needs both a category and an order, and pass 1 a category
                                // with no order, so an entry appears at most once per tab.
                                b = false;
                                if (z == 0 & W_Ms != "" & W_Ms2 != "")
                                {
                                    b = true;
                                }
                                if (z != 0 & W_Ms != "" & W_Ms != null & (W_Ms2 == "" | W_Ms2 == null))
                                {
                                    b = true;
                                }
                                if (b)
                                {
                                    tsheet1.MaxRows += 1;
                                    W_Ms = W_Ms2;
                                    if (W_Ms2 == null | W_Ms2 == "")
                                    {
                                        // A missing order is made from the row position: the
                                        // fourth row (k = 3) gets 00040.
                                        W_Ms = string.Format("{0:00000}", k * 10 + 10);
                                    }
                                    共通部品.Sheet項目設定(ref tsheet1, Mc表2_表示順, k, W_Ms);

                                    共通部品.Sheet項目設定(ref tsheet1, Mc表2_表示名, k, Mkマスタ[x].N03_表示名);
                                    共通部品.Sheet項目設定(ref tsheet1, Mc表2_カナ, k, Mkマスタ[x].N04_カナ);
                                    共通部品.Sheet項目設定(ref tsheet1, Mc表2_コード, k, Mkマスタ[x].N01_コード);
                                    共通部品.Sheet項目設定(ref tsheet1, Mc表2_コメント, k, Mkマスタ[x].N05_単位ORコメント);
                                    共通部品.Sheet項目設定(ref tsheet1, Mc表2_分類名称1, k, Mkマスタ[x].N11_分類名称1);
                                    共通部品.Sheet項目設定(ref tsheet1, Mc表2_分類名称2, k, Mkマスタ[x].N12_分類名称2);
                                    共通部品.Sheet項目設定(ref tsheet1, Mc表2_分類名称3, k, Mkマスタ[x].N13_分類名称3);
                                    共通部品.Sheet項目設定(ref tsheet1, Mc表2_分類名称4, k, Mkマスタ[x].N14_分類名称4);
                                    共通部品.Sheet項目設定(ref tsheet1, Mc表2_分類名称5, k, Mkマスタ[x].N15_分類名称5);
                                    k += 1;
                                }
                            }
                        }
                        // Every cell except the five sub-category columns is locked and yellow. On
                        // these tabs only sub-categories can be typed, and order changes go
                        // through the up and down buttons.
                        for (x = 0; x < tsheet1.MaxRows; x++)
                        {
                            for (z = 0; z < tsheet1.MaxColumns; z++)
                            {
                                if (z != Mc表2_分類名称1 & z != Mc表2_分類名称2 & z != Mc表2_分類名称3 & z != Mc表2_分類名称4 & z != Mc表2_分類名称5)
                                {
                                    tsheet1.SetCellInfo(z, x, GrapeCity.Win.ElTabelle.CellInfo.Protect, true);
                                    tsheet1.SetCellInfo(z, x, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LemonChiffon);
                                }
                            }
                        }

                        //セル枠　再描画
                        if (tsheet1.MaxRows > 0)
                        {
                            tsheet1.SetBorder(new GrapeCity.Win.ElTabelle.Range(0, 0, tsheet1.MaxColumns - 1, tsheet1.MaxRows - 1), new GrapeCity.Win.ElTabelle.BorderLine(Color.Gray, GrapeCity.Win.ElTabelle.BorderLineStyle.Thin), GrapeCity.Win.ElTabelle.Borders.All);
                        }

                        // Ascending sort on the order column. The values are zero-padded to five
                        // digits, so text order matches numeric order. Afterwards the rows are
                        // renumbered in steps of 10: saved values 00015, 00030 and 00040 become
                        // 00010, 00020 and 00030.
                        共通部品.Sheetソート(ref tsheet1, Mc表2_表示順, "昇順");
                        for (x = 0; x < tsheet1.MaxRows; x++)
                        {
                            W_Ms = string.Format("{0:00000}", x * 10 + 10);
                            tsheet1.SetCellInfo(Mc表2_表示順, x, GrapeCity.Win.ElTabelle.CellInfo.Value, W_Ms);
                        }
                    }
                }

                workBook編集.Visible = true;
                Mbl表示Flg = true;

            }
            catch (Exception ex)
            {
                共通処理.ErrProc(Name + "一覧表示_表示順設定画面", ex.Message);
            }
        }

        /// <summary>
        /// Resets the search box and buttons to the sheet全体 state. Add, delete, copy and search are
        /// on; up and down are off, since they act on category tabs only; the search text is
        /// cleared. Read-only mode turns add, delete and copy off again. button検索_Click calls this
        /// after every search, so the box is empty once a search has run.
        /// </summary>
        private void 検索条件_初期設定()
        {
            try
            {
                button行追加.Enabled = true;
                button行削除.Enabled = true;
                buttonコピー.Enabled = true;
                button上.Enabled = false;
                button下.Enabled = false;
                button検索.Enabled = true;
                textBox検索条件.Enabled = true;
                textBox検索条件.Text = "";
                checkBox選択データ.Enabled = true;

                if (Mbl排他Flg)
                {
                    button行追加.Enabled = false;
                    button行削除.Enabled = false;
                    buttonコピー.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(Name + "検索条件_初期設定", ex.Message);
            }
        }

        /// <summary>
        /// Copies the active sheet全体 row back into Mkマスタ, at the index read from its hidden
        /// Mc表1_表示順 cell rather than at the row number. Every listed field is overwritten from the
        /// row, hidden columns included, so a field whose column this screen does not fill takes
        /// that cell's content. Returns without change when no row is active.
        /// </summary>
        private void データ取得_Sheet()
        {
            try
            {
                int x, y;
                int z = 0;

                string W_Ms = "";
                string W_Ms2 = "";
                string W_Ms3 = "";
                string W_Ms4 = "";
                string W_Ms5 = "";
                string W_Ms6 = "";
                string W_Ms7 = "";
                string W_Ms8 = "";
                string[] W_Ms9 = new string[99];
                string W_Ms10 = "";
                string W_Ms11 = "";

                // Uses the active cell's row, not the changed cell from the event, so the edited
                // row must be the active one.
                x = sheet全体.ActivePosition.Row;
                if (x < 0)
                {
                    return;
                }

                共通部品.Sheet項目取得_文字(sheet全体, Mc表1_元名称, x, ref W_Ms2);
                共通部品.Sheet項目取得_文字(sheet全体, Mc表1_表示名, x, ref W_Ms3);
                共通部品.Sheet項目取得_文字(sheet全体, Mc表1_カナ, x, ref W_Ms4);
                共通部品.Sheet項目取得_文字(sheet全体, Mc表1_コード, x, ref W_Ms5);
                共通部品.Sheet項目取得_文字(sheet全体, Mc表1_表示順, x, ref W_Ms);

                // A row for entry 42 shows 00042 here, so z becomes 42.
                z = int.Parse(W_Ms);

                // The usage screen keeps its comment in the same record field that the other
                // screens use for the unit.
                if (Msタイトル == "用法画面")
                {
                    共通部品.Sheet項目取得_文字(sheet全体, Mc表1_コメント, x, ref W_Ms6);
                }
                else
                {
                    共通部品.Sheet項目取得_文字(sheet全体, Mc表1_単位, x, ref W_Ms6);
                }

                共通部品.Sheet項目取得_文字(sheet全体, Mc表1_点数, x, ref W_Ms7);
                共通部品.Sheet項目取得_文字(sheet全体, Mc表1_麻毒, x, ref W_Ms8);
                共通部品.Sheet項目取得_文字(sheet全体, Mc表1_剤型, x, ref W_Ms10);
                // The expiry cell is read through the date helper rather than as plain text.
                共通部品.Sheet項目取得_年月日(sheet全体, Mc表1_経過措置年月日, x, ref W_Ms11);
                // Category columns 0 to 11 go into W_Ms9 by column number and are stored in N21 to
                // N32 in that order.
                for (y = 0; y <= Mc表1_分類なし; y++)
                {
                    共通部品.Sheet項目取得_文字(sheet全体, y, x, ref W_Ms9[y]);
                }

                x = z;
                Mkマスタ[x].N01_コード = W_Ms5;
                Mkマスタ[x].N02_元名称 = W_Ms2;
                Mkマスタ[x].N03_表示名 = W_Ms3;
                Mkマスタ[x].N04_カナ = W_Ms4;
                Mkマスタ[x].N05_単位ORコメント = W_Ms6;
                Mkマスタ[x].N06_点数 = W_Ms7;
                Mkマスタ[x].N07_麻毒 = W_Ms8;
                Mkマスタ[x].N08_剤型 = W_Ms10;
                Mkマスタ[x].N09_経過措置年月日 = W_Ms11;
                Mkマスタ[x].N21_分類内服 = W_Ms9[0];
                Mkマスタ[x].N22_分類頓服 = W_Ms9[1];
                Mkマスタ[x].N23_分類外用 = W_Ms9[2];
                Mkマスタ[x].N24_分類注射 = W_Ms9[3];
                Mkマスタ[x].N25_分類画像 = W_Ms9[4];
                Mkマスタ[x].N26_分類生体 = W_Ms9[5];
                Mkマスタ[x].N27_分類処置 = W_Ms9[6];
                Mkマスタ[x].N28_分類リハ = W_Ms9[7];
                Mkマスタ[x].N29_分類材料 = W_Ms9[8];
                Mkマスタ[x].N30_分類手技 = W_Ms9[9];
                Mkマスタ[x].N31_分類指導 = W_Ms9[Mc表1_分類指導];
                Mkマスタ[x].N32_分類なし = W_Ms9[Mc表1_分類なし];
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(Name + "データ取得_Sheet", ex.Message);
            }
        }

        /// <summary>
        /// After an up or down move, writes the order value of every row in VkSheet back into
        /// Mkマスタ. Each row is matched by display name and code, plus comment on the usage screen,
        /// and every matching entry gets the value, not just the first. The target field is chosen
        /// by the sheet's Name, so a sheet whose name is not listed changes nothing.
        /// </summary>
        private void 表示順反映_Sheet(ref GrapeCity.Win.ElTabelle.Sheet VkSheet)
        {
            try
            {
                int i, x;
                bool bl = false;

                string s_w1 = "";
                string s_w2 = "";
                string s_w3 = "";
                string s_w4 = "";

                for (i = 0; i < VkSheet.MaxRows; i++)
                {
                    共通部品.Sheet項目取得_文字(VkSheet, Mc表2_表示名, i, ref s_w1);
                    共通部品.Sheet項目取得_文字(VkSheet, Mc表2_コード, i, ref s_w3);
                    共通部品.Sheet項目取得_文字(VkSheet, Mc表2_表示順, i, ref s_w4);
                    共通部品.Sheet項目取得_文字(VkSheet, Mc表2_コメント, i, ref s_w2);

                    for (x = 0; x < Mkマスタ.Length; x++)
                    {
                        bl = false;
                        if (Msタイトル == "用法画面")
                        {
                            if (s_w1 == Mkマスタ[x].N03_表示名 & s_w3 == Mkマスタ[x].N01_コード & s_w2 == Mkマスタ[x].N05_単位ORコメント)
                            {
                                bl = true;
                            }
                        }
                        else
                        {
                            if (s_w1 == Mkマスタ[x].N03_表示名 & s_w3 == Mkマスタ[x].N01_コード)
                            {
                                bl = true;
                            }
                        }

                        if (bl)
                        {
                            string wt_index;
                            // The sheet Name set in InitializeComponent picks which category's
                            // order field is written.
                            wt_index = VkSheet.Name;

                            switch (wt_index)
                            {
                                case "sheet内服":
                                    Mkマスタ[x].N51_表示順内服 = s_w4;
                                    break;

                                case "sheet頓服":
                                    Mkマスタ[x].N52_表示順頓服 = s_w4;
                                    break;

                                case "sheet外用":
                                    Mkマスタ[x].N53_表示順外用 = s_w4;
                                    break;

                                case "sheet注射":
                                    Mkマスタ[x].N54_表示順注射 = s_w4;
                                    break;

                                case "sheet画像":
                                    Mkマスタ[x].N55_表示順画像 = s_w4;
                                    break;

                                case "sheet生体":
                                    Mkマスタ[x].N56_表示順生体 = s_w4;
                                    break;

                                case "sheet処置":
                                    Mkマスタ[x].N57_表示順処置 = s_w4;
                                    break;

                                case "sheetリハ":
                                    Mkマスタ[x].N58_表示順リハ = s_w4;
                                    break;

                                case "sheet材料":
                                    Mkマスタ[x].N59_表示順材料 = s_w4;
                                    break;

                                case "sheet手技":
                                    Mkマスタ[x].N60_表示順手技 = s_w4;
                                    break;

                                case "sheet指導":
                                    Mkマスタ[x].N61_表示順指導 = s_w4;
                                    break;

                                case "sheet分類なし":
                                    Mkマスタ[x].N62_表示順分類なし = s_w4;
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(Name + "表示順反映_Sheet", ex.Message);
            }
        }

        /// <summary>
        /// Stores the five sub-category values of VkSheet's active row into every Mkマスタ entry with
        /// the same display name and code, plus comment on the usage screen. It is called from the
        /// ValueChanged handlers of the 手技 and 分類なし tabs and returns when no row is active.
        /// </summary>
        private void 第一分類反映_Sheet(ref GrapeCity.Win.ElTabelle.Sheet VkSheet)
        {
            try
            {
                int i;
                int z = 0;
                bool bl = false;
                string W_Ms = "";
                string W_Ms2 = "";
                string W_Ms3 = "";
                string W_Ms4 = "";
                string W_Ms5 = "";
                string W_Ms6 = "";
                string W_Ms7 = "";
                string W_Ms8 = "";

                z = VkSheet.ActivePosition.Row;
                if (z < 0)
                {
                    return;
                }

                共通部品.Sheet項目取得_文字(VkSheet, Mc表2_表示名, z, ref W_Ms);
                共通部品.Sheet項目取得_文字(VkSheet, Mc表2_コード, z, ref W_Ms2);
                共通部品.Sheet項目取得_文字(VkSheet, Mc表2_コメント, z, ref W_Ms3);
                共通部品.Sheet項目取得_文字(VkSheet, Mc表2_分類名称1, z, ref W_Ms4);
                共通部品.Sheet項目取得_文字(VkSheet, Mc表2_分類名称2, z, ref W_Ms5);
                共通部品.Sheet項目取得_文字(VkSheet, Mc表2_分類名称3, z, ref W_Ms6);
                共通部品.Sheet項目取得_文字(VkSheet, Mc表2_分類名称4, z, ref W_Ms7);
                共通部品.Sheet項目取得_文字(VkSheet, Mc表2_分類名称5, z, ref W_Ms8);

                for (i = 0; i < Mkマスタ.Length; i++)
                {
                    bl = false;
                    if (Msタイトル == "用法画面")
                    {
                        if (W_Ms == Mkマスタ[i].N03_表示名 & W_Ms2 == Mkマスタ[i].N01_コード & W_Ms3 == Mkマスタ[i].N05_単位ORコメント)
                        {
                            bl = true;
                        }
                    }
                    else
                    {
                        if (W_Ms == Mkマスタ[i].N03_表示名 & W_Ms2 == Mkマスタ[i].N01_コード)
                        {
                            bl = true;
                        }
                    }
                    if (bl)
                    {
                        Mkマスタ[i].N11_分類名称1 = W_Ms4;
                        Mkマスタ[i].N12_分類名称2 = W_Ms5;
                        Mkマスタ[i].N13_分類名称3 = W_Ms6;
                        Mkマスタ[i].N14_分類名称4 = W_Ms7;
                        Mkマスタ[i].N15_分類名称5 = W_Ms8;
                    }
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(Name + "第一分類反映_Sheet", ex.Message);
            }
        }

        /// <summary>
        /// Checks the user-added entries of Mkマスタ (empty or null 元名称) before a tab switch, a
        /// search, a row add or a save. For each one, in order: required fields are filled, no
        /// earlier entry has the same display name or code (on the usage screen, the same name, or
        /// the same code and comment), and the display name is at most 50 characters. On the first
        /// failure it shows sheet全体, selects the offending cell, shows the message and returns
        /// false. True means no problem was found.
        /// </summary>
        private bool 登録データチェック()
        {
            try
            {
                int x, y;
                int a = 0;
                int dX = 0;
                int dy = 0;
                bool b = false;
                string W_Ms = "";
                string W_Ms2 = "";
                string W_Ms3 = "";
                a = 0;
                for (x = 0; x < Mkマスタ.Length; x++)
                {
                    if (Mkマスタ[x].N02_元名称 == "" | Mkマスタ[x].N02_元名称 == null)
                    {
                        // dy starts at -1. Each 未入力チェック call is given a column number, and a dy of
                        // 0 or more afterwards counts as a missing field in that column.
                        dy = -1;

                        共通処理.未入力チェック(Mkマスタ[x].N03_表示名, Mc表1_表示名, ref dy);
                        共通処理.未入力チェック(Mkマスタ[x].N04_カナ, Mc表1_カナ, ref dy);
                        共通処理.未入力チェック(Mkマスタ[x].N01_コード, Mc表1_コード, ref dy);

                        // Required fields depend on the screen: name, kana and code always,
                        // narcotic and form on the drug screen, and score on the drug, procedure,
                        // material and self-pay screens.
                        if (Msタイトル == "医薬品画面")
                        {
                            共通処理.未入力チェック(Mkマスタ[x].N07_麻毒, Mc表1_麻毒, ref dy);
                            共通処理.未入力チェック(Mkマスタ[x].N08_剤型, Mc表1_剤型, ref dy);
                        }

                        if (Msタイトル == "医薬品画面" | Msタイトル == "診療行為画面" | Msタイトル == "特定機材画面" | Msタイトル == "自費画面")
                        {
                            共通処理.未入力チェック(Mkマスタ[x].N06_点数, Mc表1_点数, ref dy);
                        }

                        if (dy >= 0)
                        {
                            W_Ms = "未入力の項目が存在します。\n";
                            dX = x;
                            b = true;
                            break;
                        }

                        // Only entries before x are compared. Master entries sit at the front of
                        // Mkマスタ, so they are always compared; each pair is tested once, and the
                        // later of two duplicates is the one reported.
                        for (y = 0; y < x; y++)
                        {
                            if (Msタイトル == "用法画面")
                            {
                                // By precedence this reads as: same name, or (same code and same
                                // comment), because && binds tighter than ||.
                                if (Mkマスタ[y].N03_表示名 == Mkマスタ[x].N03_表示名 || Mkマスタ[y].N01_コード == Mkマスタ[x].N01_コード && Mkマスタ[y].N05_単位ORコメント == Mkマスタ[x].N05_単位ORコメント)
                                {
                                    dX = x;
                                    W_Ms = "名称またはコード＋コメントの重複があります。\n";
                                    if (Mkマスタ[y].N03_表示名 == Mkマスタ[x].N03_表示名)
                                    {
                                        dy = Mc表1_表示名;
                                    }
                                    else if (Mkマスタ[y].N01_コード == Mkマスタ[x].N01_コード)
                                    {
                                        dy = Mc表1_コード;
                                    }
                                    else if (Mkマスタ[y].N01_コード == Mkマスタ[x].N05_単位ORコメント)
                                    {
                                        dy = Mc表1_コメント;
                                    }
                                    b = true;
                                    break;
                                }
                            }
                            else
                            {
                                // The other screens reject the same display name or the same code
                                // on its own.
                                if (Mkマスタ[y].N03_表示名 == Mkマスタ[x].N03_表示名 || Mkマスタ[y].N01_コード == Mkマスタ[x].N01_コード)
                                {
                                    dX = x;
                                    W_Ms = "名称またはコードの重複があります。\n";
                                    if (Mkマスタ[y].N03_表示名 == Mkマスタ[x].N03_表示名)
                                    {
                                        dy = Mc表1_表示名;
                                    }
                                    else if (Mkマスタ[y].N01_コード == Mkマスタ[x].N01_コード)
                                    {
                                        dy = Mc表1_コード;
                                    }
                                    b = true;
                                    break;
                                }
                            }
                        }

                        if (b)
                        {
                            break;
                        }

                        // For example, a 51-character display name fails here and puts the cursor
                        // in the display-name column.
                        if (Mkマスタ[x].N03_表示名.Length > 50)
                        {
                            W_Ms = "50文字を超えています。\n";
                            dX = x;
                            dy = Mc表1_表示名;
                            b = true;
                            break;
                        }
                    }
                }

                if (b == false)
                {
                    return true;
                }

                workBook編集.Visible = false;

                // Finds the sheet row that shows the failing entry, by display name and code. The
                // last match wins, and if the entry is not in the current list, row 0 is used.
                for (x = 0; x < sheet全体.MaxRows; x++)
                {
                    共通部品.Sheet項目取得_文字(sheet全体, Mc表1_表示名, x, ref W_Ms2);
                    共通部品.Sheet項目取得_文字(sheet全体, Mc表1_コード, x, ref W_Ms3);
                    if (Mkマスタ[dX].N03_表示名 == W_Ms2 & Mkマスタ[dX].N01_コード == W_Ms3)
                    {
                        a = x;
                    }
                }

                workBook編集.Visible = true;
                workBook編集.ActiveSheetIndex = 0;

                検索条件_初期設定();

                if (sheet全体.MaxRows > 0)
                {
                    // Position takes the column first, then the row: the cursor lands on column dy
                    // of row a.
                    sheet全体.ActivePosition = new GrapeCity.Win.ElTabelle.Position(dy, a);
                }

                MessageBox.Show(W_Ms, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(Name + "登録データチェック", ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Saves Mkマスタ into the shared saved master for this screen and writes it to CSV. It keeps
        /// entries with at least one category set, user-added entries and, on the usage screen,
        /// master entries with a comment. Master entries with nothing set are dropped, and
        /// 一覧表示_全体_データ作成 recreates them from the source on the next load. Errors are reported by
        /// ErrProc, not thrown.
        /// </summary>
        private void 登録処理()
        {
            try
            {
                int x, y, z;
                bool b = false;
                string W_Ms;
                共構_マスタ[] dM = new 共構_マスタ[1];

                y = 0;
                z = 0;
                // Counting pass. Since & binds tighter than |, each category term means not empty
                // and not null; any one of them, or an empty 元名称, keeps the entry.
                for (x = 0; x < Mkマスタ.Length; x++)
                {
                    if (Mkマスタ[x].N21_分類内服 != "" & Mkマスタ[x].N21_分類内服 != null | Mkマスタ[x].N22_分類頓服 != "" & Mkマスタ[x].N22_分類頓服 != null | Mkマスタ[x].N23_分類外用 != "" & Mkマスタ[x].N23_分類外用 != null | Mkマスタ[x].N24_分類注射 != "" & Mkマスタ[x].N24_分類注射 != null | Mkマスタ[x].N25_分類画像 != "" & Mkマスタ[x].N25_分類画像 != null | Mkマスタ[x].N26_分類生体 != "" & Mkマスタ[x].N26_分類生体 != null | Mkマスタ[x].N27_分類処置 != "" & Mkマスタ[x].N27_分類処置 != null | Mkマスタ[x].N28_分類リハ != "" & Mkマスタ[x].N28_分類リハ != null | Mkマスタ[x].N29_分類材料 != "" & Mkマスタ[x].N29_分類材料 != null | Mkマスタ[x].N30_分類手技 != "" & Mkマスタ[x].N30_分類手技 != null | Mkマスタ[x].N31_分類指導 != "" & Mkマスタ[x].N31_分類指導 != null | Mkマスタ[x].N32_分類なし != "" & Mkマスタ[x].N32_分類なし != null | (Mkマスタ[x].N02_元名称 == "" | Mkマスタ[x].N02_元名称 == null))
                    {
                        y += 1;
                    }
                    else
                    {
                        if (Msタイトル == "用法画面" & (Mkマスタ[x].N05_単位ORコメント != "" & Mkマスタ[x].N05_単位ORコメント != null))
                        {
                            y += 1;
                        }
                    }
                }
                // dM's length is the count from the first pass, so the second pass must accept
                // exactly the same entries.
                dM = new 共構_マスタ[y];

                y = 0;
                z = 0;
                for (x = 0; x < Mkマスタ.Length; x++)
                {
                    b = false;
                    if (Mkマスタ[x].N21_分類内服 != "" & Mkマスタ[x].N21_分類内服 != null | Mkマスタ[x].N22_分類頓服 != "" & Mkマスタ[x].N22_分類頓服 != null | Mkマスタ[x].N23_分類外用 != "" & Mkマスタ[x].N23_分類外用 != null | Mkマスタ[x].N24_分類注射 != "" & Mkマスタ[x].N24_分類注射 != null | Mkマスタ[x].N25_分類画像 != "" & Mkマスタ[x].N25_分類画像 != null | Mkマスタ[x].N26_分類生体 != "" & Mkマスタ[x].N26_分類生体 != null | Mkマスタ[x].N27_分類処置 != "" & Mkマスタ[x].N27_分類処置 != null | Mkマスタ[x].N28_分類リハ != "" & Mkマスタ[x].N28_分類リハ != null | Mkマスタ[x].N29_分類材料 != "" & Mkマスタ[x].N29_分類材料 != null | Mkマスタ[x].N30_分類手技 != "" & Mkマスタ[x].N30_分類手技 != null | Mkマスタ[x].N31_分類指導 != "" & Mkマスタ[x].N31_分類指導 != null | Mkマスタ[x].N32_分類なし != "" & Mkマスタ[x].N32_分類なし != null | (Mkマスタ[x].N02_元名称 == "" | Mkマスタ[x].N02_元名称 == null))
                    {
                        dM[y] = Mkマスタ[x];
                        y += 1;
                        b = true;
                    }
                    else
                    {
                        if (Msタイトル == "用法画面" & (Mkマスタ[x].N05_単位ORコメント != "" & Mkマスタ[x].N05_単位ORコメント != null))
                        {
                            dM[y] = Mkマスタ[x];
                            y += 1;
                            b = true;
                        }
                    }

                    if (b)
                    {
                        if (Msタイトル == "用法画面" & (Mkマスタ[x].N05_単位ORコメント != "" & Mkマスタ[x].N05_単位ORコメント != null))
                        {
                            z = dM[y - 1].N03_表示名.IndexOf("「　　」");
                            if (z >= 0)
                            {
                                W_Ms = dM[y - 1].N03_表示名;
                                dM[y - 1].N03_表示名 = W_Ms.Substring(0, z);
                                dM[y - 1].N03_表示名 = dM[y - 1].N03_表示名 + "「" + dM[y - 1].N05_単位ORコメント + "」";
                                dM[y - 1].N03_表示名 = dM[y - 1].N03_表示名 + W_Ms.Substring(z + "「　　」".Length, W_Ms.Length - "「　　」".Length - z);
                            }
                        }
                    }
                }

                // The shared array is replaced by a new copy of dM, so from here on 共変 holds only
                // the kept entries.
                switch (Msタイトル)
                {
                    case "医薬品画面":
                        共変.マ医 = new 共構_マスタ[dM.Length];
                        Array.Copy(dM, 共変.マ医, dM.Length);
                        break;

                    case "診療行為画面":
                        共変.マ診 = new 共構_マスタ[dM.Length];
                        Array.Copy(dM, 共変.マ診, dM.Length);
                        break;

                    case "特定機材画面":
                        共変.マ特 = new 共構_マスタ[dM.Length];
                        Array.Copy(dM, 共変.マ特, dM.Length);
                        break;

                    case "傷病名画面":
                        共変.マ傷 = new 共構_マスタ[dM.Length];
                        Array.Copy(dM, 共変.マ傷, dM.Length);
                        break;

                    case "修飾語画面":
                        共変.マ修 = new 共構_マスタ[dM.Length];
                        Array.Copy(dM, 共変.マ修, dM.Length);
                        break;

                    case "自費画面":
                        共変.マ自 = new 共構_マスタ[dM.Length];
                        Array.Copy(dM, 共変.マ自, dM.Length);
                        break;

                    case "用法画面":
                        共変.マ用 = new 共構_マスタ[dM.Length];
                        Array.Copy(dM, 共変.マ用, dM.Length);
                        break;
                    default:
                        break;
                }

                // CSV numbers 103 to 109 are the same ones from which 一覧表示_全体_データ作成 reads the
                // saved masters.
                switch (Msタイトル)
                {
                    case "医薬品画面":
                        共通処理F.CsvWrite(103);
                        break;

                    case "診療行為画面":
                        共通処理F.CsvWrite(104);
                        break;

                    case "特定機材画面":
                        共通処理F.CsvWrite(105);
                        break;

                    case "傷病名画面":
                        共通処理F.CsvWrite(106);
                        break;

                    case "修飾語画面":
                        共通処理F.CsvWrite(107);
                        break;

                    case "自費画面":
                        共通処理F.CsvWrite(108);
                        break;

                    case "用法画面":
                        共通処理F.CsvWrite(109);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(Name + "登録処理", ex.Message);
            }
        }

        /// <summary>
        /// Removes whichever tab is currently active from the workbook.
        /// </summary>
        private void Sheet削除処理(int ViIdx)
        {
            try
            {
                GrapeCity.Win.ElTabelle.Sheet sheet1 = sheet全体;

                sheet1 = workBook編集.ActiveSheet;
                workBook編集.Sheets.Remove(sheet1);
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(Name + "Sheet削除処理", ex.Message);
            }
        }

        /// <summary>
        /// Shows the control as soon as it is loaded.
        /// </summary>
        private void UserControlメンテマスタ_Load(object sender, EventArgs e)
        {
            this.Show();
        }

        /// <summary>
        /// Puts the search group box at the top left, stretches the workbook over the rest of the
        /// control, and places the exit button to the right of the group box. Radio buttons 2 to 7
        /// are lined up after radioButton1 with its top and width: with a left of 16 and a width of
        /// 48, they start at 64, 112, 160 and so on.
        /// </summary>
        private void UserControlメンテマスタ_Layout(object sender, LayoutEventArgs e)
        {

            this.groupBox検索.Left = 0;
            this.groupBox検索.Top = 0;
            this.workBook編集.Left = 0;
            this.workBook編集.Top = this.groupBox検索.Height;
            this.workBook編集.Width = this.Width;
            this.workBook編集.Height = this.Height - this.groupBox検索.Height;
            this.workBook編集.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom);

            this.button終了.Top = 0;
            this.button終了.Left = this.groupBox検索.Width + 10;

            this.radioButton2.Top  = radioButton1.Top;
            this.radioButton3.Top = radioButton1.Top;
            this.radioButton4.Top = radioButton1.Top;
            this.radioButton5.Top = radioButton1.Top;
            this.radioButton6.Top = radioButton1.Top;
            this.radioButton7.Top = radioButton1.Top;

            this.radioButton2.Width = radioButton1.Width;
            this.radioButton3.Width = radioButton1.Width;
            this.radioButton4.Width = radioButton1.Width;
            this.radioButton5.Width = radioButton1.Width;
            this.radioButton6.Width = radioButton1.Width;
            this.radioButton7.Width = radioButton1.Width;

            this.radioButton2.Left = this.radioButton1.Left + this.radioButton1.Width;
            this.radioButton3.Left = this.radioButton2.Left + this.radioButton2.Width;
            this.radioButton4.Left = this.radioButton3.Left + this.radioButton3.Width;
            this.radioButton5.Left = this.radioButton4.Left + this.radioButton4.Width;
            this.radioButton6.Left = this.radioButton5.Left + this.radioButton5.Width;
            this.radioButton7.Left = this.radioButton6.Left + this.radioButton6.Width;

        }

        /// <summary>
        /// Runs when the user picks a tab. Going back to sheet全体 only resets the buttons. Going to
        /// a category tab first runs 登録データチェック and returns to tab 0 on failure; otherwise it
        /// switches the buttons to order mode and rebuilds every visible category tab from Mkマスタ.
        /// Mbl表示Flg stays cleared the whole time, so the tab change made on failure does not
        /// re-enter this handler.
        /// </summary>
        private void workBook編集_SheetIndexChanged(object sender, System.EventArgs e)
        {

            if (Mbl表示Flg == false)
            {
                return;
            }

            Mbl表示Flg = false;

            Cursor.Current = Cursors.WaitCursor;

            GrapeCity.Win.ElTabelle.Sheet tsheet1;

            tsheet1 = this.workBook編集.ActiveSheet;

            if (tsheet1.Name == "sheet全体")
            {
                検索条件_初期設定();
            }
            else
            {
                //未登録チェック
                if (登録データチェック() == false)
                {
                    // Sends the user back to sheet全体, where 登録データチェック has selected the offending
                    // cell.
                    workBook編集.ActiveSheetIndex = 0;
                    Cursor.Current = Cursors.Default;
                    Mbl表示Flg = true;
                    return;
                }

                // On category tabs only up, down and sub-category entry are possible; search and
                // row editing belong to sheet全体.
                button行追加.Enabled = false;
                button行削除.Enabled = false;
                buttonコピー.Enabled = false;
                button上.Enabled = true;
                button下.Enabled = true;
                button検索.Enabled = false;
                textBox検索条件.Enabled = false;
                checkBox選択データ.Enabled = false;

                // In read-only mode the order can be viewed but not moved.
                if (Mbl排他Flg)
                {
                    button上.Enabled = false;
                    button下.Enabled = false;
                }

                一覧表示_表示順設定画面();
            }

            Mbl表示Flg = true;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Copies the active row back into Mkマスタ after a user edit. It is ignored while Mbl表示Flg is
        /// false, which is the case whenever code fills or changes cells.
        /// </summary>
        private void sheet全体_ValueChanged(object sender, GrapeCity.Win.ElTabelle.ValueChangedEventArgs e)
        {

            if (Mbl表示Flg == false)
            {
                return;
            }

            Mbl表示Flg = false;

            Cursor.Current = Cursors.WaitCursor;

            データ取得_Sheet();

            Mbl表示Flg = true;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// In edit mode, a click on a category cell toggles it: an empty cell becomes the first
        /// item of that category's 共定 list (index 1), and anything else becomes empty. Category
        /// cells are locked against typing, so this is how they change on sheet全体. Nothing here
        /// writes Mkマスタ; the value reaches it only through データ取得_Sheet.
        /// </summary>
        private void sheet全体_Click(object sender, System.EventArgs e)
        {
            int x, y;
            string W_Ms = "";
            string W_Ms2 = "";

            if (Mbl排他Flg)
            {
                return;
            }

            x = this.sheet全体.ActivePosition.Column;
            y = this.sheet全体.ActivePosition.Row;
            if (x < 0)
            {
                return;
            }

            共通部品.Sheet項目取得_文字(sheet全体, x, y, ref W_Ms);
            共通部品.Sheet項目取得_文字(sheet全体, Mc表1_剤型, y, ref W_Ms2);

            switch (x)
            {
                case Mc表1_分類内服:
                case Mc表1_分類頓服:
                case Mc表1_分類外用:
                case Mc表1_分類注射:
                case Mc表1_分類画像:
                case Mc表1_分類生体:
                case Mc表1_分類処置:
                case Mc表1_分類リハ:
                case Mc表1_分類材料:
                case Mc表1_分類手技:
                case Mc表1_分類指導:
                case Mc表1_分類なし:


                    if (共変.権限.N11_マスタ != "△")
                    {
                        if (W_Ms == "")
                        {
                            switch (x)
                            {
                                case Mc表1_分類内服:
                                    W_Ms = 共定.分類内服[1];
                                    break;

                                case Mc表1_分類頓服:
                                    W_Ms = 共定.分類頓服[1];
                                    break;

                                case Mc表1_分類外用:
                                    W_Ms = 共定.分類外用[1];
                                    break;

                                case Mc表1_分類注射:
                                    W_Ms = 共定.分類注射[1];
                                    break;

                                case Mc表1_分類画像:
                                    W_Ms = 共定.分類画像[1];
                                    break;

                                case Mc表1_分類生体:
                                    W_Ms = 共定.分類生体[1];
                                    break;

                                case Mc表1_分類処置:
                                    W_Ms = 共定.分類処置[1];
                                    break;

                                case Mc表1_分類リハ:
                                    W_Ms = 共定.分類リハ[1];
                                    break;

                                case Mc表1_分類材料:
                                    W_Ms = 共定.分類材料[1];
                                    break;

                                case Mc表1_分類手技:
                                    W_Ms = 共定.分類手技[1];
                                    break;

                                case Mc表1_分類指導:
                                    W_Ms = 共定.分類指導[1];
                                    break;

                                case Mc表1_分類なし:
                                    W_Ms = 共定.分類なし[1];
                                    break;
                            }
                        }
                        else
                        {
                            W_Ms = "";
                        }
                    }

                    共通部品.Sheet項目設定(ref sheet全体, x, y, W_Ms);
                    break;
            }
        }

        /// <summary>
        /// In edit mode, double-clicking an unlocked score cell opens Form項目入力. The cell's text is
        /// put into 共変.環境.ワーク before the dialog, and whatever ワーク holds after it closes is written
        /// back to the cell. Locked cells, such as master entries and all rows in read-only mode,
        /// are left alone.
        /// </summary>
        private void sheet全体_DoubleClick(object sender, System.EventArgs e)
        {
            if (Mbl排他Flg)
            {
                return;
            }

            if (this.sheet全体.ActivePosition.Column == Mc表1_点数)
            {
                if ((bool)sheet全体.GetCellInfo(this.sheet全体.ActivePosition, GrapeCity.Win.ElTabelle.CellInfo.Protect) == false)
                {
                    共通部品.Sheet項目取得_文字(sheet全体, Mc表1_点数, this.sheet全体.ActivePosition.Row, ref 共変.環境.ワーク);
                    var ef = new Form項目入力();

                    ef.Text = "点数を入力してください。";
                    ef.ShowDialog();
                    ef.Dispose();

                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_点数, this.sheet全体.ActivePosition.Row, 共変.環境.ワーク);
                }
            }
        }

        /// <summary>
        /// Stores sub-category edits on the 手技 tab into every matching Mkマスタ entry; it is guarded
        /// like the other sheet handlers.
        /// </summary>
        private void sheet手技_ValueChanged(object sender, GrapeCity.Win.ElTabelle.ValueChangedEventArgs e)
        {
            if (Mbl表示Flg == false)
            {
                return;
            }

            Mbl表示Flg = false;

            Cursor.Current = Cursors.WaitCursor;

            第一分類反映_Sheet(ref sheet手技);

            Mbl表示Flg = true;

            Cursor.Current = Cursors.Default;
        }

        private void sheet分類なし_ValueChanged(object sender, GrapeCity.Win.ElTabelle.ValueChangedEventArgs e)
        {
            if (Mbl表示Flg == false)
            {
                return;
            }

            Mbl表示Flg = false;

            Cursor.Current = Cursors.WaitCursor;

            // sheet分類なし is the 表示順 tab of the diagnosis, modifier and self-pay screens. Only the
            // diagnosis screen shows sub-category columns there, so only that screen stores them.
            if (Msタイトル == "傷病名画面")
            {
                第一分類反映_Sheet(ref sheet分類なし);
            }

            Mbl表示Flg = true;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Checks pending user entries first when the list has rows; if the check fails, the list
        /// stays as it is. Otherwise it rebuilds sheet全体 from the search text and filters, then
        /// resets the buttons, which also empties the search box.
        /// </summary>
        private void button検索_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            //未登録チェック
            if (sheet全体.MaxRows > 0 && 登録データチェック() == false)
            {
                Cursor.Current = Cursors.Default;
                return;
            }

            一覧表示_全体();

            検索条件_初期設定();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Refreshes the caption with the current count and the kana hint, and switches the IME to
        /// full-width or half-width katakana to match the kana stored for this screen.
        /// </summary>
        private void textBox検索条件_Enter(object sender, System.EventArgs e)
        {

            if (Msタイトル == "傷病名画面" || Msタイトル == "修飾語画面")
            {
                groupBox検索.Text = Ms検索件数表示 + "　「全角カナ検索を行います。」";
                textBox検索条件.ImeMode = ImeMode.Katakana;
            }
            else
            {
                groupBox検索.Text = Ms検索件数表示 + "　「半角カナ検索を行います。」";
                textBox検索条件.ImeMode = ImeMode.KatakanaHalf;
            }
        }

        /// <summary>
        /// Adds an empty user entry at the end of both sheet全体 and Mkマスタ. The check runs first, so
        /// a row can only be added once the existing user entries pass. The new row's Mc表1_表示順 is
        /// its Mkマスタ index, the last one. Its category cells and 元名称 are locked as on other rows,
        /// and the rest is open. Mbl表示Flg is false throughout, so the default cell values written
        /// here do not pass through データ取得_Sheet.
        /// </summary>
        private void button行追加_Click(object sender, System.EventArgs e)
        {
            Mbl表示Flg = false;

            if (登録データチェック() == false)
            {
                Mbl表示Flg = true;
                return;
            }

            // The new row goes at the bottom, and its display-name cell becomes active, ready for
            // input.
            sheet全体.MaxRows += 1;
            sheet全体.ActivePosition = new GrapeCity.Win.ElTabelle.Position(Mc表1_表示名, sheet全体.MaxRows - 1);

            //セル枠　再描画
            sheet全体.SetBorder(new GrapeCity.Win.ElTabelle.Range(0, sheet全体.MaxRows - 1, sheet全体.MaxColumns - 1, sheet全体.MaxRows - 1), new GrapeCity.Win.ElTabelle.BorderLine(Color.Gray, GrapeCity.Win.ElTabelle.BorderLineStyle.Thin), GrapeCity.Win.ElTabelle.Borders.All);

            int x;
            int y;
            int z;
            string w_change;
            // Grows Mkマスタ by one. The old entries are copied to m and back into a new array one
            // longer, which leaves a new empty record in the last slot.
            共構_マスタ[] m = new 共構_マスタ[Mkマスタ.Length];
            Array.Copy(Mkマスタ, m, Mkマスタ.Length);

            z = Mkマスタ.Length + 1;
            Mkマスタ = new 共構_マスタ[z];
            Array.Copy(m, Mkマスタ, z - 1);

            y = sheet全体.MaxRows - 1;
            GrapeCity.Win.ElTabelle.Editors.DateEditor W_De = new GrapeCity.Win.ElTabelle.Editors.DateEditor();
            sheet全体.SetCellInfo(Mc表1_経過措置年月日, y, GrapeCity.Win.ElTabelle.CellInfo.Editor, W_De);

            sheet全体.SetCellInfo(Mc表1_元名称, y, GrapeCity.Win.ElTabelle.CellInfo.Protect, true);
            sheet全体.SetCellInfo(Mc表1_元名称, y, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LemonChiffon);
            // Columns 0 to 11 are the category columns. They are locked and green, so they change
            // only by clicking.
            sheet全体.SetCellInfo(0, y, GrapeCity.Win.ElTabelle.CellInfo.Protect, true);
            sheet全体.SetCellInfo(0, y, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LightGreen);
            sheet全体.SetCellInfo(1, y, GrapeCity.Win.ElTabelle.CellInfo.Protect, true);
            sheet全体.SetCellInfo(1, y, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LightGreen);
            sheet全体.SetCellInfo(2, y, GrapeCity.Win.ElTabelle.CellInfo.Protect, true);
            sheet全体.SetCellInfo(2, y, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LightGreen);
            sheet全体.SetCellInfo(3, y, GrapeCity.Win.ElTabelle.CellInfo.Protect, true);
            sheet全体.SetCellInfo(3, y, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LightGreen);
            sheet全体.SetCellInfo(4, y, GrapeCity.Win.ElTabelle.CellInfo.Protect, true);
            sheet全体.SetCellInfo(4, y, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LightGreen);
            sheet全体.SetCellInfo(5, y, GrapeCity.Win.ElTabelle.CellInfo.Protect, true);
            sheet全体.SetCellInfo(5, y, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LightGreen);
            sheet全体.SetCellInfo(6, y, GrapeCity.Win.ElTabelle.CellInfo.Protect, true);
            sheet全体.SetCellInfo(6, y, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LightGreen);
            sheet全体.SetCellInfo(7, y, GrapeCity.Win.ElTabelle.CellInfo.Protect, true);
            sheet全体.SetCellInfo(7, y, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LightGreen);
            sheet全体.SetCellInfo(8, y, GrapeCity.Win.ElTabelle.CellInfo.Protect, true);
            sheet全体.SetCellInfo(8, y, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LightGreen);
            sheet全体.SetCellInfo(9, y, GrapeCity.Win.ElTabelle.CellInfo.Protect, true);
            sheet全体.SetCellInfo(9, y, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LightGreen);
            sheet全体.SetCellInfo(Mc表1_分類指導, y, GrapeCity.Win.ElTabelle.CellInfo.Protect, true);
            sheet全体.SetCellInfo(Mc表1_分類指導, y, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LightGreen);
            sheet全体.SetCellInfo(Mc表1_分類なし, y, GrapeCity.Win.ElTabelle.CellInfo.Protect, true);
            sheet全体.SetCellInfo(Mc表1_分類なし, y, GrapeCity.Win.ElTabelle.CellInfo.PlainBackColor, Color.LightGreen);
            // For example, with 250 entries before the add, the new entry is index 250 and the
            // cell holds 00250.
            w_change = string.Format("{0:00000}", Mkマスタ.Length - 1);
            共通部品.Sheet項目設定(ref sheet全体, Mc表1_表示順, y, w_change);

            // The grid shows the first list items and the fixed expiry as defaults. The Mkマスタ
            // record below gets empty strings for 麻毒 and 剤型 and the same fixed expiry.
            共通部品.Sheet項目設定(ref sheet全体, Mc表1_麻毒, y, 共定.麻毒[0]);
            共通部品.Sheet項目設定(ref sheet全体, Mc表1_剤型, y, 共定.剤型[0]);
            共通部品.Sheet項目設定(ref sheet全体, Mc表1_経過措置年月日, y, 共通処理.書式設定_年月日("99990101"));

            x = Mkマスタ.Length - 1;
            Mkマスタ[x].N01_コード = "";
            Mkマスタ[x].N02_元名称 = "";
            Mkマスタ[x].N03_表示名 = "";
            Mkマスタ[x].N04_カナ = "";
            Mkマスタ[x].N05_単位ORコメント = "";
            Mkマスタ[x].N06_点数 = "";
            Mkマスタ[x].N07_麻毒 = "";
            Mkマスタ[x].N08_剤型 = "";
            Mkマスタ[x].N09_経過措置年月日 = "99990101";

            Mbl表示Flg = true;
        }

        /// <summary>
        /// Deletes the selected row when it is a user-added entry (empty 元名称) and refuses master
        /// entries. The entry is removed from Mkマスタ, every later entry moves down one index, and
        /// the 表示順 cells of the remaining rows are lowered to match, so each row still points at
        /// its own record.
        /// </summary>
        private void button行削除_Click(object sender, System.EventArgs e)
        {
            int x, y, z, a;
            int I1 = 0;
            string W_Ms = "";
            string W_Ms2 = "";

            x = sheet全体.ActivePosition.Row;
            if (sheet全体.MaxRows <= 0 | x < 0)
            {
                W_Ms = "行が選択されていません。";
                MessageBox.Show(W_Ms, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Mbl表示Flg = false;

            共通部品.Sheet項目取得_文字(sheet全体, Mc表1_元名称, x, ref W_Ms2);
            共通部品.Sheet項目取得_文字(sheet全体, Mc表1_表示順, x, ref W_Ms);
            // I1 is the Mkマスタ index of the row to delete.
            I1 = int.Parse(W_Ms);

            // A non-empty 元名称 marks a master entry; those come from the source and cannot be
            // deleted here.
            if (W_Ms2 != "")
            {
                W_Ms = "この行は削除できません。";
                MessageBox.Show(W_Ms, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Mbl表示Flg = true;
                return;
            }

            //相対的番号付加
            共構_マスタ[] m = new 共構_マスタ[Mkマスタ.Length];
            // Copies every entry except index I1 into m, closing the gap.
            y = 0;
            z = 0;
            for (y = 0; y < Mkマスタ.Length; y++)
            {
                if (I1 != y)
                {
                    m[z] = Mkマスタ[y];
                    z += 1;
                }
            }

            // The new array is one shorter, so m's last slot is not carried over.
            a = Mkマスタ.Length - 1;
            Mkマスタ = new 共構_マスタ[a];
            for (y = 0; y < Mkマスタ.Length; y++)
            {
                Mkマスタ[y] = m[y];
            }

            //ビジュアルオフ
            workBook編集.Visible = false;

            sheet全体.RemoveRow(x);
            sheet全体.MaxRows -= 1;

            //表示順に順序を付加しなおす
            for (y = 0; y < sheet全体.MaxRows; y++)
            {
                共通部品.Sheet項目取得_文字(sheet全体, Mc表1_表示順, y, ref W_Ms);
                z = int.Parse(W_Ms);
                // For example, deleting index 250 turns a row that holds 00251 into 00250, while
                // rows that point below 250 keep their value.
                if (z >= I1)
                {
                    W_Ms = string.Format("{0:00000}", z - 1);
                    共通部品.Sheet項目設定(ref sheet全体, Mc表1_表示順, y, W_Ms);
                }
            }

            //ビジュアルオン
            workBook編集.Visible = true;
            sheet全体.Refresh();

            //一つ上にアクティベートポジションを形成させる
            if (sheet全体.MaxRows > 0 & x > 0)
            {
                // The cursor moves to the row above, or stays where it is when the first row was
                // deleted.
                sheet全体.ActivePosition = new GrapeCity.Win.ElTabelle.Position(Mc表1_表示名, x - 1);
            }

            Mbl表示Flg = true;
        }

        /// <summary>
        /// Usage screen only. Adds a row as button行追加_Click does, and fills its display name, kana
        /// and code from the selected row. The copy is a user-added entry with an existing code, so
        /// 登録データチェック accepts it only once its display name differs from every other entry and its
        /// code and comment pair is new.
        /// </summary>
        private void buttonコピー_Click(object sender, System.EventArgs e)
        {
            int x, y;
            string W_Ms = "";
            string W_Ms2 = "";
            string W_Ms3 = "";
            string W_Ms4 = "";

            x = sheet全体.ActivePosition.Row;
            if (sheet全体.MaxRows <= 0 | x < 0)
            {
                W_Ms = "行が選択されていません。";
                MessageBox.Show(W_Ms, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Mbl表示Flg = false;

            // The display name is taken from 元名称, the source name, so copying a user-added row
            // gives the new row an empty name.
            共通部品.Sheet項目取得_文字(sheet全体, Mc表1_元名称, x, ref W_Ms2);
            共通部品.Sheet項目取得_文字(sheet全体, Mc表1_カナ, x, ref W_Ms3);
            共通部品.Sheet項目取得_文字(sheet全体, Mc表1_コード, x, ref W_Ms4);

            // If the check inside button行追加_Click fails, no row is added and the row count stays
            // the same, so the copy stops here.
            y = sheet全体.MaxRows;
            this.button行追加_Click(sender, e);
            if (sheet全体.MaxRows == y)
            {
                Mbl表示Flg = true;
                return;
            }

            y = sheet全体.MaxRows - 1;

            共通部品.Sheet項目設定(ref sheet全体, Mc表1_表示名, y, W_Ms2);
            共通部品.Sheet項目設定(ref sheet全体, Mc表1_カナ, y, W_Ms3);
            共通部品.Sheet項目設定(ref sheet全体, Mc表1_コード, y, W_Ms4);

            // Mkマスタ is written directly: button行追加_Click left the new entry in its last slot.
            x = Mkマスタ.Length - 1;
            Mkマスタ[x].N01_コード = W_Ms4;
            Mkマスタ[x].N03_表示名 = W_Ms2;
            Mkマスタ[x].N04_カナ = W_Ms3;

            workBook編集.Visible = true;
            sheet全体.Refresh();

            //一番下にアクティベートポジションを形成させる
            if (sheet全体.MaxRows > 0 & x > 0)
            {
                sheet全体.ActivePosition = new GrapeCity.Win.ElTabelle.Position(Mc表1_表示名, sheet全体.MaxRows - 1);
            }

            Mbl表示Flg = true;
        }

        /// <summary>
        /// Moves the active row up on the active category tab through 共通部品.Sheet行移動 on the order
        /// column. When a move happens, every row's order is written back to Mkマスタ.
        /// </summary>
        private void button上_Click(object sender, System.EventArgs e)
        {
            GrapeCity.Win.ElTabelle.Sheet S1 = workBook編集.ActiveSheet;
            if (共通部品.Sheet行移動(ref S1, Mc表2_表示順, 0, "上"))
            {
                this.表示順反映_Sheet(ref S1);
            }
        }

        /// <summary>
        /// Same as button上_Click, but moving the row down.
        /// </summary>
        private void button下_Click(object sender, System.EventArgs e)
        {
            GrapeCity.Win.ElTabelle.Sheet S1 = workBook編集.ActiveSheet;
            if (共通部品.Sheet行移動(ref S1, Mc表2_表示順, 0, "下"))
            {
                this.表示順反映_Sheet(ref S1);
            }
        }

        /// <summary>
        /// Closes the screen. In edit mode it asks whether to save. Cancel stays on the screen. Yes
        /// checks and saves, and stays on the screen if the check fails. No discards the changes.
        /// After Yes or No the lock is released. Read-only mode asks nothing and releases nothing.
        /// Finally it raises event画面遷移 and OnSaveMaster with whether a save ran.
        /// </summary>
        private void button終了_Click(object sender, System.EventArgs e)
        {
            string W_Ms = "";
            DialogResult W_Dr;
            bool b1 = false;

            Cursor.Current = Cursors.WaitCursor;

            if (Mbl排他Flg == false)
            {
                W_Ms = "登録処理を行いますか？\n";
                W_Ms += "登録処理を行わない場合、入力データは破棄されます。";
                W_Dr = MessageBox.Show(W_Ms, "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                if (W_Dr == DialogResult.Cancel)
                {
                    Cursor.Current = Cursors.Default;
                    return;
                }

                if (W_Dr == DialogResult.Yes)
                {
                    //未登録チェック
                    if (登録データチェック() == false)
                    {
                        Cursor.Current = Cursors.Default;
                        return;
                    }

                    //登録処理
                    登録処理();

                    b1 = true;
                    Cursor.Current = Cursors.Default;

                    MessageBox.Show("登録処理が完了しました。");
                }

                // Reached after either Yes or No; a failed check or Cancel returns earlier, and
                // the lock is kept.
                共通処理F.排他解除(Msタイトル);
            }

            Cursor.Current = Cursors.Default;

            // not saved: the usage master in memory is read again, as the merge blanked codes in it
            if (!b1 && Msタイトル == "用法画面")
            {
                共通処理F.CsvRead(109);
            }

            // event画面遷移 is raised before OnSaveMaster, and only the second one tells the host
            // whether a save ran.
            if (this.event画面遷移 != null)
            {
                this.event画面遷移(this, e);
            }

            if (OnSaveMaster != null)
            {
                OnSaveMaster(this, b1);
            }
        }
    }
}
