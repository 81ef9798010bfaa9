/*
 * Declares the shared record shapes of the program as plain mutable structs whose public fields
 * are nearly all strings, with no constructors or methods, so nothing here reads, checks or
 * converts data; code elsewhere fills and consumes them. Every field starts at its type's default
 * (null for string, false for bool, 0 for int, IntPtr.Zero for the handle) until assigned, so a
 * freshly declared record yields null, not an empty string, from any text field. Being value
 * types, assigning one or passing it to a method copies every field, including the nested 共構_権限
 * held inside 共構_利用者, and edits to the copy never reach the original. The System import is needed
 * only for IntPtr in 共構_環境.
 */
using System;

namespace 電子カルテ
{
    /// <summary>
    /// Master row with 44 string fields and no numeric types, so points, limits and display orders
    /// all arrive as text; the N-number prefixes jump from N09 to N11, so the number in a name is
    /// not a count of fields before it.
    /// </summary>
    public struct 共構_マスタ
    {
        public string N01_コード;
        public string N02_元名称;
        public string N03_表示名;
        public string N04_カナ;
        public string N05_単位ORコメント;
        /// <summary>
        /// Stored as text, so adding points means parsing first; concatenating "12" and "3" gives
        /// "123", not 15.
        /// </summary>
        public string N06_点数;
        public string N07_麻毒;
        public string N08_剤型;
        public string N09_経過措置年月日;
        public string N11_分類名称1;
        public string N12_分類名称2;
        public string N13_分類名称3;
        public string N14_分類名称4;
        public string N15_分類名称5;
        /// <summary>
        /// N21 to N32 and N51 to N62 form two parallel groups of twelve with the same suffix order
        /// (内服, 頓服, 外用 and so on to なし), so a category added to one group needs its partner in the
        /// other to keep the pairing by position.
        /// </summary>
        public string N21_分類内服;
        public string N22_分類頓服;
        public string N23_分類外用;
        public string N24_分類注射;
        public string N25_分類画像;
        public string N26_分類生体;
        public string N27_分類処置;
        public string N28_分類リハ;
        public string N29_分類材料;
        public string N30_分類手技;
        public string N31_分類指導;
        public string N32_分類なし;
        /// <summary>
        /// Display orders are strings, so sorting them as text puts "10" before "9"; ordering by
        /// number requires parsing each value.
        /// </summary>
        public string N51_表示順内服;
        public string N52_表示順頓服;
        public string N53_表示順外用;
        public string N54_表示順注射;
        public string N55_表示順画像;
        public string N56_表示順生体;
        public string N57_表示順処置;
        public string N58_表示順リハ;
        public string N59_表示順材料;
        public string N60_表示順手技;
        public string N61_表示順指導;
        public string N62_表示順分類なし;
        public string N71_数量フラグ;
        public string N72_下限値;
        public string N73_上限値;
        public string N74_包括対象;
        public string N75_実日数;
        public string wk区分;
        public string wk点数欄集計先識別_入院外;
    }

    /// <summary>
    /// Ten string fields; 点数 and the date field are text here too, so any comparison between two of
    /// these records is a string comparison unless converted.
    /// </summary>
    public struct 共構_マスタ診察
    {
        public string N01_コード;
        public string N02_元名称;
        public string N03_表示名;
        public string N04_カナ;
        public string N05_点数;
        public string N06_点数欄集計先識別;
        public string N07_経過措置年月日;
        public string N08_初再区分;
        public string N09_デフォルトフラグ;
        public string N10_老人適用区分;
    }

    /// <summary>
    /// Three-field record, all strings; a default instance holds null in each, including the code
    /// used to identify it.
    /// </summary>
    public struct 共構_元用法
    {
        public string N01_コード;
        public string N02_用法;
        public string N03_カナ;
    }

    /// <summary>
    /// User record whose 画面利用権限 is a nested struct, so each copy of a user carries its own
    /// independent copy of the rights.
    /// </summary>
    public struct 共構_利用者
    {
        public string N01_コード;
        public string N02_所属科;
        public string N03_名称;
        public string N04_カナ;
        public string N05_職種;
        public string N06_パスワード;
        public string N07_麻薬免許番号;
        /// <summary>
        /// Copied along with the user; changing a right on a copy taken from a collection element
        /// does not change the stored user, and a default user has every right field null.
        /// </summary>
        public 共構_権限 画面利用権限;
    }

