/*
 * Names of the mmlDp:Department element, its name with repCode and tableId attributes, and its
 * mmlCm:Id.
 */
namespace 電子カルテ
{
    public class 診療科情報モジュール
    {
        public const string 診療科情報     = "mmlDp:Department";
        public const string 診療科名称     = "mmlDp:name";
        public const string 診療科名称_表記法 = "mmlDp:repCode";
        public const string 診療科名称_テーブル名 = "mmlDp:tableId";
        public const string 診療科ID       = "mmlCm:Id";
    }
}
