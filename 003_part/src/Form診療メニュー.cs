using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using KarteControl;

namespace 電子カルテ
{
	/// <summary>
	/// Form診療メニュー: the session of one patient in the mode of 共変.環境.処理モード (診療, 追記, 参照, 患者属性, 病名,
	/// レイアウト). It reads the patient's data, opens the chart window Form診療録 and the windows the mode and the
	/// user's rights allow (owned by Form診療録, shown and hidden from the 表示 menu, placed as the saved layout
	/// says), and at the end saves what each window holds, sets the visit status and raises event画面遷移.
	/// </summary>
	public class Form診療メニュー : KarteControl.KarteForm
	{
		public System.EventHandler event画面遷移;
		public bool bライセンス登録 = false;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem表示;
		private System.Windows.Forms.MenuItem menuItem印刷;
		private System.Windows.Forms.MenuItem menuItem終了;

		#region 画面
		private Form診療録 frm診療録;
		private Formオーダー frmオーダー;
		private Formオーダー履歴 frmオーダー履歴;
		private Form処方暦 frm処方暦;
		private Formカルテ履歴 frmカルテ履歴;
		private Formバイタル frmバイタル;
		private Formサマリー frmサマリー;
		private Form医療文書 frm医療文書;
		private Form患者属性 frm患者属性;
		private Form検査画像 frm検査画像;
		private Form検査画像表示 frm検査画像表示;
		private Form承認履歴 frm承認履歴;
		private KarteForm frm病名;
		private UserControl病名 userControl病名1;
		private KarteForm frm問診;
		private UserControl問診入力 userControl問診入力1;
		private Form診療図 frm診療図 = null;
		private FloatingToolBar floatingToolBar1;
		/// <summary> the windows in the order of their IDs in the layout file </summary>
		private KarteForm[] Ma画面;
		#endregion

		private string Ms処理モード;
		private bool Mbl終了 = false;
		/// <summary> the chart chosen in the chart history (No, 枝番, 受診日), for 診療DO </summary>
		private string[] Ma選択カルテ = null;

		public Form診療メニュー()
		{
			InitializeComponent();
			this.Ms処理モード = 共変.環境.処理モード;
		}