    /// <summary>
    /// Holds both 旧受付ID and 新受付ID in one record, so a single instance can describe a change from
    /// the old value to the new one alongside the 変更区分.
    /// </summary>
    public struct 共構_医事data_患者
    {
        public string N01_変更区分;
        public string N02_旧受付ID;
        public string N03_新受付ID;
        public string N04_名称;
        public string N05_カナ名称;
        public string N06_性別;
        public string N07_生年月日;
        public string N08_血液型;
        public string N09_血液型_RH;
        public string N10_妊産婦;
    }

    /// <summary>
    /// Facility details kept entirely as text; numbers such as the postal code keep any leading
    /// zeros only because they are strings, whereas parsing "0012" to an int would give 12.
    /// </summary>
    public struct 共構_医療機関
    {
        public string N01_医療機関名1;
        public string N02_医療機関名2;
        public string N03_郵便番号;
        public string N04_住所1;
        public string N05_住所2;
        public string N06_電話番号;
        public string N07_FAX;
        public string N08_EMAIL;
        public string N09_URL;
        public string N10_診療所病院区分;
        public string N11_院内外区分;
        public string N12_施設ID区分;
        public string N13_施設ID;
    }

    /// <summary>
    /// Each kanji and kana name is preceded by its own 有効桁数 field, also a string, so the two must
    /// be kept in step when either is edited.
    /// </summary>
    public struct 共構_厚修飾語
    {
        public string N01_変更区分;
        public string N02_ﾏｽﾀｰ種別;
        public string N03_修飾語ｺｰﾄﾞ;
        public string N04_予備1;
        public string N05_予備2;
        public string N06_修飾語名称_漢字有効桁数;
        public string N07_修飾語名称_漢字名称;
        public string N08_予備3;
        public string N09_修飾語名称_ｶﾅ有効桁数;
        public string N10_修飾語名称_ｶﾅ名称;
        public string N11_予備4;
        public string N12_漢字名称変更区分;
        public string N13_ｶﾅ名称変更区分;
        public string N14_収載年月日;
        public string N15_変更年月日;
        public string N16_廃止年月日;
        public string N17_修飾語管理番号;
        public string N18_修飾語交換用コード;
        public string N19_修飾語区分;
    }

    /// <summary>
    /// N21 to N27 line up with N10, N12, N13, N14, N15, N16 and N17 in that order, giving a second
    /// set of the same attributes under 変更情報 names; N14 and N24 carry ICD10 values as text.
    /// </summary>
    public struct 共構_厚傷病名
    {
        public string N01_変更区分;
        public string N02_ﾏｽﾀｰ種別;
        public string N03_傷病名ｺｰﾄﾞ;
        public string N04_移行先ｺｰﾄﾞ;
        public string N05_傷病名称_基本名称桁数;
        public string N06_傷病名称_基本名称;
        public string N07_傷病名称_省略名称桁数;
        public string N08_傷病名称_省略名称;
        public string N09_傷病名称_ｶﾅ名称桁数;
        public string N10_傷病名称_ｶﾅ名称;
        public string N11_病名管理番号;
        public string N12_採択区分;
        public string N13_病名交換用ｺｰﾄﾞ;
        public string N14_ICD10;
        public string N15_単独使用禁止区分;
        public string N16_保険請求外区分;
        public string N17_特定疾患等対象区分;
        public string N18_収載年月日;
        public string N19_変更年月日;
        public string N20_廃止年月日;
        public string N21_変更情報_ｶﾅ名称;
        public string N22_変更情報_採択区分;
        public string N23_変更情報_病名交換用ｺｰﾄﾞ;
        public string N24_変更情報_ICD10;
        public string N25_変更情報_単独使用禁止区分;
        public string N26_変更情報_保険請求外区分;
        public string N27_変更情報_特定疾患等区分;
        public string N28_移行先病名管理番号;
    }

