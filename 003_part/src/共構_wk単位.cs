/*
 * Holds a unit name and a boolean use flag; 共変.wk単位 allocates 999 of them.
 */
namespace 電子カルテ
{
    public struct 共構_wk単位
    {
        public string 名称;
        public bool 利用Flg;
    }
}
