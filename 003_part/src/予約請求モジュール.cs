/*
 * Names of the claim: elements and attributes of a claim module. They cover a header with status,
 * times, admission and insurance, an appointment block, the department and ward, and repeating
 * bundles of items with codes, quantities, film details and related events. Most coded values come
 * as a pair that holds a code and the table it comes from, such as claim:code with claim:tableId.
 * 点数金額モジュール keeps a parallel set under the claimA: prefix.
 */
namespace 電子カルテ
{
    public class 予約請求モジュール
    {
        public const string 予約請求        = "claim:ClaimModule";
        public const string 請求ヘッダ情報    = "claim:information";
        public const string 請求ヘッダ情報_状態 = "claim:status";
        public const string 請求ヘッダ情報_オーダー発行日時 = "claim:oderTime";
        public const string 請求ヘッダ情報_実施予定日 = "claim:appointTime";
        public const string 請求ヘッダ情報_受付日時 = "claim:registTime";
        public const string 請求ヘッダ情報_実施日時 = "claim:performTime";
        public const string 請求ヘッダ情報_入院フラグ = "claim:admitFlag";
        public const string 請求ヘッダ情報_時間外区分 = "claim:timeClass";
        public const string 請求ヘッダ情報_使用保険ユニークID = "claim:insuranceUid";
        public const string 請求ヘッダ情報_共通医事請求コード体系名 = "claim:defaultTableId";

        public const string 予約情報括り  = "claim:appoint";
        public const string 予約        = "claim:appName";
        public const string 予約_コード   = "claim:appCode";
        public const string 予約_コードテーブル = "claim:appCodeId";
        /// <summary>
        /// 予約メモ, 診療項目メモ and 診療括りメモ all hold claim:memo. Whether a memo belongs to the appointment,
        /// an item or a bundle is therefore decided by its parent element, not by its name.
        /// </summary>
        public const string 予約メモ      = "claim:memo";

        public const string 診療実施科    = "claim:patientDepartment";
        /// <summary>
        /// 診療科情報 and 健康保険情報種別 keep the mmlDp and mmlHi prefixes. Their values are the same as
        /// 診療科情報モジュール.診療科情報 and 健康保険情報モジュール.健康保険種別.
        /// </summary>
        public const string 診療科情報    = "mmlDp:Department";
        public const string 診療実施病棟   = "claim:patientWard";
        public const string 健康保険情報種別 = "mmlHi:insuranceClass";
 
        public const string 診療括り     = "claim:bundle";
        public const string 診療括り_診療行為区分コード   = "claim:classCode";
        public const string 診療括り_診療行為区分コードテーブル = "claim:classCodeId";
        public const string 診療行為区分名   = "claim:className";
        public const string 用法        = "claim:administration";
        public const string 用法_コード     = "claim:adminCode";
        public const string 用法_コードテーブル = "claim:adminCodeId";
        public const string 用法メモ      = "claim:admMemo";

        public const string 括り番号    = "claim:bundleNumber";
        public const string 診療項目     = "claim:item";
        public const string 診療項目_診療種別区分コード    = "claim:subclassCode";
        public const string 診療項目_診療種別区分コードテーブル = "claim:subclassCodeId";
        public const string 診療項目_医事請求コード     = "claim:code";
        public const string 診療項目_医事請求コード体系名 = "claim:tableId";

        /// <summary>
        /// The second code pair, claim:aliasCode and claim:aliasTableId, sits beside the primary
        /// claim:code and claim:tableId on the same item.
        /// </summary>
        public const string 診療項目_第２医事請求コード = "claim:aliasCode";
        public const string 診療項目_第２医事請求コード体系名 = "claim:aliasTableId";
        public const string 医事請求名称   = "claim:name";
        public const string 数量       = "claim:number";
        public const string 数量_コード    = "claim:numberCode";
        public const string 数量_コードテーブル = "claim:numberCodeId";
        public const string 数量_単位     = "claim:unit";

        public const string 所要時間     = "claim:duration";

        public const string 部位       = "claim:location";
        public const string フィルムセクション = "claim:film";
        public const string フィルムサイズ    = "claim:filmSize";
        public const string フィルムサイズ_コード = "claim:sizeCode";
        public const string フィルムサイズ_コードテーブル = "claim:sizeCodeId";
        public const string フィルムサイズ_フィルム分割   = "claim:filmDivision";
        public const string フィルム枚数   = "claim:filmNumber";

        public const string 関連手技     = "claim:event";
        public const string 関連手技_開始日 = "claim:eventStart";
        public const string 関連手技_終了日 = "claim:eventEnd";

        public const string 診療項目メモ    = "claim:memo";

        public const string 診療括りメモ    = "claim:memo";
    }
}
