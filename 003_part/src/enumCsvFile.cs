/*
 * Integer enums used as selectors: enumColRow picks column or row mode, enumCsvFile gives each CSV
 * file kind a numeric code grouped into ranges by hundreds and tens, and enumReadWrite picks
 * reading or writing.
 */
namespace 電子カルテ
{
    /// <summary>
    /// コンボBoxの列or行指定
    /// </summary>
    public enum enumColRow : int
    {
        /// <summary>
        /// Col is 1 and Row 2; SheetコンボBox設定 switches on these ints and attaches no editor for any
        /// other number.
        /// </summary>
        Col = 1,
        Row
    }

    /// <summary>
    /// CSVファイル項目
    /// </summary>
    public enum enumCsvFile : int
    {
        //厚医薬品
        厚医薬品 = 1,
        //厚診療行為
        厚診療行為,
        //厚特定機材
        厚特定機材,
        //厚傷病名
        厚傷病名,
        //厚修飾語
        厚修飾語,
        //厚単位
        厚単位,
        //元用法
        元用法,

        マスタ医療機関 = 101,
        マスタ利用者,
        マスタ医薬品,
        マスタ診療行為,
        マスタ特定機材,
        マスタ傷病名,
        マスタ修飾語,
        マスタ自費,
        マスタ用法,
        文言問診症状 = 111,
        文言問診病名,
        文言問診症状_詳細,
        文言問診病名_詳細,
        文言問診時期,
        文言分類病名,

        /// <summary>
        /// Continues from 文言分類病名 = 116, so セットORDER is 117 and セットORDER_詳細 is 118.
        /// </summary>
        セットORDER,
        セットORDER_詳細,
        マスタ診察 = 121,

        患者情報1 = 201,
        患者情報2,
        患者属性,
        患者連絡先,
        /// <summary>
        /// Pinned at 206, so no member has 205, and the members after it run on to 文書 at 217.
        /// </summary>
        患者保険 = 206,
        患者保険_公費,
        カルテ,
        オーダ,
        バイタル,
        サマリ,
        病名,
        病名修飾語,
        プロブレム,
        紹介状,
        診断書,
        文書,
        ペンデータ = 221,

        患者セットORDER = 231,
        患者セットORDER_詳細,

        患者情報一覧1 = 241,
        患者情報一覧2,
        患者属性一覧,
        カルテ履歴,

        オーダ保険 = 251,
        病名保険,
        オーダ予約,
        オーダ承認,
        受付 = 301,
        排他 = 302,

    }

    /// <summary>
    /// 読込or書込指定
    /// </summary>
    public enum enumReadWrite : int
    {
        Read = 1,
        Write
    }
}
