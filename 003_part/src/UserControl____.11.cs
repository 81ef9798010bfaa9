using System;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// UserControl問診入力: a shell for now (the questionnaire screen is a later issue); its 戻る button leaves the screen.
	/// </summary>
	public class UserControl問診入力 : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button button戻る;
		public System.EventHandler event画面遷移;

		public bool EditMode { get; set; }
		public int Tab { get; set; }

		public void 初期処理()
		{
		}

		public UserControl問診入力()
		{
			this.button戻る = new System.Windows.Forms.Button();
			this.button戻る.Location = new System.Drawing.Point(16, 16);
			this.button戻る.Size = new System.Drawing.Size(112, 32);
			this.button戻る.Text = "戻る";
			this.button戻る.Click += new System.EventHandler(this.button戻る_Click);
			this.Controls.Add(this.button戻る);
			this.Name = "UserControl問診入力";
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
