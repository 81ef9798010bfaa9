/*
 * Patient block of eight string fields, each defaulting to empty; dates and age are kept as text.
 */
using System.Xml.Serialization;
namespace 電子カルテ.print
{
	public class 患者情報
	{
		public string 患者コード="";
		public string 患者氏名="";
		public string 患者カナ氏名="";
		public string 住所="";
		public string 生年月日="";
		public string 年齢="";
		public string 性別="";
		public string 血液型="";

		public 患者情報()
		{
		}
	}
}
