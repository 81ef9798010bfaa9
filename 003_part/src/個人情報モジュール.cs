/*
 * Names used inside mmlPsi:PersonalizedInfo. The grouping elements keep the mmlPsi prefix. The
 * items they wrap reuse values such as mmlNm:Name, mmlAd:Address and mmlPh:Phone, so they match
 * 人名モジュール, 住所モジュール and 電話番号モジュール.
 */
namespace 電子カルテ
{
    public class 個人情報モジュール
    {
        public const string 個人情報         = "mmlPsi:PersonalizedInfo";
        public const string 個人ID          = "mmlCm:Id";

        public const string 氏名括り        = "mmlPsi:personName";
        public const string 氏名           = "mmlNm:Name";
        public const string 施設           = "mmlFc:Facility";
        public const string 診療科          = "mmlDp:Department";


        public const string 住所括り        = "mmlPsi:addresses";
        public const string 住所           = "mmlAd:Address";
        public const string メールアドレス括り = "mmlPsi:emailAddresses";
        public const string メールアドレス   = "mmlCm:email";

        public const string 連絡先括り       = "mmlPsi:phones";
        public const string 電話番号        = "mmlPh:Phone";
    }
}
