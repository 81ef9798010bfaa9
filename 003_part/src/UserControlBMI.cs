using System;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// UserControlBMI: the chart's height (cm), weight (kg) and BMI = weight / (height in m)², computed as they are
	/// typed and written with two decimals, as the chart print writes a BMI. 初期値表示 shows the values of the
	/// current chart number in 共変.カルテ履歴, or else of its last chart (a new chart starts from the last visit's);
	/// GetBodyMesure hands the three values to the chart save through 共変.カルテ身長体重.
	/// </summary>
	public class UserControlBMI : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label身長;
		private System.Windows.Forms.TextBox textBox身長;
		private System.Windows.Forms.Label label体重;
		private System.Windows.Forms.TextBox textBox体重;
		private System.Windows.Forms.Label labelBMI;
		private System.Windows.Forms.TextBox textBoxBMI;

		public UserControlBMI()
		{
			InitializeComponent();
		}

		#region コンポーネント デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.label身長 = new System.Windows.Forms.Label();
			this.textBox身長 = new System.Windows.Forms.TextBox();
			this.label体重 = new System.Windows.Forms.Label();
			this.textBox体重 = new System.Windows.Forms.TextBox();
			this.labelBMI = new System.Windows.Forms.Label();
			this.textBoxBMI = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// label身長
			// 
			this.label身長.Location = new System.Drawing.Point(0, 4);
			this.label身長.Name = "label身長";
			this.label身長.Size = new System.Drawing.Size(52, 16);
			this.label身長.Text = "身長(cm)";
			// 
			// textBox身長
			// 
			this.textBox身長.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.textBox身長.Location = new System.Drawing.Point(52, 1);
			this.textBox身長.MaxLength = 5;
			this.textBox身長.Name = "textBox身長";
			this.textBox身長.Size = new System.Drawing.Size(44, 19);
			this.textBox身長.TabIndex = 0;
			this.textBox身長.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox身長.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// label体重
			// 
			this.label体重.Location = new System.Drawing.Point(100, 4);
			this.label体重.Name = "label体重";
			this.label体重.Size = new System.Drawing.Size(52, 16);
			this.label体重.Text = "体重(kg)";
			// 
			// textBox体重
			// 
			this.textBox体重.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.textBox体重.Location = new System.Drawing.Point(152, 1);
			this.textBox体重.MaxLength = 5;
			this.textBox体重.Name = "textBox体重";
			this.textBox体重.Size = new System.Drawing.Size(44, 19);
			this.textBox体重.TabIndex = 1;
			this.textBox体重.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBox体重.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// labelBMI
			// 
			this.labelBMI.Location = new System.Drawing.Point(200, 4);
			this.labelBMI.Name = "labelBMI";
			this.labelBMI.Size = new System.Drawing.Size(32, 16);
			this.labelBMI.Text = "BMI";
			// 
			// textBoxBMI
			// 
			this.textBoxBMI.Location = new System.Drawing.Point(232, 1);
			this.textBoxBMI.Name = "textBoxBMI";
			this.textBoxBMI.ReadOnly = true;
			this.textBoxBMI.Size = new System.Drawing.Size(56, 19);
			this.textBoxBMI.TabIndex = 2;
			this.textBoxBMI.TabStop = false;
			this.textBoxBMI.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// UserControlBMI
			// 
			this.Controls.Add(this.label身長);
			this.Controls.Add(this.textBox身長);
			this.Controls.Add(this.label体重);
			this.Controls.Add(this.textBox体重);
			this.Controls.Add(this.labelBMI);
			this.Controls.Add(this.textBoxBMI);
			this.Name = "UserControlBMI";
			this.Size = new System.Drawing.Size(296, 24);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Shows the height and weight of the chart (see the class); with no history the boxes are empty.
		/// </summary>
		public void 初期値表示()
		{
			try
			{
				共構_カルテ wkカルテ = new 共構_カルテ();
				if (共変.カルテ履歴 != null && 共変.カルテ履歴.Length > 0)
				{
					wkカルテ = 共変.カルテ履歴[共変.カルテ履歴.Length - 1];
					foreach (共構_カルテ k in 共変.カルテ履歴)
						if (k.N02_カルテNO == 共変.環境.診療カルテNO) wkカルテ = k;
				}
				textBox身長.Text = wkカルテ.N11_身長 ?? "";
				textBox体重.Text = wkカルテ.N12_体重 ?? "";
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(this.Name + "初期値表示", ex.Message);
			}
		}

		/// <summary>
		/// Puts the height, weight and BMI shown into 共変.カルテ身長体重; a height or weight that is not a number is
		/// left empty.
		/// </summary>
		public void GetBodyMesure()
		{
			共変.カルテ身長体重.N11_身長 = 数値(textBox身長.Text);
			共変.カルテ身長体重.N12_体重 = 数値(textBox体重.Text);
			共変.カルテ身長体重.N13_BMI = textBoxBMI.Text;
		}

		private static string 数値(string s)
		{
			s = s.Trim();
			return 共通処理.数値チェック(s) ? s : "";
		}

		private void textBox_TextChanged(object sender, System.EventArgs e)
		{
			string s身長 = 数値(textBox身長.Text), s体重 = 数値(textBox体重.Text);
			double 身長 = s身長 == "" ? 0 : double.Parse(s身長) / 100;
			textBoxBMI.Text = 身長 > 0 && s体重 != "" ? string.Format("{0:0.00}", double.Parse(s体重) / (身長 * 身長)) : "";
		}
	}
}
