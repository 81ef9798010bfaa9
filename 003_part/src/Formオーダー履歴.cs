/*
 * Shows the orders of one past chart in a read-only UserControlオーダ and passes DO requests on to a
 * linked Formオーダー. 履歴表示 points the shared 共変.環境 chart number, branch and date at the requested
 * record, reads the order CSV and fills the control, then puts back the saved values. Both DO
 * paths do nothing until frmオーダー is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;

using KarteControl;
using 電子カルテ;

namespace 電子カルテ
{
	public class Formオーダー履歴 : KarteForm
	{
		private UserControlオーダ userControlオーダ1;
		private System.ComponentModel.Container components = null;

        private Formオーダー _frmオーダー=null;

        private bool _Lock = false;

		public Formオーダー履歴()
		{
			InitializeComponent();
		}

		public Formオーダー履歴(System.Windows.Forms.Form owner):this()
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
            this.userControlオーダ1.ReadOnly = true;
            this.userControlオーダ1.Size = new System.Drawing.Size(384, 301);
            this.userControlオーダ1.TabIndex = 19;
            this.userControlオーダ1.セットモード = false;
            this.userControlオーダ1.問診 = false;
            this.userControlオーダ1.閲覧 = false;
            this.userControlオーダ1.OnDO_Click += new 電子カルテ.UserControlオーダ.ButtonHandler(this.userControlオーダ1_OnDO_Click);
            // 
            // Formオーダー履歴
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(384, 301);
            this.Controls.Add(this.userControlオーダ1);
            this.Name = "Formオーダー履歴";
            this.ShowInTaskbar = false;
            this.Text = "オーダー履歴";
            this.ResumeLayout(false);

        }

        public Formオーダー frmオーダー
		{
			get { return _frmオーダー; }
			set { _frmオーダー = value; }
		}

        public bool Lock
        {
            get { return _Lock; }
            set
            {
                _Lock = value;
                this.userControlオーダ1.ReadOnly = _Lock ;
                this.userControlオーダ1.閲覧 = _Lock ;
            }
        }

        public override void Init()
        {
            this.userControlオーダ1.初期処理("オーダ画面");
        }

        public void 初期処理()
		{
            this.userControlオーダ1.初期処理("オーダ画面");
		}

		/// <summary>
		/// The record's three values are written into 共変.環境 before CsvRead and the control's 履歴表示
		/// run. The values saved at the start are put back afterward, so the environment ends as it
		/// was found.
		/// </summary>
		public void 履歴表示( string sNo,string sEda,string sDate )
		{
            string 保存_診療カルテNO = 共変.環境.診療カルテNO;
            string 保存_診療カルテ枝番 = 共変.環境.診療カルテ枝番;
            string 保存_診療年月日 = 共変.環境.診療年月日;
            共変.環境.診療カルテNO = sNo;
            共変.環境.診療カルテ枝番 = sEda;
            共変.環境.診療年月日 = sDate;

            共通処理F.CsvRead( (int)enumCsvFile.オーダ );
            this.userControlオーダ1.履歴表示();
            // The title ends with sDate in brackets, in whatever format the caller passed it.
            this.Text="オーダー履歴 ["+sDate+"]";
            共変.環境.診療カルテNO = 保存_診療カルテNO;
            共変.環境.診療カルテ枝番 = 保存_診療カルテ枝番;
            共変.環境.診療年月日 = 保存_診療年月日;
		}

		/// <summary>
		/// Clicks the control's all-DO button only when an order form is linked. Its
		/// EventHandler-shaped signature lets it be attached directly to a button or menu event.
		/// </summary>
		public void オーダーDO(object sender, System.EventArgs e)
		{
            if (_frmオーダー == null)
            {
                return;
            }
            this.userControlオーダ1.buttonオールDO_Click(sender,e );		
		}

        /// <summary>
        /// Raised by the control's DO button. Each DO adds the order to the linked entry form
        /// through DOオーダ追加, which returns early if that form is locked.
        /// </summary>
        private void userControlオーダ1_OnDO_Click()
        {
            if (_frmオーダー == null)
            {
                return;
            }
            _frmオーダー.DOオーダ追加();
        }
    }
}
