/*
 * Wraps the chart history list control and turns its row selections and DO clicks into events on
 * this form. A selected row index is looked up in the shared 共変.カルテ履歴 array, and that entry's
 * chart number, revision number and visit date go to OnKarteSelect subscribers. The two DO events
 * are raised again with this form as sender, so listeners see the form rather than the control.
 * ListOnly and SinryoOnly store their value and push it to the control's SelectTuiki and
 * SinryoOnly settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

using KarteControl;
using 電子カルテ;

namespace 電子カルテ
{
	public class Formカルテ履歴 : KarteForm
	{
		private UserControlカルテ履歴 userControlカルテ履歴1;
		/// <summary>
		/// Carries a history entry's chart number, its revision number (N03) as sEda, and its visit
		/// date.
		/// </summary>
		public delegate void KarteSelectHandler(string sNo,string sEda,string sDate );
		private KarteSelectHandler _KarteSelect;

		private System.EventHandler _診療DO;  //診療DO
		private System.EventHandler _オーダーDO;  //オーダ/処置DO
		private System.ComponentModel.Container components = null;

		private bool _ListOnly = false;
        private bool _SinryoOnly = false;

		public Formカルテ履歴()
		{
			InitializeComponent();
		}

		public Formカルテ履歴(System.Windows.Forms.Form owner):this()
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
            this.userControlカルテ履歴1 = new 電子カルテ.UserControlカルテ履歴();
            this.SuspendLayout();
            // 
            // userControlカルテ履歴1
            // 
            this.userControlカルテ履歴1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlカルテ履歴1.Location = new System.Drawing.Point(0, 0);
            this.userControlカルテ履歴1.MaxLine = 0;
            this.userControlカルテ履歴1.Name = "userControlカルテ履歴1";
            this.userControlカルテ履歴1.SelectionColor = System.Drawing.Color.LightBlue;
            this.userControlカルテ履歴1.Size = new System.Drawing.Size(592, 181);
            this.userControlカルテ履歴1.TabIndex = 20;
            this.userControlカルテ履歴1.OnオーダーDOClick += new System.EventHandler(this.userControlカルテ履歴1_OnオーダーDOClick);
            this.userControlカルテ履歴1.On診療DOClick += new System.EventHandler(this.userControlカルテ履歴1_On診療DOClick);
            this.userControlカルテ履歴1.OnRowSelect += new 電子カルテ.UserControlカルテ履歴.RowSelectHandler(this.userControlカルテ履歴1_OnRowSelect);
            // 
            // Formカルテ履歴
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(592, 181);
            this.Controls.Add(this.userControlカルテ履歴1);
            this.MinimumSize = new System.Drawing.Size(600, 128);
            this.Name = "Formカルテ履歴";
            this.ShowInTaskbar = false;
            this.Text = "カルテ履歴";
            this.ResumeLayout(false);

        }

        public event KarteSelectHandler OnKarteSelect
		{
			add {  _KarteSelect += value; }
			remove { _KarteSelect -= value; }
		}
        public event System.EventHandler On診療DO    //診療DO
        {
            add { _診療DO += value; }
            remove { _診療DO -= value; }
        }
        public event System.EventHandler OnオーダーDO  //オーダ/処置DO
        {
            add { _オーダーDO += value; }
            remove { _オーダーDO -= value; }
        }
        public bool ListOnly
        {
            get { return _ListOnly; }
            set 
            { 
                _ListOnly = value;
                this.userControlカルテ履歴1.SelectTuiki = _ListOnly;
            }
        }

        public bool SinryoOnly
        {
            get { return _SinryoOnly; }
            set
            {
                _SinryoOnly = value;
                this.userControlカルテ履歴1.SinryoOnly = _SinryoOnly;
            }
        }


        public override void Init()
        {
            this.userControlカルテ履歴1.初期処理();
        }

        public void 初期処理()
		{
            this.userControlカルテ履歴1.初期処理();
		}

		/// <summary>
		/// Calls the sheet's click handler only when an OnKarteSelect subscriber is attached; with
		/// none, this call does nothing.
		/// </summary>
		public void 初期選択()
		{
			if (_KarteSelect != null)
			{
				this.userControlカルテ履歴1.RirekiSheet_OnClick(this,new System.EventArgs() );
			}
		}
        public void 身長体重取得()
        {
            this.userControlカルテ履歴1.GetBodyMesure();
        }
        /// <summary>
        /// Passes the row index to the control's セル保持 unchanged.
        /// </summary>
        public void セル位置維持(int selected_row)
        {
            this.userControlカルテ履歴1.セル保持(selected_row);
        }
        public void 検査画像をカルテ履歴に表示()
        {
            this.userControlカルテ履歴1.カルテ履歴_一覧表示2();
        }

        /// <summary>
        /// The row indexes 共変.カルテ履歴 directly, so it must lie inside that array's bounds. The array
        /// is not read at all when there are no subscribers.
        /// </summary>
        private void userControlカルテ履歴1_OnRowSelect( int row )
		{
			if (_KarteSelect != null)
			{
				_KarteSelect(共変.カルテ履歴[row].N02_カルテNO,共変.カルテ履歴[row].N03_修正NO,共変.カルテ履歴[row].N04_受診日);
			}
		}

        /// <summary>
        /// Puts this form in place of the control as the sender and keeps the original EventArgs
        /// unchanged.
        /// </summary>
        private void userControlカルテ履歴1_On診療DOClick(object sender, EventArgs e)    //診療DO
        {
            if (_診療DO != null)
            {
                _診療DO(this, e);
            }
        }

        /// <summary>
        /// Same relay as the 診療DO handler, but for the order/treatment DO button.
        /// </summary>
        private void userControlカルテ履歴1_OnオーダーDOClick(object sender, EventArgs e)  //オーダ/処置DO
        {
            if (_オーダーDO != null)
            {
                _オーダーDO(this, e);
            }
        }
        
    }
}
