/*
 * Asks the user to pick the program file 電子カルテ.exe on the machine holding the data, and saves that
 * file's folder as the server location. 初期処理 calls 一覧表示, which repeats an open-file dialog until a
 * path ending in that name is chosen or the user declines, in which case the application exits.
 * After an OK choice the folder is written through 共通処理F.環境ファイルWrite and the application exits so
 * it can be restarted; with any other final dialog result event画面遷移_キャンセル is raised instead.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace 電子カルテ
{
    public class UserControl環境設定 : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private Label labelメッセージ;
        /// <summary>
        /// Raised with this control as sender and null arguments when the dialog result that ended
        /// the selection loop is not OK.
        /// </summary>
        public System.EventHandler event画面遷移_キャンセル = null;
 
        /// <summary> 必要なデザイナ変数です。</summary>
		private System.ComponentModel.Container components = null;

		public UserControl環境設定()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();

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

		#region コンポーネント デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// コード エディタで、このメソッドの内容を
		/// 変更しないでください。
		/// </summary>
		private void InitializeComponent()
        {
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.labelメッセージ = new Label();
            this.SuspendLayout();
            //
            // labelメッセージ
            //
            this.labelメッセージ.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)),((System.Byte)(255)),((System.Byte)(192)));
            this.labelメッセージ.Font = new System.Drawing.Font("ＭＳ ゴシック", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
            this.labelメッセージ.Location = new System.Drawing.Point(8, 8);
            this.labelメッセージ.Name = "labelメッセージ";
            this.labelメッセージ.Size = new System.Drawing.Size(536, 24);
            this.labelメッセージ.TabIndex = 1;
            this.labelメッセージ.Text = "データ（サーバー）の存在するマシンを指定してください。";
            this.Controls.Add(this.labelメッセージ);
            //
            // UserControl環境設定
            //
            this.Name = "UserControl環境設定";
            this.Size = new System.Drawing.Size(760, 592);
            this.Load += new System.EventHandler(this.UserControl環境設定_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.UserControl環境設定_Layout);
            this.ResumeLayout(false);
        }
		#endregion
        #region 初期処理

        /// <summary>
        /// Errors from the selection are passed to 共通処理.ErrProc rather than thrown to the caller.
        /// </summary>
        public void 初期処理()
        {
            try
            {
                一覧表示();
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(this.Name + "初期処理", ex.Message);
            }
        }

        #endregion
        #region 一覧表示
        private void 一覧表示()
        {
            try
            {
                string s, caption;
                string 検索名 = "電子カルテ.exe";

                DialogResult rt;

                // Each pass starts the dialog in the currently saved location with an empty file
                // name, so a cancelled dialog yields "" and never ends the loop.
                while (true)
                {
                    openFileDialog1.InitialDirectory = 共変.環境.サーバ接続先;
                    openFileDialog1.FileName = "";
                    openFileDialog1.DefaultExt = 検索名;
                    openFileDialog1.Filter = "実行ﾌｧｲﾙ(*.exe)|*.exe";

                    rt = openFileDialog1.ShowDialog();

                    s = openFileDialog1.FileName;
                    // Only the tail of the full path is compared, case-sensitively:
                    // "C:\srv\電子カルテ.exe" ends in 検索名 and ends the loop.
                    if (s != "")
                        s = s.Substring(s.Length - 検索名.Length, 検索名.Length);
                    if (s == 検索名)
                        break;

                    caption = "環境設定が正しく設定されていません。\n";
                    caption += "再び、環境設定を行いますか？";
                    rt = MessageBox.Show(caption, "",
                          MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                    // Anything but Yes stops setup and closes the application.
                    if (rt != DialogResult.Yes)
                    {
                        caption = "電子カルテを終了します。";
                        MessageBox.Show(caption, "",
                                     MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.BeginInvoke(new MethodInvoker(System.Windows.Forms.Application.Exit));
                        return;
                    }
                }

                if (rt == DialogResult.OK)
                {
                    s = openFileDialog1.FileName;
                    // Cuts the file name and the separator before it: "C:\srv\電子カルテ.exe" stores
                    // "C:\srv".
                    共変.環境.サーバ接続先 = s.Substring(0, s.Length - 検索名.Length - 1);
                    共通処理F.環境ファイルWrite("環境", "サーバ接続先", 共変.環境.サーバ接続先);

                    caption = "環境設定処理が完了しました。\n\n";
                    caption += "電子カルテを再起動してください。\n\n";
                    MessageBox.Show(caption, "",
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // The new location is written before exiting, so it takes effect on the next
                    // start. The exit waits until the screen change (at start, FormMain_Load) is done:
                    // under Mono an exit inside Load ends in an unhandled exception.
                    this.BeginInvoke(new MethodInvoker(System.Windows.Forms.Application.Exit));
                }
                else
                {
                    if (event画面遷移_キャンセル != null)
                        event画面遷移_キャンセル(this, null);
                }
                
                
            }
            catch (Exception ex)
            {
                共通処理.ErrProc(this.Name + "一覧表示", ex.Message);
            }
        }

        #endregion

        #region 各イベント


        /// <summary>
        /// Makes the control visible as soon as it is loaded.
        /// </summary>
        private void UserControl環境設定_Load(object sender, System.EventArgs e)
        {
            this.Show();
        }

        private void UserControl環境設定_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {

        }
        #endregion

    }
}
