/*
 * Set headers, and set entries that each embed one 共構_オーダ under a set name.
 */
namespace 電子カルテ
{
    public struct 共構_セットORDER
    {
        public string N01_セット名称;
        public string N02_セット表示順;
    }

    public struct 共構_セットORDER_詳細
    {
        public string N01_セット名称;
        public 共構_オーダ ORDER;
    }
}
