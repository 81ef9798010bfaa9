using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// UserControlセットORDER: the set-order maintenance (メンテ → セットオーダー). It lists the sets of
	/// 共変.セットORDER, adds (named through Formセット名称入力), renames, reorders and deletes them, edits
	/// the orders of the selected set with UserControlオーダ in set mode, and on 終了 writes the sets
	/// and their orders (files 117 and 118).
	/// </summary>
	public class UserControlセットORDER : System.Windows.Forms.UserControl
	{
		#region 列挙型
		private const int Mc表_表示順 = 0;
		private const int Mc表_セット名称 = 1;
		#endregion

		private System.Windows.Forms.Panel panel左;
		private System.Windows.Forms.Button button追加;
		private System.Windows.Forms.Button button名称変更;
		private System.Windows.Forms.Button button削除;
		private System.Windows.Forms.Button button上;
		private System.Windows.Forms.Button button下;
		private System.Windows.Forms.Button button終了;
		private System.Windows.Forms.ListView listView一覧;
		private UserControlオーダ userControlオーダ1;

		/// <summary>
		/// 画面遷移発生 (back to the menu)
		/// </summary>
		public System.EventHandler event画面遷移;

		/// <summary>
		/// The orders of every set, edited here and written back only by 登録処理.
		/// </summary>
		private 共構_セットORDER_詳細[] Mk詳細 = new 共構_セットORDER_詳細[0];
		/// <summary>
		/// True means reference mode: nothing can be changed, and closing neither saves nor releases the lock.
		/// </summary>
		private bool Mbl排他Flg;
		private string Msタイトル;

		/// <summary> 必要なデザイナ変数です。</summary>
		private System.ComponentModel.Container components = null;

		public UserControlセットORDER()
		{
			InitializeComponent();
		}

		/// <summary> 使用されているリソースに後処理を実行します。 </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.panel左 = new System.Windows.Forms.Panel();
			this.button追加 = new System.Windows.Forms.Button();
			this.button名称変更 = new System.Windows.Forms.Button();
			this.button削除 = new System.Windows.Forms.Button();
			this.button上 = new System.Windows.Forms.Button();
			this.button下 = new System.Windows.Forms.Button();
			this.button終了 = new System.Windows.Forms.Button();
			this.listView一覧 = new System.Windows.Forms.ListView();
			this.userControlオーダ1 = new 電子カルテ.UserControlオーダ();
			this.panel左.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel左
			// 
			this.panel左.Controls.Add(this.listView一覧);
			this.panel左.Controls.Add(this.button追加);
			this.panel左.Controls.Add(this.button名称変更);
			this.panel左.Controls.Add(this.button削除);
			this.panel左.Controls.Add(this.button上);
			this.panel左.Controls.Add(this.button下);
			this.panel左.Controls.Add(this.button終了);
			this.panel左.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel左.Name = "panel左";
			this.panel左.Size = new System.Drawing.Size(256, 624);
			this.panel左.TabIndex = 0;
			this.SetButton(this.button追加, "追加", 8, 8, 1);
			this.SetButton(this.button名称変更, "名称変更", 88, 8, 2);
			this.SetButton(this.button削除, "削除", 168, 8, 3);
			this.SetButton(this.button上, "上", 8, 40, 4);
			this.SetButton(this.button下, "下", 88, 40, 5);
			this.SetButton(this.button終了, "終了", 168, 40, 6);
			this.button追加.Click += new System.EventHandler(this.button追加_Click);
			this.button名称変更.Click += new System.EventHandler(this.button名称変更_Click);
			this.button削除.Click += new System.EventHandler(this.button削除_Click);
			this.button上.Click += new System.EventHandler(this.button上_Click);
			this.button下.Click += new System.EventHandler(this.button下_Click);
			this.button終了.Click += new System.EventHandler(this.button終了_Click);
			// 
			// listView一覧
			// 
			this.listView一覧.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.listView一覧.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.listView一覧.Columns.Add("表示順", 56, HorizontalAlignment.Left);
			this.listView一覧.Columns.Add("セット名称", 176, HorizontalAlignment.Left);
			this.listView一覧.FullRowSelect = true;
			this.listView一覧.GridLines = true;
			this.listView一覧.HideSelection = false;
			this.listView一覧.Location = new System.Drawing.Point(8, 72);
			this.listView一覧.MultiSelect = false;
			this.listView一覧.Name = "listView一覧";
			this.listView一覧.Size = new System.Drawing.Size(240, 544);
			this.listView一覧.TabIndex = 0;
			this.listView一覧.View = System.Windows.Forms.View.Details;
			this.listView一覧.SelectedIndexChanged += new System.EventHandler(this.listView一覧_SelectedIndexChanged);
			// 
			// userControlオーダ1
			// 
			this.userControlオーダ1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userControlオーダ1.Name = "userControlオーダ1";
			this.userControlオーダ1.TabIndex = 1;
			// read-only only from 初期処理: its 編集終了 button, anchored right and hidden while read-only, follows the size meanwhile
			this.userControlオーダ1.ReadOnly = false;
			this.userControlオーダ1.セットモード = true;
			this.userControlオーダ1.On編集_Click += new 電子カルテ.UserControlオーダ.ButtonHandler(this.userControlオーダ1_On編集_Click);
			this.userControlオーダ1.On終了_Click += new 電子カルテ.UserControlオーダ.ButtonHandler(this.userControlオーダ1_On終了_Click);
			// 
			// UserControlセットORDER
			// 
			this.Controls.Add(this.userControlオーダ1);
			this.Controls.Add(this.panel左);
			this.Name = "UserControlセットORDER";
			this.Size = new System.Drawing.Size(1064, 624);
			this.panel左.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void SetButton(System.Windows.Forms.Button Vobj, string Vs名称, int Vix, int Viy, int ViTab)
		{
			Vobj.BackColor = System.Drawing.Color.Silver;
			Vobj.Location = new System.Drawing.Point(Vix, Viy);
			Vobj.Name = "button" + Vs名称;
			Vobj.Size = new System.Drawing.Size(72, 24);
			Vobj.TabIndex = ViTab;
			Vobj.Text = Vs名称;
		}

		/// <summary>
		/// Reads the sets (117, 118) and shows them in 表示順 order, the first one selected. With the right "○" the
		/// screen takes the lock; another holder of the lock, or the right "△", gives reference mode.
		/// </summary>
		public void 初期処理(string Vsタイトル)
		{
			try
			{
				string str;
				string mS使用不可 = "";
				string mS使用者 = "";
				this.Msタイトル = Vsタイトル;
				this.Mbl排他Flg = false;
				if (共変.権限.N11_マスタ == "○")
				{
					switch (共通処理F.排他設定(this.Msタイトル, ref mS使用不可, ref mS使用者))
					{
						case 0:
							break;
						case 1:
							this.Mbl排他Flg = true;
							str = "他端末でこのマスタを利用しています。\n";
							str = str + "参照モードで処理を行います。\n\n";
							str = str + "マシン名：" + mS使用不可 + "\n";
							str = str + "利用者名：" + mS使用者;
							MessageBox.Show(str, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							break;
						default:
							return;
					}
				}
				else
				{
					this.Mbl排他Flg = true;
					MessageBox.Show("参照モードで処理を行います。\n\n");
				}

				共通処理F.CsvRead((int)enumCsvFile.セットORDER);
				共通処理F.CsvRead((int)enumCsvFile.セットORDER_詳細);
				this.Mk詳細 = new 共構_セットORDER_詳細[共変.セットORDER_詳細.Length];
				Array.Copy(共変.セットORDER_詳細, this.Mk詳細, this.Mk詳細.Length);
				共構_セットORDER[] kセット = new 共構_セットORDER[共変.セットORDER.Length];
				Array.Copy(共変.セットORDER, kセット, kセット.Length);
				Array.Sort(kセット, delegate(共構_セットORDER a, 共構_セットORDER b) { return string.CompareOrdinal(a.N02_セット表示順, b.N02_セット表示順); });

				this.listView一覧.BeginUpdate();
				this.listView一覧.Items.Clear();
				for (int i = 0; i < kセット.Length; i++)
				{
					ListViewItem item = new ListViewItem("");
					item.SubItems.Add(kセット[i].N01_セット名称);
					this.listView一覧.Items.Add(item);
				}
				this.表示順設定();
				this.listView一覧.EndUpdate();

				this.button追加.Enabled = !this.Mbl排他Flg;
				this.button名称変更.Enabled = !this.Mbl排他Flg;
				this.button削除.Enabled = !this.Mbl排他Flg;
				this.button上.Enabled = !this.Mbl排他Flg;
				this.button下.Enabled = !this.Mbl排他Flg;
				this.panel左.Visible = true;

				// The order control shows the set read-only, its 編集 button starts editing; in reference mode it hides that
				// button. Its mode change hides it while this screen is still hidden, so it is shown again.
				this.userControlオーダ1.初期処理(this.Msタイトル);
				this.userControlオーダ1.閲覧 = this.Mbl排他Flg;
				this.userControlオーダ1.ReadOnly = true;
				this.userControlオーダ1.Visible = true;
				if (this.listView一覧.Items.Count > 0)
				{
					this.listView一覧.Items[0].Selected = true;
				}
				this.一覧表示_詳細();
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(base.Name + "初期処理", ex.Message);
			}
		}

		/// <summary> the name of the selected set, "" with none </summary>
		private string 選択名称()
		{
			if (this.listView一覧.SelectedItems.Count == 0) return "";
			return this.listView一覧.SelectedItems[0].SubItems[Mc表_セット名称].Text;
		}

		/// <summary> the row of the set with that name, -1 with none </summary>
		private int 名称検索(string Vs名称)
		{
			for (int i = 0; i < this.listView一覧.Items.Count; i++)
			{
				if (this.listView一覧.Items[i].SubItems[Mc表_セット名称].Text == Vs名称) return i;
			}
			return -1;
		}

		/// <summary> numbers the rows as they stand: 00010, 00020, ... </summary>
		private void 表示順設定()
		{
			for (int i = 0; i < this.listView一覧.Items.Count; i++)
			{
				this.listView一覧.Items[i].SubItems[Mc表_表示順].Text = string.Format("{0:00000}", (i * 10) + 10);
			}
		}

		/// <summary>
		/// Shows the orders of the selected set in the order control. セットオーダ設定 renumbers the entries it is given,
		/// so it gets a copy.
		/// </summary>
		private void 一覧表示_詳細()
		{
			try
			{
				this.userControlオーダ1.sheet一覧.MaxRows = 0;
				string s名称 = this.選択名称();
				if (s名称 == "") return;
				共構_セットORDER_詳細[] k詳細 = new 共構_セットORDER_詳細[this.Mk詳細.Length];
				Array.Copy(this.Mk詳細, k詳細, k詳細.Length);
				this.userControlオーダ1.セットオーダ設定(s名称, k詳細);
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(base.Name + "一覧表示_詳細", ex.Message);
			}
		}

		/// <summary>
		/// Asks for a set name with Formセット名称入力, the registered names offered. "" when cancelled, or when the
		/// name is taken by another set (a message says so).
		/// </summary>
		private string 名称入力(string Vs現名称)
		{
			Formセット名称入力 f = new Formセット名称入力();
			f.Position = System.Windows.Forms.Cursor.Position;
			ArrayList names = new ArrayList();
			foreach (ListViewItem item in this.listView一覧.Items) names.Add(item.SubItems[Mc表_セット名称].Text);
			f.名称Array = names;
			DialogResult dr;
			do
			{
				dr = f.ShowDialog();
			} while (dr != DialogResult.Cancel && f.セット名称.Trim().Length <= 0);
			string s名称 = f.セット名称.Trim();
			f.Dispose();
			if (dr != DialogResult.OK || s名称 == Vs現名称) return "";
			if (this.名称検索(s名称) >= 0)
			{
				MessageBox.Show("同じセット名称が登録されています。\n", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return "";
			}
			return s名称;
		}

		private bool 選択チェック()
		{
			if (this.listView一覧.SelectedItems.Count > 0) return true;
			MessageBox.Show("セットが選択されていません。\n", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return false;
		}

		private void listView一覧_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.一覧表示_詳細();
		}

		/// <summary> a new, empty set at the end of the list, selected </summary>
		private void button追加_Click(object sender, EventArgs e)
		{
			try
			{
				string s名称 = this.名称入力("");
				if (s名称 == "") return;
				ListViewItem item = new ListViewItem("");
				item.SubItems.Add(s名称);
				this.listView一覧.Items.Add(item);
				this.表示順設定();
				item.Selected = true;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(base.Name + "button追加_Click", ex.Message);
			}
		}

		/// <summary> renames the selected set; its orders follow the new name </summary>
		private void button名称変更_Click(object sender, EventArgs e)
		{
			try
			{
				if (!this.選択チェック()) return;
				string s旧名称 = this.選択名称();
				string s名称 = this.名称入力(s旧名称);
				if (s名称 == "") return;
				this.listView一覧.SelectedItems[0].SubItems[Mc表_セット名称].Text = s名称;
				for (int i = 0; i < this.Mk詳細.Length; i++)
				{
					if (this.Mk詳細[i].N01_セット名称 == s旧名称) this.Mk詳細[i].N01_セット名称 = s名称;
				}
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(base.Name + "button名称変更_Click", ex.Message);
			}
		}

		/// <summary> removes the selected set with its orders; the row below it (or above, at the end) is selected </summary>
		private void button削除_Click(object sender, EventArgs e)
		{
			try
			{
				if (!this.選択チェック()) return;
				string s名称 = this.選択名称();
				int row = this.listView一覧.SelectedIndices[0];
				ArrayList k残り = new ArrayList();
				foreach (共構_セットORDER_詳細 k in this.Mk詳細)
				{
					if (k.N01_セット名称 != s名称) k残り.Add(k);
				}
				this.Mk詳細 = (共構_セットORDER_詳細[])k残り.ToArray(typeof(共構_セットORDER_詳細));
				this.listView一覧.Items.RemoveAt(row);
				this.表示順設定();
				if (this.listView一覧.Items.Count > 0)
				{
					this.listView一覧.Items[Math.Min(row, this.listView一覧.Items.Count - 1)].Selected = true;
				}
				this.一覧表示_詳細();
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(base.Name + "button削除_Click", ex.Message);
			}
		}

		private void button上_Click(object sender, EventArgs e)
		{
			this.行移動(-1);
		}

		private void button下_Click(object sender, EventArgs e)
		{
			this.行移動(1);
		}

		/// <summary> moves the selected set one row up (-1) or down (1); at the first or last row nothing moves </summary>
		private void 行移動(int Vi方向)
		{
			try
			{
				if (this.listView一覧.SelectedItems.Count == 0) return;
				int row = this.listView一覧.SelectedIndices[0];
				int to = row + Vi方向;
				if (to < 0 || to >= this.listView一覧.Items.Count) return;
				ListViewItem item = this.listView一覧.Items[row];
				this.listView一覧.Items.RemoveAt(row);
				this.listView一覧.Items.Insert(to, item);
				this.表示順設定();
				item.Selected = true;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(base.Name + "行移動", ex.Message);
			}
		}

		/// <summary> 編集 of the order control: its search and detail areas open for the selected set </summary>
		private void userControlオーダ1_On編集_Click()
		{
			if (!this.選択チェック()) return;
			// The order control takes the whole width while it edits; the list comes back with 編集終了.
			this.userControlオーダ1.ReadOnly = false;
			this.panel左.Visible = false;
		}

		/// <summary> 編集終了 of the order control: its rows replace the selected set's orders </summary>
		private void userControlオーダ1_On終了_Click()
		{
			try
			{
				string s名称 = this.選択名称();
				this.userControlオーダ1.セットオーダ取得(s名称, s名称, ref this.Mk詳細);
				this.panel左.Visible = true;
				this.userControlオーダ1.ReadOnly = true;
				this.一覧表示_詳細();
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(base.Name + "userControlオーダ1_On終了_Click", ex.Message);
			}
		}

		/// <summary>
		/// The sets in list order, numbered again, and their orders become 共変.セットORDER(_詳細), which the order window
		/// offers, and are written (117, 118).
		/// </summary>
		private void 登録処理()
		{
			try
			{
				共変.セットORDER = new 共構_セットORDER[this.listView一覧.Items.Count];
				for (int i = 0; i < 共変.セットORDER.Length; i++)
				{
					共変.セットORDER[i].N01_セット名称 = this.listView一覧.Items[i].SubItems[Mc表_セット名称].Text;
					共変.セットORDER[i].N02_セット表示順 = this.listView一覧.Items[i].SubItems[Mc表_表示順].Text;
				}
				共変.セットORDER_詳細 = new 共構_セットORDER_詳細[this.Mk詳細.Length];
				Array.Copy(this.Mk詳細, 共変.セットORDER_詳細, this.Mk詳細.Length);
				共通処理F.CsvWrite((int)enumCsvFile.セットORDER);
				共通処理F.CsvWrite((int)enumCsvFile.セットORDER_詳細);
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(base.Name + "登録処理", ex.Message);
			}
		}

		/// <summary>
		/// Close. Outside reference mode it asks Yes/No/Cancel: Yes saves, No drops the changes, both release the lock;
		/// Cancel stays.
		/// </summary>
		private void button終了_Click(object sender, EventArgs e)
		{
			try
			{
				if (!this.Mbl排他Flg)
				{
					string str = "登録処理を行いますか？\n";
					str = str + "登録処理を行わない場合、入力データは破棄されます。";
					DialogResult result = MessageBox.Show(str, "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
					if (result == DialogResult.Cancel) return;
					if (result == DialogResult.Yes)
					{
						this.登録処理();
						MessageBox.Show("登録処理が完了しました。");
					}
					共通処理F.排他解除(this.Msタイトル);
				}
				if (this.event画面遷移 != null)
				{
					this.event画面遷移(this, e);
				}
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(base.Name + "button終了_Click", ex.Message);
			}
		}
	}
}