    /// <summary>
    /// Two price slots exist, 金額1 with 現金額 and 金額2 with 旧金額, each with its own 金額種別, so a price
    /// change can be held as both values in one record.
    /// </summary>
    public struct 共構_厚医薬品
    {
        public string N01_変更区分;
        public string N02_ﾏｽﾀｰ種別;
        public string N03_医薬品ｺｰﾄﾞ;
        public string N04_医薬品名_漢字有効桁数;
        public string N05_医薬品名_漢字名称;
        public string N06_医薬品名_ｶﾅ有効桁数;
        public string N07_医薬品名_ｶﾅ名称;
        public string N08_単位_ｺｰﾄﾞ;
        public string N09_単位_漢字有効桁数;
        public string N10_単位_漢字名称;
        public string N11_金額1_金額種別;
        public string N12_金額1_現金額;
        public string N13_予備2;
        public string N14_麻毒区分;
        public string N15_神経破壊剤;
        public string N16_生物学的製剤;
        public string N17_後発品;
        public string N18_予備4;
        public string N19_予備5;
        public string N20_造影補助剤;
        public string N21_注射容量;
        public string N22_収載方式等識別;
        public string N23_商品名等関連;
        public string N24_金額2_金額種別;
        public string N25_金額2_旧金額;
        public string N26_漢字名称変更区分;
        public string N27_ｶﾅ名称変更区分;
        public string N28_剤型;
        public string N29_予備;
        public string N30_変更年月日;
        public string N31_廃止年月日;
        public string N32_薬価基準ｺｰﾄﾞ;
        public string N33_予備6;
        public string N34_経過措置年月日;
    }

    /// <summary>
    /// Numbering here starts at N00 rather than N01, unlike the other records in this namespace.
    /// </summary>
    public struct 共構_厚単位
    {
        public string N00_コード;
        public string N01_名称;
    }

    /// <summary>
    /// Like the drug record, prices come in two slots (N11/N12 and N17/N18), and the age bounds N15
    /// and N16 are strings, so a numeric range check must parse both.
    /// </summary>
    public struct 共構_厚特定機材
    {
        public string N01_変更区分;
        public string N02_ﾏｽﾀｰ種別;
        public string N03_特定器材ｺｰﾄﾞ;
        public string N04_特定器材名_漢字有効桁数;
        public string N05_特定器材名_漢字名称;
        public string N06_特定器材名_ｶﾅ有効桁数;
        public string N07_特定器材名_ｶﾅ名称;
        public string N08_単位_ｺｰﾄﾞ;
        public string N09_単位_漢字有効桁数;
        public string N10_単位_漢字名称;
        public string N11_金額1_金額種別;
        public string N12_金額1_現金額;
        public string N13_名称使用識別;
        public string N14_年齢加算区分;
        public string N15_上下限年齢_下限年齢;
        public string N16_上下限年齢_上限年齢;
        public string N17_金額2_金額種別;
        public string N18_金額2_旧金額;
        public string N19_漢字名称変更区分;
        public string N20_ｶﾅ名称変更区分;
        public string N21_酸素等区分;
        public string N22_特定器材種別1;
        public string N23_特定器材種別2;
        public string N24_上限点数;
        public string N25_予備1;
        public string N26_公表順序番号;
        public string N27_予備2;
    }

