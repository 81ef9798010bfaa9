using System;
using System.Drawing;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// Form項目入力: the modal input dialog; it exchanges its data through 共変.環境.ワーク(詳細1-3).
	/// "受付…"/"伝言…" host UserControl患者受付, a "用法…"/"手技…" prompt with 分類 set hosts
	/// UserControlオーダ用法設定, and every other prompt (数量, 日数／回数, バイタル values, 時刻, 点数)
	/// gets a value box: OK returns the entry in ワーク, キャンセル leaves ワーク as it was.
	/// </summary>
	public class Form項目入力 : System.Windows.Forms.Form
	{
		private UserControl患者受付 userControl患者受付1;
		private UserControlオーダ用法設定 userControlオーダ用法設定1;
		private System.Windows.Forms.Panel panel値;
		private System.Windows.Forms.TextBox textBox値;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonキャンセル;

		private bool Mbl時刻 = false;

		/// <summary> "中央": centred on the screen; otherwise the dialog opens at the cursor </summary>
		public string 画面位置 { get; set; } = "";
		/// <summary> order class (内服, 頓服, 外用, 注射) of a 用法/手技 prompt </summary>
		public string 分類 { get; set; } = "";

		public Form項目入力()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.userControl患者受付1 = new 電子カルテ.UserControl患者受付();
			this.userControlオーダ用法設定1 = new 電子カルテ.UserControlオーダ用法設定();
			this.panel値 = new System.Windows.Forms.Panel();
			this.textBox値 = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonキャンセル = new System.Windows.Forms.Button();
			this.panel値.SuspendLayout();
			this.SuspendLayout();
			// 
			// userControl患者受付1
			// 
			this.userControl患者受付1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userControl患者受付1.Name = "userControl患者受付1";
			this.userControl患者受付1.Visible = false;
			this.userControl患者受付1.event画面遷移 += new System.EventHandler(this.panel_event画面遷移);
			// 
			// userControlオーダ用法設定1
			// 
			this.userControlオーダ用法設定1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userControlオーダ用法設定1.Name = "userControlオーダ用法設定1";
			this.userControlオーダ用法設定1.Visible = false;
			this.userControlオーダ用法設定1.event画面遷移 += new System.EventHandler(this.panel_event画面遷移);
			// 
			// panel値
			// 
			this.panel値.Controls.Add(this.textBox値);
			this.panel値.Controls.Add(this.buttonOK);
			this.panel値.Controls.Add(this.buttonキャンセル);
			this.panel値.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel値.Name = "panel値";
			this.panel値.Visible = false;
			// 
			// textBox値
			// 
			this.textBox値.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.textBox値.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.textBox値.Location = new System.Drawing.Point(16, 16);
			this.textBox値.MaxLength = 10;
			this.textBox値.Name = "textBox値";
			this.textBox値.Size = new System.Drawing.Size(248, 26);
			this.textBox値.TabIndex = 0;
			this.textBox値.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(16, 56);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(112, 32);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonキャンセル
			// 
			this.buttonキャンセル.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonキャンセル.Location = new System.Drawing.Point(152, 56);
			this.buttonキャンセル.Name = "buttonキャンセル";
			this.buttonキャンセル.Size = new System.Drawing.Size(112, 32);
			this.buttonキャンセル.TabIndex = 2;
			this.buttonキャンセル.Text = "キャンセル";
			// 
			// Form項目入力
			// 
			this.ClientSize = new System.Drawing.Size(280, 104);
			this.Controls.Add(this.panel値);
			this.Controls.Add(this.userControlオーダ用法設定1);
			this.Controls.Add(this.userControl患者受付1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form項目入力";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.Form項目入力_Load);
			this.panel値.ResumeLayout(false);
			this.panel値.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		private void Form項目入力_Load(object sender, System.EventArgs e)
		{
			int Li_X原位置 = 0;
			int Li_Y原位置 = 0;
			try
			{
				if (this.Text.StartsWith("受付") || this.Text.StartsWith("伝言"))
				{
					// Closing the window without a button counts as キャンセル.
					共変.環境.ワーク = "NG";
					this.ClientSize = new System.Drawing.Size(384, 216);
					this.userControl患者受付1.初期処理(this.Text.Substring(0, 2));
					this.userControl患者受付1.Visible = true;
				}
				else if (this.分類 != "" && (this.Text.StartsWith("用法") || this.Text.StartsWith("手技")))
				{
					this.ClientSize = new System.Drawing.Size(392, 344);
					this.userControlオーダ用法設定1.表示分類 = this.分類;
					this.userControlオーダ用法設定1.Visible = true;
				}
				else
				{
					// "時刻" in ワーク詳細1 marks one time entry (HH:mm); an empty one starts at the current time.
					this.Mbl時刻 = 共変.環境.ワーク詳細1 == "時刻";
					共変.環境.ワーク詳細1 = "";
					this.textBox値.Text = 共変.環境.ワーク;
					if (this.Mbl時刻 && this.textBox値.Text == "") this.textBox値.Text = DateTime.Now.ToString("HH:mm");
					this.textBox値.SelectAll();
					this.AcceptButton = this.buttonOK;
					this.CancelButton = this.buttonキャンセル;
					this.panel値.Visible = true;
					this.ActiveControl = this.textBox値;
				}
				if (this.画面位置 == "中央")
				{
					共通処理.画面中央表示(this, ref Li_Y原位置, ref Li_X原位置, "中央");
					this.Location = new Point(Li_X原位置, Li_Y原位置);
				}
				else
				{
					this.Location = System.Windows.Forms.Cursor.Position;
				}
			}
			catch (System.Exception ex)
			{
				共通処理.ErrProc(this.Name + "Form項目入力_Load", ex.Message);
			}
		}

		private void panel_event画面遷移(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			string s値 = this.textBox値.Text.Trim();
			DateTime d;
			// The callers compute with the value, so only a number (or a time) or nothing is taken.
			if (s値 != "" && (this.Mbl時刻 ? !DateTime.TryParseExact(s値, "H:mm", null, System.Globalization.DateTimeStyles.None, out d) : !共通処理.数値チェック(s値)))
			{
				MessageBox.Show(this.Mbl時刻 ? "時刻を HH:MM で入力してください。" : "数値を入力してください。", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.textBox値.Focus();
				return;
			}
			共変.環境.ワーク = s値;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}
	}
}
