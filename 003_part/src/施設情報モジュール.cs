/*
 * Names of the mmlFc:Facility element, its name with repCode and tableId attributes, and its
 * mmlCm:Id.
 */
namespace 電子カルテ
{
    public class 施設情報モジュール
    {
        public const string 施設情報   = "mmlFc:Facility";
        public const string 施設名称   = "mmlFc:name";
        public const string 施設名称_表記法 = "mmlFc:repCode";
        public const string 施設名称_テーブル名 = "mmlFc:tableId";
        public const string 施設ID     = "mmlCm:Id";        
    }
}