    /// <summary>
    /// The widest record, with 112 string fields; prefixes use three digits so sorting names as
    /// text keeps numeric order, since with two digits "N100" would sort before "N99".
    /// </summary>
    public struct 共構_厚診療行為
    {
        public string N001_変更区分;
        public string N002_ﾏｽﾀｰ種別;
        public string N003_診療行為ｺｰﾄﾞ;
        public string N004_診療行為略称名称_漢字有効桁数;
        public string N005_診療行為略称名称_漢字名称;
        public string N006_診療行為略称名称_ｶﾅ有効桁数;
        public string N007_診療行為略称名称_ｶﾅ名称;
        public string N008_ﾃﾞｰﾀ規格ｺｰﾄﾞ;
        public string N009_ﾃﾞｰﾀ規格名_漢字有効桁数;
        public string N010_ﾃﾞｰﾀ規格_漢字名称;
        /// <summary>
        /// N011/N012 hold the current points and N057/N058 the old points, each paired with its own
        /// 点数識別, mirroring the two price slots of the drug and material records.
        /// </summary>
        public string N011_点数_点数識別;
        public string N012_点数_現点数;
        public string N013_入外適用区分;
        public string N014_老人適用区分;
        public string N015_点数欄集計先識別_入院外;
        public string N016_包括対象検査;
        public string N017_往診区分;
        public string N018_調剤報酬識別;
        public string N019_病院診療所区分;
        public string N020_予備1;
        public string N021_予備2;
        public string N022_看護加算;
        public string N023_予備3;
        public string N024_入院基本料加算区分;
        public string N025_傷病名関連区分;
        public string N026_指導管理料;
        public string N027_実日数;
        public string N028_日数回数;
        public string N029_医薬品関連区分;
        public string N030_きざみ値_計算識別;
        public string N031_きざみ値_下限値;
        public string N032_きざみ値_上限値;
        public string N033_きざみ値_きざみ値;
        public string N034_きざみ値_きざみ点数;
        public string N035_きざみ値_上下限ｴﾗｰ処理;
        public string N036_上限回数_上限回数;
        public string N037_上限回数_上限回数ｴﾗｰ処理;
        public string N038_注加算ｺｰﾄﾞ_ｺｰﾄﾞ;
        public string N039_注加算ｺｰﾄﾞ_通番;
        public string N040_通則年齢;
        public string N041_上下限年齢_下限年齢;
        public string N042_上下限年齢_上限年齢;
        public string N043_時間加算区分;
        public string N044_基準不適合逓減区分;
        public string N045_基準不適合逓減対象施設基準;
        public string N046_予備7;
        public string N047_予備8;
        public string N048_予備9;
        public string N049_歯科麻酔手技;
        public string N050_検査等実施判断区分;
        public string N051_検査等実施判断ｸﾞﾙｰﾌﾟ区分;
        public string N052_逓減対象区分;
        public string N053_脊髄誘発電位測定;
        public string N054_頚部郭清術;
        public string N055_自動縫合器;
        public string N056_外来管理加算区分;
        public string N057_点数_点数識別;
        public string N058_点数_旧点数;
        public string N059_漢字名称変更区分;
        public string N060_ｶﾅ名称変更区分;
        public string N061_検体検査ｺﾒﾝﾄ;
        public string N062_通則加算対象外区分;
        public string N063_包括逓減区分;
        public string N064_超音波内視鏡加算;
        public string N065_入院基本料区分;
        public string N066_点数欄集計先識別_入院;
        public string N067_自動吻合器;
        public string N068_告示等識別区分1;
        public string N069_告示等識別区分2;
        public string N070_地域加算;
        public string N071_病床数区分;
        /// <summary>
        /// N072 to N081 are ten interchangeable slots for 施設基準ｺｰﾄﾞ, held as separate fields rather
        /// than an array, so code looping over them has to name each one.
        /// </summary>
        public string N072_施設基準ｺｰﾄﾞ1;
        public string N073_施設基準ｺｰﾄﾞ2;
        public string N074_施設基準ｺｰﾄﾞ3;
        public string N075_施設基準ｺｰﾄﾞ4;
        public string N076_施設基準ｺｰﾄﾞ5;
        public string N077_施設基準ｺｰﾄﾞ6;
        public string N078_施設基準ｺｰﾄﾞ7;
        public string N079_施設基準ｺｰﾄﾞ8;
        public string N080_施設基準ｺｰﾄﾞ9;
        public string N081_施設基準ｺｰﾄﾞ10;
        public string N082_超音波凝固切開装置加算;
        public string N083_短期滞在手術;
        public string N084_予備6;
        public string N085_ｺｰﾄﾞ表用番号_ｱﾙﾌｧﾍﾞｯﾄ部;
        public string N086_通知等識別区分;
        public string N087_変更年月日;
        public string N088_廃止年月日;
        public string N089_公表順序番号;
        public string N090_ｺｰﾄﾞ表用番号_非ｱﾙﾌｧﾍﾞｯﾄ部_章;
        public string N091_ｺｰﾄﾞ表用番号_非ｱﾙﾌｧﾍﾞｯﾄ部_部;
        public string N092_ｺｰﾄﾞ表用番号_非ｱﾙﾌｧﾍﾞｯﾄ部_区分番号;
        public string N093_ｺｰﾄﾞ表用番号_非ｱﾙﾌｧﾍﾞｯﾄ部_枝番;
        public string N094_ｺｰﾄﾞ表用番号_非ｱﾙﾌｧﾍﾞｯﾄ部_項番;
        public string N095_告示通知関連番号_ｱﾙﾌｧﾍﾞｯﾄ部;
        public string N096_告示通知関連番号_区分番号;
        public string N097_告示通知関連番号_枝番;
        public string N098_告示通知関連番号_項番;
        public string N099_告示通知関連番号_その他;
        /// <summary>
        /// N100 to N111 are four groups of three fields (lower age, upper age, add-on code); group
        /// k starts at N097 plus three times k, so group 2 starts at N103.
        /// </summary>
        public string N100_年齢加算1_下限年齢;
        public string N101_年齢加算1_上限年齢;
        public string N102_年齢加算1_注加算診療行為ｺｰﾄﾞ;
        public string N103_年齢加算2_下限年齢;
        public string N104_年齢加算2_上限年齢;
        public string N105_年齢加算2_注加算診療行為ｺｰﾄﾞ;
        public string N106_年齢加算3_下限年齢;
        public string N107_年齢加算3_上限年齢;
        public string N108_年齢加算3_注加算診療行為ｺｰﾄﾞ;
        public string N109_年齢加算4_下限年齢;
        public string N110_年齢加算4_上限年齢;
        public string N111_年齢加算4_注加算診療行為ｺｰﾄﾞ;
        public string N112_異動関連;
    }

