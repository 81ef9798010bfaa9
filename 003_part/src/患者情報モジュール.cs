/*
 * Names of the mmlPi:PatientModule element and everything under it: master and other ids, name,
 * birthday, sex, nationality, race, marital status, addresses, mail, phones, account and social
 * numbers, and death. Grouping and single-value elements use the mmlPi prefix. The id, name,
 * address, mail and phone entries reuse the mmlCm, mmlNm, mmlAd and mmlPh names.
 */
namespace 電子カルテ
{
    public class 患者情報モジュール
    {
        public const string 患者情報 = "mmlPi:PatientModule";

        public const string ID情報     = "mmlPi:uniqueInfo";
        public const string 主ID       = "mmlPi:masterId";
        public const string ID         = "mmlCm:Id";


        public const string その他のID = "mmlPi:otherId";
        public const string その他のID_種類 = "mmlPi:type";

        public const string 氏名括り    = "mmlPi:personName";
        public const string 氏名       = "mmlNm:Name";

        public const string 生年月日    = "mmlPi:birthday";
        public const string 性別       = "mmlPi:sex";

        public const string 国籍コード  = "mmlPi:nationality";
        public const string 国籍コード_第２国籍コード = "mmlPi:subtype";

        public const string 人種       = "mmlPi:race";
        public const string 人種_コード  = "mmlPi:raceCode";
        public const string 人種_テーブル名 = "mmlPi:raceCodeId";

        public const string 婚姻状態    = "mmlPi:marital";

        public const string 住所括り    = "mmlPi:addresses";
        public const string 住所       = "mmlAd:Address";

        /// <summary>
        /// Here the mail entry is mmlCm:mail inside mmlPi:mailAddress. 個人情報モジュール uses mmlCm:email
        /// inside mmlPsi:emailAddresses, so the two cannot share a lookup.
        /// </summary>
        public const string メールアドレス括り = "mmlPi:mailAddress";
        public const string メールアドレス    = "mmlCm:mail";

        public const string 連絡先括り   = "mmlPi:phones";
        public const string 電話番号     = "mmlPh:Phone";

        public const string 会計番号     = "mmlPi:accountNumber";
        public const string 社会番号     = "mmlPi:socialIdentification";

        public const string 死亡フラグ     = "mmlPi:death";
        public const string 死亡フラグ_死亡日時 = "mmlPi:date";


    }
}
