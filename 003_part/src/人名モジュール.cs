/*
 * Names of the mmlNm:Name element, its repCode and tableId attributes, and its family, given,
 * middle, full-name, prefix and degree parts.
 */
namespace 電子カルテ
{
    public class 人名モジュール
    {
        public const string 人名    = "mmlNm:Name";
        public const string 人名_表記法 = "mmlNm:repCode";
        public const string 人名_テーブル名 = "mmlNm:tableId";
        public const string 姓    = "mmlNm:family";
        public const string 名    = "mmlNm:given";
        public const string ミドルネーム = "mmlNm:middle";
        public const string フルネーム = "mmlNm:fullname";
        public const string 肩書き  = "mmlNm:prefix";
        public const string 学位   = "mmlNm:degree";
    }
}