    /// <summary>
    /// Reception record in which all dates and times are text, so comparing two of them as strings
    /// only orders them correctly when both use the same fixed width.
    /// </summary>
    public struct 共構_受付
    {
        public string N01_患者ID;
        public string N02_伝言;
        public string N03_状態;
        public string N04_検査状態;
        public string N05_受診日;
        public string N06_予約日時;
        public string N07_受付日時;
        public string N08_完了日時;
        public string N09_医師ID;
        public string N10_マシン名称;
        public string N11_データ変更日時;
        public string N12_データ変更者ID;
    }

    /// <summary>
    /// Report data records carry no N-number prefixes, unlike the stored-record structs above.
    /// </summary>
    public struct 共構_帳票data_SOAP
    {
        public string 内容;
        public string 帳票data_P_text;
    }

    /// <summary>
    /// Eight text fields per order line; 使用量 and 日数 are strings, so quantities keep whatever
    /// formatting the writer supplied.
    /// </summary>
    public struct 共構_帳票data_オーダ
    {
        public string 区分;
        public string 検査区分;
        public string 混剤区分;
        public string 名称;
        public string 使用量;
        public string 粉末化;
        public string 混剤;
        public string 日数;
    }

    /// <summary>
    /// Single-field wrapper; default instances give a null 内容, so text building from it must allow
    /// for null.
    /// </summary>
    public struct 共構_帳票data_サマリ
    {
        public string 内容;
    }

    /// <summary>
    /// BMI is a field of its own, not derived from 身長 and 体重 here, so changing either measurement
    /// leaves BMI unchanged until code recomputes it.
    /// </summary>
    public struct 共構_帳票data_バイタル
    {
        public string バイタル時刻;
        public string 体温;
        public string 脈拍;
        public string 左SP;
        public string 左DP;
        public string 右SP;
        public string 右DP;
        public string 身長;
        public string 体重;
        public string BMI;
    }

    /// <summary>
    /// Single-field wrapper with the same null default as the other one-field report records.
    /// </summary>
    public struct 共構_帳票data_プロブレム
    {
        public string プロブレム;
    }

    public struct 共構_帳票data_医療文書
    {
        public string 内容;
    }

    /// <summary>
    /// Same nine contact fields as 共構_医療機関 without its N-number prefixes or its facility
    /// classification and ID fields, so copying between them is field by field.
    /// </summary>
    public struct 共構_帳票data_医療機関
    {
        public string 医療機関名1;
        public string 医療機関名2;
        public string 郵便番号;
        public string 住所1;
        public string 住所2;
        public string 電話番号;
        public string FAX;
        public string EMAIL;
        public string URL;
    }

    /// <summary>
    /// Report header for a patient, with 年齢 stored as text next to 生年月日, so the two are independent
    /// values that do not update each other.
    /// </summary>
    public struct 共構_帳票data_患者
    {
        public string 患者ID;
        public string カルテNO;
        public string 修正NO;
        public string 患者名;
        public string 性別;
        public string 生年月日;
        public string 年齢;
        public string 血液型;
        public string 患者郵便番号;
        public string 患者住所1;
        public string 患者住所2;
        public string 患者電話番号;
        public string 診療科;
        public string 担当医師名;
        public string 診療年月日;
        public string 紹介先名称;
        public string 紹介先診療科;
        public string 紹介先医師名;
        public string 文書タイトル;
        public string サマリータイトル;
        public string 更新年月日;
    }

