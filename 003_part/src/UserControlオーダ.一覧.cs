/*
 * Builds the order-entry screen's lists and sheets and moves data between them. 一覧表示_マスタ narrows
 * the shared master arrays by the chosen category radio button and the search text, storing the
 * result in Mkマスタ and the list view. 詳細行追加 turns the code held in Ms厚生コード into a new row of
 * sheet詳細, and 一覧行追加 validates those rows with 登録データチェック, adds injection technique rows and
 * appends them to sheet一覧. データ取得_Sheet later copies each sheet一覧 row into 共変.オーダ. Ms厚生, Ms区分,
 * Mi追加行idx and the group-number fields carry state between these calls, and most methods send
 * exceptions to 共通処理.ErrProc instead of rethrowing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle;

namespace 電子カルテ
{
	public partial class UserControlオーダ : System.Windows.Forms.UserControl
	{

		private void 一覧表示_マスタ()
		{
			try {
			
				// The list stays hidden while it is rebuilt and is shown again on the normal path
				// and on the user's cancel path.
				listView一覧.Visible = false;
			
				// The first 8 characters of this timestamp (YYYYMMDD) are compared with each
				// entry's transition date further down.
				string wkNow = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);

				//処理用構造体作成

				Mkマスタ = new 共構_マスタ[1];
				// Each candidate array is replaced inside 一覧表示_マスタ_検索絞込み, so these one-element
				// arrays only satisfy the ref parameters; the Cnt variables hold how many leading
				// slots are valid.
				共構_マスタ[] w医 = new 共構_マスタ[1];
				int w医Cnt = 0;
				共構_マスタ[] w診 = new 共構_マスタ[1];
				int w診Cnt = 0;
				共構_マスタ[] w特 = new 共構_マスタ[1];
				int w特Cnt = 0;

				一覧表示_マスタ_検索絞込み(共変.マ医, 共変.マ医.Length, ref w医, ref w医Cnt);
				一覧表示_マスタ_検索絞込み(共変.マ診, 共変.マ診.Length, ref w診, ref w診Cnt);
				一覧表示_マスタ_検索絞込み(共変.マ特, 共変.マ特.Length, ref w特, ref w特Cnt);

				// For radioButton10 only the マ自 array is used and it fills Mkマスタ directly, so
				// those rows keep whatever wk区分 they carry instead of the labels set below.
				if (radioButton10.Checked) {
					一覧表示_マスタ_検索絞込み(共変.マ自, 共変.マ自.Length, ref Mkマスタ, ref MiマスタCnt);
				}
				if (!radioButton10.Checked) {
					// The three filtered sets are joined in the fixed order drugs, procedures,
					// materials.
					MiマスタCnt = w医Cnt + w診Cnt + w特Cnt;

					Mkマスタ = new 共構_マスタ[MiマスタCnt];

					int cnt = 0;

					for (int idx = 0; idx < w医Cnt; idx++) {
						//薬
						Mkマスタ[cnt] = w医[idx];
						Mkマスタ[cnt].wk区分 = "医薬品";
						// The first character of the dosage-form code picks the suffix, so "6…"
						// gives "医薬品(外用)", "4…" gives "医薬品(注射)" and any other digit gives
						// "医薬品(内服)". A non-digit first character makes int.Parse throw, which ends
						// in the catch block.
						switch (int.Parse(Mkマスタ[cnt].N08_剤型.Substring(0, 1))) {
							case 6:
								Mkマスタ[cnt].wk区分 += "(外用)";
								break;
							case 4:
								Mkマスタ[cnt].wk区分 += "(注射)";
								break;
							default:
								Mkマスタ[cnt].wk区分 += "(内服)";
								break;
						}
						cnt += 1;
					}
					//診療                        
					for (int idx = 0; idx < w診Cnt; idx++) {
						Mkマスタ[cnt] = w診[idx];
						Mkマスタ[cnt].wk区分 = 区分診療行為;
						cnt += 1;
					}
					//特材
					for (int idx = 0; idx < w特Cnt; idx++) {
						Mkマスタ[cnt] = w特[idx];
						Mkマスタ[cnt].wk区分 = 区分特定機材;
						cnt += 1;
					}
				}
				//表示明細数をカウントする
				int AA = 0;
				int BB = 0;

				for (int a = 0; a < MiマスタCnt; a++) {
					// IndexOf acts as a substring match on the kana field, and an empty search box
					// matches every row. This first pass only counts matches so the item array
					// below can be sized exactly.
					BB = Mkマスタ[a].N04_カナ.IndexOf(textBox検索条件.Text);
					if (BB > -1) {
						AA += 1;
					}
				}

				//表示明細数チェック

				string Astr = "";

				bool w超過 = false;
				// With 1001 or more matches the user must confirm. Choosing No clears the search
				// text and leaves the list as it was.
				if (AA > 1000) {
					w超過 = true;
				}

				if (w超過) {

					Astr = "表示対象件数が多いため処理に時間がかかります。" + "\n";
					Astr = Astr + "処理を続行しますか？" + "\n" + "\n";

					Astr = Astr + "（件数 = " + AA + " )";
					DialogResult err = MessageBox.Show(Astr, "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
					if (err == System.Windows.Forms.DialogResult.No) {
						listView一覧.Visible = true;
						textBox検索条件.Text = "";
						return;
					}
				}
			
				//一覧の作成
				listView一覧.BeginUpdate();

				// The array length equals the count from the first pass, and the second pass
				// applies the same IndexOf test, so each slot gets filled.
				System.Windows.Forms.ListViewItem[] WLV = new System.Windows.Forms.ListViewItem[AA];

				int AAA = 0;
				for (int a = 0; a < MiマスタCnt; a++) {
					BB = Mkマスタ[a].N04_カナ.IndexOf(textBox検索条件.Text);

					if (BB > -1) {
						// The prefix 01/02/03 makes the ascending sort on column 0 put drugs
						// first, then procedures, then materials. The display-order field for the
						// chosen category follows, so a procedure with N51 "0005" under
						// radioButton1 gets the key "02:0005".
						switch (Mkマスタ[a].wk区分) {
							case 区分診療行為:
								Astr = "02:";
								break;
							case 区分特定機材:
								Astr = "03:";
								break;
							default:
								Astr = "01:";
								break;
						}

						if (radioButton1.Checked) {
							//内服
							Astr += Mkマスタ[a].N51_表示順内服;
						}
						if (radioButton2.Checked) {
							//頓服
							Astr += Mkマスタ[a].N52_表示順頓服;
						}
						if (radioButton3.Checked) {
							//外用
							Astr += Mkマスタ[a].N53_表示順外用;
						}
						if (radioButton4.Checked) {
							//注射
							Astr += Mkマスタ[a].N54_表示順注射;
						}
						if (radioButton5.Checked) {
							//画像
							Astr += Mkマスタ[a].N55_表示順画像;
						}
						if (radioButton6.Checked) {
							//生体
							Astr += Mkマスタ[a].N56_表示順生体;
						}
						if (radioButton7.Checked) {
							//処置
							Astr += Mkマスタ[a].N57_表示順処置;
						}
						if (radioButton8.Checked) {
							//リハ
							Astr += Mkマスタ[a].N58_表示順リハ;
						}
						if (radioButton9.Checked) {
							//材料
							Astr += Mkマスタ[a].N59_表示順材料;
						}
						if (radioButton11.Checked) {
							//指導
							Astr += Mkマスタ[a].N61_表示順指導;
						}
						if (radioButton10.Checked) {
							//その他
							Astr += Mkマスタ[a].N62_表示順分類なし;

						}

						WLV[AAA] = new System.Windows.Forms.ListViewItem(Astr);
						WLV[AAA].SubItems.Add(Mkマスタ[a].wk区分);
						WLV[AAA].SubItems.Add(Mkマスタ[a].N03_表示名);
						WLV[AAA].SubItems.Add(Mkマスタ[a].N04_カナ);
						WLV[AAA].SubItems.Add(Mkマスタ[a].N06_点数);
						WLV[AAA].SubItems.Add(Mkマスタ[a].N05_単位ORコメント);
						//経過措置の表示
						Astr = 共通処理.書式設定_年月日(Mkマスタ[a].N09_経過措置年月日);
						WLV[AAA].SubItems.Add(Astr);
						//コード画面上の非表示項目
						WLV[AAA].SubItems.Add(Mkマスタ[a].N01_コード);
						//後発品の場合、文字色を青にする
						if (checkBox後発品.Checked && Mkマスタ[a].N01_コード != "" && Mk厚医薬品 != null) {
							for (int J = 0; J < Mk厚医薬品.Length; J++) {
								if (Mkマスタ[a].N01_コード == Mk厚医薬品[J].N03_医薬品ｺｰﾄﾞ && Mk厚医薬品[J].N17_後発品 == "1") {
									WLV[AAA].ForeColor = Color.Blue;
									break;
								}
							}
						}

						//経過措置対象かどうか
						if (Mkマスタ[a].N09_経過措置年月日 != null && Mkマスタ[a].N09_経過措置年月日 != "" && int.Parse(Mkマスタ[a].N09_経過措置年月日) < int.Parse(wkNow.Substring(0, 8))) {
							WLV[AAA].ForeColor = Color.Red;
						}

						AAA += 1;

					}
				}

				// The new items replace the list in one AddRange between BeginUpdate and
				// EndUpdate, which keeps the view from repainting for each item.
				listView一覧.Items.Clear();
				listView一覧.Items.AddRange(WLV);
				listView一覧.EndUpdate();
				textBox検索条件.Text = "";
				if (AA <= 0) {
					Astr = "対象データがありません。";

					MessageBox.Show(Astr, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else {
					// Sorting runs only when there are rows; an empty result shows a message
					// instead.
					共通部品.ListViewソート(ref listView一覧, 0, "昇順", false);
				}
				listView一覧.Visible = true;
			
			}
			catch (Exception ex) {
				共通処理.ErrProc(this.Name + "一覧表示_マスタ", ex.Message);
			}
		}

		/// <summary>
		/// Returns in VkData the entries of Vkマスタ that have a non-empty category field for a
		/// checked radio button. ViDataCnt is set to how many leading slots are valid, and later
		/// slots stay at their default value.
		/// </summary>
		private void 一覧表示_マスタ_検索絞込み(共構_マスタ[] Vkマスタ, int ViマスタCnt, ref 共構_マスタ[] VkData, ref int ViDataCnt)
		{

			// Vstr is never changed, so each test below reduces to "this radio button is checked
			// and its field is not empty".
			bool Vstr = true;
			try {
				bool 必要 = false;
				ViDataCnt = ViマスタCnt;
				// The result array is sized for the worst case where every entry is kept;
				// ViDataCnt is reduced to the real count at the end.
				VkData = new 共構_マスタ[ViDataCnt];

				int Ai = 0;
				for (int J = 0; J < ViマスタCnt; J++) {
					必要 = false;
					//内服
					if ((radioButton1.Checked == Vstr) & Vkマスタ[J].N21_分類内服 != "") {
						必要 = true;
					}
					//頓服
					if ((radioButton2.Checked == Vstr) & Vkマスタ[J].N22_分類頓服 != "") {
						必要 = true;
					}
					//外用
					if ((radioButton3.Checked == Vstr) & Vkマスタ[J].N23_分類外用 != "") {
						必要 = true;
					}
					//注射
					if ((radioButton4.Checked == Vstr) & Vkマスタ[J].N24_分類注射 != "") {
						必要 = true;
					}
					//画像
					if ((radioButton5.Checked == Vstr) & Vkマスタ[J].N25_分類画像 != "") {
						必要 = true;
					}
					//生体
					if ((radioButton6.Checked == Vstr) & Vkマスタ[J].N26_分類生体 != "") {
						必要 = true;
					}
					//処置
					if ((radioButton7.Checked == Vstr) & Vkマスタ[J].N27_分類処置 != "") {
						必要 = true;
					}
					//リハ
					if ((radioButton8.Checked == Vstr) & Vkマスタ[J].N28_分類リハ != "") {
						必要 = true;
					}
					//材料
					if ((radioButton9.Checked == Vstr) & Vkマスタ[J].N29_分類材料 != "") {
						必要 = true;
					}
					//その他
					if ((radioButton10.Checked == Vstr) & Vkマスタ[J].N32_分類なし != "") {
						必要 = true;
					}
					//指導
					if ((radioButton11.Checked == Vstr) & Vkマスタ[J].N31_分類指導 != "") {
						必要 = true;
					}
					

					if (必要) {
						VkData[Ai] = Vkマスタ[J];
						Ai += 1;
					}
					// wk区分 on the source master entry is cleared after each entry is examined,
					// whether or not it was kept.
					Vkマスタ[J].wk区分 = "";
				}
				ViDataCnt = Ai;
            
			}
			catch (Exception ex) {
				共通処理.ErrProc(this.Name + "一覧表示_マスタ_検索絞込み", ex.Message);
			}
		}

		//ORDERセット一覧表示()

		private void 一覧表示_ORDERセット()
		{
			try {
				string str = "";

				// With no set data loaded the method returns before hiding the list, so the list
				// view is left untouched.
				if (null == 共変.セットORDER) {
					return;
				}

				listViewORDERセット.Visible = false;

				listViewORDERセット.BeginUpdate();
				System.Windows.Forms.ListViewItem[] WLV = new System.Windows.Forms.ListViewItem[共変.セットORDER.Length];

				//一覧表に登録
				for (int idx = 0; idx < 共変.セットORDER.Length; idx++) {
					// The display order fills both the item text and the first subitem, so column
					// 0 can serve as the sort key while the order is still shown as a column of
					// its own.
					WLV[idx] = new System.Windows.Forms.ListViewItem(共変.セットORDER[idx].N02_セット表示順);
					WLV[idx].SubItems.Add(共変.セットORDER[idx].N02_セット表示順);
					WLV[idx].SubItems.Add(共変.セットORDER[idx].N01_セット名称);
				}
				listViewORDERセット.Items.Clear();
				listViewORDERセット.Items.AddRange(WLV);
				listViewORDERセット.EndUpdate();

				if (共変.セットORDER.Length <= 0) {
					str = "対象データがありません。";
					MessageBox.Show(str, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else {
					共通部品.ListViewソート(ref listViewORDERセット, 0, "昇順", false);
				}

				listViewORDERセット.Visible = true;
			}
			catch (Exception ex) {
				共通処理.ErrProc(this.Name + "一覧表示_ORDERセット", ex.Message);
			}
		}

		//検索条件_初期設定
		private void 検索条件_初期設定()
		{
			try {
				button行削除.Enabled = true;
				button上.Enabled = true;
				button下.Enabled = true;
				button検索.Enabled = true;
				textBox検索条件.Enabled = true;
				textBox検索条件.Text = "";
				// Checking radioButton1 resets the category filter used by the master search to
				// the first category.
				radioButton1.Checked = true;
				textBox検索条件.Focus();
			}

			catch (Exception ex) {
				共通処理.ErrProc(this.Name + "検索条件_初期設定", ex.Message);
			}

		}

		private void データ取得_Sheet()
		{
			try {
				// 共変.オーダ is replaced by a new array with one element per sheet一覧 row, so earlier
				// order data there is discarded.
				共変.オーダ = new 共構_オーダ[sheet一覧.MaxRows];

				string WKData = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);

				for (int ci = 0; ci < sheet一覧.MaxRows; ci++) {
					共変.オーダ[ci].N01_患者ID = 共変.環境.患者ID;
					共変.オーダ[ci].N02_カルテNO = 共変.環境.診療カルテNO;
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_表示順, ci, ref 共変.オーダ[ci].N03_表示順);
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_コード, ci, ref 共変.オーダ[ci].N04_コード);
					共通部品.Sheet項目取得_文字(sheet一覧, 3, ci, ref 共変.オーダ[ci].N05_区分);
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_混区, ci, ref 共変.オーダ[ci].N06_混剤区分番号);
					// Column 16 is copied into the amount field; 詳細行追加 fills that column from the
					// master's N06_点数.
					共通部品.Sheet項目取得_文字(sheet一覧, 16, ci, ref 共変.オーダ[ci].N07_金額1_現金額);
					共通部品.Sheet項目取得_文字(sheet一覧, 1, ci, ref 共変.オーダ[ci].N08_定期フラグ);
					共通部品.Sheet項目取得_文字(sheet一覧, 2, ci, ref 共変.オーダ[ci].N09_厚生);
					共通部品.Sheet項目取得_文字(sheet一覧, 4, ci, ref 共変.オーダ[ci].N10_名称);
					共通部品.Sheet項目取得_文字(sheet一覧, 8, ci, ref 共変.オーダ[ci].N11_単位_コード);
					共通部品.Sheet項目取得_文字(sheet一覧, 7, ci, ref 共変.オーダ[ci].N12_単位);
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_麻毒, ci, ref 共変.オーダ[ci].N13_麻毒);
					共通部品.Sheet項目取得_文字(sheet一覧, 6, ci, ref 共変.オーダ[ci].N14_数量);
					共通部品.Sheet項目取得_文字(sheet一覧, 12, ci, ref 共変.オーダ[ci].N15_回数);
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_用法コード, ci, ref 共変.オーダ[ci].N16_用法コード);
					共通部品.Sheet項目取得_文字(sheet一覧, 5, ci, ref 共変.オーダ[ci].N17_用法);
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_用法コメント, ci, ref 共変.オーダ[ci].N18_用法コメント);
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_コメント, ci, ref 共変.オーダ[ci].N19_コメント);
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_院内外, ci, ref 共変.オーダ[ci].N20_院内外);
					共通部品.Sheet項目取得_文字(sheet一覧, 9, ci, ref 共変.オーダ[ci].N21_粉末化);
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_混剤, ci, ref 共変.オーダ[ci].N22_混剤);
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_保険, ci, ref 共変.オーダ[ci].N23_保険);
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_グループ番号, ci, ref 共変.オーダ[ci].N24_グループ番号);
					//隠し
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_数量フラグ, ci, ref 共変.オーダ[ci].N27_数量フラグ);
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_上限値, ci, ref 共変.オーダ[ci].N28_上限値);
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_下限値, ci, ref 共変.オーダ[ci].N29_下限値);
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_包括フラグ, ci, ref 共変.オーダ[ci].N30_包括フラグ);
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_日数フラグ, ci, ref 共変.オーダ[ci].N31_日数フラグ);

					// Every row gets the same timestamp and login user, taken once before the
					// loop.
					共変.オーダ[ci].N25_データ変更日時 = WKData;
					共変.オーダ[ci].N26_データ変更者ID = 共変.環境.Login利用者ID;
				}

				// The exam-content text is updated only when the combo has a selection; otherwise
				// the earlier value stays.
				if (combo診察.SelectedIndex >= 0) {
					共変.環境.診察内容 = combo診察.Items[combo診察.SelectedIndex].ToString();
				}
			}

			catch (Exception ex) {
				共通処理.ErrProc(this.Name + "データ取得_Sheet", ex.Message);
			}
		}

		/// <summary>
		/// Checks each sheet詳細 row in turn and stops at the first problem. It returns true when
		/// none is found; otherwise it moves the cursor to the failing cell, shows a message and
		/// returns false. Exceptions also give false.
		/// </summary>
		private bool 登録データチェック()
		{
			try {
		
				int ii;
				int W詳細Row = 0; int A = 0;
				int W詳細Col = 0;

				//行ごとにチェックする

				string WStr = "";
				string WStr2 = "";
				string WStr3 = "";
				string WStr4 = "";
				string WStr5msg = "";
				bool w異常 = false;
				for (ii = 0; ii < sheet詳細.MaxRows; ii++) {
					共通部品.Sheet項目取得_文字(sheet詳細, 6, ii, ref WStr);
					共通部品.Sheet項目取得_文字(sheet詳細, 12, ii, ref WStr2);
					共通部品.Sheet項目取得_文字(sheet詳細, 5, ii, ref WStr3);
					共通部品.Sheet項目取得_文字(sheet詳細, 3, ii, ref WStr4);

					// -1 means no empty field was found. The row fails when any 未入力チェック call
					// leaves this at 0 or above.
					W詳細Col = -1;

					// Quantity (column 6) is checked only when its cell is disabled, which is how
					// 詳細行追加 locks it for procedures with a quantity flag.
					if ((bool)sheet詳細.GetCellInfo(6, ii, GrapeCity.Win.ElTabelle.CellInfo.Enabled) == false) {
						共通処理.未入力チェック(WStr, 6, ref W詳細Col);
					}
					//回数は自費以外

					if (WStr4.Equals(分類自費) == false) {
						// Count (column 12) is required unless the row's category is 分類自費.
						共通処理.未入力チェック(WStr2, 12, ref W詳細Col);
					}
					//用法は内服頓服外用注射

					if (WStr4.Equals(分類内服) || WStr4.Equals(分類頓服) || WStr4.Equals(分類外用) || WStr4.Equals(分類注射)) {
						共通処理.未入力チェック(WStr3, 5, ref W詳細Col);
					}

					// Empty fields are reported before any number is parsed. A value that is
					// present but not numeric makes double.Parse throw, which ends in the catch
					// block and returns false.
					if (W詳細Col >= 0) {
						WStr5msg = "未入力の項目が存在します。" + "\n";
						W詳細Row = ii;
						w異常 = true;
						break;
					}

					if ((bool)sheet詳細.GetCellInfo(6, ii, GrapeCity.Win.ElTabelle.CellInfo.Enabled) == false) {
						if (double.Parse(WStr) <= 0) {
							WStr5msg = "０以下の数値は入力できません。" + "\n";
							W詳細Col = 6;
							W詳細Row = ii;
							w異常 = true;
							break;
						}
					}
            
					if ((WStr4.Equals(分類自費) == false)) {
						// For example, a count of "0" or "-1" stops the loop with column 12 as the
						// cell to focus.
						if (double.Parse(WStr2) <= 0) {
							W詳細Col = 12;
							WStr5msg = "０以下の数値は入力できません。" + "\n";
							W詳細Row = ii;
							w異常 = true;
							break;
						}
                
					}
			
				}

				if (!w異常) {
					return true;
				}

				workBook詳細.Visible = false;

				A = W詳細Row;
            
				workBook詳細.Visible = true;

				workBook詳細.ActiveSheetIndex = 0;
				if (sheet詳細.MaxRows > 0) {
					// Position takes the column first and then the row, so the cursor lands on the
					// failing cell.
					sheet詳細.ActivePosition = new GrapeCity.Win.ElTabelle.Position(W詳細Col, A);
					sheet詳細.Select();
				}
				MessageBox.Show(WStr5msg, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				return false;
			
			}
			catch (Exception ex) {
				共通処理.ErrProc(this.Name + "登録データチェック", ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Moves every row of sheet詳細 to the end of sheet一覧 once validation passes, then empties
		/// sheet詳細, re-sorts the list and updates the group counters. It returns false when there
		/// are no detail rows, the check fails or an exception occurs.
		/// </summary>
		private bool 一覧行追加()
		{
			try {

				//データ確認

				if (sheet詳細.MaxRows <= 0) {
					return false;
				}
				if (!登録データチェック()) {
					return false;
				}

				// Redraw stays off for both sheets until the rows have been copied and sheet詳細 has
				// been emptied.
				sheet詳細.Redraw = false;
				sheet一覧.Redraw = false;

				if (Ms区分.Equals(分類注射)) {
					//注射の場合の手技の追加
					手技厚生設定();
				}

				//追加
				string vStrWK = "";
				string vStr = "";

				int SaAi = 0;
            
				// Consecutive injection rows that share the same 用法 (column 5) form one group.
				// When the 用法 changes, 手技行追加 is called for the group that just ended. For example,
				// with rows 0 and 1 under 用法 A and row 2 under B, the call at ai = 2 gets A and 2,
				// and B is passed after the loop.
				for (int ai = 0; ai < sheet詳細.MaxRows; ai++) {
					vStrWK = "";

					共通部品.Sheet項目取得_文字(sheet詳細, 3, ai, ref vStrWK);
            
					//詳細区分確認
					if (vStrWK.Equals(分類注射)) {
						if (vStr.Length == 0) {
							//選択する(手技用に)
							共通部品.Sheet項目取得_文字(sheet詳細, 5, ai, ref vStr);
							// SaAi always points just past the last injection row seen, so the
							// group passed after the loop is added after it.
							SaAi = ai + 1;
							//最初の場合

						}
						else {
							vStrWK = "";
							共通部品.Sheet項目取得_文字(sheet詳細, 5, ai, ref vStrWK);

							//一致しない場合

							if (vStrWK.Equals(vStr) == false) {
								//前を一行追加する
								手技行追加(vStr, ai);
								vStr = vStrWK;
							}
							//以降は必ず追加

							SaAi = ai + 1;
						}
					}
				}

				//最終の追加

				if (vStr.Length > 0) {
					手技行追加(vStr, SaAi);
				}

				//非表示項目の消去

				sheet一覧_非表示データ削除();

				//最大行数の取得
				int W最終Row = 0;
				// This must run before the copy below, while sheet詳細 still holds the rows being
				// added and sheet一覧 holds only the earlier rows.
				string Astr = 用法チェック();

				// Each detail row is appended as a new last row of sheet一覧, and columns 0 through
				// Mc表1_粉末不可 are copied from it.
				for (int MiW協力データ = 0; MiW協力データ < sheet詳細.MaxRows; MiW協力データ++) {
					W最終Row = sheet一覧.MaxRows;
					sheet一覧.MaxRows += 1;
					sheet一覧.InsertRow(W最終Row);
                
					for (int j = 0; j <= Mc表1_粉末不可; j++) {
						string WKBB = "";
						共通部品.Sheet項目取得_文字(sheet詳細, j, MiW協力データ, ref WKBB);
						switch (j) {
							case 19:
								// When 用法チェック found a matching earlier group, its group number is
								// written in column 19 in place of the detail value.
								if (Astr.Length > 0) {
									共通部品.Sheet項目設定(ref sheet一覧, j, W最終Row, Astr);
								} else {
									共通部品.Sheet項目設定(ref sheet一覧, j, W最終Row, WKBB);
								}
								break;
							case 20:
								// Column 20 is not copied to its own position; the sort column
								// gets Ms厚生 followed by the detail value.
								共通部品.Sheet項目設定(ref sheet一覧, Mc表1_ソート用, W最終Row, Ms厚生 + WKBB);
								break;
							case 5:
								//用法
								string wkStr = "";
								共通部品.Sheet項目取得_文字(sheet詳細, 3, MiW協力データ, ref wkStr);

								// Technique rows get an empty 用法. Other rows look up their 用法
								// display name in 共変.マ用 and copy the code and comment of the first
								// match.
								if (wkStr.Equals(分類手技)) {
									共通部品.Sheet項目設定(ref sheet一覧, j, W最終Row, "");
								} else {
									共通部品.Sheet項目設定(ref sheet一覧, j, W最終Row, WKBB);

									if (WKBB.Length > 0) {
										for (int ij = 0; ij < 共変.マ用.Length; ij++) {
											if (WKBB == 共変.マ用[ij].N03_表示名) {
												共通部品.Sheet項目設定(ref sheet一覧, Mc表1_用法コード, W最終Row, 共変.マ用[ij].N01_コード);
												共通部品.Sheet項目設定(ref sheet一覧, Mc表1_用法コメント, W最終Row, 共変.マ用[ij].N05_単位ORコメント);
												break;
											}
										}
									}
								}
								break;
							default:
								共通部品.Sheet項目設定(ref sheet一覧, j, W最終Row, WKBB);
								break;
						}

					}
	
				}

				//詳細行の削除

				sheet詳細.MaxRows = 0;

				sheet一覧.Redraw = true;
				sheet詳細.Redraw = true;

				//整列処理

				一覧整列();

				//グループ番号の最終は更新する

				if (編集中グループ番号 == MAXグループ番号) {
					// When a new group was being edited, the highest number moves on by one.
					// Either way, editing goes on at the highest number, so editing 5 with the
					// highest at 5 moves both to 6, while editing 3 with the highest at 5 moves
					// editing to 5.
					MAXグループ番号 = MAXグループ番号 + 1;
				}
				編集中グループ番号 = MAXグループ番号;

				return true;
			
			}
			catch (Exception ex) {
				共通処理.ErrProc(this.Name + "一覧行追加", ex.Message);
				return false;
			}
		}

		//用法確認

		private string 用法チェック()
		{
			// Returns the group number of an earlier sheet一覧 row that the new detail rows can
			// join, or an empty string when there are no detail rows, nothing matches or an
			// exception occurs.
			string str = "";
			try {
            

				if (sheet詳細.MaxRows <= 0) {
					return str;
				}

				//先頭の内容
				string c用法 = "";
				string c区分 = "";
				string c麻 = "";
				string c数 = "";
				// Only the first detail row is compared, and column 12 (count) is the value that
				// must match.
				共通部品.Sheet項目取得_文字(sheet詳細, 5, 0, ref c用法);
				共通部品.Sheet項目取得_文字(sheet詳細, 2, 0, ref c区分);
				共通部品.Sheet項目取得_文字(sheet詳細, Mc表1_混剤, 0, ref c麻);
				共通部品.Sheet項目取得_文字(sheet詳細, 12, 0, ref c数);

				string tmp_用法 = "";
				string tmp_区分 = "";
				string tmp_混剤 = "";
				string tmp_数量 = "";
				string tmp_GNum = "";

				//行に逆順にチェック

				for (int i = sheet一覧.MaxRows - 1; i >= 0; i--) {
					tmp_用法 = "";
					tmp_区分 = "";
					tmp_混剤 = "";
					tmp_数量 = "";
					tmp_GNum = "";
					共通部品.Sheet項目取得_文字(sheet一覧, 2, i, ref tmp_区分);
					共通部品.Sheet項目取得_文字(sheet一覧, 5, i, ref tmp_用法);
					共通部品.Sheet項目取得_文字(sheet一覧, 12, i, ref tmp_数量);
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_混剤, i, ref tmp_混剤);
					共通部品.Sheet項目取得_文字(sheet一覧, Mc表1_グループ番号, i, ref tmp_GNum);
					if (c区分 == 厚生内服 || c区分 == 厚生頓服) {
						//内服頓服以外は除く
						if (c用法.Equals(tmp_用法) && tmp_混剤.Trim().Length == 0 && c麻.Trim().Length == 0 && c区分.Equals(tmp_区分) && c数.Equals(tmp_数量)) {
							str = tmp_GNum;
						}
					}
				}
				return str;
			}
			catch (Exception ex) {
				共通処理.ErrProc(this.Name + "用法チェック", ex.Message);
				return str;
			}
		}

		/// <summary>
		/// Appends one sheet詳細 row for the master entry whose code is in Ms厚生コード. It returns false
		/// when no code is held or when the 厚生 class conflicts with rows already being edited.
		/// </summary>
		private bool 詳細行追加(ref int ViCnt)
		{

			int Ai;
			int Vi;
			Vi = 0;
			共構_マスタ[] W一覧マスタ = new 共構_マスタ[1];

			//未入力

			if (Ms厚生コード == "") {
				return false;
			}

			//同一の厚生だけで注射の時はあわない
            
			if (Ms厚生 == "31" || Ms厚生 == 手技静脈 || Ms厚生 == 手技点滴 || Ms厚生 == "31" || Ms厚生 == 手技その他) {
				if (Ms選択中厚生 != 厚生注射) {
					MessageBox.Show("厚生区分が違うため、このデータは設定出来ません");
					return false;
				}
			}
			else {
				//最初はOK
				if (Ms厚生 != "") {
					if (Ms厚生 != Ms選択中厚生) {
						MessageBox.Show("厚生区分が違うため、このデータは設定出来ません");
						return false;
					}
				}
			}
			//====================================

			Ms厚生 = Ms選択中厚生;

			//一覧からデータを取得してくる

			Ai = 0;

			// There is no break, so with duplicate codes the last match is used. With no match,
			// W一覧マスタ[0] keeps its default value.
			for (Vi = 0; Vi < MiマスタCnt; Vi++) {
				if (Ms厚生コード == Mkマスタ[Vi].N01_コード) {
					W一覧マスタ[0] = Mkマスタ[Vi];
				}
			}
        

			//分類で区分を設定
			if (Ms選択中分類.Equals(分類内服) || Ms選択中分類.Equals(分類頓服)) {
				Ms区分 = 分類内服;
			}
			else if (Ms選択中分類.Equals(分類外用) || Ms選択中分類.Equals(分類注射) || Ms選択中分類.Equals(分類自費)) {
				Ms区分 = Ms選択中分類;
			}
			else if (W一覧マスタ[0].wk区分 == 区分内服) {
				Ms区分 = 分類内服;
			}
			else if (W一覧マスタ[0].wk区分 == 区分外用) {
				Ms区分 = 分類外用;
			}
			else if (W一覧マスタ[0].wk区分 == 区分注射) {
				Ms区分 = 分類注射;
			}
			else {
				Ms区分 = Ms選択中分類 + s区分用セパレータ + W一覧マスタ[0].wk区分;
			}

			//詳細追加				
			sheet詳細.MaxRows += 1;
			詳細行追加時初期化処理(sheet詳細.MaxRows - 1, true);

			//選択中の行数
			if (Mi追加行idx == 0) {
				sheet詳細.ActivePosition = new GrapeCity.Win.ElTabelle.Position(2, sheet詳細.MaxRows - 1);
				Ai = sheet詳細.MaxRows - 1;
				ViCnt = Ai;
			}

			共通部品.Sheet項目設定(ref sheet詳細, 1, Ai, "");
			共通部品.Sheet項目設定(ref sheet詳細, 2, Ai, Ms選択中厚生);
			共通部品.Sheet項目設定(ref sheet詳細, 3, Ai, Ms区分);
			共通部品.Sheet項目設定(ref sheet詳細, 4, Ai, W一覧マスタ[0].N03_表示名);

			// The text after the separator is compared with 区分診療行為. Without a separator, IndexOf
			// gives -1 and the whole string is compared. A flag other than empty or "0" fixes the
			// quantity at the lower limit and disables the cell.
			if (Ms区分.Substring(Ms区分.IndexOf(s区分用セパレータ) + 1) == 区分診療行為 && W一覧マスタ[0].N71_数量フラグ != null && W一覧マスタ[0].N71_数量フラグ != "" && W一覧マスタ[0].N71_数量フラグ != "0") {
				//数量ロック
				共通部品.Sheet項目設定(ref sheet詳細, 6, Ai, W一覧マスタ[0].N72_下限値);
				sheet詳細.SetCellInfo(6, Ai, GrapeCity.Win.ElTabelle.CellInfo.Enabled, false);
				sheet詳細.SetCellInfo(6, Ai, GrapeCity.Win.ElTabelle.CellInfo.BackColor, System.Drawing.Color.White);
         
			}
			// A master 実日数 of "0" disables the count cell, and 登録データチェック then still requires a
			// positive count there unless the row is 自費.
			if ((W一覧マスタ[0].N75_実日数 == "0")) {
				sheet詳細.SetCellInfo(12, Ai, GrapeCity.Win.ElTabelle.CellInfo.Enabled, false);
				sheet詳細.SetCellInfo(12, Ai, GrapeCity.Win.ElTabelle.CellInfo.BackColor, System.Drawing.Color.White);
			}
			共通部品.Sheet項目設定(ref sheet詳細, 7, Ai, W一覧マスタ[0].N05_単位ORコメント);

			// The unit code comes from the first 厚単 entry whose name equals the master's unit
			// text; if none matches, column 8 is left as it was.
			for (Vi = 0; Vi < 共変.厚単.Length; Vi++) {
				if (共変.厚単[Vi].N01_名称 == W一覧マスタ[0].N05_単位ORコメント) {
					共通部品.Sheet項目設定(ref sheet詳細, 8, Ai, 共変.厚単[Vi].N00_コード);
					break;
				}
			}

			共通部品.Sheet項目設定(ref sheet詳細, Mc表1_保険, Ai, 共定.保険[0]);
			共通部品.Sheet項目設定(ref sheet詳細, Mc表1_院内外, Ai, 共変.マ医療機関[0].N11_院内外区分);
			共通部品.Sheet項目設定(ref sheet詳細, 16, Ai, W一覧マスタ[0].N06_点数);
			共通部品.Sheet項目設定(ref sheet詳細, Mc表1_麻毒, Ai, W一覧マスタ[0].N07_麻毒);
			共通部品.Sheet項目設定(ref sheet詳細, Mc表1_コメント, Ai, "");
			共通部品.Sheet項目設定(ref sheet詳細, Mc表1_コード, Ai, Ms厚生コード);
			//隠し項目

			共通部品.Sheet項目設定(ref sheet詳細, Mc表1_数量フラグ, Ai, W一覧マスタ[0].N71_数量フラグ);
			共通部品.Sheet項目設定(ref sheet詳細, Mc表1_上限値, Ai, W一覧マスタ[0].N73_上限値);
			共通部品.Sheet項目設定(ref sheet詳細, Mc表1_下限値, Ai, W一覧マスタ[0].N72_下限値);
			共通部品.Sheet項目設定(ref sheet詳細, Mc表1_包括フラグ, Ai, W一覧マスタ[0].N74_包括対象);
			共通部品.Sheet項目設定(ref sheet詳細, Mc表1_日数フラグ, Ai, W一覧マスタ[0].N75_実日数);

			//グループ番号の設定

			共通部品.Sheet項目設定(ref sheet詳細, Mc表1_グループ番号, Ai, string.Format("{0:00000}", 編集中グループ番号));

			// Clearing the code and the row index makes the next call need a fresh selection,
			// because an empty Ms厚生コード makes it return false.
			Ms厚生コード = "";

			Mi追加行idx = 0;
			return true;
		}
	}
}
