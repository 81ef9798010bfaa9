/*
 * Shared helpers for ElTabelle sheets and WinForms ListViews, a table of CLAIM treatment category
 * codes as strings, and a class of static fields that holds the program's shared data. The sheet
 * helpers read one cell as text, as a combo index or as compact year-month-day, and write a cell.
 * They also sort by one column, move a row by rewriting and renumbering a display-order column,
 * attach read-only combo lists, merge equal adjacent cells and lock a whole sheet. Each helper
 * catches exceptions and hands the message to 共通処理.ErrProc instead of rethrowing. ListViewソート
 * sorts through a ListViewComparator that compares one subitem as text.
 */
using GrapeCity.Win.ElTabelle;
using GrapeCity.Win.ElTabelle.Editors;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SortOrder = System.Windows.Forms.SortOrder;

namespace 電子カルテ
{
    /// <summary>
    /// CLAIM treatment category codes as three-digit strings, so they compare as text. Codes of one
    /// area share a leading digit: the 再診 codes lie between 120 and 125, the 投薬 codes run from 210
    /// to 270 and the 注射 codes from 300 to 331.
    /// </summary>
    public class claim007
    {
        public const string 初診 = "110";
        public const string 再診_再診 = "120";
        public const string 再診_外来管理加算 = "122";
        public const string 再診_時間外 = "123";
        public const string 再診_休日 = "124";
        public const string 再診_深夜 = "125";
        public const string 指導 = "130";
        public const string 在宅 = "140";
        public const string 投薬_内服l屯服l調剤_入院外 = "210";
        public const string 投薬_外用l調剤_入院外 = "230";
        public const string 投薬_調剤_入院 = "240";
        public const string 投薬_処方 = "250";
        public const string 投薬_麻毒 = "260";
        public const string 投薬_調基 = "270";
        public const string 注射_生物学的製剤l精密持続点滴l麻薬 = "300";
        public const string 注射_皮下筋肉内 = "311";
        public const string 注射_静脈内 = "321";
        public const string 注射_その他 = "331";

        public const string 処置 = "400";

        public const string 手術_手術 = "500";
        public const string 手術_輸血 = "502";
        public const string 手術_ギプス = "503";

        public const string 麻酔 = "540";
        public const string 検査 = "600";
        public const string 画像診断 = "700";
        public const string その他 = "800";

        public const string 入院_入院料 = "903";
        public const string 入院_外泊 = "906";
        public const string 入院_入院時医学管理料 = "910";
        public const string 入院_特定入院料lその他 = "920";
        public const string 食事_食事療養 = "970";
        public const string 食事_標準負担額 = "971";

    }

    /// <summary>
    /// 共通部品クラス
    /// </summary>
    public class 共通部品
    {
        //---------------------------------------------------------------------------------------------
        // 
        // GRAPE Screen Control で使用する関数など。
        //
        //---------------------------------------------------------------------------------------------

        /// <summary>
        /// モジュール名
        /// </summary>
        private const string CMsModId = "共通部品";

