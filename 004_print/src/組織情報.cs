/*
 * Organization block; all seven fields, including two address lines, are strings defaulting to
 * empty.
 */
using System.Xml.Serialization;
namespace 電子カルテ.print
{
	public class 組織情報
	{
		public string 組織コード="";
		public string 組織名="";
		public string 郵便番号="";
		public string 住所="";
		public string 住所2="";
		public string 電話番号="";
		public string FAX番号="";
		
		public 組織情報()
		{
		}
	}
}
