/*
 * Holds one prescription print, saved to XML by 保存: document, patient, author, organization and
 * insurance blocks, free-text 備考 and 使用日, a date flag, and a list of usage entries with their
 * drugs.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
namespace 電子カルテ.print
{
	[XmlRoot("",IsNullable=false)]
	public class 処方箋印刷情報
	{
		public 文書情報 文書 = null;
		public 患者情報 患者 = null;
		public 作成者情報 作成者 = null;
		public 組織情報 組織 = null;
		public 処方情報 処方 = null;
		public 保険情報 保険 = null;
		public string 備考 = null;
		public string 使用日 = null;
		public bool 日付フラグ = false;

		[XmlArray]
		public 用法情報リスト オーダー = null;

		/// <summary>
		/// 処方 is not created here, so it stays null and is left out of the XML unless the caller
		/// assigns it.
		/// </summary>
		public 処方箋印刷情報()
		{
			文書 = new 文書情報();
			患者 = new 患者情報();
			作成者 = new 作成者情報();
			組織 = new 組織情報();
			保険 = new 保険情報();
			備考 = "";
			使用日 = "";
			日付フラグ = false;
			オーダー = new 用法情報リスト();
		}
		static public void 保存(string fnm,処方箋印刷情報 data)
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
