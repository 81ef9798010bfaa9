/*
 * Holds the application's shared constants: executable and folder names, the database and ini file
 * names, screen captions, processing modes, visit states, text separators, and the static string
 * arrays that list fixed choices. Arrays whose element 0 is the empty string begin with a blank
 * entry, so their first real value is at index 1. 保険, 職種, 性別, 病院診療所区分, the 権限 arrays, 初再区分 and
 * レセ連動 start directly with a value. The arrays are static fields, so every caller reads the same
 * instances.
 */
using System.Windows.Forms;

namespace 電子カルテ
{
    public class 共定
    {
        public const string EXE_電子カルテ_LOGIN = "電子カルテ";
        public const string EXE_電子カルテ_診療 = "電子カルテメイン";
                
        ///内部用       
        public const string 起動パラメータ_パスワード = "STARTUP_PASSWORD_PLACEHOLDER";

        public const string DIR_バックアップ = "バックアップ";
        
        public const string DIR_DATA    = "data";
        public const string DIR_患者	= "患者";
        public const string DIR_患者情報= "患者情報";
        public const string DIR_サマリ  = "サマリ";
        public const string DIR_病名    = "病名";
        public const string DIR_医療文書= "医療文書";
        public const string DIR_予約	= "予約";
        public const string DIR_利用者	= "利用者";
        public const string DIR_共通	= "共通";
        public const string DIR_厚生省  = "厚生省";
        public const string DIR_医事連動= "医事連動";
        /// <summary>
        /// DIR_医事読込 and DIR_医事書込 are the plain ASCII words READ and WRITE, unlike the Japanese
        /// folder names around them.
        /// </summary>
        public const string DIR_医事読込 = "READ";
        public const string DIR_医事書込 = "WRITE";
        public const string DIR_受付      = "data受付";

        public const string DIR_排他    = "data排他";
      
        public const string DIR_電子カルテワーク = "電子カルテワーク";

        public const string DB_患者一覧 = "患者一覧.mdb";

        public const string INI_NAME = "電子カルテ.ini";

        ////////////////////////////////////////////////////////////
        //フォーム識別文言
        ////////////////////////////////////////////////////////////
        public const string 画面_なし             = "";
        public const string 画面_ログイン         = "ログイン画面";
        public const string 画面_メニュー         = "メニュー画面";
        public const string 画面_患者情報         = "患者情報画面";
        public const string 画面_追記カルテ選択   = "追記カルテ選択画面";
        public const string 画面_バックアップ     = "バックアップ画面";
        public const string 画面_復元             = "復元画面";

        public const string 画面_環境設定         = "環境設定画面";

        public const string 画面_診療             = "診療画面";
        public const string 画面_オーダ = "オーダ画面";
        public const string 画面_患者属性 = "患者属性画面";
        public const string 画面_病名 = "病名画面";
        public const string 画面_承認 = "承認画面";
        public const string 画面_サマリ = "サマリ画面";
        public const string 画面_処方歴 = "処方歴画面";
        public const string 画面_医療文書 = "医療文書画面";

        public const string 画面_バイタル = "バイタル画面";
        public const string 画面_保険選択 = "保険選択画面";
        public const string 画面_検査画像 = "検査画像画面";
        public const string 画面_検査画像表示 = "検査画像表示画面";
 
        /// <summary>
        /// The values of the 画面_マスタ constants drop マスタ: for example, 画面_マスタ利用者 is 利用者画面.
        /// </summary>
        public const string 画面_マスタ医療機関  = "医療機関画面";
        public const string 画面_マスタ利用者    = "利用者画面";
        public const string 画面_マスタ医薬品    = "医薬品画面";
        public const string 画面_マスタ診療行為  = "診療行為画面";
        public const string 画面_マスタ特定機材  = "特定機材画面";
        public const string 画面_マスタ傷病名 = "傷病名画面";
        public const string 画面_マスタ修飾語 = "修飾語画面";
        public const string 画面_マスタ自費 = "自費画面";
        public const string 画面_マスタ用法 = "用法画面";
        public const string 画面_セットＯＲＤＥＲ = "セットＯＲＤＥＲ画面";
        public const string 画面_文言問診症状 = "文言問診画面";
        public const string 画面_文言問診病名 = "文言問診病名画面";
        ////////////////////////////////////////////////////////////

        public static string[] 施設ID区分 =
           new string[]{                                         "",
                         "認証局発行ID",
                         "保険医療機関コード",
                         "文部省大学付属病院施設区分",
                         "日本医師会総合政策研究機構コード"};

        /// <summary>
        /// This array runs parallel to 施設ID区分, so the same index gives the label and its stored
        /// code. For example, index 2 pairs 保険医療機関コード with insurance, and index 0 pairs the two
        /// empty strings. Both arrays must keep the same order and length.
        /// </summary>
        public static string[] 施設ID区分_value =
           new string[]{                                         "",
                         "ca",
                         "insurance",
                         "monbusho",
                         "JMARI"};

        public static string[] 分類内服 =
           new string[]{                                         "",
                         "内服"};

        public static string[] 分類頓服 =
           new string[]{                                         "",
                         "頓服"};

        public static string[] 分類外用 =
           new string[]{                                         "",
                         "外用"};

        public static string[] 分類注射 =
           new string[]{                                         "",
                         "注射"};

        public static string[] 分類画像 =
           new string[]{                                         "",
                         "画像"};

        public static string[] 分類生体 =
           new string[]{                                         "",
                         "生体"};

        public static string[] 分類処置 =
           new string[]{                                         "",
                         "処置"};

        public static string[] 分類リハ =
           new string[]{                                         "",
                         "リハ"};

