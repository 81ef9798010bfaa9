/*
 * Dialog for the Word 2003 print settings: one common tab with the template folder and two
 * options, plus nine tabs that each host a PrintWord11SetupComponent for one kind of document. The
 * constructor loads the stored PrintWord11SetupData into the controls. OK runs 適用, which builds a
 * new data object from the controls and saves it, and then closes the dialog. Cancel closes
 * without saving. The form serves as its own settings screen for the I帳票印刷設定 interface, and 使用者設定
 * decides whether each tab shows its remove button.
 */
using System;
using System.Windows.Forms; 
using System.Drawing;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Resources;


namespace 電子カルテ.print
{
	public class PrintWord11Setup : Form, I帳票印刷設定
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tab0_Common;
		private System.Windows.Forms.TabPage tab1_Karte;
		private System.Windows.Forms.TabPage tab2_Order;
		private System.Windows.Forms.TabPage tab3_Summary;
		private System.Windows.Forms.TabPage tab4_Disease;
		private System.Windows.Forms.TabPage tab5_Introduction;
		private System.Windows.Forms.TabPage tab6_Diagnosis;
		private System.Windows.Forms.TabPage tab7_Document;
		private System.Windows.Forms.TabPage tab8_vitallog;
		private System.Windows.Forms.TabPage tab9_Recipe;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Read-only; it only shows the stored template folder, which is also given to every tab as
		/// its default directory.
		/// </summary>
		private System.Windows.Forms.TextBox txtTemplateDir;
		/// <summary>
		/// Holds the inverse of 雛形選択, so checked means that no template is chosen.
		/// </summary>
		private System.Windows.Forms.CheckBox chkUseDefault;
		/// <summary>
		/// Holds the inverse of 印刷内容確認, so checked means printing with no confirmation step.
		/// </summary>
		private System.Windows.Forms.CheckBox chkDirectPrint;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private PrintWord11SetupComponent SetupCmp1_Karte;
		private PrintWord11SetupComponent SetupCmp2_Order;
		private PrintWord11SetupComponent SetupCmp3_Summary;
		private PrintWord11SetupComponent SetupCmp4_Disease;
		private PrintWord11SetupComponent SetupCmp5_Introduction;
		private PrintWord11SetupComponent SetupCmp6_Diagnosis;
		private PrintWord11SetupComponent SetupCmp7_Document;
		private PrintWord11SetupComponent SetupCmp8_vitallog;
		private PrintWord11SetupComponent SetupCmp9_Recipe;


		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PrintWord11Setup()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Must run after InitializeComponent, because it writes into the controls created
			// there.
			loadSetupData();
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

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tab0_Common = new System.Windows.Forms.TabPage();
			this.chkDirectPrint = new System.Windows.Forms.CheckBox();
			this.chkUseDefault = new System.Windows.Forms.CheckBox();
			this.txtTemplateDir = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tab7_Document = new System.Windows.Forms.TabPage();
			this.SetupCmp7_Document = new PrintWord11SetupComponent();
			this.tab6_Diagnosis = new System.Windows.Forms.TabPage();
			this.SetupCmp6_Diagnosis = new PrintWord11SetupComponent();
			this.tab5_Introduction = new System.Windows.Forms.TabPage();
			this.SetupCmp5_Introduction = new PrintWord11SetupComponent();
			this.tab1_Karte = new System.Windows.Forms.TabPage();
			this.SetupCmp1_Karte = new PrintWord11SetupComponent();
			this.tab2_Order = new System.Windows.Forms.TabPage();
			this.SetupCmp2_Order = new PrintWord11SetupComponent();
			this.tab4_Disease = new System.Windows.Forms.TabPage();
			this.SetupCmp4_Disease = new PrintWord11SetupComponent();
			this.tab8_vitallog = new System.Windows.Forms.TabPage();
			this.SetupCmp8_vitallog = new PrintWord11SetupComponent();
			this.tab9_Recipe = new System.Windows.Forms.TabPage();
			this.SetupCmp9_Recipe = new PrintWord11SetupComponent();
			this.tab3_Summary = new System.Windows.Forms.TabPage();
			this.SetupCmp3_Summary = new PrintWord11SetupComponent();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tab0_Common.SuspendLayout();
			this.tab7_Document.SuspendLayout();
			this.tab6_Diagnosis.SuspendLayout();
			this.tab5_Introduction.SuspendLayout();
			this.tab1_Karte.SuspendLayout();
			this.tab2_Order.SuspendLayout();
			this.tab4_Disease.SuspendLayout();
			this.tab8_vitallog.SuspendLayout();
			this.tab9_Recipe.SuspendLayout();
			this.tab3_Summary.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tab0_Common,
																					  this.tab2_Order,
																					  this.tab3_Summary,
																					  this.tab4_Disease,
																					  this.tab5_Introduction,
																					  this.tab6_Diagnosis,
																					  this.tab7_Document,
																					  this.tab8_vitallog,
																					  this.tab9_Recipe,
																					  this.tab1_Karte});
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Multiline = true;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(464, 352);
			this.tabControl1.TabIndex = 0;
			// 
			// tab0_Common
			// 
			this.tab0_Common.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.chkDirectPrint,
																					  this.chkUseDefault,
																					  this.txtTemplateDir,
																					  this.label1});
			this.tab0_Common.Location = new System.Drawing.Point(4, 38);
			this.tab0_Common.Name = "tab0_Common";
			this.tab0_Common.Size = new System.Drawing.Size(456, 310);
			this.tab0_Common.TabIndex = 7;
			this.tab0_Common.Text = "共通";
			// 
			// chkDirectPrint
			// 
			this.chkDirectPrint.Location = new System.Drawing.Point(24, 112);
			this.chkDirectPrint.Name = "chkDirectPrint";
			this.chkDirectPrint.Size = new System.Drawing.Size(256, 16);
			this.chkDirectPrint.TabIndex = 3;
			this.chkDirectPrint.Text = "印刷内容を確認せずに印刷する";
			// 
			// chkUseDefault
			// 
			this.chkUseDefault.Location = new System.Drawing.Point(24, 80);
			this.chkUseDefault.Name = "chkUseDefault";
			this.chkUseDefault.Size = new System.Drawing.Size(256, 16);
			this.chkUseDefault.TabIndex = 2;
			this.chkUseDefault.Text = "常に既定のテンプレートを使用する";
			// 
			// txtTemplateDir
			// 
			this.txtTemplateDir.Location = new System.Drawing.Point(24, 40);
			this.txtTemplateDir.Name = "txtTemplateDir";
			this.txtTemplateDir.ReadOnly = true;
			this.txtTemplateDir.Size = new System.Drawing.Size(400, 19);
			this.txtTemplateDir.TabIndex = 1;
			this.txtTemplateDir.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "テンプレート保存フォルダ";
			// 
			// tab7_Document
			// 
			this.tab7_Document.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.SetupCmp7_Document});
			this.tab7_Document.Location = new System.Drawing.Point(4, 21);
			this.tab7_Document.Name = "tab7_Document";
			this.tab7_Document.Size = new System.Drawing.Size(456, 327);
			this.tab7_Document.TabIndex = 6;
			this.tab7_Document.Text = "文書";
			// 
			// SetupCmp7_Document
			// 
			this.SetupCmp7_Document.Location = new System.Drawing.Point(0, 0);
			this.SetupCmp7_Document.Name = "SetupCmp7_Document";
			this.SetupCmp7_Document.Size = new System.Drawing.Size(456, 319);
			this.SetupCmp7_Document.TabIndex = 0;
			// 
			// tab6_Diagnosis
			// 
			this.tab6_Diagnosis.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.SetupCmp6_Diagnosis});
			this.tab6_Diagnosis.Location = new System.Drawing.Point(4, 21);
			this.tab6_Diagnosis.Name = "tab6_Diagnosis";
			this.tab6_Diagnosis.Size = new System.Drawing.Size(456, 327);
			this.tab6_Diagnosis.TabIndex = 5;
			this.tab6_Diagnosis.Text = "診断書";
			// 
			// SetupCmp6_Diagnosis
			// 
			this.SetupCmp6_Diagnosis.Location = new System.Drawing.Point(0, 0);
			this.SetupCmp6_Diagnosis.Name = "SetupCmp6_Diagnosis";
			this.SetupCmp6_Diagnosis.Size = new System.Drawing.Size(456, 319);
			this.SetupCmp6_Diagnosis.TabIndex = 0;
			// 
			// tab5_Introduction
			// 
			this.tab5_Introduction.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.SetupCmp5_Introduction});
			this.tab5_Introduction.Location = new System.Drawing.Point(4, 21);
			this.tab5_Introduction.Name = "tab5_Introduction";
			this.tab5_Introduction.Size = new System.Drawing.Size(456, 327);
			this.tab5_Introduction.TabIndex = 4;
			this.tab5_Introduction.Text = "医療情報";
			// 
			// SetupCmp5_Introduction
			// 
			this.SetupCmp5_Introduction.Location = new System.Drawing.Point(0, 0);
			this.SetupCmp5_Introduction.Name = "SetupCmp5_Introduction";
			this.SetupCmp5_Introduction.Size = new System.Drawing.Size(456, 319);
			this.SetupCmp5_Introduction.TabIndex = 0;
			// 
			// tab1_Karte
			// 
			this.tab1_Karte.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.SetupCmp1_Karte});
			this.tab1_Karte.Location = new System.Drawing.Point(4, 21);
			this.tab1_Karte.Name = "tab1_Karte";
			this.tab1_Karte.Size = new System.Drawing.Size(456, 327);
			this.tab1_Karte.TabIndex = 0;
			this.tab1_Karte.Text = "診療録";
			// 
			// SetupCmp1_Karte
			// 
			this.SetupCmp1_Karte.Location = new System.Drawing.Point(0, 0);
			this.SetupCmp1_Karte.Name = "SetupCmp1_Karte";
			this.SetupCmp1_Karte.Size = new System.Drawing.Size(456, 319);
			this.SetupCmp1_Karte.TabIndex = 0;
			// 
			// tab2_Order
			// 
			this.tab2_Order.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.SetupCmp2_Order});
			this.tab2_Order.Location = new System.Drawing.Point(4, 21);
			this.tab2_Order.Name = "tab2_Order";
			this.tab2_Order.Size = new System.Drawing.Size(456, 327);
			this.tab2_Order.TabIndex = 1;
			this.tab2_Order.Text = "オーダ";
			// 
			// SetupCmp2_Order
			// 
			this.SetupCmp2_Order.Location = new System.Drawing.Point(0, 0);
			this.SetupCmp2_Order.Name = "SetupCmp2_Order";
			this.SetupCmp2_Order.Size = new System.Drawing.Size(456, 319);
			this.SetupCmp2_Order.TabIndex = 0;
			// 
			// tab4_Disease
			// 
			this.tab4_Disease.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.SetupCmp4_Disease});
			this.tab4_Disease.Location = new System.Drawing.Point(4, 21);
			this.tab4_Disease.Name = "tab4_Disease";
			this.tab4_Disease.Size = new System.Drawing.Size(456, 327);
			this.tab4_Disease.TabIndex = 3;
			this.tab4_Disease.Text = "病名";
			// 
			// SetupCmp4_Disease
			// 
			this.SetupCmp4_Disease.Location = new System.Drawing.Point(0, 0);
			this.SetupCmp4_Disease.Name = "SetupCmp4_Disease";
			this.SetupCmp4_Disease.Size = new System.Drawing.Size(456, 319);
			this.SetupCmp4_Disease.TabIndex = 0;
			// 
			// tab8_vitallog
			// 
			this.tab8_vitallog.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.SetupCmp8_vitallog});
			this.tab8_vitallog.Location = new System.Drawing.Point(4, 38);
			this.tab8_vitallog.Name = "tab8_vitallog";
			this.tab8_vitallog.Size = new System.Drawing.Size(456, 310);
			this.tab8_vitallog.TabIndex = 8;
			this.tab8_vitallog.Text = "バイタル履歴";
			// 
			// SetupCmp8_vitallog
			// 
			this.SetupCmp8_vitallog.Location = new System.Drawing.Point(0, 0);
			this.SetupCmp8_vitallog.Name = "SetupCmp8_vitallog";
			this.SetupCmp8_vitallog.Size = new System.Drawing.Size(456, 319);
			this.SetupCmp8_vitallog.TabIndex = 0;
			// 
			// tab9_Recipe
			// 
			this.tab9_Recipe.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.SetupCmp9_Recipe});
			this.tab9_Recipe.Location = new System.Drawing.Point(4, 38);
			this.tab9_Recipe.Name = "tab9_Recipe";
			this.tab9_Recipe.Size = new System.Drawing.Size(456, 310);
			this.tab9_Recipe.TabIndex = 9;
			this.tab9_Recipe.Text = "処方箋";
			// 
			// SetupCmp9_Recipe
			// 
			this.SetupCmp9_Recipe.Location = new System.Drawing.Point(0, 0);
			this.SetupCmp9_Recipe.Name = "SetupCmp9_Recipe";
			this.SetupCmp9_Recipe.Size = new System.Drawing.Size(456, 319);
			this.SetupCmp9_Recipe.TabIndex = 1;
			// 
			// tab3_Summary
			// 
			this.tab3_Summary.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.SetupCmp3_Summary});
			this.tab3_Summary.Location = new System.Drawing.Point(4, 21);
			this.tab3_Summary.Name = "tab3_Summary";
			this.tab3_Summary.Size = new System.Drawing.Size(456, 327);
			this.tab3_Summary.TabIndex = 2;
			this.tab3_Summary.Text = "サマリ";
			// 
			// SetupCmp3_Summary
			// 
			this.SetupCmp3_Summary.Location = new System.Drawing.Point(0, 0);
			this.SetupCmp3_Summary.Name = "SetupCmp3_Summary";
			this.SetupCmp3_Summary.Size = new System.Drawing.Size(456, 319);
			this.SetupCmp3_Summary.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(96, 368);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(104, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(264, 368);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(104, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// PrintWord11Setup
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(480, 399);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btnCancel,
																		  this.btnOK,
																		  this.tabControl1});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "PrintWord11Setup";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "印刷設定(Word2003)";
			this.tabControl1.ResumeLayout(false);
			this.tab0_Common.ResumeLayout(false);
			this.tab7_Document.ResumeLayout(false);
			this.tab6_Diagnosis.ResumeLayout(false);
			this.tab5_Introduction.ResumeLayout(false);
			this.tab1_Karte.ResumeLayout(false);
			this.tab2_Order.ResumeLayout(false);
			this.tab4_Disease.ResumeLayout(false);
			this.tab8_vitallog.ResumeLayout(false);
			this.tab9_Recipe.ResumeLayout(false);
			this.tab3_Summary.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion


		/// <summary>
		/// Empty, so cancelling only closes the dialog; edits on the controls stay until the next
		/// load or 再読み込み.
		/// </summary>
		public void キャンセル()
		{
		}
		
		
		public void 適用()
		{
			// Only the fields assigned below are taken from the controls; 雛形フォルダ is not assigned
			// from the read-only folder box.
			PrintWord11SetupData data=new PrintWord11SetupData();
			// Undoes the checkbox inversion: with chkUseDefault checked, 雛形選択 is stored as false.
			data.雛形選択=!chkUseDefault.Checked;
			data.印刷内容確認=!chkDirectPrint.Checked;

			data.診療録=SetupCmp1_Karte.Settings;
			data.オーダー=SetupCmp2_Order.Settings;
			data.サマリー=SetupCmp3_Summary.Settings;
			data.病名=SetupCmp4_Disease.Settings;
			data.医療情報提供書 = SetupCmp5_Introduction.Settings;
			data.診断書 = SetupCmp6_Diagnosis.Settings;
			data.文書=SetupCmp7_Document.Settings;
			data.バイタル履歴=SetupCmp8_vitallog.Settings;
			data.処方箋=SetupCmp9_Recipe.Settings;

			// Persists the data through PrintWord11SetupData, the same store that loadSetupData
			// reads.
			PrintWord11SetupData.save(data);
		}
		
		public void 再読み込み()
		{
			// Overwrites every control with the stored values, which drops any unsaved edits.
			loadSetupData();
		}

		public void 使用者設定(使用者種別 user)
		{
			// Only 管理者 gets the remove buttons on all nine tabs; every other user type has them
			// hidden.
			if (user.Equals(使用者種別.管理者))
			{
				SetupCmp1_Karte.RemoveBtnVisible(true);
				SetupCmp2_Order.RemoveBtnVisible(true);
				SetupCmp3_Summary.RemoveBtnVisible(true);
				SetupCmp4_Disease.RemoveBtnVisible(true);
				SetupCmp5_Introduction.RemoveBtnVisible(true);
				SetupCmp6_Diagnosis.RemoveBtnVisible(true);
				SetupCmp7_Document.RemoveBtnVisible(true);
				SetupCmp8_vitallog.RemoveBtnVisible(true);
				SetupCmp9_Recipe.RemoveBtnVisible(true);
			}
			else
			{
				SetupCmp1_Karte.RemoveBtnVisible(false);
				SetupCmp2_Order.RemoveBtnVisible(false);
				SetupCmp3_Summary.RemoveBtnVisible(false);
				SetupCmp4_Disease.RemoveBtnVisible(false);
				SetupCmp5_Introduction.RemoveBtnVisible(false);
				SetupCmp6_Diagnosis.RemoveBtnVisible(false);
				SetupCmp7_Document.RemoveBtnVisible(false);
				SetupCmp8_vitallog.RemoveBtnVisible(false);
				SetupCmp9_Recipe.RemoveBtnVisible(false);

			}
		}
		/// <summary>
		/// この帳票説明書専用の設定画面用のフォームを返す
		/// </summary>
		public System.Windows.Forms.Form 設定画面取得()
		{
			// The dialog itself is the settings screen, so the caller shows this same instance.
			return this;
		}

		#region Data
		private void loadSetupData()
		{
			// Each tab is filled from its own section of this one loaded object.
			PrintWord11SetupData setup=PrintWord11SetupData.load();
			
			this.txtTemplateDir.Text=setup.雛形フォルダ;

			// Stored flags are inverted for display; 適用 inverts them back.
			this.chkUseDefault.Checked=!setup.雛形選択;
			this.chkDirectPrint.Checked=!setup.印刷内容確認;

			// Each tab follows the same four steps: the shared template folder, its own settings
			// section, the enum type for its print items, and then GetDefault on the settings it
			// was just given.
			SetupCmp1_Karte.DefaultDir=setup.雛形フォルダ;
			SetupCmp1_Karte.Settings=setup.診療録;
			SetupCmp1_Karte.PrintBookmarkEnumType=typeof(診療録印刷項目);
			SetupCmp1_Karte.Settings.GetDefault();

			SetupCmp2_Order.DefaultDir=setup.雛形フォルダ;
			SetupCmp2_Order.Settings=setup.オーダー;
			SetupCmp2_Order.PrintBookmarkEnumType=typeof(オーダー印刷項目);
			SetupCmp2_Order.Settings.GetDefault();

			SetupCmp3_Summary.DefaultDir=setup.雛形フォルダ;
			SetupCmp3_Summary.Settings=setup.サマリー;
			SetupCmp3_Summary.PrintBookmarkEnumType=typeof(サマリー印刷項目);
			SetupCmp3_Summary.Settings.GetDefault();

			SetupCmp4_Disease.DefaultDir=setup.雛形フォルダ;
			SetupCmp4_Disease.Settings=setup.病名;
			SetupCmp4_Disease.PrintBookmarkEnumType=typeof(病名印刷項目);
			SetupCmp4_Disease.Settings.GetDefault();

			SetupCmp5_Introduction.DefaultDir=setup.雛形フォルダ;
			SetupCmp5_Introduction.Settings=setup.医療情報提供書;
			SetupCmp5_Introduction.PrintBookmarkEnumType=typeof(医療情報提供書印刷項目);
			SetupCmp5_Introduction.Settings.GetDefault();

			SetupCmp6_Diagnosis.DefaultDir=setup.雛形フォルダ;
			SetupCmp6_Diagnosis.Settings=setup.診断書;
			SetupCmp6_Diagnosis.PrintBookmarkEnumType=typeof(診断書印刷項目);
			SetupCmp6_Diagnosis.Settings.GetDefault();

			SetupCmp7_Document.DefaultDir=setup.雛形フォルダ;
			SetupCmp7_Document.Settings=setup.文書;
			SetupCmp7_Document.PrintBookmarkEnumType=typeof(文書印刷項目);
			SetupCmp7_Document.Settings.GetDefault();

			SetupCmp8_vitallog.DefaultDir=setup.雛形フォルダ;
			SetupCmp8_vitallog.Settings=setup.バイタル履歴;
			SetupCmp8_vitallog.PrintBookmarkEnumType=typeof(バイタル印刷項目);
			SetupCmp8_vitallog.Settings.GetDefault();

			SetupCmp9_Recipe.DefaultDir=setup.雛形フォルダ;
			SetupCmp9_Recipe.Settings=setup.処方箋;
			SetupCmp9_Recipe.PrintBookmarkEnumType=typeof(処方箋印刷項目);
			SetupCmp9_Recipe.Settings.GetDefault();

		}

		#endregion

		#region Event Handler

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// 適用 runs before Close, so the settings are saved before the dialog closes with
			// DialogResult.OK.
			this.適用();
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Nothing is saved here; the dialog closes with DialogResult.Cancel.
			this.キャンセル();
			this.Close();
		}

		#endregion
	}
}
