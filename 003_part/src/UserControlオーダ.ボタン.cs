/*
 * Event handlers for an order entry control that works with two sheets: a detail sheet (sheet詳細)
 * where rows are edited and a list sheet (sheet一覧) of existing orders. The detail-sheet handlers
 * move rows up and down by inserting a copy and removing the original, delete rows, and take
 * numeric input through a dialog that passes values in and out through 共変.環境.ワーク. The DO and
 * patient-set handlers copy list rows, column by column, into the shared array 共変.オーダDO処理用 and
 * then call the host callback (OnDO_Click or On患者セット_Click), which reads that array. A non-zero
 * groupBox詳細.Height means the detail editor is open, and the close and set-list handlers reset the
 * same state: no detail rows, box height 0 and Ms厚生 empty.
 */
using System;

using System.Collections;

using System.ComponentModel;

using System.Drawing;

using System.Data;

using System.Windows.Forms;





using 共通 = 電子カルテ.共通部品;

using 共処 = 電子カルテ.共通処理;


namespace 電子カルテ
{
	public partial class UserControlオーダ : System.Windows.Forms.UserControl
	{        
		#region デリゲートオブジェクト
		public delegate void ButtonHandler();				//引数無し、戻り値なしのデリゲート宣言
		public delegate System.Collections.ArrayList GetMeishouHandler();
		public delegate void SetTourokuHandler( string sセット名称 );
		#endregion　デリゲートオブジェクト


        #region　イベント
		/// <summary>
		/// Deletes the active row of the detail sheet; with no rows it does nothing.
		/// </summary>
		private void button削除_Click(object sender, System.EventArgs e)
		{
			if ( sheet詳細.MaxRows > 0 ) 
			{
				// iCol receives the active row index, not a column, and that row is the one
				// removed.
				int iCol = sheet詳細.ActivePosition.Row;
				sheet詳細.RemoveRow( iCol );
				// RemoveRow is followed by an explicit MaxRows decrement, so the row count drops
				// by exactly one.
				sheet詳細.MaxRows -= 1;
			}
		}

		/// <summary>
		/// Moves the active row up one place by inserting a blank row above its upper neighbour,
		/// copying the row into it and removing the original. For example, with row 3 active, a row
		/// is inserted at 2, the original shifts to 4, columns are copied from 4 to 2, row 4 is
		/// removed and the old row 2 ends up at 3.
		/// </summary>
		private void buttonUp_Click(object sender, System.EventArgs e)
		{

			int iCol = sheet詳細.ActivePosition.Column;
			int iRow = sheet詳細.ActivePosition.Row;
        
			// The first row cannot move up, so row 0 is ignored.
			if ( iRow > 0 ) 
			{
				// Repainting is switched off while the sheet briefly holds an extra row, and
				// switched back on only after the cleanup.
				sheet詳細.Redraw = false;

                // Columns 2 and 3 are read into Ms厚生 and Ms区分 while the row is still at iRow,
                // before the insert shifts it down.
                共通.Sheet項目取得_文字(sheet詳細, 2, iRow, ref Ms厚生);
                共通.Sheet項目取得_文字(sheet詳細, 3, iRow, ref Ms区分);
				
				// MaxRows is raised before InsertRow to make room, and lowered again after the
				// original is removed, so the total is unchanged.
				sheet詳細.MaxRows += 1;
				sheet詳細.InsertRow( iRow-1 );
				詳細行追加時初期化処理( iRow-1,false);

				// After the insert the original row sits at iRow + 1, so every column is copied
				// from there into the new row at iRow - 1.
				for ( int i = 0; i < sheet詳細.MaxColumns; i ++)
				{
					string s値 = "";
                    共通.Sheet項目取得_文字(sheet詳細, i, iRow + 1, ref s値);
                    共通.Sheet項目設定( ref sheet詳細, i, iRow - 1, s値 );
				}

                詳細行追加時値チェック( iRow - 1 );

				// Removes the original row, which is still at iRow + 1 because the copy went above
				// it.
				sheet詳細.RemoveRow( iRow+1 );
				sheet詳細.MaxRows -= 1;
				// The cursor stays in the same column and follows the moved row to iRow - 1.
				sheet詳細.ActivePosition = new GrapeCity.Win.ElTabelle.Position(iCol, (iRow-1));
				sheet詳細.Redraw = true;
			}
		}

