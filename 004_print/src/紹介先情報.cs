/*
 * Referral target block: institution, department and person name, empty by default.
 */
using System.Xml.Serialization;
namespace 電子カルテ.print
{
	public class 紹介先情報
	{
		public string 医療機関名="";
		public string 診療科="";
		public string 氏名="";

		public 紹介先情報()
		{
		}
	}
}
