/*
 * Names of the mmlHi:HealthInsuranceModule element and its contents. They cover insurance class
 * and numbers, the insured person, continued diseases, issue and expiry dates, payment ratios,
 * insurer and workplace details, and public-expense items. Person, address, phone and facility
 * entries reuse the values of 人名モジュール, 住所モジュール, 電話番号モジュール and 施設情報モジュール.
 */
namespace 電子カルテ
{
    public class 健康保険情報モジュール
    {
        public const string 健康保険情報     = "mmlHi:HealthInsuranceModule";
        public const string 健康保険情報_国タイプ = "mmlHi:countryType";
        public const string 健康保険種別     = "mmlHi:insuranceClass";
        public const string 健康保険種別_コード = "mmlHi:ClassCode";
        public const string 健康保険種別_テーブル名 = "mmlHi:tableId";
        public const string 健康保険者番号    = "mmlHi:insuranceNumber";
        public const string 被保険者ID      = "mmlHi:clientId";
        /// <summary> 被保険者の識別に利用します。 </summary>
        public const string 被保険者記号     = "mmlHi:group";
        public const string 被保険者番号     = "mmlHi:number";
        public const string 本人家族区分     = "mmlHi:familyClass";

        /// <summary> 被保険者情報 </summary>
        public const string 被保険者情報     = "mmlHi:clientInfo";
        public const string 被保険者氏名括り   = "mmlHi:personName";
        public const string 氏名          = "mmlNm:Name";
        public const string 被保険者住所括り   = "mmlHi:addresses";
        public const string 住所          = "mmlAd:Address";
        public const string 被保険者電話番号括り = "mmlHi:phones";
        public const string 電話番号        = "mmlPh:Phone";

        public const string 継続疾患括り     = "mmlHi:continuedDiseases";
        public const string 継続疾患名      = "mmlHi:diseases";

        public const string 交付年月日      = "mmlHi:startDate";
        public const string 交付有効期限     = "mmlHi:expiredDate";
        public const string 入院時の負担率    = "mmlHi:paymentInRatio";
        public const string 外来時の負担率    = "mmlHi:paymentOutRatio";

        /// <summary> 保険者情報 </summary>
        public const string 保険者情報      = "mmlHi:insuredInfo";
        public const string 施設情報括り     = "mmlHi:facility";
        public const string 施設情報       = "mmlFc:Facility";
        /// <summary>
        /// 被保険者住所括り, 保険者住所括り and 事業所住所括り all hold mmlHi:addresses, and the three phone groupings
        /// all hold mmlHi:phones. The insured, insurer and workplace copies are therefore told
        /// apart only by their enclosing clientInfo, insuredInfo or workInfo element.
        /// </summary>
        public const string 保険者住所括り    = "mmlHi:addresses";
        public const string 保険者電話番号括り  = "mmlHi:phones";

        /// <summary> 被保険者の所属する事業所情報 </summary>
        public const string 被保険者の所属する事業所情報 = "mmlHi:workInfo";
        /// <summary>
        /// 事業所情報括り repeats the value of 施設情報括り, mmlHi:facility, so the parent element again decides
        /// which one is meant.
        /// </summary>
        public const string 事業所情報括り   = "mmlHi:facility";
        public const string 事業所住所括り   = "mmlHi:addresses";
        public const string 事業所電話番号括り = "mmlHi:phones";

        /// <summary> 公費負担医療情報 </summary>
        public const string 公費負担医療情報括り = "mmlHi:publicInsurance";
        public const string 公費負担       = "mmlHi:publicInsuranceItem";
        public const string 公費負担_優先度  = "mmlHi:priority";
        public const string 公費負担名称    = "mmlHi:providerName";

        public const string 負担者番号     = "mmlHi:provider";
        public const string 受給者番号     = "mmlHi:recipient";
        /// <summary>
        /// 開始日 and 有効期限 hold the same values as 交付年月日 and 交付有効期限, mmlHi:startDate and
        /// mmlHi:expiredDate; here they appear inside a public-expense item.
        /// </summary>
        public const string 開始日        = "mmlHi:startDate";
        public const string 有効期限      = "mmlHi:expiredDate";
        public const string 負担         = "mmlHi:paymentRatio";
        /// <summary>金額の場合は、金額を表わせる最上位桁が４桁、且つ、100,000,000を超えない事。</summary>
        public const string 負担_率または金 = "mmlHi:ratioType";
    }
}
