/*
 * Groups of integer codes, one enum per kind of printed document, with each member naming a
 * printable item. Within most enums the values share one thousand-range, such as the 9000s for
 * 処方箋印刷項目 and the 5000s for 医療情報提供書印刷項目, while 文書共通印刷項目 stays below 300. Several enums reuse a
 * member name such as オーダー or バイタル with different values, so the enum type decides the code, not
 * the name.
 */
namespace 電子カルテ.print
{
    public enum オーダー印刷項目
    {
        オーダー = 3011
    }

    public enum サマリー印刷項目
    {
        サマリー = 2011,
        プロブレム = 2020
    }

    public enum バイタル印刷項目
    {
        バイタル = 8010,
        オーダー = 8031,
        診療録内容 = 8021
    }

    /// <summary>
    /// Numbered members step by ten inside their own hundred: 保険者番号1 = 9310 up to 保険者番号8 = 9380.
    /// Each sits beside an unnumbered base member in the lower 9000s.
    /// </summary>
    public enum 処方箋印刷項目
    {
        オーダー = 9010,
        オーダー0 = 9200,
        使用期間 = 9090,
        備考 = 9080,
        備考0 = 9210,
        保険者番号 = 9020,
        保険者番号1 = 9310,
        保険者番号2 = 9320,
        保険者番号3 = 9330,
        保険者番号4 = 9340,
        保険者番号5 = 9350,
        保険者番号6 = 9360,
        保険者番号7 = 9370,
        保険者番号8 = 9380,
        保険記号 = 9030,
        公費負担者番号 = 9040,
        公費負担者番号1 = 9410,
        公費負担者番号2 = 9420,
        公費負担者番号3 = 9430,
        公費負担者番号4 = 9440,
        公費負担者番号5 = 9450,
        公費負担者番号6 = 9460,
        公費負担者番号7 = 9470,
        公費負担者番号8 = 9480,
        公費負担受給者番号 = 9050,
        公費負担受給者番号1 = 9510,
        公費負担受給者番号2 = 9520,
        公費負担受給者番号3 = 9530,
        公費負担受給者番号4 = 9540,
        公費負担受給者番号5 = 9550,
        公費負担受給者番号6 = 9560,
        公費負担受給者番号7 = 9570,
        公費負担受給者番号8 = 9580,
        負担率 = 9060,
        ページ文言 = 9070,
        麻薬患者住所 = 9100,
        麻薬免許番号 = 9110
    }

    public enum 医療情報提供書印刷項目
    {
        コメント = 5081,
        処方 = 5071,
        症状 = 5061,
        目的 = 5051,
        紹介先医師名 = 5031,
        紹介先医療機関名 = 5011,
        紹介先診療科 = 5021,
        主訴 = 5041
    }

    /// <summary>
    /// Values are multiples of ten from 10 to 210 and do not overlap any other enum's range.
    /// </summary>
    public enum 文書共通印刷項目
    {
        ＦＡＸ番号 = 120,
        医師名 = 140,
        医療機関名 = 80,
        患者カナ氏名 = 160,
        患者住所 = 170,
        患者名 = 150,
        患者年齢 = 180,
        患者性別 = 200,
        患者生年月日 = 190,
        患者血液型 = 210,
        印刷日 = 40,
        印刷日和暦 = 50,
        作成日 = 20,
        作成日和暦 = 30,
        住所 = 90,
        住所２ = 100,
        診療科 = 130,
        電話番号 = 110,
        文書日 = 60,
        文書日和暦 = 70,
        文書名 = 10
    }

    public enum 文書印刷項目
    {
        内容 = 7011
    }

    public enum 病名印刷項目
    {
        病名 = 4011
    }

    public enum 診断書印刷項目
    {
        内容 = 6011
    }

    public enum 診療録印刷項目
    {
        バイタル = 1010,
        オーダー = 1031,
        診療録内容 = 1021
    }
}