		/// <summary>
		/// Moves the active row down one place by inserting a copy below its lower neighbour and
		/// removing the original. For example, with row 1 active, a row is inserted at 3, row 1 is
		/// copied into it, row 1 is removed and the copy ends up at row 2.
		/// </summary>
		private void buttonDown_Click(object sender, System.EventArgs e)
		{

			int iCol = sheet詳細.ActivePosition.Column;
			int iRow = sheet詳細.ActivePosition.Row;

			// The last row cannot move down.
			if ( iRow < sheet詳細.MaxRows - 1  ) 
			{
				sheet詳細.Redraw = false;

				sheet詳細.MaxRows += 1;
				// Inserting at iRow + 2 leaves the active row and its lower neighbour in place, so
				// the reads below still find the original at iRow.
				sheet詳細.InsertRow( iRow +2);
            	
                共通.Sheet項目取得_文字(sheet詳細, 2, iRow, ref Ms厚生);
                共通.Sheet項目取得_文字(sheet詳細, 3, iRow, ref Ms区分);
				
				詳細行追加時初期化処理( iRow + 2,false);
                        
                
				// Copies every column from the original at iRow into the new row at iRow + 2.
				for ( int i = 0; i < sheet詳細.MaxColumns; i ++)
				{
					string s値 = "";
                    共通.Sheet項目取得_文字(sheet詳細, i, iRow, ref s値);
                    共通.Sheet項目設定( ref sheet詳細, i, iRow + 2, s値 );
				}

                詳細行追加時値チェック(iRow + 2);

				// Removing the original row shifts the copy from iRow + 2 up to iRow + 1, which is
				// where the cursor is set next.
				sheet詳細.RemoveRow( iRow );
                sheet詳細.MaxRows -= 1;

                sheet詳細.ActivePosition = new GrapeCity.Win.ElTabelle.Position(iCol, (iRow + 1));
				sheet詳細.Redraw = true;
			}
		}
		
		/// <summary>
		/// Opens an input dialog on a double-click in column 6 or 12 and writes the entered value
		/// back to the cell; any other column does nothing.
		/// </summary>
		private void sheet詳細_DoubleClick(object sender, System.EventArgs e)
		{
			try 
			{
				// An empty sheet, a negative active row or a read-only cell ends the handler
				// before a dialog opens.
				if ( sheet詳細.MaxRows <= 0 ) return;
				
				int iCol = sheet詳細.ActivePosition.Column;
				int iRow = sheet詳細.ActivePosition.Row;
				
				// The cursor position is saved so that it can be put back whenever an out-of-range
				// value forces the dialog to open again.
				int iX = System.Windows.Forms.Cursor.Position.X;
				int iY = System.Windows.Forms.Cursor.Position.Y;
                
                if ( iRow < 0 ) return;



                if ( (bool)(sheet詳細.GetCellInfo(iCol, iRow, GrapeCity.Win.ElTabelle.CellInfo.ReadOnly)) ) return;

                switch ( iCol )
                {
						//数量
                    case 6 :
                    case 12 :
						string s数量上限値 = "";
						string s数量下限値 = "";
						string s値 = "";

						// The row's upper and lower bounds are read from their own columns and
						// apply only to column 6.
						共通.Sheet項目取得_文字( sheet詳細, Mc表1_上限値, iRow, ref s数量上限値 );
						共通.Sheet項目取得_文字( sheet詳細, Mc表1_下限値, iRow, ref s数量下限値 );

						共通.Sheet項目取得_文字( sheet詳細, iCol, iRow, ref s値 );
						// Form項目入力 receives the current cell value through 共変.環境.ワーク and returns
						// the entered text the same way, so this value must be set before
						// ShowDialog.
						共変.環境.ワーク = s値;

						bool b再入力状態 = true	;

						while( b再入力状態 )
						{
							Form項目入力 f = new Form項目入力();

							if ( iCol == 6 )
							{
								f.Text = "数量を入力してください。";
							}
							else
							{
								f.Text = "日数／回数を入力してください。";
							}

							// A new dialog is created on each pass of the loop and is disposed as
							// soon as it closes.
							f.ShowDialog();
							f.Dispose();

							s値 = 共変.環境.ワーク;

							// A value that fails 数値チェック becomes an empty string, which clears the
							// cell when written back.
							if ( 共通処理.数値チェック( s値 ) == false ) s値 = "";


							b再入力状態 = false;

							if ( iCol == 6 )
							{
								// A bound that is empty, or an empty input, skips that side of the
								// check. For example, with upper bound "10" an input of "12" gives
								// 10 < 12, shows the message and reopens the dialog. A bound that
								// is not a number makes double.Parse throw, and that ends in the
								// catch.
								if ( ( s数量上限値 != "" && s値 != "" && double.Parse( s数量上限値 ) < double.Parse( s値 ) ) || 
									( s数量下限値 != "" && s値 != "" && double.Parse(s数量下限値) > double.Parse(s値) ) )
								{
									System.Windows.Forms.MessageBox.Show("範囲を超えています。正しい値を入力してください。");
									b再入力状態 = true;
									System.Windows.Forms.Cursor.Position = new Point(iX, iY);
								}
								else
								{
									共通.Sheet項目設定( ref sheet詳細, iCol, iRow, s値 );
								}
							}
							else
							{
								// Column 12 has no range check, so any numeric or empty value is
								// written directly.
								共通.Sheet項目設定( ref sheet詳細, iCol, iRow, s値 );
							}
						}
                        break;
                }
            }
            catch (System.Exception ex) 
			{
                 共処.ErrProc( this.Name + "sheet詳細_Click" , ex.Message );
			}
		}

