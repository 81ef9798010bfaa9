using System;
using System.Drawing;
using System.Windows.Forms;

namespace 電子カルテ.print
{
	/// <summary>
	/// テンプレート選択画面: 帳票のテンプレート一覧から印刷に使う一つを選びます。
	/// The Default entry is selected at first; a double click or OK closes with OK.
	/// </summary>
	public class PrintWord11TemplateList : Form
	{
		private ListBox lstTemplate = new ListBox();
		private Button btnOK = new Button();
		private Button btnCancel = new Button();
		private Word11Setting selected = null;

		public PrintWord11TemplateList()
		{
			this.Text = "テンプレートの選択";
			this.ClientSize = new Size(320, 240);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.lstTemplate.SetBounds(8, 8, 304, 188);
			this.lstTemplate.DoubleClick += new EventHandler(this.btnOK_Click);
			this.btnOK.Text = "OK";
			this.btnOK.SetBounds(152, 204, 76, 28);
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.SetBounds(236, 204, 76, 28);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { this.lstTemplate, this.btnOK, this.btnCancel });
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
		}

		/// <summary>
		/// 選択肢とするテンプレート一覧を設定します。
		/// </summary>
		public void setList(Word11Settings settings)
		{
			this.lstTemplate.Items.Clear();
			foreach (Word11Setting s in settings)
			{
				if (s == null) continue;
				this.lstTemplate.Items.Add(s);
				if (s.Default && this.lstTemplate.SelectedIndex < 0) this.lstTemplate.SelectedItem = s;
			}
		}

		/// <summary>
		/// OKで選ばれたテンプレートを返します。選ばれていなければnullです。
		/// </summary>
		public Word11Setting getSelectedItem()
		{
			return this.selected;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			this.selected = this.lstTemplate.SelectedItem as Word11Setting;
			if (this.selected == null) return;
			this.DialogResult = DialogResult.OK;
		}
	}
}
