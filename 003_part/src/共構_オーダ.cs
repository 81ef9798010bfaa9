/*
 * One order line held as 31 string fields numbered N01 to N31, from patient ID and karte number
 * through codes, dosage, insurance and flags, plus two wk-prefixed fields outside that numbering.
 * Quantities, amounts and timestamps are text too, so readers parse them as needed; 共構_セットORDER_詳細
 * embeds one of these as ORDER.
 */
namespace 電子カルテ
{
    public struct 共構_オーダ
    {
        public string N01_患者ID;
        public string N02_カルテNO;
        public string N03_表示順;
        public string N04_コード;
        public string N05_区分;
        public string N06_混剤区分番号;
        public string N07_金額1_現金額;
        public string N08_定期フラグ;
        public string N09_厚生;
        public string N10_名称;
        public string N11_単位_コード;
        public string N12_単位;
        public string N13_麻毒;
        public string N14_数量;
        public string N15_回数;
        public string N16_用法コード;
        public string N17_用法;
        public string N18_用法コメント;
        public string N19_コメント;
        public string N20_院内外;
        public string N21_粉末化;
        public string N22_混剤;
        public string N23_保険;
        public string N24_グループ番号;
        public string N25_データ変更日時;
        public string N26_データ変更者ID;
        public string N27_数量フラグ;
        public string N28_上限値;
        public string N29_下限値;
        public string N30_包括フラグ;
        public string N31_日数フラグ;
        public string wk使用量;
        public string wk日数回数;
    }
}
