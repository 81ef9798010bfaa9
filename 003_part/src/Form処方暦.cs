/*
 * Hosts one docked UserControl処方歴 and passes initialization screen names on to it. The Lock
 * property is mirrored into the control's ReadOnly flag. The control's OnDO_Click event is relayed
 * to the linked Formオーダー's DOオーダ追加, but only when a Formオーダー has been assigned.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Ink;

namespace 電子カルテ
{
	/// <summary>
	/// Form処方暦 の概要の説明です。
	/// </summary>
	public class Form処方暦 : KarteControl.KarteForm
	{
		#region フィールド
		private UserControl処方歴 userControl処方歴1;

		#endregion
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form処方暦()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Chains to the parameterless constructor, so the child control exists before Owner is
		/// assigned.
		/// </summary>
		public Form処方暦(System.Windows.Forms.Form owner)
			: this()
		{
			this.Owner = owner;
		}

		#region フィールド
		private Formオーダー _frmオーダー = null;
		public Formオーダー frmオーダー 
		{
			set{ _frmオーダー = value; }
			get{ return _frmオーダー; }
		}
		private bool _Lock = false;
		#endregion

		#region プロパティ
		public bool Lock
		{	
			set
			{
				_Lock = value;
				// The lock is pushed straight into the control, so the form and its control always
				// agree on whether editing is allowed.
				this.userControl処方歴1.ReadOnly = _Lock;
			}
			get{ return _Lock;}
		}
		#endregion


		public override void Init()
		{
			// Init always uses the fixed screen name "処方歴画面", while 初期処理 lets the caller choose
			// the name.
			userControl処方歴1.初期処理("処方歴画面");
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

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナサポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.userControl処方歴1 = new UserControl処方歴();
			this.SuspendLayout();
			// 
			// userControl処方歴1
			// 
			this.userControl処方歴1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userControl処方歴1.Location = new System.Drawing.Point(0, 0);
			this.userControl処方歴1.Name = "userControl処方歴1";
			this.userControl処方歴1.Size = new System.Drawing.Size(292, 273);
			this.userControl処方歴1.TabIndex = 27;
			this.userControl処方歴1.OnDO_Click += new UserControl処方歴.ButtonHandler(this.userControl処方歴1_OnDO_Click);
			// 
			// Form処方暦
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Controls.Add(this.userControl処方歴1);
			this.Name = "Form処方暦";
			this.ShowInTaskbar = false;
			this.Text = "処方暦";
			this.ResumeLayout(false);

		}
		#endregion
		public void 初期処理(string s画面名)
		{
			userControl処方歴1.初期処理(s画面名);
		}
	
	private void userControl処方歴1_OnDO_Click()
	{
		// The order form is optional; if frmオーダー was never set, a DO click does nothing.
		if (this._frmオーダー != null)
		{
			this._frmオーダー.DOオーダ追加();
		}
	}
	}
}
