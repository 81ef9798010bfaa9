/*
 * Ten string fields holding an order group number with insurer, beneficiary and payer numbers and
 * change stamps.
 */
namespace 電子カルテ
{
    public struct 共構_オーダ保険
    {
        public string N01_グループ番号;
        public string N02_健康保険者番号;
        public string N03_被保険者記号;
        public string N04_被保険者番号;
        public string N05_負担者番号;
        public string N06_受給者番号;
        public string N07_ID;
        public string N08_uid;
        public string N09_データ変更日時;
        public string N10_データ変更者ID;
    }
}