		#region Windows フォーム デザイナで生成されたコード
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem表示 = new System.Windows.Forms.MenuItem();
			this.menuItem印刷 = new System.Windows.Forms.MenuItem();
			this.menuItem終了 = new System.Windows.Forms.MenuItem();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItem表示,
				this.menuItem印刷,
				this.menuItem終了});
			this.menuItem表示.Index = 0;
			this.menuItem表示.Text = "表示";
			this.menuItem印刷.Index = 1;
			this.menuItem印刷.Text = "印刷";
			foreach (string s in new string[] { "診療録", "オーダー", "サマリー", "病名", "バイタル履歴", "医療情報提供書", "診断書", "文書" })
			{
				this.menuItem印刷.MenuItems.Add(s, new System.EventHandler(this.menuItem印刷_Click));
			}
			this.menuItem終了.Index = 2;
			this.menuItem終了.Text = "終了";
			// 
			// Form診療メニュー
			// 
			this.ClientSize = new System.Drawing.Size(640, 24);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Menu = this.mainMenu1;
			this.Name = "Form診療メニュー";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Location = new System.Drawing.Point(0, 0);
			this.Load += new System.EventHandler(this.Form診療メニュー_Load);
		}
		#endregion

		#region 初期処理
		private void Form診療メニュー_Load(object sender, System.EventArgs e)
		{
			try
			{
				共変.環境.ワーク = "";
				this.Text = "診療メニュー（" + Ms処理モード + "）";
				if (Ms処理モード != "レイアウト")
				{
					患者データ読込();
					this.Text = this.Text + "  " + 共変.環境.患者ID + "  " + 共変.患者情報1[0].N02_名称;
				}
				画面作成();
				終了メニュー作成();
				レイアウト設定();
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(this.Name + "Form診療メニュー_Load", ex.Message);
			}
		}

		/// <summary>
		/// Reads what the windows show but do not read themselves, and sets the chart of the session: a new one
		/// (診療), a new revision of the chosen one (追記) or the last one (参照 and the others).
		/// </summary>
		private void 患者データ読込()
		{
			共通処理F.CsvRead(201);
			共通処理F.CsvRead(202);
			共通処理F.CsvRead(204);
			共通処理F.CsvRead(211);
			共通処理F.CsvRead(212);
			共通処理F.CsvRead(213);
			共通処理F.CsvRead(214);
			共通処理F.CsvRead(244);
			// 初診 when the patient has no chart yet
			共変.環境.初再区分 = (共変.カルテ履歴.Length == 0) ? 共定.初再区分[0] : 共定.初再区分[1];
			共変.カルテ身長体重 = new 共構_カルテ();
			int i最終 = 共変.カルテ履歴.Length - 1;
			if (Ms処理モード == "追記")
			{
				// the last revision of the chosen chart
				for (int i = 0; i < 共変.カルテ履歴.Length; i++)
				{
					if (共変.カルテ履歴[i].N02_カルテNO == 共変.環境.診療カルテNO)
					{
						i最終 = i;
					}
				}
			}
			if (Ms処理モード == "診療" || i最終 < 0)
			{
				int iNO = 0;
				for (int i = 0; i < 共変.カルテ履歴.Length; i++)
				{
					iNO = Math.Max(iNO, int.Parse(共変.カルテ履歴[i].N02_カルテNO));
				}
				共変.環境.診療カルテNO = string.Format("{0:000000}", iNO + 1);
				共変.環境.診療カルテ枝番 = "0";
				共変.環境.診療年月日 = 共変.環境.マシン起動年月日;
				共変.環境.診察内容 = "";
				共変.カルテ = new 共構_カルテ[0];
				共変.オーダ = new 共構_オーダ[0];
			}
			else
			{
				共変.環境.診療カルテNO = 共変.カルテ履歴[i最終].N02_カルテNO;
				共変.環境.診療カルテ枝番 = 共変.カルテ履歴[i最終].N03_修正NO;
				共変.環境.診療年月日 = 共変.カルテ履歴[i最終].N04_受診日;
				共変.環境.診察内容 = 共変.カルテ履歴[i最終].N52_診察内容;
				共通処理F.CsvRead(208);
				共通処理F.CsvRead(209);
			}
			共変.バイタル = new 共構_バイタル[0];
		}

		/// <summary>
		/// Creates the windows, each owned by the chart window, with its item in the 表示 menu; what the user may
		/// not use is hidden for good, what he may only see is locked.
		/// </summary>
		private void 画面作成()
		{
			bool bl参照 = (Ms処理モード == "参照");
			bool blレイアウト = (Ms処理モード == "レイアウト");

			frm診療録 = new Form診療録();
			frm診療録.Owner = this;
			frmオーダー = new Formオーダー(frm診療録);
			frmオーダー履歴 = new Formオーダー履歴(frm診療録);
			frm処方暦 = new Form処方暦(frm診療録);
			frmカルテ履歴 = new Formカルテ履歴(frm診療録);
			frmバイタル = new Formバイタル(frm診療録);
			frmサマリー = new Formサマリー(frm診療録);
			frm医療文書 = new Form医療文書(frm診療録);
			frm患者属性 = new Form患者属性(frm診療録);
			frm患者属性.Text = "患者属性";
			frm検査画像表示 = new Form検査画像表示(frm診療録);
			frm検査画像 = new Form検査画像(frm診療録);
			frm検査画像.frm検査画像表示 = frm検査画像表示;
			frm検査画像.frmカルテ履歴 = frmカルテ履歴;
			frm検査画像.frm診療録 = frm診療録;
			frm承認履歴 = new Form承認履歴(frm診療録);
			// Mono draws no menu bar on a tool window: these two need theirs (テーブル/グラフ, 画像追加)
			frmバイタル.FormBorderStyle = FormBorderStyle.FixedSingle;
			frm検査画像.FormBorderStyle = FormBorderStyle.FixedSingle;
			userControl病名1 = new UserControl病名();
			frm病名 = 画面作成(userControl病名1, "病名");
			userControl問診入力1 = new UserControl問診入力();
			userControl問診入力1.EditMode = false;
			userControl問診入力1.event画面遷移 += new EventHandler(this.userControl問診入力1_event画面遷移);
			frm問診 = 画面作成(userControl問診入力1, "問診");

			frmオーダー履歴.frmオーダー = frmオーダー;
			frm処方暦.frmオーダー = frmオーダー;
			frmカルテ履歴.OnKarteSelect += new Formカルテ履歴.KarteSelectHandler(this.frmカルテ履歴_OnKarteSelect);
			frmカルテ履歴.OnオーダーDO += new EventHandler(frmオーダー履歴.オーダーDO);
			frmカルテ履歴.On診療DO += new EventHandler(this.frmカルテ履歴_On診療DO);
			userControl病名1.Onプロブレム追加 += new UserControl病名.AddProbremHandler(frmサマリー.プロブレム追加);

			floatingToolBar1 = new FloatingToolBar();
			floatingToolBar1.Owner = this;
			floatingToolBar1.図Click += new FloatingToolBar.TextBoxHandler(this.floatingToolBar1_図Click);
			floatingToolBar1.サマリGOClick += new FloatingToolBar.TextBoxHandler(this.floatingToolBar1_サマリGOClick);
			frm診療録.userControl診療1.floatingToolBar1 = floatingToolBar1;

			Ma画面 = new KarteForm[] { frm診療録, frmオーダー, frmオーダー履歴, frm処方暦, frmカルテ履歴, frmバイタル,
				frmサマリー, frm医療文書, frm患者属性, frm検査画像, frm検査画像表示, frm承認履歴, frm病名, frm問診 };
			foreach (KarteForm f in Ma画面)
			{
				MenuItem item = new MenuItem(f.Text);
				this.menuItem表示.MenuItems.Add(item);
				f.menuItem = item;
			}

			if (blレイアウト)
			{
				return;
			}

			// 権限 (before the windows read their data: locking the chart text clears it)
			if (bl参照)
			{
				画面ロック();
				frmカルテ履歴.ListOnly = true;
			}
			権限設定(new KarteForm[] { frm診療録, frm問診 }, 共変.権限.N03_診療_問診_診療図);
			権限設定(new KarteForm[] { frmオーダー, frmオーダー履歴 }, 共変.権限.N04_オーダ);
			権限設定(new KarteForm[] { frm患者属性 }, 共変.権限.N05_属性);
			権限設定(new KarteForm[] { frm病名 }, 共変.権限.N06_病名);
			権限設定(new KarteForm[] { frmサマリー }, 共変.権限.N07_サマリ);
			権限設定(new KarteForm[] { frm処方暦 }, 共変.権限.N08_処方歴);
			権限設定(new KarteForm[] { frm医療文書 }, 共変.権限.N09_医療文書);

			// 読込
			frm診療録.userControl診療1.初期処理("診療画面");
			if (Ms処理モード == "追記")
			{
				// the addendum is written as the next revision of the chart; the chosen one stays as it was
				共変.環境.診療カルテ枝番 = (int.Parse(共変.環境.診療カルテ枝番) + 1).ToString();
			}
			frmオーダー.Init();
			frmオーダー履歴.Init();
			frm処方暦.Init();
			frmカルテ履歴.Init();
			frmバイタル.Init();
			frmサマリー.Init();
			frm患者属性.Init();
			frm検査画像.初期処理("検査画像画面");
			frm承認履歴.Init();
			userControl病名1.初期処理("病名画面");
			userControl問診入力1.初期処理();
			if (!frm診療録.userControl診療1.ReadOnly && (Ms処理モード == "診療" || Ms処理モード == "追記"))
			{
				floatingToolBar1.SetFormat(frm診療録.userControl診療1.richInkTextBox1);
				floatingToolBar1.SinryozuOK();
				floatingToolBar1.StartPosition = FormStartPosition.Manual;
				floatingToolBar1.Location = new Point(this.Right, 0);
				floatingToolBar1.Show();
			}
		}

		/// <summary> a window of the session that hosts a control of its own </summary>
		private KarteForm 画面作成(Control Vcコントロール, string Vsタイトル)
		{
			KarteForm f = new KarteForm();
			Vcコントロール.Dock = DockStyle.Fill;
			f.ClientSize = new Size(600, 400);
			f.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			f.ShowInTaskbar = false;
			f.Text = Vsタイトル;
			f.Controls.Add(Vcコントロール);
			f.Owner = frm診療録;
			return f;
		}

		/// <summary> ×: the windows are hidden for good; △: they are only shown </summary>
		private void 権限設定(KarteForm[] Va画面, string Vs権限)
		{
			foreach (KarteForm f in Va画面)
			{
				if (Vs権限 == "×")
				{
					f.ShowHide = true;
				}
				else if (Vs権限 == "△")
				{
					画面ロック(f);
				}
			}
		}

		private void 画面ロック()
		{
			foreach (KarteForm f in Ma画面)
			{
				画面ロック(f);
			}
		}

		private void 画面ロック(KarteForm f)
		{
			if (f == frm診療録) frm診療録.userControl診療1.ReadOnly = true;
			if (f == frmオーダー) frmオーダー.Lock = true;
			if (f == frmオーダー履歴) frmオーダー履歴.Lock = true;
			if (f == frm処方暦) frm処方暦.Lock = true;
			if (f == frmバイタル) frmバイタル.Lock = true;
			if (f == frmサマリー) frmサマリー.Lock = true;
			if (f == frm医療文書) frm医療文書.Lock = true;
			if (f == frm患者属性) frm患者属性.Lock = true;
			if (f == frm検査画像) frm検査画像.Lock = true;
			if (f == frm病名) userControl病名1.ReadOnly = true;
		}

		private void 終了メニュー作成()
		{
			string[] sItems;
			switch (Ms処理モード)
			{
				case "診療":
					sItems = new string[] { "診療済", "次診療", "保留中", "診療中" };
					break;
				case "参照":
					sItems = new string[] { "終了" };
					break;
				case "レイアウト":
					this.menuItem印刷.Visible = false;
					sItems = new string[] { "レイアウト保存", "終了" };
					break;
				default:
					sItems = new string[] { "保存して終了" };
					break;
			}
			foreach (string s in sItems)
			{
				this.menuItem終了.MenuItems.Add(s, new EventHandler(this.menuItem終了_Click));
			}
		}
		#endregion

		#region レイアウト
		/// <summary>
		/// The layout file of the user (a doctor's own folder, else 共通), or the common one.
		/// </summary>
		private SetCollection レイアウト取得()
		{
			int i = 0;
			SetCollection set = new SetCollection();
			set.DefaultDir = 共変.環境.DirData + "\\共通";
			set.Directory = set.DefaultDir;
			共通処理.指定利用者情取得(共変.環境.Login利用者ID, ref i);
			if (i >= 0 && 共変.マ利用者[i].N05_職種 == 共定.職種[0])
			{
				set.Directory = 共変.環境.DirData + "\\利用者\\" + 共変.マ利用者[i].N01_コード;
				共通処理F.ディレクトリ作成(set.Directory + "\\");
			}
			return set;
		}

		/// <summary>
		/// Places the windows as the saved layout says; without one, the chart, the orders and the chart history
		/// are shown. The attribute and diagnosis modes show only their window.
		/// </summary>
		private void レイアウト設定()
		{
			SetCollection set = レイアウト取得().deserialize();
			for (int i = 0; i < Ma画面.Length; i++)
			{
				KarteForm f = Ma画面[i];
				f.StartPosition = FormStartPosition.Manual;
				f.Location = new Point(20 * i, this.Bottom + 20 * i);
				f.Visible = (Ms処理モード == "レイアウト" || f == frm診療録 || f == frmオーダー || f == frmカルテ履歴);
			}
			frmオーダー.Location = new Point(frm診療録.Right, frm診療録.Top);
			frmカルテ履歴.Location = new Point(frm診療録.Left, frm診療録.Bottom);
			if (set != null && set.WindowCollections != null && set.WindowCollections.Length > 0 && set.WindowCollections[0].WindowPropartys != null)
			{
				foreach (WindowProparty p in set.WindowCollections[0].WindowPropartys)
				{
					if (p.WindowID >= 0 && p.WindowID < Ma画面.Length)
					{
						KarteForm f = Ma画面[p.WindowID];
						// a window scales itself to its font when it is first shown: the saved size is set again after that
						f.Load += delegate { f.Location = p.WindowLocation; f.Size = p.WindowSize; };
						f.SetWindowPropaty(p.WindowLocation, p.WindowSize, p.WindowVisible || Ms処理モード == "レイアウト", p.WindowZorder);
						f.WindowState = p.WindowState;
					}
				}
			}
			if (Ms処理モード == "患者属性" || Ms処理モード == "病名")
			{
				foreach (KarteForm f in Ma画面)
				{
					f.Visible = (f == (Ms処理モード == "病名" ? frm病名 : (KarteForm)frm患者属性));
				}
			}
		}

		private void レイアウト保存()
		{
			SetCollection set = レイアウト取得();
			set.CreateWindowCollection(1, Ma画面.Length);
			for (int i = 0; i < Ma画面.Length; i++)
			{
				WindowProparty p = set.WindowCollections[0].WindowPropartys[i];
				p.WindowID = i;
				p.WindowState = Ma画面[i].WindowState;
				p.WindowVisible = Ma画面[i].Visible;
				p.WindowZorder = Ma画面[i].Zオーダー;
				p.WindowLocation = Ma画面[i].Location;
				p.WindowSize = Ma画面[i].Size;
			}
			set.serialize(set);
		}
		#endregion

		#region 終了処理
		private void menuItem終了_Click(object sender, System.EventArgs e)
		{
			try
			{
				string s項目 = ((MenuItem)sender).Text;
				switch (s項目)
				{
					case "終了":
						break;
					case "レイアウト保存":
						レイアウト保存();
						break;
					default:
						保存処理();
						if (Ms処理モード == "診療")
						{
							受付状態更新(s項目);
						}
						共変.環境.ワーク = "OK";
						break;
				}
				画面終了();
				this.Close();
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(this.Name + "menuItem終了_Click", ex.Message);
			}
		}

		/// <summary>
		/// Saves what each window holds, through its own write method; the chart (with its vitals and ink) and
		/// its entry in the chart history only in the modes that write a chart.
		/// </summary>
		private void 保存処理()
		{
			if (Ms処理モード == "患者属性")
			{
				frm患者属性.write患者属性(true);
				return;
			}
			if (Ms処理モード == "病名")
			{
				userControl病名1.write病名(true);
				return;
			}
			画面データ取得(true);
			if (frm診療録.userControl診療1.ReadOnly)
			{
				return;
			}
			userControl問診入力1.登録処理();

			// The new chart is added to the end of the history, a revision after the last one of its chart.
			int i位置 = 共変.カルテ履歴.Length;
			for (int i = 0; i < 共変.カルテ履歴.Length; i++)
			{
				if (共変.カルテ履歴[i].N02_カルテNO == 共変.環境.診療カルテNO)
				{
					i位置 = i + 1;
				}
			}
			// the history row holds the chart text as plain text and marks each kind of order the chart holds (by the
			// 分類 before the 区分's separator)
			共構_カルテ k履歴 = 共変.カルテ[0];
			k履歴.N07_SOAP = frm診療録.userControl診療1.richInkTextBox1.Text;
			foreach (共構_オーダ o in 共変.オーダ)
			{
				switch (o.N05_区分.Split(' ')[0])
				{
					case "内服": case "頓服": case "外用": k履歴.N15_ORDER薬フラグ = "●"; break;
					case "注射": case "手技": k履歴.N16_ORDER注射フラグ = "●"; break;
					case "画像": case "生体": k履歴.N18_ORDER検査フラグ = "●"; break;
					case "処置": case "リハ": case "指導": k履歴.N14_ORDER診療フラグ = "●"; break;
					default: k履歴.N17_ORDERその他フラグ = "●"; break;
				}
			}
			ArrayList a履歴 = new ArrayList(共変.カルテ履歴);
			a履歴.Insert(i位置, k履歴);
			共変.カルテ履歴 = (共構_カルテ[])a履歴.ToArray(typeof(共構_カルテ));
			共通処理F.CsvWrite(244);
		}

		/// <summary>
		/// Takes what the windows hold into 共変 (the chart with its vitals and height, the orders, the summary, the
		/// diagnoses), for a print, or writes it to the files as well.
		/// </summary>
		private void 画面データ取得(bool VblFile書込Flg)
		{
			frmオーダー.writeオーダ(VblFile書込Flg);
			if (!frmサマリー.Lock) frmサマリー.writeサマリ(VblFile書込Flg);
			if (!frm患者属性.Lock) frm患者属性.write患者属性(VblFile書込Flg);
			if (!userControl病名1.ReadOnly) userControl病名1.write病名(VblFile書込Flg);
			if (!frm診療録.userControl診療1.ReadOnly)
			{
				frmバイタル.バイタルデータ取得();
				frmカルテ履歴.身長体重取得();
				frm診療録.userControl診療1.write診療(VblFile書込Flg);
				共変.カルテ[0].N52_診察内容 = 共変.環境.診察内容;
			}
		}

		/// <summary> the patient's reception row takes the status chosen at the end of the consultation </summary>
		private void 受付状態更新(string Vs状態)
		{
			string ls現在時 = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);
			// the row as it stands now (the link's listeners may have changed 共変.受付 meanwhile)
			共通処理F.受付Read();
			foreach (共構_受付 k in 共変.受付一覧)
			{
				if (k.N01_患者ID == 共変.環境.患者ID) 共変.受付 = k;
			}
			共変.受付.N01_患者ID = 共変.環境.患者ID;
			共変.受付.N03_状態 = Vs状態;
			共変.受付.N09_医師ID = 共変.環境.Login利用者ID;
			共変.受付.N10_マシン名称 = 共変.環境.マシン名;
			共変.受付.N11_データ変更日時 = ls現在時;
			共変.受付.N12_データ変更者ID = 共変.環境.Login利用者ID;
			共通DB.登録更新(301, "select * from 受付テーブル where 患者ID=?", 共変.環境.患者ID);
		}

		private void 画面終了()
		{
			Mbl終了 = true;
			foreach (KarteForm f in Ma画面)
			{
				f.Dispose();
			}
			floatingToolBar1.Dispose();
			if (frm診療図 != null)
			{
				frm診療図.Dispose();
			}
			if (event画面遷移 != null)
			{
				event画面遷移(this, EventArgs.Empty);
			}
		}

		/// <summary> closing the menu ends the session without saving </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);
			if (!Mbl終了 && Ma画面 != null)
			{
				共変.環境.ワーク = "";
				画面終了();
			}
		}
		#endregion

		#region 印刷
		/// <summary>
		/// Prints a document of the session through the print plug-in: what the windows hold for the chart, the orders,
		/// the summary, the diagnoses and the vitals; the letter, certificate or document chosen in the documents window.
		/// </summary>
		private void menuItem印刷_Click(object sender, System.EventArgs e)
		{
			try
			{
				print.I帳票印刷 printer = 共通帳票_XML.印刷モジュール取得(null);
				if (printer == null)
				{
					return;
				}
				printer.オーナーフォーム設定(this);
				画面データ取得(false);
				string sID = 共変.環境.患者ID;
				string sNO = 共変.環境.診療カルテNO;
				string s枝番 = 共変.環境.診療カルテ枝番;
				switch (((MenuItem)sender).Text)
				{
					case "診療録":
						print.診療録印刷情報 k診療録 = 共通帳票_XML.共通帳票_XML_診療録(sID, sNO, s枝番);
						if (k診療録 != null) printer.帳票印刷_診療録(k診療録);
						break;
					case "オーダー":
						print.オーダー印刷情報 kオーダー = 共通帳票_XML.共通帳票_XML_オーダーシート(sID, sNO, s枝番);
						if (kオーダー != null) printer.帳票印刷_オーダー(kオーダー);
						break;
					case "サマリー":
						print.サマリー印刷情報 kサマリー = 共通帳票_XML.共通帳票_XML_サマリー(sID, sNO, s枝番);
						if (kサマリー != null) printer.帳票印刷_サマリー(kサマリー);
						break;
					case "病名":
						print.病名印刷情報 k病名 = 共通帳票_XML.共通帳票_XML_病名(sID, sNO, s枝番);
						if (k病名 != null) printer.帳票印刷_病名(k病名);
						break;
					case "バイタル履歴":
						print.バイタル履歴印刷情報 kバイタル = 共通帳票_XML.共通帳票_XML_バイタル(sID, sNO, s枝番);
						if (kバイタル != null) printer.帳票印刷_バイタル履歴(kバイタル);
						break;
					case "医療情報提供書":
						print.医療情報提供書印刷情報 k紹介状 = 共通帳票_XML.共通帳票_XML_医療情報提供書(sID, frm医療文書.紹介状ID);
						if (k紹介状 != null) printer.帳票印刷_医療情報提供書(k紹介状);
						break;
					case "診断書":
						print.診断書印刷情報 k診断書 = 共通帳票_XML.共通帳票_XML_診断書(sID, frm医療文書.診断書ID);
						if (k診断書 != null) printer.帳票印刷_診断書(k診断書);
						break;
					case "文書":
						print.文書印刷情報 k文書 = 共通帳票_XML.共通帳票_XML_文書(sID, frm医療文書.文書ID);
						if (k文書 != null) printer.帳票印刷_文書(k文書);
						break;
				}
			}
			catch (Exception ex)
			{
				共通処理.ErrProc(this.Name + "menuItem印刷_Click", ex.Message);
			}
		}
		#endregion

		#region 画面間の連携
		/// <summary> 戻る of the questionnaire (after saving or not) hides its window </summary>
		private void userControl問診入力1_event画面遷移(object sender, EventArgs e)
		{
			frm問診.Visible = false;
		}

		/// <summary> a chart chosen in the chart history is shown in the order, approval and image histories </summary>
		private void frmカルテ履歴_OnKarteSelect(string sNo, string sEda, string sDate)
		{
			Ma選択カルテ = new string[] { sNo, sEda, sDate };
			frmオーダー履歴.履歴表示(sNo, sEda, sDate);
			frm承認履歴.履歴表示(sNo, sEda, sDate);
			frm検査画像.履歴表示(sNo, sEda, sDate);
		}

		/// <summary> 診療DO: the text of the chart chosen in the history is added to the chart </summary>
		private void frmカルテ履歴_On診療DO(object sender, EventArgs e)
		{
			if (Ma選択カルテ == null || frm診療録.userControl診療1.ReadOnly)
			{
				return;
			}
			string[] sキー = { 共変.環境.診療カルテNO, 共変.環境.診療カルテ枝番, 共変.環境.診療年月日 };
			共構_カルテ[] kカルテ = 共変.カルテ;
			共変.環境.診療カルテNO = Ma選択カルテ[0];
			共変.環境.診療カルテ枝番 = Ma選択カルテ[1];
			共変.環境.診療年月日 = Ma選択カルテ[2];
			共通処理F.CsvRead(208);
			if (共変.カルテ.Length > 0)
			{
				RichInkTextBox r = frm診療録.userControl診療1.richInkTextBox1;
				r.SelectionStart = r.TextLength;
				r.SelectedRtf = 共変.カルテ[0].N07_SOAP;
			}
			共変.カルテ = kカルテ;
			共変.環境.診療カルテNO = sキー[0];
			共変.環境.診療カルテ枝番 = sキー[1];
			共変.環境.診療年月日 = sキー[2];
		}

		/// <summary> 図: the diagram window, whose 貼付 adds the drawing to the chart </summary>
		private void floatingToolBar1_図Click(RichInkTextBox textBox)
		{
			if (frm診療図 == null)
			{
				frm診療図 = new Form診療図(frm診療録);
				frm診療図.frm診療録 = frm診療録;
			}
			frm診療図.Init();
			frm診療図.Visible = true;
		}

		/// <summary> サマリGO: the selected text goes to the problems of the summary </summary>
		private void floatingToolBar1_サマリGOClick(RichInkTextBox textBox)
		{
			frmサマリー.プロブレム追加(textBox.SelectedText);
		}
		#endregion
	}
}
