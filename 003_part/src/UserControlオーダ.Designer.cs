using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.ComponentModel;
using GrapeCity.Win.ElTabelle;
using GrapeCity.Win.ElTabelle.ORU;
using System.Data.Odbc;
using System.Net.Sockets;

namespace 電子カルテ
{
	/// <summary>
	/// UserControlオーダ の概略の説明です。
	/// </summary>
	public partial class UserControlオーダ : System.Windows.Forms.UserControl
	{
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof (UserControlオーダ));
			this.groupBox検索 = new System.Windows.Forms.GroupBox();
			this.radioButton11 = new System.Windows.Forms.RadioButton();
			this.buttonORDERセット = new System.Windows.Forms.Button();
			this.button行追加 = new System.Windows.Forms.Button();
			this.radioButton10 = new System.Windows.Forms.RadioButton();
			this.radioButton9 = new System.Windows.Forms.RadioButton();
			this.radioButton8 = new System.Windows.Forms.RadioButton();
			this.radioButton7 = new System.Windows.Forms.RadioButton();
			this.radioButton6 = new System.Windows.Forms.RadioButton();
			this.radioButton5 = new System.Windows.Forms.RadioButton();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.button行削除 = new System.Windows.Forms.Button();
			this.button下 = new System.Windows.Forms.Button();
			this.button上 = new System.Windows.Forms.Button();
			this.textBox検索条件 = new System.Windows.Forms.TextBox();
			this.button検索 = new System.Windows.Forms.Button();
			this.button終了 = new System.Windows.Forms.Button();
			this.listView一覧 = new System.Windows.Forms.ListView();
			this.ダミー = new System.Windows.Forms.ColumnHeader();
			this.区分 = new System.Windows.Forms.ColumnHeader();
			this.漢字名称 = new System.Windows.Forms.ColumnHeader();
			this.カナ名称 = new System.Windows.Forms.ColumnHeader();
			this.点数 = new System.Windows.Forms.ColumnHeader();
			this.単位 = new System.Windows.Forms.ColumnHeader();
			this.経過措置年月日 = new System.Windows.Forms.ColumnHeader();
			this.コード = new System.Windows.Forms.ColumnHeader();
			this.workBook一覧 = new GrapeCity.Win.ElTabelle.WorkBook();
			this.sheet一覧 = new GrapeCity.Win.ElTabelle.Sheet();
			this.groupBox詳細 = new System.Windows.Forms.GroupBox();
			this.buttonDown = new System.Windows.Forms.Button();
			this.buttonUp = new System.Windows.Forms.Button();
			this.button全削除 = new System.Windows.Forms.Button();
			this.button削除 = new System.Windows.Forms.Button();
			this.buttonキャンセル = new System.Windows.Forms.Button();
			this.buttonGO = new System.Windows.Forms.Button();
			this.workBook詳細 = new GrapeCity.Win.ElTabelle.WorkBook();
			this.sheet詳細 = new GrapeCity.Win.ElTabelle.Sheet();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button編集 = new System.Windows.Forms.Button();
			this.button選択DO = new System.Windows.Forms.Button();
			this.button定期DO = new System.Windows.Forms.Button();
			this.buttonオールDO = new System.Windows.Forms.Button();
			this.button戻る = new System.Windows.Forms.Button();
			this.listViewORDERセット = new System.Windows.Forms.ListView();
			this.ダミー2 = new System.Windows.Forms.ColumnHeader();
			this.表示順 = new System.Windows.Forms.ColumnHeader();
			this.セット名称 = new System.Windows.Forms.ColumnHeader();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.checkBox後発品 = new System.Windows.Forms.CheckBox();
			this.button患者セット登録 = new System.Windows.Forms.Button();
			this.combo診察 = new System.Windows.Forms.ComboBox();
			this.groupBox検索.SuspendLayout();
			this.workBook一覧.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sheet一覧)).BeginInit();
			this.groupBox詳細.SuspendLayout();
			this.workBook詳細.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sheet詳細)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox検索
			// 
			this.groupBox検索.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox検索.Controls.Add(this.radioButton11);
			this.groupBox検索.Controls.Add(this.buttonORDERセット);
			this.groupBox検索.Controls.Add(this.button行追加);
			this.groupBox検索.Controls.Add(this.radioButton10);
			this.groupBox検索.Controls.Add(this.radioButton9);
			this.groupBox検索.Controls.Add(this.radioButton8);
			this.groupBox検索.Controls.Add(this.radioButton7);
			this.groupBox検索.Controls.Add(this.radioButton6);
			this.groupBox検索.Controls.Add(this.radioButton5);
			this.groupBox検索.Controls.Add(this.radioButton4);
			this.groupBox検索.Controls.Add(this.radioButton3);
			this.groupBox検索.Controls.Add(this.radioButton2);
			this.groupBox検索.Controls.Add(this.radioButton1);
			this.groupBox検索.Controls.Add(this.button行削除);
			this.groupBox検索.Controls.Add(this.button下);
			this.groupBox検索.Controls.Add(this.button上);
			this.groupBox検索.Controls.Add(this.textBox検索条件);
			this.groupBox検索.Controls.Add(this.button検索);
			this.groupBox検索.Location = new System.Drawing.Point(0, 0);
			this.groupBox検索.Name = "groupBox検索";
			this.groupBox検索.Size = new System.Drawing.Size(275, 75);
			this.groupBox検索.TabIndex = Mc表1_混区;
			this.groupBox検索.TabStop = false;
			this.groupBox検索.Text = "検索条件設定";
			// 
			// radioButton11
			// 
			this.radioButton11.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton11.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.radioButton11.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.radioButton11.Location = new System.Drawing.Point(244, 40);
			this.radioButton11.Name = "radioButton11";
			this.radioButton11.Size = new System.Drawing.Size(24, 32);
			this.radioButton11.TabIndex = 16;
			this.radioButton11.Text = 分類指導;
			this.radioButton11.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.radioButton11.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// buttonORDERセット
			// 
			this.buttonORDERセット.BackColor = System.Drawing.Color.Silver;
			this.buttonORDERセット.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.buttonORDERセット.Location = new System.Drawing.Point(208, 16);
			this.buttonORDERセット.Name = "buttonORDERセット";
			this.buttonORDERセット.Size = new System.Drawing.Size(60, 24);
			this.buttonORDERセット.TabIndex = 2;
			this.buttonORDERセット.Text = "セット";
			this.buttonORDERセット.Click += new System.EventHandler(this.buttonORDERセット_Click);
			// 
			// button行追加
			// 
			this.button行追加.BackColor = System.Drawing.Color.Silver;
			this.button行追加.Location = new System.Drawing.Point(146, 16);
			this.button行追加.Name = "button行追加";
			this.button行追加.Size = new System.Drawing.Size(60, 24);
			this.button行追加.TabIndex = Mc表1_コード;
			this.button行追加.Text = "行追加";
			this.button行追加.Visible = false;
			// 
			// radioButton10
			// 
			this.radioButton10.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.radioButton10.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.radioButton10.Location = new System.Drawing.Point(220, 40);
			this.radioButton10.Name = "radioButton10";
			this.radioButton10.Size = new System.Drawing.Size(24, 32);
			this.radioButton10.TabIndex = 12;
			this.radioButton10.Text = 分類自費;
			this.radioButton10.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.radioButton10.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton9
			// 
			this.radioButton9.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.radioButton9.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.radioButton9.Location = new System.Drawing.Point(196, 40);
			this.radioButton9.Name = "radioButton9";
			this.radioButton9.Size = new System.Drawing.Size(24, 32);
			this.radioButton9.TabIndex = Mc表1_混区;
			this.radioButton9.Text = 分類材料;
			this.radioButton9.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.radioButton9.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton8
			// 
			this.radioButton8.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.radioButton8.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.radioButton8.Location = new System.Drawing.Point(172, 40);
			this.radioButton8.Name = "radioButton8";
			this.radioButton8.Size = new System.Drawing.Size(24, 32);
			this.radioButton8.TabIndex = 10;
			this.radioButton8.Text = 分類リハ;
			this.radioButton8.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.radioButton8.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton7
			// 
			this.radioButton7.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.radioButton7.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.radioButton7.Location = new System.Drawing.Point(148, 40);
			this.radioButton7.Name = "radioButton7";
			this.radioButton7.Size = new System.Drawing.Size(24, 32);
			this.radioButton7.TabIndex = 9;
			this.radioButton7.Text = 分類処置;
			this.radioButton7.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.radioButton7.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton6
			// 
			this.radioButton6.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.radioButton6.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.radioButton6.Location = new System.Drawing.Point(124, 40);
			this.radioButton6.Name = "radioButton6";
			this.radioButton6.Size = new System.Drawing.Size(24, 32);
			this.radioButton6.TabIndex = 8;
			this.radioButton6.Text = 分類生体;
			this.radioButton6.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.radioButton6.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton5
			// 
			this.radioButton5.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.radioButton5.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.radioButton5.Location = new System.Drawing.Point(100, 40);
			this.radioButton5.Name = "radioButton5";
			this.radioButton5.Size = new System.Drawing.Size(24, 32);
			this.radioButton5.TabIndex = 7;
			this.radioButton5.Text = 分類画像;
			this.radioButton5.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.radioButton5.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton4
			// 
			this.radioButton4.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.radioButton4.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.radioButton4.Location = new System.Drawing.Point(76, 40);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new System.Drawing.Size(24, 32);
			this.radioButton4.TabIndex = 6;
			this.radioButton4.Text = 分類注射;
			this.radioButton4.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton3
			// 
			this.radioButton3.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.radioButton3.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.radioButton3.Location = new System.Drawing.Point(52, 40);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(24, 32);
			this.radioButton3.TabIndex = 5;
			this.radioButton3.Text = 分類外用;
			this.radioButton3.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton2
			// 
			this.radioButton2.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.radioButton2.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.radioButton2.Location = new System.Drawing.Point(28, 40);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(24, 32);
			this.radioButton2.TabIndex = 4;
			this.radioButton2.Text = 分類頓服;
			this.radioButton2.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// radioButton1
			// 
			this.radioButton1.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.radioButton1.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.radioButton1.Location = new System.Drawing.Point(4, 40);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(24, 32);
			this.radioButton1.TabIndex = 3;
			this.radioButton1.Text = 分類内服;
			this.radioButton1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
			// 
			// button行削除
			// 
			this.button行削除.BackColor = System.Drawing.Color.Silver;
			this.button行削除.Location = new System.Drawing.Point(208, 16);
			this.button行削除.Name = "button行削除";
			this.button行削除.Size = new System.Drawing.Size(60, 24);
			this.button行削除.TabIndex = 6;
			this.button行削除.Text = "行削除";
			this.button行削除.Visible = false;
			// 
			// button下
			// 
			this.button下.BackColor = System.Drawing.Color.Silver;
			this.button下.Location = new System.Drawing.Point(480, 32);
			this.button下.Name = "button下";
			this.button下.Size = new System.Drawing.Size(40, 24);
			this.button下.TabIndex = 4;
			this.button下.Text = "下";
			this.button下.Visible = false;
			// 
			// button上
			// 
			this.button上.BackColor = System.Drawing.Color.Silver;
			this.button上.Location = new System.Drawing.Point(480, 8);
			this.button上.Name = "button上";
			this.button上.Size = new System.Drawing.Size(40, 24);
			this.button上.TabIndex = 3;
			this.button上.Text = "上";
			this.button上.Visible = false;
			// 
			// textBox検索条件
			// 
			this.textBox検索条件.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
			this.textBox検索条件.Location = new System.Drawing.Point(8, 16);
			this.textBox検索条件.MaxLength = 20;
			this.textBox検索条件.Name = "textBox検索条件";
			this.textBox検索条件.Size = new System.Drawing.Size(130, 19);
			this.textBox検索条件.TabIndex = 0;
			this.textBox検索条件.Text = "12345678901234567890";
			this.textBox検索条件.Enter += new System.EventHandler(this.textBox検索条件_Enter);
			// 
			// button検索
			// 
			this.button検索.BackColor = System.Drawing.Color.Silver;
			this.button検索.Location = new System.Drawing.Point(146, 16);
			this.button検索.Name = "button検索";
			this.button検索.Size = new System.Drawing.Size(60, 24);
			this.button検索.TabIndex = 1;
			this.button検索.Text = "検索";
			this.button検索.Click += new System.EventHandler(this.button検索_Click);
			// 
			// button終了
			// 
			this.button終了.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.button終了.BackColor = System.Drawing.Color.Silver;
			this.button終了.Location = new System.Drawing.Point(696, 16);
			this.button終了.Name = "button終了";
			this.button終了.Size = new System.Drawing.Size(96, 24);
			this.button終了.TabIndex = 32;
			this.button終了.Text = "編集終了";
			this.button終了.Visible = false;
			this.button終了.Click += new System.EventHandler(this.button終了_Click);
			// 
			// listView一覧
			// 
			this.listView一覧.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.listView一覧.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.ダミー,
																							this.区分,
																							this.漢字名称,
																							this.カナ名称,
																							this.点数,
																							this.単位,
																							this.経過措置年月日,
																							this.コード});
			this.listView一覧.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.listView一覧.FullRowSelect = true;
			this.listView一覧.GridLines = true;
			this.listView一覧.Location = new System.Drawing.Point(8, 120);
			this.listView一覧.MultiSelect = false;
			this.listView一覧.Name = "listView一覧";
			this.listView一覧.Size = new System.Drawing.Size(136, 232);
			this.listView一覧.TabIndex = Mc表1_コード;
			this.listView一覧.View = System.Windows.Forms.View.Details;
			this.listView一覧.Click += new System.EventHandler(this.listView一覧_Click);
			this.listView一覧.MouseEnter += new System.EventHandler(this.listView一覧_MouseEnter);
			this.listView一覧.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView一覧_ColumnClick);
			this.listView一覧.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView一覧_MouseMove);
			// 
			// ダミー
			// 
			this.ダミー.Text = "区分コード";
			this.ダミー.Width = 0;
			// 
			// 区分
			// 
			this.区分.Text = "区分";
			this.区分.Width = 80;
			// 
			// 漢字名称
			// 
			this.漢字名称.Text = "漢字名称";
			this.漢字名称.Width = 140;
			// 
			// カナ名称
			// 
			this.カナ名称.Text = "カナ名称";
			// 
			// 点数
			// 
			this.点数.Text = "点数";
			this.点数.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.点数.Width = 50;
			// 
			// 単位
			// 
			this.単位.Text = "単位";
			this.単位.Width = 50;
			// 
			// 経過措置年月日
			// 
			this.経過措置年月日.Text = "経過措置年月日";
			this.経過措置年月日.Width = 110;
			// 
			// コード
			// 
			this.コード.Text = "コード";
			this.コード.Width = 0;
			// 
			// workBook一覧
			// 
			this.workBook一覧.AutoCalculate = false;
			this.workBook一覧.Controls.Add(this.sheet一覧);
			this.workBook一覧.Location = new System.Drawing.Point(160, 456);
			this.workBook一覧.Name = "workBook一覧";
			this.workBook一覧.ProcessTabKey = false;
			this.workBook一覧.ShowTabs = false;
			this.workBook一覧.Size = new System.Drawing.Size(616, 120);
			this.workBook一覧.TabIndex = 5;
			// 
			// sheet一覧
			// 
			this.sheet一覧.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet一覧.Data")));
			this.sheet一覧.Location = new System.Drawing.Point(2, 2);
			this.sheet一覧.MaxColumns = 31;
			this.sheet一覧.MaxRows = 1;
			this.sheet一覧.Name = "sheet一覧";
			this.sheet一覧.Protect = true;
			this.sheet一覧.Size = new System.Drawing.Size(596, 100);
			this.sheet一覧.TabIndex = 0;
			this.sheet一覧.Text = "一覧";
			this.sheet一覧.VScrollCount = 1;
			this.sheet一覧.MouseEnter += new System.EventHandler(this.sheet一覧_MouseEnter);
			this.sheet一覧.Click += new System.EventHandler(this.sheet一覧_Click);
			// 
			// groupBox詳細
			// 
			this.groupBox詳細.Controls.Add(this.buttonDown);
			this.groupBox詳細.Controls.Add(this.buttonUp);
			this.groupBox詳細.Controls.Add(this.button全削除);
			this.groupBox詳細.Controls.Add(this.button削除);
			this.groupBox詳細.Controls.Add(this.buttonキャンセル);
			this.groupBox詳細.Controls.Add(this.buttonGO);
			this.groupBox詳細.Controls.Add(this.workBook詳細);
			this.groupBox詳細.Location = new System.Drawing.Point(184, 128);
			this.groupBox詳細.Name = "groupBox詳細";
			this.groupBox詳細.Size = new System.Drawing.Size(552, 216);
			this.groupBox詳細.TabIndex = Mc表1_コメント;
			this.groupBox詳細.TabStop = false;
			this.groupBox詳細.Text = "詳細";
			// 
			// buttonDown
			// 
			this.buttonDown.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.buttonDown.BackColor = System.Drawing.Color.Silver;
			this.buttonDown.Location = new System.Drawing.Point(41, 188);
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.Size = new System.Drawing.Size(32, 24);
			this.buttonDown.TabIndex = 2;
			this.buttonDown.Text = "▼";
			this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
			// 
			// buttonUp
			// 
			this.buttonUp.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.buttonUp.BackColor = System.Drawing.Color.Silver;
			this.buttonUp.Location = new System.Drawing.Point(8, 188);
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.Size = new System.Drawing.Size(32, 24);
			this.buttonUp.TabIndex = 3;
			this.buttonUp.Text = "▲";
			this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
			// 
			// button全削除
			// 
			this.button全削除.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.button全削除.BackColor = System.Drawing.Color.Silver;
			this.button全削除.Location = new System.Drawing.Point(488, 188);
			this.button全削除.Name = "button全削除";
			this.button全削除.Size = new System.Drawing.Size(56, 24);
			this.button全削除.TabIndex = 2;
			this.button全削除.Text = "全削除";
			this.button全削除.Click += new System.EventHandler(this.button全削除_Click);
			// 
			// button削除
			// 
			this.button削除.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.button削除.BackColor = System.Drawing.Color.Silver;
			this.button削除.Location = new System.Drawing.Point(432, 188);
			this.button削除.Name = "button削除";
			this.button削除.Size = new System.Drawing.Size(56, 24);
			this.button削除.TabIndex = 6;
			this.button削除.Text = "行削除";
			this.button削除.Click += new System.EventHandler(this.button削除_Click);
			// 
			// buttonキャンセル
			// 
			this.buttonキャンセル.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonキャンセル.BackColor = System.Drawing.Color.Silver;
			this.buttonキャンセル.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.buttonキャンセル.Location = new System.Drawing.Point(376, 188);
			this.buttonキャンセル.Name = "buttonキャンセル";
			this.buttonキャンセル.Size = new System.Drawing.Size(56, 24);
			this.buttonキャンセル.TabIndex = 24;
			this.buttonキャンセル.Text = "キャンセル";
			this.buttonキャンセル.Click += new System.EventHandler(this.buttonキャンセル_Click);
			// 
			// buttonGO
			// 
			this.buttonGO.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonGO.BackColor = System.Drawing.Color.Silver;
			this.buttonGO.Location = new System.Drawing.Point(320, 188);
			this.buttonGO.Name = "buttonGO";
			this.buttonGO.Size = new System.Drawing.Size(56, 24);
			this.buttonGO.TabIndex = 4;
			this.buttonGO.Text = "GO";
			this.buttonGO.Click += new System.EventHandler(this.buttonGO_Click);
			// 
			// workBook詳細
			// 
			this.workBook詳細.Anchor = (System.Windows.Forms.AnchorStyles)Mc表1_コメント;
			this.workBook詳細.AutoCalculate = false;
			this.workBook詳細.Controls.Add(this.sheet詳細);
			this.workBook詳細.Location = new System.Drawing.Point(8, 16);
			this.workBook詳細.Name = "workBook詳細";
			this.workBook詳細.ProcessTabKey = false;
			this.workBook詳細.ShowTabs = false;
			this.workBook詳細.Size = new System.Drawing.Size(536, 168);
			this.workBook詳細.TabIndex = 3;
			// 
			// sheet詳細
			// 
			this.sheet詳細.AllowClipboard = true;
			this.sheet詳細.Data = ((GrapeCity.Win.ElTabelle.SheetData)(resources.GetObject("sheet詳細.Data")));
			this.sheet詳細.HighlightColor = System.Drawing.Color.Turquoise;
			this.sheet詳細.Location = new System.Drawing.Point(2, 2);
			this.sheet詳細.MaxColumns = 32;
			this.sheet詳細.MaxRows = 2;
			this.sheet詳細.Name = "sheet詳細";
			this.sheet詳細.Protect = true;
			this.sheet詳細.SelectableArea = GrapeCity.Win.ElTabelle.SelectableArea.Cell;
			this.sheet詳細.SelectionType = GrapeCity.Win.ElTabelle.SelectionType.Row;
			this.sheet詳細.Size = new System.Drawing.Size(516, 148);
			this.sheet詳細.TabIndex = 20;
			this.sheet詳細.Text = "詳細";
			this.sheet詳細.VScrollCount = 1;
			this.sheet詳細.CellNotify += new GrapeCity.Win.ElTabelle.CellNotifyEventHandler(this.sheet詳細_CellNotify);
			this.sheet詳細.DoubleClick += new System.EventHandler(this.sheet詳細_DoubleClick);
			this.sheet詳細.ValueChanged += new GrapeCity.Win.ElTabelle.ValueChangedEventHandler(this.sheet詳細_OnValueChanged);
			this.sheet詳細.MouseEnter += new System.EventHandler(this.sheet詳細_MouseEnter);
			this.sheet詳細.Click += new System.EventHandler(this.sheet詳細_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button編集);
			this.panel1.Controls.Add(this.button選択DO);
			this.panel1.Controls.Add(this.button定期DO);
			this.panel1.Controls.Add(this.buttonオールDO);
			this.panel1.Controls.Add(this.button戻る);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 584);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(808, 40);
			this.panel1.TabIndex = 28;
			// 
			// button編集
			// 
			this.button編集.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.button編集.BackColor = System.Drawing.Color.Silver;
			this.button編集.Location = new System.Drawing.Point(720, 8);
			this.button編集.Name = "button編集";
			this.button編集.TabIndex = 3;
			this.button編集.Text = "編集";
			this.button編集.Click += new System.EventHandler(this.button編集_Click);
			// 
			// button選択DO
			// 
			this.button選択DO.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.button選択DO.BackColor = System.Drawing.Color.Silver;
			this.button選択DO.Enabled = false;
			this.button選択DO.Location = new System.Drawing.Point(720, 8);
			this.button選択DO.Name = "button選択DO";
			this.button選択DO.TabIndex = 1;
			this.button選択DO.Text = "選択DO";
			this.toolTip1.SetToolTip(this.button選択DO, "選マークのついたオーダーを本日のオーダーに追加します。");
			this.button選択DO.Click += new System.EventHandler(this.button選択DO_Click);
			// 
			// button定期DO
			// 
			this.button定期DO.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.button定期DO.BackColor = System.Drawing.Color.Silver;
			this.button定期DO.Enabled = false;
			this.button定期DO.Location = new System.Drawing.Point(640, 8);
			this.button定期DO.Name = "button定期DO";
			this.button定期DO.TabIndex = 2;
			this.button定期DO.Text = "定期DO";
			this.toolTip1.SetToolTip(this.button定期DO, "定マークのついたオーダーを本日のオーダーに追加します。");
			this.button定期DO.Click += new System.EventHandler(this.button定期DO_Click);
			// 
			// buttonオールDO
			// 
			this.buttonオールDO.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonオールDO.BackColor = System.Drawing.Color.Silver;
			this.buttonオールDO.Location = new System.Drawing.Point(560, 8);
			this.buttonオールDO.Name = "buttonオールDO";
			this.buttonオールDO.TabIndex = 1;
			this.buttonオールDO.Text = "オールＤＯ";
			this.toolTip1.SetToolTip(this.buttonオールDO, "全てのオーダーを本日のオーダーに追加します。");
			this.buttonオールDO.Click += new System.EventHandler(this.buttonオールDO_Click);
			// 
			// button戻る
			// 
			this.button戻る.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.button戻る.BackColor = System.Drawing.Color.Silver;
			this.button戻る.Location = new System.Drawing.Point(480, 8);
			this.button戻る.Name = "button戻る";
			this.button戻る.TabIndex = 0;
			this.button戻る.Text = "戻る";
			this.toolTip1.SetToolTip(this.button戻る, "選択画面に戻ります。");
			this.button戻る.Click += new System.EventHandler(this.button戻る_Click);
			// 
			// listViewORDERセット
			// 
			this.listViewORDERセット.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.listViewORDERセット.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								   this.ダミー2,
																								   this.表示順,
																								   this.セット名称});
			this.listViewORDERセット.FullRowSelect = true;
			this.listViewORDERセット.GridLines = true;
			this.listViewORDERセット.Location = new System.Drawing.Point(8, 368);
			this.listViewORDERセット.MultiSelect = false;
			this.listViewORDERセット.Name = "listViewORDERセット";
			this.listViewORDERセット.Size = new System.Drawing.Size(136, 232);
			this.listViewORDERセット.TabIndex = 19;
			this.listViewORDERセット.View = System.Windows.Forms.View.Details;
			this.listViewORDERセット.Click += new System.EventHandler(this.listViewORDERセット_Click);
			this.listViewORDERセット.MouseEnter += new System.EventHandler(this.listViewORDERセット_MouseEnter);
			this.listViewORDERセット.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewORDERセット_ColumnClick);
			// 
			// ダミー2
			// 
			this.ダミー2.Text = "ダミー2";
			this.ダミー2.Width = 0;
			// 
			// 表示順
			// 
			this.表示順.Text = "表示順";
			this.表示順.Width = 0;
			// 
			// セット名称
			// 
			this.セット名称.Text = "セット名称";
			this.セット名称.Width = 400;
			// 
			// checkBox後発品
			// 
			this.checkBox後発品.Location = new System.Drawing.Point(280, 56);
			this.checkBox後発品.Name = "checkBox後発品";
			this.checkBox後発品.Size = new System.Drawing.Size(144, 16);
			this.checkBox後発品.TabIndex = 16;
			this.checkBox後発品.Text = "後発品を青色表示する";
			// 
			// button患者セット登録
			// 
			this.button患者セット登録.BackColor = System.Drawing.Color.Silver;
			this.button患者セット登録.Location = new System.Drawing.Point(280, 32);
			this.button患者セット登録.Name = "button患者セット登録";
			this.button患者セット登録.Size = new System.Drawing.Size(88, 24);
			this.button患者セット登録.TabIndex = Mc表1_コメント;
			this.button患者セット登録.Text = "定期処方登録";
			this.button患者セット登録.Click += new System.EventHandler(this.button患者セット登録_Click);
			// 
			// combo診察
			// 
			this.combo診察.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo診察.Location = new System.Drawing.Point(280, 8);
			this.combo診察.Name = "combo診察";
			this.combo診察.Size = new System.Drawing.Size(136, 20);
			this.combo診察.TabIndex = 11;
			// 
			// UserControlオーダ
			// 
			this.Controls.Add(this.combo診察);
			this.Controls.Add(this.button患者セット登録);
			this.Controls.Add(this.checkBox後発品);
			this.Controls.Add(this.listViewORDERセット);
			this.Controls.Add(this.workBook一覧);
			this.Controls.Add(this.groupBox詳細);
			this.Controls.Add(this.groupBox検索);
			this.Controls.Add(this.listView一覧);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.button終了);
			this.Name = "UserControlオーダ";
			this.Size = new System.Drawing.Size(808, 624);
			this.Load += new System.EventHandler(this.UserControlオーダ_Load);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.UserControlオーダ_Layout);
			this.groupBox検索.ResumeLayout(false);
			this.workBook一覧.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sheet一覧)).EndInit();
			this.groupBox詳細.ResumeLayout(false);
			this.workBook詳細.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sheet詳細)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
