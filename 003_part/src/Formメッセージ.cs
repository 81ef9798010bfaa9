using System;
using System.Drawing;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// Formメッセージ: a modeless "please wait" notice, shown while the caller works on.
	/// </summary>
	public class Formメッセージ : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelメッセージ;

		public Formメッセージ()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.labelメッセージ = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelメッセージ
			// 
			this.labelメッセージ.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.labelメッセージ.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelメッセージ.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelメッセージ.Name = "labelメッセージ";
			this.labelメッセージ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Formメッセージ
			// 
			this.ClientSize = new System.Drawing.Size(360, 120);
			this.ControlBox = false;
			this.Controls.Add(this.labelメッセージ);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "Formメッセージ";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion

		public string メッセージ
		{
			set { labelメッセージ.Text = value; }
		}

		// The caller goes on working on this thread straight after Show, so the notice is painted at once.
		protected override void SetVisibleCore(bool value)
		{
			base.SetVisibleCore(value);
			if (value) this.Refresh();
		}
	}
}
