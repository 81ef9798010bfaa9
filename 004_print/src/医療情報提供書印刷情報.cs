/*
 * Defines the shared date-unit suffix defaults and the print data for a medical information
 * letter, saved to XML by 保存: sender blocks, the referral target and five rich-text sections.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace 電子カルテ.print
{
	/// <summary>
	/// 文書情報 and 診療情報 copy these static values into instance fields when constructed, so changing
	/// them affects only objects created afterwards.
	/// </summary>
	public class 印刷共通定数
	{
		public 印刷共通定数()
		{
		}
		public static string 年表記 = "年";
		public static string 月表記 = "月";
		public static string 日表記 = "日";
		public static string 時表記 = "時";
		public static string 分表記 = "分";
		public static string 秒表記 = "秒";
	}

	[XmlRoot("",IsNullable=false)]
	public class 医療情報提供書印刷情報
	{
		public 文書情報 文書=null;
		public 組織情報 組織=null;
		public 作成者情報 作成者=null;
		public 患者情報 患者=null;
		public 紹介先情報 紹介先=null;
		public 文書内容 主訴=null;
		public 文書内容 目的=null;
		public 文書内容 症状=null;
		public 文書内容 処方=null;
		public 文書内容 コメント=null;

		public 医療情報提供書印刷情報()
		{
			文書 = new 文書情報();
			組織 = new 組織情報();
			作成者 = new 作成者情報();
			患者 = new 患者情報();
			紹介先 = new 紹介先情報();
			主訴 = new 文書内容();
			目的 = new 文書内容();
			症状 = new 文書内容();
			処方 = new 文書内容();
			コメント = new 文書内容();
		}
		static public void 保存(string fnm,医療情報提供書印刷情報 data)
		{
			FileStream fs=new FileStream(fnm,FileMode.Create);
			XmlTextWriter xtw=new XmlTextWriter(fs, Encoding.Default);
			XmlSerializer xml=new XmlSerializer(data.GetType());
			xml.Serialize(xtw,data);
			xtw.Close();
			fs.Close();
		}
	}
}