		#region 定期ボタン
		/// <summary>
		/// Copies the list rows that carry a mark in column 1 into 共変.オーダDO処理用 after the user
		/// confirms, then passes them on through OnDO_Click.
		/// </summary>
		private void button定期DO_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (System.Windows.Forms.MessageBox.Show("定期マークがついたオーダーを本日のオーダーに登録してよろしいですか？","定期DO",MessageBoxButtons.YesNo) != DialogResult.Yes) {return;}

				// The first pass only marks rows and counts them, so the array can be sized
				// exactly before the second pass fills it.
				bool[] b処理対象 = new bool[ sheet一覧.MaxRows ];
				int Nkosuu = 0;
				for ( int i = 0; i < sheet一覧.MaxRows;i++ ) 
				{
					string s値 = "";
					// Any non-empty text in column 1 counts as a mark, whatever its value.
					共通部品.Sheet項目取得_文字( sheet一覧, 1, i, ref s値);

					if ( s値.Length > 0 )
					{
						b処理対象[i] = true;
						Nkosuu ++;
					}
					else
					{
						b処理対象[i] = false;
					}
				}

				// The array holds only marked rows, packed by j in list order; with no marked rows
				// it is empty and OnDO_Click() still runs.
				共変.オーダDO処理用 = new 共構_オーダ[Nkosuu];
				int j = 0;

