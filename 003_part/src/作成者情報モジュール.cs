/*
 * Names of the mmlCi:CreatorInfo element, its personalized-info child and the creator licence with
 * its tableId attribute.
 */
namespace 電子カルテ
{
    public class 作成者情報モジュール
    {
        public const string 作成者       = "mmlCi:CreatorInfo";
        public const string 作成者個人情報 = "mmlPsi:PersonalizedInfo";
        public const string 生成者資格    = "mmlCi:creatorLisence";
        public const string 生成者資格_テーブル名 = "mmlCi:tableId";
    }
}
