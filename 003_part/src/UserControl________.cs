using System;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// UserControlバックアップ復元: a shell for now (backup and restore is a later issue); its 戻る button leaves the screen.
	/// </summary>
	public class UserControlバックアップ復元 : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button button戻る;
		public System.EventHandler event画面遷移;
		public System.EventHandler event画面遷移_キャンセル;

		public void 初期処理(string Vsタイトル)
		{
		}

		public UserControlバックアップ復元()
		{
			this.button戻る = new System.Windows.Forms.Button();
			this.button戻る.Location = new System.Drawing.Point(16, 16);
			this.button戻る.Size = new System.Drawing.Size(112, 32);
			this.button戻る.Text = "戻る";
			this.button戻る.Click += new System.EventHandler(this.button戻る_Click);
			this.Controls.Add(this.button戻る);
			this.Name = "UserControlバックアップ復元";
		}

		private void button戻る_Click(object sender, System.EventArgs e)
		{
			if (event画面遷移_キャンセル != null)
			{
				event画面遷移_キャンセル(this, e);
			}
		}
	}
}
