/*
 * Main window of the program: it holds every screen as a docked user control and shows one at a
 * time, keyed by the screen name kept in Msタイトル1. frm画面初期設定 is the one place that switches
 * screens: it hides every screen control, resets the menu items and then narrows them by the
 * permissions in 共変.権限 and the 医事 link setting, reloads data, and shows the control for the
 * requested screen. Each control raises a transition event, and the handlers here answer it by
 * calling frm画面初期設定 with the next screen name. Clinical work leaves this window: frm診療処理 checks
 * reception data and the per-patient lock, hides this form and opens a Form診療メニュー, whose
 * transition event brings this form back and releases the lock. Reception records in 共変.受付 are
 * changed by the context-menu handlers and saved through 共通DB, while a timer and the 医事 link
 * callbacks refresh the patient list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Management;
using System.Text;
using System.IO;
using GrapeCity.Win.ElTabelle;

namespace 電子カルテ
{
    /// <summary>
    /// Screen state lives in the title fields below rather than in the controls, so a new screen
    /// needs a name case in frm画面初期設定 and a handler that calls it with that exact name.
    /// </summary>
    public class FormMain : System.Windows.Forms.Form
    {
        /// <summary>
        /// Used by the 画面印刷 menu; its PrintPage handler draws 共変.画面印刷bmp on a single page.
        /// </summary>
        private System.Drawing.Printing.PrintDocument printDocument1;

        public System.EventHandler event画面遷移;

        /// <summary>
        /// Replaced by a new instance on every launch in frm診療処理; Frm入力_event画面遷移 hides it when the
        /// clinical session returns.
        /// </summary>
        public Form診療メニュー frm診療メニュー;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem終了;
        private System.Windows.Forms.MenuItem menuItem戻る;
        private System.Windows.Forms.MenuItem menuItem患者登録;
        private System.Windows.Forms.MenuItem menuItem医療機関;
        private System.Windows.Forms.MenuItem menuItem医薬品;
        private System.Windows.Forms.MenuItem menuItem診療行為;
        private System.Windows.Forms.MenuItem menuItem特定機材;
        private System.Windows.Forms.MenuItem menuItem傷病名;
        private System.Windows.Forms.MenuItem menuItem修飾語;
        private System.Windows.Forms.MenuItem menuItem用法;
        private System.Windows.Forms.MenuItem menuItem自費;
        private System.Windows.Forms.MenuItem menuItem画面印刷;
        private System.Windows.Forms.MenuItem menuItem患者取り込み;
        private System.Windows.Forms.MenuItem menuItemバックアップ;
        private System.Windows.Forms.MenuItem menuItem復元;
        private System.Windows.Forms.MenuItem menuItem患者;
        private System.Windows.Forms.MenuItem menuItemメンテ;
        /// <summary>
        /// The patient list is the menu screen; its selected patient ID, status, doctor and message
        /// feed most context-menu handlers, and 再表示 is called after every reception change.
        /// </summary>
        private UserControl患者一覧 userControl患者一覧1;
        private UserControlメンテマスタ userControlメンテマスタ1;
        private System.Windows.Forms.MenuItem menuItem終了戻る;
        private System.Windows.Forms.MenuItem menuItemバックアップ復元;
        private System.Windows.Forms.MenuItem menuItem印刷;
        private UserControlメンテ userControlメンテ1;
        private System.Windows.Forms.MenuItem menuItem利用者;
        private UserControl患者登録 userControl患者登録1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem文言問診症状;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem文言問診病名;
        private UserControl文言問診 userControl文言問診1;
        private UserControlログイン userControlログイン1;
        private UserControlバックアップ復元 userControlバックアップ復元1;
        private UserControl環境設定 userControl環境設定1;
        private System.Windows.Forms.MenuItem menuItem環境設定;
        private UserControlセットORDER userControlセットORDER1;
        private System.Windows.Forms.MenuItem menuItemセットORDER;
        private UserControl追記カルテ選択 userControl追記カルテ選択1;
        private UserControl保険選択 userControl保険選択1;
        private System.Windows.Forms.MenuItem menuItem8;
        /// <summary>
        /// Shown at the cursor by the patient-list transition handler, after that handler enables
        /// items for the selected patient's status.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItem患者変更;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem menuItem患者診療;
        private System.Windows.Forms.MenuItem menuItem患者追記;
        private System.Windows.Forms.MenuItem menuItem患者属性;
        private System.Windows.Forms.MenuItem menuItem病名;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem menuItem伝言;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem検査結果;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItem患者閲覧;
        private System.Windows.Forms.MenuItem menuItem保険選択;
        private System.Windows.Forms.MenuItem menuItem会計;
        private System.Windows.Forms.MenuItem menuItem承認;
        private System.Windows.Forms.MenuItem menuItem11;
        private UserControl承認 userControl承認1;
        private System.Windows.Forms.MenuItem menuItem会計結果取り込み;
        private System.Windows.Forms.MenuItem menuItem患者受付;
        private System.Windows.Forms.MenuItem menuItem患者受付取消;
        /// <summary>
        /// Enabled in FormMain_Load only when 共変.環境.iタイマー is positive; each tick refreshes the
        /// patient list while the menu screen is up.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem印刷設定;
        private System.Windows.Forms.MenuItem menuItemレセ連動;
        private UserControl問診入力 userControl問診入力1;
        /// <summary>
        /// Wait message docked over the whole form while the login handler loads data, then hidden
        /// and undocked again.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MenuItem menuItemレイアウト設定;
        private System.Windows.Forms.MenuItem menuItemライセンスキー登録;
        private System.Windows.Forms.MenuItem menuItemライセンス;
        private System.Windows.Forms.MenuItem menuItem処方箋;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Name of the current screen; frm画面初期設定 dispatches on it, and the 戻る, 終了 and backup
        /// handlers read it to decide what to do.
        /// </summary>
        private string Msタイトル1;
        /// <summary>
        /// Previous screen name, saved by frm画面初期設定 before it overwrites Msタイトル1.
        /// </summary>
        private string Ms元タイトル1;
        /// <summary>
        /// Fixed suffix built once in FormMain_Load from the product title and version, appended to
        /// every window caption.
        /// </summary>
        private string Msタイトル2;
        /// <summary>
        /// Passed to the insurance selection control as the screen it came from: "病名画面" after
        /// disease-name editing, empty otherwise.
        /// </summary>
        private string Ms遷移元画面;

        /// <summary>
        /// Copied into each new Form診療メニュー when clinical processing starts.
        /// </summary>
        public bool bライセンス登録 = false;

        /// <summary>
        /// Re-entry guard for timer1_Tick: false while a tick's refresh is running.
        /// </summary>
        private bool MblタイマーFlg = true;
        /// <summary>
        /// True only while the patient list is the shown screen; the timer refreshes the list only
        /// then.
        /// </summary>
        private bool Mbl患者一覧Flg = false;
        /// <summary>
        /// Connection to the 医事 system; created in FormMain_Load only when 医事_連結方式 is "1", null
        /// otherwise, and closed in Dispose.
        /// </summary>
        private レセ接続.Iレセ接続 レセ接続機能 = null;

        /// <summary>
        /// Program path and command line for ExeWait起動, both filled by frm診療処理.
        /// </summary>
        private string MsPath = "";
        private string MsArguments = "";

        /// <summary>
        /// Subscribes to the transition events of the screen controls after InitializeComponent has
        /// created them; the designer code wires only menu clicks, the timer, printing, Load and
        /// Activated.
        /// </summary>
        public FormMain()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            userControlログイン1.event画面遷移 += new EventHandler(userControlログイン1_event画面遷移);
            userControl患者登録1.event画面遷移 += new EventHandler(userControl患者登録1_event画面遷移);
            userControl患者一覧1.event画面遷移 += new EventHandler(userControl患者一覧1_event画面遷移);
            userControlバックアップ復元1.event画面遷移 += new EventHandler(userControlバックアップ復元1_event画面遷移);
            userControlバックアップ復元1.event画面遷移_キャンセル += new EventHandler(userControlバックアップ復元1_event画面遷移_キャンセル);
            userControl環境設定1.event画面遷移_キャンセル += new EventHandler(userControl環境設定1_event画面遷移_キャンセル);
            userControlメンテ1.event画面遷移 += new EventHandler(userControlメンテ1_event画面遷移);
            userControlメンテマスタ1.event画面遷移 += new EventHandler(userControlメンテマスタ1_event画面遷移);
            userControlセットORDER1.event画面遷移 += new EventHandler(userControlセットORDER1_event画面遷移);
            userControl文言問診1.event画面遷移 += new EventHandler(userControl文言問診1_event画面遷移);
            userControl問診入力1.event画面遷移 += new EventHandler(userControl問診入力1_event画面遷移);
            userControl追記カルテ選択1.event画面遷移ＯＫ += new EventHandler(userControl追記カルテ選択1_event画面遷移ＯＫ);
            userControl追記カルテ選択1.event画面遷移キャンセル += new EventHandler(userControl追記カルテ選択1_event画面遷移キャンセル);
            userControl保険選択1.event画面遷移 += new EventHandler(userControl保険選択1_event画面遷移);
            userControl承認1.event画面遷移 += new EventHandler(userControl承認1_event画面遷移);
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // On explicit disposal the 医事 link is closed before the designer components; the null
            // check covers setups where 医事_連結方式 is not "1" and no link was created.
            if (disposing)
            {
                if (レセ接続機能 != null) { レセ接続機能.ConnectClosed(); };
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// コードエディタでこのメソッドの内容を
        /// 変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.menuItem終了戻る = new System.Windows.Forms.MenuItem();
            this.menuItem終了 = new System.Windows.Forms.MenuItem();
            this.menuItem戻る = new System.Windows.Forms.MenuItem();
            this.menuItem患者 = new System.Windows.Forms.MenuItem();
            this.menuItem患者登録 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.menuItem患者取り込み = new System.Windows.Forms.MenuItem();
            this.menuItem会計結果取り込み = new System.Windows.Forms.MenuItem();
            this.menuItemメンテ = new System.Windows.Forms.MenuItem();
            this.menuItem医療機関 = new System.Windows.Forms.MenuItem();
            this.menuItem利用者 = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem医薬品 = new System.Windows.Forms.MenuItem();
            this.menuItem診療行為 = new System.Windows.Forms.MenuItem();
            this.menuItem特定機材 = new System.Windows.Forms.MenuItem();
            this.menuItem傷病名 = new System.Windows.Forms.MenuItem();
            this.menuItem修飾語 = new System.Windows.Forms.MenuItem();
            this.menuItem用法 = new System.Windows.Forms.MenuItem();
            this.menuItem自費 = new System.Windows.Forms.MenuItem();
            this.menuItemセットORDER = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem文言問診症状 = new System.Windows.Forms.MenuItem();
            this.menuItem文言問診病名 = new System.Windows.Forms.MenuItem();
            this.menuItemバックアップ復元 = new System.Windows.Forms.MenuItem();
            this.menuItemバックアップ = new System.Windows.Forms.MenuItem();
            this.menuItem復元 = new System.Windows.Forms.MenuItem();
            this.menuItem印刷 = new System.Windows.Forms.MenuItem();
            this.menuItem画面印刷 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem印刷設定 = new System.Windows.Forms.MenuItem();
            this.menuItem環境設定 = new System.Windows.Forms.MenuItem();
            this.menuItemレイアウト設定 = new System.Windows.Forms.MenuItem();
            this.menuItemレセ連動 = new System.Windows.Forms.MenuItem();
            this.menuItemライセンス = new System.Windows.Forms.MenuItem();
            this.menuItemライセンスキー登録 = new System.Windows.Forms.MenuItem();
            this.userControl患者一覧1 = new 電子カルテ.UserControl患者一覧();
            this.userControlメンテマスタ1 = new 電子カルテ.UserControlメンテマスタ();
            this.userControlメンテ1 = new 電子カルテ.UserControlメンテ();
            this.userControl患者登録1 = new 電子カルテ.UserControl患者登録();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.userControl文言問診1 = new 電子カルテ.UserControl文言問診();
            this.userControlログイン1 = new 電子カルテ.UserControlログイン();
            this.userControlバックアップ復元1 = new 電子カルテ.UserControlバックアップ復元();
            this.userControl環境設定1 = new 電子カルテ.UserControl環境設定();
            this.userControlセットORDER1 = new 電子カルテ.UserControlセットORDER();
            this.userControl追記カルテ選択1 = new 電子カルテ.UserControl追記カルテ選択();
            this.userControl保険選択1 = new 電子カルテ.UserControl保険選択();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem患者変更 = new System.Windows.Forms.MenuItem();
            this.menuItem患者属性 = new System.Windows.Forms.MenuItem();
            this.menuItem病名 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItem患者診療 = new System.Windows.Forms.MenuItem();
            this.menuItem患者閲覧 = new System.Windows.Forms.MenuItem();
            this.menuItem患者追記 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem患者受付 = new System.Windows.Forms.MenuItem();
            this.menuItem患者受付取消 = new System.Windows.Forms.MenuItem();
            this.menuItem伝言 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem検査結果 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem保険選択 = new System.Windows.Forms.MenuItem();
            this.menuItem会計 = new System.Windows.Forms.MenuItem();
            this.menuItem承認 = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuItem処方箋 = new System.Windows.Forms.MenuItem();
            this.userControl承認1 = new 電子カルテ.UserControl承認();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.userControl問診入力1 = new 電子カルテ.UserControl問診入力();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem終了戻る,
            this.menuItem患者,
            this.menuItemメンテ,
            this.menuItemバックアップ復元,
            this.menuItem印刷,
            this.menuItem環境設定,
            this.menuItemライセンス});
            // 
            // menuItem終了戻る
            // 
            this.menuItem終了戻る.Index = 0;
            this.menuItem終了戻る.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem終了,
            this.menuItem戻る});
            this.menuItem終了戻る.Text = "終了・戻る";
            // 
            // menuItem終了
            // 
            this.menuItem終了.Index = 0;
            this.menuItem終了.Text = "終了";
            this.menuItem終了.Click += new System.EventHandler(this.menuItem終了_Click);
            // 
            // menuItem戻る
            // 
            this.menuItem戻る.Index = 1;
            this.menuItem戻る.Text = "戻る";
            this.menuItem戻る.Click += new System.EventHandler(this.menuItem戻る_Click);
            // 
            // menuItem患者
            // 
            this.menuItem患者.Index = 1;
            this.menuItem患者.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem患者登録,
            this.menuItem8,
            this.menuItem患者取り込み,
            this.menuItem会計結果取り込み});
            this.menuItem患者.Text = "患者";
            // 
            // menuItem患者登録
            // 
            this.menuItem患者登録.Index = 0;
            this.menuItem患者登録.Text = "新規患者登録";
            this.menuItem患者登録.Click += new System.EventHandler(this.menuItem患者登録_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 1;
            this.menuItem8.Text = "-";
            // 
            // menuItem患者取り込み
            // 
            this.menuItem患者取り込み.Index = 2;
            this.menuItem患者取り込み.Text = "患者取り込み";
            this.menuItem患者取り込み.Visible = false;
            this.menuItem患者取り込み.Click += new System.EventHandler(this.menuItem患者取り込み_Click);
            // 
            // menuItem会計結果取り込み
            // 
            this.menuItem会計結果取り込み.Index = 3;
            this.menuItem会計結果取り込み.Text = "会計結果取り込み";
            this.menuItem会計結果取り込み.Visible = false;
            this.menuItem会計結果取り込み.Click += new System.EventHandler(this.menuItem会計結果取り込み_Click);
            // 
            // menuItemメンテ
            // 
            this.menuItemメンテ.Index = 2;
            this.menuItemメンテ.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem医療機関,
            this.menuItem利用者,
            this.menuItem1,
            this.menuItem医薬品,
            this.menuItem診療行為,
            this.menuItem特定機材,
            this.menuItem傷病名,
            this.menuItem修飾語,
            this.menuItem用法,
            this.menuItem自費,
            this.menuItemセットORDER,
            this.menuItem2,
            this.menuItem文言問診症状,
            this.menuItem文言問診病名});
            this.menuItemメンテ.Text = "メンテ";
            // 
            // menuItem医療機関
            // 
            this.menuItem医療機関.Index = 0;
            this.menuItem医療機関.Text = "医療機関";
            this.menuItem医療機関.Click += new System.EventHandler(this.menuItem医療機関_Click);
            // 
            // menuItem利用者
            // 
            this.menuItem利用者.Index = 1;
            this.menuItem利用者.Text = "利用者";
            this.menuItem利用者.Click += new System.EventHandler(this.menuItem利用者_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 2;
            this.menuItem1.Text = "-";
            // 
            // menuItem医薬品
            // 
            this.menuItem医薬品.Index = 3;
            this.menuItem医薬品.Text = "マスタ医薬品";
            this.menuItem医薬品.Click += new System.EventHandler(this.menuItem医薬品_Click);
            // 
            // menuItem診療行為
            // 
            this.menuItem診療行為.Index = 4;
            this.menuItem診療行為.Text = "マスタ診療行為";
            this.menuItem診療行為.Click += new System.EventHandler(this.menuItem診療行為_Click);
            // 
            // menuItem特定機材
            // 
            this.menuItem特定機材.Index = 5;
            this.menuItem特定機材.Text = "マスタ特定機材";
            this.menuItem特定機材.Click += new System.EventHandler(this.menuItem特定機材_Click);
            // 
            // menuItem傷病名
            // 
            this.menuItem傷病名.Index = 6;
            this.menuItem傷病名.Text = "マスタ傷病名";
            this.menuItem傷病名.Click += new System.EventHandler(this.menuItem傷病名_Click);
            // 
            // menuItem修飾語
            // 
            this.menuItem修飾語.Index = 7;
            this.menuItem修飾語.Text = "マスタ修飾語";
            this.menuItem修飾語.Click += new System.EventHandler(this.menuItem修飾語_Click);
            // 
            // menuItem用法
            // 
            this.menuItem用法.Index = 8;
            this.menuItem用法.Text = "マスタ用法";
            this.menuItem用法.Click += new System.EventHandler(this.menuItem用法_Click);
            // 
            // menuItem自費
            // 
            this.menuItem自費.Index = 9;
            this.menuItem自費.Text = "マスタ自費";
            this.menuItem自費.Click += new System.EventHandler(this.menuItem自費_Click);
            // 
            // menuItemセットORDER
            // 
            this.menuItemセットORDER.Index = 10;
            this.menuItemセットORDER.Text = "セットオーダー";
            this.menuItemセットORDER.Click += new System.EventHandler(this.menuItemセットORDER_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 11;
            this.menuItem2.Text = "-";
            // 
            // menuItem文言問診症状
            // 
            this.menuItem文言問診症状.Index = 12;
            this.menuItem文言問診症状.Text = "文言問診";
            this.menuItem文言問診症状.Click += new System.EventHandler(this.menuItem文言問診症状_Click);
            // 
            // menuItem文言問診病名
            // 
            this.menuItem文言問診病名.Index = 13;
            this.menuItem文言問診病名.Text = "文言問診病名";
            this.menuItem文言問診病名.Visible = false;
            this.menuItem文言問診病名.Click += new System.EventHandler(this.menuItem文言問診病名_Click);
            // 
            // menuItemバックアップ復元
            // 
            this.menuItemバックアップ復元.Index = 3;
            this.menuItemバックアップ復元.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemバックアップ,
            this.menuItem復元});
            this.menuItemバックアップ復元.Text = "バックアップ・復元";
            // 
            // menuItemバックアップ
            // 
            this.menuItemバックアップ.Index = 0;
            this.menuItemバックアップ.Text = "バックアップ";
            this.menuItemバックアップ.Click += new System.EventHandler(this.menuItemバックアップ_Click);
            // 
            // menuItem復元
            // 
            this.menuItem復元.Index = 1;
            this.menuItem復元.Text = "復元";
            this.menuItem復元.Click += new System.EventHandler(this.menuItem復元_Click);
            // 
            // menuItem印刷
            // 
            this.menuItem印刷.Index = 4;
            this.menuItem印刷.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem画面印刷,
            this.menuItem6,
            this.menuItem印刷設定});
            this.menuItem印刷.Text = "印刷";
            // 
            // menuItem画面印刷
            // 
            this.menuItem画面印刷.Index = 0;
            this.menuItem画面印刷.Text = "画面印刷";
            this.menuItem画面印刷.Click += new System.EventHandler(this.menuItem画面印刷_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 1;
            this.menuItem6.Text = "-";
            // 
            // menuItem印刷設定
            // 
            this.menuItem印刷設定.Index = 2;
            this.menuItem印刷設定.Text = "印刷設定";
            this.menuItem印刷設定.Click += new System.EventHandler(this.menuItem印刷設定_Click);
            // 
            // menuItem環境設定
            // 
            this.menuItem環境設定.Index = 5;
            this.menuItem環境設定.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemレイアウト設定,
            this.menuItemレセ連動});
            this.menuItem環境設定.Text = "環境設定";
            this.menuItem環境設定.Click += new System.EventHandler(this.menuItem環境設定_Click);
            // 
            // menuItemレイアウト設定
            // 
            this.menuItemレイアウト設定.Index = 0;
            this.menuItemレイアウト設定.Text = "診療画面レイアウト";
            this.menuItemレイアウト設定.Click += new System.EventHandler(this.menuItemレイアウト設定_Click);
            // 
            // menuItemレセ連動
            // 
            this.menuItemレセ連動.Index = 1;
            this.menuItemレセ連動.Text = "レセ連動";
            this.menuItemレセ連動.Click += new System.EventHandler(this.menuItemレセ連動_Click);
            // 
            // menuItemライセンス
            // 
            this.menuItemライセンス.Index = 6;
            this.menuItemライセンス.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemライセンスキー登録});
            this.menuItemライセンス.Text = "ライセンス";
            // 
            // menuItemライセンスキー登録
            // 
            this.menuItemライセンスキー登録.Index = 0;
            this.menuItemライセンスキー登録.Text = "ライセンスキー登録";
            this.menuItemライセンスキー登録.Click += new System.EventHandler(this.menuItemライセンスキー登録_Click);
            // 
            // userControl患者一覧1
            // 
            this.userControl患者一覧1.Location = new System.Drawing.Point(176, 48);
            this.userControl患者一覧1.Name = "userControl患者一覧1";
            this.userControl患者一覧1.Size = new System.Drawing.Size(128, 136);
            this.userControl患者一覧1.TabIndex = 1;
            // 
            // userControlメンテマスタ1
            // 
            this.userControlメンテマスタ1.Location = new System.Drawing.Point(320, 48);
            this.userControlメンテマスタ1.Name = "userControlメンテマスタ1";
            this.userControlメンテマスタ1.Size = new System.Drawing.Size(128, 128);
            this.userControlメンテマスタ1.TabIndex = 4;
            // 
            // userControlメンテ1
            // 
            this.userControlメンテ1.Location = new System.Drawing.Point(360, 192);
            this.userControlメンテ1.Name = "userControlメンテ1";
            this.userControlメンテ1.Size = new System.Drawing.Size(144, 120);
            this.userControlメンテ1.TabIndex = 5;
            // 
            // userControl患者登録1
            // 
            this.userControl患者登録1.Location = new System.Drawing.Point(16, 192);
            this.userControl患者登録1.Name = "userControl患者登録1";
            this.userControl患者登録1.Size = new System.Drawing.Size(96, 128);
            this.userControl患者登録1.TabIndex = 6;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // userControl文言問診1
            // 
            this.userControl文言問診1.Location = new System.Drawing.Point(184, 192);
            this.userControl文言問診1.Name = "userControl文言問診1";
            this.userControl文言問診1.Size = new System.Drawing.Size(136, 128);
            this.userControl文言問診1.TabIndex = 7;
            // 
            // userControlログイン1
            // 
            this.userControlログイン1.BackColor = System.Drawing.Color.Silver;
            this.userControlログイン1.Location = new System.Drawing.Point(8, 48);
            this.userControlログイン1.Name = "userControlログイン1";
            this.userControlログイン1.Size = new System.Drawing.Size(112, 128);
            this.userControlログイン1.TabIndex = 8;
            // 
            // userControlバックアップ復元1
            // 
            this.userControlバックアップ復元1.Location = new System.Drawing.Point(464, 56);
            this.userControlバックアップ復元1.Name = "userControlバックアップ復元1";
            this.userControlバックアップ復元1.Size = new System.Drawing.Size(120, 104);
            this.userControlバックアップ復元1.TabIndex = 9;
            // 
            // userControl環境設定1
            // 
            this.userControl環境設定1.Location = new System.Drawing.Point(624, 48);
            this.userControl環境設定1.Name = "userControl環境設定1";
            this.userControl環境設定1.Size = new System.Drawing.Size(128, 128);
            this.userControl環境設定1.TabIndex = 10;
            // 
            // userControlセットORDER1
            // 
            this.userControlセットORDER1.Location = new System.Drawing.Point(576, 208);
            this.userControlセットORDER1.Name = "userControlセットORDER1";
            this.userControlセットORDER1.Size = new System.Drawing.Size(96, 112);
            this.userControlセットORDER1.TabIndex = 11;
            // 
            // userControl追記カルテ選択1
            // 
            this.userControl追記カルテ選択1.Location = new System.Drawing.Point(32, 360);
            this.userControl追記カルテ選択1.Name = "userControl追記カルテ選択1";
            this.userControl追記カルテ選択1.Size = new System.Drawing.Size(80, 88);
            this.userControl追記カルテ選択1.TabIndex = 12;
            // 
            // userControl保険選択1
            // 
            this.userControl保険選択1.Location = new System.Drawing.Point(184, 352);
            this.userControl保険選択1.Name = "userControl保険選択1";
            this.userControl保険選択1.Size = new System.Drawing.Size(80, 88);
            this.userControl保険選択1.TabIndex = 13;
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem5,
            this.menuItem患者変更,
            this.menuItem患者属性,
            this.menuItem病名,
            this.menuItem9,
            this.menuItem患者診療,
            this.menuItem患者閲覧,
            this.menuItem患者追記,
            this.menuItem3,
            this.menuItem患者受付,
            this.menuItem患者受付取消,
            this.menuItem伝言,
            this.menuItem4,
            this.menuItem検査結果,
            this.menuItem7,
            this.menuItem保険選択,
            this.menuItem会計,
            this.menuItem承認,
            this.menuItem11,
            this.menuItem処方箋});
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 0;
            this.menuItem5.Text = "-";
            // 
            // menuItem患者変更
            // 
            this.menuItem患者変更.Index = 1;
            this.menuItem患者変更.Text = "患者情報 更新／参照";
            this.menuItem患者変更.Click += new System.EventHandler(this.menuItem患者変更_Click);
            // 
            // menuItem患者属性
            // 
            this.menuItem患者属性.Index = 2;
            this.menuItem患者属性.Text = "患者属性 更新";
            this.menuItem患者属性.Click += new System.EventHandler(this.menuItem患者属性_Click);
            // 
            // menuItem病名
            // 
            this.menuItem病名.Index = 3;
            this.menuItem病名.Text = "患者病名 更新";
            this.menuItem病名.Click += new System.EventHandler(this.menuItem病名_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 4;
            this.menuItem9.Text = "-";
            // 
            // menuItem患者診療
            // 
            this.menuItem患者診療.Index = 5;
            this.menuItem患者診療.Text = "診療";
            this.menuItem患者診療.Click += new System.EventHandler(this.menuItem患者診療_Click);
            // 
            // menuItem患者閲覧
            // 
            this.menuItem患者閲覧.Index = 6;
            this.menuItem患者閲覧.Text = "閲覧(過去カルテ)";
            this.menuItem患者閲覧.Click += new System.EventHandler(this.menuItem患者閲覧_Click);
            // 
            // menuItem患者追記
            // 
            this.menuItem患者追記.Index = 7;
            this.menuItem患者追記.Text = "追記(過去カルテ)";
            this.menuItem患者追記.Click += new System.EventHandler(this.menuItem患者追記_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 8;
            this.menuItem3.Text = "-";
            // 
            // menuItem患者受付
            // 
            this.menuItem患者受付.Index = 9;
            this.menuItem患者受付.Text = "受付登録";
            this.menuItem患者受付.Click += new System.EventHandler(this.menuItem患者受付_Click);
            // 
            // menuItem患者受付取消
            // 
            this.menuItem患者受付取消.Index = 10;
            this.menuItem患者受付取消.Text = "受付取消";
            this.menuItem患者受付取消.Click += new System.EventHandler(this.menuItem患者受付取消_Click);
            // 
            // menuItem伝言
            // 
            this.menuItem伝言.Index = 11;
            this.menuItem伝言.Text = "伝言";
            this.menuItem伝言.Click += new System.EventHandler(this.menuItem伝言_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 12;
            this.menuItem4.Text = "-";
            // 
            // menuItem検査結果
            // 
            this.menuItem検査結果.Index = 13;
            this.menuItem検査結果.Text = "検査結果(有無設定)";
            this.menuItem検査結果.Click += new System.EventHandler(this.menuItem検査結果_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 14;
            this.menuItem7.Text = "-";
            // 
            // menuItem保険選択
            // 
            this.menuItem保険選択.Index = 15;
            this.menuItem保険選択.Text = "保険関連付け";
            this.menuItem保険選択.Click += new System.EventHandler(this.menuItem保険選択_Click);
            // 
            // menuItem会計
            // 
            this.menuItem会計.Index = 16;
            this.menuItem会計.Text = "会計（医事へのデータ送信）";
            this.menuItem会計.Click += new System.EventHandler(this.menuItem会計_Click);
            // 
            // menuItem承認
            // 
            this.menuItem承認.Index = 17;
            this.menuItem承認.Text = "承認";
            this.menuItem承認.Click += new System.EventHandler(this.menuItem承認_Click);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 18;
            this.menuItem11.Text = "-";
            // 
            // menuItem処方箋
            // 
            this.menuItem処方箋.Index = 19;
            this.menuItem処方箋.Text = "処方箋印刷";
            this.menuItem処方箋.Click += new System.EventHandler(this.menuItem処方箋_Click);
            // 
            // userControl承認1
            // 
            this.userControl承認1.Location = new System.Drawing.Point(352, 360);
            this.userControl承認1.Name = "userControl承認1";
            this.userControl承認1.ReadOnly = false;
            this.userControl承認1.Size = new System.Drawing.Size(104, 112);
            this.userControl承認1.TabIndex = 14;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // userControl問診入力1
            // 
            this.userControl問診入力1.EditMode = true;
            this.userControl問診入力1.Location = new System.Drawing.Point(504, 352);
            this.userControl問診入力1.Name = "userControl問診入力1";
            this.userControl問診入力1.Size = new System.Drawing.Size(200, 128);
            this.userControl問診入力1.Tab = 0;
            this.userControl問診入力1.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(712, 208);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 112);
            this.label1.TabIndex = 16;
            this.label1.Text = "利用者マスタを読み込み中です。  しばらくお待ち下さい．．．";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Visible = false;
            // 
            // FormMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
            this.ClientSize = new System.Drawing.Size(832, 505);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.userControl問診入力1);
            this.Controls.Add(this.userControl承認1);
            this.Controls.Add(this.userControl保険選択1);
            this.Controls.Add(this.userControl追記カルテ選択1);
            this.Controls.Add(this.userControlセットORDER1);
            this.Controls.Add(this.userControl環境設定1);
            this.Controls.Add(this.userControlバックアップ復元1);
            this.Controls.Add(this.userControlログイン1);
            this.Controls.Add(this.userControl文言問診1);
            this.Controls.Add(this.userControlメンテ1);
            this.Controls.Add(this.userControlメンテマスタ1);
            this.Controls.Add(this.userControl患者一覧1);
            this.Controls.Add(this.userControl患者登録1);
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.Text = "xxx";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Activated += new System.EventHandler(this.FormMain_Activated);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Handler for Form診療メニュー's transition event, so it runs when a clinical session started by
        /// frm診療処理 returns. It swaps the windows back, releases the patient lock, refreshes the
        /// list and, when 医事_保険確認有無 is "1", may go straight on to the insurance selection screen
        /// depending on the mode the session ran in.
        /// </summary>
        public void Frm入力_event画面遷移(System.Object sender, EventArgs e)
        {
            try
            {
                frm診療メニュー.Visible = false;
                this.Visible = true;

                string bin排他解除フラグ = "1";

                // 参照 mode skips the release because frm診療処理 takes no lock in that mode, including
                // when the user chose 参照 after finding the patient held by another terminal; this
                // terminal then holds no lock to release.
                if (共変.環境.処理モード == "参照")
                {
                    bin排他解除フラグ = "0";
                }
                //1:排他解除 
                if (bin排他解除フラグ == "1")
                {
                    共通処理F.排他解除(this.userControl患者一覧1.選択患者ID);
                }
                this.userControl患者一覧1.再表示();

                // With insurance confirmation on, 病名 mode always continues to the insurance screen
                // and marks it as coming from the disease-name screen; 診療 mode continues only when
                // the patient's reception entry is 診療済 and 共変.環境.ワーク is "OK".
                if (共変.環境.医事_保険確認有無 == "1") {
                    if (共変.環境.処理モード == "病名") {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        this.Ms遷移元画面 = "病名画面";
                        frm画面初期設定("保険選択画面", this.userControl患者一覧1.選択患者ID);
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    } else if (共変.環境.処理モード == "診療") {
                        // Scans reception entries for the selected patient and stops at the first
                        // match whether or not it qualifies; with no match nothing happens.
                        for (int i = 0; i < 共変.受付一覧.Length; i++) {
                            if (共変.受付一覧[i].N01_患者ID == this.userControl患者一覧1.選択患者ID) {
                                if (共変.受付一覧[i].N03_状態 == "診療済" && 共変.環境.ワーク == "OK") {
                                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                                    this.Ms遷移元画面 = "";
                                    frm画面初期設定("保険選択画面", this.userControl患者一覧1.選択患者ID);
                                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                                }
                                break;
                            }
                        }
                    }
                }

                // Set last, so it is true here even when frm画面初期設定 above has just cleared it for
                // the insurance screen.
                this.Mbl患者一覧Flg = true;

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "Frm入力_event画面遷移", ex.Message);
            }
        }

        /// <summary>
        /// Starts the program in MsPath with MsArguments and blocks on WaitForExit, so the UI
        /// thread handles no messages until that process ends; a failure to start is reported
        /// through ErrProc.
        /// </summary>
        public void ExeWait起動()
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                System.Diagnostics.Process process = new System.Diagnostics.Process();

                process.StartInfo.FileName = MsPath;
                process.StartInfo.Arguments = MsArguments;
                process.Start();
                process.WaitForExit();
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "ExeWait起動", ex.Message);
            }
        }
        /// <summary>
        /// Switches to the screen named by Vs遷移タイトル. The order matters: controls are hidden and
        /// menu items reset to enabled, permissions then disable items, the data reload and
        /// login-time check may change the target name, the per-screen block shows one control and
        /// disables top menus while it is open, and the 医事 link setting comes last so it overrides
        /// permissions. An unknown name leaves every control hidden. Vs患者ID is used only by the
        /// patient information and insurance screens.
        /// </summary>
        private void frm画面初期設定(string Vs遷移タイトル, string Vs患者ID)
        {
            try
            {
                int i;
                bool bp;
                string sp;
                string wk画面分類ID;

                string ls現在時 = "";

                // Saved before being overwritten so the previous screen name is kept.
                this.Ms元タイトル1 = this.Msタイトル1;
                this.Msタイトル1 = Vs遷移タイトル;
                // All screen controls start hidden; one, or none for an unknown name, is shown
                // again further down.
                this.userControlログイン1.Visible = false;
                this.userControl患者登録1.Visible = false;
                this.userControl患者一覧1.Visible = false;
                this.userControlバックアップ復元1.Visible = false;
                this.userControl環境設定1.Visible = false;
                this.userControlメンテ1.Visible = false;
                this.userControlメンテマスタ1.Visible = false;
                this.userControlセットORDER1.Visible = false;
                this.userControl文言問診1.Visible = false;
                this.userControl問診入力1.Visible = false;
                this.userControl追記カルテ選択1.Visible = false;
                this.userControl保険選択1.Visible = false;
                this.userControl承認1.Visible = false;

                // Every item is re-enabled first so restrictions from the previous screen or user
                // never carry over; the checks below only switch items off, apart from the N03 "○"
                // case.
                this.menuItem終了戻る.Enabled = true;
                this.menuItem患者.Enabled = true;
                this.menuItemメンテ.Enabled = true;
                this.menuItemバックアップ復元.Enabled = true;
                this.menuItem印刷.Enabled = true;
                this.menuItem印刷設定.Enabled = true;
                this.menuItem環境設定.Enabled = true;
                this.menuItemライセンス.Enabled = true;
                this.menuItem戻る.Enabled = true;

                this.menuItem患者登録.Enabled = true;
                this.menuItem患者変更.Enabled = true;
                this.menuItem患者診療.Enabled = true;
                this.menuItem患者閲覧.Enabled = true;
                this.menuItem患者追記.Enabled = true;

                this.menuItem患者属性.Enabled = true;
                this.menuItem病名.Enabled = true;
                this.menuItem保険選択.Enabled = true;

                this.menuItem会計.Enabled = true;
                this.menuItem承認.Enabled = true;

                this.menuItem患者取り込み.Enabled = true;
                this.menuItem会計結果取り込み.Enabled = true;
                this.menuItem処方箋.Enabled = true;


                this.menuItem医療機関.Enabled = true;
                this.menuItem利用者.Enabled = true;
                this.menuItem医薬品.Enabled = true;
                this.menuItem診療行為.Enabled = true;
                this.menuItem特定機材.Enabled = true;
                this.menuItem傷病名.Enabled = true;
                this.menuItem修飾語.Enabled = true;
                this.menuItem自費.Enabled = true;
                this.menuItem用法.Enabled = true;
                this.menuItemセットORDER.Enabled = true;
                this.menuItem文言問診症状.Enabled = true;
                this.menuItem文言問診病名.Enabled = true;

                // Timestamp in YYYYMMDDHHMMSSMMM form; its first eight characters serve as today's
                // date when old reception rows are cleared.
                ls現在時 = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);

                //■権限に従って

                switch (共変.権限.N01_患者登録)
                {
                    // "×" blocks all patient registration and import items, "△" blocks only
                    // patient import, and any other value leaves them enabled.
                    case "×":
                        this.menuItem患者登録.Enabled = false;
                        this.menuItem患者変更.Enabled = false;
                        this.menuItem患者取り込み.Enabled = false;
                        this.menuItem会計結果取り込み.Enabled = false;
                        break;
                    case "△":
                        this.menuItem患者取り込み.Enabled = false;
                        break;
                }
                if (共変.権限.N05_属性 == "×")
                {
                    this.menuItem患者属性.Enabled = false;
                }
                if (共変.権限.N06_病名 == "×")
                {
                    this.menuItem病名.Enabled = false;
                }
                // "○" allows examination, viewing and appending; "△" allows only viewing past
                // charts; "×" allows none; other values keep the enabled state from the reset.
                switch (共変.権限.N03_診療_問診_診療図)
                {
                    case "○":
                        this.menuItem患者診療.Enabled = true;
                        this.menuItem患者閲覧.Enabled = true;
                        this.menuItem患者追記.Enabled = true;
                        break;
                    case "△":
                        this.menuItem患者診療.Enabled = false;
                        this.menuItem患者閲覧.Enabled = true;
                        this.menuItem患者追記.Enabled = false;
                        break;
                    case "×":
                        this.menuItem患者診療.Enabled = false;
                        this.menuItem患者閲覧.Enabled = false;
                        this.menuItem患者追記.Enabled = false;
                        break;
                }
                // A 保険選択 value of "×" also blocks 会計.
                if (共変.権限.N14_保険選択 == "×")
                {
                    this.menuItem保険選択.Enabled = false;
                    this.menuItem会計.Enabled = false;
                }
                if (共変.権限.N15_カルテ承認 == "×")
                {
                    this.menuItem承認.Enabled = false;
                }
                if (共変.権限.N10_医療機関_利用者 == "×")
                {
                    this.menuItem医療機関.Enabled = false;
                    this.menuItem利用者.Enabled = false;
                }
                if (共変.権限.N11_マスタ == "×")
                {
                    this.menuItem医薬品.Enabled = false;
                    this.menuItem診療行為.Enabled = false;
                    this.menuItem特定機材.Enabled = false;
                    this.menuItem傷病名.Enabled = false;
                    this.menuItem修飾語.Enabled = false;
                    this.menuItem自費.Enabled = false;
                    this.menuItem用法.Enabled = false;
                    this.menuItemセットORDER.Enabled = false;
                    this.menuItem文言問診症状.Enabled = false;
                    this.menuItem文言問診病名.Enabled = false;

                }

                // Backup and restore stay enabled only for exactly "○"; any other value, including
                // an empty one, disables the whole submenu.
                if (共変.権限.N12_バックアップ復元 == "○")
                {
                }
                else
                {
                    this.menuItemバックアップ復元.Enabled = false;
                }
                //■他端末使用者の除去
                共通処理F.CsvRead(6);

                //■最新のマスタ取込み
                共通処理F.CsvRead(101);
                共通処理F.CsvRead(102);
                // With no users loaded, the user/facility permission is forced to the first entry
                // of 共定.権限3種類. The N10 check above has already run, so this value first affects
                // menu state on the next call.
                if (共変.マ利用者.Length == 0)
                {
                    共変.権限.N10_医療機関_利用者 = 共定.権限3種類[0];
                }
                //■ログイン画面の場合はステップ再調整（今日以外の受付構成削除）
                bp = false;
                // Only the login screen runs the 共通DB.検索 check with key 301; a false result
                // changes the target to the environment settings screen, which is then shown
                // instead of the login control.
                if (this.Msタイトル1 == "ログイン画面")
                {
                    bp = 共通DB.検索(301, true);
                    if (bp == false)
                    {
                        this.Msタイトル1 = "環境設定画面";
                    }
                    else
                    {
                        //■過去日の受付情報は削除
                        sp = "select * from 受付テーブル ";
                        // Rows whose 受診日 sorts before the first eight characters of the timestamp
                        // are targeted; this select text is what 共通DB.削除 receives.
                        sp = sp + "where 受診日 < '" + ls現在時.Substring(0, 8) + "'";
                        共通DB.削除(301, sp);

                    }
                }
                //■画面毎タイトル変更
                if (this.Msタイトル1 == "ログイン画面")
                {
                    // On the login screen every top menu except 終了・戻る is disabled, and its 戻る item
                    // as well.
                    this.menuItem戻る.Enabled = false;
                    this.menuItem患者.Enabled = false;
                    this.menuItemメンテ.Enabled = false;
                    this.menuItemバックアップ復元.Enabled = false;
                    this.menuItem印刷.Enabled = false;
                    this.menuItem環境設定.Enabled = false;
                    this.menuItemライセンス.Enabled = false;

                    // First-run chain: with no medical institution records the institution
                    // maintenance screen is shown, with institutions but no users the user
                    // maintenance screen, and only when both exist the login control. Msタイトル1
                    // stays "ログイン画面" throughout, and userControlメンテ1_event画面遷移 returns here while
                    // nobody is logged in, so each step repeats until both masters exist.
                    if (共変.マ医療機関.Length < 1)
                        {
                            this.userControlメンテ1.初期処理("医療機関画面");
                            this.userControlメンテ1.Visible = true;
                        }
                        else
                        {
                            if (共変.マ利用者.Length < 1)
                            {
                                this.userControlメンテ1.初期処理("利用者画面");
                                this.userControlメンテ1.Visible = true;
                            }
                            else
                            {

                                this.userControlログイン1.Visible = true;
                                this.userControlログイン1.初期処理(true);
                            }
                        }

                }
                // Vs患者ID is empty when 新規患者登録 opens this screen and holds the selected patient
                // when 患者変更 opens it.
                if (this.Msタイトル1 == "患者情報画面")
                {
                    // Each editing screen disables every top menu, including 終了・戻る, so the user
                    // can leave only through the control's own transition event.
                    this.menuItem終了戻る.Enabled = false;
                    this.menuItem患者.Enabled = false;
                    this.menuItemメンテ.Enabled = false;
                    this.menuItemバックアップ復元.Enabled = false;
                    this.menuItem印刷.Enabled = false;
                    this.menuItem環境設定.Enabled = false;
                    this.menuItemライセンス.Enabled = false;
                    this.userControl患者登録1.初期処理(this.Msタイトル1, Vs患者ID);
                    this.userControl患者登録1.Visible = true;
                }

                // Backup and restore share one control, which receives the screen name.
                if (this.Msタイトル1 == "バックアップ画面" || this.Msタイトル1 == "復元画面")
                {
                    this.menuItem終了戻る.Enabled = false;
                    this.menuItem患者.Enabled = false;
                    this.menuItemメンテ.Enabled = false;
                    this.menuItemバックアップ復元.Enabled = false;
                    this.menuItem印刷.Enabled = false;
                    this.menuItem環境設定.Enabled = false;
                    this.menuItemライセンス.Enabled = false;
                    this.userControlバックアップ復元1.初期処理(this.Msタイトル1);
                    this.userControlバックアップ復元1.Visible = true;
                }

                if (this.Msタイトル1 == "環境設定画面")
                {

                    this.menuItem終了戻る.Enabled = false;
                    this.menuItem患者.Enabled = false;
                    this.menuItemメンテ.Enabled = false;
                    this.menuItemバックアップ復元.Enabled = false;
                    this.menuItem印刷.Enabled = false;
                    this.menuItem環境設定.Enabled = false;
                    this.menuItemライセンス.Enabled = false;
                    this.userControl環境設定1.Visible = true;
                    this.userControl環境設定1.初期処理();
                }

                // The insurance control also receives Ms遷移元画面, which every caller sets just before
                // this call.
                if (this.Msタイトル1 == "保険選択画面")
                {
                    this.menuItem終了戻る.Enabled = false;
                    this.menuItem患者.Enabled = false;
                    this.menuItemメンテ.Enabled = false;
                    this.menuItemバックアップ復元.Enabled = false;
                    this.menuItem印刷.Enabled = false;
                    this.menuItem環境設定.Enabled = false;
                    this.menuItemライセンス.Enabled = false;
                    this.userControl保険選択1.Visible = true;
                    this.userControl保険選択1.初期処理(this.Msタイトル1, Vs患者ID, Ms遷移元画面);
                }
                // Cleared for every screen and set again only for the menu screen, so timer
                // refreshes stop whenever this method shows another screen.
                this.Mbl患者一覧Flg = false;
                // The menu screen leaves all top menus enabled, subject to the permission checks
                // above.
                if (this.Msタイトル1 == "メニュー画面")
                {
                    this.userControl患者一覧1.初期処理();
                    this.userControl患者一覧1.Visible = true;
                    this.Mbl患者一覧Flg = true;
                }


                if (this.Msタイトル1 == "医療機関画面" || this.Msタイトル1 == "利用者画面")
                {
                    this.menuItem終了戻る.Enabled = false;
                    this.menuItem患者.Enabled = false;
                    this.menuItemメンテ.Enabled = false;
                    this.menuItemバックアップ復元.Enabled = false;
                    this.menuItem印刷.Enabled = false;
                    this.menuItem環境設定.Enabled = false;
                    this.menuItemライセンス.Enabled = false;
                    this.userControlメンテ1.初期処理(Msタイトル1);
                    this.userControlメンテ1.Visible = true;
                }

                // Seven master tables share one control, which receives the screen name.
                if (this.Msタイトル1 == "医薬品画面" || this.Msタイトル1 == "診療行為画面" || this.Msタイトル1 == "特定機材画面" || this.Msタイトル1 == "傷病名画面" || this.Msタイトル1 == "修飾語画面" || this.Msタイトル1 == "自費画面" || this.Msタイトル1 == "用法画面")
                {
                    this.menuItem終了戻る.Enabled = false;
                    this.menuItem患者.Enabled = false;
                    this.menuItemメンテ.Enabled = false;
                    this.menuItemバックアップ復元.Enabled = false;
                    this.menuItem印刷.Enabled = false;
                    this.menuItem環境設定.Enabled = false;
                    this.menuItemライセンス.Enabled = false;
                    this.userControlメンテマスタ1.初期処理(Msタイトル1);
                    this.userControlメンテマスタ1.Visible = true;
                }

                if (this.Msタイトル1 == "セットＯＲＤＥＲ画面")
                {
                    this.menuItem終了戻る.Enabled = false;
                    this.menuItem患者.Enabled = false;
                    this.menuItemメンテ.Enabled = false;
                    this.menuItemバックアップ復元.Enabled = false;
                    this.menuItem印刷.Enabled = false;
                    this.menuItem環境設定.Enabled = false;
                    this.menuItemライセンス.Enabled = false;
                    this.userControlセットORDER1.初期処理(Msタイトル1);
                    this.userControlセットORDER1.Visible = true;

                }

                // Both 文言問診 names show the 問診入力 control; the 文言問診 control stays hidden here.
                if (this.Msタイトル1 == "文言問診画面" || this.Msタイトル1 == "文言問診病名画面")
                {
                    this.menuItem終了戻る.Enabled = false;
                    this.menuItem患者.Enabled = false;
                    this.menuItemメンテ.Enabled = false;
                    this.menuItemバックアップ復元.Enabled = false;
                    this.menuItem印刷.Enabled = false;
                    this.menuItem環境設定.Enabled = false;
                    this.menuItemライセンス.Enabled = false;
                    this.userControl問診入力1.初期処理();
                    this.userControl問診入力1.Visible = true;


                }
                if (this.Msタイトル1 == "追記カルテ選択画面")
                {
                    this.menuItem終了戻る.Enabled = false;
                    this.menuItem患者.Enabled = false;
                    this.menuItemメンテ.Enabled = false;
                    this.menuItemバックアップ復元.Enabled = false;
                    this.menuItem印刷.Enabled = false;
                    this.menuItem環境設定.Enabled = false;
                    this.menuItemライセンス.Enabled = false;
                    this.userControl追記カルテ選択1.初期処理(this.Msタイトル1);
                    this.userControl追記カルテ選択1.Visible = true;


                }
                if (this.Msタイトル1 == "承認画面")
                {
                    this.menuItem終了戻る.Enabled = false;
                    this.menuItem患者.Enabled = false;
                    this.menuItemメンテ.Enabled = false;
                    this.menuItemバックアップ復元.Enabled = false;
                    this.menuItem印刷.Enabled = false;
                    this.menuItem環境設定.Enabled = false;
                    this.menuItemライセンス.Enabled = false;
                    this.userControl承認1.初期処理(this.Msタイトル1);
                    this.userControl承認1.Visible = true;
                }

                // Applied after every permission check: with the 医事 link on, new patients cannot
                // be registered here; with it off, the import, accounting import, insurance and 会計
                // items are disabled whatever the permissions say.
                if (共変.環境.医事_bl連動Flg == true)
                {
                    this.menuItem患者登録.Enabled = false;
                }
                else
                {
                    this.menuItem患者取り込み.Enabled = false;
                    this.menuItem会計結果取り込み.Enabled = false;
                    this.menuItem保険選択.Enabled = false;
                    this.menuItem会計.Enabled = false;
                }
                // Caption example on the menu screen: "メニュー画面", the version suffix, two spaces,
                // then the job and user name from the login control joined by ":".
                Text = this.Msタイトル1 + this.Msタイトル2 + "  ";
                Text = Text + this.userControlログイン1.利用者職種 + ":" + this.userControlログイン1.利用者名称;
                // Brings this form to the front once the switch is done.
                this.Activate();
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "frm画面初期設定", ex.Message);
            }

        }

        /// <summary>
        /// Starts a clinical session in the mode Vs処理 (診療, 参照, 追記, 患者属性, 病名 or レイアウト, per the
        /// callers here). Except for レイアウト it first requires a selected patient and, outside 参照
        /// with N03 permission "○", takes the per-patient lock. It then hides this form, publishes
        /// the patient and chart number through 共変.環境, builds the command line in MsPath and
        /// MsArguments, and opens a new Form診療メニュー without blocking; the session ends in
        /// Frm入力_event画面遷移.
        /// </summary>
        private void frm診療処理(string Vs処理)
        {
            try
            {
                int ls排他;
                string ls文面;
                string ls場所名 = "";
                string ls担当者名 = "";
                // The mode is stored globally before any check; Frm入力_event画面遷移 reads it later for
                // lock release and the insurance screen.
                共変.環境.処理モード = Vs処理;

                if (共変.環境.処理モード != "レイアウト")
                {
                    // frm受付チェック shows its own warning when no patient is selected, so this returns
                    // silently.
                    if (frm受付チェック() == false)
                    {
                        return;
                    }
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    //■排他設定 (権限設定が○の場合のみ処理を行う)
                    if (共変.環境.処理モード != "参照")
                    {
                        if (共変.権限.N03_診療_問診_診療図 == "○")
                        {
                            // Result 0 continues; 1 builds a message from the machine and user
                            // names returned through the ref parameters and offers 参照 mode
                            // instead; any other value abandons the launch without a message.
                            ls排他 = 共通処理F.排他設定(this.userControl患者一覧1.選択患者ID, ref ls場所名, ref ls担当者名);
                            switch (ls排他)
                            {
                                case 0:
                                    break;
                                case 1:
                                    ls文面 = "他端末でこの患者を利用しています。\n";
                                    ls文面 = ls文面 + "マシン名：" + ls場所名 + "\n";
                                    ls文面 = ls文面 + "利用者名：" + ls担当者名 + "\n\n";
                                    ls文面 = ls文面 + "参照モードで処理を行いますか？\n";

                                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(ls文面, "",
                                        System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                                    if (result == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        // Switching to 参照 here also means Frm入力_event画面遷移 will not
                                        // release a lock on return.
                                        共変.環境.処理モード = "参照";
                                    }
                                    else
                                    {
                                        return;
                                    }
                                    break;
                                default:
                                    return;
                            }
                        }
                    }
                }
                // Hidden before the launch; it becomes visible again only in Frm入力_event画面遷移.
                this.Visible = false;

                if (共変.環境.処理モード == "レイアウト")
                {
                    // Layout mode runs without a patient, so the global patient and chart numbers
                    // are cleared.
                    共変.環境.患者ID = "";
                    共変.環境.診療カルテNO = "";
                }
                else
                {
                    共変.環境.患者ID = this.userControl患者一覧1.選択患者ID;
                    // The chart number is whatever the 追記 selection control last held, even for
                    // modes other than 追記.
                    共変.環境.診療カルテNO = this.userControl追記カルテ選択1.選択カルテNO;
                }
                MsPath = "電子カルテメイン.exe";
                // Space-separated command line: patient ID, login user ID, a fixed literal, the
                // chosen chart number for 追記 or "なし" otherwise, then the final mode. For a 追記
                // launch whose patient was locked elsewhere and accepted as 参照, the fourth field
                // is still the chart number while the last reads 参照, since the branch tests Vs処理
                // and the last field uses the updated mode.
                MsArguments = this.userControl患者一覧1.選択患者ID + " ";
                MsArguments = MsArguments + 共変.環境.Login利用者ID + " ";
                MsArguments = MsArguments + "nwaveokok" + " ";
                if (Vs処理 == "追記") {
                    MsArguments = MsArguments + this.userControl追記カルテ選択1.選択カルテNO + " ";
                } else {
                    MsArguments = MsArguments + "なし" + " ";
                }
                MsArguments = MsArguments + 共変.環境.処理モード;

                Formメッセージ frmメッセージ = new Formメッセージ();
                frmメッセージ.メッセージ = "診療処理の起動中です。\nしばらくお待ちください。";
                frmメッセージ.Show();

                // The initial-start flag is raised and lowered again at once; only the DLL
                // connection flag stays set after these lines.
                共変.環境.bl初期起動Flg = true;
                共変.環境.bl電子カルテメイン接続方法DLL = true;
                共変.環境.bl初期起動Flg = false;

                // A new menu form per launch; its transition event is wired to Frm入力_event画面遷移
                // before Show. Show does not block, so this method returns while the session is
                // still open.
                this.frm診療メニュー = new 電子カルテ.Form診療メニュー();
                this.frm診療メニュー.event画面遷移 += new EventHandler(this.Frm入力_event画面遷移);
                frm診療メニュー.bライセンス登録 = this.bライセンス登録;
                this.frm診療メニュー.Show();

                // The wait message stays up only while the menu form is created and shown.
                frmメッセージ.Close();

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "frm診療処理", ex.Message);
            }
        }
        /// <summary>
        /// Pre-check before frm診療処理 or the append-chart selection. It runs the reception check,
        /// then for 診療 a patient in 保留中 may be opened only by the doctor recorded on the list, and
        /// for 追記 the patient's chart history must not be empty. Other modes pass after the
        /// reception check. frm診療処理 repeats the reception check, so reception data is read twice
        /// per launch.
        /// </summary>
        private bool frm診療処理チェック(string Vs処理)
        {
            try
            {
                 
                string ls文面;
                if (frm受付チェック() == false)
                {
                    return false;
                }

                //■状態チェック
               if (Vs処理 == "診療")
                {
                    if (this.userControl患者一覧1.選択状態 == "保留中")
                    {

                        if (this.userControl患者一覧1.選択担当医師ID != 共変.環境.Login利用者ID)
                        {

                            ls文面 = "保留中の患者は保留にした医師でのみ診療可能です。\n";
                                MessageBox.Show(ls文面, "",
                                    System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }

                }
                if (Vs処理 == "追記")
                {
                    共変.環境.患者ID = this.userControl患者一覧1.選択患者ID;

                    //■カルテNO読み込み
                    共通処理F.CsvRead(244);

                    // Checked after CsvRead(244); a length of zero refuses the append with a
                    // warning.
                    if (共変.カルテ履歴.Length <= 0)
                    {
                        ls文面 = "カルテが存在しません。\n";
                        MessageBox.Show(ls文面, "", System.Windows.Forms.MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        return false;
                    }
                }
                return true;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "frm診療処理チェック", ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Loads the current reception list and puts the selected patient's entry into 共変.受付, or a
        /// fresh 受付済 entry when the patient has none; either way the machine, change time and
        /// change user are stamped. Returns false only when no patient is selected or an exception
        /// occurs. Callers change 共変.受付 afterwards and save it through 共通DB.登録更新.
        /// </summary>
        private bool frm受付チェック()
        {
            try
            {
                int i;
                int j;

                bool bl初期設定 = false;

                string ls現在時 = "";
                string ls文面;
                string ls伝言 = "";
                string ls伝票印刷 = "";

                ls現在時 = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);

                // An empty selection is the only input refused here; the ID is then copied to
                // 共変.環境.患者ID, which the update SQL built by the callers uses.
                if (this.userControl患者一覧1.選択患者ID == "")
                {
                    ls文面 = "患者が選択されていません。\n";
                    MessageBox.Show(ls文面, "",MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                共変.環境.患者ID = this.userControl患者一覧1.選択患者ID;

                //■受付情報に存在する場合
                共通処理F.受付Read();

                // The loop leaves i at the matching index or at the list length. Example: three
                // entries with no match end with i == 3, which selects the default branch below.
                for (i = 0; i < 共変.受付一覧.Length; i++)
                {
                    if (共変.受付一覧[i].N01_患者ID == 共変.環境.患者ID)
                    {
                        共変.受付 = 共変.受付一覧[i];
                        break;
                    }
                }
                //■受付情報のデフォルト初期化
                if (i == 共変.受付一覧.Length)
                {
                    // The defaults take 受診日 from the machine start date and the reception time
                    // from now, and name the logged-in user as doctor.
                    共変.受付.N01_患者ID = 共変.環境.患者ID;
                    共変.受付.N02_伝言 = "";
                    共変.受付.N03_状態 = "受付済";
                    共変.受付.N04_検査状態 = "";
                    共変.受付.N05_受診日 = 共変.環境.マシン起動年月日;
                    共変.受付.N06_予約日時 = "";
                    共変.受付.N07_受付日時 = ls現在時;
                    共変.受付.N08_完了日時 = "";
                    共変.受付.N09_医師ID = 共変.環境.Login利用者ID;
                }

                // Stamped on found and new entries alike, so the entry carries the current machine
                // and user even when no other field changes.
                共変.受付.N10_マシン名称 = 共変.環境.マシン名;
                共変.受付.N11_データ変更日時 = ls現在時;
                共変.受付.N12_データ変更者ID = 共変.環境.Login利用者ID;

                return true;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "frm受付チェック", ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Login succeeded: shows label1 over the whole form, loads master data with a series of
        /// CsvRead calls, then goes to the menu screen. Refresh paints the label before the loads
        /// block the UI thread; without it the message would not appear until they finish.
        /// </summary>
        private void userControlログイン1_event画面遷移(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                label1.Dock=DockStyle.Fill;
                label1.Visible = true;
                this.Refresh();
                共通処理F.CsvRead(103);
                共通処理F.CsvRead(104);
                共通処理F.CsvRead(105);
                共通処理F.CsvRead(106);
                共通処理F.CsvRead(107);
                共通処理F.CsvRead(109);
                共通処理F.CsvRead(108);
                共通処理F.CsvRead(121);
                共通処理F.CsvRead(116);
                共通処理F.CsvRead(117);
                共通処理F.CsvRead(118);
                label1.Visible = false;
                label1.Dock = DockStyle.None;

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                frm画面初期設定("メニュー画面", "");

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "userControlログイン1_event画面遷移", ex.Message);
            }
        }

        /// <summary>
        /// Raised when a patient is picked in the list; enables context-menu items by the selected
        /// status, then opens the context menu at the cursor.
        /// </summary>
        private void userControl患者一覧1_event画面遷移(object sender, System.EventArgs e)
        {
            try
            {
                // With the 医事 link on and insurance permission not "×", insurance and 会計 are
                // offered only for 診療済 or 会計済; otherwise both keep the state frm画面初期設定 left.
                if (共変.環境.医事_bl連動Flg == true && 共変.権限.N14_保険選択 != "×")
                {
                    this.menuItem保険選択.Enabled = true;
                    this.menuItem会計.Enabled = true;
                    switch (this.userControl患者一覧1.選択状態)
                    {
                        case "診療済":
                        case "会計済":
                            break;
                        default:
                            this.menuItem保険選択.Enabled = false;
                            this.menuItem会計.Enabled = false;
                            break;
                    }
                }
                // With approval permission "○" approval is offered only for 診療済 or 会計済; with other
                // values the item keeps its state from frm画面初期設定.
                if (共変.権限.N15_カルテ承認 == "○")
                {
                    this.menuItem承認.Enabled = true;
                    switch (this.userControl患者一覧1.選択状態)
                    {
                        case "診療済":
                        case "会計済":
                            break;
                        default:
                            this.menuItem承認.Enabled = false;
                            break;
                    }
                }

                // Prescription printing is offered for 診療済, 会計済, 会計中 or 承認済; every other status,
                // including empty, disables it.
                switch (this.userControl患者一覧1.選択状態)
                {
                    case "診療済":
                    case "会計済":
                    case "会計中":
                    case "承認済":
                        this.menuItem処方箋.Enabled = true;
                        break;
                    default:
                        this.menuItem処方箋.Enabled = false;
                        break;
                }




                //■右クリックメニュー表示
                System.Drawing.Point position = new Point();

                //クリック位置
                position.X = System.Windows.Forms.Cursor.Position.X - this.Left;
                // The screen X is made relative to the form's left edge, while Y is the screen Y
                // minus a fixed 50. Example: cursor at (700, 400) with Left 100 gives (600, 350).
                position.Y = System.Windows.Forms.Cursor.Position.Y - 50;
                contextMenu1.Show(this, position);


            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "userControl患者一覧1_event画面遷移", ex.Message);
            }
        }
        /// <summary>
        /// Patient registration finished: back to the menu, then the list is re-read so the new or
        /// changed patient appears.
        /// </summary>
        private void userControl患者登録1_event画面遷移(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                frm画面初期設定("メニュー画面", "");

                this.userControl患者一覧1.再表示();

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "userControl患者登録1_event画面遷移", ex.Message);
            }
        }


        private void userControlバックアップ復元1_event画面遷移(object sender, System.EventArgs e)
        {
            try
            {
                // After a backup the menu returns; after a restore the application exits instead.
                // Other screen names do nothing.
                switch (Msタイトル1)
                {
                    case "バックアップ画面":

                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        frm画面初期設定("メニュー画面", "");
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        break;
                    case "復元画面":
                        System.Windows.Forms.Application.Exit();
                        break;
                }
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "userControlバックアップ復元1_event画面遷移", ex.Message);
            }
        }

        /// <summary>
        /// Cancel from either backup or restore returns to the menu without exiting.
        /// </summary>
        private void userControlバックアップ復元1_event画面遷移_キャンセル(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                frm画面初期設定("メニュー画面", "");

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "userControlバックアップ復元1_event画面遷移_キャンセル", ex.Message);
            }
        }

        /// <summary>
        /// Settings cancelled: returns to the login screen, which repeats the 共通DB.検索 check and
        /// brings this screen back if it still fails.
        /// </summary>
        private void userControl環境設定1_event画面遷移_キャンセル(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                frm画面初期設定("ログイン画面", "");

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "userControl環境設定1_event画面遷移_キャンセル", ex.Message);
            }
        }

        private void userControlメンテ1_event画面遷移(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // An empty login user ID sends control back to the login screen, which continues
                // the first-run chain there. Otherwise permissions are re-read before the menu is
                // rebuilt, since frm画面初期設定 enables items from 共変.権限.
                if (共変.環境.Login利用者ID == "")
                {
                    frm画面初期設定("ログイン画面", "");
                }
                else
                {
                    共通処理.権限情報取得();
                    frm画面初期設定("メニュー画面", "");
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "userControlメンテ1_event画面遷移", ex.Message);
            }
        }

        private void userControlメンテマスタ1_event画面遷移(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                frm画面初期設定("メニュー画面", "");

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "userControlメンテマスタ1_event画面遷移", ex.Message);
            }
        }

        private void userControlセットORDER1_event画面遷移(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                frm画面初期設定("メニュー画面", "");

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "userControlセットORDER1_event画面遷移", ex.Message);
            }
        }

        private void userControl文言問診1_event画面遷移(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                frm画面初期設定("メニュー画面", "");

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "userControl文言問診1_event画面遷移", ex.Message);
            }
        }
        /// <summary>
        /// The 問診入力 control, shown for both 文言問診 screen names, returns to the menu when it
        /// finishes.
        /// </summary>
        private void userControl問診入力1_event画面遷移(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                frm画面初期設定("メニュー画面", "");

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "userControl問診入力1_event画面遷移", ex.Message);
            }
        }

        /// <summary>
        /// OK in chart selection: starts the append session with the chosen chart, then rebuilds
        /// the menu screen while this form is hidden; the rebuild also runs when the launch was
        /// abandoned.
        /// </summary>
        private void userControl追記カルテ選択1_event画面遷移ＯＫ(object sender, System.EventArgs e)
        {
            try
            {
                frm診療処理("追記");

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                frm画面初期設定("メニュー画面", "");

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "userControl追記カルテ選択1_event画面遷移ＯＫ", ex.Message);
            }
        }

        private void userControl追記カルテ選択1_event画面遷移キャンセル(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                frm画面初期設定("メニュー画面", "");

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "userControl追記カルテ選択1_event画面遷移キャンセル", ex.Message);
            }
        }

        private void userControl保険選択1_event画面遷移(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // Disease names are sent only when the control reports 病名送信, the link is on,
                // 医事_連結方式 is "1" and the user confirms.
                if (this.userControl保険選択1.病名送信 == true && 共変.環境.医事_bl連動Flg == true && 共変.環境.医事_連結方式 == "1")
                {
                    string ls文面 = "病名の送信を行いますか？";
                    DialogResult result = MessageBox.Show(ls文面, "",
                        MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes)
                    {
                        共変.環境.患者ID = this.userControl患者一覧1.選択患者ID;
                        MemoryStream Lms = 共通MML.病名情報書込();
                        // A null stream means building the data failed and is reported; otherwise
                        // the whole stream is copied into a byte array of its length and sent
                        // through claimSendStart.
                        if (Lms != null)
                        {
                            byte[] Lb情報 = new byte[Lms.Length];

                            // Rewound first, since after writing the position can sit at the end
                            // and Read would copy nothing.
                            Lms.Position = 0;
                            Lms.Read(Lb情報, 0, Lb情報.Length);
                            Lms.Close();
                            レセ接続機能.claimSendStart(Lb情報);

                            MessageBox.Show("病名を送信しました", "");

                        }else
                        {
                            MessageBox.Show("病名の送信に失敗しました", "");
                        }
                    }

                }

                frm画面初期設定("メニュー画面", "");

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "userControl保険選択1_event画面遷移", ex.Message);
            }
        }
        /// <summary>
        /// Approval finished: back to the menu, then the list is re-read so the changed status
        /// shows.
        /// </summary>
        private void userControl承認1_event画面遷移(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                frm画面初期設定("メニュー画面", "");
                this.userControl患者一覧1.再表示();

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "userControl承認1_event画面遷移", ex.Message);
            }
        }


        /// <summary>
        /// Callback registered with receServStart. A zero code with data decodes the bytes with
        /// Encoding.Default, imports the patients through 共通MML.患者取込処理 and refreshes the list; any
        /// other code is ignored.
        /// </summary>
        private void recvReceDataResult(int code, byte[] buf) {
            try {
                if (code == 0 && buf != null) {
                    // On .NET Framework Encoding.Default is the system ANSI code page, so the text
                    // decodes correctly only when sent in that encoding.
                    string str医事XML = System.Text.Encoding.Default.GetString(buf);
                    共通MML.患者取込処理(str医事XML);
                    this.userControl患者一覧1.再表示();
                }
            }
            catch (System.Exception ex) {
                共通処理.ErrProc(this.Name + "recvReceDataResult", ex.Message);
            }
        }
        /// <summary>
        /// Callback registered with calcServStart; for code 0 the bytes are decoded the same way,
        /// imported as points and amounts, and the list refreshed. With code 0 and a null buffer
        /// GetString throws and the error goes to ErrProc.
        /// </summary>
        private void recvCalcDataResult(int code, byte[] buf) {
            try {
                if (code == 0) {
                    string str医事XML = System.Text.Encoding.Default.GetString(buf);
                    共通MML.点数金額取込処理(str医事XML);
                    this.userControl患者一覧1.再表示();
                }
            }
            catch (System.Exception ex) {
                共通処理.ErrProc(this.Name + "recvCalcDataResult", ex.Message);

            }
        }
        /// <summary>
        /// Resets the login, builds the caption suffix, sizes and centres the hidden form, docks
        /// every screen control to fill it, starts the 医事 link when configured, then shows the
        /// login screen and sets up the refresh timer.
        /// </summary>
        private void FormMain_Load(object sender, System.EventArgs e)
        {
            int i;
            int Li_X原位置 = 0;
            int Li_Y原位置 = 0;
            try
            {

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                共変.環境.Login利用者ID = "";
                共変.環境.Loginパスワード = "";

                // Starts on the login screen with no user logged in; frm画面初期設定 at the end of this
                // method saves this name as the previous title.
                Msタイトル1 = "ログイン画面";
                Msタイトル2 = "  「" + 共変.環境.タイトル + "  Ver " + 共変.環境.Ver + "」";

                this.Text = Msタイトル1 + Msタイトル2;

                // Clears the usage flag of entries 0 to 998 of 共変.wk単位; the array must hold at
                // least 999 entries.
                for (i = 0; i < 999; i++)
                {
                    共変.wk単位[i].利用Flg = false;
                }
                // Shown and hidden at once: the form stays invisible while it is resized, docked
                // and positioned, and is made visible again just before the login screen is built.
                this.Show();
                this.Visible = false;

                this.Width = 共変.環境.画面サイズ_横;
                this.Height = 共変.環境.画面サイズ_縦;
                //■１．コントロール位置調整
                this.userControlログイン1.Dock = System.Windows.Forms.DockStyle.Fill;
                // Every screen control is docked to fill the client area, overriding the small
                // designer sizes, so whichever one is visible covers the form.
                this.userControl患者登録1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.userControl患者一覧1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.userControlバックアップ復元1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.userControl環境設定1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.userControlメンテ1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.userControlメンテマスタ1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.userControlセットORDER1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.userControl文言問診1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.userControl問診入力1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.userControl追記カルテ選択1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.userControl保険選択1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.userControl承認1.Dock = DockStyle.Fill;
                //■２．中央表示位置修正
                共通処理.画面中央表示(this, ref Li_Y原位置, ref Li_X原位置, "上");
                // 画面中央表示 returns the top and left through its ref parameters, Y first in the call,
                // and both are applied here.
                this.Top = Li_Y原位置;
                this.Left = Li_X原位置;
                //会計連動
                if (共変.環境.医事_連結方式 == "1") {
                    // With 連結方式 "1" the link module is created and both receive services start
                    // with this form's callbacks; any other value leaves レセ接続機能 null and disables
                    // the レセ連動 item, whose handler calls Setup on it.
                    レセ接続機能 = 共通MML.レセ接続モジュール取得(null);
                    レセ接続機能.receServStart(recvReceDataResult);
                    レセ接続機能.calcServStart(recvCalcDataResult);
                } else {
                    this.menuItemレセ連動.Enabled = false;
                }

                this.Visible = true;

                frm画面初期設定("ログイン画面", "");


                // iタイマー is the tick interval in milliseconds; zero or less turns refreshing off.
                // Example: 30000 refreshes about every 30 seconds while the menu is shown.
                if (共変.環境.iタイマー <= 0)
                {
                    timer1.Enabled = false;

                }
                else
                {
                    timer1.Enabled = true;
                    timer1.Interval = 共変.環境.iタイマー;
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + "FormMain_Load", ex.Message);
            }
        }

        /// <summary>
        /// Records the window handle in 共変.環境.hwnd each time the form is activated.
        /// </summary>
        private void FormMain_Activated(object sender, System.EventArgs e)
        {
            共変.環境.hwnd = this.Handle;
        }

        /// <summary>
        /// Asks about unapproved patients when on the menu, runs 〆処理 unless still on the login
        /// screen, saves the current height and width under the 画面サイズ section of the environment
        /// file, then exits.
        /// </summary>
        private void menuItem終了_Click(object sender, System.EventArgs e)
        {
            if (診療途中チェック() == false)
            {
                return;
            }
            if (Msタイトル1 != "ログイン画面")
            {
                //■〆処理
                共通処理.〆処理();
            }
            // Saved as plain decimal strings; a height of 600 pixels is written as "600".
            string Ls高さ = string.Format("{0}", this.Height);
            string Ls幅 = string.Format("{0}", this.Width);

            共通処理F.環境ファイルWrite("画面サイズ", "縦", Ls高さ);
            共通処理F.環境ファイルWrite("画面サイズ", "横", Ls幅);

            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// From the menu, 戻る logs out to the login screen after the unfinished-approval check; from
        /// a maintenance master screen it returns to the menu. Other screens are not handled here,
        /// and their 終了・戻る menu is disabled anyway.
        /// </summary>
        private void menuItem戻る_Click(object sender, System.EventArgs e)
        {
            if (Msタイトル1 == "メニュー画面")
            {
                if (診療途中チェック() == false)
                {
                    return;
                }
                frm画面初期設定("ログイン画面", "");
                // Runs even though frm画面初期設定 may have just called it, and also when that call
                // showed a maintenance screen instead of the login control.
                userControlログイン1.初期処理(true);
            }
            // Tested after the first block, which has already changed Msタイトル1 when it ran, so one
            // click takes at most one of the two paths.
            if (Msタイトル1 == "医療機関画面" || Msタイトル1 == "利用者画面" ||
                Msタイトル1 == "医薬品画面" || Msタイトル1 == "診療行為画面" || 
                Msタイトル1 == "特定機材画面" || Msタイトル1 == "傷病名画面" || 
                Msタイトル1 == "修飾語画面" || Msタイトル1 == "自費画面" ||
                Msタイトル1 == "用法画面" || Msタイトル1 == "セットＯＲＤＥＲ画面")
            {
                frm画面初期設定("メニュー画面", "");

            }

        }

        private void menuItem患者登録_Click(object sender, System.EventArgs e) {


            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            frm画面初期設定("患者情報画面", "");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

        }

        /// <summary>
        /// Requires a selected patient, whose ID the patient information screen receives for
        /// editing.
        /// </summary>
        private void menuItem患者変更_Click(object sender, System.EventArgs e) {
            string ls文面;

            if (this.userControl患者一覧1.選択患者ID == "") {
                ls文面 = "患者が選択されていません。\n";
                MessageBox.Show(ls文面, "", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            frm画面初期設定("患者情報画面", this.userControl患者一覧1.選択患者ID);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// After the pre-check, 会計中 or 会計済 patients need an OK to continue because they are not yet
        /// approved, and 承認済 patients are told that a new chart will be used.
        /// </summary>
        private void menuItem患者診療_Click(object sender, System.EventArgs e)
        {
            string ls文章;

            if (frm診療処理チェック("診療") == true)
            {
                if (this.userControl患者一覧1.選択状態 == "会計中" || this.userControl患者一覧1.選択状態 == "会計済") {
                    ls文章 = "会計処理後で未承認です。診療を行ってもよろしいですか？\n";
                    DialogResult dialogResult = MessageBox.Show(ls文章, "", MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Warning);
                    if (dialogResult == DialogResult.Cancel)
                        return;
                } else if (this.userControl患者一覧1.選択状態 == "承認済") {
                    ls文章 = "新しいカルテで診療を行います。\n";
                    MessageBox.Show(ls文章, "", 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                frm診療処理("診療");

            }
        }

        /// <summary>
        /// 参照 matches neither branch of frm診療処理チェック, so only the reception check applies before the
        /// viewing session.
        /// </summary>
        private void menuItem患者閲覧_Click(object sender, System.EventArgs e)
        {
            if (frm診療処理チェック("参照") == true)
            {
                frm診療処理("参照");
            }
        }

        /// <summary>
        /// Appending goes through the chart selection screen first; its OK handler starts the
        /// session with the chosen chart.
        /// </summary>
        private void menuItem患者追記_Click(object sender, System.EventArgs e)
        {
            if (frm診療処理チェック("追記") == true)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                frm画面初期設定("追記カルテ選択画面", "");
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// As with 参照, 患者属性 and 病名 get only the reception check.
        /// </summary>
        private void menuItem患者属性_Click(object sender, System.EventArgs e)
        {
            if (frm診療処理チェック("患者属性") == true)
            {
                frm診療処理("患者属性");
            }
        }

        private void menuItem病名_Click(object sender, System.EventArgs e)
        {
            if (frm診療処理チェック("病名") == true)
            {
                frm診療処理("病名");
            }
        }


        /// <summary>
        /// Registration is allowed when the current status is empty, 受付済 or 承認済. The input dialog
        /// exchanges the doctor ID in ワーク詳細3 and the message in ワーク詳細2 through 共変.環境, and ワーク
        /// reading "OK" after it closes means confirm; the entry then becomes 受付済 with a new
        /// reception time and is saved.
        /// </summary>
        private void menuItem患者受付_Click(object sender, System.EventArgs e)
        {
            string ls文面;
            string ls受付日;
            string ls伝言 = "";
            string ls伝票印刷 = "";

            if (frm受付チェック() == false)
            {
                return;
            }
            ////■状態チェック
            if ( 共変.受付.N03_状態 != "" &  共変.受付.N03_状態 != "受付済"&  共変.受付.N03_状態 != "承認済")
            {
                ls文面 = "既に診療中のため受付出来ません。\n";
                MessageBox.Show(ls文面, "", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }
            // Taken before the dialog opens, so the reception time records when registration
            // started, not when it was confirmed.
            ls受付日=共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);

            Form項目入力 frm項目入力 = new Form項目入力();

            frm項目入力.Text = "受付を行います。";

            frm項目入力.画面位置 = "中央";
            共変.環境.ワーク詳細3 = this.userControl患者一覧1.選択担当医師ID;
            共変.環境.ワーク詳細2 = this.userControl患者一覧1.選択伝言;
            frm項目入力.ShowDialog();
            frm項目入力.Dispose();

            if (共変.環境.ワーク == "OK")
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // The dialog's values replace message and doctor; the completion time is cleared
                // as the entry restarts at 受付済.
                共変.受付.N02_伝言 = 共変.環境.ワーク詳細2;
                共変.受付.N03_状態 = "受付済";
                共変.受付.N09_医師ID = 共変.環境.ワーク詳細3;
                共変.受付.N07_受付日時 = ls受付日;
                共変.受付.N08_完了日時 = "";
                string T受付情報更新SQL = "select * from 受付テーブル ";
                // The select names the patient's row in 受付テーブル for 登録更新 with key 301; single
                // quotes in the ID are doubled, so a'b becomes 'a''b' and stays one literal.
                T受付情報更新SQL = T受付情報更新SQL + "where 患者ID='" + 共変.環境.患者ID.Replace("'", "''") + "' ";
                共通DB.登録更新(301, T受付情報更新SQL);

                userControl患者一覧1.再表示();

            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Cancelling is allowed only from 受付済; status, reception time and doctor are cleared.
        /// </summary>
        private void menuItem患者受付取消_Click(object sender, System.EventArgs e)
        {
            string ls文面;
            if (frm受付チェック() == false)
            {
                return;
            }
            ////■状態チェック
            if (共変.受付.N03_状態 != "受付済")
            {
                ls文面 = "”受付済”以外は取り消し出来ません。\n";
                MessageBox.Show(ls文面, "", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // Message, 受診日 and the test mark are left as they are.
            共変.受付.N03_状態 = "";
            共変.受付.N07_受付日時 = "";
            共変.受付.N09_医師ID = "";

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            string T受付情報更新SQL;
            T受付情報更新SQL = "select * from 受付テーブル ";
            T受付情報更新SQL = T受付情報更新SQL + "where 患者ID='" + 共変.環境.患者ID.Replace("'", "''") + "' ";
            共通DB.登録更新(301, T受付情報更新SQL);

            userControl患者一覧1.再表示();

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

        }

        /// <summary>
        /// The current message goes into the dialog in ワーク詳細2 and comes back there when ワーク is
        /// "OK"; only N02_伝言 changes before the save.
        /// </summary>
        private void menuItem伝言_Click(object sender, System.EventArgs e)
        {
            if (frm受付チェック() == false)
            {
                return;
            }
            Form項目入力 frm項目入力 = new Form項目入力();

            frm項目入力.Text = "伝言を入力します。";

            frm項目入力.画面位置 = "中央";
            共変.環境.ワーク詳細2 = this.userControl患者一覧1.選択伝言;
            frm項目入力.ShowDialog();
            frm項目入力.Dispose();

            if (共変.環境.ワーク == "OK")
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                共変.受付.N02_伝言 = 共変.環境.ワーク詳細2;
                string T受付情報更新SQL;
                T受付情報更新SQL = "select * from 受付テーブル ";
                T受付情報更新SQL = T受付情報更新SQL + "where 患者ID='" + 共変.環境.患者ID.Replace("'", "''") + "' ";
                共通DB.登録更新(301, T受付情報更新SQL);

                userControl患者一覧1.再表示();
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void menuItem検査結果_Click(object sender, System.EventArgs e)
        {
            if (frm受付チェック() == false)
            {
                return;
            }
            // Toggles the test-result mark: empty becomes "●", and any non-empty value, "●" or
            // other, becomes empty.
            if (共変.受付.N04_検査状態 == "")
            {
                共変.受付.N04_検査状態 = "●";
            }
            else
            {
                共変.受付.N04_検査状態 = "";
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            string T受付情報更新SQL;
            T受付情報更新SQL = "select * from 受付テーブル ";
            T受付情報更新SQL = T受付情報更新SQL + "where 患者ID='" + 共変.環境.患者ID.Replace("'", "''") + "' ";
            共通DB.登録更新(301, T受付情報更新SQL);

            userControl患者一覧1.再表示();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// This handler only refreshes the list, and only when 連結方式 is "1"; patient data arriving
        /// over the link is imported by recvReceDataResult. The completion message appears whenever
        /// the link is on.
        /// </summary>
        private void menuItem患者取り込み_Click(object sender, System.EventArgs e)
        {
            if (共変.環境.医事_bl連動Flg == true)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                if (共変.環境.医事_連結方式 == "1")
                {
                    userControl患者一覧1.再表示();
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                System.Windows.Forms.MessageBox.Show("患者取り込みが完了しました", "");
            }
        }

        /// <summary>
        /// Opens the backup screen; 復元 below opens the same control as 復元画面, and only in that case
        /// does the control's finish event exit the program.
        /// </summary>
        private void menuItemバックアップ_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            frm画面初期設定("バックアップ画面", "");

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void menuItem復元_Click(object sender, System.EventArgs e)
        {

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            frm画面初期設定("復元画面", "");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }


        /// <summary>
        /// Each maintenance item only switches to its named screen; the names must match the cases
        /// in frm画面初期設定 exactly, including the full-width letters in セットＯＲＤＥＲ画面.
        /// </summary>
        private void menuItem医療機関_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            frm画面初期設定("医療機関画面", "");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void menuItem利用者_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            frm画面初期設定("利用者画面", "");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
        private void menuItem医薬品_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            frm画面初期設定("医薬品画面", "");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void menuItem診療行為_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            frm画面初期設定("診療行為画面", "");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void menuItem特定機材_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            frm画面初期設定("特定機材画面", "");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void menuItem傷病名_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            frm画面初期設定("傷病名画面", "");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void menuItem修飾語_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            frm画面初期設定("修飾語画面", "");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void menuItem自費_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            frm画面初期設定("自費画面", "");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void menuItem用法_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            frm画面初期設定("用法画面", "");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void menuItemセットORDER_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            frm画面初期設定("セットＯＲＤＥＲ画面", "");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void menuItem文言問診症状_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            frm画面初期設定("文言問診画面", "");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void menuItem文言問診病名_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            frm画面初期設定("文言問診病名画面", "");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        private void menuItem環境設定_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            frm画面初期設定("環境設定画面", "");
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Opening from the menu clears Ms遷移元画面, so the insurance control receives an empty source
        /// screen.
        /// </summary>
        private void menuItem保険選択_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            this.Ms遷移元画面 = "";
            frm画面初期設定("保険選択画面", this.userControl患者一覧1.選択患者ID);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// With the link on and 連結方式 "1", builds the clinical data stream, sends it, marks the
        /// patient's reception entry 会計中 with machine, time and user, saves it and refreshes. A
        /// null stream shows a failure message and changes nothing. The closing message appears
        /// whenever the link is on, including after that failure or with another 連結方式.
        /// </summary>
        private void menuItem会計_Click(object sender, System.EventArgs e)
        {
            if (共変.環境.医事_bl連動Flg == true) {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (共変.環境.医事_連結方式 == "1") {
                    共変.環境.患者ID = this.userControl患者一覧1.選択患者ID;
                    MemoryStream Lms = 共通MML.診療情報書込();
                    if (Lms != null) {
                        byte[] Lb情報 = new byte[Lms.Length];

                        Lms.Position = 0;
                        Lms.Read(Lb情報, 0, Lb情報.Length);
                        Lms.Close();
                        レセ接続機能.claimSendStart(Lb情報);

                        string T受付情報更新SQL = "";
                        string ls現在時 = "";
                        ls現在時 = 共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);

                        // If no entry matches, 共変.受付 keeps its earlier value when the save below
                        // runs.
                        for (int i = 0; i < 共変.受付一覧.Length; i++) {
                            if (共変.受付一覧[i].N01_患者ID == 共変.環境.患者ID) {
                                共変.受付 = 共変.受付一覧[i];
                                // Only these fields change; the rest of the entry is as read into
                                // 受付一覧.
                                共変.受付.N03_状態 = "会計中";
                                共変.受付.N10_マシン名称 = 共変.環境.マシン名;
                                共変.受付.N11_データ変更日時 = ls現在時;
                                共変.受付.N12_データ変更者ID = 共変.環境.Login利用者ID;
                                break;
                            }
                        }
                        T受付情報更新SQL = "select * from 受付テーブル ";
                        T受付情報更新SQL = T受付情報更新SQL + "where 患者ID='" + 共変.環境.患者ID.Replace("'", "''") + "' ";
                        共通DB.登録更新(301, T受付情報更新SQL);

                        this.userControl患者一覧1.再表示();
                    } else {
                        MessageBox.Show("医事送信ファイルの作成に失敗しました", "");
                    }
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                System.Windows.Forms.MessageBox.Show("会計処理が終了しました", "");
            }
        }
        /// <summary>
        /// Like 患者取り込み: only a list refresh here; results arriving over the link are imported by
        /// recvCalcDataResult.
        /// </summary>
        private void menuItem会計結果取り込み_Click(object sender, System.EventArgs e)
        {
            if (共変.環境.医事_bl連動Flg == true)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                if (共変.環境.医事_連結方式 == "1")
                {
                    userControl患者一覧1.再表示();
                }

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                System.Windows.Forms.MessageBox.Show("会計結果取り込みが完了しました", "");
            }
        }

        /// <summary>
        /// With the link on, the last chart-history entry sets the chart number, revision and visit
        /// date for the approval screen; with an empty history these keep their earlier values.
        /// With the link off there is no approval screen: the reception entry is set to 承認済 and
        /// saved directly.
        /// </summary>
        private void menuItem承認_Click(object sender, System.EventArgs e)
        {
            if (共変.環境.医事_bl連動Flg == true)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                共変.環境.患者ID = this.userControl患者一覧1.選択患者ID;
                // The screen shows the last chart, the one its 承認 button approves.
                共通処理F.CsvRead(244);
                if (共変.カルテ履歴.Length > 0) {
                    共変.環境.診療カルテNO = 共変.カルテ履歴[共変.カルテ履歴.Length-1].N02_カルテNO;
                    共変.環境.診療カルテ枝番 = 共変.カルテ履歴[共変.カルテ履歴.Length-1].N03_修正NO;
                    共変.環境.診療年月日 = 共変.カルテ履歴[共変.カルテ履歴.Length-1].N04_受診日;
                }
                frm画面初期設定("承認画面", "");
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            else
            {
                if (frm受付チェック() == false)
                {
                    return;
                }
                共変.受付.N03_状態 = "承認済";

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                string T受付情報更新SQL;
                T受付情報更新SQL = "select * from 受付テーブル ";
                T受付情報更新SQL = T受付情報更新SQL + "where 患者ID='" + 共変.環境.患者ID.Replace("'", "''") + "' ";
                共通DB.登録更新(301, T受付情報更新SQL);

                userControl患者一覧1.再表示();
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Passes printDocument1 to 共通処理.画面印刷; pages printed from it are drawn by
        /// printDocument1_PrintPage.
        /// </summary>
        private void menuItem画面印刷_Click(object sender, System.EventArgs e)
        {
            共通処理.画面印刷(this, printDocument1);
        }

        /// <summary>
        /// Finds the logged-in user's job by code in 共変.マ利用者, first match wins; with no match null
        /// is passed to the print settings screen.
        /// </summary>
        private void menuItem印刷設定_Click(object sender, System.EventArgs e)
        {
            string strID = 共変.環境.Login利用者ID;
            string work = null;
            foreach (var user in 共変.マ利用者) {
                if (user.N01_コード == strID) {
                    work = user.N05_職種;
                    break;
                }
            }
            共通帳票_XML.印刷設定画面起動(this, work);
        }

        /// <summary>
        /// Draws 共変.画面印刷bmp at the page origin at its own size and reports a single page; a null
        /// bitmap makes DrawImage throw, which is reported through ErrProc.
        /// </summary>
        private void printDocument1_PrintPage(object sender,
            System.Drawing.Printing.PrintPageEventArgs e)
        {


            try
            {
                
                e.Graphics.DrawImage(共変.画面印刷bmp, 0, 0);
                e.HasMorePages = false;
            }
            catch (System.Exception ex)
            {
                共通処理.ErrProc(this.Name + " printDocument1_PrintPage", ex.Message);
            }
        }

        /// <summary>
        /// Skips the refresh unless the menu screen is showing and no earlier tick is still inside
        /// it; the wait cursor is set on every tick regardless.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            bool bl排他実行中 = true;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            if (MblタイマーFlg == true && Mbl患者一覧Flg == true)
            {
                // Cleared for the duration of the refresh, so a tick delivered while 再表示 is still
                // running does nothing.
                MblタイマーFlg = false; //■■重複処理中は抜ける
                userControl患者一覧1.再表示();

                MblタイマーFlg = true; ;
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Opens the link setup; the item is disabled at load when 連結方式 is not "1", the case in
        /// which レセ接続機能 stays null.
        /// </summary>
        private void menuItemレセ連動_Click(object sender, EventArgs e) {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            レセ接続機能.Setup();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Layout mode skips the reception check and lock and launches without a patient.
        /// </summary>
        private void menuItemレイアウト設定_Click(object sender, EventArgs e) {
            frm診療処理("レイアウト");
        }

        //画面を閉じる際の途中終了チェック
        private bool 診療途中チェック() {
            // Checks only on the menu screen with approval permission "○"; elsewhere it returns
            // true. The first reception entry whose status is not empty, 予約済, 受付済 or 承認済 triggers
            // one question, and No blocks closing. Example: statuses 受付済 then 診療済 prompt on the
            // second entry.
            bool blResult = true;
            if (Msタイトル1 == "メニュー画面" && 共変.権限.N15_カルテ承認 == "○") {
                for (int i = 0; i < 共変.受付一覧.Length; i++) {
                    if (共変.受付一覧[i].N03_状態 != ""
                        && 共変.受付一覧[i].N03_状態 != "予約済"
                        && 共変.受付一覧[i].N03_状態 != "受付済"
                        && 共変.受付一覧[i].N03_状態 != "承認済") {
                        string ls文面 = "承認が未完了な患者が存在します。終了してよろしいですか？";
                        DialogResult dialogResult = MessageBox.Show(ls文面, "", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question);
                        if (dialogResult == DialogResult.No) {
                            blResult = false;
                        }
                        break;
                    }
                }
            }
            return blResult;
        }

        //ライセンス登録画面呼び出し
        private void menuItemライセンスキー登録_Click(object sender, EventArgs e) {
            // Opens license registration modally; the dialog's result is not examined.
            FormProduct productRegist = new FormProduct();
            productRegist.ShowDialog();
        }

        /// <summary>
        /// After the options dialog returns OK, loads the selected patient's data through a series
        /// of CsvRead calls, takes the last chart in the history and, unless 帳票_出力形式 is "RPT",
        /// builds the prescription data, adds the remarks and optional use date, and prints through
        /// the print module. With "RPT" nothing is printed here.
        /// </summary>
        private void menuItem処方箋_Click(object sender, EventArgs e) {
            try {
                Form処方箋 frm = new Form処方箋();
                // The dialog supplies 備考, 日付フラグ and 使用日; any result but OK does nothing.
                DialogResult dr = frm.ShowDialog();
                if (dr == DialogResult.OK) {

                    共変.環境.患者ID = this.userControl患者一覧1.選択患者ID;
                    共通処理F.CsvRead(201);
                    共通処理F.CsvRead(202);
                    共通処理F.CsvRead(204);
                    共通処理F.CsvRead(244);
                    // With an empty chart history the index is -1, the access throws, and the
                    // catch below shows the failure message.
                    共変.環境.診療カルテNO = 共変.カルテ履歴[共変.カルテ履歴.Length-1].N02_カルテNO;
                    共変.環境.診療カルテ枝番 = 共変.カルテ履歴[共変.カルテ履歴.Length-1].N03_修正NO;
                    共変.環境.診療年月日 = 共変.カルテ履歴[共変.カルテ履歴.Length-1].N04_受診日;
                    共通処理F.CsvRead(208);
                    共通処理F.CsvRead(209);
                    共通処理F.CsvRead(251);
                    共通処理F.CsvRead(206);
                    共通処理F.CsvRead(207);

                    if (共変.環境.帳票_出力形式 != "RPT") {
                        print.処方箋印刷情報 info = 共通帳票_XML.共通帳票_XML_処方箋(共変.環境.患者ID
                                                                        , 共変.環境.診療カルテNO
                                                                        , 共変.環境.診療カルテ枝番);
                        info.備考 = frm.備考;
                        // The use date is copied only when the dialog's date flag is set;
                        // otherwise info keeps whatever 共通帳票_XML_処方箋 filled in.
                        if (frm.日付フラグ) {
                            info.日付フラグ = true;
                            info.使用日 = frm.使用日;
                        }

                        print.I帳票印刷 printer = 共通帳票_XML.印刷モジュール取得(null);
                        printer.オーナーフォーム設定(this);

                        int ret = printer.帳票印刷_処方箋(info);
                    }
                }
            } catch (Exception) {
                // Any exception while loading, building or printing ends in this one message
                // without details; ErrProc is not called here.
                MessageBox.Show("処方箋印刷に失敗しました。");
            }
        }
    }
}
