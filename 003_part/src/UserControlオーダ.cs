/*
 * Holds the state of a Windows Forms order-entry control built on ElTabelle sheets and list views:
 * public handler events, column indexes for two tables, classification codes, search and edit
 * bookkeeping, and its child control fields. The constructor builds the child controls through
 * InitializeComponent before anything else can use them. Dispose releases the component container
 * only on an explicit dispose and then always hands off to the base class.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using GrapeCity.Win.ElTabelle;

namespace 電子カルテ
{
	/// <summary>
	/// UserControlオーダ の概要の説明です。
	/// </summary>
	public partial class UserControlオーダ : System.Windows.Forms.UserControl
	{
		#region デリゲート定義
    #endregion

		#region イベント ---------------------------------

		/// <summary>
		/// UserControlオーダボタンイベント
		/// </summary>
		public event ButtonHandler OnDO_Click;
		/// <summary>
		/// Events typed with the ButtonHandler, SetTourokuHandler and GetMeishouHandler delegates;
		/// they stay null until a subscriber attaches.
		/// </summary>
		public event ButtonHandler On終了_Click;
		public event ButtonHandler On編集_Click;
		public event ButtonHandler On戻る_Click;
		public event SetTourokuHandler On患者セット_Click;
		public event GetMeishouHandler On患者セット_名称取得;
		
		#endregion

		#region 定数・フィールド定義 ---------------------------------

		/// <summary>
		/// Two sheets, so the valid sheet indexes are 0 and 1, which are exactly the list and
		/// detail sheet numbers below.
		/// </summary>
		const int McSheetCnt = 2;		//シート数
		const int McSheet_全体 = 0;		//一覧シート番号
		const int McSheet_詳細 = 1;		//詳細シート番号
		/// <summary>
		/// Column indexes for the first table run without gaps from 0 to 30, so it addresses at
		/// least 31 columns; moving one index means every other index has to be checked for
		/// clashes.
		/// </summary>
		const int Mc表1_選択 = 0;
		const int Mc表1_定期 = 1;
		const int Mc表1_厚生 = 2;
		const int Mc表1_区分 = 3;
		const int Mc表1_名称 = 4;
		const int Mc表1_用法 = 5;
		const int Mc表1_数量 = 6;
		const int Mc表1_単位 = 7;
		const int Mc表1_単位コード = 8;
		const int Mc表1_粉末化 = 9;
		const int Mc表1_混剤 = 10;
		const int Mc表1_混区 = 11;
		const int Mc表1_予備12 = 12;
		const int Mc表1_保険 = 13;
		const int Mc表1_院内外 = 14;
		const int Mc表1_コメント = 15;
		const int Mc表1_予備16 = 16;
		const int Mc表1_麻毒 = 17;
		const int Mc表1_コード = 18;
		const int Mc表1_グループ番号 = 19;
		const int Mc表1_表示順 = 20;
		const int Mc表1_数量フラグ = 21;
		const int Mc表1_上限値 = 22;
		const int Mc表1_下限値 = 23;
		const int Mc表1_包括フラグ = 24;
		const int Mc表1_日数フラグ = 25;
		const int Mc表1_混剤不可 = 26;
		const int Mc表1_粉末不可 = 27;
		const int Mc表1_ソート用 = 28;
		const int Mc表1_用法コード = 29;
		const int Mc表1_用法コメント = 30;
		/// <summary>
		/// Column indexes 0 to 7 for the second table; the ColumnHeader fields further down use the
		/// same names in the same order.
		/// </summary>
		const int Mc表2_ダミー = 0;
		const int Mc表2_区分 = 1;
		const int Mc表2_名称 = 2;
		const int Mc表2_カナ = 3;
		const int Mc表2_点数 = 4;
		const int Mc表2_単位 = 5;
		const int Mc表2_経過措置年月日 = 6;
		const int Mc表2_コード = 7;

		string Msタイトル;
		string MsカルテNO;
		bool _ReadOnly = false;
		bool _セットモード = false;
		bool _問診 = false;
		bool _閲覧 = false;

		const string 分類内服 = "内服";
		const string 分類頓服 = "頓服";
		const string 分類外用 = "外用";
		const string 分類注射 = "注射";
		const string 分類画像 = "画像";
		const string 分類生体 = "生体";
		const string 分類処置 = "処置";
		const string 分類リハ = "リハ";
		const string 分類材料 = "材料";
		const string 分類自費 = "自費";
		const string 分類手技 = "手技";
		const string 分類指導 = "指導";

		const string 区分内服  = "医薬品(内服)";
		const string 区分外用  = "医薬品(外用)";
		const string 区分注射  = "医薬品(注射)";
		const string 区分診療行為 = "診療行為";
		const string 区分特定機材 = "特定機材";

		/// <summary>
		/// Some codes are shared: リハ and 材料 are both "80", so this code alone cannot tell those two
		/// classifications apart.
		/// </summary>
		const string 厚生内服 = "21";
		const string 厚生頓服 = "22";
		const string 厚生外用 = "23";
		const string 厚生注射 = "  ";
		const string 厚生画像 = "70";
		const string 厚生生体 = "60";
		const string 厚生処置 = "40";
		const string 厚生リハ = "80";
		const string 厚生材料 = "80";
		const string 厚生自費 = "**";
		const string 厚生指導 = "13";

		/// <summary>
		/// 皮下 and 筋肉 share "31", so a lookup by this code cannot tell them apart either.
		/// </summary>
		const string 手技皮下 = "31";
		const string 手技静脈 = "32";
		const string 手技点滴 = "33";
		const string 手技筋肉 = "31";
		const string 手技その他 = "30";

		/// <summary>
		/// A single space, used by name as the separator for classification text.
		/// </summary>
		string s区分用セパレータ = " ";

		共構_マスタ[] Mkマスタ;		//検索して取得したマスタ情報
		共構_厚医薬品[] Mk厚医薬品 = null;
		/// <summary>
		/// Stays 0 while Mkマスタ is still null, so it must change together with that array.
		/// </summary>
		int MiマスタCnt = 0;
		string Ms区分 = "";
		string Ms選択中分類 = "";
		string Ms厚生コード = "";
		string Ms厚生 = "";
		string Ms選択中厚生 = "";
		int Mi追加行idx = 0;		
		int MAXグループ番号 = 0;
		int 編集中グループ番号 = 0;	
		/// <summary>
		/// -1 lies outside every valid row index and marks that no cursor position has been
		/// recorded yet.
		/// </summary>
		int i選択行 = -1;			//入力済みシートでカーソルがあった位置

		/// <summary>
		/// All four lists are created empty with the control, so they are never null, even before
		/// they are filled.
		/// </summary>
		System.Collections.ArrayList 分類内服コンボ内容= new System.Collections.ArrayList();
		System.Collections.ArrayList 分類頓服コンボ内容= new System.Collections.ArrayList();
		System.Collections.ArrayList 分類外用コンボ内容= new System.Collections.ArrayList();
		System.Collections.ArrayList 分類注射コンボ内容= new System.Collections.ArrayList();

		double d画面比率 = 0.6 ;
		int 一覧サイズ初期値 = 60;
		/// <summary>
		/// Null until some radio button is recorded as the current selection.
		/// </summary>
		RadioButton 選択中区分RadioButton = null;

		#endregion

		private GroupBox groupBox検索;
		private RadioButton radioButton9;
		private RadioButton radioButton8;
		private RadioButton radioButton7;
		private RadioButton radioButton6;
		private RadioButton radioButton5;
		private RadioButton radioButton4;
		private RadioButton radioButton3;
		private RadioButton radioButton2;
		private RadioButton radioButton1;
		private TextBox textBox検索条件;
		private Button button検索;
		private Button button終了;
		private ListView listView一覧;
		private ColumnHeader ダミー;
		private ColumnHeader 区分;
		private ColumnHeader 漢字名称;
		private ColumnHeader カナ名称;
		private ColumnHeader 点数;
		private ColumnHeader 単位;
		private ColumnHeader 経過措置年月日;
		private RadioButton radioButton10;
		private ColumnHeader コード;
		private GroupBox groupBox詳細;
		public Sheet sheet一覧;
		private WorkBook workBook一覧;
		private Button button削除;
		private Button buttonキャンセル;
		private Button buttonGO;
		private Button button全削除;
		private Sheet sheet詳細;
		private WorkBook workBook詳細;
		private Button buttonUp;
		private Button buttonDown;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public Panel panel1;
		private Button button定期DO;
		private Button button選択DO;
		private Button button編集;
		private ListView listViewORDERセット;
		private Button buttonORDERセット;
		private ColumnHeader セット名称;
		private ColumnHeader 表示順;
		private Button button戻る;
		private Button buttonオールDO;
		private ToolTip toolTip1;
		private ColumnHeader ダミー2;
		private CheckBox checkBox後発品;
		private Button button行削除;
		private Button button行追加;
		private Button button上;
		private Button button下;
		private Button button患者セット登録;
		private ComboBox combo診察;
		private RadioButton radioButton11;

		/// <summary>
		/// A public field rather than an event, so outside code can both replace the delegate and
		/// invoke it directly.
		/// </summary>
		public EventHandler event画面遷移;

		public UserControlオーダ()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();
		}

    /// <summary>
    /// With disposing false, as on the finalizer path, components is left alone; base.Dispose runs
    /// in both cases.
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
	}
}
