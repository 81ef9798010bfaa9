/*
 * Hosts a medical-document control that fills the whole form. It exposes the control's three ID
 * values as read-only properties and forwards Lock to the control's ReadOnly. In layout processing
 * mode the control starts read-only. On Load it is initialized with a fixed screen name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace 電子カルテ
{
	public class Form医療文書 : KarteControl.KarteForm
	{
		private UserControl医療文書 userControl医療文書1;
		private System.ComponentModel.Container components = null;
		private bool _Lock = false;

		public Form医療文書()
		{
			InitializeComponent();

			// This runs after InitializeComponent, which sets ReadOnly to false, so layout mode
			// overrides that default; a later Lock assignment can change it again.
			if(共変.環境.処理モード == "レイアウト")
			{
				userControl医療文書1.ReadOnly = true;
			}
		}

		public Form医療文書(System.Windows.Forms.Form owner)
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
			this.userControl医療文書1 = new UserControl医療文書();
			this.SuspendLayout();
			// 
			// userControl医療文書1
			// 
			this.userControl医療文書1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userControl医療文書1.Location = new System.Drawing.Point(0, 0);
			this.userControl医療文書1.Name = "userControl医療文書1";
			this.userControl医療文書1.ReadOnly = false;
			this.userControl医療文書1.Size = new System.Drawing.Size(496, 533);
			this.userControl医療文書1.TabIndex = 19;
			this.userControl医療文書1.文書ID = "";
			this.userControl医療文書1.紹介状ID = "";
			this.userControl医療文書1.診断書ID = "";
			// 
			// Form医療文書
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(496, 533);
			this.Controls.Add(this.userControl医療文書1);
			this.KeyPreview = true;
			this.Name = "Form医療文書";
			this.ShowInTaskbar = false;
			this.Text = "医療文書";
			this.Load += new System.EventHandler(this.Form医療文書_Load);
			this.ResumeLayout(false);

		}

		#region プロパティ

		public string 紹介状ID
		{
			get
			{
				return userControl医療文書1.紹介状ID;
			}
		}

		public string 診断書ID
		{
			get
			{
				return userControl医療文書1.診断書ID;
			}
		}

		public string 文書ID
		{
			get
			{
				return userControl医療文書1.文書ID;
			}
		}

		public bool Lock
		{
			get
			{
				return _Lock;
			}
			set
			{
				_Lock = value;
				userControl医療文書1.ReadOnly = Lock;
			}
		}

		#endregion

		private void Form医療文書_Load(object sender, System.EventArgs e)
		{
			// The public 初期処理 lets a caller pass a different screen name.
			userControl医療文書1.初期処理("医療文書画面");
		}

		public void 初期処理(string s画面名)
		{
			userControl医療文書1.初期処理(s画面名);
		}

	}
}