    /// <summary>
    /// 疑 and 転帰 are strings, so a yes/no or outcome marker is whatever text the filler chose, not a
    /// bool or enum.
    /// </summary>
    public struct 共構_帳票data_病名
    {
        public string 病名;
        public string 疑;
        public string 開始日;
        public string 終了日;
        public string 転帰;
    }

    /// <summary>
    /// Insurance record with burden rates (N11, N12) as text; arithmetic on a rate needs parsing,
    /// for example "30" to 30.
    /// </summary>
    public struct 共構_患者保険
    {
        public string N01_患者ID;
        public string N02_アクセス権限;
        public string N03_健康保険者番号;
        public string N04_被保険者記号;
        public string N05_被保険者番号;
        public string N06_本人家族区分;
        public string N07_開始日_交付年月日;
        public string N08_有効期限;
        public string N09_被保険者情報_氏名;
        public string N10_健康保種別;
        public string N11_入院時負担率;
        public string N12_外来時負担率;
        public string N13_uid;
    }

    /// <summary>
    /// Public-expense record with its own 健康保険者番号, 被保険者記号 and 被保険者番号 fields, the same three fields
    /// that identify insurance in 共構_患者保険.
    /// </summary>
    public struct 共構_患者保険_公費
    {
        public string N01_患者ID;
        public string N02_健康保険者番号;
        public string N03_被保険者記号;
        public string N04_被保険者番号;
        public string N05_公費負担優先順位;
        public string N06_負担者番号;
        public string N07_受給者番号;
        public string N08_開始日;
        public string N09_有効期限;
        public string N10_公費負担名称;
        public string N11_負担率_負担金;
    }

    /// <summary>
    /// The bool wk検索対象フラグ defaults to false, so a newly created record counts as not flagged until
    /// set.
    /// </summary>
    public struct 共構_患者属性
    {
        public string N01_患者ID;
        public string N02_栞;
        public string N03_禁忌;
        public string N04_アレルギー;
        public string N05_感染症;
        public string N06_既往歴;
        public string N07_家族既往歴;
        public string N08_喫煙_アルコール;
        public string N09_備忘録;
        public string N10_データ変更日時;
        public string N11_データ変更者ID;
        public string wk担当医師名;
        public bool wk検索対象フラグ;
    }

    /// <summary>
    /// Numbers jump from N05 to N09 here, while 共構_患者情報2 uses N06 to N08 for blood type and
    /// pregnancy; this struct instead holds those three values in its wk血液型, wk血液型_RH and wk妊産婦
    /// fields.
    /// </summary>
    public struct 共構_患者情報1
    {
        public string N01_患者ID;
        public string N02_名称;
        public string N03_カナ;
        public string N04_性別;
        public string N05_生年月日;
        public string N09_データ変更日時;
        public string N10_データ変更者ID;
        public string N11_削除フラグ;
        public string wk伝言;
        public string wk備忘録;
        public string wk栞;
        public string wk状態;
        public string wk検査状態;
        public string wk担当医師名;
        public string wk担当医師ID;
        public string wk予約時刻;
        public string wk受付時刻;
        public string wk完了時刻;
        /// <summary>
        /// Both bool flags start false on a default instance.
        /// </summary>
        public bool wbl検索条件フラグ;
        public bool wbl検索担当医師フラグ;
        public string wk血液型;
        public string wk血液型_RH;
        public string wk妊産婦;
    }

    public struct 共構_患者情報2
    {
        public string N01_患者ID;
        public string N06_血液型;
        public string N07_血液型_RH;
        public string N08_妊産婦;
        public string N09_データ変更日時;
        public string N10_データ変更者ID;
    }

    /// <summary>
    /// Five slots each for postal code, address, phone and mail; the tens digit of the prefix picks
    /// the kind and the units digit the slot, so N23 is address slot 3 and N44 is mail slot 4.
    /// </summary>
    public struct 共構_患者連絡先
    {
        public string N01_患者ID;
        public string N11_郵便番号1;
        public string N12_郵便番号2;
        public string N13_郵便番号3;
        public string N14_郵便番号4;
        public string N15_郵便番号5;
        public string N21_住所1;
        public string N22_住所2;
        public string N23_住所3;
        public string N24_住所4;
        public string N25_住所5;
        public string N31_電話番号1;
        public string N32_電話番号2;
        public string N33_電話番号3;
        public string N34_電話番号4;
        public string N35_電話番号5;
        public string N41_メール1;
        public string N42_メール2;
        public string N43_メール3;
        public string N44_メール4;
        public string N45_メール5;
        public string N51_データ変更日時;
        public string N52_データ変更者ID;
    }

