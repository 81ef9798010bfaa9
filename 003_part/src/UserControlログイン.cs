/*
 * Runs the login screen: it lists every user from 共変.マ利用者, checks the typed password when a row is
 * double-clicked, and then raises event画面遷移 so the host can move on. 初期処理 rebuilds the list, and
 * in login mode it may first show a small modal dialog for the previous user, built in code by the
 * constructor. In that dialog, the previous user's ID and stored password are loaded into 共変.環境,
 * and OK compares the typed text with that password. Either path fills Ms利用者名称 and Ms職種, which the
 * host reads through the 利用者名称 and 利用者職種 properties after the event fires.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// UserControlログイン の概要の説明です。
	/// </summary>
	public class UserControlログイン : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView listView一覧;
		private System.Windows.Forms.ColumnHeader ID;
		private System.Windows.Forms.ColumnHeader カナ;
		private System.Windows.Forms.ColumnHeader 職種;
		private System.Windows.Forms.TextBox textBoxPass;
		private System.Windows.Forms.Label label利用者;
		private System.Windows.Forms.ColumnHeader 所属科;
		private System.Windows.Forms.ColumnHeader 名称;
		private System.Windows.Forms.Form form前回利用者ログイン;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCANCEL;
		private System.Windows.Forms.GroupBox groupBox前回利用者;
		private System.Windows.Forms.TextBox textパスワード;
		private System.Windows.Forms.Label labelパスワード入力;
		private System.Windows.Forms.Label label1;

		#region 列挙型
		/// <summary>
		/// Indexes into each row's SubItems, in the order the columns are added in
		/// InitializeComponent and the rows are built in 一覧表示. Index 0 is the item text. The ID and
		/// カナ columns have width 0, so they are hidden but their text can still be read.
		/// </summary>
		private const int Mc表_コード = 0;
		private const int Mc表_所属科 = 1;
		private const int Mc表_名称 = 2;
		private const int Mc表_カナ = 3;
		private const int Mc表_職種 = 4;
		// 前回利用者設定
		private const string cs前回 = "前回利用者：";
		#endregion

		/// <summary>
		/// A public delegate field. Both login paths raise it only after success, with this control
		/// as sender, and only if the host has attached a handler.
		/// </summary>
		public System.EventHandler event画面遷移;
		/// <summary> 必要なデザイナ変数です。</summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set by a successful lookup or double-click login, and reset to empty by 初期処理 and by the
		/// dialog's cancel button.
		/// </summary>
		private string Ms利用者名称 = "";
		private string Ms職種 = "";

		/// <summary>
		/// The previous-user dialog is created here once. 前回利用者ログイン disposes it and sets the field
		/// to null, so it can be shown at most once per control instance.
		/// </summary>
		public UserControlログイン()
		{
			// この呼び出しはデザイナ用です。
			InitializeComponent();

			// InitializeComponent() 呼び出しの後に初期化処理を追加してください
			Initialize前回利用者ログインForm();

		}

		/// <summary> 使用されているリソースに後処理を実行します。 </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary> デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。 </summary>
		private void InitializeComponent()
		{
			this.listView一覧 = new System.Windows.Forms.ListView();
			this.ID = new System.Windows.Forms.ColumnHeader();
			this.所属科 = new System.Windows.Forms.ColumnHeader();
			this.名称 = new System.Windows.Forms.ColumnHeader();
			this.カナ = new System.Windows.Forms.ColumnHeader();
			this.職種 = new System.Windows.Forms.ColumnHeader();
			this.textBoxPass = new System.Windows.Forms.TextBox();
			this.label利用者 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// listView一覧
			// 
			this.listView一覧.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.listView一覧.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			                                                                            	this.ID,
			                                                                            	this.所属科,
			                                                                            	this.名称,
			                                                                            	this.カナ,
			                                                                            	this.職種});
			this.listView一覧.FullRowSelect = true;
			this.listView一覧.GridLines = true;
			this.listView一覧.Location = new System.Drawing.Point(8, 48);
			this.listView一覧.MultiSelect = false;
			this.listView一覧.Name = "listView一覧";
			this.listView一覧.Size = new System.Drawing.Size(384, 180);
			this.listView一覧.TabIndex = 3;
			this.listView一覧.View = System.Windows.Forms.View.Details;
			this.listView一覧.DoubleClick += new System.EventHandler(this.listView一覧_DoubleClick);
			this.listView一覧.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView一覧_ColumnClick);
			// 
			// ID
			// 
			this.ID.Text = "ID";
			this.ID.Width = 0;
			// 
			// 所属科
			// 
			this.所属科.Text = "所属科";
			this.所属科.Width = 100;
			// 
			// 名称
			// 
			this.名称.Text = "名称";
			this.名称.Width = 200;
			// 
			// カナ
			// 
			this.カナ.Text = "カナ";
			this.カナ.Width = 0;
			// 
			// 職種
			// 
			this.職種.Text = "職種";
			this.職種.Width = 100;
			// 
			// textBoxPass
			// 
			this.textBoxPass.Location = new System.Drawing.Point(8, 24);
			this.textBoxPass.Name = "textBoxPass";
			this.textBoxPass.PasswordChar = '*';
			this.textBoxPass.Size = new System.Drawing.Size(320, 19);
			this.textBoxPass.TabIndex = 0;
			this.textBoxPass.Text = "";
			// 
			// label利用者
			// 
			this.label利用者.Location = new System.Drawing.Point(48, 264);
			this.label利用者.Name = "label利用者";
			this.label利用者.Size = new System.Drawing.Size(192, 16);
			this.label利用者.TabIndex = 5;
			this.label利用者.Text = "パスワードを入力してください。";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(536, 376);
			this.label1.TabIndex = 6;
			this.label1.Text = "利用者マスタを読み込み中です。  しばらくお待ち下さい．．．";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label1.Visible = false;
			// 
			// UserControlログイン
			// 
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label利用者);
			this.Controls.Add(this.textBoxPass);
			this.Controls.Add(this.listView一覧);
			this.Name = "UserControlログイン";
			this.Size = new System.Drawing.Size(536, 376);
			this.Load += new System.EventHandler(this.UserControlログイン_Load);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.UserControlログイン_Layout);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// 呼び出し元が参照
		/// </summary>
		public string 利用者名称 { get { return this.Ms利用者名称;}}
		/// <summary>
		/// 呼び出し元が参照
		/// </summary>
		public string 利用者職種 { get { return this.Ms職種;}}

		/// <summary>
		/// コンストラクタで初期化した前回利用者ログインフォームをコントロール化
		/// </summary>
		private void Initialize前回利用者ログインForm()
		{
			// フォームとコントロールの作成
			this.form前回利用者ログイン = new System.Windows.Forms.Form();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCANCEL = new System.Windows.Forms.Button();
			this.groupBox前回利用者 = new System.Windows.Forms.GroupBox();
			this.textパスワード = new System.Windows.Forms.TextBox();
			this.labelパスワード入力 = new System.Windows.Forms.Label();
			this.groupBox前回利用者.SuspendLayout();
			this.SuspendLayout();

			// buttonOK のプロパティを設定する
			this.buttonOK.Location = new System.Drawing.Point(56, 96);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "ＯＫ";
			// The buttons' Click handlers run while ShowDialog is still blocking inside 前回利用者ログイン.
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);

			// buttonCANCEL のプロパティを設定する
			this.buttonCANCEL.Location = new System.Drawing.Point(144, 96);
			this.buttonCANCEL.Name = "buttonCANCEL";
			this.buttonCANCEL.TabIndex = 3;
			this.buttonCANCEL.Text = "キャンセル";
			this.buttonCANCEL.Click += new System.EventHandler(this.buttonCANCEL_Click);

			// groupBox前回利用者のプロパティを設定する
			this.groupBox前回利用者.Controls.Add(this.labelパスワード入力);
			this.groupBox前回利用者.Controls.Add(this.textパスワード);
			this.groupBox前回利用者.Location = new System.Drawing.Point(8, 8);
			this.groupBox前回利用者.Name = "groupBox前回利用者";
			this.groupBox前回利用者.Size = new System.Drawing.Size(256, 80);
			this.groupBox前回利用者.TabIndex = 1;
			this.groupBox前回利用者.TabStop = false;
			// Only the prefix is set here; 前回利用者ログイン appends the user's name before showing the
			// dialog.
			this.groupBox前回利用者.Text = cs前回;

			// textパスワード のプロパティを設定する
			this.textパスワード.Location = new System.Drawing.Point(8, 48);
			this.textパスワード.Name = "textパスワード";
			this.textパスワード.Size = new System.Drawing.Size(240, 19);
			// Turns the IME off, so password characters are typed directly rather than through
			// Japanese input conversion.
			this.textパスワード.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.textパスワード.PasswordChar = '*';
			this.textパスワード.TabIndex = 0;
			this.textパスワード.Text = "";

			// labelパスワード入力 のプロパティを設定する
			this.labelパスワード入力.AutoSize = true;
			this.labelパスワード入力.Location = new System.Drawing.Point(8, 26);
			this.labelパスワード入力.Name = "labelパスワード入力";
			this.labelパスワード入力.Size = new System.Drawing.Size(148, 15);
			this.labelパスワード入力.TabIndex = 2;
			this.labelパスワード入力.Text = "パスワードを入力してください。";

			// フォームのプロパティを設定する
			this.form前回利用者ログイン.AcceptButton = this.buttonOK;
			// AcceptButton makes Enter click OK, and CancelButton makes Esc click cancel.
			this.form前回利用者ログイン.CancelButton = this.buttonCANCEL;
			this.form前回利用者ログイン.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.form前回利用者ログイン.ClientSize = new System.Drawing.Size(274, 135);
			this.form前回利用者ログイン.Controls.Add(this.groupBox前回利用者);
			this.form前回利用者ログイン.Controls.Add(this.buttonCANCEL);
			this.form前回利用者ログイン.Controls.Add(this.buttonOK);
			this.form前回利用者ログイン.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.form前回利用者ログイン.MaximizeBox = false;
			this.form前回利用者ログイン.MinimizeBox = false;
			this.form前回利用者ログイン.Name = "form前回利用者ログイン";
			// CenterParent centers the dialog on the owner passed to ShowDialog(this).
			this.form前回利用者ログイン.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.form前回利用者ログイン.Text = "前回利用者のログイン";
			this.form前回利用者ログイン.ShowInTaskbar = false;

			this.groupBox前回利用者.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// コントローラを初期化する
		/// </summary>
		/// <param name="VblLoginFlg"></param>
		public void 初期処理(bool VblLoginFlg)
		{
			try
			{
				// Clears the previous login's name and 職種, so the properties read empty until a
				// new login succeeds.
				this.Ms利用者名称 = "";		// 利用者名称 & 職種 初期化
				this.Ms職種 = "";
				this.一覧表示();
				if (VblLoginFlg)
				{
					this.textBoxPass.Text = "";
					this.textBoxPass.Focus();
					// After the first call the field is null, so later calls in login mode only
					// reset the password box.
					if (this.form前回利用者ログイン != null) { this.前回利用者ログイン();	}

				}
				else
				{
					// With the flag false, the password prompt and input are hidden and only the
					// list remains.
					this.label利用者.Visible = false;
					this.textBoxPass.Visible = false;
				}
			}
			catch (Exception e)
			{
				// Exceptions are reported through ErrProc, prefixed with the control and method
				// name, and are not rethrown.
				共通処理.ErrProc(this.Name + "初期処理", e.Message);
			}
		}

		/// <summary>
		/// 一覧にバインドして表示
		/// </summary>
		private void 一覧表示()
		{
			try
			{
				// The list is hidden and updates are suspended while it is rebuilt. All items are
				// built into an array first and added in one AddRange call.
				this.listView一覧.Visible = false;
				listView一覧.BeginUpdate();
				ListViewItem [] Litems;
				Litems = new ListViewItem[共変.マ利用者.Length];
				for (int i = 0;i < 共変.マ利用者.Length;i++)
				{
					Litems[i] = new ListViewItem(共変.マ利用者[i].N01_コード);
					Litems[i].SubItems.Add(共変.マ利用者[i].N02_所属科);
					Litems[i].SubItems.Add(共変.マ利用者[i].N03_名称);
					Litems[i].SubItems.Add(共変.マ利用者[i].N04_カナ);
					Litems[i].SubItems.Add(共変.マ利用者[i].N05_職種);
				}
				// Clearing first keeps repeated 初期処理 calls from duplicating rows. An empty master
				// leaves the list empty.
				this.listView一覧.Items.Clear();
				this.listView一覧.Items.AddRange(Litems);
				this.listView一覧.EndUpdate();
				this.listView一覧.Visible = true;
			}
			catch (Exception e)
			{
				共通処理.ErrProc(this.Name + "一覧表示", e.Message);
			}
		}

		/// <summary>
		/// 前回利用者ログインForm の初期データ取得とOpenicio
		/// </summary>
		private void 前回利用者ログイン()
		{
			try
			{
				// An empty previous ID skips the lookup, but the dialog is still disposed below.
				if (共変.環境.前回利用者ID != "")
				{
					bool flg = false;
					// A linear search that stops at the first matching code. On a hit, the stored
					// password goes into 環境.Loginパスワード, which buttonOK_Click compares against.
					// With no match, nothing is set and the dialog is not shown.
					for(int idx=0; idx<共変.マ利用者.Length; idx++)
					{
						if(共変.環境.前回利用者ID == 共変.マ利用者[idx].N01_コード)
						{
							// 2004/12/04 前回利用者存在する場合
							共変.環境.Login利用者ID = 共変.環境.前回利用者ID;
							共変.環境.Loginパスワード = 共変.マ利用者[idx].N06_パスワード;
							this.Ms利用者名称 = 共変.マ利用者[idx].N03_名称;
							this.Ms職種 = 共変.マ利用者[idx].N05_職種;
							flg = true;
							break;
						}
					}
					if (flg)
					{
						this.groupBox前回利用者.Text = cs前回 + this.Ms利用者名称;
						// Blocks until OK or cancel closes the dialog.
						form前回利用者ログイン.ShowDialog(this);
					}
				}
				form前回利用者ログイン.Dispose();
				form前回利用者ログイン = null;
			}
			catch (Exception e)
			{
				共通処理.ErrProc(this.Name + "前回利用者ログイン", e.Message);
			}
		}

		#region イベントプロシジャ
		/// <summary>
		/// ロード時にハンドル確保のためにShow()
		/// 　・全面ドックでないと手動リサイズで画面が残る
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UserControlログイン_Load(object sender, System.EventArgs e)
		{
			base.Show();
		}

		/// <summary>
		/// ラベル・TEXT・listViewコントロールの表示位置を再計算する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UserControlログイン_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			// label利用者 座標計算
			this.label利用者.Left = 0;
			// Stacks the controls vertically and overrides the designer positions. With the
			// designer sizes, the label height 16 puts the textbox top at 26, the textbox height
			// 19 puts the list top at 55, and a 376-high control gives a list height of 321.
			this.label利用者.Top = 10;
			// textBoxPass 座標計算
			this.textBoxPass.Left = 0;
			this.textBoxPass.Top = this.label利用者.Height + this.label利用者.Top;
			// listView一覧 座標計算
			this.listView一覧.Left = 0;
			this.listView一覧.Top = this.textBoxPass.Height + this.textBoxPass.Top + 10;
			this.listView一覧.Width = this.Width;
			this.listView一覧.Height = this.Height - this.listView一覧.Top;
		}

		/// <summary>
		/// DBLClickイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listView一覧_DoubleClick(object sender, System.EventArgs e)
		{
			// MultiSelect is false, so this only rejects the case where no row is selected.
			if (this.listView一覧.SelectedItems.Count != 1) return;
			// Column 0 is the item text, which holds the user code.
			string IDcode = this.listView一覧.SelectedItems[0].SubItems[Mc表_コード].Text;
			// On failure, the password box is cleared and refocused, and no login state changes.
			if (!共通処理.利用者認証(IDcode, this.textBoxPass.Text))
			{
				string ErrMsg;
				ErrMsg = "パスワードが違っています。" +"\n\n";
				MessageBox.Show(ErrMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.textBoxPass.Text = "";
				this.textBoxPass.Focus();
				return;
			}
			共通処理.利用者設定(IDcode);	// DLL化に合わせ・共通処理に移動
			this.Ms利用者名称 = this.listView一覧.SelectedItems[0].SubItems[Mc表_名称].Text;
			this.Ms職種 = this.listView一覧.SelectedItems[0].SubItems[Mc表_職種].Text;
			// Stores the logged-in ID under 前回利用者 / ID in the environment file.
			共通処理F.環境ファイルWrite("前回利用者", "ID", 共変.環境.Login利用者ID);
			// 処理モード is cleared before permissions are loaded and the screen transition is raised.
			共変.環境.処理モード = ""; //強制初期化
			共通処理.権限情報取得();
			if (event画面遷移 != null) event画面遷移(this, e);
			
		}
		#endregion

		/// <summary>
		/// 利用者一覧のListViewIDクリック
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listView一覧_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// Sorts the list by the clicked column through the shared helper, with a wait cursor
			// shown during the sort.
			共通部品.ListViewソート(ref this.listView一覧, e.Column, "", false);
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// パスワード入力Form のOkボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// On a mismatch, the dialog stays open with the box cleared, so the user can retry or
			// cancel.
			if (this.textパスワード.Text != 共変.環境.Loginパスワード)
			{
				string ErrMsg;
				ErrMsg = "パスワードが違っています。" +"\n\n";
				MessageBox.Show(ErrMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.textパスワード.Text = "";
				this.textパスワード.Focus();
				return;
			}

			// Closing ends ShowDialog in 前回利用者ログイン, which then disposes the form. The name, 職種 and
			// login ID were already set by the lookup.
			this.form前回利用者ログイン.Close();
			this.form前回利用者ログイン.Visible = false;
			this.Parent.Select();
			共通処理.権限情報取得();

			if (event画面遷移 != null) event画面遷移(this, e);
			
		}

		/// <summary>
		/// パスワード入力Form のCANCELボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonCANCEL_Click(object sender, System.EventArgs e)
		{
			// Only the name and 職種 are cleared here. The 環境 login ID and password set during the
			// lookup are left as they are.
			this.form前回利用者ログイン.Close();
			// 初期化
			this.Ms利用者名称 = "";
			this.Ms職種 = "";
		}
	}
}
