/*
 * Hosts a docked UserControl検査画像 and a one-item menu for adding images, and drives a separate
 * Form検査画像表示 from the control's events: showing an image, clearing it, and showing a snapshot of
 * the ink area passed through the clipboard. 履歴表示 loads the images for one record and remembers
 * its number and date. The menu uses that number and date to copy a chosen file into a
 * per-patient, per-date, per-record folder, then flags the matching 共変.カルテ履歴 entry and refreshes
 * Formカルテ履歴. frm検査画像表示 and frmカルテ履歴 must be assigned before these events fire, because the
 * handlers use them without a null check.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace 電子カルテ
{
	/// <summary>
	/// Form検査画像 の概要の説明です。
	/// </summary>
	public class Form検査画像 : KarteControl.KarteForm
	{
		#region フィールド
		private UserControl検査画像 userControl検査画像1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.MenuItem menuItem1;

		private float f元Width;		// inkPictureのサイズ  20120608
		private float f元Height;	// inkPictureのサイズ 20120608
		#endregion
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// デザイナでフォームを作成するのに必要です。
		/// </summary>
		public Form検査画像()
		{
			InitializeComponent();
			// inkPictureのサイズを保持　20120608
			f元Width = this.userControl検査画像1.inkPictureタブレットPC表示用.Width;
			f元Height = this.userControl検査画像1.inkPictureタブレットPC表示用.Height;
		}

		public Form検査画像(System.Windows.Forms.Form owner)
			: this()
		{
			this.Owner = owner;
		}

		#region プロパティ
		public Form検査画像表示 frm検査画像表示 
		{
			set{ _frm検査画像表示 = value; }
			get{ return _frm検査画像表示; }
		}
		public Formカルテ履歴 frmカルテ履歴
		{
			set{ _frmカルテ履歴 = value; }
			get{ return _frmカルテ履歴; }
		}
		#endregion

		#region フィールド
		/// <summary>
		/// Index in 共変.カルテ履歴 of the last entry flagged by an image add; it keeps its previous
		/// value, starting at 0, when no entry matches.
		/// </summary>
		private int selected_row=0;
		/// <summary>
		/// Stays empty until 履歴表示 runs, and menuItem1_Click refuses to add images while it is
		/// empty.
		/// </summary>
		private string カルテの番号 = "";
		private string カルテの年月日 = "";
		private Formカルテ履歴 _frmカルテ履歴 = null;
		private Form検査画像表示 _frm検査画像表示 = null;
		private Form診療録 _frm診療録 = null;
		public Form診療録 frm診療録 
		{
			set{ _frm診療録 = value; }
			get{ return _frm診療録; }
		}
		private bool _Lock = false;
		#endregion

		#region プロパティ
		public bool Lock
		{	
			set
			{
				_Lock = value;
				// Locking only hides the "画像追加" menu item, so no images can be added; the user
				// control itself is left unchanged.
				this.menuItem1.Visible = ! _Lock;
			}
			get{ return _Lock;}
		}
		#endregion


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
		this.userControl検査画像1 = new UserControl検査画像();
		this.mainMenu1 = new System.Windows.Forms.MainMenu();
		this.menuItem1 = new System.Windows.Forms.MenuItem();
		this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
		this.SuspendLayout();
		// 
		// userControl検査画像1
		// 
		this.userControl検査画像1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.userControl検査画像1.Location = new System.Drawing.Point(0, 0);
		this.userControl検査画像1.Name = "userControl検査画像1";
		this.userControl検査画像1.Size = new System.Drawing.Size(632, 405);
		this.userControl検査画像1.TabIndex = 0;
		this.userControl検査画像1.履歴画像クリア += new UserControl検査画像.ButtonHandler(this.画像クリア);
		this.userControl検査画像1.OnDO_Click += new UserControl検査画像.ButtonHandler(this.userControl検査画像1_OnDO_Click);
		this.userControl検査画像1.ストローク += new UserControl検査画像.ButtonHandler(this.userControl検査画像1_ストローク);
		// 
		// mainMenu1
		// 
		this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				  this.menuItem1});
		// 
		// menuItem1
		// 
		this.menuItem1.Index = 0;
		this.menuItem1.Text = "画像追加";
		this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
		// 
		// Form検査画像
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
		this.ClientSize = new System.Drawing.Size(632, 405);
		this.Controls.Add(this.userControl検査画像1);
		this.Menu = this.mainMenu1;
		this.Name = "Form検査画像";
		this.ShowInTaskbar = false;
		this.Text = "検査画像";
		this.Resize += new System.EventHandler(this.Form検査画像_Resize);
		this.ResumeLayout(false);

		}
		#endregion

		//******************************
		// Name     : 			Form検査画像_Load
		// <summary>
		/// フォームが表示される前に発生するイベントのハンドラ
		/// </summary>
		// Date     	 :		2006/03/06
		//
		// Parameter		:
		// <param name="sender">イベント発生元</param>
		// <param name="e">イベント発生時のパラメータ</param>
		//
		// Returns			:		なし
		//******************************
		private void Form検査画像_Load(object sender, System.EventArgs e)
		{
			userControl検査画像1.初期処理("検査画像画面");
		}
		//******************************
		// Name     : 			初期処理
		// <summary>
		/// データの初期化
		/// </summary>
		// Date     	 :		2006/03/06
		//
		// Parameter		:
		// <param name="s画面名">初期化を行う画面でのチェックのために与える</param>
		//
		// Returns			:		なし
		//******************************
		public void 初期処理(string s画面名)
		{
			userControl検査画像1.初期処理(s画面名);
		}
		//******************************
		// Name     : 			userControl検査画像2_OnExit
		// <summary>
		/// 画面を閉じる
		/// </summary>
		// Date     	 :		2006/03/06
		//
		// Parameter		:
		// <param name="なし"></param>
		//
		// Returns			:		なし
		//******************************
		private void userControl検査画像2_OnExit()
		{
			this.Close();
		}


		//******************************
		// Name     : 			履歴表示
		// <summary>
		/// 診療録の表示を行う
		/// </summary>
		// Date     	 :		2006/03/06
		//
		// Parameter		:
		// <param name="sNo">診療録の番号</param>
		// <param name="sEda">診療録の枝番</param>
		// <param name="sDate">診療録の日付</param>
		//
		// Returns			:		なし
		//******************************
		public void 履歴表示(string sNo,string sEda,string sDate)
		{
			//2006.05.09 start 再表示時のために取っておかなければいけない・・とも限らないけど。。
			string wno = 共変.環境.診療カルテNO;
			string weda = 共変.環境.診療カルテ枝番;
			string wdate=共変.環境.診療年月日;
			//2006.05.09 end
			this.カルテの年月日 = sDate;
			this.カルテの番号 = sNo;
			共変.環境.診療カルテNO = sNo;
			共変.環境.診療カルテ枝番 = sEda;
			共変.環境.診療年月日 = sDate;
			// The empty screen name together with the date and number makes the control load this
			// record's images; for date D, the title becomes "検査画像 [D]".
			userControl検査画像1.初期処理("", sDate, sNo);
			this.Text = "検査画像 [" + sDate + "]";

			//2006.05.06 自分の回りだけ書き換えて使用する為にいやらしいけど戻す。
			共変.環境.診療カルテNO = wno;			
			共変.環境.診療カルテ枝番 = weda;			
			共変.環境.診療年月日=wdate;			

		}
		//******************************
		// Name     : 			userControl検査画像1_OnDO_Click
		// <summary>
		/// 画像を表示
		/// </summary>
		// Date     	 :		2006/03/06
		//
		// Parameter		:
		// <param name="なし"></param>
		//
		// Returns			:		なし
		//******************************
		private void userControl検査画像1_OnDO_Click()
		{
			// The event carries no arguments, so the image to show is taken from the shared
			// 共変.検査画像path.
			string path = 共変.検査画像path;
			this._frm検査画像表示.画像表示(path);
		}
		//******************************
		// Name     : 			画像クリア
		// <summary>
		/// 履歴に変更があったとき、画像表示画面をクリアする
		/// </summary>
		// Date     	 :		2006/03/06
		//
		// Parameter		:
		// <param name="なし"></param>
		//
		// Returns			:		なし
		//******************************
		public delegate void ButtonHandler();
		private void 画像クリア()
		{
			string path = 共変.検査画像path;
			this._frm検査画像表示.画像クリア();
		}
		//******************************
		// Name     : 			menuItem検査画像追加_Click
		// <summary>
		/// 画像を追加
		/// </summary>
		// Date     	 :		2006/03/06
		//
		// Parameter		:
		// <param name="sender">イベント発生元</param>
		// <param name="e">イベント発生時のパラメータ</param>
		//
		// Returns			:		なし
		//******************************
		private void menuItem検査画像追加_Click(object sender, System.EventArgs e)
		{
		}
		//******************************
		// Name     : 			userControl検査画像1_ストローク
		// <summary>
		/// inkPictureエリアに描かれたストロークを下のpictureBoxに表示
		/// </summary>
		// Date     	 :		2006/03/06
		//
		// Parameter		:
		// <param name="なし"></param>
		//
		// Returns			:		なし
		//******************************
		private void userControl検査画像1_ストローク()
		{
			// Takes a pixel snapshot of the ink picture. It creates a memory DC and a bitmap
			// matching the control's current size, copies the window contents into it, puts the
			// bitmap on the clipboard, and then has the display form read it back.
			nint wWnd = new nint();
			nint wWndDC = new nint();
			nint wDC = new nint();
			nint wBMP = new nint();
			try
			{
				/*
				 * クリップボードにこっそり送り込む
				 */
				wWnd = 共通API.GetWindowDC(this.userControl検査画像1.inkPictureタブレットPC表示用.Handle);
				wDC = 共通API.CreateCompatibleDC(wWnd);
				wBMP = 共通API.CreateCompatibleBitmap(wWnd,this.userControl検査画像1.inkPictureタブレットPC表示用.Width,this.userControl検査画像1.inkPictureタブレットPC表示用.Height);
				// If the bitmap cannot be created, the clipboard is left as it was, but ストローク表示 is
				// still called and shows whatever the clipboard holds.
				if(wBMP != IntPtr.Zero)
				{
					共通API.SelectObject(wDC,wBMP);
					共通API.BitBlt(wDC,0,0,this.userControl検査画像1.inkPictureタブレットPC表示用.Width,this.userControl検査画像1.inkPictureタブレットPC表示用.Height,wWnd,0,0,13369376);
					共通API.OpenClipboard(this.userControl検査画像1.inkPictureタブレットPC表示用.Handle);
					共通API.EmptyClipboard();
					共通API.SetClipboardData(2,wBMP);
					共通API.CloseClipboard();
				}
				共通API.DeleteDC(wDC);
				// Handles are zeroed as they are released, so the catch block frees only the ones
				// still held.
				wDC = IntPtr.Zero;
				共通API.ReleaseDC(userControl検査画像1.inkPictureタブレットPC表示用.Handle,wWnd);
				wWnd = IntPtr.Zero;
				this.frm検査画像表示.ストローク表示();
			}
			catch(Exception ex)
			{
				if (wDC != IntPtr.Zero) 
				{
					共通API.DeleteDC(wDC);
				}
				if (wWnd != IntPtr.Zero) 
				{
					共通API.ReleaseDC(userControl検査画像1.inkPictureタブレットPC表示用.Handle,wWnd);
				}
				// Errors are reported under the name of this form followed by "ViewToClip".
				共通処理.ErrProc(this.Name + "ViewToClip", ex.Message);
			}
		}
		// inkPictureのサイズを変更する　20120608
		private void Form検査画像_Resize(object sender, System.EventArgs e)
		{
			// Sends the ink picture's current size to the display form; 変更 acts only on its first
			// call.
			this.frm検査画像表示.変更( this.userControl検査画像1.inkPictureタブレットPC表示用.Width, this.userControl検査画像1.inkPictureタブレットPC表示用.Height );
		}
		//******************************
		// Name     : 			menuItem1_Click
		// <summary>
		/// 画像を追加
		/// </summary>
		// Date     	 :		2006/03/06
		//
		// Parameter		:
		// <param name="sender">イベント発生元</param>
		// <param name="e">イベント発生時のパラメータ</param>
		//
		// Returns			:		なし
		//******************************
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			//ローカルに追加
			if (カルテの番号 == "")
			{
				// Adding needs a selected record, because the target folder is built from its
				// number and date.
				MessageBox.Show("カルテ履歴を選択してください。","",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}

			// For example, with Dir起動 "C:\app", patient "P1", date D and number N, the target
			// folder is C:\app\data\患者\P1\D\N\.
			string wsDirPath = 共変.環境.Dir起動 + "\\data\\患者\\" + 共変.環境.患者ID + "\\" + this.カルテの年月日 + "\\"+this.カルテの番号+"\\";
			string wsDirPathorg = 共変.環境.Dir起動 + "\\data\\患者\\" + 共変.環境.患者ID + "\\" + this.カルテの年月日 +"\\";

			System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(wsDirPath);
			// When the record folder is missing, it is created under the date folder before the
			// dialog opens, so cancelling still leaves the empty folder behind.
			if(!dir.Exists)
			{
				System.IO.DirectoryInfo wDir = new System.IO.DirectoryInfo(wsDirPathorg);
				wDir.CreateSubdirectory(this.カルテの番号);

				this.openFileDialog1.Filter = "bmp files (*.bmp)|*.bmp |BMP files (*.BMP)|*.BMP|jpg files (*.jpg)|*.jpg|JPG files (*.JPG)|*.JPG| png files (*.png)|*.png| PNG files (*.PNG)|*.PNG| gif files (*.gif)| *.gif| GIF files (*.GIF)| *.GIF";
				// FilterIndex is 1-based, so the first entry, bmp, is preselected.
				this.openFileDialog1.FilterIndex = 1;
				this.openFileDialog1.RestoreDirectory = true;

				if(openFileDialog1.ShowDialog() == DialogResult.Cancel)
				{
					return;
				}
				System.IO.DirectoryInfo dirtest = new System.IO.DirectoryInfo(openFileDialog1.FileName);
				System.IO.FileInfo fin = new System.IO.FileInfo(openFileDialog1.FileName);
				string fileorgallpath = wsDirPath+fin.Name;
				// No duplicate check is made here because the folder was just created. CopyTo
				// without overwrite would throw if the name already existed.
				fin.CopyTo(fileorgallpath);
				MessageBox.Show("検査画像が追加されました。");
				this.userControl検査画像1.初期処理("", this.カルテの年月日, this.カルテの番号);
				// Marks the first history entry whose N02_カルテNO equals this record's number with
				// "●" and remembers its index for restoring the selection.
				for (int i = 0; i < 共変.カルテ履歴.Length; i++)
				{
					if (共変.カルテ履歴[i].N02_カルテNO == this.カルテの番号)
					{
						共変.カルテ履歴[i].N21_検査画像フラグ = "●";
						selected_row = i;
						break;
					}
				}
				this._frmカルテ履歴.検査画像をカルテ履歴に表示();
				this._frmカルテ履歴.セル位置維持(selected_row);
			}
			else
			{
				this.openFileDialog1.Filter = "bmp files (*.bmp)|*.bmp |BMP files (*.BMP)|*.BMP|jpg files (*.jpg)|*.jpg|JPG files (*.JPG)|*.JPG| png files (*.png)|*.png| PNG files (*.PNG)|*.PNG| gif files (*.gif)| *.gif| GIF files (*.GIF)| *.GIF";
				this.openFileDialog1.FilterIndex = 1;
				this.openFileDialog1.RestoreDirectory = true;

				if(openFileDialog1.ShowDialog() == DialogResult.Cancel)
				{
					return;
				}
				System.IO.FileInfo fin2 = new System.IO.FileInfo(openFileDialog1.FileName);
				string Dstpath =wsDirPath+ fin2.Name ;
				bool addFF=false;

				System.IO.DirectoryInfo dirtest2 = new System.IO.DirectoryInfo(wsDirPath);

				// The copy is skipped when a file with the same full path is already there, but
				// the image list reload and the history flag still run.
				foreach (System.IO.FileInfo fileInfo in dirtest2.GetFiles("*") )
				{
					if(fileInfo.FullName == Dstpath)
					{
						MessageBox.Show("そのファイルは既に存在します。");
						addFF=true;
						break;
					}
				}

				if(!addFF)
				{
					fin2.CopyTo(Dstpath);
					MessageBox.Show("検査画像が追加されました。");
				}

				this.userControl検査画像1.初期処理("", this.カルテの年月日, this.カルテの番号);
				for (int i = 0; i < 共変.カルテ履歴.Length; i++)
				{
					if (共変.カルテ履歴[i].N02_カルテNO == this.カルテの番号)
					{
						共変.カルテ履歴[i].N21_検査画像フラグ = "●";
						selected_row = i;
						break;
					}
				}
			}


			// Redraws the history list so it shows the image flag, then puts the selection back on
			// the flagged row.
			this._frmカルテ履歴.検査画像をカルテ履歴に表示();
			this._frmカルテ履歴.セル位置維持(selected_row);

			wsDirPath="";
			wsDirPathorg="";

		}
	}
}
