/*
 * Manages the order control's two ElTabelle grids. sheet一覧 lists order rows grouped by a
 * group-number column, and sheet詳細 holds the rows of one group being edited. 詳細行追加 copies a
 * group's non-手技 rows into sheet詳細. For each copied row it stores the 厚生 and 区分 codes in the
 * shared fields Ms厚生 and Ms区分, then calls the per-row initializer and value check, which pick the
 * usage combo through 用法コンボ設定. The combo lists are built from the master arrays in 共変 by
 * 用法コンボ内容初期設定. Exceptions go to 共通処理.ErrProc and are not rethrown.
 */
namespace 電子カルテ {
using System;
using System.Drawing;
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle;
using GrapeCity.Win.ElTabelle.Editors;

	/// <summary>
	/// オーダー制御クラス
	/// </summary>

	public partial class UserControlオーダ : UserControl {
        #region 詳細行追加
        /// <summary>
        /// 詳細行追加
        /// </summary>
        private bool 詳細行追加(int 一覧選択行row) {
			// Saved so the list grid's redraw state can be put back after rows are hidden with
			// drawing suspended.
			bool	Sw再表示 = sheet一覧.Redraw;
			// Only an empty detail grid is filled. If it already has rows the call changes nothing
			// and returns false, so sheet詳細 must be cleared first.
			if (sheet詳細.MaxRows > 0) {
				return false;
			}
			try {
				sheet一覧.Redraw = false;

				string	W一覧選択行Ｇ = "";

                共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_グループ番号, 一覧選択行row, ref W一覧選択行Ｇ);
				// The selected row's group number becomes the group being edited. An empty or
				// non-numeric value throws here, and the catch returns false before any row is
				// copied.
				編集中グループ番号 = int.Parse(W一覧選択行Ｇ);
				for (int R = 0; R < sheet一覧.MaxRows; R++) {
					string	W行グ = "";
                    共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_グループ番号, R, ref W行グ);

					string	W行区 = "";
                    共通部品.Sheet項目取得_文字(sheet一覧, 3, R, ref W行区);

					// Rows of the same group are copied except 手技 rows, which 手技区分非表示設定 hides
					// afterwards.
					if ((W一覧選択行Ｇ == W行グ) && (W行区 != 分類手技)) {
						int	R詳 = sheet詳細.MaxRows;
						// Grows the detail grid by one row; R詳 is the index of that new last row.
						sheet詳細.MaxRows++;
						//一行追加、一覧の値をセット
						for (int C = 0; C < sheet詳細.MaxColumns; C++) {
							// Columns are copied by index up to sheet詳細.MaxColumns, so both grids
							// must share their column layout over that range.
							string	Ws = "";
                            共通部品.Sheet項目取得_文字(sheet一覧, C, R, ref Ws);
                            共通部品.Sheet項目設定(ref sheet詳細, C, R詳, Ws);
						}
                        共通部品.Sheet項目設定(ref sheet詳細, Mc表1_グループ番号, R詳, W行グ);

						//厚生・区分コードセット
                        共通部品.Sheet項目取得_文字(sheet一覧, 2, R, ref Ms厚生);
                        // Ms厚生 and Ms区分 are shared fields that the initializer, the value check
                        // and 用法コンボ設定 read. They must be set before those calls, and after the
                        // loop they hold the last copied row's codes.
                        共通部品.Sheet項目取得_文字(sheet一覧, 3, R, ref Ms区分);

						//詳細行追加時初期化処理
						詳細行追加時初期化処理(R詳, false);

						//詳細行追加時値チェック
						詳細行追加時値チェック(R詳);

						// Puts the cursor on column 2 of the newest detail row. The source row is
						// hidden, not removed, so sheet一覧_非表示データ表示 can show it again.
						sheet詳細.ActivePosition = new Position(2, sheet詳細.MaxRows-1);
						sheet一覧.Rows[R].Hidden = true;
					}
				}

