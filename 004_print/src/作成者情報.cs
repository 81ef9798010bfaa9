/*
 * Author block; every field starts empty, so unset values serialize as empty elements.
 */
using System.Xml.Serialization;
namespace 電子カルテ.print
{
	public class 作成者情報
	{
		public string 診療科コード="";
		public string 診療科="";
		public string 氏名="";
		public string 麻薬免許番号="";

		public 作成者情報()
		{
		}
	}
}
