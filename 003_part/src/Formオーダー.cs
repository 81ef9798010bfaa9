/*
 * Hosts one UserControlオーダ that fills the form and forwards calls to it. The Lock flag puts the
 * control into read-only and 閲覧 mode, and it also makes writeオーダ and DOオーダ追加 return without doing
 * anything. The control's two patient-set events are relayed to this form's own events, so callers
 * subscribe on the form rather than on the embedded control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using KarteControl;
namespace 電子カルテ
{
	public class Formオーダー : KarteForm
	{
		private UserControlオーダ userControlオーダ1;
		public delegate void SetTourokuHandler( string sセット名称 );
		public delegate ArrayList GetMeishouHandler();
		private SetTourokuHandler _患者セットClick;
		private GetMeishouHandler _患者セット名称取得;

        private bool _Lock = false;

        private System.ComponentModel.Container components = null;

		public Formオーダー()
		{
			InitializeComponent();
		}

		public Formオーダー( System.Windows.Forms.Form owner ):this()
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
            this.userControlオーダ1 = new 電子カルテ.UserControlオーダ();
            this.SuspendLayout();
            // 
            // userControlオーダ1
            // 
            this.userControlオーダ1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlオーダ1.Location = new System.Drawing.Point(0, 0);
            this.userControlオーダ1.Name = "userControlオーダ1";
            this.userControlオーダ1.ReadOnly = false;
            this.userControlオーダ1.Size = new System.Drawing.Size(568, 413);
            this.userControlオーダ1.TabIndex = 0;
            this.userControlオーダ1.セットモード = false;
            this.userControlオーダ1.問診 = false;
            this.userControlオーダ1.閲覧 = false;
            this.userControlオーダ1.On患者セット_Click += new 電子カルテ.UserControlオーダ.SetTourokuHandler(this.userControlオーダ1_On患者セット_Click);
            this.userControlオーダ1.On患者セット_名称取得 += new 電子カルテ.UserControlオーダ.GetMeishouHandler(this.userControlオーダ1_On患者セット_名称取得);
            // 
            // Formオーダー
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(568, 413);
            this.Controls.Add(this.userControlオーダ1);
            this.Name = "Formオーダー";
            this.ShowInTaskbar = false;
            this.Text = "オーダー入力";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Setting true turns on the control's ReadOnly and 閲覧 together, and setting false clears
        /// both, so the two settings always follow this flag.
        /// </summary>
        public bool Lock
        {
            get { return _Lock; }
            set
            {
                _Lock = value;
                this.userControlオーダ1.ReadOnly = _Lock;
                this.userControlオーダ1.閲覧 = _Lock ;
            }
        }

        public event SetTourokuHandler On患者セットClick
        {
            add { _患者セットClick += value; }
            remove { _患者セットClick -= value; }
        }
        public event GetMeishouHandler On患者セット名称取得
        {
            add { _患者セット名称取得 += value; }
            remove { _患者セット名称取得 -= value; }
        }

        public override void Init()
        {
            this.userControlオーダ1.初期処理("オーダ画面");
        }

        public void 初期処理(string s画面名)
        {
            this.userControlオーダ1.初期処理(s画面名);
        }

        /// <summary>
        /// While locked this returns early, so a locked form never reaches the control's write
        /// step.
        /// </summary>
        public void writeオーダ( bool VblFile書込Flg )
        {
            if (_Lock)
            {
                return;
            }
            this.userControlオーダ1.writeオーダ(VblFile書込Flg );
        }
        public void マスタ関連再設定()
        {
            this.userControlオーダ1.マスタ関連再設定();
        }
        public void DOオーダ追加()
        {
            if (_Lock)
            {
                return;
            }
            this.userControlオーダ1.DOオーダ追加();
        }
        /// <summary>
        /// Passes the set name on to the form's subscribers; if none are attached, the click is
        /// dropped.
        /// </summary>
        private void userControlオーダ1_On患者セット_Click(string sセット名称)
        {
            if (_患者セットClick != null)
            {
                _患者セットClick(sセット名称);
            }
        }

        /// <summary>
        /// Returns whatever the subscriber returns, or a new empty ArrayList when no handler is
        /// attached, so that case gives the control an empty list instead of null.
        /// </summary>
        private ArrayList userControlオーダ1_On患者セット_名称取得()
        {
            if (_患者セット名称取得 != null)
            {
                return _患者セット名称取得();
            }
            return new ArrayList();
        }


    }
}
