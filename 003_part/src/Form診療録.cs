using System;
using System.Drawing;
using System.Windows.Forms;
using KarteControl;

namespace 電子カルテ
{
	/// <summary>
	/// Form診療録: the chart window of a session (the chart text UserControl診療); the owner of the session's
	/// other windows, which Form診療メニュー creates.
	/// </summary>
	public class Form診療録 : KarteControl.KarteForm
	{
		public UserControl診療 userControl診療1;

		public Form診療録()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.userControl診療1 = new 電子カルテ.UserControl診療();
			this.SuspendLayout();
			// 
			// userControl診療1
			// 
			this.userControl診療1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userControl診療1.Name = "userControl診療1";
			this.userControl診療1.TabIndex = 0;
			// 
			// Form診療録
			// 
			this.ClientSize = new System.Drawing.Size(464, 472);
			this.Controls.Add(this.userControl診療1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "Form診療録";
			this.ShowInTaskbar = false;
			this.Text = "診療録";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary> adds the picture left on the clipboard by the diagram to the end of the chart text </summary>
		public void Add()
		{
			this.userControl診療1.richInkTextBox1.Add();
		}
	}
}
