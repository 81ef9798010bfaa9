/*
 * Names of the elements under MmlHeader: the creator, the master patient id, the table-of-contents
 * items and the per-document docInfo fields.
 */
namespace 電子カルテ
{
    public class ヘッダ情報モジュール
    {
        public const string ヘッダ情報       = "MmlHeader";
        public const string 作成者情報       = "mmlCi:CreatorInfo";
        public const string 患者主ID       = "masterId";
        public const string ID            = "mmlCm:Id";
        public const string DTDリスト括り    = "mml:toc";
        public const string DTDリスト     = "mml:tocItem";
        public const string 文書のヘッダ情報   = "docInfo";
        public const string 文書のヘッダ情報_種類コード = "contentModuleType";
        public const string 文書タイトル    = "title";
        public const string 文書ユニークID   = "uid";        
        /// <summary>
        /// parentId here and extRefs below have no mml: prefix, unlike 関連親文書ID and 外部参照情報括り in
        /// docInfoモジュール, so the two sets do not match the same names.
        /// </summary>
        public const string 関連親文書ID    = "parentId";
        public const string カルテ電子保存確定日 = "confirmDate";
        public const string 外部参照情報括り  = "extRefs";
        public const string 外部参照        = "mmlCm:extRef";
        public const string 記載内容       = "content";
    }
}
