/*
 * One problem-list entry: seven string fields with ID, patient, text, karte number, order and
 * change stamps.
 */
namespace 電子カルテ
{
    public struct 共構_プロブレム
    {
        public string N01_プロブレムID;
        public string N02_患者ID;
        public string N03_プロブレム;
        public string N04_カルテNO;
        public string N06_表示順;
        public string N07_データ変更日時;
        public string N08_データ変更者ID;
    }
}
