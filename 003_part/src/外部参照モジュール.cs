/*
 * Names of the mmlCm:extRef element and its content type, medical role, title and href attributes.
 */
namespace 電子カルテ
{
    public class 外部参照モジュール
    {
        public const string 外部参照     = "mmlCm:extRef";
        public const string 外部参照_種類コード = "mmlCm:contentType";
        public const string 外部参照_詳細種別  = "mmlCm:medicalRole";
        public const string 外部参照_タイトル  = "mmlCm:title";
        public const string 外部参照_所在   = "mmlCm:href";
    }
}
