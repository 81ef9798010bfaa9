/*
 * Event handlers for an order-entry user control: they lay out its panels and lists, react to
 * clicks on the master list, the order-set list and two grid sheets, and switch which parts show
 * according to ReadOnly, _閲覧, _セットモード and _問診. In edit mode data moves from button検索, which loads
 * each master table still null and then calls 一覧表示_マスタ, to a click in listView一覧 that adds a row
 * to sheet詳細 and prompts for up to three values, and then to buttonGO, which calls 一覧行追加. Ms厚生
 * holds the category code of the order being edited. buttonGO on success, cancel, delete-all and a
 * confirmed category change clear it, and the radio handler only asks for confirmation while it is
 * non-empty. In ReadOnly mode a click on sheet一覧 updates the selection and copies a text summary
 * of the rows to the clipboard.
 */
using System;
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle;
using KarteControl;

namespace 電子カルテ
{
    public partial class UserControlオーダ
    {
        /// <summary>
        /// Layout is arranged only in edit mode. The search box sits at the top left, both lists
        /// fill the height below it, and the detail group and workbook fill the width to their
        /// right. For example, with Height 600, groupBox検索.Height 100 and groupBox詳細.Height 250,
        /// the lists get Top 100 and Height 500, and workBook一覧 gets Top 350 and Height 250.
        /// </summary>
        private void UserControlオーダ_Layout(object sender, LayoutEventArgs e)
        {
            try
            {
                if (ReadOnly == false)
                {
                    groupBox検索.Left = 0;
                    groupBox検索.Top = 0;
                    checkBox後発品.Left = groupBox検索.Width + Mc表1_混剤;
                    checkBox後発品.Top = groupBox検索.Height - checkBox後発品.Height;

                    listView一覧.Left = 0;
                    listView一覧.Top = groupBox検索.Height;
                    listView一覧.Height = Height - groupBox検索.Height;

                    listViewORDERセット.Left = 0;
                    listViewORDERセット.Top = groupBox検索.Height;
                    listViewORDERセット.Height = Height - groupBox検索.Height;

                    // The two lists occupy the same place and only one is shown, so the visible
                    // one passes its width to the hidden one; the detail area's left edge then
                    // stays put when the lists are swapped.
                    if (listView一覧.Visible)
                    {
                        listViewORDERセット.Width = listView一覧.Width;
                    }
                    else
                    {
                        listView一覧.Width = listViewORDERセット.Width;
                    }

                    // groupBox詳細 and workBook一覧 both start at listView一覧.Width, so widening or
                    // shrinking the list on mouse enter moves and resizes them at the next layout.
                    groupBox詳細.Left = listView一覧.Width;
                    groupBox詳細.Top = groupBox検索.Height;
                    groupBox詳細.Width = Width - listView一覧.Width;

                    workBook一覧.Left = listView一覧.Width;
                    workBook一覧.Top = groupBox検索.Height + groupBox詳細.Height;
                    workBook一覧.Width = Width - listView一覧.Width;
                    workBook一覧.Height = Height - groupBox検索.Height - groupBox詳細.Height;

                    // Radio buttons 2 to 11 take radioButton1's top and width, then are chained
                    // left to right. Each Left uses the one before it, so these lines must run in
                    // this order. Example: radioButton1 at Left 10 with Width 60 puts radioButton2
                    // at 70 and radioButton3 at 130.
                    radioButton2.Top = radioButton1.Top;
                    radioButton3.Top = radioButton1.Top;
                    radioButton4.Top = radioButton1.Top;
                    radioButton5.Top = radioButton1.Top;
                    radioButton6.Top = radioButton1.Top;
                    radioButton7.Top = radioButton1.Top;
                    radioButton8.Top = radioButton1.Top;
                    radioButton9.Top = radioButton1.Top;
                    radioButton10.Top = radioButton1.Top;
                    radioButton11.Top = radioButton1.Top;

                    radioButton2.Width = radioButton1.Width;
                    radioButton3.Width = radioButton1.Width;
                    radioButton4.Width = radioButton1.Width;
                    radioButton5.Width = radioButton1.Width;
                    radioButton6.Width = radioButton1.Width;
                    radioButton7.Width = radioButton1.Width;
                    radioButton8.Width = radioButton1.Width;
                    radioButton9.Width = radioButton1.Width;
                    radioButton10.Width = radioButton1.Width;
                    radioButton11.Width = radioButton1.Width;

                    radioButton2.Left = radioButton1.Left + radioButton1.Width;
                    radioButton3.Left = radioButton2.Left + radioButton2.Width;
                    radioButton4.Left = radioButton3.Left + radioButton3.Width;
                    radioButton5.Left = radioButton4.Left + radioButton4.Width;
                    radioButton6.Left = radioButton5.Left + radioButton5.Width;
                    radioButton7.Left = radioButton6.Left + radioButton6.Width;
                    radioButton8.Left = radioButton7.Left + radioButton7.Width;
                    radioButton9.Left = radioButton8.Left + radioButton8.Width;
                    radioButton10.Left = radioButton9.Left + radioButton9.Width;
                    radioButton11.Left = radioButton10.Left + radioButton10.Width;
                }
            }
            catch (Exception ex)
            {
                // A layout error is reported through ErrProc with the control name and handler
                // name, and is not rethrown.
                共通処理.ErrProc(Name + "UserControlオーダ_Layout", ex.Message);
            }
        }