        //---------------------------------------------------------------------------------------------
        // Grapeシート関連
        //---------------------------------------------------------------------------------------------
        /// <summary>
        /// Sheetソート
        /// </summary>
        /// <param name="VkSheet">対象Sheet</param>
        /// <param name="ViSortIdx">ソートをする列インデックス</param>
        /// <param name="VsSortOrder">ソート順</param>
        public static void Sheetソート(ref GrapeCity.Win.ElTabelle.Sheet VkSheet, int ViSortIdx, string VsSortOrder)
        {
            // Holds the ElTabelle SortOrder as an int while the switch picks it, and is cast back
            // when the SortItem is built.
            int ii;
            GrapeCity.Win.ElTabelle.SortItem[] qPars = new GrapeCity.Win.ElTabelle.SortItem[1];
            GrapeCity.Win.ElTabelle.SortItem qPar = null;

            try
            {
                // Ascending is set before any check, so a VsSortOrder other than "昇順" or "降順"
                // still sorts ascending.
                ii = (int)(GrapeCity.Win.ElTabelle.SortOrder.Ascending);
                //初期化
                if (VkSheet.MaxRows < 1)
                {
                    // With MaxRows below 1 the method returns before building a SortItem, so Sort
                    // is not called on an empty sheet.
                    return;
                }

                switch (VsSortOrder)
                {
                    case "昇順":
                        ii = (int)(GrapeCity.Win.ElTabelle.SortOrder.Ascending);
                        break;
                    case "降順":
                        ii = (int)(GrapeCity.Win.ElTabelle.SortOrder.Descending);
                        break;
                }

                //ソートを行う
                qPar = new GrapeCity.Win.ElTabelle.SortItem(ViSortIdx, true, (GrapeCity.Win.ElTabelle.SortOrder)ii);
                // The array holds one SortItem, so rows are ordered by column ViSortIdx alone.
                qPars[0] = qPar;
                VkSheet.Sort(qPars);

            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通部品Sheetソート", ex.Message);
            }
        }
        /// <summary>
        /// Sheet行移動
        /// </summary>
        /// <param name="VkSheet">対象Sheet</param>
        /// <param name="ViSortIdx">ソートをする列インデックス</param>
        /// <param name="ViカーソルIdx">移動後のカーソル列インデックス</param>
        /// <param name="Vs上下">移動方向（"上"または下）</param>
        /// <returns>移動結果　false:移動不可　true:移動OK</returns>
        public static bool Sheet行移動(ref GrapeCity.Win.ElTabelle.Sheet VkSheet, int ViSortIdx, int ViカーソルIdx, string Vs上下)
        {

            // wC becomes the active row's new order value, wIdx the neighbouring row index where
            // the cursor ends up, and wKau whether a move is allowed; the sheet is changed only
            // when wKau is true.
            int wI, wIdx, wC;
            bool wKau;
            string wS;
            bool b = false;

            try
            {
                wIdx = 0;
                wC = 0;
                wKau = false;
                wS = "";

                //-----------------------------------
                //対象行の取得
                //-----------------------------------
                wI = VkSheet.ActivePosition.Row;
                // A negative active row means no row is selected; wKau stays false and the method
                // returns false.
                if (wI >= 0)
                {
                    //対象ソート項目（表示順位)を取得
                    Sheet項目取得_文字(VkSheet, ViSortIdx, wI, ref wS);
                    switch (Vs上下)
                    {
                        case "上":
                            // The order column is expected to hold values 10 apart, as the
                            // renumbering below leaves it. Moving the row with 30 up gives 15,
                            // which sorts between 10 and 20, while moving the row with 20 down
                            // gives 35, between 30 and 40. Row 0 cannot move up.
                            if ((wI > 0) && (wI < VkSheet.MaxRows))
                            {
                                // int.Parse throws on an empty or non-numeric order cell before
                                // anything is written, so the catch returns false and the sheet is
                                // unchanged.
                                wC = int.Parse(wS) - 15;
                                wIdx = wI - 1;
                                wKau = true;
                            }
                            break;
                        default:
                            // Only the last row is refused here, since it has no row below to
                            // pass.
                            if ((wI >= 0) && (wI < VkSheet.MaxRows - 1))
                            {
                                wC = int.Parse(wS) + 15;
                                wIdx = wI + 1;
                                wKau = true;
                            }
                            break;
                    }
                }
                //移動が出来ない
                if (wKau == false)
                {
                    // Nothing has been written yet, so a refused move leaves values, order and
                    // cursor as they were.
                    return b;
                }

                // Five-digit zero padding (15 becomes "00015", 100 becomes "00100") keeps the text
                // order of the column the same as its numeric order.
                wS = string.Format("{0:00000}", wC);
                Sheet項目設定(ref VkSheet, ViSortIdx, wI, wS);

                //-----------------------------------
                //ソートを行う
                Sheetソート(ref VkSheet, ViSortIdx, "昇順");
                //-----------------------------------
                for (wI = 0; wI < VkSheet.MaxRows; wI++)
                {
                    // After the sort every row is renumbered 10, 20, 30 and so on (row 0 gets
                    // "00010"), which restores the gaps the ±15 step relies on. The cursor then
                    // goes to column ViカーソルIdx of row wIdx, which is the moved row's new index.
                    wS = string.Format("{0:00000}", (wI * 10 + 10));
                    Sheet項目設定(ref VkSheet, ViSortIdx, wI, wS);
                }

                //カーソルを移動行へ　●Version011
                VkSheet.ActivePosition = new GrapeCity.Win.ElTabelle.Position(ViカーソルIdx, wIdx);

                // Sheetソート and Sheet項目設定 catch their own exceptions, so true is returned even when
                // one of them has reported an error to ErrProc.
                b = true;
                return b;

            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通部品Sheet行移動", ex.Message);
                return b;
            }
        }
        /// <summary>
        /// Sheet項目取得
        /// </summary>
        /// <param name="VkSheet">対象Sheet</param>
        /// <param name="Vi項目">Sheet項目</param>
        /// <param name="Vi行">行</param>
        /// <param name="Vs内容">項目内容</param>
        public static void Sheet項目取得_文字(GrapeCity.Win.ElTabelle.Sheet VkSheet, int Vi項目, int Vi行, ref string Vs内容)
        {

            try
            {
                // Cleared before the read, so a cell with no current text, or an exception, hands
                // the caller "" instead of its old value.
                Vs内容 = "";
                if (VkSheet.GetCellInfo(Vi項目, Vi行, CellInfo.CurrentText) != null)
                {
                    // The test uses CurrentText but the result is CellInfo.Value cast to string. A
                    // non-string value throws and leaves "", while a null Value with non-null text
                    // yields null.
                    Vs内容 = (string)VkSheet.GetCellInfo(Vi項目, Vi行, CellInfo.Value);
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通部品Sheet項目取得_文字", ex.Message);
            }
        }
        /// <summary>
        /// Sheet項目取得
        /// </summary>
        /// <param name="VkSheet">対象Sheet</param>
        /// <param name="Vi項目">Sheet項目</param>
        /// <param name="Vi内容">項目内容</param>
        public static void Sheet項目取得_コンボ(GrapeCity.Win.ElTabelle.Sheet VkSheet, int Vi項目, int Vi行, ref int Vi内容)
        {
            try
            {
                // Starting at 0 means an empty cell and any exception both come back as 0, the
                // same as the first item.
                Vi内容 = 0;
                // The cell's editor has to be a ComboBoxEditor; any other editor makes the cast
                // fail, and the catch leaves 0.
                if (VkSheet.GetCellInfo(Vi項目, Vi行, CellInfo.CurrentText) != null)
                {
                    // The current text's index in the cell's combo list. Negative values such as an
                    // unselected index are clamped to 0.
                    Vi内容 = ((GrapeCity.Win.ElTabelle.Editors.ComboBoxEditor)VkSheet.GetCellInfo(Vi項目, Vi行, CellInfo.Editor)).Items.IndexOf(VkSheet.GetCellInfo(Vi項目, Vi行, CellInfo.CurrentText));
                    if (Vi内容 < 0)
                    {
                        Vi内容 = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通部品Sheet項目取得_コンボ", ex.Message);
            }
        }
        /// <summary>
        /// Sheet項目取得
        /// </summary>
        /// <param name="VkSheet">対象Sheet</param>
        /// <param name="Vi項目">Sheet項目</param>
        /// <param name="Vs内容">項目内容</param>
        public static void Sheet項目取得_年月日(GrapeCity.Win.ElTabelle.Sheet VkSheet, int Vi項目, int Vi行, ref string Vs内容)
        {

            int wi;
            int wjkCount;
            string wkS;
            string ws1;
            string ws2;
            string ws3;
            string ws4;
            string ws5;

            try
            {
                //初期化
                wkS = "";
                ws4 = "";
                ws1 = "";
                ws2 = "";
                ws3 = "";
                ws5 = "";

                // Vs内容 is cleared first and rebuilt only when the cell has text and a non-empty
                // value, producing eight digits of year, month and day from slash-separated text.
                Vs内容 = "";
                if ((VkSheet.GetCellInfo(Vi項目, Vi行, CellInfo.CurrentText) != null) && ((string)VkSheet.GetCellInfo(Vi項目, Vi行, CellInfo.Value) != ""))
                {
                    //セルの文字列を取得
                    ws4 = (string)VkSheet.GetCellInfo(Vi項目, Vi行, CellInfo.Value);

                    // Characters collect in wkS until a slash. The first slash stores them as the
                    // year and the second as the month, and what remains after the loop becomes
                    // the day; for "12/3/456" that gives ws1 "12", ws2 "3" and wkS "456".
                    for (wjkCount = 0, wi = 0; wi < ws4.Length; wi++)
                    {
                        //"/"が来たら
                        if (ws4.Substring(wi, 1) == "/")
                        {

                            // A third or later slash only advances wjkCount and discards the
                            // collected text, so the day is always taken from after the last
                            // slash.
                            switch (wjkCount)
                            {
                                case 0:
                                    //年を格納
                                    ws1 = wkS;
                                    break;
                                case 1:
                                    //月を格納
                                    ws2 = wkS;
                                    break;
                            }
                            //次の分に行く前にリセット
                            wkS = "";
                            wjkCount++;
                        }
                        else
                        {
                            //"/"以外なら１文字ずつ格納
                            wkS = wkS + ws4.Substring(wi, 1);
                        }
                    }

                    // Only the first two characters after the last slash are kept, so "456" gives
                    // "45" and the example's result is "00120345".
                    if (wkS.Length > 2)
                    {
                        ws5 = wkS.Substring(0, 2);
                    }
                    else
                    {
                        ws5 = wkS;
                    }

                    // Each part is padded by number. With only one slash, ws2 is empty and
                    // int.Parse throws at the month step after the year was already written, so
                    // the caller gets just the four-digit year; with no slash it throws here and
                    // Vs内容 stays "".
                    Vs内容 = string.Format("{0:0000}", int.Parse(ws1));
                    Vs内容 = Vs内容 + string.Format("{0:00}", int.Parse(ws2));
                    Vs内容 = Vs内容 + string.Format("{0:00}", int.Parse(ws5));
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通部品Sheet項目取得_年月日", ex.Message);
            }
        }
        /// <summary>
        /// Sheet項目設定
        /// </summary>
        /// <param name="VkSheet">対象Sheet</param>
        /// <param name="Vi列">Sheet列</param>
        /// <param name="Vi行">Sheet行</param>
        /// <param name="Vs内容">項目内容</param>
        public static void Sheet項目設定(ref GrapeCity.Win.ElTabelle.Sheet VkSheet, int Vi列, int Vi行, string Vs内容)
        {
            try
            {
                //値の格納
                VkSheet.SetCellInfo(Vi列, Vi行, CellInfo.Value, Vs内容);
                VkSheet.EditState = false;
            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通部品Sheet項目設定", ex.Message);
            }
        }
        /// <summary>
        /// Sheet項目設定_時刻
        /// </summary>
        /// <param name="VkSheet">対象Sheet</param>
        /// <param name="Vi列">Sheet列</param>
        /// <param name="Vi行">Sheet行</param>
        /// <param name="Vs内容">項目内容</param>
        public static void Sheet項目設定_時刻(ref GrapeCity.Win.ElTabelle.Sheet VkSheet, int Vi列, int Vi行, string Vs内容)
        {
            try
            {
                // Writes CurrentText rather than Value and leaves EditState untouched, unlike
                // Sheet項目設定.
                VkSheet.SetCellInfo(Vi列, Vi行, CellInfo.CurrentText, Vs内容);
            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通部品Sheet項目設定_時刻", ex.Message);
            }
        }
        /// <summary>
        /// SheetコンボBox設定
        /// </summary>
        /// <param name="VkSheet">対象Sheet</param>
        /// <param name="ViColRow">列または行</param>
        /// <param name="ViIdx">列番号,行番号</param>
        /// <param name="Vo内容">項目内容</param>
        public static void SheetコンボBox設定(ref GrapeCity.Win.ElTabelle.Sheet VkSheet, int ViColRow, int ViIdx, ICollection Vo内容)
        {
            int ii;
            // A new editor is built on every call, so any editor the row or column had before is
            // replaced, not extended.
            GrapeCity.Win.ElTabelle.Editors.ComboBoxEditor qItem = new GrapeCity.Win.ElTabelle.Editors.ComboBoxEditor();
            ArrayList wLIST = new ArrayList();

            try
            {
                qItem.Items.Clear();
                // AddRange copies the collection in its enumeration order, which becomes the
                // drop-down order; a null collection throws and no editor is attached.
                wLIST.AddRange(Vo内容);
                //コンボボックスに表示内容を格納
                for (ii = 0; ii < wLIST.Count; ii++)
                {
                    qItem.Items.Add(wLIST[ii]);
                }
                qItem.Editable = false;
                qItem.MaxDropDownItems = 10;

                // enumColRow.Col (1) attaches the editor to row ViIdx and enumColRow.Row (2) to
                // column ViIdx; any other value attaches nothing.
                switch (ViColRow)
                {
                    //列
                    case (int)enumColRow.Col:
                        VkSheet.Rows[ViIdx].Editor = qItem;
                        break;
                    //行
                    case (int)enumColRow.Row:
                        VkSheet.Columns[ViIdx].Editor = qItem;
                        break;

                }

            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通部品SheetコンボBox設定", ex.Message);
            }
        }
        /// <summary>
        /// Sheet同じ内容の行を結合する
        /// </summary>
        /// <param name="TargetSheet">対象Sheet</param>
        /// <param name="ColumnNumber">対象列</param>
        public static void SheetAutoColumnMerge(ref GrapeCity.Win.ElTabelle.Sheet TargetSheet, int ColumnNumber)
        {
            int i;
            int j;
            string str;
            string str2;
            try
            {
                for (i = 0; i < TargetSheet.MaxRows; ++i)
                {
                    // j starts at i, so the first comparison is the cell with itself. The loop
                    // stops at the first row whose text differs, or at MaxRows, leaving j one past
                    // the run.
                    for (j = i; j < TargetSheet.MaxRows; ++j)
                    {
                        // Null values count as "", so blank cells and empty-string cells join the
                        // same run. Other values are compared by ToString, so a number and its
                        // text form also match.
                        if (TargetSheet[ColumnNumber, i].Value != null)
                        {
                            str = (TargetSheet[ColumnNumber, i].Value).ToString();
                        }
                        else
                        {
                            str = "";
                        }
                        if (TargetSheet[ColumnNumber, j].Value != null)
                        {
                            str2 = (TargetSheet[ColumnNumber, j].Value).ToString();
                        }
                        else
                        {
                            str2 = "";
                        }
                        if (str != str2)
                        {
                            break;
                        }
                    }
                    // Only runs of two or more rows are merged. For column texts A, A, A, B, row 0
                    // scans to j = 3, rows 0 to 2 merge, and i is set to 2 so the next pass starts
                    // at row 3.
                    if ((j > (i + 1)))
                    {
                        TargetSheet.Merge(new GrapeCity.Win.ElTabelle.Range(ColumnNumber, i, ColumnNumber, j - 1, GrapeCity.Win.ElTabelle.RangeStyle.ByColumn));
                        i = j - 1;
                    }
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通部品SheetAutoColumnMerge",ex.Message);
            }
        }
        /// <summary>
        /// cellコンボBox設定
        /// </summary>
        /// <param name="VkSheet">対象Sheet</param>
        /// <param name="ViRow">行番号</param>
        /// <param name="ViCol">列番号</param>
        /// <param name="Vo内容">項目内容</param>
        public static void cellコンボBox設定(ref GrapeCity.Win.ElTabelle.Sheet VkSheet, int ViRow, int ViCol, ICollection Vo内容)
        {
            int ii;
            //コンボボックス
            GrapeCity.Win.ElTabelle.Editors.ComboBoxEditor qItem = new GrapeCity.Win.ElTabelle.Editors.ComboBoxEditor();
            ArrayList wLIST = new ArrayList();

            try
            {
                qItem.Items.Clear();
                wLIST.AddRange(Vo内容);
                //コンボボックスに表示内容を格納
                for (ii = 0; ii < wLIST.Count; ii++)
                {
                    qItem.Items.Add(wLIST[ii]);
                }
                qItem.Editable = false;

                // This overload takes the row before the column, but the Range is built column
                // first, so the single cell is (ViCol, ViRow). Unlike SheetコンボBox設定, no drop-down
                // item limit is set.
                VkSheet.CellRange = new GrapeCity.Win.ElTabelle.Range(ViCol, ViRow, ViCol, ViRow, GrapeCity.Win.ElTabelle.RangeStyle.ByColumn);
                VkSheet.CellEditor = qItem;

            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通部品SheetコンボBox設定", ex.Message);
            }
        }
        /// <summary>
        /// cellコンボBox設定
        /// </summary>
        /// <param name="oCombo">対象コンボボックス</param>
        /// <param name="Vo内容">項目内容</param>
        public static void cellコンボBox設定(ref GrapeCity.Win.ElTabelle.Editors.ComboBoxEditor oCombo, object[] Vo内容)
        {
            int ii;
            try
            {
                // Clears the caller's existing editor and refills it in place; if Vo内容 is null,
                // the Length access throws after the clear, so the editor is left empty.
                oCombo.Items.Clear();
                //コンボボックスに表示内容を格納
                for (ii = 0; ii < Vo内容.Length; ii++)
                {
                    oCombo.Items.Add(Vo内容[ii]);
                }
                oCombo.Editable = false;

            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通部品cellコンボBox設定", ex.Message);
            }
        }
        /// <summary>
        /// Sheet編集不可
        /// </summary>
        /// <param name="VkSheet">対象Sheet</param>
        /// <param name="ViReadOnly">編集不可チェック</param>
        public static void Sheet編集不可(ref GrapeCity.Win.ElTabelle.Sheet VkSheet, bool ViReadOnly)
        {
            int ii;
            int i;
            try
            {
                // A null sheet is skipped silently, with no error reported.
                if (VkSheet != null)
                {
                    for (ii = 0; ii < VkSheet.MaxRows; ii++)
                    {
                        //指定カラムのデータを設定する
                        for (i = 0; i < VkSheet.MaxColumns; i++)
                        {
                            // With ViReadOnly false no ReadOnly flag or background is changed, so
                            // cells locked earlier stay locked, yet text is still set to black and
                            // Protect is still set to true. Each cell costs up to three
                            // SetCellInfo calls, so 100 rows by 10 columns means up to 3,000
                            // calls.
                            if (ViReadOnly == true)
                            {
                                //読み取り専用化
                                VkSheet.SetCellInfo(i, ii, CellInfo.ReadOnly, true);
                                //項目の色変更
                                VkSheet.SetCellInfo(i, ii, CellInfo.BackColor, Color.LemonChiffon);

                            }
                            //文字色を黒にする
                            VkSheet.SetCellInfo(i, ii, CellInfo.ForeColor, Color.Black);
                        }
                    }
                    //シートを保護する
                    VkSheet.Protect = true;
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通部品Sheet編集不可", ex.Message);
            }
        }

        //---------------------------------------------------------------------------------------------
        // ListView関連
        //---------------------------------------------------------------------------------------------
        /// <summary>
        /// ListViewソート
        /// </summary>
        /// <param name="VoListView">対象ListView</param>
        /// <param name="ViIdx">ソートをする列インデックス</param>
        /// <param name="VsKey">ソート順</param>
        /// <param name="Vbl最終行表示Flg">最終行を表示するか</param>
        public static void ListViewソート(ref ListView VoListView, int ViIdx, string VsKey, bool Vbl最終行表示Flg)
        {
            // 0 is SortOrder.None; every branch of the switch replaces it.
            SortOrder ii = 0;
            try
            {
                switch (VsKey)
                {
                    case "昇順":
                        // Tag records the direction as "1" for ascending and "0" for descending;
                        // any other key falls to the default, which also stores "1".
                        VoListView.Tag = "1";
                        ii = SortOrder.Ascending;
                        break;
                    case "降順":
                        VoListView.Tag = "0";
                        ii = SortOrder.Descending;
                        break;
                    default:
                        VoListView.Tag = "1";
                        ii = SortOrder.Ascending;
                        break;
                }
                //ソートの設定
                IComparer lvItemSorter = new ListViewComparator(ViIdx, ii);

                // Assigning ListViewItemSorter makes the ListView sort its items with this
                // comparer straight away, so no separate Sort call is needed.
                VoListView.ListViewItemSorter = lvItemSorter;

                if ((Vbl最終行表示Flg == true) && (VoListView.Items.Count > 0))
                {
                    // Runs after the sort, so the item brought into view is the last one in the
                    // new order; an empty list skips this step.
                    VoListView.EnsureVisible(VoListView.Items.Count - 1);
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通部品ListViewソート", ex.Message);
            }
        }
    }

    /// <summary>
    /// ListViewソート用クラス
    /// </summary>
    /// <remarks>
    /// "System.Collections.IComparer" を継承する必要あり
    /// </remarks>
    public class ListViewComparator : IComparer
    {

        /// <summary>比較する列番号 </summary>
        private int col = 0;

        /// <summary>ソートの方向</summary>
        private SortOrder order = SortOrder.Ascending;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListViewComparator()
        {
            // The parameterless form compares column 0 ascending; each other constructor replaces
            // only the values it is given.
            col = 0;
            order = SortOrder.Ascending;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_col">比較の基準となる列</param>
        public ListViewComparator(int _col)
        {
            col = _col;
            order = SortOrder.Ascending;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_order">ソートの方向</param>
        public ListViewComparator(SortOrder _order)
        {
            col = 0;
            order = _order;
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="_col">比較の基準となる列</param>
        /// <param name="_order">ソートの方向</param>
        public ListViewComparator(int _col, SortOrder _order)
        {
            col = _col;
            order = _order;
        }

        /// <summary>
        /// x &lt; y の場合は負の整数
        /// x = y の場合は 0
        /// x &gt; y の場合は正の整数
        /// </summary>
        public int Compare(object x, object y)
        {
            // Subitem texts are compared with string.Compare, so numbers compare as text and "10"
            // sorts before "9". An item with fewer than col + 1 subitems makes the indexer throw.
            int result = string.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);

            if (order == SortOrder.Descending)
            {
                // Descending reduces the result to its negated sign, so it returns -1, 0 or 1,
                // while ascending passes string.Compare's value through; equal texts give 0 either
                // way.
                result = 0 - Math.Sign(result);

            }

            return result;
        }

    }

    /// <summary>
    /// 共変クラス
    /// </summary>
    public class 共変
    {
        //環境
        public static 共構_環境 環境;
        //権限
        public static 共構_権限 権限;

        //帳票data_患者
        public static 共構_帳票data_患者[] 帳票data_患者;
        //帳票data_医療機関
        public static 共構_帳票data_医療機関[] 帳票data_医療機関;
        //帳票dataオーダ
        public static 共構_帳票data_オーダ[] 帳票data_オーダ;

        //帳票dataSOAP
        public static 共構_帳票data_SOAP[] 帳票data_SOAP;
        //帳票dataバイタル
        public static 共構_帳票data_バイタル[] 帳票data_バイタル;
        //帳票data病名
        public static 共構_帳票data_病名[] 帳票data_病名;
        //帳票dataサマリ
        public static 共構_帳票data_サマリ[] 帳票data_サマリ;
        //帳票dataプロブレム
        public static 共構_帳票data_プロブレム[] 帳票data_プロブレム;
        //帳票data_医療文書
        public static 共構_帳票data_医療文書[] 帳票data_紹介状;
        /// <summary>
        /// Like every field of 共変 this is static, so one array is shared by the whole program.
        /// 帳票data_紹介状, 帳票data_診断書 and 帳票data_文書 share the element type 共構_帳票data_医療文書 and differ
        /// only by field.
        /// </summary>
        public static 共構_帳票data_医療文書[] 帳票data_診断書;
        public static 共構_帳票data_医療文書[] 帳票data_文書;

        //医事data_患者
        public static 共構_医事data_患者[] 医事data_患者;

        //厚医薬品
        public static 共構_厚医薬品[] 厚医;
        //厚診療行為
        public static 共構_厚診療行為[] 厚診;
        //厚特定機材
        public static 共構_厚特定機材[] 厚特;
        //厚傷病名
        public static 共構_厚傷病名[] 厚傷;
        //厚修飾語
        public static 共構_厚修飾語[] 厚修;
		//元用法
		public static 共構_元用法[] 元用;
        //厚単位
        public static 共構_厚単位[] 厚単;
        /// <summary>
        /// The only field here that is created up front: 999 default entries, each with a null 名称
        /// and a false 利用Flg. Every other field stays null until assigned.
        /// </summary>
        public static 共構_wk単位[] wk単位 = new 共構_wk単位[999];

        //マスタ医療機関
        public static 共構_医療機関[] マ医療機関;
        //マスタ利用者
        public static 共構_利用者[] マ利用者;
        //マスタ医薬品
        public static 共構_マスタ[] マ医;
        //マスタ診療行為
        public static 共構_マスタ[] マ診;
        //マスタ特定機材
        public static 共構_マスタ[] マ特;
        //マスタ傷病名
        public static 共構_マスタ[] マ傷;
        //マスタ修飾語
        public static 共構_マスタ[] マ修;
        //マスタ用法
        public static 共構_マスタ[] マ用;
        //マスタ自費
        public static 共構_マスタ[] マ自;
        //文言分類病名
        public static 共構_文言[] 文分病;
        //文言問診時期
        public static 共構_文言[] 文問時;
        //文言問診症状
        public static 共構_文言[] 文問症;
        //文言問診病名
        public static 共構_文言[] 文問病;
        //文言問診症状詳細
        public static 共構_文言問診_詳細[] 文問症_詳細;
        //文言問診病名詳細
        public static 共構_文言問診_詳細[] 文問病_詳細;
        //セットORDER
        public static 共構_セットORDER[] セットORDER;
        //セットORDER詳細
        public static 共構_セットORDER_詳細[] セットORDER_詳細;
        //マスタ診察
        public static 共構_マスタ診察[] マ診察;

        //受付一覧
        public static 共構_受付[] 受付一覧;
        //受付
        public static 共構_受付 受付;
        //排他一覧
        public static 共構_排他[] 排他一覧;
        //排他
        public static 共構_排他 排他;

        //患者情報一覧1
        public static 共構_患者情報1[] 患者情報一覧1;
        //患者情報一覧2
        public static 共構_患者情報2[] 患者情報一覧2;
        //患者属性一覧
        public static 共構_患者属性[] 患者属性一覧;
        //患者情報1
        public static 共構_患者情報1[] 患者情報1;
        //患者情報2
        public static 共構_患者情報2[] 患者情報2;
        //患者連絡先
        public static 共構_患者連絡先[] 患者連絡先;
        //患者属性
        public static 共構_患者属性[] 患者属性;
        //患者保険
        public static 共構_患者保険[] 患者保険;
        //患者保険_公費
        public static 共構_患者保険_公費[] 患者保険_公費;
        //カルテ履歴
        public static 共構_カルテ[] カルテ履歴;
        //カルテ
        public static 共構_カルテ[] カルテ;
        /// <summary>
        /// A single karte record rather than an array, unlike カルテ and カルテ履歴.
        /// </summary>
        public static 共構_カルテ カルテ身長体重;
        //オーダ
        public static 共構_オーダ[] オーダ;
        //オーダDO処理用
        public static 共構_オーダ[] オーダDO処理用;
        /// <summary>
        /// The bitmap stays referenced from this static field until another one is assigned.
        /// </summary>
        public static System.Drawing.Bitmap 画面印刷bmp;
        public static string 検査画像;
        public static string 検査画像path;
        //バイタル
        public static 共構_バイタル[] バイタル;
        //サマリ
        public static 共構_サマリ[] サマリ;
        //病名
        public static 共構_病名[] 病名;
        public static 共構_病名修飾語[] 病名修飾語;
        //プロブレム
        public static 共構_プロブレム[] プロブレム;
        //紹介状
        public static 共構_紹介状[] 紹介状;
        //診断書
        public static 共構_診断書[] 診断書;
        //文書
        public static 共構_文書[] 文書;

        //オーダ保険
        public static 共構_オーダ保険[] オーダ保険;
        //病名保険
        public static 共構_病名保険[] 病名保険;
        //オーダ承認
        public static 共構_明細[] オーダ承認;
        //セットORDER
        public static 共構_セットORDER[] 患者セットORDER;
        //セットORDER詳細
        public static 共構_セットORDER_詳細[] 患者セットORDER_詳細;

    }
}
