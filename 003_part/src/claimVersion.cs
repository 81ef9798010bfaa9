/*
 * Version strings 2.3 and 3.0, kept as text rather than as numbers.
 */
namespace 電子カルテ
{
    public class claimVersion
    {
        public const string v23 = "2.3";
        public const string v30 = "3.0";
    }
}
