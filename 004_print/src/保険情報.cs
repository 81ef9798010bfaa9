/*
 * Insurance block for prescriptions; its string fields default to empty and serialize as elements
 * unless set to null.
 */
using System.Xml.Serialization;
namespace 電子カルテ.print
{
	public class 保険情報
	{
		public string 保険者番号 = "";
		public string 保険記号 = "";
		public string 保険種別 = "";
		public string 本人     = "";
		public string 公費負担者番号 = "";
		public string 公費負担受給者番号 = "";
		public string 負担率 = "";

		public 保険情報()
		{
		}
	}
}
