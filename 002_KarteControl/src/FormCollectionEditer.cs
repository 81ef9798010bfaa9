// The entry editor of a multiple-choice answer (KarteConsult opens it in layout mode): one entry per line.
using System.Collections;
using System.Windows.Forms;

namespace KarteControl
{
	/// <summary>
	/// Shows the entries one per line; OK hands back the lines that aren't blank. The caller places the window, so it
	/// opens where Top and Left put it.
	/// </summary>
	public class FormCollectionEditer : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonキャンセル;

		public FormCollectionEditer()
		{
			InitializeComponent();
		}

		public string[] Items
		{
			get
			{
				// A line is dropped when nothing is left after Trim, but kept lines come back
				// untrimmed, so "  a " stays "  a ".
				ArrayList items = new ArrayList();
				foreach(string line in textBox1.Lines)
				{
					if(line.Trim() != "") items.Add(line);
				}
				return (string[])items.ToArray(typeof(string));
			}
			set
			{
				// Writes the array straight into the box, one element per line, so blank entries
				// show here until the getter filters them out.
				textBox1.Lines = value;
			}
		}

		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonキャンセル = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.AcceptsReturn = true;
			this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox1.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonOK);
			this.panel1.Controls.Add(this.buttonキャンセル);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 32);
			this.panel1.TabIndex = 1;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(72, 4);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			// 
			// buttonキャンセル
			// 
			this.buttonキャンセル.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonキャンセル.Location = new System.Drawing.Point(156, 4);
			this.buttonキャンセル.Name = "buttonキャンセル";
			this.buttonキャンセル.Size = new System.Drawing.Size(80, 24);
			this.buttonキャンセル.TabIndex = 1;
			this.buttonキャンセル.Text = "キャンセル";
			// 
			// FormCollectionEditer
			// 
			this.CancelButton = this.buttonキャンセル;
			this.ClientSize = new System.Drawing.Size(240, 200);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormCollectionEditer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "選択項目の編集";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
