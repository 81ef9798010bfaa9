using System;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// UserControlセットORDER: a shell for now (the order-set maintenance is a later issue); its 戻る button leaves the screen.
	/// </summary>
	public class UserControlセットORDER : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button button戻る;
		public System.EventHandler event画面遷移;

		public void 初期処理(string Vsタイトル)
		{
		}

		public UserControlセットORDER()
		{
			this.button戻る = new System.Windows.Forms.Button();
			this.button戻る.Location = new System.Drawing.Point(16, 16);
			this.button戻る.Size = new System.Drawing.Size(112, 32);
			this.button戻る.Text = "戻る";
			this.button戻る.Click += new System.EventHandler(this.button戻る_Click);
			this.Controls.Add(this.button戻る);
			this.Name = "UserControlセットORDER";
		}

		private void button戻る_Click(object sender, System.EventArgs e)
		{
			if (event画面遷移 != null)
			{
				event画面遷移(this, e);
			}
		}
	}
}
