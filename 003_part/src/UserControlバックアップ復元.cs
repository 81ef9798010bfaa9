/*
 * Lets the user pick a folder, then either copies the data folder into a subfolder of it or copies
 * that subfolder back over the data folder. 初期処理 must run first, because the title it stores
 * decides which of the two button実行 runs and what the label and button say. button実行_Click builds
 * the subfolder path, calls バックアップ処理 or 復元処理, and raises event画面遷移 only when that call returns
 * true. A declined prompt or a failed step returns false and keeps this screen open, while
 * button戻る_Click raises event画面遷移_キャンセル instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// The backup and restore screens. Both take a folder chosen by the user; the backup is the data folder
	/// copied whole into its 共定.DIR_バックアップ subfolder, and a restore puts that copy in place of the data
	/// folder (the host then ends the program, so that it starts again on the restored data).
	/// </summary>
	public class UserControlバックアップ復元 : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelメッセージ;
		private System.Windows.Forms.TextBox textBoxフォルダ;
		private System.Windows.Forms.Button button参照;
		private System.Windows.Forms.Button button実行;
		private System.Windows.Forms.Button button戻る;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		public System.EventHandler event画面遷移;
		public System.EventHandler event画面遷移_キャンセル;

		/// <summary>
		/// Set by 初期処理; any value other than 共定.画面_復元, null included, makes button実行 take a backup.
		/// </summary>
		private string Msタイトル;

		/// <summary> 必要なデザイナ変数です。</summary>
		private System.ComponentModel.Container components = null;

		public UserControlバックアップ復元()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.labelメッセージ = new System.Windows.Forms.Label();
			this.textBoxフォルダ = new System.Windows.Forms.TextBox();
			this.button参照 = new System.Windows.Forms.Button();
			this.button実行 = new System.Windows.Forms.Button();
			this.button戻る = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			//
			// labelメッセージ
			//
			this.labelメッセージ.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(255)),((System.Byte)(192)));
			this.labelメッセージ.Font = new System.Drawing.Font("ＭＳ ゴシック", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.labelメッセージ.Location = new System.Drawing.Point(8, 8);
			this.labelメッセージ.Name = "labelメッセージ";
			this.labelメッセージ.Size = new System.Drawing.Size(536, 24);
			this.labelメッセージ.TabIndex = 0;
			//
			// textBoxフォルダ
			//
			this.textBoxフォルダ.Location = new System.Drawing.Point(8, 48);
			this.textBoxフォルダ.Name = "textBoxフォルダ";
			this.textBoxフォルダ.Size = new System.Drawing.Size(432, 19);
			this.textBoxフォルダ.TabIndex = 1;
			//
			// button参照
			//
			this.button参照.BackColor = System.Drawing.Color.Silver;
			this.button参照.Location = new System.Drawing.Point(448, 46);
			this.button参照.Name = "button参照";
			this.button参照.Size = new System.Drawing.Size(96, 24);
			this.button参照.TabIndex = 2;
			this.button参照.Text = "参照";
			this.button参照.Click += new System.EventHandler(this.button参照_Click);
			//
			// button実行
			//
			this.button実行.BackColor = System.Drawing.Color.Silver;
			this.button実行.Location = new System.Drawing.Point(344, 88);
			this.button実行.Name = "button実行";
			this.button実行.Size = new System.Drawing.Size(96, 24);
			this.button実行.TabIndex = 3;
			this.button実行.Click += new System.EventHandler(this.button実行_Click);
			//
			// button戻る
			//
			this.button戻る.BackColor = System.Drawing.Color.Silver;
			this.button戻る.Location = new System.Drawing.Point(448, 88);
			this.button戻る.Name = "button戻る";
			this.button戻る.Size = new System.Drawing.Size(96, 24);
			this.button戻る.TabIndex = 4;
			this.button戻る.Text = "戻る";
			this.button戻る.Click += new System.EventHandler(this.button戻る_Click);
			//
			// UserControlバックアップ復元
			//
			this.Controls.Add(this.labelメッセージ);
			this.Controls.Add(this.textBoxフォルダ);
			this.Controls.Add(this.button参照);
			this.Controls.Add(this.button実行);
			this.Controls.Add(this.button戻る);
			this.Name = "UserControlバックアップ復元";
			this.Size = new System.Drawing.Size(760, 592);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		#region 初期処理

		/// <summary>
		/// Vsタイトル is "バックアップ画面" or "復元画面"; the folder typed last stays in the box.
		/// </summary>
		public void 初期処理(string Vsタイトル)
		{
			try
			{
				Msタイトル = Vsタイトル;
				if (Msタイトル == 共定.画面_復元)
				{
					labelメッセージ.Text = "復元するバックアップのあるフォルダを指定してください。";
					button実行.Text = "復元";
				}
				else
				{
					labelメッセージ.Text = "バックアップ先のフォルダを指定してください。";
					button実行.Text = "バックアップ";
				}
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(this.Name + "初期処理", ex.Message);
			}
		}

		#endregion
		#region バックアップ・復元

		/// <summary>
		/// Copies the data folder to <フォルダ>\バックアップ, in place of a backup already there.
		/// </summary>
		private bool バックアップ処理(string Vsバックアップ)
		{
			// An existing backup is deleted, and only after the user answers Yes, so the new copy
			// does not mix with older files.
			if (System.IO.Directory.Exists(Vsバックアップ))
			{
				if (MessageBox.Show("既にバックアップが存在します。\n上書きしますか？", "",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					return false;
				if (共通処理F.ディレクトリ削除(Vsバックアップ) == false)
				{
					MessageBox.Show("バックアップの削除に失敗しました。\n\n" + Vsバックアップ, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			// The wait cursor is not reset here; button実行_Click puts the default cursor back once
			// this method returns.
			Cursor.Current = Cursors.WaitCursor;
			if (共通処理F.ディレクトリコピー(共変.環境.DirData, Vsバックアップ) == false)
			{
				MessageBox.Show("バックアップに失敗しました。\n\n" + Vsバックアップ, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			MessageBox.Show("バックアップ処理が完了しました。", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return true;
		}

		/// <summary>
		/// Replaces the data folder with the backup in <フォルダ>\バックアップ, once the user agrees.
		/// </summary>
		private bool 復元処理(string Vsバックアップ)
		{
			string sMess;
			if (System.IO.Directory.Exists(Vsバックアップ) == false)
			{
				MessageBox.Show("バックアップが存在しません。\n\n" + Vsバックアップ, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			sMess = "現在のデータをバックアップの内容に置き換えます。\n";
			sMess += "よろしいですか？\n\n";
			sMess += "（復元後、電子カルテを終了します）";
			if (MessageBox.Show(sMess, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return false;
			Cursor.Current = Cursors.WaitCursor;
			// The || stops at the first failure, so if deleting the data folder fails the copy is
			// not attempted.
			if (共通処理F.ディレクトリ削除(共変.環境.DirData) == false
				|| 共通処理F.ディレクトリコピー(Vsバックアップ, 共変.環境.DirData) == false)
			{
				MessageBox.Show("復元に失敗しました。\n\n" + Vsバックアップ, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			MessageBox.Show("復元処理が完了しました。\n\n電子カルテを終了します。", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return true;
		}

		#endregion
		#region 各イベント

		private void button参照_Click(object sender, System.EventArgs e)
		{
			// The dialog opens at the folder already typed, so the user can browse on from it.
			folderBrowserDialog1.SelectedPath = textBoxフォルダ.Text;
			if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
				textBoxフォルダ.Text = folderBrowserDialog1.SelectedPath;
		}

		private void button実行_Click(object sender, System.EventArgs e)
		{
			try
			{
				bool ret;
				string sフォルダ = textBoxフォルダ.Text.Trim();
				if (sフォルダ == "" || System.IO.Directory.Exists(sフォルダ) == false)
				{
					MessageBox.Show("フォルダが存在しません。\n", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				// Trailing separators are trimmed so that, for example, a typed D:\ becomes D:\
				// followed by 共定.DIR_バックアップ, with no doubled backslash.
				sフォルダ = sフォルダ.TrimEnd('\\', '/') + "\\" + 共定.DIR_バックアップ;
				if (Msタイトル == 共定.画面_復元)
					ret = 復元処理(sフォルダ);
				else
					ret = バックアップ処理(sフォルダ);
				// Reset once here, after either method returns, which covers every return path of
				// both.
				Cursor.Current = Cursors.Default;
				// Only a completed backup or restore moves on; a false result leaves this screen
				// with the folder still typed.
				if (ret && event画面遷移 != null)
				{
					event画面遷移(this, e);
				}
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(this.Name + "button実行_Click", ex.Message);
			}
		}

		private void button戻る_Click(object sender, System.EventArgs e)
		{
			if (event画面遷移_キャンセル != null)
			{
				event画面遷移_キャンセル(this, e);
			}
		}
		#endregion
	}
}