        //--------------------
        // 検索ボタン
        //--------------------
        private void button検索_Click(object sender, EventArgs e)
        {
            // Each master table is read by CsvRead only while its shared field is null, so only
            // the first search pays the loading cost.
            Cursor.Current = Cursors.WaitCursor;
            if (共変.マ医 == null)
            {
                共通処理F.CsvRead(103);
            }
            if (共変.マ診 == null)
            {
                共通処理F.CsvRead(104);
                // The usage combo is refilled after 共変.マ診 or 共変.マ用 is loaded, so on a first search
                // where both are null it runs twice.
                用法コンボ内容初期設定();
            }
            if (共変.マ特 == null)
            {
                共通処理F.CsvRead(105);
            }
            if (共変.マ自 == null)
            {
                共通処理F.CsvRead(108);
            }
            if (共変.マ用 == null)
            {
                共通処理F.CsvRead(109);
                用法コンボ内容初期設定();
            }
            // With the checkbox on, Mk厚医薬品 is built once from 共変.厚医 and kept; later searches reuse
            // it, even after the checkbox has been turned off and on again.
            if (checkBox後発品.Checked)
            {
                if (共変.厚医 == null)
                {
                    共通処理F.CsvRead(1);
                }
                if (Mk厚医薬品 == null)
                {
                    // An array as long as 共変.厚医 collects every entry whose N17_後発品 is "1", and its
                    // first ix slots are then copied into an exact-size array. Example: five
                    // entries with entries 1 and 4 flagged give ix 2 and a two-element Mk厚医薬品 in
                    // the original order.
                    共構_厚医薬品[] k厚医薬品 = new 共構_厚医薬品[共変.厚医.Length];
                    int ix = 0;
                    for (int ia = 0; ia < 共変.厚医.Length; ia++)
                    {
                        if (共変.厚医[ia].N17_後発品 == "1")
                        {
                            k厚医薬品[ix] = 共変.厚医[ia];
                            ix++;
                        }
                    }
                    Mk厚医薬品 = new 共構_厚医薬品[ix];
                    Array.Copy(k厚医薬品, Mk厚医薬品, ix);
                }
            }
            // A search always shows the master list over the set list and widens it to Width times
            // d画面比率; for example, Width 1000 and a ratio of 0.5 give 500.
            listView一覧.Visible = true;
            listViewORDERセット.Visible = false;
            listView一覧.Width = (int)(Width * d画面比率);

            一覧表示_マスタ();
            Cursor.Current = Cursors.Default;
        }
        //--------------------
        // 検索条件フォーカス取得時
        //--------------------
        private void textBox検索条件_Enter(object sender, EventArgs e)
        {
            // Input in the search box is switched to half-width katakana each time it gets focus.
            textBox検索条件.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
        }
        //--------------------
        // sheet一覧クリック
        //--------------------
        private void sheet一覧_Click(object sender, EventArgs e)
        {
            int Li_row, Li_col;
            string Ls_値, Ls_包括ワーク, Ls_st;
            int Li_idx;

            Li_row = sheet一覧.ActivePosition.Row;
            Li_col = sheet一覧.ActivePosition.Column;
            // A click with no active row, or on a hidden row, is ignored.
            if ((Li_row < 0) || (sheet一覧.Rows[(int)Li_row].Hidden))
            {
                return;
            }

            // In ReadOnly mode the click toggles selection and updates the DO buttons, but only
            // outside set mode. The clipboard text is rebuilt on every click either way.
            if (ReadOnly)
            {
                if (!セットモード)
                {
                    選択チェック(Li_row);
                    選択DOボタン活性();
                }

                Ls_包括ワーク = "";
                // For each row whose columns 0 and 2 both have text, one line is appended. If
                // columns 2, 3, 5, 12, 4, 6 and 7 hold a, b, c, d, e, f and g, the line is "a b [c
                // d日/回] e fg". Column 7 is appended to column 6 without a space.
                for (Li_idx = 0; Li_idx < sheet一覧.MaxRows; Li_idx++)
                {
                    Ls_st = "";
                    共通部品.Sheet項目取得_文字(sheet一覧, 0, Li_idx, ref Ls_st);
                    if (Ls_st.Length != 0)
                    {
                        共通部品.Sheet項目取得_文字(sheet一覧, 2, Li_idx, ref Ls_st);
                        if (Ls_st.Length > 0)
                        {
                            Ls_包括ワーク = Ls_包括ワーク + Ls_st + " ";
                            共通部品.Sheet項目取得_文字(sheet一覧, 3, Li_idx, ref Ls_st);
                            Ls_包括ワーク = Ls_包括ワーク + Ls_st + " ";
                            共通部品.Sheet項目取得_文字(sheet一覧, 5, Li_idx, ref Ls_st);
                            Ls_包括ワーク = Ls_包括ワーク + "[" + Ls_st + " ";
                            共通部品.Sheet項目取得_文字(sheet一覧, 12, Li_idx, ref Ls_st);
                            Ls_包括ワーク = Ls_包括ワーク + Ls_st + "日/回] ";
                            共通部品.Sheet項目取得_文字(sheet一覧, 4, Li_idx, ref Ls_st);
                            Ls_包括ワーク = Ls_包括ワーク + Ls_st + " ";
                            共通部品.Sheet項目取得_文字(sheet一覧, 6, Li_idx, ref Ls_st);
                            Ls_包括ワーク = Ls_包括ワーク + Ls_st;
                            共通部品.Sheet項目取得_文字(sheet一覧, 7, Li_idx, ref Ls_st);
                            Ls_包括ワーク = Ls_包括ワーク + Ls_st + "\n";
                        }
                    }
                }
                // "\r" is added only after non-empty text. SetDataObject with false leaves the
                // data off the clipboard once the application exits.
                if (Ls_包括ワーク.Length > 0)
                {
                    Ls_包括ワーク = Ls_包括ワーク + "\r";
                }
                Clipboard.SetDataObject(Ls_包括ワーク, false);
            }
            else
            {
                // In edit mode, a click in column 4 on a row whose column 3 is not 分類手技 calls
                // 詳細行追加 for that row. On success the detail group gets half the height below the
                // search box, for example (600 - 100) / 2 = 250.
                switch (Li_col)
                {
                    case 4:
                        Ls_値 = "";
                        共通部品.Sheet項目取得_文字(sheet一覧, 3, Li_row, ref Ls_値);
                        if (Ls_値.Equals(分類手技) == false)
                        {
                            if (詳細行追加(Li_row))
                            {
                                groupBox詳細.Height = (Height - groupBox検索.Height) / 2;
                                return;
                            }
                        }
                        break;
                }

                switch (Li_col)
                {
                    // A click in column 1 flips the mark in column 1. If the clicked row has a
                    // Mc表1_混区 value, every row with that value is flipped; otherwise only the
                    // clicked row is. Each row flips on its own: a non-empty cell becomes 共定.有無[0]
                    // and an empty one becomes 共定.有無[1]. Example: rows 2, 3 and 5 share 混区 "1", so
                    // clicking row 3 flips all three and leaves row 4 alone.
                    case 1:
                        Ls_値 = "";
                        共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_混区, Li_row, ref Ls_値);
                        for (Li_idx = 0; Li_idx < sheet一覧.MaxRows; Li_idx++)
                        {
                            if ((Ls_値.Length != 0) || (Li_idx == Li_row))
                            {
                                string Ls_大小ワーク = "";
                                共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_混区, Li_idx, ref Ls_大小ワーク);
                                if ((Ls_値.Length > 0) && (Ls_値 != Ls_大小ワーク))
                                {
                                    continue;
                                }
                                string Ls_ワーク = "";
                                共通部品.Sheet項目取得_文字(sheet一覧, 1, Li_idx, ref Ls_ワーク);
                                if (Ls_ワーク.Length != 0)
                                {
                                    共通部品.Sheet項目設定(ref sheet一覧, 1, Li_idx, 共定.有無[0]);
                                }
                                else
                                {
                                    共通部品.Sheet項目設定(ref sheet一覧, 1, Li_idx, 共定.有無[1]);
                                }
                            }
                        }
                        break;
                }
            }
        }
        //--------------------
        // sheet一覧でマウスポインターが入る
        //--------------------
        private void sheet一覧_MouseEnter(object sender, System.EventArgs e)
        {
            // In edit mode, moving the pointer onto either sheet shrinks both lists back to
            // 一覧サイズ初期値. The list MouseEnter handlers below widen them again, so the lists grow
            // while hovered and give way when the pointer reaches a sheet.
            if (_ReadOnly == false)
            {
                listView一覧.Width = 一覧サイズ初期値;
                listViewORDERセット.Width = 一覧サイズ初期値;
            }
        }
        //--------------------
        // sheet詳細でマウスポインターが入る
        //--------------------
        private void sheet詳細_MouseEnter(object sender, System.EventArgs e)
        {
            if (_ReadOnly == false)
            {
                listView一覧.Width = 一覧サイズ初期値;
                listViewORDERセット.Width = 一覧サイズ初期値;
            }
        }
        //--------------------
        // listView一覧でマウスポインターが入る
        //--------------------
        private void listView一覧_MouseEnter(object sender, EventArgs e)
        {
            // The master list widens to Width times d画面比率 while the pointer is over it.
            listView一覧.Width = (int)(Width * d画面比率);
        }
        //--------------------
        // listViewORDERセットでマウスポインターが入る
        //--------------------
        private void listViewORDERセット_MouseEnter(object sender, System.EventArgs e)
        {
            listViewORDERセット.Width = (int)(Width * d画面比率);
        }
        //--------------------
        // listView一覧_ColumnClick
        //--------------------
        private void listView一覧_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            // The clicked column's index is passed to the shared ListViewソート helper. The same call
            // pattern sorts the set list below.
            共通部品.ListViewソート(ref listView一覧, e.Column, "", false);
            Cursor.Current = Cursors.Default;
        }
        //--------------------
        // listViewORDERセット_ColumnClick
        //--------------------
        private void listViewORDERセット_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            共通部品.ListViewソート(ref listViewORDERセット, e.Column, "", false);
            Cursor.Current = Cursors.Default;
        }
        //--------------------
        // listView一覧_click
        //--------------------
        private void listView一覧_Click(object sender, System.EventArgs e)
        {
            bool bl_表示 = true;
            int i;
            int li_base = 0;
            int li_col = 0;
            string Ls_st = "";
            string Ls_項目 = "";
            string Ls_分類 = "";
            bool fg_null = true;
            bool fg_edt;
            string Ls_上限 = "";
            string Ls_下限 = "";

            // The category comes from sub-item 1 and the code from sub-item 7 of the first
            // selected item.
            Ms区分 = listView一覧.Items[listView一覧.SelectedItems[0].Index].SubItems[1].Text;
            Ms厚生コード = listView一覧.Items[listView一覧.SelectedItems[0].Index].SubItems[7].Text;

            // Before the row is added, the added-row index is reset, the detail area is opened to
            // half the height below the search box, and the list is narrowed.
            Mi追加行idx = 0;
            groupBox詳細.Height = (Height - groupBox検索.Height) / 2;
            listView一覧.Width = 一覧サイズ初期値;

            // 詳細行追加 returns the index of the new detail row through li_base. When it returns
            // false, nothing is prompted.
            if (詳細行追加(ref li_base) == false)
            {
                return;
            }
            // The limits are read from the new row and used later to check the quantity the user
            // enters.
            共通部品.Sheet項目取得_文字(sheet詳細, Mc表1_上限値, li_base, ref Ls_上限);
            共通部品.Sheet項目取得_文字(sheet詳細, Mc表1_下限値, li_base, ref Ls_下限);

            // Ls_分類 chooses the prompt dialog's category. For the listed Ms厚生 values, 分類内服 becomes
            // 分類頓服. Otherwise 分類内服 stays 内服 unless Ms厚生 is 厚生頓服. 分類注射 overrides both, and a
            // category that matches nothing leaves Ls_分類 empty.
            if (Ms厚生 == 厚生処置 || Ms厚生 == 厚生生体 || Ms厚生 == 厚生画像 || Ms厚生 == "80" || Ms厚生 == "80" || Ms厚生 == 厚生自費 || Ms厚生 == 厚生指導)
            {
                if (Ms区分.Equals(分類内服)) Ls_分類 = 分類頓服;
                if (Ms区分.Equals(分類外用)) Ls_分類 = 分類外用;
            }
            else
            {
                if (Ms区分.Equals(分類内服))
                {
                    if (Ms厚生 == 厚生頓服)
                    {
                        Ls_分類 = 分類頓服;
                    }
                    else
                    {
                        Ls_分類 = 分類内服;
                    }
                }
                if (Ms区分.Equals(分類外用)) Ls_分類 = 分類外用;
            }
            if (Ms区分.Equals(分類注射)) Ls_分類 = 分類注射;

            // There are three passes in fixed order: 0 prompts for usage, or for 分類手技 on
            // injections, into column 5; 1 prompts for quantity into column 6; 2 prompts for days
            // or times into column 12.
            for (i = 0; i < 3; i++)
            {
                fg_edt = true;
                // The shared work field is cleared on each pass. After the dialog closes the code
                // reads it back, and an empty value means nothing is written.
                共変.環境.ワーク = "";
                switch (i)
                {
                    case 0:
                        if (Ls_分類 == 分類注射)
                        {
                            Ls_項目 = 分類手技;
                        }
                        else
                        {
                            Ls_項目 = "用法";
                        }

                        //連続人力入力をする場合は第2回目以後は、１行前の用法を保持する
                        if (li_base > 0)
                        {
                            共通部品.Sheet項目取得_文字(sheet詳細, 5, li_base - 1, ref 共変.環境.ワーク);
                        }

                        // For 内服, 頓服, 外用 and 注射 the usage prompt is skipped from the second added
                        // row on. For other categories it is skipped when Ls_分類 is empty.
                        switch (Ms厚生)
                        {
                            case 厚生内服: case 厚生頓服: case 厚生外用: case 厚生注射:
                                if (li_base > 0)
                                {
                                    fg_edt = false;
                                }
                                break;
                            default:
                                if (Ls_分類 == "")
                                {
                                    fg_edt = false;
                                }
                                break;
                        }

                        break;
                    case 1:
                        Ls_項目 = "数量";
                        break;
                    case 2:
                        Ls_項目 = "日数／回数";
                        break;
                }
                // The quantity or days prompt is skipped when the target cell is locked or already
                // has text.
                if (i == 1 | i == 2)
                {
                    if (i == 1) li_col = 6;
                    if (i == 2) li_col = 12;
                    //固定値入力したら、今回は人力しない
                    fg_null = (bool)sheet詳細.GetCellInfo(li_col, li_base, CellInfo.Lock);
                    共通部品.Sheet項目取得_文字(sheet詳細, li_col, li_base, ref Ls_st);
                    if (fg_null == bl_表示 | Ls_st.Length > 0)
                    {
                        fg_edt = false;
                    }
                }

                if (fg_edt)
                {
                    // Focus moves to buttonGO before the dialogs, so it sits there once prompting
                    // ends.
                    buttonGO.Focus();
                    bool fg_start = true;
                    // The dialog repeats only when the quantity is outside the limits, and an
                    // empty limit turns off that side. Example: with upper "10" and lower "1", an
                    // entry of "12" shows the range message and asks again, while "5" is written
                    // to column 6.
                    while (fg_start)
                    {
                        Form項目入力 obj = new Form項目入力();
                        obj.Text = Ls_項目 + "を入力してください。";
                        obj.画面位置 = "中央";
                        obj.分類 = Ls_分類;
                        obj.ShowDialog();
                        obj.Dispose();
                        fg_start = false;
                        if (共変.環境.ワーク != "")
                        {
                            switch (i)
                            {
                                case 0:
                                    共通部品.Sheet項目設定(ref sheet詳細, 5, li_base, 共変.環境.ワーク);
                                    break;
                                case 1:
                                    if ((Ls_上限 != "" && double.Parse(Ls_上限) < double.Parse(共変.環境.ワーク))
                                        || (Ls_下限 != "" && double.Parse(Ls_下限) > double.Parse(共変.環境.ワーク)))
                                    {
                                        MessageBox.Show("範囲を超えています。正しい値を入力してください。");
                                        fg_start = true;
                                        continue;
                                    }
                                    共通部品.Sheet項目設定(ref sheet詳細, 6, li_base, 共変.環境.ワーク);
                                    break;
                                case 2:
                                    共通部品.Sheet項目設定(ref sheet詳細, 12, li_base, 共変.環境.ワーク);
                                    break;
                            }
                        }
                    }
                    // For these five categories the column just prompted is passed to
                    // sheet詳細_明細同化, even when the user entered nothing.
                    switch (Ms厚生)
                    {
                        case 厚生内服:
                        case 厚生頓服:
                        case 厚生注射:
                        case 厚生外用:
                        case 厚生生体:
                            switch (i)
                            {
                                case 0:
                                    sheet詳細_明細同化(5);
                                    break;
                                case 1:
                                    sheet詳細_明細同化(6);
                                    break;
                                case 2:
                                    sheet詳細_明細同化(12);
                                    break;
                            }
                            break;
                    }
                }
            }

        }
        //--------------------
        // listViewORDERセット_click
        //--------------------
        private void listViewORDERセット_Click(object sender, EventArgs e)
        {
            // The section comes from sub-item 2. When no set-order detail is loaded, the click
            // does nothing and the list keeps its width.
            string Ls_区分 = listViewORDERセット.Items[listViewORDERセット.SelectedItems[0].Index].SubItems[2].Text;
            if (共変.セットORDER_詳細 == null)
            {
                return;
            }
            listViewORDERセット.Width = 一覧サイズ初期値;
            // セットオーダ設定 is given a new array filled by Array.Copy, so it works on its own array and
            // not on the shared field's array.
            共構_セットORDER_詳細[] Lk_セットORDER_詳細 = new 共構_セットORDER_詳細[共変.セットORDER_詳細.Length];

            Array.Copy(共変.セットORDER_詳細, Lk_セットORDER_詳細, 共変.セットORDER_詳細.Length);
            セットオーダ設定(Ls_区分, Lk_セットORDER_詳細);
        }
        //--------------------
        // ReadOnlyに応じた設定
        //--------------------
        private void UserControlオーダ_ChangeView()
        {
            try
            {
                // A shown control is hidden while visibilities and docking change, then shown
                // again (one in a window not shown yet reads as hidden and is left as it is). On an
                // error it is forced visible so it is not left hidden.
                bool Lf_Vew = base.Visible;
                if (Lf_Vew) base.Visible = false;

                // Search, list and detail controls show only in edit mode, and the set list is
                // always hidden here. In edit mode, 患者セット登録 and combo診察 are set again below by set
                // mode, and that replaces these values.
                listView一覧.Visible = !_ReadOnly;
                checkBox後発品.Visible = !_ReadOnly;
                button患者セット登録.Visible = !_ReadOnly;
                combo診察.Visible = !_ReadOnly;
                listViewORDERセット.Visible = false;
                groupBox詳細.Visible = !_ReadOnly;
                groupBox検索.Visible = !_ReadOnly;
                button戻る.Visible = _問診;

                // In ReadOnly mode the workbook fills the control. Under _閲覧 every edit and DO
                // button is hidden, 戻る takes 選択DO's position and column 0 is hidden. Otherwise set
                // mode shows 編集 and hides the DO buttons and column 0, and outside set mode it
                // does the reverse.
                if (_ReadOnly)
                {
                    button終了.Visible = false;

                    workBook一覧.Dock = DockStyle.Fill;

                    if (_閲覧)
                    {
                        button編集.Visible = false;
                        button定期DO.Visible = false;
                        button選択DO.Visible = false;
                        buttonオールDO.Visible = false;
                        button戻る.Left = button選択DO.Left;
                        sheet一覧.Columns[0].Hidden = true;
                    }
                    else
                    {
                        button編集.Visible = _セットモード;
                        button定期DO.Visible = !_セットモード;
                        button選択DO.Visible = !_セットモード;
                        buttonオールDO.Visible = !_セットモード;
                        sheet一覧.Columns[0].Hidden = _セットモード;
                    }
                }
                else
                {
                    button終了.Visible = _セットモード;
                    button患者セット登録.Visible = !_セットモード;
                    combo診察.Visible = !_セットモード;

                    workBook一覧.Dock = DockStyle.None;
                    sheet一覧.Columns[0].Hidden = true;
                }

                if (_問診)
                {
                    panel1.Dock = DockStyle.Bottom;
                }
                else
                {
                    panel1.Dock = DockStyle.Top;
                }

                // panel1 is hidden when _閲覧 and set mode are both on. Otherwise it shows only in
                // ReadOnly mode.
                if ((_閲覧) && (_セットモード))
                {
                    panel1.Visible = false;
                }
                else
                {
                    panel1.Visible = _ReadOnly;
                }

                // The active cell goes back to the first row and column whenever the sheet has
                // rows.
                if (sheet一覧.MaxRows > 0)
                {
                    sheet一覧.ActivePosition = new Position(0, 0);
                }

                if (Lf_Vew) base.Visible = true;

            }
            catch (Exception ex)
            {
                // On an error it is reported under "ReadOnly設定", and the control is made visible
                // even if it was hidden on entry.
                共通処理.ErrProc(Name + "ReadOnly設定", ex.Message);
                base.Visible = true;
            }
        }
        //--------------------
        // sheet詳細変更時
        //--------------------
        private void sheet詳細_OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            int Li_col;

            Position Lp_Pos;
            // The column comes from the sheet's active position, not from the event arguments. It
            // is passed on for the same five categories that the prompt loop handles.
            Lp_Pos = sheet詳細.ActivePosition;
            Li_col = Lp_Pos.Column;
            switch (Ms厚生)
            {
                case 厚生内服:
                case 厚生頓服:
                case 厚生注射:
                case 厚生外用:
                case 厚生生体:
                    sheet詳細_明細同化(Li_col);
                    break;
            }
        }
        //--------------------
        // buttonGO_Click
        //--------------------
        private void buttonGO_Click(object sender, EventArgs e)
        {
            // Repainting of the order sheet is off while 一覧行追加 runs. On success the detail area
            // collapses and Ms厚生 is cleared, so a later category change no longer asks for
            // confirmation.
            sheet一覧.Redraw = false;

            if (一覧行追加())
            {
                groupBox詳細.Height = 0;
                Ms厚生 = "";
            }

            sheet一覧.Redraw = true;
        }
        //--------------------
        // sheet詳細_Click
        //--------------------
        private void sheet詳細_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens when the detail sheet has no rows or no active row.
                if (sheet詳細.MaxRows <= 0) return;

                int Li_col = sheet詳細.ActivePosition.Column;
                int Li_row = sheet詳細.ActivePosition.Row;

                if (Li_row < 0) return;

                string Ls_薬品名 = "";
                // The clicked cell's own text decides whether the flag is cleared or set in both
                // cases below.
                共通部品.Sheet項目取得_文字(sheet詳細, Li_col, Li_row, ref Ls_薬品名);
                switch (Li_col)
                {
                    // Column 9 toggles only when the row's Mc表1_粉末不可 cell is empty. A cell with
                    // text becomes 共定.有無[0] and an empty cell becomes 共定.有無[1].
                    case 9:
                        string Ls_粉末 = "";
                        共通部品.Sheet項目取得_文字(sheet詳細, Mc表1_粉末不可, Li_row, ref Ls_粉末);
                        if (Ls_粉末.Length == 0)
                        {
                            if (Ls_薬品名.Trim().Length > 0)
                            {
                                共通部品.Sheet項目設定(ref sheet詳細, 9, Li_row, 共定.有無[0]);
                            }
                            else
                            {
                                共通部品.Sheet項目設定(ref sheet詳細, 9, Li_row, 共定.有無[1]);
                            }
                        }
                        break;
                    // Column 10 acts only when Mc表1_混剤不可 is empty, and it changes every row with
                    // the same code in column 3. If the clicked cell had text, Mc表1_混剤 is set to
                    // 有無[0] and 混区 is cleared. Otherwise Mc表1_混剤 is set to 有無[1] and 混区 gets a
                    // number.
                    case 10:
                        string Ls_薬品コード = "";
                        string Ls_粉末不可 = "";

                        共通部品.Sheet項目取得_文字(sheet詳細, 3, Li_row, ref Ls_薬品コード);
                        共通部品.Sheet項目取得_文字(sheet詳細, Mc表1_混剤不可, Li_row, ref Ls_粉末不可);
                        if (Ls_粉末不可.Length == 0)
                        {
                            string Ls_混区分;

                            // The number is fetched once before the loop, so every matching row
                            // gets the same one. Example: rows 0 and 2 share code "X", and
                            // clicking an empty cell on row 0 gives both rows 有無[1] and one shared
                            // 混区.
                            Ls_混区分 = 混剤区分番号取得();

                            for (int Li_idx = 0; Li_idx < sheet詳細.MaxRows; Li_idx++)
                            {
                                string Ls_薬品コードワーク = "";
                                共通部品.Sheet項目取得_文字(sheet詳細, 3, Li_idx, ref Ls_薬品コードワーク);
                                if (Ls_薬品コード.Equals(Ls_薬品コードワーク))
                                {
                                    if (Ls_薬品名.Trim().Length > 0)
                                    {
                                        共通部品.Sheet項目設定(ref sheet詳細, Mc表1_混剤, Li_idx, 共定.有無[0]);
                                        共通部品.Sheet項目設定(ref sheet詳細, Mc表1_混区, Li_idx, "");
                                    }
                                    else
                                    {
                                        共通部品.Sheet項目設定(ref sheet詳細, Mc表1_混剤, Li_idx, 共定.有無[1]);
                                        共通部品.Sheet項目設定(ref sheet詳細, Mc表1_混区, Li_idx, Ls_混区分);
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(Name + "sheet詳細_Click", ex.Message);
            }
        }
        //--------------------
        // buttonキャンセル_Click
        //--------------------
        private void buttonキャンセル_Click(object sender, EventArgs e)
        {
            // Cancel empties the detail sheet, collapses it, clears Ms厚生, resets the editing group
            // number and calls sheet一覧_非表示データ表示.
            sheet詳細.MaxRows = 0;

            groupBox詳細.Height = 0;

            Ms厚生 = "";
            編集中グループ番号 = MAXグループ番号;
            sheet一覧_非表示データ表示();
        }
        //--------------------
        // 区分変更
        //--------------------
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the button losing its check and for the one gaining it.
            // Every call shows the master list, and the text-to-code mapping is worked out first
            // for the confirmation check.
            RadioButton Lobj_choose = (RadioButton)sender;

            listView一覧.Visible = true;
            listViewORDERセット.Visible = false;

            string Ls_RadioText = "";
            string Ls_RadioReturnText = "";

            if (Lobj_choose != null)
            {
                Ls_RadioText = Lobj_choose.Text;
                if (Ls_RadioText == 分類内服)
                {
                    Ls_RadioReturnText = 厚生内服;
                }
                else if (Ls_RadioText == 分類頓服)
                {
                    Ls_RadioReturnText = 厚生頓服;
                }
                else if (Ls_RadioText == 分類外用)
                {
                    Ls_RadioReturnText = 厚生外用;
                }
                else if (Ls_RadioText == 分類注射)
                {
                    Ls_RadioReturnText = 厚生注射;
                }
                else if (Ls_RadioText == 分類画像)
                {
                    Ls_RadioReturnText = 厚生画像;
                }
                else if (Ls_RadioText == 分類生体)
                {
                    Ls_RadioReturnText = 厚生生体;
                }
                else if (Ls_RadioText == 分類処置)
                {
                    Ls_RadioReturnText = 厚生処置;
                }
                else if (Ls_RadioText == 分類リハ)
                {
                    Ls_RadioReturnText = "80";
                }
                else if (Ls_RadioText == 分類材料)
                {
                    Ls_RadioReturnText = "80";
                }
                else if (Ls_RadioText == 分類自費)
                {
                    Ls_RadioReturnText = 厚生自費;
                }
                else if (Ls_RadioText == 分類指導)
                {
                    Ls_RadioReturnText = 厚生指導;
                }
            }

            // The first call only records the sender as the current button.
            if (選択中区分RadioButton == null)
            {
                選択中区分RadioButton = Lobj_choose;
                Ms選択中分類 = 選択中区分RadioButton.Text;
            }
            else
            {
                // A different, newly checked button prompts only while an order is in progress
                // with a different code. For codes "31", 手技静脈, 手技点滴 and 手技その他 it prompts only when
                // the new category is not 注射. Example: with Ms厚生 as 厚生内服, choosing 分類外用 prompts.
                // Switching between リハ and 材料 does not, because both map to "80".
                if (!object.ReferenceEquals(選択中区分RadioButton, Lobj_choose))
                {
                    if (Lobj_choose.Checked)
                    {
                        DialogResult dldgRslt = DialogResult.None;

                        if (Ms厚生 == "31" || Ms厚生 == 手技静脈 || Ms厚生 == 手技点滴 || Ms厚生 == "31" || Ms厚生 == 手技その他)
                        {
                            if (Ls_RadioReturnText != 厚生注射)
                            {
                                dldgRslt = MessageBox.Show("オーダー選択中です。\n区分を変更すると、選択中のオーダーはキャンセルされます。",
                                        "", MessageBoxButtons.YesNo);
                            }
                        }
                        else if (Ms厚生 != "" && Ms厚生 != Ls_RadioReturnText)
                        {
                            dldgRslt = MessageBox.Show("オーダー選択中です。\n区分を変更すると、選択中のオーダーはキャンセルされます。",
                                       "", MessageBoxButtons.YesNo);
                        }

                        if (dldgRslt != DialogResult.None)
                        {
                            // No re-checks the previous button and returns, so the current button
                            // and Ms選択中分類 stay as they were. Yes clears the detail sheet and Ms厚生
                            // before the switch.
                            if (dldgRslt == DialogResult.No)
                            {
                                選択中区分RadioButton.Checked = true;
                                Ms選択中分類 = 選択中区分RadioButton.Text;
                                return;
                            }

                            sheet詳細.MaxRows = 0;
                            groupBox詳細.Height = 0;

                            Ms厚生 = "";
                            sheet一覧_非表示データ表示();
                        }
                        // The list is cleared on every accepted switch, with or without a prompt,
                        // so the user searches again in the new category.
                        選択中区分RadioButton = Lobj_choose;
                        Ms選択中分類 = 選択中区分RadioButton.Text;
                        listView一覧.Items.Clear();
                    }
                }
            }

            // Ms選択中厚生 is derived again from Ms選択中分類 on every call, including the one for the
            // button being unchecked, using the same mapping as above.
            if (Ms選択中分類 == 分類内服)
            {
                Ms選択中厚生 = 厚生内服;
            }
            else if (Ms選択中分類 == 分類頓服)
            {
                Ms選択中厚生 = 厚生頓服;
            }
            else if (Ms選択中分類 == 分類外用)
            {
                Ms選択中厚生 = 厚生外用;
            }
            else if (Ms選択中分類 == 分類注射)
            {
                Ms選択中厚生 = 厚生注射;
            }
            else if (Ms選択中分類 == 分類画像)
            {
                Ms選択中厚生 = 厚生画像;
            }
            else if (Ms選択中分類 == 分類生体)
            {
                Ms選択中厚生 = 厚生生体;
            }
            else if (Ms選択中分類 == 分類処置)
            {
                Ms選択中厚生 = 厚生処置;
            }
            else if (Ms選択中分類 == 分類リハ)
            {
                Ms選択中厚生 = "80";
            }
            else if (Ms選択中分類 == 分類材料)
            {
                Ms選択中厚生 = "80";
            }
            else if (Ms選択中分類 == 分類自費)
            {
                Ms選択中厚生 = 厚生自費;
            }
            else if (Ms選択中分類 == 分類指導)
            {
                Ms選択中厚生 = 厚生指導;
            }
        }

        private void button全削除_Click(object sender, EventArgs e)
        {
            // Delete-all acts only when the detail sheet has rows and the user confirms with OK.
            // Unlike cancel, it calls sheet一覧_非表示データ削除 instead of the display routine, and it
            // resets the group number last.
            if (sheet詳細.MaxRows > 0)
            {
                DialogResult Lr;
                Lr = MessageBox.Show("編集中のオーダーを全て破棄します。よろしいですか？", "", MessageBoxButtons.OKCancel);
                if (Lr == DialogResult.OK)
                {
                    sheet詳細.MaxRows = 0;

                    groupBox詳細.Height = 0;
                    Ms厚生 = "";
                    sheet一覧_非表示データ削除();
                    編集中グループ番号 = MAXグループ番号;
                }
            }
        }
    }
}