				// 手技区分クリア
				手技区分非表示設定(W一覧選択行Ｇ);
				sheet一覧.Redraw = Sw再表示;
				return	true;
			} catch ( Exception ex ) {
				共通処理.ErrProc(Name + "詳細行追加", ex.Message);
				return	false;
			}
		}
		#endregion
		#region 一覧整列
		/// <summary>
		/// 一覧整列
		/// </summary>
		private void 一覧整列() {
			// The sort key is the group string followed by a five-digit order taken from the
			// current position. For example, row index 2 in group "7" gets order "00030" and key
			// "700030", so sorting brings a group's rows together and keeps their existing order.
			try {
				// グループ順次整列のための表示順設定
				for (int R = 0; R < sheet一覧.MaxRows; R++) {
					string	Ws = string.Format("{0:00000}", (R+1) * 10);
					string	Wg = "";
                    共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_グループ番号, R, ref Wg);
                    共通部品.Sheet項目設定(ref sheet一覧, Mc表1_表示順, R, Ws);
                    共通部品.Sheet項目設定(ref sheet一覧, Mc表1_ソート用, R, Wg + Ws);
				}

				//グループ順次整列　ここから
				共通部品.Sheetソート(ref sheet一覧, Mc表1_ソート用, "昇順");

				// グループ順次再整列のための表示順設定
				for (int R = 0; R < sheet一覧.MaxRows; R++) {
					// After sorting, order and key are renumbered so 表示順 again runs 00010, 00020,
					// and so on in steps of ten in the new row order.
					string	Ws = string.Format("{0:00000}", (R+1) * 10);
					string	Wg = "";
                    共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_グループ番号, R, ref Wg);
                    共通部品.Sheet項目設定(ref sheet一覧, Mc表1_表示順, R, Ws);
                    共通部品.Sheet項目設定(ref sheet一覧, Mc表1_ソート用, R, Wg + Ws);
				}
			} catch ( Exception ex ) {
				共通処理.ErrProc(Name + "一覧整列", ex.Message);
			}
		}
		#endregion
		#region 手技区分非表示設定
		/// <summary>
		/// 手技区分非表示設定
		/// </summary>
		/// <param name="s選択グループ"></param>
		private void 手技区分非表示設定(string s選択グループ) {
			// Hides only rows that are still visible, have 分類手技 in column 3 and belong to s選択グループ.
			try {
				// 手技区分非表示設定
				for (int R = 0; R < sheet一覧.MaxRows; R++) {
					if (!(sheet一覧.Rows[R].Hidden)) {
						string	Ws区 = "";
                        共通部品.Sheet項目取得_文字(sheet一覧, 3, R, ref Ws区);
						if (Ws区 == 分類手技) {
							string	Ws行グ = "";
                            共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_グループ番号, R, ref Ws行グ);
							if (s選択グループ == Ws行グ) {
								sheet一覧.Rows[R].Hidden = true;
							}
						}
					}
				}
			} catch ( Exception ex ) {
				共通処理.ErrProc(Name + "手技区分非表示設定", ex.Message);
			}
		}
		#endregion
		#region 混剤区分番号取得
		/// <summary>
		/// 混剤区分番号取得
		/// </summary>
		private string 混剤区分番号取得() {
			// Starts at zero, so with no mixing number in either grid the result is "01".
			int	i混区 = 0;
			try {
				//一覧から設定済みの混剤区分番号の最大値を取得
				for (int R = 0; R < sheet一覧.MaxRows; R++) {
					string	Ws混区 = "";
                    共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_混区, R, ref Ws混区);
					// Blank cells are skipped. A non-numeric value throws, and the catch makes the
					// method return an empty string.
					if ((Ws混区.Trim().Length > 0) && (int.Parse(Ws混区) > i混区)) {
						i混区 = int.Parse(Ws混区);
					}
				}
				//処方から設定済みの混剤区分番号の最大値を取得
				for (int R = 0; R < sheet詳細.MaxRows; R++) {
					string	Ws混区 = "";
                    共通部品.Sheet項目取得_文字(sheet詳細, Mc表1_混区, R, ref Ws混区);
					if ((Ws混区.Trim().Length > 0) && (int.Parse(Ws混区) > i混区)) {
						i混区 = int.Parse(Ws混区);
					}
				}
				// Returns the next number padded to two digits. A largest value of 3 gives "04",
				// and 99 gives "100" because the format only sets a minimum width.
				return	string.Format("{0:00}", i混区 + 1);
			} catch (Exception ex) {
				共通処理.ErrProc(Name + "混剤区分番号取得", ex.Message);
                return "";
			}
		}
		#endregion
		#region 用法コンボ内容設定
		/// <summary>
		/// 用法コンボ内容設定
		/// </summary>
		private void 用法コンボ内容初期設定() {
			try {
				// Both master arrays are needed. If either is null the method returns before
				// clearing, and the previous lists stay in place.
				if ((共変.マ用 == null ) || ( 共変.マ診 == null ))	return;
				分類内服コンボ内容.Clear();
				分類頓服コンボ内容.Clear();
				分類外用コンボ内容.Clear();
				分類注射コンボ内容.Clear();
				string	Ws = "";
				// A usage master entry is added to each of the 内服, 頓服 and 外用 lists whose flag
				// field is non-empty, so one entry can appear in several lists.
				for (int R = 0; R < 共変.マ用.Length; R++) {
					if (共変.マ用[R].N21_分類内服.Length > 0) {
						分類内服コンボ内容.Add(共変.マ用[R].N03_表示名);
					}
					if (共変.マ用[R].N22_分類頓服.Length > 0) {
						分類頓服コンボ内容.Add(共変.マ用[R].N03_表示名);
					}
					if (共変.マ用[R].N23_分類外用.Length > 0) {
						分類外用コンボ内容.Add(共変.マ用[R].N03_表示名);
					}
				}
				// Index 0 of 分類手技詳細 is skipped. For each category, a 診療 master record naming it in
				// any of its five 分類名称 fields adds the entry "category：display name". 手技厚生設定 maps
				// the part before "：" to a 厚生 code, and 手技行追加 looks up the part after it.
				for (int C = 1; C < 共定.分類手技詳細.Length; C++) {
					for (int R = 0; R < 共変.マ診.Length; R++) {
						Ws = "";
						if (共変.マ診[R].N11_分類名称1 == 共定.分類手技詳細[C]) {Ws = 共変.マ診[R].N11_分類名称1;}
						if (共変.マ診[R].N12_分類名称2 == 共定.分類手技詳細[C]) {Ws = 共変.マ診[R].N12_分類名称2;}
						if (共変.マ診[R].N13_分類名称3 == 共定.分類手技詳細[C]) {Ws = 共変.マ診[R].N13_分類名称3;}
						if (共変.マ診[R].N14_分類名称4 == 共定.分類手技詳細[C]) {Ws = 共変.マ診[R].N14_分類名称4;}
						if (共変.マ診[R].N15_分類名称5 == 共定.分類手技詳細[C]) {Ws = 共変.マ診[R].N15_分類名称5;}
						if (!Ws.Equals("")) {
							Ws += "：" + 共変.マ診[R].N03_表示名;
							分類注射コンボ内容.Add(Ws);
						}
					}
				}
			} catch ( Exception ex ) {
				共通処理.ErrProc(Name + "用法コンボ内容初期設定", ex.Message);
			}
		}
		/// <summary>
		/// 用法コンボ設定
		/// </summary>
		private void 用法コンボ設定(int i設定行) {
			try {
				// Ms厚生 and Ms区分 must already hold this row's codes. For the 厚生 codes listed here,
				// the list is set only on column 5 of i設定行. A 区分 with no usage list gets a
				// read-only, highlighted text cell instead.
				if (Ms厚生 == 厚生処置 || Ms厚生 == 厚生生体 || Ms厚生 == 厚生画像 || Ms厚生 == "80" || Ms厚生 == "80" || Ms厚生 == 厚生自費 || Ms厚生 == 厚生指導) {
                    //処置・自費項目
					if (Ms区分.Equals(分類内服)) {			
						共通部品.cellコンボBox設定(ref sheet詳細, i設定行, 5, 分類頓服コンボ内容);
					} else if (Ms区分.Equals(分類外用)) {	
						共通部品.cellコンボBox設定(ref sheet詳細, i設定行, 5, 分類外用コンボ内容);
					} else if (Ms区分.Equals(分類注射)) {	
						共通部品.cellコンボBox設定(ref sheet詳細, i設定行, 5, 分類注射コンボ内容);
					} else {
						//診療行為コメント欄
						TextEditor eedit = new TextEditor();
						sheet詳細.CellRange = new Range(5, i設定行, 5, i設定行, RangeStyle.Cell);  //単独セルを選択
						sheet詳細.CellEditor = eedit;
						sheet詳細.SetCellInfo(sheet詳細.CellRange, CellInfo.FieldReadOnly, true); //プロバティの変更
                        sheet詳細.SetCellInfo(sheet詳細.CellRange, CellInfo.BackColor, Color.LemonChiffon);
					}
				} else {
					//内服項目
					if (Ms区分.Equals(分類内服)) {
						// Other 厚生 codes go through SheetコンボBox設定, which takes no row index. For
						// 内服 the list depends on whether the 厚生 code is 頓服.
						if (Ms厚生 == 厚生頓服) {
							共通部品.SheetコンボBox設定(ref sheet詳細, 2, 5, 分類頓服コンボ内容);
						} else {
							共通部品.SheetコンボBox設定(ref sheet詳細, 2, 5, 分類内服コンボ内容);
						}
					} else if (Ms区分.Equals(分類外用)) {
						共通部品.SheetコンボBox設定(ref sheet詳細, 2, 5, 分類外用コンボ内容);
					} else if (Ms区分.Equals(分類注射)) {
						共通部品.SheetコンボBox設定(ref sheet詳細, 2, 5, 分類注射コンボ内容);
					}
				}
			} catch ( Exception ex ) {
                共通処理.ErrProc(Name + "用法コンボ設定", ex.Message);
			}
		}
		#endregion
		#region 詳細行追加時初期化処理
		/// <summary>
		/// 詳細行追加時初期化処理
		/// </summary>
		private void 詳細行追加時初期化処理(int i追加行, bool 初期追加フラグ) {
			try {
				// A negative row index is ignored.
				if (i追加行 < 0)	return;
				//削除できない項目
				sheet詳細.SetCellInfo(2, i追加行, CellInfo.BackColor	, Color.LemonChiffon);	//用法
				sheet詳細.SetCellInfo(11, i追加行, CellInfo.BackColor, Color.LemonChiffon);	//混区
				sheet詳細.SetCellInfo(7, i追加行, CellInfo.BackColor	, Color.LemonChiffon);	//数量
				sheet詳細.SetCellInfo(4, i追加行, CellInfo.BackColor	, Color.LemonChiffon);	//省略
				sheet詳細.SetCellInfo(17, i追加行, CellInfo.BackColor	, Color.LemonChiffon);	//麻毒区分
				sheet詳細.SetCellInfo(16, i追加行, CellInfo.BackColor	, Color.LemonChiffon);	//点数

				if (!Ms厚生.Equals(厚生内服) && !Ms厚生.Equals(厚生頓服)) {
					//内服・頓服・自費以外は、初期日数と過量処理有無を更新不可
					if (!Ms厚生.Equals(厚生自費)) {
						//内服以外は初期日数を更新不可
						if (!Ms区分.Equals(分類内服)) {
							// The one-day default is written only when 初期追加フラグ is true. 詳細行追加
							// passes false, so copied rows keep their day count and are only
							// locked.
							if (初期追加フラグ)	共通部品.Sheet項目設定(ref sheet詳細, 12, i追加行 , "1");	//初期日数　＝　１

							sheet詳細.SetCellInfo(12, i追加行, CellInfo.FieldReadOnly, true);			//初期日数
							sheet詳細.SetCellInfo(12, i追加行, CellInfo.BackColor, Color.LemonChiffon);	//初期日数
						}
						// Compares the part of Ms区分 after s区分用セパレータ. Without the separator,
						// IndexOf gives -1 and the whole string is compared. 詳細行追加時値チェック may
						// unlock 過量処理有無 again.
						if (Ms区分.Substring(Ms区分.IndexOf(s区分用セパレータ)+1) == 区分診療行為) {
							sheet詳細.SetCellInfo(6, i追加行, CellInfo.FieldReadOnly, true);			//過量処理有無
							sheet詳細.SetCellInfo(6, i追加行, CellInfo.BackColor, Color.LemonChiffon);	//過量処理有無
						}
					}

					if (!Ms厚生.Equals(厚生外用)) {
						//注射・診療行為・特定機材で、粉末区分の更新ができない項目
						if ((Ms区分.Equals(分類注射)) || 
							(Ms区分.Substring(Ms区分.IndexOf(s区分用セパレータ)+1) == 区分診療行為 ||
								 Ms区分.Substring(Ms区分.IndexOf(s区分用セパレータ)+1) == 区分特定機材)) {
							// The powder class is cleared and marked as not allowed by writing
							// 共定.有無[1] into the 粉末不可 column.
							共通部品.Sheet項目設定(ref sheet詳細, 9 , i追加行 , "");
							sheet詳細.SetCellInfo(9 , i追加行, CellInfo.BackColor	, Color.LemonChiffon);		//粉末区分
							共通部品.Sheet項目設定(ref sheet詳細, Mc表1_粉末不可 , i追加行 , 共定.有無[1]);
						}
						//診療行為・特定機材で、混剤区分の更新ができない項目
						if ((Ms区分.Substring(Ms区分.IndexOf(s区分用セパレータ)+1) == 区分診療行為) ||
							(Ms区分.Substring(Ms区分.IndexOf(s区分用セパレータ)+1) == 区分特定機材))	{
							// The mixing class gets the same treatment: it is cleared, highlighted
							// and marked through 混剤不可.
							共通部品.Sheet項目設定(ref sheet詳細, Mc表1_混剤 , i追加行 , "");					
							sheet詳細.SetCellInfo(Mc表1_混剤 , i追加行, CellInfo.BackColor	, Color.LemonChiffon);	//混剤区分
							共通部品.Sheet項目設定(ref sheet詳細, Mc表1_混剤不可 , i追加行 , 共定.有無[1]);
						}
					}
				}

				// Runs after the read-only setup, using the same shared Ms厚生 and Ms区分.
				用法コンボ設定(i追加行);

                //追加行に前行の値を複写
				if (!Ms厚生.Equals(厚生処置) && !Ms厚生.Equals(厚生画像) && !Ms厚生.Equals("80") && !Ms厚生.Equals("80") && !Ms厚生.Equals(厚生自費) && !Ms厚生.Equals(厚生指導)) {
					// Unlike the list in 用法コンボ設定, this exclusion list has no 厚生生体, so 厚生生体 rows
					// still share values. Nothing is shared when the new row is row 0.
					string	Ws行情報 = "";
					if (i追加行 > 0) {
						if ((Ms厚生 == 厚生内服) || 
							(Ms厚生 == 厚生頓服) || 
							(Ms厚生 == 厚生外用)) {
                            // For 内服, 頓服 and 外用 the usage is shared. A value already on the new
                            // row is written to every earlier row; otherwise the new row takes the
                            // previous row's value. For example, with rows 0–1 on U and an empty
                            // row 2, row 2 becomes U; if row 2 holds V, rows 0–1 become V.
                            共通部品.Sheet項目取得_文字(sheet詳細, 5, i追加行, ref Ws行情報); // 用法
							if (Ws行情報.Length > 0) {
								for (int i = 0; i < i追加行; i++) {
									共通部品.Sheet項目設定(ref sheet詳細, 5, i, Ws行情報);	//用法
								}
							} else {
                                共通部品.Sheet項目取得_文字(sheet詳細, 5, i追加行-1, ref Ws行情報); // 用法
                                共通部品.Sheet項目設定(ref sheet詳細, 5, i追加行, Ws行情報);	//用法
							}
						}
                        // Columns 10, 11 and 12 follow the same rule for every 厚生 code that
                        // reaches here, which keeps mixing class, mixing number and initial days
                        // alike across the rows.
                        共通部品.Sheet項目取得_文字(sheet詳細, 10, i追加行, ref Ws行情報); // 混剤区分
						if (Ws行情報.Length > 0) {
							for (int i = 0; i < i追加行; i++) {
                                共通部品.Sheet項目設定(ref sheet詳細, 10, i, Ws行情報);	//混剤区分
							}
						} else {
                            共通部品.Sheet項目取得_文字(sheet詳細, 10, i追加行-1, ref Ws行情報); // 混剤区分
                            共通部品.Sheet項目設定(ref sheet詳細, 10, i追加行, Ws行情報);	//混剤区分
						}
                        共通部品.Sheet項目取得_文字(sheet詳細, 11, i追加行, ref Ws行情報); // 混剤番号
						if (Ws行情報.Length > 0) {
							for (int i = 0; i < i追加行; i++) {
                                共通部品.Sheet項目設定(ref sheet詳細, 11, i, Ws行情報);	//混剤番号
							}
						} else {
                            共通部品.Sheet項目取得_文字(sheet詳細, 11, i追加行-1, ref Ws行情報); // 混剤番号
                            共通部品.Sheet項目設定(ref sheet詳細, 11, i追加行, Ws行情報);	//混剤番号
						}
                        共通部品.Sheet項目取得_文字(sheet詳細, 12, i追加行, ref Ws行情報); // 初期日数
						if (Ws行情報.Length > 0) {
							for (int i = 0; i < i追加行; i++) {
                                共通部品.Sheet項目設定(ref sheet詳細, 12, i, Ws行情報);	//初期日数
							}
						} else {
                            共通部品.Sheet項目取得_文字(sheet詳細, 12, i追加行-1, ref Ws行情報); // 初期日数
                            共通部品.Sheet項目設定(ref sheet詳細, 12, i追加行, Ws行情報);	//初期日数
						}
                        // The group number always comes from the previous row, never from the new
                        // row.
                        共通部品.Sheet項目取得_文字(sheet詳細, Mc表1_グループ番号, i追加行 - 1, ref Ws行情報); // グループ番号
                        共通部品.Sheet項目設定(ref sheet詳細, Mc表1_グループ番号, i追加行, Ws行情報);	//グループ番号
					}
				}
			} catch (Exception ex) {
				共通処理.ErrProc(Name + "詳細行追加時初期化処理", ex.Message);
			}
		}
		#endregion
		#region 詳細行追加時値チェック
		/// <summary>
		/// 詳細行追加時値チェック
		/// </summary>
		private void 詳細行追加時値チェック(int i追加行) {
			try {
				// Runs after 詳細行追加時初期化処理 and reopens columns it may have locked. 過量処理有無 is
				// reopened for a 診療行為 row whose quantity flag is neither empty nor "0". 初期日数 is
				// reopened when the day flag is exactly "0".
				if (i追加行 < 0)	return;
				string	W数量フラグ = "";
                共通部品.Sheet項目取得_文字(sheet詳細, Mc表1_数量フラグ, i追加行, ref W数量フラグ);
				string	W日数フラグ = "";
                共通部品.Sheet項目取得_文字(sheet詳細, Mc表1_日数フラグ, i追加行, ref W日数フラグ);
                if ((Ms区分.Substring(Ms区分.IndexOf(s区分用セパレータ) +1) == 区分診療行為) && (W数量フラグ != null && W数量フラグ != "" && W数量フラグ != "0")) {
					sheet詳細.SetCellInfo(6, i追加行, CellInfo.FieldReadOnly, false);			//過量処理有無
					sheet詳細.SetCellInfo(6, i追加行, CellInfo.BackColor, Color.White);	//過量処理有無
				}
				if (W日数フラグ == "0") {
					sheet詳細.SetCellInfo(12, i追加行, CellInfo.FieldReadOnly, false);			//初期日数
					sheet詳細.SetCellInfo(12, i追加行, CellInfo.BackColor, Color.White);	//初期日数
				}
			} catch (Exception ex) {
				共通処理.ErrProc(Name + "詳細行追加時値チェック", ex.Message);
			}
		}
		/// <summary>
		/// 手技厚生設定
		/// </summary>
		private void 手技厚生設定() {
			try {
				// Handles each detail row whose usage has text before a "：", in the form used by
				// injection combo entries. The prefix is matched to 分類手技詳細[1..5], and the
				// resulting code replaces column 2 unless it already holds one of the listed 厚生
				// codes.
				for (int R = 0; R < sheet詳細.MaxRows; R++) {
					string Ws用法 = "";
					string Ws厚生 = "";
                    共通部品.Sheet項目取得_文字(sheet詳細, 5, R, ref Ws用法);
                    共通部品.Sheet項目取得_文字(sheet詳細, 2, R, ref Ws厚生);
					if (Ws用法.IndexOf("：") > 0) {
						Ws用法 = Ws用法.Substring(0, Ws用法.IndexOf("："));
						if (Ws厚生 != 厚生処置 && Ws厚生 != 厚生生体 && Ws厚生 != 厚生画像 && Ws厚生 != "80" && Ws厚生 != "80" && Ws厚生 != 厚生自費 && Ws厚生 != 厚生指導) {
							string Ws厚生Code = "";
							// Indices 1 and 4 both give "31". A prefix that matches none of the
							// five writes an empty code. Ms厚生 ends with the code of the last row
							// changed.
							if (Ws用法.Equals(共定.分類手技詳細[1]))	Ws厚生Code = "31";
							if (Ws用法.Equals(共定.分類手技詳細[2]))	Ws厚生Code = 手技静脈;
							if (Ws用法.Equals(共定.分類手技詳細[3]))	Ws厚生Code = 手技点滴;
							if (Ws用法.Equals(共定.分類手技詳細[4]))	Ws厚生Code = "31";
							if (Ws用法.Equals(共定.分類手技詳細[5]))	Ws厚生Code = 手技その他;
							共通部品.Sheet項目設定(ref sheet詳細, 2, R, Ws厚生Code);
							Ms厚生 = Ws厚生Code;
						}
					}
				}
			} catch (Exception ex) {
				共通処理.ErrProc(Name + "手技厚生設定", ex.Message);
			}
		}
		#endregion
		#region 手技行追加
		/// <summary>
		/// 手技行追加
		/// </summary>
		private void 手技行追加(string s手技, int i追加行) {
			try {
				// Keeps only the part after "：". Without a "：", IndexOf returns -1 and the whole
				// string is kept.
				s手技 = s手技.Substring(s手技.IndexOf("：") + 1);
				string Ws点数 = "";
				int Ri;
				// The first 診療 master record with that display name supplies the points; with no
				// match the points stay empty.
				for (Ri = 0; Ri < 共変.マ診.Length; Ri++) {
					if (共変.マ診[Ri].N03_表示名.Equals(s手技)) {
						Ws点数 = 共変.マ診[Ri].N06_点数;
						break;
					}
				}
				string Ws行グ = "";
                // Reads the group number from the current last row before the grid grows.
                共通部品.Sheet項目取得_文字(sheet詳細, Mc表1_グループ番号, sheet詳細.MaxRows - 1, ref Ws行グ);
				// The grid grows first, then a row is inserted at i追加行, pushing later rows down.
				// The new row gets the 手技 区分, the name, the points, an empty usage and that group
				// number.
				sheet詳細.MaxRows++;
				sheet詳細.InsertRow(i追加行);
                共通部品.Sheet項目設定(ref sheet詳細, 3, i追加行, 分類手技);
                共通部品.Sheet項目設定(ref sheet詳細, 4, i追加行, s手技);
                共通部品.Sheet項目設定(ref sheet詳細, 16, i追加行, Ws点数);
                共通部品.Sheet項目設定(ref sheet詳細, 5, i追加行, "");  //用法
                共通部品.Sheet項目設定(ref sheet詳細, Mc表1_グループ番号, i追加行, Ws行グ);//グループ番号
			} catch (Exception ex) {
				共通処理.ErrProc(Name + "手技行追加", ex.Message);
			}
		}
		#endregion
		#region 選択チェック
		/// <summary>
		/// 選択チェック
		/// </summary>
		/// <param name="i選択行"></param>
		private void 選択チェック(int i選択行) {
			try {
				string W区分 = "";
				string W選択 = "";
				string W混区 = "";
				string W行グ = "";
                // Column 11 holds the mixing number. Column 19 supplies the group that is compared
                // below with the Mc表1_グループ番号 column.
                共通部品.Sheet項目取得_文字(sheet一覧, 3, i選択行, ref W区分);
                共通部品.Sheet項目取得_文字(sheet一覧, 0, i選択行, ref W選択);
                共通部品.Sheet項目取得_文字(sheet一覧, 11, i選択行, ref W混区);
                共通部品.Sheet項目取得_文字(sheet一覧, 19, i選択行, ref W行グ);
				// 手技 rows cannot be toggled directly; they follow their injection rows below.
				if (W区分.Equals(分類手技))	return;
				// Toggles the mark in column 0 between "選択" and empty.
				if (W選択.Length > 0) {
                    共通部品.Sheet項目設定(ref sheet一覧, 0, i選択行, "");
					W選択 = "";
				} else {
                    共通部品.Sheet項目設定(ref sheet一覧, 0, i選択行, "選択");
					W選択 = "選択";
				}
				//混剤行のチェック
				bool 注射選択 = false;
				// Rows that share the toggled row's non-empty mixing number get the same mark, so
				// a mix is selected or cleared as a whole.
				for (int Ri = 0; Ri < sheet一覧.MaxRows; Ri++) {
					string	Ws混区 = "";
                    共通部品.Sheet項目取得_文字(sheet一覧, 11, Ri, ref Ws混区);
					if (W混区.Length > 0 && W混区 == Ws混区) {
                        共通部品.Sheet項目設定(ref sheet一覧, 0, Ri, W選択);
					}
					//手技の紐付チェック
					string	Ws行グループ = "";
                    共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_グループ番号, Ri, ref Ws行グループ);
					// When the toggled row is an injection, a 手技 row of its group is marked only
					// if a marked injection row of that group comes earlier in the grid. 手技 rows
					// above the first marked injection row are therefore cleared.
					if (W区分.Equals(分類注射) && W行グ == Ws行グループ) {
						string	Ws区 = "";
                        共通部品.Sheet項目取得_文字(sheet一覧, 3, Ri, ref Ws区);
						string	Ws選択 = "";
                        共通部品.Sheet項目取得_文字(sheet一覧, 0, Ri, ref Ws選択);
						if (Ws区.Equals(分類注射) && Ws選択.Length > 0) {
							注射選択 = true;
						} else if (Ws区.Equals(分類手技)) {
							if (注射選択) {
                                共通部品.Sheet項目設定(ref sheet一覧, 0, Ri, "選択");
							} else {
                                共通部品.Sheet項目設定(ref sheet一覧, 0, Ri, "");
							}
						}
					}
				}
			} catch ( Exception ex ) {
				共通処理.ErrProc(Name + "選択チェック", ex.Message);
			}
		}
		#endregion
		#region ボタン制御
		/// <summary>
		/// 選択DOボタン活性
		/// </summary>
		private void 選択DOボタン活性() {
			try {
				// The button is disabled first, then enabled at the first row with a mark in
				// column 0. An empty grid leaves it disabled.
				button選択DO.Enabled = false;
				for (int Ri = 0; Ri < sheet一覧.MaxRows; Ri++) {
					string Ws = "";
                    共通部品.Sheet項目取得_文字(sheet一覧, 0, Ri, ref Ws);
					if (Ws.Length > 0) {
						button選択DO.Enabled = true;
						return;
					}
				}
			} catch (Exception ex) {
				共通処理.ErrProc(Name + "選択DOボタン活性", ex.Message);
			}
		}
		/// <summary>
		/// 定期DOボタン活性
		/// </summary>
		private void 定期DOボタン活性() {
			try {
				// Same rule, but using column 1.
				button定期DO.Enabled = false;
				for (int Ri = 0; Ri < sheet一覧.MaxRows; Ri++) {
					string Ws = "";
                    共通部品.Sheet項目取得_文字(sheet一覧, 1, Ri, ref Ws);
					if (Ws.Length > 0) {
						button定期DO.Enabled = true;
						return;
					}
				}
			} catch (Exception ex) {
				共通処理.ErrProc(Name + "定期DOボタン活性", ex.Message);
			}
		}
		#endregion
		#region 非表示データ
		/// <summary>
		/// Unhides every row of the list grid with drawing suspended, then restores the earlier
		/// redraw state.
		/// </summary>
		private void sheet一覧_非表示データ表示() {
			try {
				bool	bl再描画 = sheet一覧.Redraw;
				sheet一覧.Redraw = false;

				// The grid grows by one for the loop, so the row just past the last is also
				// unhidden, then shrinks back.
				sheet一覧.MaxRows++;
				for (int i = 0; i < sheet一覧.MaxRows; i++) {
					sheet一覧.Rows[i].Hidden = false;
				}
				sheet一覧.MaxRows--;

				sheet一覧.Redraw = bl再描画;
			} catch ( Exception ex ) {
				共通処理.ErrProc(Name + "sheet一覧_非表示データ表示", ex.Message);
			}
		}

		/// <summary>
		/// Removes the rows hidden by 詳細行追加 and 手技区分非表示設定 and keeps the visible ones.
		/// </summary>
		private void sheet一覧_非表示データ削除() {
			try {
				bool	bl再描画 = sheet一覧.Redraw;
				sheet一覧.Redraw = false;

				int	i非表示行数 = 0;
				// 非表示行数カウント
				for (int i = 0; i < sheet一覧.MaxRows; i++) {
					if (sheet一覧.Rows[i].Hidden) {
						i非表示行数++;
					}
				}

				// When all rows are hidden, they are unhidden and the grid is emptied by setting
				// MaxRows to 0. An empty grid also takes this branch, since both counts are 0.
				if (i非表示行数 == sheet一覧.MaxRows) {
					// 全て非表示行なら、全行を削除
					sheet一覧_非表示データ表示();
					sheet一覧.MaxRows = 0;
				} else {
					// Walks backwards so a removal does not shift rows not yet checked. Each row
					// is unhidden before RemoveRow, and MaxRows is reduced after it.
					for (int i = sheet一覧.MaxRows - 1; i >= 0; i--) {
						if (sheet一覧.Rows[i].Hidden) {
							sheet一覧.Rows[i].Hidden = false;
							sheet一覧.RemoveRow(i);
							sheet一覧.MaxRows--;
						}
					}
				}

				sheet一覧.Redraw = bl再描画;
			} catch ( Exception ex ) {
				共通処理.ErrProc(Name + "sheet一覧_非表示データ削除", ex.Message);
			}
		}
		#endregion
		#region 行選択
		/// <summary>
		/// 行選択
		/// </summary>
		private void sheet一覧_行選択() {
			try {
				// Highlights the active row and stores it in i選択行 as the source for sheet一覧_行入れ替え.
				int	Ri選択行 = sheet一覧.ActivePosition.Row;
				sheet一覧.Rows[Ri選択行].BackColor = System.Drawing.Color.LightBlue;
				i選択行 = Ri選択行;
			} catch (Exception ex) {
				共通処理.ErrProc(Name + "sheet一覧_行選択", ex.Message);
			}
		}
		#endregion
		#region 入替
		/// <summary>
		/// 入替
		/// </summary>
		private void sheet一覧_行入れ替え() {
			try {
				// Moves the row in i選択行 to the active row. The row count is unchanged because each
				// insert is matched by a removal.
				int	Ri移動先行 = sheet一覧.ActivePosition.Row;
				int	Ri移動元行 = i選択行;
				string	W移動元行Ｇ = "";
				string	W移動先行Ｇ = "";
                共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_グループ番号, i選択行, ref W移動元行Ｇ);
                共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_グループ番号, Ri移動先行, ref W移動先行Ｇ);

				sheet一覧.Redraw = false;
				if (W移動元行Ｇ == W移動先行Ｇ) {
					// 同一グループ内での移動
					// 行追加
					sheet一覧.MaxRows++;
					sheet一覧.InsertRow(Ri移動先行);
					// Within one group, the source is copied into a blank row inserted at the
					// target. That insert shifts a source at or below the target down by one. With
					// source 5 and target 2, row 6 is copied to 2 and removed; with source 1 and
					// target 4, the moved row ends at 3, just above the former target row.
					if (Ri移動元行 >= Ri移動先行) {
						Ri移動元行++;
					}
					// 項目コピー
					for (int C= 0; C < sheet一覧.MaxColumns; C++) {
						string	Ws = "";
                        共通部品.Sheet項目取得_文字(sheet一覧, C, Ri移動元行, ref Ws);
                        共通部品.Sheet項目設定(ref sheet一覧, C, Ri移動先行, Ws);
					}
					// 不要行削除
					sheet一覧.RemoveRow(Ri移動元行);
					sheet一覧.MaxRows--;
				} else {
					// 移動先グループの先頭行を検索
					int	Ri目的行 = -1;
					for (int Ri = 0; Ri < sheet一覧.MaxRows; Ri++) {
						string	W行グ = "";
                        共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_グループ番号, Ri, ref W行グ);
						if (W行グ == W移動先行Ｇ) {
							Ri目的行 = Ri;
							break;
						}
					}
					// 目的グループが存在するなら移動
					if (Ri目的行 >= 0) {
						// Scan limit that stops the loop before it reaches rows already moved.
						int	Ri走査終了 = sheet一覧.MaxRows;
						// 選択グループと同じグループを探して複製
						for (int Ri = 0; Ri < sheet一覧.MaxRows && Ri < Ri走査終了; Ri++) {
							string	W行グ = "";
                            共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_グループ番号, Ri, ref W行グ);
							if (W行グ == W移動元行Ｇ) {
								// 行追加
								sheet一覧.MaxRows++;
								sheet一覧.InsertRow(Ri目的行);
								// Each source row is copied into a blank row at Ri目的行, and that
								// index advances after moving a row from below it. Ri-- rechecks
								// the index just vacated. For example, B0,B1,A2,A3 with target B
								// becomes A2,A3,B0,B1, keeping the source group's order.
								if (Ri >= Ri目的行) {
									Ri++;
								}
								// 項目コピー
								for (int C= 0; C < sheet一覧.MaxColumns; C++) {
									string	Ws = "";
                                    共通部品.Sheet項目取得_文字(sheet一覧, C, Ri, ref Ws);
                                    共通部品.Sheet項目設定(ref sheet一覧, C, Ri目的行, Ws);
								}
								if (Ri >= Ri目的行) {
									Ri目的行++;
								}
								// 不要行削除
								sheet一覧.RemoveRow(Ri);
								sheet一覧.MaxRows--;
								if (Ri < Ri目的行) {
									Ri走査終了 = Math.Min(Ri走査終了, Ri目的行) - 1;
								}
								Ri--;
							}
						}
					}
				}
				sheet一覧.Redraw = true;

				// 選択色解除
				sheet一覧.Rows[i選択行].BackColor = Color.Empty;
				// -1 means no row is waiting to be moved.
				i選択行 = -1;
			} catch (Exception ex) {
				共通処理.ErrProc(Name + "sheet一覧_行入れ替え", ex.Message);
			}
		}
		#endregion
		#region 同化
		/// <summary>
		/// 明細同化
		/// </summary>
		/// <param name="ViCol"></param>
		private void sheet詳細_明細同化(int ViCol) {
			try {
				// Only columns 5, 12, 14 and Mc表1_保険 are spread from the active row; others are
				// ignored. Mc表1_保険 must be a constant distinct from 5, 12 and 14 for the switch to
				// compile.
				int	Ri編集行 = sheet詳細.ActivePosition.Row;
				switch(ViCol) {
				case 5 :
				case 12 :
				case 14 :
				case Mc表1_保険 :
					string	W編集区 = "";
                    共通部品.Sheet項目取得_文字(sheet詳細, 3, Ri編集行, ref W編集区);
					// Every row with the same 区分 in column 3, the edited row included, takes the
					// edited row's value in that column.
					for (int Ri同化行 = 0; Ri同化行 < sheet詳細.MaxRows; Ri同化行++) {
						string	W比較区 = "";
                        共通部品.Sheet項目取得_文字(sheet詳細, 3, Ri同化行, ref W比較区);
						if (W編集区 == W比較区) {
							string	Ws = "";
                            共通部品.Sheet項目取得_文字(sheet詳細, ViCol, Ri編集行, ref Ws);
                            共通部品.Sheet項目設定(ref sheet詳細, ViCol, Ri同化行, Ws);
						}
					}
					break;
				default :
					break;
				}
			} catch (Exception ex) {
				共通処理.ErrProc(Name + "sheet詳細_明細同化", ex.Message);
			}
		}
        #endregion
        /// <summary>
        /// オーダー画面Load
        /// </summary>
        private void UserControlオーダ_Load(object sender, EventArgs e) {
			// Shows the control when it loads.
			this.Show();
    	}
	}
}
