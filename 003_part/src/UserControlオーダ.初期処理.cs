/*
 * Part of the order-entry control: it loads the order list sheet (sheet一覧) from the shared order
 * array for the current patient and chart number, and appends rows to it from the DO buffer
 * 共変.オーダDO処理用 or from a named set. It also writes the sheet rows back into a set array. 初期処理 runs
 * first: it clears the sheet, loads rows and sets up the search and usage combos. Each loader
 * renumbers groups so they continue from MAXグループ番号, then leaves that counter one past the last
 * group used and copies it into 編集中グループ番号. Each method catches its own exceptions and passes them
 * to 共通処理.ErrProc with the method name.
 */
namespace 電子カルテ
{
    using Microsoft.CSharp;
    using Microsoft.VisualBasic;
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using GrapeCity.Win.ElTabelle;

    public partial class UserControlオーダ : UserControl
    {
        /// <summary>
        /// Storing the flag always calls UserControlオーダ_ChangeView, even when the new value equals
        /// the old one, so the layout is recomputed on every assignment.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return this._ReadOnly;
            }
            set
            {
                this._ReadOnly = value;
                this.UserControlオーダ_ChangeView();
            }
        }

        /// <summary>
        /// Same pattern as ReadOnly: the stored flag is applied at once through
        /// UserControlオーダ_ChangeView.
        /// </summary>
        public bool セットモード
        {
            get
            {
                return this._セットモード;
            }
            set
            {
                this._セットモード = value;
                this.UserControlオーダ_ChangeView();
            }
        }

        /// <summary>
        /// Same pattern as ReadOnly: the setter stores the value and then refreshes the view.
        /// </summary>
        public bool 問診
        {
            get
            {
                return this._問診;
            }
            set
            {
                this._問診 = value;
                this.UserControlオーダ_ChangeView();
            }
        }

        /// <summary>
        /// Same pattern as ReadOnly: the setter stores the value and then refreshes the view.
        /// </summary>
        public bool 閲覧
        {
            get
            {
                return this._閲覧;
            }
            set
            {
                this._閲覧 = value;
                this.UserControlオーダ_ChangeView();
            }
        }

        /// <summary>
        /// Read-only. It returns Ms厚生コード, which is a separate field from the Ms厚生 that the reset
        /// steps in this file clear.
        /// </summary>
        public string 選択厚生コード
        {
            get
            {
                return this.Ms厚生コード;
            }
        }

        /// <summary>
        /// Entry point for showing the control; the title is stored and the chart number is
        /// captured before any rows are loaded.
        /// </summary>
        public void 初期処理(string Vsタイトル)
        {
            try
            {
                this.Msタイトル = Vsタイトル;
                // This must be set before 一覧表示_全体, because that method keeps only order rows whose
                // chart number equals MsカルテNO.
                this.MsカルテNO = 共変.環境.診療カルテNO;
                // When the order permission is "△", panel1 and the first sheet column are hidden.
                // Any other value leaves both as they were.
                if (共変.権限.N04_オーダ == "△")
                {
                    this.panel1.Visible = false;
                    this.sheet一覧.Columns[0].Hidden = true;
                }
                this.listViewORDERセット.Visible = false;
                this.listView一覧.Visible = true;
                this.groupBox検索.Update();
                // Clears the sheet, the detail area, the consultation combo and Ms厚生 first, so
                // that 一覧表示_全体 starts from an empty sheet and an empty combo.
                this.一覧表示_全体_初期();
                this.一覧表示_全体();
                this.検索条件_初期設定();
                this.用法コンボ内容初期設定();
                // Both list views are emptied and reset to 一覧サイズ初期値 after loading, so no earlier
                // search result stays visible.
                this.listView一覧.Items.Clear();
                this.listViewORDERセット.Items.Clear();
                this.listView一覧.Width = this.一覧サイズ初期値;
                this.listViewORDERセット.Width = this.一覧サイズ初期値;
            }
            catch (Exception e)
            {
                共通処理.ErrProc(base.Name + "初期処理", e.Message);
            }
        }

        /// <summary>
        /// Reloads the sheet for the chart number currently set in the environment. Unlike 初期処理, it
        /// does not reset search conditions or usage combos.
        /// </summary>
        public void 履歴表示()
        {
            try
            {
                this.MsカルテNO = 共変.環境.診療カルテNO;
                // 一覧表示_全体 adds items to combo診察 without clearing it, so the combo is cleared here;
                // without this step the consultation names would appear twice.
                this.combo診察.Items.Clear();
                this.一覧表示_全体();
            }
            catch (Exception e)
            {
                共通処理.ErrProc(base.Name + "履歴表示", e.Message);
            }
        }

        /// <summary>
        /// Refreshes master-dependent state without reloading sheet rows: usage combo contents, the
        /// collapsed detail area, Ms厚生 and the two list views.
        /// </summary>
        public void マスタ関連再設定()
        {
            try
            {
                this.用法コンボ内容初期設定();
                // Setting MaxRows to 0 and the group box height to 0 empties and collapses the
                // detail sheet.
                this.sheet詳細.MaxRows = 0;
                this.groupBox詳細.Height = 0;
                this.Ms厚生 = "";
                this.sheet一覧_非表示データ表示();
                this.listView一覧.Items.Clear();
                this.listViewORDERセット.Items.Clear();
            }
            catch (Exception e)
            {
                共通処理.ErrProc(base.Name + "マスタ関連再設定", e.Message);
            }
        }

        /// <summary>
        /// Always collects the sheet contents through データ取得_Sheet. The CSV output with code 0xd1
        /// happens only when the flag is true.
        /// </summary>
        public void writeオーダ(bool VblFile書込Flg)
        {
            try
            {
                this.データ取得_Sheet();
                if (VblFile書込Flg)
                {
                    共通処理F.CsvWrite(0xd1);
                }
            }
            catch (Exception e)
            {
                共通処理.ErrProc(base.Name + "writeオーダ", e.Message);
            }
        }

        /// <summary>
        /// Appends every entry of the DO buffer to the end of sheet一覧 and then empties the buffer,
        /// so a second call adds nothing.
        /// </summary>
        public void DOオーダ追加()
        {
            try
            {
                // The same reset sequence as マスタ関連再設定: the detail sheet is collapsed and Ms厚生 is
                // cleared before rows are added.
                this.sheet詳細.MaxRows = 0;
                this.groupBox詳細.Height = 0;
                this.Ms厚生 = "";
                this.sheet一覧_非表示データ表示();
                // Despite its name, n24_グループ番号 tracks the previous mix number. str3 tracks the
                // previous group number, and num2 is the step added to MAXグループ番号 at each group
                // change.
                int index = 0;
                string n24_グループ番号 = "";
                string text = "";
                string str3 = "";
                string str4 = "";
                int num2 = 0;
                while (index < 共変.オーダDO処理用.Length)
                {
                    // Consecutive entries with the same non-empty mix number share one number from
                    // 混剤区分番号取得, and a change calls it again. Empty mix numbers stay empty. The new
                    // number is written back into the buffer entry itself.
                    if (共変.オーダDO処理用[index].N06_混剤区分番号.Length > 0)
                    {
                        if (共変.オーダDO処理用[index].N06_混剤区分番号 != n24_グループ番号)
                        {
                            n24_グループ番号 = 共変.オーダDO処理用[index].N06_混剤区分番号;
                            text = this.混剤区分番号取得();
                        }
                        共変.オーダDO処理用[index].N06_混剤区分番号 = text;
                    }
                    // A null group number is turned into "" so that the comparison with str3 below
                    // treats it like an empty one.
                    if (共変.オーダDO処理用[index].N24_グループ番号 == null)
                    {
                        共変.オーダDO処理用[index].N24_グループ番号 = "";
                    }
                    // A group boundary is any change from the previous entry, not a new distinct
                    // value: groups A,B,A count as three changes. The step grows by one per
                    // change. Starting at MAXグループ番号 = 5, groups A,A,B,C become
                    // 00005,00005,00006,00008.
                    if (共変.オーダDO処理用[index].N24_グループ番号 != str3)
                    {
                        str3 = 共変.オーダDO処理用[index].N24_グループ番号;
                        this.MAXグループ番号 += num2;
                        num2++;
                    }
                    // The group number is stored as five digits with zero padding, for example 6
                    // becomes "00006". It overwrites the buffer entry before that entry is written
                    // to the sheet.
                    str4 = Strings.Format(this.MAXグループ番号, "00000");
                    共変.オーダDO処理用[index].N24_グループ番号 = str4;
                    // The new row index is the old MaxRows, taken before the increment; this
                    // places the row at the end of the sheet.
                    int maxRows = this.sheet一覧.MaxRows;
                    this.sheet一覧.MaxRows++;
                    // Column layout shared with the other loaders: 11 holds the mix number, 0x12
                    // the code, 0x13 the group number, and 0x15 to 0x19 the flags and limits.
                    // Columns 20 and 0x1c are not set for appended rows.
                    共通部品.Sheet項目設定(ref this.sheet一覧, 1, maxRows, 共変.オーダDO処理用[index].N08_定期フラグ);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 2, maxRows, 共変.オーダDO処理用[index].N09_厚生);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 3, maxRows, 共変.オーダDO処理用[index].N05_区分);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 11, maxRows, 共変.オーダDO処理用[index].N06_混剤区分番号);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 4, maxRows, 共変.オーダDO処理用[index].N10_名称);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 6, maxRows, 共変.オーダDO処理用[index].N14_数量);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 7, maxRows, 共変.オーダDO処理用[index].N12_単位);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 8, maxRows, 共変.オーダDO処理用[index].N11_単位_コード);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 9, maxRows, 共変.オーダDO処理用[index].N21_粉末化);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 10, maxRows, 共変.オーダDO処理用[index].N22_混剤);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 13, maxRows, 共変.オーダDO処理用[index].N23_保険);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 12, maxRows, 共変.オーダDO処理用[index].N15_回数);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 14, maxRows, 共変.オーダDO処理用[index].N20_院内外);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 0x10, maxRows, 共変.オーダDO処理用[index].N07_金額1_現金額);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 0x11, maxRows, 共変.オーダDO処理用[index].N13_麻毒);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 0x1d, maxRows, 共変.オーダDO処理用[index].N16_用法コード);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 5, maxRows, 共変.オーダDO処理用[index].N17_用法);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 30, maxRows, 共変.オーダDO処理用[index].N18_用法コメント);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 15, maxRows, 共変.オーダDO処理用[index].N19_コメント);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 0x12, maxRows, 共変.オーダDO処理用[index].N04_コード);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 0x13, maxRows, 共変.オーダDO処理用[index].N24_グループ番号);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 0x15, maxRows, 共変.オーダDO処理用[index].N27_数量フラグ);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 0x16, maxRows, 共変.オーダDO処理用[index].N28_上限値);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 0x17, maxRows, 共変.オーダDO処理用[index].N29_下限値);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 0x18, maxRows, 共変.オーダDO処理用[index].N30_包括フラグ);
                    共通部品.Sheet項目設定(ref this.sheet一覧, 0x19, maxRows, 共変.オーダDO処理用[index].N31_日数フラグ);
                    index++;
                }
                // After sorting, MAXグループ番号 is moved one past the last group written, and that
                // value becomes the group for the next edit.
                this.一覧整列();
                this.MAXグループ番号++;
                this.編集中グループ番号 = this.MAXグループ番号;
                // Replacing the buffer with an empty array marks the DO entries as used.
                共変.オーダDO処理用 = new 共構_オーダ[0];
            }
            catch (Exception e)
            {
                共通処理.ErrProc(base.Name + "DOオーダ追加", e.Message);
            }
        }

        /// <summary>
        /// Appends only those entries of kセットORDER_詳細 whose set name equals セット名称. Their mix and
        /// group numbers are rewritten in the caller's array, the same way as in DOオーダ追加.
        /// </summary>
        public void セットオーダ設定(string セット名称, 共構_セットORDER_詳細[] kセットORDER_詳細)
        {
            try
            {
                this.sheet詳細.MaxRows = 0;
                this.groupBox詳細.Height = 0;
                this.Ms厚生 = "";
                this.sheet一覧_非表示データ表示();
                // With a null array only the reset steps above run. The sheet is left as it was,
                // and so are MAXグループ番号 and 編集中グループ番号.
                if (kセットORDER_詳細 != null)
                {
                    // Redraw is turned off while rows are added and turned back on at the end. The
                    // catch block also turns it back on, so an error does not leave the sheet
                    // frozen.
                    this.sheet一覧.Redraw = false;
                    int index = 0;
                    string n24_グループ番号 = "";
                    string text = "";
                    string str3 = "";
                    string str4 = "";
                    int num2 = 0;
                    while (index < kセットORDER_詳細.Length)
                    {
                        // Entries from other sets are skipped but do not reset the trackers. Group
                        // changes are therefore measured only between consecutive matching
                        // entries.
                        if (kセットORDER_詳細[index].N01_セット名称 == セット名称)
                        {
                            if (kセットORDER_詳細[index].ORDER.N06_混剤区分番号.Length > 0)
                            {
                                if (kセットORDER_詳細[index].ORDER.N06_混剤区分番号 != n24_グループ番号)
                                {
                                    n24_グループ番号 = kセットORDER_詳細[index].ORDER.N06_混剤区分番号;
                                    text = this.混剤区分番号取得();
                                }
                                kセットORDER_詳細[index].ORDER.N06_混剤区分番号 = text;
                            }
                            if (kセットORDER_詳細[index].ORDER.N24_グループ番号 == null)
                            {
                                kセットORDER_詳細[index].ORDER.N24_グループ番号 = "";
                            }
                            // Same renumbering as in DOオーダ追加: increments of 0, 1, 2 and so on are
                            // added to MAXグループ番号 at each change of group number.
                            if (kセットORDER_詳細[index].ORDER.N24_グループ番号 != str3)
                            {
                                str3 = kセットORDER_詳細[index].ORDER.N24_グループ番号;
                                this.MAXグループ番号 += num2;
                                num2++;
                            }
                            str4 = Strings.Format(this.MAXグループ番号, "00000");
                            kセットORDER_詳細[index].ORDER.N24_グループ番号 = str4;
                            int maxRows = this.sheet一覧.MaxRows;
                            this.sheet一覧.MaxRows++;
                            共通部品.Sheet項目設定(ref this.sheet一覧, 1, maxRows, kセットORDER_詳細[index].ORDER.N08_定期フラグ);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 2, maxRows, kセットORDER_詳細[index].ORDER.N09_厚生);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 3, maxRows, kセットORDER_詳細[index].ORDER.N05_区分);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 11, maxRows, kセットORDER_詳細[index].ORDER.N06_混剤区分番号);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 4, maxRows, kセットORDER_詳細[index].ORDER.N10_名称);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 6, maxRows, kセットORDER_詳細[index].ORDER.N14_数量);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 7, maxRows, kセットORDER_詳細[index].ORDER.N12_単位);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 8, maxRows, kセットORDER_詳細[index].ORDER.N11_単位_コード);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 9, maxRows, kセットORDER_詳細[index].ORDER.N21_粉末化);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 10, maxRows, kセットORDER_詳細[index].ORDER.N22_混剤);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 13, maxRows, kセットORDER_詳細[index].ORDER.N23_保険);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 12, maxRows, kセットORDER_詳細[index].ORDER.N15_回数);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 14, maxRows, kセットORDER_詳細[index].ORDER.N20_院内外);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x10, maxRows, kセットORDER_詳細[index].ORDER.N07_金額1_現金額);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x11, maxRows, kセットORDER_詳細[index].ORDER.N13_麻毒);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x1d, maxRows, kセットORDER_詳細[index].ORDER.N16_用法コード);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 5, maxRows, kセットORDER_詳細[index].ORDER.N17_用法);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 30, maxRows, kセットORDER_詳細[index].ORDER.N18_用法コメント);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 15, maxRows, kセットORDER_詳細[index].ORDER.N19_コメント);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x12, maxRows, kセットORDER_詳細[index].ORDER.N04_コード);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x13, maxRows, kセットORDER_詳細[index].ORDER.N24_グループ番号);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x15, maxRows, kセットORDER_詳細[index].ORDER.N27_数量フラグ);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x16, maxRows, kセットORDER_詳細[index].ORDER.N28_上限値);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x17, maxRows, kセットORDER_詳細[index].ORDER.N29_下限値);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x18, maxRows, kセットORDER_詳細[index].ORDER.N30_包括フラグ);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x19, maxRows, kセットORDER_詳細[index].ORDER.N31_日数フラグ);
                        }
                        index++;
                    }
                    this.一覧整列();
                    this.MAXグループ番号++;
                    this.編集中グループ番号 = this.MAXグループ番号;
                    this.sheet一覧.Redraw = true;
                }
            }
            catch (Exception e)
            {
                共通処理.ErrProc(base.Name + "セットオーダ設定", e.Message);
                this.sheet一覧.Redraw = true;
            }
        }

        /// <summary>
        /// Rebuilds the set array: entries not named 削除セット名称 are kept in order, and one new entry
        /// per sheet row, named 登録セット名称, is appended. The result replaces the caller's array
        /// through ref.
        /// </summary>
        public void セットオーダ取得(string 削除セット名称, string 登録セット名称, ref 共構_セットORDER_詳細[] kセットORDER_詳細)
        {
            try
            {
                // A null array is left null; the sheet rows are not saved anywhere in that case.
                if (kセットORDER_詳細 != null)
                {
                    // The first pass only counts the entries that are kept, so the new array can
                    // be sized exactly. For example, 5 entries of which 2 carry the delete name,
                    // plus 3 sheet rows, give 3 + 3 = 6 slots.
                    int num = 0;
                    int index = 0;
                    while (index < kセットORDER_詳細.Length)
                    {
                        if (kセットORDER_詳細[index].N01_セット名称 != 削除セット名称)
                        {
                            num++;
                        }
                        index++;
                    }
                    共構_セットORDER_詳細[] sourceArray = new 共構_セットORDER_詳細[(this.sheet一覧.MaxRows + num) - 1 + 1];
                    num = 0;
                    index = 0;
                    while (index < kセットORDER_詳細.Length)
                    {
                        if (kセットORDER_詳細[index].N01_セット名称 != 削除セット名称)
                        {
                            // The second pass copies the kept entries to the front of the new
                            // array. num ends at the first free slot, which is where sheet rows
                            // start.
                            Array.Copy(kセットORDER_詳細, index, sourceArray, num, 1);
                            num++;
                        }
                        index++;
                    }
                    index = 0;
                    // Each sheet row fills the next slot. Fields are read from the same columns
                    // that the loaders write. Column 20 (display order) and column 0x1c are not
                    // read back.
                    while (index < this.sheet一覧.MaxRows)
                    {
                        sourceArray[num].N01_セット名称 = 登録セット名称;
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 0x12, index, ref sourceArray[num].ORDER.N04_コード);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 3, index, ref sourceArray[num].ORDER.N05_区分);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 11, index, ref sourceArray[num].ORDER.N06_混剤区分番号);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 0x10, index, ref sourceArray[num].ORDER.N07_金額1_現金額);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 1, index, ref sourceArray[num].ORDER.N08_定期フラグ);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 2, index, ref sourceArray[num].ORDER.N09_厚生);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 4, index, ref sourceArray[num].ORDER.N10_名称);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 8, index, ref sourceArray[num].ORDER.N11_単位_コード);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 7, index, ref sourceArray[num].ORDER.N12_単位);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 0x11, index, ref sourceArray[num].ORDER.N13_麻毒);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 6, index, ref sourceArray[num].ORDER.N14_数量);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 12, index, ref sourceArray[num].ORDER.N15_回数);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 0x1d, index, ref sourceArray[num].ORDER.N16_用法コード);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 5, index, ref sourceArray[num].ORDER.N17_用法);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 30, index, ref sourceArray[num].ORDER.N18_用法コメント);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 15, index, ref sourceArray[num].ORDER.N19_コメント);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 14, index, ref sourceArray[num].ORDER.N20_院内外);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 9, index, ref sourceArray[num].ORDER.N21_粉末化);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 10, index, ref sourceArray[num].ORDER.N22_混剤);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 13, index, ref sourceArray[num].ORDER.N23_保険);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 0x13, index, ref sourceArray[num].ORDER.N24_グループ番号);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 0x15, index, ref sourceArray[num].ORDER.N27_数量フラグ);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 0x16, index, ref sourceArray[num].ORDER.N28_上限値);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 0x17, index, ref sourceArray[num].ORDER.N29_下限値);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 0x18, index, ref sourceArray[num].ORDER.N30_包括フラグ);
                        共通部品.Sheet項目取得_文字(this.sheet一覧, 0x19, index, ref sourceArray[num].ORDER.N31_日数フラグ);
                        num++;
                        index++;
                    }
                    // The array is copied into a new one of equal length, so the caller receives a
                    // fresh array and not the working buffer.
                    kセットORDER_詳細 = new 共構_セットORDER_詳細[(sourceArray.Length - 1) + 1];
                    Array.Copy(sourceArray, kセットORDER_詳細, kセットORDER_詳細.Length);
                }
            }
            catch (Exception e)
            {
                共通処理.ErrProc(base.Name + "セットオーダ取得", e.Message);
            }
        }

        /// <summary>
        /// Clears the sheet, detail area, consultation combo and Ms厚生. 初期処理 calls it before
        /// 一覧表示_全体, which adds to these controls without clearing the combo.
        /// </summary>
        private void 一覧表示_全体_初期()
        {
            try
            {
                this.sheet一覧.MaxRows = 0;
                this.sheet詳細.MaxRows = 0;
                this.groupBox詳細.Height = 0;
                this.combo診察.Items.Clear();
                this.Ms厚生 = "";
            }
            catch (Exception e)
            {
                共通処理.ErrProc(base.Name + "一覧表示_全体_初期", e.Message);
            }
        }

        /// <summary>
        /// Fills the consultation combo from 共変.マ診察 and loads the current patient's orders for
        /// MsカルテNO into sheet一覧. It then sorts the rows and sets the group counters.
        /// </summary>
        private void 一覧表示_全体()
        {
            try
            {
                int index;
                if (共変.マ診察 != null)
                {
                    // The default choice is the last master entry whose 初再区分 matches the
                    // environment and whose default flag is "1". Later matches overwrite earlier
                    // ones, and with no match the selection is left unchanged.
                    int num2 = -1;
                    index = 0;
                    int length = 共変.マ診察.Length;
                    while (index < length)
                    {
                        this.combo診察.Items.Add(共変.マ診察[index].N03_表示名);
                        if ((共変.環境.初再区分 == 共変.マ診察[index].N08_初再区分) && (共変.マ診察[index].N09_デフォルトフラグ == "1"))
                        {
                            num2 = this.combo診察.Items.Count - 1;
                        }
                        index++;
                    }
                    if (num2 >= 0)
                    {
                        this.combo診察.SelectedIndex = num2;
                    }
                    // A non-empty 診察内容 overrides the default: the first combo item with exactly
                    // that text is selected.
                    if ((共変.環境.診察内容 != null) && (共変.環境.診察内容 != ""))
                    {
                        index = 0;
                        while (index < this.combo診察.Items.Count)
                        {
                            if (this.combo診察.Items[index].ToString() == 共変.環境.診察内容)
                            {
                                this.combo診察.SelectedIndex = index;
                                break;
                            }
                            index++;
                        }
                    }
                }
                // The sheet is rebuilt only when 共変.オーダ is not null; otherwise the rows already
                // present stay. The sheet is protected and MAXグループ番号 restarts from 0 for this
                // load.
                if (共変.オーダ != null)
                {
                    this.sheet一覧.Redraw = false;
                    this.sheet一覧.MaxRows = 0;
                    this.sheet一覧.Protect = true;
                    this.MAXグループ番号 = 0;
                    index = 0;
                    int length = 共変.オーダ.Length;
                    while (index < length)
                    {
                        // Only rows whose patient ID and chart number both match are copied. All
                        // other rows in the shared array are skipped.
                        if ((共変.オーダ[index].N01_患者ID == 共変.環境.患者ID) & (共変.オーダ[index].N02_カルテNO == this.MsカルテNO))
                        {
                            int row = this.sheet一覧.MaxRows;
                            this.sheet一覧.MaxRows++;
                            共通部品.Sheet項目設定(ref this.sheet一覧, 1, row, 共変.オーダ[index].N08_定期フラグ);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 2, row, 共変.オーダ[index].N09_厚生);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 3, row, 共変.オーダ[index].N05_区分);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 11, row, 共変.オーダ[index].N06_混剤区分番号);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 4, row, 共変.オーダ[index].N10_名称);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 6, row, 共変.オーダ[index].N14_数量);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 7, row, 共変.オーダ[index].N12_単位);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 8, row, 共変.オーダ[index].N11_単位_コード);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 9, row, 共変.オーダ[index].N21_粉末化);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 10, row, 共変.オーダ[index].N22_混剤);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 13, row, 共変.オーダ[index].N23_保険);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 12, row, 共変.オーダ[index].N15_回数);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 14, row, 共変.オーダ[index].N20_院内外);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x10, row, 共変.オーダ[index].N07_金額1_現金額);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x11, row, 共変.オーダ[index].N13_麻毒);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 5, row, 共変.オーダ[index].N17_用法);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x1d, row, 共変.オーダ[index].N16_用法コード);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 30, row, 共変.オーダ[index].N18_用法コメント);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 15, row, 共変.オーダ[index].N19_コメント);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x12, row, 共変.オーダ[index].N04_コード);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x13, row, 共変.オーダ[index].N24_グループ番号);
                            // MAXグループ番号 follows the highest numeric group number among the loaded
                            // rows; empty group numbers are ignored. For example, groups "00002"
                            // and "00007" leave it at 7.
                            if ((共変.オーダ[index].N24_グループ番号.Length > 0) && (int.Parse(共変.オーダ[index].N24_グループ番号) >= this.MAXグループ番号))
                            {
                                this.MAXグループ番号 = int.Parse(共変.オーダ[index].N24_グループ番号);
                            }
                            // Column 20 gets the display order, which the sort below uses to put
                            // the rows in order.
                            共通部品.Sheet項目設定(ref this.sheet一覧, 20, row, 共変.オーダ[index].N03_表示順);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x15, row, 共変.オーダ[index].N27_数量フラグ);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x16, row, 共変.オーダ[index].N28_上限値);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x17, row, 共変.オーダ[index].N29_下限値);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x18, row, 共変.オーダ[index].N30_包括フラグ);
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x19, row, 共変.オーダ[index].N31_日数フラグ);
                            string str = "";
                            // Column 0x1c combines 厚生 with the display order. If 厚生 is empty, the
                            // value from the element just before it in 共変.オーダ is used: a previous
                            // "A" with order "003" gives "A003".
                            if ((共変.オーダ[index].N09_厚生 == "") && (index > 0))
                            {
                                str = 共変.オーダ[index - 1].N09_厚生;
                            }
                            else
                            {
                                str = 共変.オーダ[index].N09_厚生;
                            }
                            共通部品.Sheet項目設定(ref this.sheet一覧, 0x1c, row, str + 共変.オーダ[index].N03_表示順);
                            // For each column that is not hidden, cell info 9 is set to true on
                            // the new row.
                            int columnIndex = 0;
                            while (columnIndex < this.sheet一覧.MaxColumns)
                            {
                                if (!this.sheet一覧.Columns[columnIndex].Hidden)
                                {
                                    this.sheet一覧.SetCellInfo(columnIndex, row, (CellInfo)9, true);
                                }
                                columnIndex++;
                            }
                        }
                        index++;
                    }
                    // Sorting ascending on column 20 restores display order. Redraw is turned back
                    // on only afterwards.
                    共通部品.Sheetソート(ref this.sheet一覧, 20, "昇順");
                    this.sheet一覧.Redraw = true;
                    // The next free group number, one past the highest loaded, becomes the group
                    // for new edits.
                    this.MAXグループ番号++;
                    this.編集中グループ番号 = this.MAXグループ番号;
                    this.一覧整列();
                    this.定期DOボタン活性();
                }
            }
            catch (Exception e)
            {
                共通処理.ErrProc(base.Name + "一覧表示_全体", e.Message);
            }
        }
    }
}