    public struct 共構_指導
    {
        public string N01_病名;
        public string N02_病名表示順;
        public string N03_指導名称;
        public string N04_指導名称表示順;
        public string N05_指導内容;
        public string N06_指導内容表示順;
    }

    /// <summary>
    /// Five string fields, the first named N01_キー項目, then machine, user and change stamp; all
    /// default to null.
    /// </summary>
    public struct 共構_排他
    {
        public string N01_キー項目;
        public string N02_マシン名称;
        public string N03_利用者ID;
        public string N04_データ変更日時;
        public string N05_データ変更者ID;
    }

    /// <summary>
    /// Same layout as 共構_診断書 apart from the name of the first ID field, and both go from N06 to
    /// N08.
    /// </summary>
    public struct 共構_文書
    {
        public string N01_文書ID;
        public string N02_患者ID;
        public string N03_医師ID;
        public string N04_タイトル;
        public string N05_内容;
        public string N06_カルテNO;
        public string N08_データ変更日時;
        public string N09_データ変更者ID;
        public string N10_医師名;
        public string N11_診療科;
        public string N12_患者名;
        public string N13_性別;
        public string N14_生年月日;
        public string N15_血液型;
        public string N16_血液型_Rh;
        public string N17_郵便番号;
        public string N18_住所1;
        public string N19_住所2;
        public string N20_電話番号;
    }

    /// <summary>
    /// Two-field record whose 表示順 is text, so ordering needs parsing to avoid "10" sorting before
    /// "2".
    /// </summary>
    public struct 共構_文言
    {
        public string N01_名称;
        public string N02_表示順;
    }

    /// <summary>
    /// Ten set fields N05 to N14 are separate string slots; set n sits at prefix N04 plus n, so set
    /// 7 is N11.
    /// </summary>
    public struct 共構_文言問診_詳細
    {
        public string N01_名称;
        public string N02_SOAP;
        public string N03_詳細;
        public string N04_詳細表示順;
        public string N05_セット1;
        public string N06_セット2;
        public string N07_セット3;
        public string N08_セット4;
        public string N09_セット5;
        public string N10_セット6;
        public string N11_セット7;
        public string N12_セット8;
        public string N13_セット9;
        public string N14_セット10;
    }

    /// <summary>
    /// Totals and unit prices are strings, so summing rows requires parsing each; "100" plus "50"
    /// as text is "10050".
    /// </summary>
    public struct 共構_明細
    {
        public string N01_グループ番号;
        public string N02_診療括り;
        public string N03_合計請求点数;
        public string N04_合計請求額;
        public string N05_手技料合計点数;
        public string N06_材料料合計点数;
        public string N07_薬剤合計点数;
        public string N08_名称;
        public string N09_請求点数;
        public string N10_明細単価;
        public string N11_データ変更日時;
        public string N12_データ変更者ID;
    }

    /// <summary>
    /// Fourteen right fields, all strings; numbering goes from N12 to N14, and every right is null
    /// on a default instance.
    /// </summary>
    public struct 共構_権限
    {
        public string N01_患者登録;
        public string N02_患者一覧;
        public string N03_診療_問診_診療図;
        public string N04_オーダ;
        public string N05_属性;
        public string N06_病名;
        public string N07_サマリ;
        public string N08_処方歴;
        public string N09_医療文書;
        public string N10_医療機関_利用者;
        public string N11_マスタ;
        public string N12_バックアップ復元;
        public string N14_保険選択;
        public string N15_カルテ承認;
    }

