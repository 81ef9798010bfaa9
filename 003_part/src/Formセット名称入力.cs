/*
 * Modal name prompt: the caller fills the list of existing names and sets the position before
 * showing, then reads セット名称 after OK. The box's text is returned, whether it was typed or picked.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// Formセット名称入力: asks for the name of a patient order set; the existing names are offered.
	/// </summary>
	public class Formセット名称入力 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label名称;
		private System.Windows.Forms.ComboBox comboBox名称;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonキャンセル;

		public Formセット名称入力()
		{
			InitializeComponent();
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.label名称 = new System.Windows.Forms.Label();
			this.comboBox名称 = new System.Windows.Forms.ComboBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonキャンセル = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label名称
			// 
			this.label名称.Location = new System.Drawing.Point(16, 16);
			this.label名称.Name = "label名称";
			this.label名称.Size = new System.Drawing.Size(320, 16);
			this.label名称.Text = "セット名称";
			// 
			// comboBox名称
			// 
			this.comboBox名称.Location = new System.Drawing.Point(16, 36);
			this.comboBox名称.MaxDropDownItems = 20;
			this.comboBox名称.MaxLength = 50;
			this.comboBox名称.Name = "comboBox名称";
			this.comboBox名称.Size = new System.Drawing.Size(320, 20);
			this.comboBox名称.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(56, 72);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(112, 32);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			// 
			// buttonキャンセル
			// 
			this.buttonキャンセル.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonキャンセル.Location = new System.Drawing.Point(192, 72);
			this.buttonキャンセル.Name = "buttonキャンセル";
			this.buttonキャンセル.Size = new System.Drawing.Size(112, 32);
			this.buttonキャンセル.TabIndex = 2;
			this.buttonキャンセル.Text = "キャンセル";
			// 
			// Formセット名称入力
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonキャンセル;
			this.ClientSize = new System.Drawing.Size(352, 120);
			this.Controls.Add(this.label名称);
			this.Controls.Add(this.comboBox名称);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonキャンセル);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Formセット名称入力";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "セット名称を入力してください。";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary> where the dialog opens (screen coordinates) </summary>
		public Point Position
		{
			set { this.Location = value; }
		}

		/// <summary> the set names already registered </summary>
		public ArrayList 名称Array
		{
			set
			{
				this.comboBox名称.Items.Clear();
				// A null list just leaves the drop-down empty.
				if (value != null) this.comboBox名称.Items.AddRange(value.ToArray());
			}
		}

		public string セット名称
		{
			get { return this.comboBox名称.Text; }
		}
	}
}
