/*
 * Names of the mmlAd:Address element, its repCode, addressClass and tableId attributes, and its
 * child parts, from a single full address down to prefecture, city, town, house number, zip and
 * country code.
 */
namespace 電子カルテ
{
    public class 住所モジュール
    {  
        public const string 住所       = "mmlAd:Address";
        public const string 住所_表記法 = "mmlAd:repCode";
        public const string 住所_種類コード = "mmlAd:addressClass";
        public const string 住所_テーブル名 = "mmlAd:tableId";
        public const string 一連住所   = "mmlAd:full";
        public const string 都道府県   = "mmlAd:prefecture";
        public const string 市区郡     = "mmlAd:city";
        public const string 町村      = "mmlAd:town";
        public const string 番地      = "mmlAd:homeNumber";
        public const string 郵便番号   = "mmlAd:zip";
        public const string 国コード   = "mmlAd:coutryCode";
    }
}
