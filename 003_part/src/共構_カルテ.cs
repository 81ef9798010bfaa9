/*
 * Three string-only record types: a karte entry with its order flags, body measures and display
 * fields, a vital-signs reading, and a patient summary. Each begins with N01_患者ID, and the
 * N-number prefixes have gaps, so a prefix does not give the field's position.
 */
namespace 電子カルテ
{
    public struct 共構_カルテ
    {
        public string N01_患者ID;
        public string N02_カルテNO;
        public string N03_修正NO;
        public string N04_受診日;
        public string N05_診療科;
        public string N06_医師ID;
        public string N07_SOAP;
        public string N11_身長;
        public string N12_体重;
        public string N13_BMI;
        /// <summary>
        /// The order and document flags are strings, not bools, so their meaning depends on the
        /// text that writers store.
        /// </summary>
        public string N14_ORDER診療フラグ;
        public string N15_ORDER薬フラグ;
        public string N16_ORDER注射フラグ;
        public string N17_ORDERその他フラグ;
        public string N18_ORDER検査フラグ;
        public string N20_紹介状フラグ;
        public string N21_検査画像フラグ;
        public string N25_データ変更日時;
        public string N26_データ変更者ID;
        public string N27_医師名;
        public string N28_患者名;
        public string N29_性別;
        public string N30_生年月日;
        public string N31_血液型;
        public string N32_血液型_Rh;
        public string N41_診療状態;
        public string N42_承認フラグ;
        public string N51_病名;
        public string N52_診察内容;
    }

    /// <summary>
    /// The numbering jumps from N02 to N04.
    /// </summary>
    public struct 共構_バイタル
    {
        public string N01_患者ID;
        public string N02_カルテNO;
        public string N04_バイタル時刻;
        public string N05_体温;
        public string N06_脈拍;
        public string N07_左SP;
        public string N08_左DP;
        public string N09_右SP;
        public string N10_右DP;
        public string N11_データ変更日時;
        public string N12_データ変更者ID;
    }

    public struct 共構_サマリ
    {
        public string N01_患者ID;
        public string N02_サマリ;
        public string N03_サマリ日付;
        public string N04_サマリGO日付;
        public string N05_データ変更日時;
        public string N06_データ変更者ID;
    }
}
