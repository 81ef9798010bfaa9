/*
 * Hosts a patient-attribute control that fills the form. Lock forwards the read-only state to the
 * control, and LayoutPattern converts an integer into the control's layout enum. Init initializes
 * the control with a fixed screen name and sets the title. write患者属性 forwards its flag to the
 * control unchanged.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace 電子カルテ
{
	public class Form患者属性 : KarteControl.KarteForm
	{
		private UserControl患者属性 userControl患者属性1;
		private System.ComponentModel.Container components = null;
		private bool _Lock = false;
		public Form患者属性()
		{
			InitializeComponent();
		}

		public Form患者属性(System.Windows.Forms.Form owner)
			:this()
		{
			this.Owner = owner;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.userControl患者属性1 = new UserControl患者属性();
			this.SuspendLayout();
			// 
			// userControl患者属性1
			// 
			this.userControl患者属性1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userControl患者属性1.LayoutPattern = UserControl患者属性.enumLayout.W1H6;
			this.userControl患者属性1.Location = new System.Drawing.Point(0, 0);
			this.userControl患者属性1.Name = "userControl患者属性1";
			this.userControl患者属性1.ReadOnly = false;
			this.userControl患者属性1.Size = new System.Drawing.Size(292, 273);
			this.userControl患者属性1.TabIndex = 0;
			// 
			// Form患者属性
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Controls.Add(this.userControl患者属性1);
			this.Name = "Form患者属性";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}

		#region プロパティ

		public bool Lock
		{
			get
			{
				return _Lock;
			}
			set
			{
				_Lock = value;
				userControl患者属性1.ReadOnly = _Lock;
			}
		}

		public int LayoutPattern
		{
			get
			{
				return (int)userControl患者属性1.LayoutPattern;
			}
			set
			{
				// 0 maps to W1H6, 1 to W2H3, 2 to W3H2 and 3 to W6H1; any other value is ignored
				// and the current layout stays as it is.
				switch(value)
				{
					case 0:
						userControl患者属性1.LayoutPattern = UserControl患者属性.enumLayout.W1H6;
						break;
					case 1:
						userControl患者属性1.LayoutPattern = UserControl患者属性.enumLayout.W2H3;
						break;
					case 2:
						userControl患者属性1.LayoutPattern = UserControl患者属性.enumLayout.W3H2;
						break;
					case 3:
						userControl患者属性1.LayoutPattern = UserControl患者属性.enumLayout.W6H1;
						break;
				}
			}
		}

		#endregion

		public override void Init()
		{
			userControl患者属性1.初期処理("患者属性画面");
			// The title is set only after the control has been initialized.
			this.Text = "患者属性";
		}

		/// <summary>
		/// 初期処理
		/// </summary>
		public void 初期処理(string s画面名)
		{
			userControl患者属性1.初期処理(s画面名);
		}

		public void write患者属性(bool VblFile書込Flg)
		{
			userControl患者属性1.write患者属性(VblFile書込Flg);
		}
	}
}
