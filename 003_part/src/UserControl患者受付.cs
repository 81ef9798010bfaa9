/*
 * Implements a Windows Forms panel that lets the user pick a responsible doctor and a short
 * message, then reports the outcome through shared state in 共変.環境 and the event画面遷移 callback. 初期処理
 * must run first: it stores the mode, fills both lists and preselects the stored values. OK writes
 * "OK" and the choices back to 共変.環境. Cancel writes "NG" and clears fields. Both then raise
 * event画面遷移.
 */
namespace 電子カルテ
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// UserControl患者受付 の概要の説明です。
	/// </summary>
	public class UserControl患者受付 : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.GroupBox groupBox担当医師;
		private System.Windows.Forms.ComboBox comboBox担当医師;
		private System.Windows.Forms.GroupBox groupBox伝言;
		private System.Windows.Forms.ComboBox comboBox伝言;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonキャンセル;
		/// <summary>
		/// 画面遷移発生
		/// </summary>
		public EventHandler event画面遷移;
		private string Ms処理;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// デザイン表示用コンストラクタ
		/// </summary>
		public UserControl患者受付()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに対してクリーンアップを実行します。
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
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox担当医師 = new System.Windows.Forms.GroupBox();
			this.comboBox担当医師 = new System.Windows.Forms.ComboBox();
			this.groupBox伝言 = new System.Windows.Forms.GroupBox();
			this.comboBox伝言 = new System.Windows.Forms.ComboBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonキャンセル = new System.Windows.Forms.Button();
			this.groupBox担当医師.SuspendLayout();
			this.groupBox伝言.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox担当医師
			// 
			this.groupBox担当医師.Controls.Add(this.comboBox担当医師);
			this.groupBox担当医師.Location = new System.Drawing.Point(16, 24);
			this.groupBox担当医師.Name = "groupBox担当医師";
			this.groupBox担当医師.Size = new System.Drawing.Size(336, 48);
			this.groupBox担当医師.TabIndex = 2;
			this.groupBox担当医師.TabStop = false;
			this.groupBox担当医師.Text = "担当医師";
			// 
			// comboBox担当医師
			// 
			this.comboBox担当医師.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox担当医師.Location = new System.Drawing.Point(8, 16);
			this.comboBox担当医師.Name = "comboBox担当医師";
			this.comboBox担当医師.Size = new System.Drawing.Size(320, 20);
			this.comboBox担当医師.TabIndex = 0;
			// 
			// groupBox伝言
			// 
			this.groupBox伝言.Controls.Add(this.comboBox伝言);
			this.groupBox伝言.Location = new System.Drawing.Point(16, 80);
			this.groupBox伝言.Name = "groupBox伝言";
			this.groupBox伝言.Size = new System.Drawing.Size(336, 48);
			this.groupBox伝言.TabIndex = 3;
			this.groupBox伝言.TabStop = false;
			this.groupBox伝言.Text = "伝言";
			// 
			// comboBox伝言
			// 
			this.comboBox伝言.Location = new System.Drawing.Point(8, 14);
			this.comboBox伝言.MaxLength = 50;
			this.comboBox伝言.Name = "comboBox伝言";
			this.comboBox伝言.Size = new System.Drawing.Size(320, 20);
			this.comboBox伝言.TabIndex = 1;
			this.comboBox伝言.Text = "12345678901234567890";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(56, 160);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(112, 32);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonキャンセル
			// 
			this.buttonキャンセル.Location = new System.Drawing.Point(216, 160);
			this.buttonキャンセル.Name = "buttonキャンセル";
			this.buttonキャンセル.Size = new System.Drawing.Size(112, 32);
			this.buttonキャンセル.TabIndex = 5;
			this.buttonキャンセル.Text = "キャンセル";
			this.buttonキャンセル.Click += new System.EventHandler(this.buttonキャンセル_Click);
			// 
			// UserControl患者受付
			// 
			this.Controls.Add(this.buttonキャンセル);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBox伝言);
			this.Controls.Add(this.groupBox担当医師);
			this.Name = "UserControl患者受付";
			this.Size = new System.Drawing.Size(384, 216);
			this.Load += new System.EventHandler(this.UserControl患者受付_Load);
			this.groupBox担当医師.ResumeLayout(false);
			this.groupBox伝言.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		//**********************************************************************************
		/// <summary>
		/// 初期処理
		/// </summary>
		//**********************************************************************************
		public void 初期処理(string Vs処理)
		{
			int Vi=0;
			string s;

			try
			{
				// The mode is kept for buttonOK_Click; "伝言" disables doctor selection, "受付" makes
				// a doctor mandatory, and any other value leaves it enabled but optional.
				Ms処理=Vs処理;

				// 伝言の場合
				if(Ms処理=="伝言")
				{
					groupBox担当医師.Enabled=false;
					comboBox担当医師.Enabled=false;
				}
					// 患者受付の場合
				else
				{
					groupBox担当医師.Enabled=true;
					comboBox担当医師.Enabled=true;

				}
				//「当画面の伝言項目の設定」
				comboBox伝言.Items.Clear();
				comboBox伝言.MaxDropDownItems=30;			// 表示件数の最大を3０に
				comboBox伝言.Items.Add("");
				comboBox伝言.Items.Add("薬のみ");
				comboBox伝言.Items.Add("検査のみ");
				comboBox伝言.Items.Add("急患");
				comboBox伝言.Text=共変.環境.ワーク詳細2;

				// 担当医師の引当て
				comboBox担当医師.Text="";
				comboBox担当医師.Items.Clear();
				comboBox担当医師.MaxDropDownItems=30;			// 表示件数の最大を3０に
				// The blank first item puts the first listed doctor at index 1, which the counting
				// in buttonOK_Click relies on.
				comboBox担当医師.Items.Add("");
				if (共変.マ利用者==null)
				{
					// Without a user table the doctor list holds only the blank item and no stored
					// doctor is shown.
					return;
				}
				//「当画面の担当医師の設定」
				while (Vi<共変.マ利用者.Length)
				{
					// Only users whose 職種 equals 共定.職種[0] are listed, in table order;
					// buttonOK_Click repeats this filter to map the selected index back to a user.
					if (共変.マ利用者[Vi].N05_職種==共定.職種[0])
					{
						//「当画面の担当医師表示文字列選択」
						s="["+共変.マ利用者[Vi].N02_所属科+"]"+共変.マ利用者[Vi].N03_名称;
						//「当画面の医師を表示」
						comboBox担当医師.Items.Add(s);
					}
					Vi=checked(Vi+1);
				}
				//「当画面で登録されている医師の表示」
				Vi=0;
				while (Vi<共変.マ利用者.Length)
				{
					// There is no break, so if several users share the code the last one is shown;
					// no match leaves the text blank.
					if (共変.マ利用者[Vi].N01_コード==共変.環境.ワーク詳細3)
					{
						comboBox担当医師.Text="["+共変.マ利用者[Vi].N02_所属科+"]"+共変.マ利用者[Vi].N03_名称;
					}
				
					Vi=checked(1+Vi);
				}
			}
			catch (Exception exp)
			{
				共通処理.ErrProc(this.Name+"初期処理", exp.Message);
			}

		}
		/// <summary>
		/// ユーザーコントロール読込時の処理
		/// </summary>
		private void UserControl患者受付_Load(object sender, System.EventArgs e)
		{
			this.Show();

		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			int Vi;
			int Vi1;
			string V医師メッセージ;

			V医師メッセージ="";
			if (Ms処理=="受付")
			{
				// 患者受付の場合
				// 「当画面の主治医代入」
				if (comboBox担当医師.Text=="")
				{
					V医師メッセージ="医師が選択されていません。\n";
					MessageBox.Show(V医師メッセージ, "", MessageBoxButtons.OK , MessageBoxIcon.Warning);
					return;
				}
				else
				{
					// 「選択された主治医のＣＯＤＥを変数に入れる」
					Vi=0;
					Vi1=0;
					while (Vi<共変.マ利用者.Length)
					{
						if (共変.マ利用者[Vi].N05_職種==共定.職種[0])
						{
							Vi1=checked(Vi1+1);
						}
						// Example: users [doctor A, nurse, doctor B] and SelectedIndex 2. Vi1
						// becomes 1 at A and stays 1 at the nurse. It becomes 2 at B, so B's code
						// is stored.
						if(Vi1==comboBox担当医師.SelectedIndex)
						{
							共変.環境.ワーク詳細3=共変.マ利用者[Vi].N01_コード;
							break;
						}
						Vi=checked(Vi+1);
					}
				}
			}
			// This runs in every mode; the message is free text of at most 50 characters, not only
			// a listed item.
			共変.環境.ワーク詳細2=comboBox伝言.Text;
			共変.環境.ワーク="OK";
			if(event画面遷移!=null)
			{
				event画面遷移(this, e);
			}
		}

		private void buttonキャンセル_Click(object sender, System.EventArgs e)
		{
			// Cancel clears the message and ワーク詳細1 but leaves ワーク詳細3 unchanged.
			共変.環境.ワーク="NG";
			共変.環境.ワーク詳細1="";
			共変.環境.ワーク詳細2="";
			if(event画面遷移!=null)
			{
				event画面遷移(this, e);
			}
		}
	}
}
