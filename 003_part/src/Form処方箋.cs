/*
 * Print-options dialog: the caller reads 備考, 日付フラグ and 使用日 after it closes, and the date picker is
 * enabled only while the check box is ticked.
 */
using System;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// Form処方箋: asks, before a prescription is printed, for its remark (備考, several lines) and, when the
	/// period of use is to be printed, for the date of use (和暦, e.g. 平成18年04月01日). OK prints, キャンセル does not.
	/// </summary>
	public class Form処方箋 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label備考;
		private System.Windows.Forms.TextBox textBox備考;
		private System.Windows.Forms.CheckBox checkBox使用日;
		private System.Windows.Forms.DateTimePicker dateTimePicker使用日;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonキャンセル;

		public Form処方箋()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.label備考 = new System.Windows.Forms.Label();
			this.textBox備考 = new System.Windows.Forms.TextBox();
			this.checkBox使用日 = new System.Windows.Forms.CheckBox();
			this.dateTimePicker使用日 = new System.Windows.Forms.DateTimePicker();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonキャンセル = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label備考
			// 
			this.label備考.Location = new System.Drawing.Point(16, 16);
			this.label備考.Name = "label備考";
			this.label備考.Size = new System.Drawing.Size(320, 16);
			this.label備考.Text = "備考";
			// 
			// textBox備考
			// 
			this.textBox備考.AcceptsReturn = true;
			this.textBox備考.Location = new System.Drawing.Point(16, 36);
			this.textBox備考.Multiline = true;
			this.textBox備考.Name = "textBox備考";
			this.textBox備考.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox備考.Size = new System.Drawing.Size(320, 96);
			this.textBox備考.TabIndex = 0;
			// 
			// checkBox使用日
			// 
			this.checkBox使用日.Location = new System.Drawing.Point(16, 144);
			this.checkBox使用日.Name = "checkBox使用日";
			this.checkBox使用日.Size = new System.Drawing.Size(150, 24);
			this.checkBox使用日.TabIndex = 1;
			this.checkBox使用日.Text = "使用期間（まで）";
			this.checkBox使用日.CheckedChanged += new System.EventHandler(this.checkBox使用日_CheckedChanged);
			// 
			// dateTimePicker使用日
			// 
			this.dateTimePicker使用日.Enabled = false;
			this.dateTimePicker使用日.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker使用日.Location = new System.Drawing.Point(176, 144);
			this.dateTimePicker使用日.Name = "dateTimePicker使用日";
			this.dateTimePicker使用日.Size = new System.Drawing.Size(160, 20);
			this.dateTimePicker使用日.TabIndex = 2;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(56, 184);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(112, 32);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			// 
			// buttonキャンセル
			// 
			this.buttonキャンセル.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonキャンセル.Location = new System.Drawing.Point(192, 184);
			this.buttonキャンセル.Name = "buttonキャンセル";
			this.buttonキャンセル.Size = new System.Drawing.Size(112, 32);
			this.buttonキャンセル.TabIndex = 4;
			this.buttonキャンセル.Text = "キャンセル";
			// 
			// Form処方箋
			// 
			this.CancelButton = this.buttonキャンセル;
			this.ClientSize = new System.Drawing.Size(352, 232);
			this.Controls.Add(this.label備考);
			this.Controls.Add(this.textBox備考);
			this.Controls.Add(this.checkBox使用日);
			this.Controls.Add(this.dateTimePicker使用日);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonキャンセル);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form処方箋";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "処方箋印刷";
			this.ResumeLayout(false);
		}
		#endregion

		private void checkBox使用日_CheckedChanged(object sender, System.EventArgs e)
		{
			this.dateTimePicker使用日.Enabled = this.checkBox使用日.Checked;
		}

		public string 備考
		{
			get { return this.textBox備考.Text; }
		}

		public bool 日付フラグ
		{
			get { return this.checkBox使用日.Checked; }
		}

		public string 使用日
		{
			// The picked date is formatted as yyyyMMdd, for example 20060401, and handed to
			// 共通処理.和暦変換; with the box unticked the result is an empty string.
			get { return this.checkBox使用日.Checked ? 共通処理.和暦変換(this.dateTimePicker使用日.Value.ToString("yyyyMMdd")) : ""; }
		}
	}
}
