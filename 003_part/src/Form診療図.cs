/*
 * Shows a single UserControl診療図 filling the window and passes Init on to it. When the control
 * raises OnExit, the form calls Add on the linked Form診療録 and empties the clipboard if such a form
 * was set through frm診療録, then closes itself. With no linked form, it only closes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using KarteControl;
using 電子カルテ;

namespace 電子カルテ
{
	/// <summary>
	/// Form診療図 の概要の説明です。
	/// </summary>
	public class Form診療図 : KarteControl.KarteForm
	{
		private UserControl診療図 userControl診療図1;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
        //親の診療録のフォーム
        private Form診療録 _frm診療録 = null;

        public Form診療図() {
            InitializeComponent();
        }
        /// <summary>
        /// Runs the parameterless constructor first, so the designer setup is done before Owner is
        /// assigned.
        /// </summary>
        public Form診療図(Form owner) : this() {
            this.Owner = owner;
        }
       
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing) {
			// InitializeComponent never creates components, so it stays null and this branch is
			// skipped.
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナのサポートに必要なメソッドです。コード エディタで
		/// このメソッドの内容を変更しないでください。
		/// </summary>
		private void InitializeComponent() {
        this.userControl診療図1 = new UserControl診療図();
        this.SuspendLayout();
        // 
        // userControl診療図1
        // 
        this.userControl診療図1.BackColor = System.Drawing.Color.LightGray;
        this.userControl診療図1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.userControl診療図1.Location = new System.Drawing.Point(0, 0);
        this.userControl診療図1.Name = "userControl診療図1";
        this.userControl診療図1.Size = new System.Drawing.Size(480, 285);
        this.userControl診療図1.TabIndex = 0;
        this.userControl診療図1.OnExit += new 電子カルテ.UserControl診療図.ExitHandler(this.userControl診療図1_OnExit);
        // 
        // Form診療図
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
        this.ClientSize = new System.Drawing.Size(480, 285);
        this.Controls.Add(this.userControl診療図1);
        this.MinimumSize = new System.Drawing.Size(488, 312);
        this.Name = "Form診療図";
        this.ShowInTaskbar = false;
        this.Text = "診療図";
        this.ResumeLayout(false);

		}
		#endregion 
        
        /// <summary>
        /// 親の診療録のフォームです
        /// </summary>
        public Form診療録 frm診療録 {
            set {
                _frm診療録 = value;
            }
            get {
                return _frm診療録;
            }
        }

        public override void Init() {
            userControl診療図1.Init();
        }

        private void userControl診療図1_OnExit()
        {
            // Add and EmptyClipboard are both skipped when no record form was linked.
            if (_frm診療録 != null)
            {
                _frm診療録.Add();
                共通API.EmptyClipboard();
            }
            this.Close() ;
        }
    }
  }
