/*
 * Gathers the element and attribute names for a document's docInfo block: security levels, access
 * rights by facility, department, licence and person, then title, ids, confirmation dates, creator
 * and external references. Names such as mml:parentId or mmlSc:facility carry a namespace prefix,
 * while bare names such as docId, uid or start do not, so a lookup must use the exact string given
 * here. Each value is const, so it is copied into any code compiled against it, and a changed
 * value reaches callers only after they are rebuilt.
 */
namespace 電子カルテ
{
    public class docInfoモジュール
    {
        public const string docInfo       = "docInfo";
        public const string docInfo_文書種類コード = "contentModuleType";
        public const string docInfo_DTDURI = "moduleVersion";

        public const string アクセス権種別括り  = "mml:securityLevel";
        public const string アクセス権       = "mml:accessRight";
        public const string アクセス権_参照権   = "permit";
        public const string アクセス権_アクセス許可開始日 = "startDate";
        public const string アクセス権_アクセス許可終了日 = "endDate";

        public const string 施設括り        = "mmlSc:facility";
        public const string 施設名         = "mmlSc:facilityName";
        public const string 施設名_施設アクセス権                     = "mmlSc:facilityCode";
        /// <summary>
        /// 施設名_施設アクセス権テーブル名, 診療科名_診療科コード名, 職種名_職種コード名 and 個人名_個人アクセス権テーブル名 all hold mmlSc:tableId,
        /// so the name alone does not show which block an attribute came from; the enclosing
        /// element does.
        /// </summary>
        public const string 施設名_施設アクセス権テーブル名           = "mmlSc:tableId";
        public const string 施設名_施設コード                         = "mmlSc:facilityId";
        public const string 施設名_施設コードのマスタ名               = "mmlSc:facilityIdType";

        public const string 診療科括り       = "mmlSc:department";
        public const string 診療科名        = "mmlSc:departmentName";
        public const string 診療科名_診療科コード                     = "mmlSc:departmentCode";
        public const string 診療科名_診療科コード名                   = "mmlSc:tableId";

        public const string 職種括り        = "mmlSc:licence";
        public const string 職種名         = "mmlSc:licenceName";
        public const string 職種名_職種コード                         = "mmlSc:licenceCode";
        public const string 職種名_職種コード名                       = "mmlSc:tableId";
        
        public const string 個人括り        = "mmlSc:person";
        public const string 個人名         = "mmlSc:personName";
        public const string 個人名_個人アクセス権                     = "mmlSc:personCode";
        public const string 個人名_個人アクセス権テーブル名           = "mmlSc:tableId";
        public const string 個人名_個人ID                             = "mmlSc:personId";
        public const string 個人名_個人IDマスタ名                     = "mmlSc:personIdType";
        
        public const string 文書タイトル    = "title";
        public const string 文書ID        = "docId";
        public const string 文書ユニークID   = "uid";
        public const string 関連親文書ID    = "mml:parentId";
        public const string 関連親文書ID_関連種別 = "relation";

        public const string グループID      = "mml:groupId";
        public const string グループID_モジュールグループ種別 = "groupClass";

        public const string カルテ電子保存確定日 = "confirmDate";
        public const string カルテ電子保存確定日_時系列開始日時    = "start";
        public const string カルテ電子保存確定日_時系列終了日時    = "end";
        public const string カルテ電子保存確定日_修正時初回確定日時 = "firstConfirmDate";
        public const string カルテ電子保存確定日_診療イベント発生日時 = "eventDate";
        
        /// <summary>
        /// 作成者情報 holds the same value as ヘッダ情報モジュール.作成者情報 and 作成者情報モジュール.作成者.
        /// </summary>
        public const string 作成者情報      = "mmlCi:CreatorInfo";
        public const string 外部参照情報括り  = "mml:extRefs";
        public const string 外部参照        = "mmlCm:extRef";
        public const string 記載内容       = "content";
    }
}
