/*
 * Names of the mmlCm:Id element and its attributes. The same mmlCm:Id value recurs in the patient,
 * facility, department and header name sets.
 */
namespace 電子カルテ
{
    public class IDモジュール
    {
        public const string ID                = "mmlCm:Id";
        public const string ID_タイプ            = "mmlCm:type";
        public const string ID_テーブル名         = "mmlCm:tableId";
        public const string ID_チェックディジット    = "mmlCm:checkDigit";
        public const string ID_チェックディジット方式 = "mmlCm:checkDigitSchema";
    }
}
