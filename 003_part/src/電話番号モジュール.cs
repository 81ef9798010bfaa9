/*
 * Names of the mmlPh:Phone element, its telEquipType attribute, and its parts: area, city, number,
 * extension, a single full number, country code and memo.
 */
namespace 電子カルテ
{
    public class 電話番号モジュール
    {
        public const string 電話番号       = "mmlPh:Phone";
        public const string 電話番号_種類コード = "mmlPh:telEquipType";
        public const string 市外局番      = "mmlPh:area";
        public const string 局番         = "mmlPh:city";
        public const string 加入番号      = "mmlPh:number";
        public const string 内線番号      = "mmlPh:extension";
        public const string 一連電話番号   = "mmlPh:full";
        public const string 国番号       = "mmlPh:country";
        public const string メモ        = "mmlPh:memo";
    }
}
