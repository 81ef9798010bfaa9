/*
 * Shows vital-sign data in two switchable views: an editable table control and a graph control
 * that share one position and size. Only one view is visible at a time, and the menu's two items
 * swap them. Init and 初期処理 first initialize the table, then hand its vital sheet to the graph, so
 * the graph draws from the table's data. Lock passes the read-only state to the table only.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace 電子カルテ
{
	public class Formバイタル : KarteControl.KarteForm
	{
		private UserControlバイタルグラフ userControlバイタルグラフ2;
		private System.Windows.Forms.MainMenu Table;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private UserControlバイタル userControlバイタル1;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Holds the last value given to Lock, which is also copied to the table control's
		/// ReadOnly.
		/// </summary>
		private bool _Lock = false;

		public Formバイタル()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		public Formバイタル(System.Windows.Forms.Form owner)
			:this()
		{
			this.Owner = owner;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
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

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.userControlバイタルグラフ2 = new UserControlバイタルグラフ();
			this.Table = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.userControlバイタル1 = new UserControlバイタル();
			this.SuspendLayout();
			// 
			// userControlバイタルグラフ2
			// 
			this.userControlバイタルグラフ2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.userControlバイタルグラフ2.AutoScroll = true;
			this.userControlバイタルグラフ2.BackColor = System.Drawing.SystemColors.Control;
			this.userControlバイタルグラフ2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.userControlバイタルグラフ2.Location = new System.Drawing.Point(0, 0);
			this.userControlバイタルグラフ2.Name = "userControlバイタルグラフ2";
			this.userControlバイタルグラフ2.Size = new System.Drawing.Size(414, 270);
			this.userControlバイタルグラフ2.TabIndex = 1;
			this.userControlバイタルグラフ2.Visible = false;
			// 
			// Table
			// 
			this.Table.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItem1,
			this.menuItem2});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "テーブル";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "グラフ";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// userControlバイタル1
			// 
			this.userControlバイタル1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.userControlバイタル1.AutoScrollMargin = new System.Drawing.Size(1, 1);
			this.userControlバイタル1.Location = new System.Drawing.Point(0, 0);
			this.userControlバイタル1.Name = "userControlバイタル1";
			this.userControlバイタル1.ReadOnly = false;
			this.userControlバイタル1.Size = new System.Drawing.Size(464, 300);
			this.userControlバイタル1.TabIndex = 2;
			// 
			// Formバイタル
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(464, 300);
			this.Controls.Add(this.userControlバイタル1);
			this.Controls.Add(this.userControlバイタルグラフ2);
			this.DockPadding.All = 1;
			this.Menu = this.Table;
			this.Name = "Formバイタル";
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "バイタル";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// デスクトップ コンポーネントに書き込みアクセスをするかどうかを判断する値を取得または設定します。
		/// </summary>
		public bool Lock
		{
			get
			{
				return _Lock;
			}
			set
			{
				_Lock = value;
				userControlバイタル1.ReadOnly = _Lock;
			}
		}

		#region メソッド

		/// <summary>
		/// フォームの初期処理を行います。
		/// </summary>
		public override void Init()
		{
			userControlバイタル1.初期処理();
			// This runs after the table's 初期処理 so that the sheet passed to the graph comes from an
			// initialized table.
			userControlバイタルグラフ2.VitalSheet = userControlバイタル1.GetVitalSheet();
		}

		/// <summary>
		/// Does the same steps as Init, in the same order.
		/// </summary>
		public void 初期処理()
		{
			userControlバイタル1.初期処理();
			userControlバイタルグラフ2.VitalSheet = userControlバイタル1.GetVitalSheet();
		}

		public void バイタルデータ取得()
		{
			userControlバイタル1.バイタルデータ取得();
		}

		#endregion

		#region イベント ハンドラ

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			userControlバイタルグラフ2.Visible = false;
			userControlバイタル1.Visible = true;
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			// The graph's 初期処理 runs each time this item is chosen, and before the graph is shown.
			userControlバイタルグラフ2.初期処理();
			userControlバイタル1.Visible = false;
			userControlバイタルグラフ2.Visible = true;
		}
		#endregion
	}
}