        public static string[] 分類材料 =
           new string[]{                                         "",
                         "材料"};

        public static string[] 分類手技 =
           new string[]{                                         "",
                         "手技"};

        public static string[] 分類手技詳細 =
           new string[]{                                         "",
                         "皮下",
                         "静脈",
                         "点滴",
                         "筋肉",
                         "その他"};

        public static string[] 分類指導 =
           new string[]{                                         "",
                         "指導"};

        public static string[] 分類なし =
           new string[]{                                         "",
                         "○"};

        public static string[] 有無 =
           new string[]{                                         "",
                         "●"};

        public static string[] 単位 =
           new string[]{                                         ""};
        
        /// <summary>
        /// After the blank, each entry is a code, an ASCII colon and a label. The code is one less
        /// than the index, so index 1 holds code 0 and index 6 holds code 5.
        /// </summary>
        public static string[] 麻毒 =
           new string[]{                                         "",
                         "0:麻薬、毒薬、覚せい剤、向精神薬以外",
                         "1:麻薬",
                         "2:毒薬",
                         "3:覚せい剤",
                         "4:なし",
                         "5:向精神薬"};

        /// <summary>
        /// The codes skip values, so index and code differ. Index 1 holds code 1, but index 4 holds
        /// 6:外用薬 and index 6 holds 9:歯科特定薬剤. Read the code from the text before the colon, not from
        /// the index.
        /// </summary>
        public static string[] 剤型 =
           new string[]{                                         "",
                         "1:内服薬",
                         "3:その他",
                         "4:注射薬",
                         "6:外用薬",
                         "8:歯科用薬剤",
                         "9:歯科特定薬剤"};

        /// <summary>
        /// There is one entry and no blank, so index 0 is 2:診療所.
        /// </summary>
        public static string[] 病院診療所区分 =
           new string[]{                                         "2:診療所"};

        public static string[] 院内外区分 =
           new string[]{                                         "",
                         "院内",
                         "院外"};


        public static string[] 保険 =
           new string[]{                                         "保険",
                         "自費"};
        public static string[] 職種 =
           new string[]{                                         "医者",
                         "看護師",
                         "受付",
                         "検査技師",
                         "システム管理者"};

        public static string[] 性別 =
           new string[]{                                         "男",
                         "女"};

        public static string[] 血液型 = new string[] {"", "A", "B", "O", "AB" };

        public static string[] 血液型_RH = new string[] { "", "+", "-" };

        public static string[] 妊産婦 = new string[] { "", "妊婦", "授乳婦" };

        /// <summary>
        /// Entries 1 to 4 match the labels inside 区切り文字_S, _O, _A and _P. For example, index 1 is
        /// 主訴 and 区切り文字_S is 【主訴】.
        /// </summary>
        public static string[] SOAP =
           new string[]{                                         "",
                         "主訴",
                         "所見",
                         "考察",
                         "指導"};

        public static string[] 転帰 = new string[] { "", "死亡", "継続", "中止", "治癒" };

        /// <summary>
        /// The trailing comma adds no element, so this array holds only the one empty string, like
        /// 単位.
        /// </summary>
        public static string[] 文言分類病名 = new string[] { "", };

        /// <summary>
        /// △ exists only in 権限3種類. × is at index 2 there but at index 1 in 権限2種類, so an index
        /// cannot be carried from one array to the other.
        /// </summary>
        public static string[] 権限3種類 = new string[] { "○", "△", "×" };

        public static string[] 権限2種類 = new string[] { "○", "×" };

        /// <summary>
        /// The entries are digit strings, so index i holds the text of i.
        /// </summary>
        public static string[] 初再区分 = new string[] { "0", "1" };

        public static string[] レセ連動 = new string[] { "なし", "あり" };

       
        public const string 処理モード_診療     = "診療";
        public const string 処理モード_参照     = "参照";
        public const string 処理モード_追記     = "追記";
        public const string 処理モード_病名     = "病名";
        public const string 処理モード_患者属性 = "患者属性";
        public const string 処理モード_レイアウト = "レイアウト";

        /// <summary>
        /// The full-width brackets enclose two full-width spaces.
        /// </summary>
        public const string 用法コメント = "「　　」";

        /// <summary>
        /// The digits in these names order the states only in the source. The stored strings carry
        /// just the Japanese word, so comparisons and storage use the word alone.
        /// </summary>
        public const string 状態1_00予約済 = "予約済";
        public const string 状態2_00受付済 = "受付済";
        public const string 状態3_01診療中 = "診療中";
        public const string 状態3_02保留中 = "保留中";
        public const string 状態3_03次診療 = "次診療";
        public const string 状態3_04診療済 = "診療済";
        public const string 状態4_01会計中 = "会計中";
        public const string 状態4_02会計済 = "会計済";
        public const string 状態5_00承認済 = "承認済";

        /// <summary>
        /// This is the full-width colon, not the ASCII colon used inside the 麻毒 and 剤型 entries, so
        /// splitting on one will not split the other.
        /// </summary>
        public const string 手技用セパレータ = "：";

        public const int Width_参照画面 = 110; //2006/07/16

        /// <summary>
        /// An eight-digit year-month-day string. Under an ordinal comparison of fixed-width digits,
        /// it sorts after any real date in that form.
        /// </summary>
        public const string Max経過措置年月日 = "99990101";

        /// <summary>
        /// The 【】 brackets are full-width, so a search for these headings must use the exact
        /// characters.
        /// </summary>
        public const string 区切り文字_S = "【主訴】";
        public const string 区切り文字_O = "【所見】";
        public const string 区切り文字_A = "【考察】";
        public const string 区切り文字_P = "【指導】";

    }
}
