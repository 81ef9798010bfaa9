/*
 * A three-tab WinForms control for the current patient's referral letters (紹介状), certificates
 * (診断書) and other documents (文書), backed by the shared arrays in 共変 and their CSV files. 初期処理
 * reads the files and fills the three lists. Clicking a row stores its ID in Ms紹介状ID, Ms診断書ID or
 * Ms文書ID and loads that record into the tab's editors. 新規登録 appends a slot to the array and 更新
 * reuses the slot whose ID matches. Both then go through データ設定_*, which stamps the record, writes
 * the CSV, reloads the list and clears the form. 表示位置設定 sizes the referral tab whenever the size,
 * visibility or size radio buttons change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace 電子カルテ {
	/// <summary>
	/// UserControl医療文書 の概要の説明です。
	/// </summary>
	public class UserControl医療文書 : System.Windows.Forms.UserControl {
		/// <summary>
		/// Sub-item positions in each list: 表1 is listView紹介状, 表2 is listView診断書 and 表3 is
		/// listView文書. Only the *_ID positions are read, by the list click handlers, to get the
		/// record ID from the zero-width first column.
		/// </summary>
		private const int Mc表1_ID = 0;
		private const int Mc表1_紹介先 = 1;
		private const int Mc表1_紹介先医師 = 2;
		private const int Mc表1_更新日 = 3;
		private const int Mc表2_ID = 0;
		private const int Mc表2_タイトル = 1;
		private const int Mc表2_更新日 = 2;
		private const int Mc表3_ID = 0;
		private const int Mc表3_タイトル = 1;
		private const int Mc表3_更新日 = 2;

		/// <summary>
		/// Holds the 新規登録, 更新 and クリア buttons. UserControl医療文書_ChangeView hides it in read-only
		/// mode, so no saving is possible there.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Public and null until the FloatingToolBar property is set. Every text-box event handler
		/// checks it for null before use, so the control also works with no toolbar.
		/// </summary>
		public KarteControl.FloatingToolBar floatingToolBar1 = null;
		private System.Windows.Forms.Button buttonキャンセル;
		private System.Windows.Forms.Button button更新;
		private System.Windows.Forms.Button button登録;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.ListView listView紹介状;
		private System.Windows.Forms.ColumnHeader ID1;
		private System.Windows.Forms.ColumnHeader 紹介先1;
		private System.Windows.Forms.ColumnHeader 紹介先医師1;
		private System.Windows.Forms.ColumnHeader 更新日1;
		private System.Windows.Forms.GroupBox groupBox病名;
		private KarteControl.RichInkTextBox textBox主訴;
		private System.Windows.Forms.GroupBox groupBox目的;
		private KarteControl.RichInkTextBox textBox目的;
		private System.Windows.Forms.GroupBox groupBox経過;
		private KarteControl.RichInkTextBox textBox経過;
		private System.Windows.Forms.GroupBox groupBox処方;
		private KarteControl.RichInkTextBox textBox処方;
		private System.Windows.Forms.GroupBox groupBoxコメント;
		private KarteControl.RichInkTextBox textBoxコメント;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TextBox textBox診断書タイトル;
		private System.Windows.Forms.GroupBox groupBox2;
		private KarteControl.RichInkTextBox textBox診断書内容;
		private System.Windows.Forms.ListView listView診断書;
		private System.Windows.Forms.ColumnHeader ID2;
		private System.Windows.Forms.ColumnHeader タイトル2;
		private System.Windows.Forms.ColumnHeader 更新日2;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox3;
		private KarteControl.RichInkTextBox textBox文書内容;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.TextBox textBox文書タイトル;
		private System.Windows.Forms.ListView listView文書;
		private System.Windows.Forms.ColumnHeader ID3;
		private System.Windows.Forms.ColumnHeader タイトル3;
		private System.Windows.Forms.ColumnHeader 更新日3;
		/// <summary>
		/// Backing field for ReadOnly. Set it through the property so the editors and panel1 are
		/// updated to match.
		/// </summary>
		private bool _ReadOnly = false;
		/// <summary>
		/// ID of the record last loaded into each tab. It is set by a list click or the public ID
		/// properties and stays empty until then. 更新 and データ取得_* look up the shared array by this
		/// value.
		/// </summary>
		private string Ms紹介状ID = "";
		private string Ms診断書ID = "";
		private string Ms文書ID = "";
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox textBox紹介先医師;
		private System.Windows.Forms.Label label紹介先医師;
		private System.Windows.Forms.TextBox textBox紹介先診療科;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox紹介先;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioButton6;
		private System.Windows.Forms.RadioButton radioButton5;
		private System.Windows.Forms.RadioButton radioButton4;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.GroupBox groupBox7;
		public System.EventHandler event画面遷移;
		private string Msタイトル;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the child controls. The lists stay empty until the host calls 初期処理.
		/// </summary>
		public UserControl医療文書() {
			// この呼び出しはデザイナで必要です。
			InitializeComponent();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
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
		private void InitializeComponent() {
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonキャンセル = new System.Windows.Forms.Button();
			this.button更新 = new System.Windows.Forms.Button();
			this.button登録 = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBoxコメント = new System.Windows.Forms.GroupBox();
			this.textBoxコメント = new KarteControl.RichInkTextBox();
			this.groupBox処方 = new System.Windows.Forms.GroupBox();
			this.textBox処方 = new KarteControl.RichInkTextBox();
			this.groupBox経過 = new System.Windows.Forms.GroupBox();
			this.textBox経過 = new KarteControl.RichInkTextBox();
			this.groupBox目的 = new System.Windows.Forms.GroupBox();
			this.textBox目的 = new KarteControl.RichInkTextBox();
			this.groupBox病名 = new System.Windows.Forms.GroupBox();
			this.textBox主訴 = new KarteControl.RichInkTextBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBox紹介先医師 = new System.Windows.Forms.TextBox();
			this.label紹介先医師 = new System.Windows.Forms.Label();
			this.textBox紹介先診療科 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox紹介先 = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.radioButton6 = new System.Windows.Forms.RadioButton();
			this.radioButton5 = new System.Windows.Forms.RadioButton();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.listView紹介状 = new System.Windows.Forms.ListView();
			this.ID1 = new System.Windows.Forms.ColumnHeader();
			this.紹介先1 = new System.Windows.Forms.ColumnHeader();
			this.紹介先医師1 = new System.Windows.Forms.ColumnHeader();
			this.更新日1 = new System.Windows.Forms.ColumnHeader();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.textBox診断書内容 = new KarteControl.RichInkTextBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.textBox診断書タイトル = new System.Windows.Forms.TextBox();
			this.listView診断書 = new System.Windows.Forms.ListView();
			this.ID2 = new System.Windows.Forms.ColumnHeader();
			this.タイトル2 = new System.Windows.Forms.ColumnHeader();
			this.更新日2 = new System.Windows.Forms.ColumnHeader();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.textBox文書内容 = new KarteControl.RichInkTextBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.textBox文書タイトル = new System.Windows.Forms.TextBox();
			this.listView文書 = new System.Windows.Forms.ListView();
			this.ID3 = new System.Windows.Forms.ColumnHeader();
			this.タイトル3 = new System.Windows.Forms.ColumnHeader();
			this.更新日3 = new System.Windows.Forms.ColumnHeader();
			this.panel1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBoxコメント.SuspendLayout();
			this.groupBox処方.SuspendLayout();
			this.groupBox経過.SuspendLayout();
			this.groupBox目的.SuspendLayout();
			this.groupBox病名.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonキャンセル);
			this.panel1.Controls.Add(this.button更新);
			this.panel1.Controls.Add(this.button登録);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(696, 40);
			this.panel1.TabIndex = 18;
			// 
			// buttonキャンセル
			// 
			this.buttonキャンセル.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonキャンセル.BackColor = System.Drawing.Color.DarkGray;
			this.buttonキャンセル.Location = new System.Drawing.Point(632, 8);
			this.buttonキャンセル.Name = "buttonキャンセル";
			this.buttonキャンセル.Size = new System.Drawing.Size(56, 23);
			this.buttonキャンセル.TabIndex = 6;
			this.buttonキャンセル.Text = "クリア";
			this.buttonキャンセル.Click += new System.EventHandler(this.buttonキャンセル_Click);
			// 
			// button更新
			// 
			this.button更新.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button更新.BackColor = System.Drawing.Color.DarkGray;
			this.button更新.Location = new System.Drawing.Point(576, 8);
			this.button更新.Name = "button更新";
			this.button更新.Size = new System.Drawing.Size(48, 23);
			this.button更新.TabIndex = 5;
			this.button更新.Text = "更新";
			this.button更新.Click += new System.EventHandler(this.button更新_Click);
			// 
			// button登録
			// 
			this.button登録.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button登録.BackColor = System.Drawing.Color.DarkGray;
			this.button登録.Location = new System.Drawing.Point(504, 8);
			this.button登録.Name = "button登録";
			this.button登録.Size = new System.Drawing.Size(64, 23);
			this.button登録.TabIndex = 4;
			this.button登録.Text = "新規登録";
			this.button登録.Click += new System.EventHandler(this.button登録_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.ItemSize = new System.Drawing.Size(96, 17);
			this.tabControl1.Location = new System.Drawing.Point(0, 40);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(696, 712);
			this.tabControl1.TabIndex = 7;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBoxコメント);
			this.tabPage1.Controls.Add(this.groupBox処方);
			this.tabPage1.Controls.Add(this.groupBox経過);
			this.tabPage1.Controls.Add(this.groupBox目的);
			this.tabPage1.Controls.Add(this.groupBox病名);
			this.tabPage1.Controls.Add(this.groupBox6);
			this.tabPage1.Controls.Add(this.listView紹介状);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(688, 687);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "診療情報提供書";
			// 
			// groupBoxコメント
			// 
			this.groupBoxコメント.Controls.Add(this.textBoxコメント);
			this.groupBoxコメント.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBoxコメント.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.groupBoxコメント.Location = new System.Drawing.Point(0, 528);
			this.groupBoxコメント.Name = "groupBoxコメント";
			this.groupBoxコメント.Size = new System.Drawing.Size(688, 88);
			this.groupBoxコメント.TabIndex = 55;
			this.groupBoxコメント.TabStop = false;
			this.groupBoxコメント.Text = "コメント";
			// 
			// textBoxコメント
			// 
			this.textBoxコメント.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxコメント.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.textBoxコメント.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.textBoxコメント.Ink = false;
			this.textBoxコメント.InkMode = 0;
			this.textBoxコメント.Location = new System.Drawing.Point(3, 15);
			this.textBoxコメント.MarkerSize = 1;
			this.textBoxコメント.Name = "textBoxコメント";
			this.textBoxコメント.PenColor = System.Drawing.Color.Black;
			this.textBoxコメント.Size = new System.Drawing.Size(682, 70);
			this.textBoxコメント.TabIndex = 50;
			this.textBoxコメント.Text = "";
			this.textBoxコメント.OnSelect += new KarteControl.RichInkTextBox.SelectHandler(this.textBoxコメント_OnSelect);
			this.textBoxコメント.OnFocus += new KarteControl.RichInkTextBox.FocusHandler(this.textBoxコメント_OnFocus);
			// 
			// groupBox処方
			// 
			this.groupBox処方.Controls.Add(this.textBox処方);
			this.groupBox処方.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox処方.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.groupBox処方.Location = new System.Drawing.Point(0, 432);
			this.groupBox処方.Name = "groupBox処方";
			this.groupBox処方.Size = new System.Drawing.Size(688, 96);
			this.groupBox処方.TabIndex = 54;
			this.groupBox処方.TabStop = false;
			this.groupBox処方.Text = "処方";
			// 
			// textBox処方
			// 
			this.textBox処方.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox処方.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.textBox処方.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.textBox処方.Ink = false;
			this.textBox処方.InkMode = 0;
			this.textBox処方.Location = new System.Drawing.Point(3, 15);
			this.textBox処方.MarkerSize = 1;
			this.textBox処方.Name = "textBox処方";
			this.textBox処方.PenColor = System.Drawing.Color.Black;
			this.textBox処方.Size = new System.Drawing.Size(682, 78);
			this.textBox処方.TabIndex = 49;
			this.textBox処方.Text = "";
			this.textBox処方.OnSelect += new KarteControl.RichInkTextBox.SelectHandler(this.textBox処方_OnSelect);
			this.textBox処方.OnFocus += new KarteControl.RichInkTextBox.FocusHandler(this.textBox処方_OnFocus);
			// 
			// groupBox経過
			// 
			this.groupBox経過.Controls.Add(this.textBox経過);
			this.groupBox経過.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox経過.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.groupBox経過.Location = new System.Drawing.Point(0, 344);
			this.groupBox経過.Name = "groupBox経過";
			this.groupBox経過.Size = new System.Drawing.Size(688, 88);
			this.groupBox経過.TabIndex = 53;
			this.groupBox経過.TabStop = false;
			this.groupBox経過.Text = "経過";
			// 
			// textBox経過
			// 
			this.textBox経過.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox経過.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.textBox経過.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.textBox経過.Ink = false;
			this.textBox経過.InkMode = 0;
			this.textBox経過.Location = new System.Drawing.Point(3, 15);
			this.textBox経過.MarkerSize = 1;
			this.textBox経過.Name = "textBox経過";
			this.textBox経過.PenColor = System.Drawing.Color.Black;
			this.textBox経過.Size = new System.Drawing.Size(682, 70);
			this.textBox経過.TabIndex = 48;
			this.textBox経過.Text = "";
			this.textBox経過.OnSelect += new KarteControl.RichInkTextBox.SelectHandler(this.textBox経過_OnSelect);
			this.textBox経過.OnFocus += new KarteControl.RichInkTextBox.FocusHandler(this.textBox経過_OnFocus);
			// 
			// groupBox目的
			// 
			this.groupBox目的.Controls.Add(this.textBox目的);
			this.groupBox目的.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox目的.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.groupBox目的.Location = new System.Drawing.Point(0, 256);
			this.groupBox目的.Name = "groupBox目的";
			this.groupBox目的.Size = new System.Drawing.Size(688, 88);
			this.groupBox目的.TabIndex = 52;
			this.groupBox目的.TabStop = false;
			this.groupBox目的.Text = "目的";
			// 
			// textBox目的
			// 
			this.textBox目的.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox目的.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.textBox目的.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.textBox目的.Ink = false;
			this.textBox目的.InkMode = 0;
			this.textBox目的.Location = new System.Drawing.Point(3, 15);
			this.textBox目的.MarkerSize = 1;
			this.textBox目的.Name = "textBox目的";
			this.textBox目的.PenColor = System.Drawing.Color.Black;
			this.textBox目的.Size = new System.Drawing.Size(682, 70);
			this.textBox目的.TabIndex = 47;
			this.textBox目的.Text = "";
			this.textBox目的.OnSelect += new KarteControl.RichInkTextBox.SelectHandler(this.textBox目的_OnSelect);
			this.textBox目的.OnFocus += new KarteControl.RichInkTextBox.FocusHandler(this.textBox目的_OnFocus);
			// 
			// groupBox病名
			// 
			this.groupBox病名.Controls.Add(this.textBox主訴);
			this.groupBox病名.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox病名.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.groupBox病名.Location = new System.Drawing.Point(0, 160);
			this.groupBox病名.Name = "groupBox病名";
			this.groupBox病名.Size = new System.Drawing.Size(688, 96);
			this.groupBox病名.TabIndex = 51;
			this.groupBox病名.TabStop = false;
			this.groupBox病名.Text = "主訴または病名";
			// 
			// textBox主訴
			// 
			this.textBox主訴.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox主訴.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.textBox主訴.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.textBox主訴.Ink = false;
			this.textBox主訴.InkMode = 0;
			this.textBox主訴.Location = new System.Drawing.Point(3, 15);
			this.textBox主訴.MarkerSize = 1;
			this.textBox主訴.Name = "textBox主訴";
			this.textBox主訴.PenColor = System.Drawing.Color.Black;
			this.textBox主訴.Size = new System.Drawing.Size(682, 78);
			this.textBox主訴.TabIndex = 46;
			this.textBox主訴.Text = "";
			this.textBox主訴.OnSelect += new KarteControl.RichInkTextBox.SelectHandler(this.textBox主訴_OnSelect);
			this.textBox主訴.OnFocus += new KarteControl.RichInkTextBox.FocusHandler(this.textBox主訴_OnFocus);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.groupBox1);
			this.groupBox6.Controls.Add(this.groupBox7);
			this.groupBox6.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox6.Location = new System.Drawing.Point(0, 88);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(688, 72);
			this.groupBox6.TabIndex = 57;
			this.groupBox6.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBox紹介先医師);
			this.groupBox1.Controls.Add(this.label紹介先医師);
			this.groupBox1.Controls.Add(this.textBox紹介先診療科);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.textBox紹介先);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(344, 72);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "紹介";
			// 
			// textBox紹介先医師
			// 
			this.textBox紹介先医師.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox紹介先医師.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.textBox紹介先医師.Location = new System.Drawing.Point(56, 48);
			this.textBox紹介先医師.Name = "textBox紹介先医師";
			this.textBox紹介先医師.Size = new System.Drawing.Size(280, 19);
			this.textBox紹介先医師.TabIndex = 11;
			this.textBox紹介先医師.Text = "";
			// 
			// label紹介先医師
			// 
			this.label紹介先医師.AutoSize = true;
			this.label紹介先医師.Location = new System.Drawing.Point(8, 50);
			this.label紹介先医師.Name = "label紹介先医師";
			this.label紹介先医師.Size = new System.Drawing.Size(29, 15);
			this.label紹介先医師.TabIndex = 10;
			this.label紹介先医師.Text = "医師";
			// 
			// textBox紹介先診療科
			// 
			this.textBox紹介先診療科.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox紹介先診療科.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.textBox紹介先診療科.Location = new System.Drawing.Point(56, 32);
			this.textBox紹介先診療科.Name = "textBox紹介先診療科";
			this.textBox紹介先診療科.Size = new System.Drawing.Size(280, 19);
			this.textBox紹介先診療科.TabIndex = 9;
			this.textBox紹介先診療科.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 35);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(42, 15);
			this.label2.TabIndex = 8;
			this.label2.Text = "診療科";
			// 
			// textBox紹介先
			// 
			this.textBox紹介先.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBox紹介先.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.textBox紹介先.Location = new System.Drawing.Point(56, 16);
			this.textBox紹介先.Name = "textBox紹介先";
			this.textBox紹介先.Size = new System.Drawing.Size(280, 19);
			this.textBox紹介先.TabIndex = 7;
			this.textBox紹介先.Text = "";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 15);
			this.label1.TabIndex = 6;
			this.label1.Text = "病院";
			// 
			// groupBox7
			// 
			this.groupBox7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox7.Controls.Add(this.radioButton6);
			this.groupBox7.Controls.Add(this.radioButton5);
			this.groupBox7.Controls.Add(this.radioButton4);
			this.groupBox7.Controls.Add(this.radioButton3);
			this.groupBox7.Controls.Add(this.radioButton2);
			this.groupBox7.Controls.Add(this.radioButton1);
			this.groupBox7.Location = new System.Drawing.Point(344, 0);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(344, 72);
			this.groupBox7.TabIndex = 1;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "サイズ";
			// 
			// radioButton6
			// 
			this.radioButton6.Location = new System.Drawing.Point(56, 48);
			this.radioButton6.Name = "radioButton6";
			this.radioButton6.Size = new System.Drawing.Size(64, 16);
			this.radioButton6.TabIndex = 5;
			this.radioButton6.Text = "コメント";
			this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton6_CheckedChanged);
			// 
			// radioButton5
			// 
			this.radioButton5.Location = new System.Drawing.Point(8, 48);
			this.radioButton5.Name = "radioButton5";
			this.radioButton5.Size = new System.Drawing.Size(56, 16);
			this.radioButton5.TabIndex = 4;
			this.radioButton5.Text = "処方";
			this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton5_CheckedChanged);
			// 
			// radioButton4
			// 
			this.radioButton4.Location = new System.Drawing.Point(104, 32);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new System.Drawing.Size(48, 16);
			this.radioButton4.TabIndex = 3;
			this.radioButton4.Text = "経過";
			this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
			// 
			// radioButton3
			// 
			this.radioButton3.Location = new System.Drawing.Point(56, 32);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(48, 16);
			this.radioButton3.TabIndex = 2;
			this.radioButton3.Text = "目的";
			this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(8, 32);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(48, 16);
			this.radioButton2.TabIndex = 1;
			this.radioButton2.Text = "主訴";
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
			// 
			// radioButton1
			// 
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(8, 15);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(48, 16);
			this.radioButton1.TabIndex = 0;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "標準";
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
			// 
			// listView紹介状
			// 
			this.listView紹介状.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.listView紹介状.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ID1,
            this.紹介先1,
            this.紹介先医師1,
            this.更新日1});
			this.listView紹介状.Dock = System.Windows.Forms.DockStyle.Top;
			this.listView紹介状.FullRowSelect = true;
			this.listView紹介状.GridLines = true;
			this.listView紹介状.HideSelection = false;
			this.listView紹介状.Location = new System.Drawing.Point(0, 0);
			this.listView紹介状.MultiSelect = false;
			this.listView紹介状.Name = "listView紹介状";
			this.listView紹介状.Size = new System.Drawing.Size(688, 88);
			this.listView紹介状.TabIndex = 0;
			this.listView紹介状.View = System.Windows.Forms.View.Details;
			this.listView紹介状.Click += new System.EventHandler(this.listView紹介状_Click);
			this.listView紹介状.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView紹介状_ColumnClick);
			// 
			// ID1
			// 
			this.ID1.Text = "ID";
			this.ID1.Width = 0;
			// 
			// 紹介先1
			// 
			this.紹介先1.Text = "紹介先";
			this.紹介先1.Width = 300;
			// 
			// 紹介先医師1
			// 
			this.紹介先医師1.Text = "紹介先医師";
			this.紹介先医師1.Width = 200;
			// 
			// 更新日1
			// 
			this.更新日1.Text = "更新日";
			this.更新日1.Width = 80;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox2);
			this.tabPage2.Controls.Add(this.groupBox4);
			this.tabPage2.Controls.Add(this.listView診断書);
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(688, 687);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "診断書";
			this.tabPage2.Visible = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.textBox診断書内容);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.groupBox2.Location = new System.Drawing.Point(0, 128);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(688, 559);
			this.groupBox2.TabIndex = 52;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "内容";
			// 
			// textBox診断書内容
			// 
			this.textBox診断書内容.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox診断書内容.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.textBox診断書内容.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.textBox診断書内容.Ink = false;
			this.textBox診断書内容.InkMode = 0;
			this.textBox診断書内容.Location = new System.Drawing.Point(3, 15);
			this.textBox診断書内容.MarkerSize = 1;
			this.textBox診断書内容.Name = "textBox診断書内容";
			this.textBox診断書内容.PenColor = System.Drawing.Color.Black;
			this.textBox診断書内容.Size = new System.Drawing.Size(682, 541);
			this.textBox診断書内容.TabIndex = 49;
			this.textBox診断書内容.Text = "";
			this.textBox診断書内容.OnSelect += new KarteControl.RichInkTextBox.SelectHandler(this.textBox診断書内容_OnSelect);
			this.textBox診断書内容.OnFocus += new KarteControl.RichInkTextBox.FocusHandler(this.textBox診断書内容_OnFocus);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.textBox診断書タイトル);
			this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox4.Location = new System.Drawing.Point(0, 88);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(688, 40);
			this.groupBox4.TabIndex = 53;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "管理タイトル";
			// 
			// textBox診断書タイトル
			// 
			this.textBox診断書タイトル.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox診断書タイトル.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.textBox診断書タイトル.Location = new System.Drawing.Point(3, 15);
			this.textBox診断書タイトル.Name = "textBox診断書タイトル";
			this.textBox診断書タイトル.Size = new System.Drawing.Size(682, 19);
			this.textBox診断書タイトル.TabIndex = 29;
			this.textBox診断書タイトル.Text = "";
			// 
			// listView診断書
			// 
			this.listView診断書.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.listView診断書.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ID2,
            this.タイトル2,
            this.更新日2});
			this.listView診断書.Dock = System.Windows.Forms.DockStyle.Top;
			this.listView診断書.FullRowSelect = true;
			this.listView診断書.GridLines = true;
			this.listView診断書.HideSelection = false;
			this.listView診断書.Location = new System.Drawing.Point(0, 0);
			this.listView診断書.MultiSelect = false;
			this.listView診断書.Name = "listView診断書";
			this.listView診断書.Size = new System.Drawing.Size(688, 88);
			this.listView診断書.TabIndex = 51;
			this.listView診断書.View = System.Windows.Forms.View.Details;
			this.listView診断書.Click += new System.EventHandler(this.listView診断書_Click);
			this.listView診断書.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView診断書_ColumnClick);
			// 
			// ID2
			// 
			this.ID2.Text = "ID";
			this.ID2.Width = 0;
			// 
			// タイトル2
			// 
			this.タイトル2.Text = "タイトル";
			this.タイトル2.Width = 300;
			// 
			// 更新日2
			// 
			this.更新日2.Text = "更新日";
			this.更新日2.Width = 80;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.groupBox3);
			this.tabPage3.Controls.Add(this.groupBox5);
			this.tabPage3.Controls.Add(this.listView文書);
			this.tabPage3.Location = new System.Drawing.Point(4, 21);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(688, 687);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "文書";
			this.tabPage3.Visible = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.textBox文書内容);
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox3.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.groupBox3.Location = new System.Drawing.Point(0, 128);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(688, 559);
			this.groupBox3.TabIndex = 56;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "内容";
			// 
			// textBox文書内容
			// 
			this.textBox文書内容.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox文書内容.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.textBox文書内容.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.textBox文書内容.Ink = false;
			this.textBox文書内容.InkMode = 0;
			this.textBox文書内容.Location = new System.Drawing.Point(3, 15);
			this.textBox文書内容.MarkerSize = 1;
			this.textBox文書内容.Name = "textBox文書内容";
			this.textBox文書内容.PenColor = System.Drawing.Color.Black;
			this.textBox文書内容.Size = new System.Drawing.Size(682, 541);
			this.textBox文書内容.TabIndex = 55;
			this.textBox文書内容.Text = "";
			this.textBox文書内容.OnSelect += new KarteControl.RichInkTextBox.SelectHandler(this.textBox文書内容_OnSelect);
			this.textBox文書内容.OnFocus += new KarteControl.RichInkTextBox.FocusHandler(this.textBox文書内容_OnFocus);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.textBox文書タイトル);
			this.groupBox5.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox5.Location = new System.Drawing.Point(0, 88);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(688, 40);
			this.groupBox5.TabIndex = 57;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "管理タイトル";
			// 
			// textBox文書タイトル
			// 
			this.textBox文書タイトル.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox文書タイトル.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.textBox文書タイトル.Location = new System.Drawing.Point(3, 15);
			this.textBox文書タイトル.Name = "textBox文書タイトル";
			this.textBox文書タイトル.Size = new System.Drawing.Size(682, 19);
			this.textBox文書タイトル.TabIndex = 50;
			this.textBox文書タイトル.Text = "";
			// 
			// listView文書
			// 
			this.listView文書.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.listView文書.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ID3,
            this.タイトル3,
            this.更新日3});
			this.listView文書.Dock = System.Windows.Forms.DockStyle.Top;
			this.listView文書.FullRowSelect = true;
			this.listView文書.GridLines = true;
			this.listView文書.HideSelection = false;
			this.listView文書.Location = new System.Drawing.Point(0, 0);
			this.listView文書.MultiSelect = false;
			this.listView文書.Name = "listView文書";
			this.listView文書.Size = new System.Drawing.Size(688, 88);
			this.listView文書.TabIndex = 55;
			this.listView文書.View = System.Windows.Forms.View.Details;
			this.listView文書.Click += new System.EventHandler(this.listView文書_Click);
			this.listView文書.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView文書_ColumnClick);
			// 
			// ID3
			// 
			this.ID3.Text = "ID";
			this.ID3.Width = 0;
			// 
			// タイトル3
			// 
			this.タイトル3.Text = "タイトル";
			this.タイトル3.Width = 300;
			// 
			// 更新日3
			// 
			this.更新日3.Text = "更新日";
			this.更新日3.Width = 80;
			// 
			// UserControl医療文書
			// 
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.panel1);
			this.Name = "UserControl医療文書";
			this.Size = new System.Drawing.Size(696, 752);
			this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
			this.Resize += new System.EventHandler(this.OnResize);
			this.panel1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBoxコメント.ResumeLayout(false);
			this.groupBox処方.ResumeLayout(false);
			this.groupBox経過.ResumeLayout(false);
			this.groupBox目的.ResumeLayout(false);
			this.groupBox病名.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 画面が参照モードかどうか？
		/// </summary>
		public bool ReadOnly {
			get { return _ReadOnly; }
			// Applies the new mode at once through UserControl医療文書_ChangeView. Setting the same
			// value again just re-applies it.
			set { _ReadOnly = value; UserControl医療文書_ChangeView(); }
		}

		/// <summary>
		/// フローティングToolBarの設定
		/// </summary>
		public KarteControl.FloatingToolBar FloatingToolBar {
			// Write-only property: stores the toolbar and sets its 図 to false and サマリGO to true.
			// Assigning it after construction is what enables the toolbar hooks in the text-box
			// handlers.
			set {
				floatingToolBar1 = value;
				floatingToolBar1.図 = false;
				floatingToolBar1.サマリGO = true;
			}
		}

		/// <summary>
		/// Setting this only changes which record 更新 targets. It does not reload the editors,
		/// because データ取得_紹介状 runs only from a list click.
		/// </summary>
		public string 紹介状ID {
			get { return Ms紹介状ID; }
			set { Ms紹介状ID = value; }
		}

		public string 診断書ID {
			get { return Ms診断書ID; }
			set { Ms診断書ID = value; }
		}

		public string 文書ID {
			get { return Ms文書ID; }
			set { Ms文書ID = value; }
		}

		/// <summary>
		/// Entry point the host calls before the control is used. It stores the title, reads the
		/// referral file and fills all three lists in order. If one of them throws, ErrProc reports
		/// it and the lists filled before it keep their rows.
		/// </summary>
		public void 初期処理(string Vsタイトル) {
			try {
				Msタイトル = Vsタイトル;
				共通処理F.CsvRead( 215 );	//紹介状読込
				一覧表示_紹介状();
				一覧表示_診断書();
				一覧表示_文書();
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "初期処理", err.Message );
			}
		}

		private void 一覧表示_紹介状() {
			try {
				// Hidden while rows are rebuilt and shown again after sorting, so partial contents
				// are never drawn.
				listView紹介状.Visible = false;
				共通処理F.CsvRead( 215 );	//紹介状読込
				int intIndex;
				string strdatetime;
				// Rows are built from a copy of 共変.紹介状 into an item array, then added in a single
				// AddRange.
				共構_紹介状[] Vs患者 = new 共構_紹介状[共変.紹介状.Length];
				Array.Copy( 共変.紹介状, Vs患者, 共変.紹介状.Length );
				listView紹介状.BeginUpdate();
				System.Windows.Forms.ListViewItem[] itm = new System.Windows.Forms.ListViewItem[Vs患者.Length];
				for( intIndex = 0; intIndex < Vs患者.Length; intIndex++ ) {
					//リストビューアイテムに表示
					itm[intIndex] = new System.Windows.Forms.ListViewItem( Vs患者[intIndex].N01_紹介状ID );
					itm[intIndex].SubItems.Add( Vs患者[intIndex].N03_紹介先 );
					// The second column joins department and doctor: department 内科 and doctor name
					// X give "[内科]X".
					strdatetime = "[" + Vs患者[intIndex].N04_紹介先診療科 + "]" + Vs患者[intIndex].N05_紹介先医師;
					itm[intIndex].SubItems.Add( strdatetime );
					// The 更新日 column shows N14_データ変更日時 reformatted by 書式設定_年月日.
					strdatetime = 共通処理.書式設定_年月日( Vs患者[intIndex].N14_データ変更日時 );
					itm[intIndex].SubItems.Add( strdatetime );
				}

				// Clear runs before AddRange so a reload replaces the rows instead of appending.
				// BeginUpdate/EndUpdate hold redrawing until both are done.
				listView紹介状.Items.Clear();
				listView紹介状.Items.AddRange( itm );
				listView紹介状.EndUpdate();

				// After each reload the list is sorted ascending on column 0, the hidden ID.
				共通部品.ListViewソート( ref listView紹介状, 0, "昇順", true );
				listView紹介状.Visible = true;
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "一覧表示_紹介状", err.Message );
			}
		}

		/// <summary>
		/// Same rebuild as 一覧表示_紹介状, for 共変.診断書 after CsvRead(216). It has only two visible
		/// columns: title and the formatted N08_データ変更日時.
		/// </summary>
		private void 一覧表示_診断書() {
			try {
				listView診断書.Visible = false;
				共通処理F.CsvRead( 216 );	//診断書読込
				int intIndex;
				string strdatetime;
				共構_診断書[] Vs診断書;
				Vs診断書 = new 共構_診断書[共変.診断書.Length];
				Array.Copy( 共変.診断書, Vs診断書, 共変.診断書.Length );
				listView診断書.BeginUpdate();
				System.Windows.Forms.ListViewItem[] itm = new System.Windows.Forms.ListViewItem[Vs診断書.Length];
				for( intIndex = 0; intIndex < Vs診断書.Length; intIndex++ ) {
					//リストビューアイテムに表示
					itm[intIndex] = new System.Windows.Forms.ListViewItem( Vs診断書[intIndex].N01_診断書ID );
					itm[intIndex].SubItems.Add( Vs診断書[intIndex].N04_タイトル );
					strdatetime = 共通処理.書式設定_年月日( Vs診断書[intIndex].N08_データ変更日時 );
					itm[intIndex].SubItems.Add( strdatetime );
				}

				listView診断書.Items.Clear();
				listView診断書.Items.AddRange( itm );
				listView診断書.EndUpdate();

				共通部品.ListViewソート( ref listView診断書, 0, "昇順", true );
				listView診断書.Visible = true;
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "一覧表示_診断書", err.Message );
			}
		}

		/// <summary>
		/// Same rebuild for 共変.文書 after CsvRead(217), showing the title and the formatted
		/// N08_データ変更日時.
		/// </summary>
		private void 一覧表示_文書() {
			try {
				listView文書.Visible = false;
				共通処理F.CsvRead( 217 );	//文書読込
				int intIndex;
				string strdatetime;
				共構_文書[] Vs文書;
				Vs文書 = new 共構_文書[共変.文書.Length];
				Array.Copy( 共変.文書, Vs文書, 共変.文書.Length );
				listView文書.BeginUpdate();
				System.Windows.Forms.ListViewItem[] itm = new System.Windows.Forms.ListViewItem[Vs文書.Length];
				for( intIndex = 0; intIndex < Vs文書.Length; intIndex++ ) {
					//リストビューアイテムに表示
					itm[intIndex] = new System.Windows.Forms.ListViewItem( Vs文書[intIndex].N01_文書ID );
					itm[intIndex].SubItems.Add( Vs文書[intIndex].N04_タイトル );
					strdatetime = 共通処理.書式設定_年月日( Vs文書[intIndex].N08_データ変更日時 );
					itm[intIndex].SubItems.Add( strdatetime );
				}

				listView文書.Items.Clear();
				listView文書.Items.AddRange( itm );
				listView文書.EndUpdate();

				共通部品.ListViewソート( ref listView文書, 0, "昇順", true );
				listView文書.Visible = true;
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "一覧表示_文書", err.Message );
			}
		}

		/// <summary>
		/// Empties all eight referral inputs. Ms紹介状ID is left unchanged.
		/// </summary>
		private void クリア_紹介状() {
			try {
				textBox主訴.Text = "";
				textBox目的.Text = "";
				textBox経過.Text = "";
				textBox処方.Text = "";
				textBoxコメント.Text = "";
				textBox紹介先.Text = "";
				textBox紹介先診療科.Text = "";
				textBox紹介先医師.Text = "";
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "クリア_紹介状", err.Message );
			}
		}

		/// <summary>
		/// Empties the certificate title and content. Ms診断書ID is left unchanged.
		/// </summary>
		private void クリア_診断書() {
			try {
				textBox診断書内容.Text = "";
				textBox診断書タイトル.Text = "";
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "クリア_診断書", err.Message );
			}
		}

		/// <summary>
		/// Empties the document title and content. Ms文書ID is left unchanged.
		/// </summary>
		private void クリア_文書() {
			try {
				textBox文書内容.Text = "";
				textBox文書タイトル.Text = "";
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "クリア_文書", err.Message );
			}
		}

		/// <summary>
		/// Loads the referral whose N01_紹介状ID equals Ms紹介状ID into the editors. The search runs over
		/// 共変.紹介状, not the list rows, and the first match wins if IDs repeat.
		/// </summary>
		private void データ取得_紹介状() {
			try {
				int intIndex;
				int intIndex2 = -1;
				// The form is cleared before the search, so an ID with no match leaves the editors
				// blank.
				クリア_紹介状();
				for( intIndex = 0; intIndex < 共変.紹介状.Length; intIndex++ ) {
					if( 共変.紹介状[intIndex].N01_紹介状ID == Ms紹介状ID ) {
						intIndex2 = intIndex;
						break;
					}
				}
				if( intIndex2 <= -1 ) return;
				textBox紹介先.Text = 共変.紹介状[intIndex2].N03_紹介先;
				textBox紹介先診療科.Text = 共変.紹介状[intIndex2].N04_紹介先診療科;
				textBox紹介先医師.Text = 共変.紹介状[intIndex2].N05_紹介先医師;
				// Narrative fields go through Rtf because データ設定_紹介状 stores them as RTF. The three
				// 紹介先 fields are plain Text.
				textBox主訴.Rtf = 共変.紹介状[intIndex2].N07_主訴;
				textBox目的.Rtf = 共変.紹介状[intIndex2].N08_目的;
				textBox経過.Rtf = 共変.紹介状[intIndex2].N09_経過;
				textBox処方.Rtf = 共変.紹介状[intIndex2].N10_処方;
				textBoxコメント.Rtf = 共変.紹介状[intIndex2].N11_コメント;
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "データ取得_紹介状", err.Message );
			}
		}

		/// <summary>
		/// Same lookup as データ取得_紹介状, over 共変.診断書 by Ms診断書ID. The title goes in as Text and the
		/// content as Rtf.
		/// </summary>
		private void データ取得_診断書() {
			try {
				int intIndex;
				int intIndex2 = -1;
				クリア_診断書();
				for( intIndex = 0; intIndex < 共変.診断書.Length; intIndex++ ) {
					if( 共変.診断書[intIndex].N01_診断書ID == Ms診断書ID ) {
						intIndex2 = intIndex;
						break;
					}
				}
				if( intIndex2 <= -1 ) return;
				textBox診断書タイトル.Text = 共変.診断書[intIndex2].N04_タイトル;
				textBox診断書内容.Rtf = 共変.診断書[intIndex2].N05_内容;
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "データ取得_診断書", err.Message );
			}
		}

		/// <summary>
		/// Same lookup over 共変.文書 by Ms文書ID. The title goes in as Text and the content as Rtf.
		/// </summary>
		private void データ取得_文書() {
			try {
				int intIndex;
				int intIndex2 = -1;
				クリア_文書();
				for( intIndex = 0; intIndex < 共変.文書.Length; intIndex++ ) {
					if( 共変.文書[intIndex].N01_文書ID == Ms文書ID ) {
						intIndex2 = intIndex;
						break;
					}
				}
				if( intIndex2 <= -1 ) return;
				textBox文書タイトル.Text = 共変.文書[intIndex2].N04_タイトル;
				textBox文書内容.Rtf = 共変.文書[intIndex2].N05_内容;
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "データ取得_文書", err.Message );
			}
		}

		/// <summary>
		/// Fills slot index of 共変.紹介状 from the form, writes the CSV, reloads the list and clears
		/// the form. Both 新規登録 (new last slot) and 更新 (matching slot) use it, so the caller must
		/// give a valid index.
		/// </summary>
		private void データ設定_紹介状(int index) {
			try {
				int intIndex = 0;
				// The same time string becomes both the record ID and its change date. An update
				// therefore gives the record a new ID, and Ms紹介状ID no longer matches it
				// afterwards.
				string WS日時 = 共通処理.現在時刻取得( enum現在時.YYYYMMDDHHMMSSMMM );
				// intIndex starts at 0 and is passed by ref, so the call can set it to the login
				// user's row in マ利用者. That row is read for the doctor name and department below.
				共通処理.指定利用者情取得( 共変.環境.Login利用者ID, ref intIndex );
				共変.紹介状[index].N01_紹介状ID = WS日時;
				共変.紹介状[index].N02_患者ID = 共変.環境.患者ID;
				共変.紹介状[index].N03_紹介先 = textBox紹介先.Text;
				共変.紹介状[index].N04_紹介先診療科 = textBox紹介先診療科.Text;
				共変.紹介状[index].N05_紹介先医師 = textBox紹介先医師.Text;
				共変.紹介状[index].N06_医師ID = 共変.環境.Login利用者ID;
				共変.紹介状[index].N07_主訴 = textBox主訴.Rtf;
				共変.紹介状[index].N08_目的 = textBox目的.Rtf;
				共変.紹介状[index].N09_経過 = textBox経過.Rtf;
				共変.紹介状[index].N10_処方 = textBox処方.Rtf;
				共変.紹介状[index].N11_コメント = textBoxコメント.Rtf;
				共変.紹介状[index].N14_データ変更日時 = WS日時;
				共変.紹介状[index].N15_データ変更者ID = 共変.環境.Login利用者ID;
				共変.紹介状[index].N16_医師名 = 共変.マ利用者[intIndex].N03_名称;
				共変.紹介状[index].N17_診療科 = 共変.マ利用者[intIndex].N02_所属科;
				// Patient and institution details come from row 0 of 患者情報1, 患者情報2 and マ医療機関. If
				// any of them is empty, the catch reports it before CsvWrite, and the slot stays
				// partly filled and unsaved.
				共変.紹介状[index].N18_患者名 = 共変.患者情報1[0].N02_名称;
				共変.紹介状[index].N19_性別 = 共変.患者情報1[0].N04_性別;
				共変.紹介状[index].N20_生年月日 = 共変.患者情報1[0].N05_生年月日;
				共変.紹介状[index].N21_血液型 = 共変.患者情報2[0].N06_血液型;
				共変.紹介状[index].N22_血液型_Rh = 共変.患者情報2[0].N07_血液型_RH;
				共変.紹介状[index].N23_郵便番号 = 共変.マ医療機関[0].N03_郵便番号;
				共変.紹介状[index].N24_住所1 = 共変.マ医療機関[0].N04_住所1;
				共変.紹介状[index].N25_住所2 = 共変.マ医療機関[0].N05_住所2;
				共変.紹介状[index].N26_電話番号 = 共変.マ医療機関[0].N06_電話番号;
				// CsvWrite runs only after every field is set. 一覧表示_紹介状 then reads the file again,
				// so the list shows what was written.
				共通処理F.CsvWrite( 215 );	//紹介状CSV
				一覧表示_紹介状();
				クリア_紹介状();
			}
			catch( Exception err ) {
				共通処理.ErrProc(base.Name + "データ設定_紹介状", err.Message );
			}
		}

		/// <summary>
		/// Certificate version of データ設定_紹介状, with the same timestamp-as-ID stamping, row-0 lookups,
		/// CsvWrite(216), reload and clear. N06_カルテNO is not set here.
		/// </summary>
		private void データ設定_診断書(int index) {
			try {
				int intIndex = 0;
				string WS日時 = 共通処理.現在時刻取得( enum現在時.YYYYMMDDHHMMSSMMM );
				共通処理.指定利用者情取得( 共変.環境.Login利用者ID, ref intIndex );
				共変.診断書[index].N01_診断書ID = WS日時;
				共変.診断書[index].N02_患者ID = 共変.環境.患者ID;
				共変.診断書[index].N03_医師ID = 共変.環境.Login利用者ID;
				共変.診断書[index].N04_タイトル = textBox診断書タイトル.Text;
				共変.診断書[index].N05_内容 = textBox診断書内容.Rtf;
				共変.診断書[index].N08_データ変更日時 = WS日時;
				共変.診断書[index].N09_データ変更者ID = 共変.環境.Login利用者ID;
				共変.診断書[index].N10_医師名 = 共変.マ利用者[intIndex].N03_名称;
				共変.診断書[index].N11_診療科 = 共変.マ利用者[intIndex].N02_所属科;
				共変.診断書[index].N12_患者名 = 共変.患者情報1[0].N02_名称;
				共変.診断書[index].N13_性別 = 共変.患者情報1[0].N04_性別;
				共変.診断書[index].N14_生年月日 = 共変.患者情報1[0].N05_生年月日;
				共変.診断書[index].N15_血液型 = 共変.患者情報2[0].N06_血液型;
				共変.診断書[index].N16_血液型_Rh = 共変.患者情報2[0].N07_血液型_RH;
				共変.診断書[index].N17_郵便番号 = 共変.マ医療機関[0].N03_郵便番号;
				共変.診断書[index].N18_住所1 = 共変.マ医療機関[0].N04_住所1;
				共変.診断書[index].N19_住所2 = 共変.マ医療機関[0].N05_住所2;
				共変.診断書[index].N20_電話番号 = 共変.マ医療機関[0].N06_電話番号;
				共通処理F.CsvWrite( 216 );	//診断書CSV
				一覧表示_診断書();
				クリア_診断書();
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "データ設定_診断書", err.Message );
			}
		}

		/// <summary>
		/// Document version, using CsvWrite(217). As with certificates, N06_カルテNO is left as the
		/// caller set it.
		/// </summary>
		private void データ設定_文書(int index) {
			try {
				int intIndex = 0;
				string WS日時 = 共通処理.現在時刻取得( enum現在時.YYYYMMDDHHMMSSMMM );
				共通処理.指定利用者情取得( 共変.環境.Login利用者ID, ref intIndex );
				共変.文書[index].N01_文書ID = WS日時;
				共変.文書[index].N02_患者ID = 共変.環境.患者ID;
				共変.文書[index].N03_医師ID = 共変.環境.Login利用者ID;
				共変.文書[index].N04_タイトル = textBox文書タイトル.Text;
				共変.文書[index].N05_内容 = textBox文書内容.Rtf;
				共変.文書[index].N08_データ変更日時 = WS日時;
				共変.文書[index].N09_データ変更者ID = 共変.環境.Login利用者ID;
				共変.文書[index].N10_医師名 = 共変.マ利用者[intIndex].N03_名称;
				共変.文書[index].N11_診療科 = 共変.マ利用者[intIndex].N02_所属科;
				共変.文書[index].N12_患者名 = 共変.患者情報1[0].N02_名称;
				共変.文書[index].N13_性別 = 共変.患者情報1[0].N04_性別;
				共変.文書[index].N14_生年月日 = 共変.患者情報1[0].N05_生年月日;
				共変.文書[index].N15_血液型 = 共変.患者情報2[0].N06_血液型;
				共変.文書[index].N16_血液型_Rh = 共変.患者情報2[0].N07_血液型_RH;
				共変.文書[index].N17_郵便番号 = 共変.マ医療機関[0].N03_郵便番号;
				共変.文書[index].N18_住所1 = 共変.マ医療機関[0].N04_住所1;
				共変.文書[index].N19_住所2 = 共変.マ医療機関[0].N05_住所2;
				共変.文書[index].N20_電話番号 = 共変.マ医療機関[0].N06_電話番号;
				共通処理F.CsvWrite( 217 );	//文書CSV
				一覧表示_文書();
				クリア_文書();
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "データ設定_文書", err.Message );
			}
		}

		/// <summary>
		/// Validates the current tab's required fields. It shows one warning and returns false if
		/// any is empty, and also returns false if anything throws.
		/// </summary>
		private bool 登録データチェック() {
			try {
				string tmp = "";
				switch( tabControl1.SelectedIndex ) {
					case 0:	//紹介状
						// The non-short-circuit | evaluates all three tests. The result is still
						// the same as ||: hospital filled but department empty gives the warning.
						if( textBox紹介先.Text == "" | textBox紹介先診療科.Text == "" | textBox紹介先医師.Text == "" ) {
							tmp = "紹介先が未入力です。\n";
						}
						break;
					case 1:	//診断書
						if( textBox診断書タイトル.Text == "" ) {
							tmp = "タイトルが未入力です。\n";
						}
						break;
					case 2:	//文書
						if( textBox文書タイトル.Text == "" ) {
							tmp = "タイトルが未入力です。\n";
						}
						break;
				}
				if( tmp == "" ) return true;
				System.Windows.Forms.MessageBox.Show( tmp, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
				return false;
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "登録データチェック", err.Message );
				return false;
			}
		}

		/// <summary>
		/// Sizes the five referral section boxes. They dock Top, so their heights stack below the
		/// list and the 紹介/サイズ row.
		/// </summary>
		private void 表示位置設定() {
			try {
				// Worked example with the designer sizes: 687 - (88 + 72) = 527 for the sections.
				// Integer division then gives 105 each in 標準 mode.
				int intPanel1 = tabPage1.Height - ( listView紹介状.Height + groupBox6.Height );
				int intPanel2 = intPanel1 / 5;	//5分割

				if( radioButton1.Checked == true ) {
					groupBox病名.Height = intPanel2;
					groupBox目的.Height = intPanel2;
					groupBox経過.Height = intPanel2;
					groupBox処方.Height = intPanel2;
					groupBoxコメント.Height = intPanel2;
				}
				else {
					groupBox病名.Height = 40;
					groupBox目的.Height = 40;
					groupBox経過.Height = 40;
					groupBox処方.Height = 40;
					groupBoxコメント.Height = 40;
					if( radioButton2.Checked == true ) groupBox病名.Height = intPanel1 - ( 40 * 4 );
					if( radioButton3.Checked == true ) groupBox目的.Height = intPanel1 - ( 40 * 4 );
					if( radioButton4.Checked == true ) groupBox経過.Height = intPanel1 - ( 40 * 4 );
					if( radioButton5.Checked == true ) groupBox処方.Height = intPanel1 - ( 40 * 4 );
					if( radioButton6.Checked == true ) groupBoxコメント.Height = intPanel1 - ( 40 * 4 );
				}
				// Splits the top row in halves: a width of 688 gives 344 and 344, and 689 gives
				// 344 and 345. groupBox7 starts where groupBox1 ends.
				groupBox1.Width = groupBox6.Width / 2;
				groupBox7.Width = groupBox6.Width - groupBox1.Width;
				groupBox7.Left = groupBox1.Width;
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "表示位置設定", err.Message );
			}
		}

		#region ユーザーコントロールイベント

		private void UserControl医療文書_Load(object sender, EventArgs e) {
			表示位置設定();
		}

		// 参照・入力モードの切替
		private void UserControl医療文書_ChangeView() {
			// Applies _ReadOnly to all twelve editors and hides the button panel. Only the five
			// plain TextBoxes also change colour; the RichInkTextBoxes keep theirs.
			try {
				// 入力を禁止する
				textBox紹介先.ReadOnly = _ReadOnly;
				textBox紹介先診療科.ReadOnly = _ReadOnly;
				textBox紹介先医師.ReadOnly = _ReadOnly;
				textBox主訴.ReadOnly = _ReadOnly;
				textBox経過.ReadOnly = _ReadOnly;
				textBox目的.ReadOnly = _ReadOnly;
				textBox処方.ReadOnly = _ReadOnly;
				textBoxコメント.ReadOnly = _ReadOnly;
				textBox診断書タイトル.ReadOnly = _ReadOnly;
				textBox診断書内容.ReadOnly = _ReadOnly;
				textBox文書タイトル.ReadOnly = _ReadOnly;
				textBox文書内容.ReadOnly = _ReadOnly;
				panel1.Visible = !_ReadOnly;

				// 入力可・不可でTextBoxの色を変えて分かりやすくする
				if( _ReadOnly ) {
					textBox紹介先.BackColor = System.Drawing.Color.LemonChiffon;
					textBox紹介先診療科.BackColor = System.Drawing.Color.LemonChiffon;
					textBox紹介先医師.BackColor = System.Drawing.Color.LemonChiffon;
					textBox診断書タイトル.BackColor = System.Drawing.Color.LemonChiffon;
					textBox文書タイトル.BackColor = System.Drawing.Color.LemonChiffon;
				}
				else {
					textBox紹介先.BackColor = System.Drawing.SystemColors.Window;
					textBox紹介先診療科.BackColor = System.Drawing.SystemColors.Window;
					textBox紹介先医師.BackColor = System.Drawing.SystemColors.Window;
					textBox診断書タイトル.BackColor = System.Drawing.SystemColors.Window;
					textBox文書タイトル.BackColor = System.Drawing.SystemColors.Window;
				}
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "ReadOnly設定", err.Message );
			}
		}
		#endregion

		#region ボタンイベント

		/// <summary>
		/// Adds a new record to the current tab's array after validation and saves it. The wait
		/// cursor is reset on both exit paths.
		/// </summary>
		private void button登録_Click(object sender, System.EventArgs e) {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			if( 登録データチェック() == false ) {
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				return;
			}
			int intIndex;
			switch( tabControl1.SelectedIndex ) {
				case 0:	//紹介状
					// Grows the array by one. For example, length 3 is copied aside, a length-4
					// array replaces it, the 3 old entries are copied back, and the new slot is
					// index 3.
					共構_紹介状[] Vs紹介状 = new 共構_紹介状[共変.紹介状.Length];
					Array.Copy( 共変.紹介状, Vs紹介状, 共変.紹介状.Length );
					共変.紹介状 = new 共構_紹介状[共変.紹介状.Length + 1];
					Array.Copy( Vs紹介状, 共変.紹介状, 共変.紹介状.Length - 1 );
					intIndex = 共変.紹介状.Length - 1;
					// カルテNO is cleared here because データ設定_紹介状 never writes N12_カルテNO.
					共変.紹介状[intIndex].N12_カルテNO = "";//カルテNOクリア
					データ設定_紹介状( intIndex );
					break;
				case 1:	//診断書
					共構_診断書[] Vs診断書 = new 共構_診断書[共変.診断書.Length];
					Array.Copy( 共変.診断書, Vs診断書, 共変.診断書.Length );
					共変.診断書 = new 共構_診断書[共変.診断書.Length + 1];
					Array.Copy( Vs診断書, 共変.診断書, 共変.診断書.Length - 1 );
					intIndex = 共変.診断書.Length - 1;
					共変.診断書[intIndex].N06_カルテNO = "";//カルテNOクリア
					データ設定_診断書( intIndex );
					break;
				case 2:	//文書
					共構_文書[] Vs文書 = new 共構_文書[共変.文書.Length];
					Array.Copy( 共変.文書, Vs文書, 共変.文書.Length );
					共変.文書 = new 共構_文書[共変.文書.Length + 1];
					Array.Copy( Vs文書, 共変.文書, 共変.文書.Length - 1 );
					intIndex = 共変.文書.Length - 1;
					共変.文書[intIndex].N06_カルテNO = "";//カルテNOクリア
					データ設定_文書( intIndex );
					break;
			}
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Saves the form over the record whose ID matches the tab's stored ID, after the same
		/// validation as 新規登録.
		/// </summary>
		private void button更新_Click(object sender, System.EventArgs e) {
			int intIndex;
			// Shared across the three cases, so the check after the switch knows whether any
			// record was found.
			int intIndex2 = -1;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			if( 登録データチェック() == false ) {
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				return;
			}
			switch( tabControl1.SelectedIndex ) {
				case 0:	//紹介状
					for( intIndex = 0; intIndex < 共変.紹介状.Length; intIndex++ ) {
						if( 共変.紹介状[intIndex].N01_紹介状ID == Ms紹介状ID ) {
							intIndex2 = intIndex;
							break;
						}
					}
					if( intIndex2 > -1 ) {
						データ設定_紹介状( intIndex2 );
					}
					break;
				case 1:	//診断書
					for( intIndex = 0; intIndex < 共変.診断書.Length; intIndex++ ) {
						if( 共変.診断書[intIndex].N01_診断書ID == Ms診断書ID ) {
							intIndex2 = intIndex;
							break;
						}
					}
					if( intIndex2 > -1 ) {
						データ設定_診断書( intIndex2 );
					}
					break;
				case 2:	//文書
					for( intIndex = 0; intIndex < 共変.文書.Length; intIndex++ ) {
						if( 共変.文書[intIndex].N01_文書ID == Ms文書ID )  {
							intIndex2 = intIndex;
							break;
						}
					}
					if( intIndex2 > -1 ) {
						データ設定_文書( intIndex2 );
					}
					break;
			}
			// This runs when nothing was selected, and also after an earlier 更新 changed the
			// record's ID. In both cases the row must be clicked again.
			if( intIndex2 <= -1 ) {
				string tmp = "データが選択されていません。\n";
				System.Windows.Forms.MessageBox.Show( tmp, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
			}
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Clears only the current tab's editors. The stored ID stays, so 更新 would still target the
		/// last selected record, but 登録データチェック rejects the empty required fields.
		/// </summary>
		private void buttonキャンセル_Click(object sender, System.EventArgs e) {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			switch( tabControl1.SelectedIndex ) {
				case 0:	//紹介状
					クリア_紹介状();
					break;
				case 1:	//診断書
					クリア_診断書();
					break;
				case 2:	//文書
					クリア_文書();
					break;
			}
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}
		#endregion

		#region リストビューイベント

		private void listView紹介状_Click(object sender, System.EventArgs e) {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// MultiSelect is false, so SelectedItems[0] is the single clicked row. Its hidden
			// column 0 holds the record ID used to load the editors.
			Ms紹介状ID = listView紹介状.Items[listView紹介状.SelectedItems[0].Index].SubItems[Mc表1_ID].Text;
			データ取得_紹介状();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Certificate-list version: takes the ID from column Mc表2_ID and loads it with データ取得_診断書.
		/// </summary>
		private void listView診断書_Click(object sender, System.EventArgs e) {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			Ms診断書ID = listView診断書.Items[listView診断書.SelectedItems[0].Index].SubItems[Mc表2_ID].Text;
			データ取得_診断書();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Document-list version: takes the ID from column Mc表3_ID and loads it with データ取得_文書.
		/// </summary>
		private void listView文書_Click(object sender, System.EventArgs e) {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			Ms文書ID = listView文書.Items[listView文書.SelectedItems[0].Index].SubItems[Mc表3_ID].Text;
			データ取得_文書();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void listView紹介状_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// Sorts by the clicked column, passing an empty order string and false. This differs
			// from the fixed 昇順/true sort applied after each reload.
			共通部品.ListViewソート( ref listView紹介状, e.Column, "", false );
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void listView診断書_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			共通部品.ListViewソート( ref listView診断書, e.Column, "", false );
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void listView文書_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e) {
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			共通部品.ListViewソート( ref listView文書, e.Column, "", false );
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}
		#endregion

		#region テキストボックスイベント

		/// <summary>
		/// Runs on text selection. It continues only when the clipboard returns a data object, then
		/// points the toolbar at this box and calls SelectText.
		/// </summary>
		private void textBox主訴_OnSelect(KarteControl.RichInkTextBox copyText) {
			try {
				IDataObject objDataObj = Clipboard.GetDataObject();
				if( objDataObj == null ) return;
				if( floatingToolBar1 != null ) {
					floatingToolBar1.SetFormat( textBox主訴 );
					floatingToolBar1.SelectText();
				}
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "TextBox主訴 文字選択時処理", err.Message );
			}
		}

		/// <summary>
		/// Same selection handling for the purpose field.
		/// </summary>
		private void textBox目的_OnSelect(KarteControl.RichInkTextBox copyText) {
			try {
				IDataObject objDataObj = Clipboard.GetDataObject();
				if( objDataObj == null ) return;
				if( floatingToolBar1 != null ) {
					floatingToolBar1.SetFormat( textBox目的 );
					floatingToolBar1.SelectText();
				}
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "TextBox目的 文字選択時処理", err.Message );
			}
		}

		/// <summary>
		/// Same selection handling for the progress field.
		/// </summary>
		private void textBox経過_OnSelect(KarteControl.RichInkTextBox copyText) {
			try {
				IDataObject objDataObj = Clipboard.GetDataObject();
				if( objDataObj == null ) return;
				if( floatingToolBar1 != null ) {
					floatingToolBar1.SetFormat( textBox経過 );
					floatingToolBar1.SelectText();
				}
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "TextBox経過 文字選択時処理", err.Message );
			}
		}

		/// <summary>
		/// Same selection handling for the prescription field.
		/// </summary>
		private void textBox処方_OnSelect(KarteControl.RichInkTextBox copyText) {
			try {
				IDataObject objDataObj = Clipboard.GetDataObject();
				if( objDataObj == null ) return;
				if( floatingToolBar1 != null ) {
					floatingToolBar1.SetFormat( textBox処方 );
					floatingToolBar1.SelectText();
				}
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "TextBox処方 文字選択時処理", err.Message );
			}
		}

		/// <summary>
		/// Same selection handling for the comment field.
		/// </summary>
		private void textBoxコメント_OnSelect(KarteControl.RichInkTextBox copyText) {
			try {
				IDataObject objDataObj = Clipboard.GetDataObject();
				if( objDataObj == null ) return;
				if( floatingToolBar1 != null ) {
					floatingToolBar1.SetFormat( textBoxコメント );
					floatingToolBar1.SelectText();
				}
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "TextBoxコメント 文字選択時処理", err.Message );
			}
		}

		/// <summary>
		/// Same selection handling for the certificate content.
		/// </summary>
		private void textBox診断書内容_OnSelect(KarteControl.RichInkTextBox copyText) {
			try {
				IDataObject objDataObj = Clipboard.GetDataObject();
				if( objDataObj == null ) return;
				if( floatingToolBar1 != null ) {
					floatingToolBar1.SetFormat( textBox診断書内容 );
					floatingToolBar1.SelectText();
				}
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "TextBox診断書内容 文字選択時処理", err.Message );
			}
		}

		/// <summary>
		/// Same selection handling for the document content.
		/// </summary>
		private void textBox文書内容_OnSelect(KarteControl.RichInkTextBox copyText) {
			try {
				IDataObject objDataObj = Clipboard.GetDataObject();
				if( objDataObj == null ) return;
				if( floatingToolBar1 != null ) {
					floatingToolBar1.SetFormat( textBox文書内容 );
					floatingToolBar1.SelectText();
				}
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "TextBox文書内容 文字選択時処理", err.Message );
			}
		}

		/// <summary>
		/// Points the toolbar at the box that gained focus, so its formatting commands act on that
		/// box.
		/// </summary>
		private void textBox主訴_OnFocus(KarteControl.RichInkTextBox copyText) {
			try {
				if( floatingToolBar1 != null ) {
					floatingToolBar1.SetFormat( textBox主訴 );
				}
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "TextBox主訴 選択時処理", err.Message );
			}
		}

		/// <summary>
		/// Focus retarget for the purpose field.
		/// </summary>
		private void textBox目的_OnFocus(KarteControl.RichInkTextBox copyText) {
			try {
				if( floatingToolBar1 != null ) {
					floatingToolBar1.SetFormat( textBox目的 );
				}
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "TextBox目的 選択時処理", err.Message );
			}
		}

		/// <summary>
		/// Focus retarget for the progress field.
		/// </summary>
		private void textBox経過_OnFocus(KarteControl.RichInkTextBox copyText) {
			try {
				if( floatingToolBar1 != null ) {
					floatingToolBar1.SetFormat( textBox経過 );
				}
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "TextBox経過 選択時処理", err.Message );
			}
		}

		/// <summary>
		/// Focus retarget for the prescription field.
		/// </summary>
		private void textBox処方_OnFocus(KarteControl.RichInkTextBox copyText) {
			try {
				if( floatingToolBar1 != null ) {
					floatingToolBar1.SetFormat( textBox処方 );
				}
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "TextBox処方 選択時処理", err.Message );
			}
		}

		/// <summary>
		/// Focus retarget for the comment field.
		/// </summary>
		private void textBoxコメント_OnFocus(KarteControl.RichInkTextBox copyText) {
			try {
				if( floatingToolBar1 != null ) {
					floatingToolBar1.SetFormat( textBoxコメント );
				}
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "TextBoxコメント 選択時処理", err.Message );
			}
		}

		/// <summary>
		/// Focus retarget for the certificate content.
		/// </summary>
		private void textBox診断書内容_OnFocus(KarteControl.RichInkTextBox copyText) {
			try {
				if( floatingToolBar1 != null ) {
					floatingToolBar1.SetFormat( textBox診断書内容 );
				}
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "TextBox診断書内容 選択時処理", err.Message );
			}
		}

		/// <summary>
		/// Focus retarget for the document content.
		/// </summary>
		private void textBox文書内容_OnFocus(KarteControl.RichInkTextBox copyText) {
			try {
				if( floatingToolBar1 != null ) {
					floatingToolBar1.SetFormat( textBox文書内容 );
				}
			}
			catch( Exception err ) {
				共通処理.ErrProc( base.Name + "TextBox文書内容 選択時処理", err.Message );
			}
		}
	
		#endregion

		#region ラジオボタンイベント

		/// <summary>
		/// CheckedChanged fires for both the button being unchecked and the one being checked. The
		/// layout therefore runs twice per switch, and both runs give the same result.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e) {
			表示位置設定();
		}

		private void radioButton2_CheckedChanged(object sender, System.EventArgs e) {
			表示位置設定();
		}

		private void radioButton3_CheckedChanged(object sender, System.EventArgs e) {
			表示位置設定();
		}

		private void radioButton4_CheckedChanged(object sender, System.EventArgs e) {
			表示位置設定();
		}

		private void radioButton5_CheckedChanged(object sender, System.EventArgs e) {
			表示位置設定();
		}

		private void radioButton6_CheckedChanged(object sender, System.EventArgs e) {
			表示位置設定();
		}
		#endregion

		#region パネルイベント

		/// <summary>
		/// Recomputes the section heights and the top-row split, since the available height and
		/// width depend on the control size.
		/// </summary>
		private void OnResize(object sender, EventArgs e) {
			表示位置設定();
		}
		
		/// <summary>
		/// Runs the layout again when the control is shown, because the tab page has its real
		/// height only then.
		/// </summary>
		private void OnVisibleChanged(object sender, EventArgs e) {
			表示位置設定();
		}
		#endregion

		#region タブイベント

		/// <summary>
		/// Re-reads the chosen tab's CSV and rebuilds its list. The editors and stored IDs keep
		/// their contents across tab switches.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e) {
			switch( tabControl1.SelectedIndex ) {
				case 0: 一覧表示_紹介状(); break;
				case 1: 一覧表示_診断書(); break;
				case 2: 一覧表示_文書(); break;
			}
		}
		#endregion

	}
}
