/*
 * Key-registration dialog whose two text boxes are filled once, at construction. The only path to
 * DialogResult.OK runs through button登録_Click, where the trimmed key must pass both the match and
 * the store step. キャンセル or Escape closes it with Cancel.
 */
using System;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// FormProduct: licence-key registration. Shows this machine's registration key (共通処理.登録キー作成) and the
	/// product key registered so far; a product key typed in is registered (共通処理.プロダクトキー登録) only when
	/// 共通処理.プロダクトキーマッチング accepts it for this machine, else it is refused and nothing is written.
	/// </summary>
	public class FormProduct : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label登録キー;
		private System.Windows.Forms.TextBox textBox登録キー;
		private System.Windows.Forms.Label labelプロダクトキー;
		private System.Windows.Forms.TextBox textBoxプロダクトキー;
		private System.Windows.Forms.Button button登録;
		private System.Windows.Forms.Button buttonキャンセル;

		public FormProduct()
		{
			InitializeComponent();
			this.textBox登録キー.Text = 共通処理.登録キー作成();
			this.textBoxプロダクトキー.Text = 共通処理.登録済プロダクトキー取得();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.label登録キー = new System.Windows.Forms.Label();
			this.textBox登録キー = new System.Windows.Forms.TextBox();
			this.labelプロダクトキー = new System.Windows.Forms.Label();
			this.textBoxプロダクトキー = new System.Windows.Forms.TextBox();
			this.button登録 = new System.Windows.Forms.Button();
			this.buttonキャンセル = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label登録キー
			// 
			this.label登録キー.Location = new System.Drawing.Point(16, 16);
			this.label登録キー.Name = "label登録キー";
			this.label登録キー.Size = new System.Drawing.Size(320, 16);
			this.label登録キー.Text = "登録キー";
			// 
			// textBox登録キー
			// 
			this.textBox登録キー.Location = new System.Drawing.Point(16, 36);
			this.textBox登録キー.Name = "textBox登録キー";
			this.textBox登録キー.ReadOnly = true;
			this.textBox登録キー.Size = new System.Drawing.Size(320, 20);
			this.textBox登録キー.TabStop = false;
			// 
			// labelプロダクトキー
			// 
			this.labelプロダクトキー.Location = new System.Drawing.Point(16, 68);
			this.labelプロダクトキー.Name = "labelプロダクトキー";
			this.labelプロダクトキー.Size = new System.Drawing.Size(320, 16);
			this.labelプロダクトキー.Text = "プロダクトキー";
			// 
			// textBoxプロダクトキー
			// 
			this.textBoxプロダクトキー.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.textBoxプロダクトキー.Location = new System.Drawing.Point(16, 88);
			this.textBoxプロダクトキー.Name = "textBoxプロダクトキー";
			this.textBoxプロダクトキー.Size = new System.Drawing.Size(320, 20);
			this.textBoxプロダクトキー.TabIndex = 0;
			// 
			// button登録
			// 
			this.button登録.Location = new System.Drawing.Point(56, 124);
			this.button登録.Name = "button登録";
			this.button登録.Size = new System.Drawing.Size(112, 32);
			this.button登録.TabIndex = 1;
			this.button登録.Text = "登録";
			this.button登録.Click += new System.EventHandler(this.button登録_Click);
			// 
			// buttonキャンセル
			// 
			this.buttonキャンセル.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonキャンセル.Location = new System.Drawing.Point(192, 124);
			this.buttonキャンセル.Name = "buttonキャンセル";
			this.buttonキャンセル.Size = new System.Drawing.Size(112, 32);
			this.buttonキャンセル.TabIndex = 2;
			this.buttonキャンセル.Text = "キャンセル";
			// 
			// FormProduct
			// 
			this.AcceptButton = this.button登録;
			this.CancelButton = this.buttonキャンセル;
			this.ClientSize = new System.Drawing.Size(352, 172);
			this.Controls.Add(this.label登録キー);
			this.Controls.Add(this.textBox登録キー);
			this.Controls.Add(this.labelプロダクトキー);
			this.Controls.Add(this.textBoxプロダクトキー);
			this.Controls.Add(this.button登録);
			this.Controls.Add(this.buttonキャンセル);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormProduct";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ライセンスキー登録";
			this.ResumeLayout(false);
		}
		#endregion

		private void button登録_Click(object sender, System.EventArgs e)
		{
			// Leading and trailing spaces are removed, and the same trimmed string goes to both
			// the check and the store.
			string key = this.textBoxプロダクトキー.Text.Trim();
			if (共通処理.プロダクトキーマッチング(key) == false)
			{
				MessageBox.Show("プロダクトキーが正しくありません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (共通処理.プロダクトキー登録(key) == false)
			{
				MessageBox.Show("プロダクトキーを登録できませんでした。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			MessageBox.Show("プロダクトキーを登録しました。", this.Text);
			// Setting DialogResult closes the modal dialog; both failure paths return without it,
			// so the user can try again.
			this.DialogResult = DialogResult.OK;
		}
	}
}