				for ( int i = 0; i < sheet一覧.MaxRows;i++ ) 
				{

					if ( b処理対象[i] )
					{
						// Each field of the order is taken from its own list column. Literal
						// column numbers and Mc表1_ constants are mixed, so a change to the list
						// layout must be made here and in the three other copies of this block.
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_コード , i, ref 共変.オーダDO処理用[ j ].N04_コード );						//テーブルコード
						共通.Sheet項目取得_文字( sheet一覧, 3             , i, ref 共変.オーダDO処理用[ j ].N05_区分 );						//区分
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_混区   , i, ref 共変.オーダDO処理用[ j ].N06_混剤区分番号 );				//混区
						共通.Sheet項目取得_文字( sheet一覧, 16            , i, ref 共変.オーダDO処理用[ j ].N07_金額1_現金額 );				//金額1（現金額）
						共通.Sheet項目取得_文字( sheet一覧, 1             , i, ref 共変.オーダDO処理用[ j ].N08_定期フラグ );				//定期フラグ
						共通.Sheet項目取得_文字( sheet一覧, 2             , i, ref 共変.オーダDO処理用[ j ].N09_厚生 );						//厚生
						共通.Sheet項目取得_文字( sheet一覧, 4             , i, ref 共変.オーダDO処理用[ j ].N10_名称 );						//名称
						共通.Sheet項目取得_文字( sheet一覧, 8             , i, ref 共変.オーダDO処理用[ j ].N11_単位_コード );				//単位＿コード ,
						共通.Sheet項目取得_文字( sheet一覧, 7             , i, ref 共変.オーダDO処理用[ j ].N12_単位 );						//単位
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_麻毒   , i, ref 共変.オーダDO処理用[ j ].N13_麻毒 );					//麻毒
						共通.Sheet項目取得_文字( sheet一覧, 6             , i, ref 共変.オーダDO処理用[ j ].N14_数量 );						//数量
						共通.Sheet項目取得_文字( sheet一覧, 12            , i, ref 共変.オーダDO処理用[ j ].N15_回数 );						//回数
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_用法コード, i, ref 共変.オーダDO処理用[ j ].N16_用法コード );			//用法コード
						共通.Sheet項目取得_文字( sheet一覧, 5             , i, ref 共変.オーダDO処理用[ j ].N17_用法 );		//用法
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_用法コメント, i, ref 共変.オーダDO処理用[ j ].N18_用法コメント );		//用法コメント
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_コメント, i, ref 共変.オーダDO処理用[ j ].N19_コメント );				//コメント
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_院内外 , i, ref 共変.オーダDO処理用[ j ].N20_院内外 );					//院内外
						共通.Sheet項目取得_文字( sheet一覧, 9, i, ref 共変.オーダDO処理用[ j ].N21_粉末化 );								//粉末化
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_混剤   , i, ref 共変.オーダDO処理用[ j ].N22_混剤 );					//混剤
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_保険   , i, ref 共変.オーダDO処理用[ j ].N23_保険 );					//保険
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_グループ番号 , i, ref 共変.オーダDO処理用[ j ].N24_グループ番号 );		//グループ番号
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_数量フラグ , i, ref 共変.オーダDO処理用[ j ].N27_数量フラグ );			//数量フラグ
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_上限値 , i, ref 共変.オーダDO処理用[ j ].N28_上限値 );					//上限値
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_下限値 , i, ref 共変.オーダDO処理用[ j ].N29_下限値 );					//下限値
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_包括フラグ , i, ref 共変.オーダDO処理用[ j ].N30_包括フラグ );			//包括フラグ
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_日数フラグ , i, ref 共変.オーダDO処理用[ j ].N31_日数フラグ );			//日数フラグ

						j ++;
					}
				}

				// OnDO_Click is the host's handler that registers 共変.オーダDO処理用 as today's orders; it is
				// called without a null check, unlike On終了_Click and On患者セット_Click.
				OnDO_Click();

			}
			catch (System.Exception ex) 
			{
				共処.ErrProc( base.Name + "button定期DO_Click" , ex.Message );
			}
		}
		#endregion 定期ボタン


		#region 選択ボタン
		
		/// <summary>
		/// Works like the 定期DO handler, except that a row is selected by any non-empty text in
		/// column 0.
		/// </summary>
		private void button選択DO_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (System.Windows.Forms.MessageBox.Show("選択されたオーダーを本日のオーダーに登録してよろしいですか？","選択DO",MessageBoxButtons.YesNo) != DialogResult.Yes) {return;}

				bool[] b処理対象 = new bool[ sheet一覧.MaxRows ];
				int Nkosuu = 0;
				for ( int i = 0; i < sheet一覧.MaxRows;i++ ) 
				{
					string s値 = "";
					// Column 0 is the selection column that the later copy loop never reads, while
					// column 1 (定期フラグ) is still copied into the order.
					共通部品.Sheet項目取得_文字( sheet一覧, 0, i, ref s値);

					if ( s値.Length > 0 )
					{
						b処理対象[i] = true;
						Nkosuu ++;
					}
					else
					{
						b処理対象[i] = false;
					}
				}

				共変.オーダDO処理用 = new 共構_オーダ[Nkosuu];

				int j = 0;

				for ( int i = 0; i < sheet一覧.MaxRows;i++ ) 
				{

					if ( b処理対象[i] )
					{
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_コード , i, ref 共変.オーダDO処理用[ j ].N04_コード );						//テーブルコード
						共通.Sheet項目取得_文字( sheet一覧, 3             , i, ref 共変.オーダDO処理用[ j ].N05_区分 );						//区分
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_混区   , i, ref 共変.オーダDO処理用[ j ].N06_混剤区分番号 );				//混区
						共通.Sheet項目取得_文字( sheet一覧, 16             , i, ref 共変.オーダDO処理用[ j ].N07_金額1_現金額 );				//金額1（現金額）
						共通.Sheet項目取得_文字( sheet一覧, 1              , i, ref 共変.オーダDO処理用[ j ].N08_定期フラグ );				//定期フラグ
						共通.Sheet項目取得_文字( sheet一覧, 2              , i, ref 共変.オーダDO処理用[ j ].N09_厚生 );						//厚生
						共通.Sheet項目取得_文字( sheet一覧, 4              , i, ref 共変.オーダDO処理用[ j ].N10_名称 );						//名称
						共通.Sheet項目取得_文字( sheet一覧, 8              , i, ref 共変.オーダDO処理用[ j ].N11_単位_コード );				//単位＿コード ,
						共通.Sheet項目取得_文字( sheet一覧, 7              , i, ref 共変.オーダDO処理用[ j ].N12_単位 );						//単位
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_麻毒    , i, ref 共変.オーダDO処理用[ j ].N13_麻毒 );					//麻毒
						共通.Sheet項目取得_文字( sheet一覧, 6              , i, ref 共変.オーダDO処理用[ j ].N14_数量 );						//数量
						共通.Sheet項目取得_文字( sheet一覧, 12             , i, ref 共変.オーダDO処理用[ j ].N15_回数 );						//回数
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_用法コード , i, ref 共変.オーダDO処理用[ j ].N16_用法コード );			//用法コード
						共通.Sheet項目取得_文字( sheet一覧, 5              , i, ref 共変.オーダDO処理用[ j ].N17_用法); //用法
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_用法コメント    , i, ref 共変.オーダDO処理用[ j ].N18_用法コメント );		//用法コメント
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_コメント , i, ref 共変.オーダDO処理用[ j ].N19_コメント );				//コメント
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_院内外  , i, ref 共変.オーダDO処理用[ j ].N20_院内外 );					//院内外
						共通.Sheet項目取得_文字( sheet一覧, 9, i, ref 共変.オーダDO処理用[ j ].N21_粉末化 );								//粉末化
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_混剤    , i, ref 共変.オーダDO処理用[ j ].N22_混剤 );					//混剤
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_保険    , i, ref 共変.オーダDO処理用[ j ].N23_保険 );					//保険
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_グループ番号 , i, ref 共変.オーダDO処理用[ j ].N24_グループ番号 );		//グループ番号
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_数量フラグ , i, ref 共変.オーダDO処理用[ j ].N27_数量フラグ );			//数量フラグ
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_上限値 , i, ref 共変.オーダDO処理用[ j ].N28_上限値 );					//上限値
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_下限値 , i, ref 共変.オーダDO処理用[ j ].N29_下限値 );					//下限値
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_包括フラグ , i, ref 共変.オーダDO処理用[ j ].N30_包括フラグ );			//包括フラグ
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_日数フラグ , i, ref 共変.オーダDO処理用[ j ].N31_日数フラグ );			//日数フラグ

						j ++;
					}
				}

				OnDO_Click();

			}
			catch (System.Exception ex) 
			{
				共処.ErrProc( base.Name + "button選択DO_Click" , ex.Message );
			}
		}
		
		#endregion 選択ボタン
        /// <summary>
        /// Closes the control. If the detail editor is open, the user is asked first, and Cancel
        /// leaves everything as it was without calling On終了_Click.
        /// </summary>
        private void button終了_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A detail box height above zero is the sign that a detail edit is in progress.
				if ( this.groupBox詳細.Height > 0 )
				{
					System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show("編集中ですが終了しますか？","",System.Windows.Forms.MessageBoxButtons.OKCancel);
					if ( dr == System.Windows.Forms.DialogResult.OK)
					{
						// Cancelling an edit clears the detail rows, collapses the box, resets the
						// group number to MAXグループ番号 and shows hidden list rows again before
						// handing over to On終了_Click.
						sheet詳細.MaxRows = 0; 
						this.groupBox詳細.Height = 0;
						Ms厚生 = "";
						編集中グループ番号 = MAXグループ番号;
						sheet一覧_非表示データ表示();
						if ( On終了_Click != null) On終了_Click();
					}
				}
				else
				{
					// With no edit in progress the close goes straight to the host callback.
					if ( On終了_Click != null) On終了_Click();
				}
				
			}
			catch (System.Exception ex) 
			{
				共処.ErrProc( base.Name + "button終了_Click" , ex.Message );

			}
		}

		/// <summary>
		/// Passes the edit request to On編集_Click, and any exception is reported through ErrProc
		/// under this control's name.
		/// </summary>
		private void button編集_Click(object sender, System.EventArgs e)
		{
			try
			{

				On編集_Click();

			}
			catch (System.Exception ex) 
			{
				共処.ErrProc( base.Name + "button編集_Click" , ex.Message );

			}
		}

		private void button戻る_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Passes the back request to the host, and exceptions are reported the same way as
				// for the edit button.
				On戻る_Click();
			}
			catch (System.Exception ex) 
			{
				共処.ErrProc( base.Name + "button戻る_Click" , ex.Message );
			}
		}

		#region オールDOボタン
		/// <summary>
		/// Public, so the host can call it directly. It copies every list row without checking any
		/// mark, using the row index itself as the array index.
		/// </summary>
		public void buttonオールDO_Click(object sender, System.EventArgs e)
		{
			
			try
			{
				if (System.Windows.Forms.MessageBox.Show("全てのオーダーを本日のオーダーに登録してよろしいですか？","オールDO",MessageBoxButtons.YesNo) != DialogResult.Yes) {return;}

				// The array length equals MaxRows, so an empty list produces an empty array and
				// OnDO_Click is still called.
				共変.オーダDO処理用 = new 共構_オーダ[ sheet一覧.MaxRows ];

				for ( int i = 0; i < sheet一覧.MaxRows;i++ ) 
				{
					共通.Sheet項目取得_文字( sheet一覧, Mc表1_コード , i, ref 共変.オーダDO処理用[ i ].N04_コード );						//テーブルコード
					共通.Sheet項目取得_文字( sheet一覧, 3             , i, ref 共変.オーダDO処理用[ i ].N05_区分 );						//区分
					共通.Sheet項目取得_文字( sheet一覧, Mc表1_混区   , i, ref 共変.オーダDO処理用[ i ].N06_混剤区分番号 );				//混区
					共通.Sheet項目取得_文字( sheet一覧, 16            , i, ref 共変.オーダDO処理用[ i ].N07_金額1_現金額 );				//金額1（現金額）
					共通.Sheet項目取得_文字( sheet一覧, 1             , i, ref 共変.オーダDO処理用[ i ].N08_定期フラグ );				//定期フラグ
					共通.Sheet項目取得_文字( sheet一覧, 2             , i, ref 共変.オーダDO処理用[ i ].N09_厚生 );						//厚生
					共通.Sheet項目取得_文字( sheet一覧, 4             , i, ref 共変.オーダDO処理用[ i ].N10_名称 );						//名称
					共通.Sheet項目取得_文字( sheet一覧, 8             , i, ref 共変.オーダDO処理用[ i ].N11_単位_コード );				//単位＿コード ,
					共通.Sheet項目取得_文字( sheet一覧, 7             , i, ref 共変.オーダDO処理用[ i ].N12_単位 );						//単位
					共通.Sheet項目取得_文字( sheet一覧, Mc表1_麻毒   , i, ref 共変.オーダDO処理用[ i ].N13_麻毒 );					//麻毒
					共通.Sheet項目取得_文字( sheet一覧, 6             , i, ref 共変.オーダDO処理用[ i ].N14_数量 );						//数量
					共通.Sheet項目取得_文字( sheet一覧, 12            , i, ref 共変.オーダDO処理用[ i ].N15_回数 );						//回数
					共通.Sheet項目取得_文字( sheet一覧, Mc表1_用法コード, i, ref 共変.オーダDO処理用[ i ].N16_用法コード );			//用法コード
					共通.Sheet項目取得_文字( sheet一覧, 5, i, ref 共変.オーダDO処理用[ i ].N17_用法 ); //用法
					共通.Sheet項目取得_文字( sheet一覧, Mc表1_用法コメント, i, ref 共変.オーダDO処理用[ i ].N18_用法コメント );		//用法コメント
					共通.Sheet項目取得_文字( sheet一覧, Mc表1_コメント, i, ref 共変.オーダDO処理用[ i ].N19_コメント );				//コメント
					共通.Sheet項目取得_文字( sheet一覧, Mc表1_院内外  , i, ref 共変.オーダDO処理用[ i ].N20_院内外 );					//院内外
					共通.Sheet項目取得_文字( sheet一覧, 9, i, ref 共変.オーダDO処理用[ i ].N21_粉末化 );								//粉末化
					共通.Sheet項目取得_文字( sheet一覧, Mc表1_混剤   , i, ref 共変.オーダDO処理用[ i ].N22_混剤 );					//混剤
					共通.Sheet項目取得_文字( sheet一覧, Mc表1_保険  , i, ref 共変.オーダDO処理用[ i ].N23_保険 );					//保険
					共通.Sheet項目取得_文字( sheet一覧, Mc表1_グループ番号 , i, ref 共変.オーダDO処理用[ i ].N24_グループ番号 );		//グループ番号
					共通.Sheet項目取得_文字( sheet一覧, Mc表1_数量フラグ , i, ref 共変.オーダDO処理用[ i ].N27_数量フラグ );			//数量フラグ
					共通.Sheet項目取得_文字( sheet一覧, Mc表1_上限値 , i, ref 共変.オーダDO処理用[ i ].N28_上限値 );					//上限値
					共通.Sheet項目取得_文字( sheet一覧, Mc表1_下限値 , i, ref 共変.オーダDO処理用[ i ].N29_下限値 );					//下限値
					共通.Sheet項目取得_文字( sheet一覧, Mc表1_包括フラグ , i, ref 共変.オーダDO処理用[ i ].N30_包括フラグ );			//包括フラグ
					共通.Sheet項目取得_文字( sheet一覧, Mc表1_日数フラグ , i, ref 共変.オーダDO処理用[ i ].N31_日数フラグ );			//日数フラグ
				}

				OnDO_Click();
				
			}
			catch (System.Exception ex) 
			{
				
				共処.ErrProc( base.Name + "buttonオールDO_Click" , ex.Message );

			}
		}
		#endregion オールDOボタン
		/// <summary>
		/// Switches from the order list to the ORDERセット list and clears any open detail edit before
		/// the set list is filled.
		/// </summary>
		private void buttonORDERセット_Click(object sender, System.EventArgs e)
		{
			try
			{
				/********
				 * ORDERセット一覧を表示
				 * *********/
				this.listViewORDERセット.Visible = true;
				this.listView一覧.Visible = false;

				// The set list width is the control width times d画面比率, truncated by the int cast.
				// For example, a width of 800 and a ratio of 0.55 give 440.
				this.listViewORDERセット.Width = (int)(this.Width * d画面比率);

				// This clears the same detail state as the close handler, but 編集中グループ番号 is not
				// reset here.
				sheet詳細.MaxRows = 0; 
				this.groupBox詳細.Height = 0;
				Ms厚生 = "";
				sheet一覧_非表示データ表示();
				一覧表示_ORDERセット();
			}
			catch (System.Exception ex) 
			{
				共処.ErrProc( base.Name + "buttonORDERセット_Click" , ex.Message );

			}
		}
		#endregion イベント

		/// <summary>
		/// Shows a tooltip while the pointer is over a list item drawn in red, and sets empty
		/// tooltip text over any other item or blank space.
		/// </summary>
		private void listView一覧_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Windows.Forms.ListViewItem li = this.listView一覧.GetItemAt(e.X,e.Y);

			if ( li != null && li.ForeColor == System.Drawing.Color.Red ) 
			{
				this.toolTip1.SetToolTip( this.listView一覧,"廃止データです。");
			}
			else
			{
				this.toolTip1.SetToolTip( this.listView一覧,"");
			}
		}

		/// <summary>
		/// After a text change in detail column 5, column 14 or the Mc表1_保険 column, the sheet is
		/// redrawn and focus is put back on the edited cell; other notifications and columns are
		/// ignored.
		/// </summary>
		private void sheet詳細_CellNotify(object sender, GrapeCity.Win.ElTabelle.CellNotifyEventArgs e)
		{
			switch ( e.Name )
			{
				case "TextChanged" :
					int iRow = e.Position.Row;
					int iCol = e.Position.Column;

					switch ( iCol ) 
					{
						case 5 :
						case 14 :
						case Mc表1_保険 :
							//時間差で混区を設定していたので表示更新最後におくる
							this.sheet詳細.Redraw = false;
							// Hiding and showing the sheet forces a full repaint, after which the
							// active cell is set back to the edited cell and the sheet is focused
							// again.
							this.sheet詳細.Visible = false;
							this.sheet詳細.Visible = true;
							this.sheet詳細.ActivePosition = new GrapeCity.Win.ElTabelle.Position(iCol, iRow);
							this.sheet詳細.Select();
							this.sheet詳細.Redraw = true;
							break;
					}
					break;
			}
		}

		
		/// <summary>
		/// Saves all list rows as a named patient set. It asks for a name, copies every row into
		/// 共変.オーダDO処理用 and passes the name to On患者セット_Click.
		/// </summary>
		private void button患者セット登録_Click(object sender, System.EventArgs e)
		{
			try
			{
				// In レイアウト mode the button does nothing.
				if ( 共変.環境.処理モード == "レイアウト" ) return;

				System.Windows.Forms.DialogResult dr = System.Windows.Forms.DialogResult.Cancel;
				Formセット名称入力 f = new Formセット名称入力();
				// The dialog is given the current cursor position, and the existing names come
				// from the host only when On患者セット_名称取得 is attached.
				f.Position = System.Windows.Forms.Cursor.Position;
				// On患者セット_名称取得 supplies existing set names to the dialog when the host provides it.
				if ( On患者セット_名称取得 != null ) f.名称Array = On患者セット_名称取得();

				// The dialog reopens until the user cancels or enters a name that is not blank
				// after Trim. For example, "  " with OK reopens it.
				do
				{
					dr = f.ShowDialog();
				} while ( dr != System.Windows.Forms.DialogResult.Cancel && f.セット名称.Trim().Length <= 0 );

				// Only an OK result copies the rows. A result other than OK or Cancel ends the
				// loop but skips the copy and the callback.
				if ( dr == System.Windows.Forms.DialogResult.OK )
				{
					// As with オールDO, every row is copied in list order with no mark check.
					共変.オーダDO処理用 = new 共構_オーダ[ sheet一覧.MaxRows ];

					for ( int i = 0; i < sheet一覧.MaxRows;i++ ) 
					{
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_コード , i, ref 共変.オーダDO処理用[ i ].N04_コード );						//テーブルコード
						共通.Sheet項目取得_文字( sheet一覧, 3             , i, ref 共変.オーダDO処理用[ i ].N05_区分 );						//区分
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_混区   , i, ref 共変.オーダDO処理用[ i ].N06_混剤区分番号 );				//混区
						共通.Sheet項目取得_文字( sheet一覧, 16            , i, ref 共変.オーダDO処理用[ i ].N07_金額1_現金額 );				//金額1（現金額）
						共通.Sheet項目取得_文字( sheet一覧, 1             , i, ref 共変.オーダDO処理用[ i ].N08_定期フラグ );				//定期フラグ
						共通.Sheet項目取得_文字( sheet一覧, 2             , i, ref 共変.オーダDO処理用[ i ].N09_厚生 );						//厚生
						共通.Sheet項目取得_文字( sheet一覧, 4             , i, ref 共変.オーダDO処理用[ i ].N10_名称 );						//名称
						共通.Sheet項目取得_文字( sheet一覧, 8             , i, ref 共変.オーダDO処理用[ i ].N11_単位_コード );				//単位＿コード ,
						共通.Sheet項目取得_文字( sheet一覧, 7             , i, ref 共変.オーダDO処理用[ i ].N12_単位 );						//単位
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_麻毒   , i, ref 共変.オーダDO処理用[ i ].N13_麻毒 );					//麻毒
						共通.Sheet項目取得_文字( sheet一覧, 6             , i, ref 共変.オーダDO処理用[ i ].N14_数量 );						//数量
						共通.Sheet項目取得_文字( sheet一覧, 12            , i, ref 共変.オーダDO処理用[ i ].N15_回数 );						//回数
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_用法コード, i, ref 共変.オーダDO処理用[ i ].N16_用法コード );			//用法コード
						共通.Sheet項目取得_文字( sheet一覧, 5, i, ref 共変.オーダDO処理用[ i ].N17_用法 );			//用法
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_用法コメント, i, ref 共変.オーダDO処理用[ i ].N18_用法コメント );		//用法コメント
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_コメント, i, ref 共変.オーダDO処理用[ i ].N19_コメント );				//コメント
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_院内外  , i, ref 共変.オーダDO処理用[ i ].N20_院内外 );					//院内外
						共通.Sheet項目取得_文字( sheet一覧, 9             , i, ref 共変.オーダDO処理用[ i ].N21_粉末化 );					//粉末化
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_混剤   , i, ref 共変.オーダDO処理用[ i ].N22_混剤 );					//混剤
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_保険   , i, ref 共変.オーダDO処理用[ i ].N23_保険 );					//保険
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_グループ番号 , i, ref 共変.オーダDO処理用[ i ].N24_グループ番号 );		//グループ番号
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_数量フラグ , i, ref 共変.オーダDO処理用[ i ].N27_数量フラグ );			//数量フラグ
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_上限値 , i, ref 共変.オーダDO処理用[ i ].N28_上限値 );					//上限値
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_下限値 , i, ref 共変.オーダDO処理用[ i ].N29_下限値 );					//下限値
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_包括フラグ , i, ref 共変.オーダDO処理用[ i ].N30_包括フラグ );			//包括フラグ
						共通.Sheet項目取得_文字( sheet一覧, Mc表1_日数フラグ , i, ref 共変.オーダDO処理用[ i ].N31_日数フラグ );			//日数フラグ
					}

					// The set name is passed to On患者セット_Click only after the array is filled, so the handler
					// reads the complete row data.
					if ( On患者セット_Click != null) On患者セット_Click( f.セット名称 );
					f.Dispose();
				}
			}
			catch (System.Exception ex) 
			{
				共処.ErrProc( base.Name + "button患者セット登録_Click" , ex.Message );
			}
		}

		
	}
}
