/*
 * Names of the claimA: elements and attributes of an amount module, laid out like 予約請求モジュール with
 * each claim: prefix replaced by claimA:. It adds an accounting-end time, bundle totals for
 * points, amount, technique, material and drug, an inclusive flag, and per-item points and unit
 * rate. It has no reception time and no appointment block. Because the prefixes differ, a claim:
 * name never matches a claimA: element, even where the local part is the same.
 */
namespace 電子カルテ
{
    public class 点数金額モジュール
    {
        public const string 点数金額     = "claimA:ClaimAmountModule";
        public const string 点数金額ヘッダ情報  = "claimA:amountInformation";
        public const string 点数金額ヘッダ情報_状態 = "claimA:status";
        public const string 点数金額ヘッダ情報_オーダー発行日時 = "claimA:oderTime";
        public const string 点数金額ヘッダ情報_実施予定日時 = "claimA:appointTime";
        public const string 点数金額ヘッダ情報_実施日時 = "claimA:performTime";
        public const string 点数金額ヘッダ情報_会計終了日時 = "claimA:accountTime";
        public const string 点数金額ヘッダ情報_入院フラグ = "claimA:admitFlag";
        public const string 点数金額ヘッダ情報_時間外区分 = "claimA:timeClass";
        public const string 点数金額ヘッダ情報_使用保険ユニークID = "claimA:insuranceUid";
        public const string 点数金額ヘッダ情報_共通医事請求コード体系名 = "claimA:defaultTableId";

        public const string 合計請求点数   = "claimA:claimBundlePoint";
        public const string 合計請求額    = "claimA:claimBundleRate";
        public const string 手技料合計点数   = "claimA:methodPoint";
        public const string 材料料合計点数   = "claimA:materialPoint";
        public const string 薬剤料合計点数   = "claimA:drugPoint";

        public const string 包括フラグ    = "claimA:ppsClass";

        public const string 請求点数     = "claimA:claimPoint";
        public const string 明細単価     = "claimA:claimRate";

        public const string 診療実施科    = "claimA:patientDepartment";
        /// <summary>
        /// 診療科情報 and 健康保険情報種別 keep the mmlDp and mmlHi prefixes. Their values equal those in
        /// 予約請求モジュール, so these nested elements have the same names in both modules.
        /// </summary>
        public const string 診療科情報    = "mmlDp:Department";
        public const string 診療実施病棟   = "claimA:patientWard";
        public const string 健康保険情報種別 = "mmlHi:insuranceClass";
        public const string 診療括り     = "claimA:bundle";
        public const string 診療括り_診療行為区分コード   = "claimA:classCode";
        public const string 診療括り_診療行為区分コードテーブル = "claimA:classCodeId";
        public const string 診療行為区分名   = "claimA:className";
        public const string 用法        = "claimA:administration";
        public const string 用法_コード     = "claimA:adminCode";
        public const string 用法_コードテーブル = "claimA:adminCodeId";
        public const string 用法メモ      = "claimA:admMemo";

        public const string 括り番号     = "claimA:bundleNumber";
        public const string 診療項目     = "claimA:item";
        public const string 診療項目_診療種別区分コード = "claimA:subclassCode";
        public const string 診療項目_診療種別区分コードテーブル = "claimA:subclassCodeId";
        public const string 診療項目_医事請求コード     = "claimA:code";
        public const string 診療項目_医事請求コード体系名 = "claimA:tableId";

        /// <summary>
        /// claimA:aliasCode and claimA:aliasTableId give a second code and its table alongside
        /// claimA:code and claimA:tableId on the same item.
        /// </summary>
        public const string 診療項目_第２医事請求コード = "claimA:aliasCode";
        public const string 診療項目_第２医事請求コード体系名 = "claimA:aliasTableId";
        public const string 医事請求名称   = "claimA:name";
        public const string 数量       = "claimA:number";
        public const string 数量_コード    = "claimA:numberCode";
        public const string 数量_コードテーブル = "claimA:numberCodeId";
        public const string 数量_単位     = "claimA:unit";

        public const string 所要時間     = "claimA:duration";

        public const string 部位       = "claimA:location";
        public const string フィルムセクション = "claimA:film";
        public const string フィルムサイズ    = "claimA:filmSize";
        public const string フィルムサイズ_コード = "claimA:sizeCode";
        public const string フィルムサイズ_コードテーブル = "claimA:sizeCodeId";
        public const string フィルムサイズ_フィルム分割   = "claimA:filmDivision";
        public const string フィルム枚数   = "claimA:filmNumber";

        public const string 関連手技     = "claimA:event";
        public const string 関連手技_開始日 = "claimA:eventStart";
        public const string 関連手技_終了日 = "claimA:eventEnd";

        /// <summary>
        /// 診療項目メモ and 診療括りメモ both hold claimA:memo, so only the enclosing item or bundle element
        /// tells them apart.
        /// </summary>
        public const string 診療項目メモ    = "claimA:memo";

        public const string 診療括りメモ    = "claimA:memo";
    }
}
