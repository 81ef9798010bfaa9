/*
 * Shows approval history in a window filled by a read-only approval control. To show a given
 * record, it swaps the shared environment's chart number, branch number and treatment date to the
 * requested values, initializes the control, then puts the saved values back.
 */
namespace 電子カルテ
{
    using KarteControl;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Form承認履歴 : KarteForm
    {
        private UserControl承認 userControl承認1;
        private System.ComponentModel.Container components = null;

        public Form承認履歴()
        {
            InitializeComponent();
        }

        public Form承認履歴(Form owner)
            : this()
        {
            this.Owner = owner;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.userControl承認1 = new UserControl承認();
            this.SuspendLayout();
            // 
            // userControl承認1
            // 
            this.userControl承認1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControl承認1.Location = new System.Drawing.Point(0, 0);
            this.userControl承認1.Name = "userControl承認1";
            this.userControl承認1.ReadOnly = true;
            this.userControl承認1.Size = new System.Drawing.Size(292, 273);
            this.userControl承認1.TabIndex = 26;
            // 
            // Form承認履歴
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.userControl承認1);
            this.KeyPreview = true;
            this.Name = "Form承認履歴";
            this.ShowInTaskbar = false;
            this.Text = "承認履歴";
            this.ResumeLayout(false);

        }

        #endregion
        #region 初期処理

        public override void Init()
        {

            userControl承認1.初期処理("承認画面");
        }

        public void 初期処理()
        {
            userControl承認1.初期処理("承認画面");
        }

        #endregion

        public void 履歴表示(string sNo, string sEda, string sDate)
        {
            // Saved so that the record the rest of the application is working on can be restored
            // once the control has loaded.
            string sNo_save = 共変.環境.診療カルテNO;
            string sEda_save = 共変.環境.診療カルテ枝番;
            string sDate_save = 共変.環境.診療年月日;
            // The control's initialization takes its record from these shared values, so they must
            // be set before it runs.
            共変.環境.診療カルテNO = sNo;
            共変.環境.診療カルテ枝番 = sEda;
            共変.環境.診療年月日 = sDate;
            this.userControl承認1.初期処理("承認画面");
            this.Text = "承認履歴 [" + sDate + "]";
            共変.環境.診療カルテNO = sNo_save;
            共変.環境.診療カルテ枝番 = sEda_save;
            共変.環境.診療年月日 = sDate_save;
        }
    }
}
