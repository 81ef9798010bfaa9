/*
 * Plain value-type records for CLAIM billing and for MML patient, insurance and diagnosis data.
 * They nest so that 共構_CLAIM点数金額 holds a header, a 予約情報 with two department records, and an array
 * of 診療括り, each with its own array of item sections. Every scalar field is a string, so points,
 * amounts, dates and flags stay text and any parsing falls to the code that reads them. The 必須_
 * prefix is only part of a name; nothing here checks that such a field is set.
 */
namespace 電子カルテ
{
    public struct 共構_CLAIM請求ヘッダ情報
    {
        public string 状態;
        public string オーダー発行日時;
        public string 実施予定日時;
        public string 受付日時;
        public string 実施日時;
        public string 入院外来区分;
        public string 時間外区分;
    }

    public struct 共構_CLAIM診療科情報
    {
        public string 必須_診療科名称;
        public string 診療科ID;
    }

    /// <summary>
    /// Both members use 共構_CLAIM診療科情報, so the executing department and the ward carry the same name
    /// and ID pair.
    /// </summary>
    public struct 共構_CLAIM予約情報
    {
        public 共構_CLAIM診療科情報 診療実施科;
        public 共構_CLAIM診療科情報 診療実施病棟;
    }

    public struct 共構_CLAIM診療括り
    {
        public string 必須_診療行為区分コード;
        public string 必須_合計請求点数;
        public string 必須_合計請求額;
        /// <summary>
        /// This array is null in a default instance, and copying the struct copies only the
        /// reference, so both copies share one item array.
        /// </summary>
        public 共構_CLAIM診療項目セクション[] アイテム;
        public string 診療行為区分名称;
        public string 用法ID;
        public string 用法;
        public string 用法コメント;
        public string 回数_日数;
        public string 手技料合計点数;
        public string 材料料合計点数;
        public string 薬剤料合計点数;
        public string 包括区分包括フラグ;
    }

    public struct 共構_CLAIM診療項目セクション
    {
        public string 必須_医事コード;
        public string 必須_医事請求名称;
        public string 必須_明細単価;
        public string 名称;
        public string 数量;
        public string 所要時間;
        public string 請求点数;
    }

    public struct 共構_CLAIM予約請求
    {
        public string 必須_アクセス権限;
        public 共構_CLAIM請求ヘッダ情報 請求ヘッダ;
        public 共構_CLAIM予約情報 予約情報;
    }

    /// <summary>
    /// Repeats the fields of 共構_CLAIM予約請求 and adds a patient ID and the 診療括り array; the two structs
    /// share no base type.
    /// </summary>
    public struct 共構_CLAIM点数金額
    {
        public string 必須_アクセス権限;
        public string 必須_患者ID;
        public 共構_CLAIM請求ヘッダ情報 請求ヘッダ;
        public 共構_CLAIM予約情報 予約情報;
        public 共構_CLAIM診療括り[] 診療括り;
    }

    public struct 共構_CLAIMフィルムセクション
    {
        public string フィルムコード;
        public string フィルム名称;
        public string フィルムサイズ;
        public string フィルム枚数;
    }

    public struct 共構_CLAIM部位
    {
        public string 部位;
    }

    public struct 共構_MMLヘッダ
    {
        public string 必須_作成者ID;
        public string 必須_作成者氏名;
        public string 必須_資格;
        public string 必須_患者ID;
    }

    public struct 共構_MML保険
    {
        public string 必須_ID;
        public string 必須_アクセス権限;
        public string 必須_健康保険者番号;
        public string 必須_被保険者記号;
        public string 必須_被保険者番号;
        public string 必須_本人家族区分;
        public string 必須_開始日_交付年月日;
        public string 必須_有効期限;

        public string 被保険者情報_氏名;
        public string 健康保種別;
        public string 入院時負担率;
        public string 外来時負担率;
        public string uid;
        /// <summary>
        /// Both arrays are null until assigned, so a reader has to check them before iterating.
        /// </summary>
        public 共構_MML継続疾患[] 継続疾患;
        public 共構_MML公費負担医療[] 公費負担医療;
    }

    public struct 共構_MML公費負担医療
    {
        public string 必須_ID;
        public string 必須_公費負担優先順位;
        public string 必須_負担者番号;
        public string 必須_受給者番号;
        public string 必須_開始日;
        public string 必須_有効期限;

        public string 公費負担名称;
        public string 負担率_負担金;
    }

    public struct 共構_MML患者
    {
        public string 必須_アクセス権限;
        public string 必須_ID;
        public string 必須_氏名;
        public string 必須_生年月日;
        public string 必須_性別;
        public 共構_MML連絡先_住所[] 住所;
        public 共構_MML連絡先_電話番号[] 電話番号;
        /// <summary>
        /// Unlike 住所 and 電話番号, e-mail addresses are bare strings with no type field.
        /// </summary>
        public string[] メール;
       
        public string 国籍コード;
        public string 婚姻状態;
        public string 会計番号;
        public string 氏名カナ;
        public string 社会番号;
        public string 死亡フラグ;
    }

    public struct 共構_MML継続疾患
    {
        public string 必須_継続適応疾患名;
    }

    public struct 共構_MML診断名分類
    {
        public string 必須_分類名;
    }

    public struct 共構_MML診断履歴
    {
        public string 必須_アクセス権限;
        public string 必須_疾患名;
        public string 疾患開始日;
        public string 疾患終了日;
        public string 転帰;
        public string 疾患初診日;
    }

    public struct 共構_MML連絡先_住所
    {
        public string 必須_住所;
        public string 郵便番号;
    }

    public struct 共構_MML連絡先_電話番号
    {
        public string 必須_電話番号;
        public string 種別;
    }

}