    /// <summary>
    /// Runtime settings mixing strings, ints, bools and a window handle; the ints default to 0 and
    /// the bools to false, so a default instance has a 0 by 0 screen size and every flag off.
    /// </summary>
    public struct 共構_環境
    {
        public string サーバ接続先;
        public string データ形式;
        public string LogLevel;
        public int 画面サイズ_縦;
        public int 画面サイズ_横;
        public string 帳票_出力形式;
        public string 帳票_出力先DIR;
        public string 帳票_実行ファイル名;
        public string 帳票_オーダーXML;
        public string 帳票_オーダーテンプレート;
        public string 前回利用者ID;
        public bool 医事_bl連動Flg;
        public string 医事_診療情報送信DIR;
        public string 医事_患者情報受信DIR;
        public string 医事_金額情報受信DIR;
        public string 医事_連結方式;
        public string 医事_保険確認有無;
        public string タイトル;
        public string Ver;
        public int iタイマー;
        public string Dir起動;
        public string Dir排他;
        public string Dir受付;
        public string DirData;
        public string DirCLAIM;
        public string 患者ID;
        public string Login利用者ID;
        public string Loginパスワード;
        public string 処理モード;
        public string 診療年月日;
        public string 診療カルテNO_MAX;
        public string 診療カルテNO;
        public string 診療カルテ枝番;
        public string 初再区分;
        public string 診察内容;
        public string ワーク;
        public string ワーク詳細1;
        public string ワーク詳細2;
        public string ワーク詳細3;
        /// <summary>
        /// IntPtr handle, IntPtr.Zero until assigned; this is the only field in the namespace that
        /// needs the System import.
        /// </summary>
        public IntPtr hwnd;
        public string マシン名;
        public string マシン起動年月日;
        public string インストール年月日;
        public bool bl電子カルテメイン接続方法DLL;
        public bool bl初期起動Flg;
    }

    /// <summary>
    /// Numbering skips N09 and N12; 共構_病名保険 and 共構_病名修飾語 also start with a field named N01_病名ID.
    /// </summary>
    public struct 共構_病名
    {
        public string N01_病名ID;
        public string N02_患者ID;
        public string N03_傷病名ID;
        public string N04_疑;
        public string N05_開始日;
        public string N06_終了日;
        public string N07_主病名;
        public string N08_転帰;
        public string N10_病名;
        public string N11_カルテNO;
        public string N13_データ変更日時;
        public string N14_データ変更者ID;
        public string N15_削除フラグ;
        public string N16_削除医師ID;
    }

    public struct 共構_病名保険
    {
        public string N01_病名ID;
        public string N02_健康保険者番号;
        public string N03_被保険者記号;
        public string N04_被保険者番号;
        public string N05_負担者番号;
        public string N06_受給者番号;
        public string N07_データ変更日時;
        public string N08_データ変更者ID;
    }

    public struct 共構_病名修飾語
    {
        public string N01_病名ID;
        public string N02_患者ID;
        public string N03_表示順;
        public string N04_修飾語ID;
        public string N05_名称;
        public string N06_病名表示順;
    }

    /// <summary>
    /// Referral record with its own copy of patient and doctor fields (N16 to N26), so they hold
    /// whatever values were written into the record and do not change if the patient data changes
    /// later.
    /// </summary>
    public struct 共構_紹介状
    {
        public string N01_紹介状ID;
        public string N02_患者ID;
        public string N03_紹介先;
        public string N04_紹介先診療科;
        public string N05_紹介先医師;
        public string N06_医師ID;
        public string N07_主訴;
        public string N08_目的;
        public string N09_経過;
        public string N10_処方;
        public string N11_コメント;
        public string N12_カルテNO;
        public string N14_データ変更日時;
        public string N15_データ変更者ID;
        public string N16_医師名;
        public string N17_診療科;
        public string N18_患者名;
        public string N19_性別;
        public string N20_生年月日;
        public string N21_血液型;
        public string N22_血液型_Rh;
        public string N23_郵便番号;
        public string N24_住所1;
        public string N25_住所2;
        public string N26_電話番号;
    }

    /// <summary>
    /// Same layout as 共構_文書 apart from N01_診断書ID, so code that fills one can be mirrored field for
    /// field for the other.
    /// </summary>
    public struct 共構_診断書
    {
        public string N01_診断書ID;
        public string N02_患者ID;
        public string N03_医師ID;
        public string N04_タイトル;
        public string N05_内容;
        public string N06_カルテNO;
        public string N08_データ変更日時;
        public string N09_データ変更者ID;
        public string N10_医師名;
        public string N11_診療科;
        public string N12_患者名;
        public string N13_性別;
        public string N14_生年月日;
        public string N15_血液型;
        public string N16_血液型_Rh;
        public string N17_郵便番号;
        public string N18_住所1;
        public string N19_住所2;
        public string N20_電話番号;
    }
}
