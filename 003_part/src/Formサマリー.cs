/*
 * Hosts a UserControlサマリ and passes initialization, writing and the read-only Lock flag through to
 * it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using KarteControl;

namespace 電子カルテ
{
	public class Formサマリー : KarteForm
	{
		private UserControlサマリ userControlサマリ1;

		private bool _Lock = false;
		private System.ComponentModel.Container components = null;

		public Formサマリー()
		{
			InitializeComponent();
		}

		public Formサマリー( System.Windows.Forms.Form owner ):this()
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
            this.userControlサマリ1 = new 電子カルテ.UserControlサマリ();
            this.SuspendLayout();
            // 
            // userControlサマリ1
            // 
            this.userControlサマリ1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlサマリ1.Location = new System.Drawing.Point(0, 0);
            this.userControlサマリ1.Name = "userControlサマリ1";
            this.userControlサマリ1.ReadOnly = false;
            this.userControlサマリ1.Size = new System.Drawing.Size(336, 269);
            this.userControlサマリ1.TabIndex = 0;
            this.userControlサマリ1.プロブレム追加 = "";
            // 
            // Formサマリー
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(336, 269);
            this.Controls.Add(this.userControlサマリ1);
            this.KeyPreview = true;
            this.Name = "Formサマリー";
            this.ShowInTaskbar = false;
            this.Text = "サマリー";
            this.ResumeLayout(false);

        }

		public bool Lock
		{
			get { return _Lock; }
			set 
			{ 
				_Lock = value;
				this.userControlサマリ1.ReadOnly = _Lock;
			}
		}
		
		public override void Init()
		{
            this.userControlサマリ1.初期処理("サマリ画面");
		}

		public void 初期処理( string s画面名)
		{
            this.userControlサマリ1.初期処理(s画面名);
		}

		/// <summary>
		/// Passes the flag straight to the control. Unlike the order form, this method does not
		/// check Lock first.
		/// </summary>
		public void writeサマリ( bool VblFile書込Flg)
		{
			this.userControlサマリ1.writeサマリ(VblFile書込Flg);
		}

		/// <summary>
		/// Puts the new name on its own line in front of the existing text, so the newest comes
		/// first. Starting from an empty value, adding "A" and then "B" gives "B\nA\n".
		/// </summary>
		public void プロブレム追加(string s病名)
		{
			this.userControlサマリ1.プロブレム追加 = s病名 +"\n"+ this.userControlサマリ1.プロブレム追加;
		}
	}
}
