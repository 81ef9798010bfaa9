 /*
  * Shows a two-column pick list of dosage-usage or procedure entries for the order category
  * assigned through 表示分類, and records the clicked row in the shared 共変.環境.ワーク. Setting 表示分類 stores
  * the category in Ms分類 and rebuilds the list. 内服, 頓服 and 外用 draw from 共変.マ用, 注射 draws from 共変.マ診,
  * and any other value leaves the rows as they were. After a rebuild, the row whose second column
  * equals the current ワーク text is preselected. Clicking a row writes back to ワーク, and the OK
  * button raises event画面遷移 so the host can move on.
  */
 using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// UserControlオーダ用法設定 の概要の説明です。
	/// </summary>
	public class UserControlオーダ用法設定 : UserControl
	{
		private Button buttonOK;
		private ListView listView一覧;
		private ColumnHeader 分類;
		private ColumnHeader 用法;
		/// <summary>
		/// Raised by the OK button with this control as sender; when nothing is assigned, the click
		/// does nothing.
		/// </summary>
		public EventHandler event画面遷移;

		/// <summary>
		/// Current order category; it decides which builder fills the list, which master field is
		/// matched, and how a click is written to ワーク.
		/// </summary>
		private string Ms分類;
		/// <summary>
		/// Column positions of the 分類 and 用法 columns; the code below indexes the second column with
		/// the literal 1.
		/// </summary>
		private const int Mc表_分類 = 0;
		private const int Mc表_用法 = 1;

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private Container components = null;

		public UserControlオーダ用法設定()
		{
			this.InitializeComponent();
		}

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.buttonOK = new System.Windows.Forms.Button();
            this.listView一覧 = new System.Windows.Forms.ListView();
            this.分類 = new System.Windows.Forms.ColumnHeader();
            this.用法 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(128, 296);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(128, 30);
            this.buttonOK.TabIndex = 14;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // listView一覧
            // 
            this.listView一覧.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.listView一覧.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.分類,
            this.用法});
            this.listView一覧.FullRowSelect = true;
            this.listView一覧.GridLines = true;
            this.listView一覧.Location = new System.Drawing.Point(16, 8);
            this.listView一覧.MultiSelect = false;
            this.listView一覧.Name = "listView一覧";
            this.listView一覧.Size = new System.Drawing.Size(360, 280);
            this.listView一覧.TabIndex = 15;
            this.listView一覧.View = System.Windows.Forms.View.Details;
            this.listView一覧.Click += new System.EventHandler(this.listView一覧_Click);
            // 
            // 分類
            // 
            this.分類.Text = "分類";
            this.分類.Width = 50;
            // 
            // 用法
            // 
            this.用法.Text = "用法";
            this.用法.Width = 300;
            // 
            // UserControlオーダ用法設定
            // 
            this.Controls.Add(this.listView一覧);
            this.Controls.Add(this.buttonOK);
            this.Name = "UserControlオーダ用法設定";
            this.Size = new System.Drawing.Size(392, 344);
            this.Load += new System.EventHandler(this.UserControlオーダ用法設定_Load);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Write-only; every assignment, even of the same value, triggers a full rebuild and
		/// reselection.
		/// </summary>
		public string 表示分類
		{
			set
			{
				this.Ms分類 = value;
				this.一覧表示();
			}
		}

		//================================================================================
		// 一覧表示()
		//--------------------------------------------------------------------------------
		private void 一覧表示()
		{
			try
			{
				int i;
				string wkワーク = "";
				// Hidden while the rows are replaced and the previous choice is reselected, then
				// shown again at the end.
				this.listView一覧.Visible = false;
				switch( this.Ms分類 )
				{
					case "内服": case "頓服": case "外用":
						this.一覧表示_用法();
						break;
					case "注射":
						this.一覧表示_手技();
						break;

				}
				// Focus goes to the list so the preselected row shows as highlighted; the loop
				// stops at the first row whose second column equals 共変.環境.ワーク, so with duplicates
				// only the earliest is selected.
				this.listView一覧.Select();
				for( i = 0; i < this.listView一覧.Items.Count; i++ )
				{
					wkワーク = this.listView一覧.Items[i].SubItems[1].Text;
					if( 共変.環境.ワーク == wkワーク )
					{
						this.listView一覧.Items[i].Selected = true;
						break;
					}
				}
				this.listView一覧.Visible = true;
			}
			catch ( System.Exception e )
			{
				共通処理.ErrProc( this.Name + "一覧表示", e.Message );
			}
		}
		//================================================================================
		// 一覧表示_用法()
		//--------------------------------------------------------------------------------
		private void 一覧表示_用法()
		{
			try
			{
				//	変数宣言
				int i, j;
				int wk件数 = 0;
				ListViewItem[] Arrayアイテム;

				// First pass: flags each 共変.マ用 entry OK or NG in its wk区分 field and counts
				// matches, so the array below can be sized exactly; the flags are overwritten on
				// every call.
				for( i = 0; i < 共変.マ用.Length; i++ )
				{
					共変.マ用[i].wk区分 = "NG";
					switch ( this.Ms分類 )
					{
						case "内服":
							if (共変.マ用[i].N21_分類内服 == this.Ms分類)
							{
								共変.マ用[i].wk区分 = "OK";
								wk件数++;
							}
							break;
						case "頓服":
							if (共変.マ用[i].N22_分類頓服 == this.Ms分類)
							{
								共変.マ用[i].wk区分 = "OK";
								wk件数++;
							}
							break;
						case "外用":
							if (共変.マ用[i].N23_分類外用 == this.Ms分類)
							{
								共変.マ用[i].wk区分 = "OK";
								wk件数++;
							}
							break;
						default:
							共変.マ用[i].wk区分 = "NG";
							break;
					}
				}

				this.listView一覧.BeginUpdate();
				// Second pass copies only OK entries, e.g. 3 of 10 entries with N21_分類内服 equal to
				// 内服 give a three-element array filled at j = 0..2; the first column repeats the
				// matched category text and the second shows N03_表示名.
				Arrayアイテム = new ListViewItem[wk件数];
				j = 0;
				for ( i = 0; i < 共変.マ用.Length; i++ )
				{
					if ( 共変.マ用[i].wk区分 == "OK" )
					{
						switch( this.Ms分類 )
						{
							case "内服":
								Arrayアイテム[j] = new ListViewItem( 共変.マ用[i].N21_分類内服 );
								break;
							case "頓服":
								Arrayアイテム[j] = new ListViewItem( 共変.マ用[i].N22_分類頓服 );
								break;
							case "外用":
								Arrayアイテム[j] = new ListViewItem( 共変.マ用[i].N23_分類外用 );
								break;
						}
						Arrayアイテム[j].SubItems.Add( 共変.マ用[i].N03_表示名 );
						j++;
					}
				}
				// Clear and AddRange run between BeginUpdate and EndUpdate so the list repaints
				// once.
				this.listView一覧.Items.Clear();
				this.listView一覧.Items.AddRange( Arrayアイテム );
				this.listView一覧.EndUpdate();
			}
			catch ( System.Exception e )
			{
				共通処理.ErrProc(  this.Name + "一覧表示_用法", e.Message );
			}
		}
		//================================================================================
		// 一覧表示_手技()
		//--------------------------------------------------------------------------------
		private void 一覧表示_手技()
		{
			try
			{
				int i, j, k;
				int wk件数 = 0;
				string wk表示 = "";
					
				// Counting pass, skipping index 0 of 共定.分類手技詳細: for each remaining name and each
				// 共変.マ診 entry, the entry counts once if any of N11 to N15 equals that name, so an
				// entry matching two different names yields two rows.
				for( k = 1; k < 共定.分類手技詳細.Length; k++ )
				{
					for( i = 0; i < 共変.マ診.Length; i++ )
					{
						wk表示 = "";
						if( 共変.マ診[i].N11_分類名称1 == 共定.分類手技詳細[k] )
						{
							wk表示 = 共変.マ診[i].N11_分類名称1;
						}
						if( 共変.マ診[i].N12_分類名称2 == 共定.分類手技詳細[k] )
						{
							wk表示 = 共変.マ診[i].N12_分類名称2;
						}
						if( 共変.マ診[i].N13_分類名称3 == 共定.分類手技詳細[k] )
						{
							wk表示 = 共変.マ診[i].N13_分類名称3;
						}
						if( 共変.マ診[i].N14_分類名称4 == 共定.分類手技詳細[k] )
						{
							wk表示 = 共変.マ診[i].N14_分類名称4;
						}
						if( 共変.マ診[i].N15_分類名称5 == 共定.分類手技詳細[k] )
						{
							wk表示 = 共変.マ診[i].N15_分類名称5;
						}
						if( wk表示 != "" )
						{
							wk件数++;
						}
					}
				}
				this.listView一覧.BeginUpdate();
				ListViewItem[] wk配列 = new ListViewItem[wk件数];
				j = 0;
				// The fill pass repeats the counting pass's conditions exactly so that j ends at
				// wk件数; rows come out grouped in 分類手技詳細 order, each showing the matched name and
				// N03_表示名.
				for( k = 1; k < 共定.分類手技詳細.Length; k++ )
				{
					for( i = 0; i < 共変.マ診.Length; i++ )
					{
						wk表示 = "";
						if( 共変.マ診[i].N11_分類名称1 == 共定.分類手技詳細[k] )
						{
							wk表示 = 共変.マ診[i].N11_分類名称1;
						}
						if( 共変.マ診[i].N12_分類名称2 == 共定.分類手技詳細[k] )
						{
							wk表示 = 共変.マ診[i].N12_分類名称2;
						}
						if( 共変.マ診[i].N13_分類名称3 == 共定.分類手技詳細[k] )
						{
							wk表示 = 共変.マ診[i].N13_分類名称3;
						}
						if( 共変.マ診[i].N14_分類名称4 == 共定.分類手技詳細[k] )
						{
							wk表示 = 共変.マ診[i].N14_分類名称4;
						}
						if( 共変.マ診[i].N15_分類名称5 == 共定.分類手技詳細[k] )
						{
							wk表示 = 共変.マ診[i].N15_分類名称5;
						}
						if( wk表示 != "" )
						{
							wk配列[j] = new ListViewItem( wk表示 );
							wk配列[j].SubItems.Add( 共変.マ診[i].N03_表示名 );
							j++;
						}
					}
				}
				this.listView一覧.Items.Clear();
				this.listView一覧.Items.AddRange( wk配列 );
				this.listView一覧.EndUpdate();
			}
			catch ( System.Exception e )
			{
				共通処理.ErrProc( this.Name + "一覧表示_手技", e.Message );
			}
		}
		private void UserControlオーダ用法設定_Load(object sender, System.EventArgs e)
		{
			this.Show();
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if( this.event画面遷移  != null )
			{
				this.event画面遷移(this, e);
			}
		}

		/// <summary>
		/// Stores the selected row in 共変.環境.ワーク: for 内服, 頓服 and 外用 just the second column,
		/// otherwise the first and second columns joined by a full-width colon. With MultiSelect
		/// off, SelectedItems[0] is the single selected row.
		/// </summary>
		private void listView一覧_Click(object sender, System.EventArgs e)
		{

			switch( this.Ms分類 )
			{
				case "内服": case "頓服": case "外用":
					共変.環境.ワーク = this.listView一覧.SelectedItems[0].SubItems[1].Text;
					break;
				default:
					共変.環境.ワーク = this.listView一覧.SelectedItems[0].Text;
					共変.環境.ワーク +=  "：";
					共変.環境.ワーク +=  this.listView一覧.SelectedItems[0].SubItems[1].Text;
					break;
			}
		}
	}
}
