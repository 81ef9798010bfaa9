/*
 * Names of the mmlRd:RegisteredDiagnosisModule element and its contents: the diagnosis with its
 * code and system, the list of name parts, categories, start and end dates, outcome, first
 * encounter date and the related insurance uid.
 */
namespace 電子カルテ
{
    public class 診断履歴情報モジュール
    {
        public const string 診断履歴情報   = "mmlRd:RegisteredDiagnosisModule";
        public const string 疾患名       = "mmlRd:diagnosis";

        /// <summary>●幹病名には「コード」がある。 </summary>
        public const string 疾患名_コード  = "mmlRd:code";
        public const string 疾患名_コード体系名 = "mmlRd:system";
        public const string 幹病名や修飾語   = "mmlRd:diagnosisContents";
        public const string 病名繰り返し    = "mmlRd:dxItem";
        public const string 疾患要素名     = "mmlRd:name";
        /// <summary>
        /// 疾患要素名_コード and 疾患要素名_システム repeat the mmlRd:code and mmlRd:system values used for 疾患名, so
        /// the parent element decides which code is read.
        /// </summary>
        public const string 疾患要素名_コード = "mmlRd:code";
        public const string 疾患要素名_システム  = "mmlRd:system";

        public const string 分類名括り     = "mmlRd:categories";
        public const string 分類名       = "mmlRd:category";
        public const string 分類名_種類コード = "mmlRd:tableId";

        public const string 疾患開始日     = "mmlRd:startDate";
        public const string 疾患終了日     = "mmlRd:endDate";
        public const string 転帰         = "mmlRd:outcome";

        public const string 疾患初診日     = "mmlRd:firstEncounterDate";
        public const string 健康保険情報   = "mmlRd:relatedHealthInsurance";
        public const string 健康保険情報_関連保険ユニークID = "mmlRd:uid";
    }
}
