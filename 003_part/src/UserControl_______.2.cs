using System;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// UserControl追記カルテ選択: a shell for now (picking the chart for an addendum is a later issue); its 戻る button leaves the screen.
	/// </summary>
	public class UserControl追記カルテ選択 : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button button戻る;
		public System.EventHandler event画面遷移ＯＫ;
		public System.EventHandler event画面遷移キャンセル;

		/// <summary> the chart picked ("" when none) </summary>
		public string 選択カルテNO
		{
			get { return ""; }
		}

		public void 初期処理(string Vsタイトル)
		{
		}

		public UserControl追記カルテ選択()
		{
			this.button戻る = new System.Windows.Forms.Button();
			this.button戻る.Location = new System.Drawing.Point(16, 16);
			this.button戻る.Size = new System.Drawing.Size(112, 32);
			this.button戻る.Text = "戻る";
			this.button戻る.Click += new System.EventHandler(this.button戻る_Click);
			this.Controls.Add(this.button戻る);
			this.Name = "UserControl追記カルテ選択";
		}

		private void button戻る_Click(object sender, System.EventArgs e)
		{
			if (event画面遷移キャンセル != null)
			{
				event画面遷移キャンセル(this, e);
			}
		}
	}
}
