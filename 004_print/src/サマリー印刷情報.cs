/*
 * Holds the data for a summary print and saves it as an XML file: document, organization, author
 * and patient blocks, plus two rich-text bodies, one for problems and one for the summary.
 */
using System.IO;
using System.Xml.Serialization;

namespace 電子カルテ.print
{
	[XmlRoot("",IsNullable=false)]
	public class サマリー印刷情報
	{
		public 文書情報 文書=null;
		public 組織情報 組織=null;
		public 作成者情報 作成者=null;
		public 患者情報 患者=null;
		public 文書内容 プロブレム=null;
		public 文書内容 サマリー=null;

		public サマリー印刷情報()
		{
			文書 = new 文書情報();
			組織 = new 組織情報();
			作成者 = new 作成者情報();
			患者 = new 患者情報();
			プロブレム = new 文書内容();
			サマリー = new 文書内容();
		}
		static public void 保存(string fnm,サマリー印刷情報 data)
		{
			// FileMode.Create truncates any existing file at fnm.
			System.IO.FileStream fs=new System.IO.FileStream(fnm,System.IO.FileMode.Create);
			System.Xml.XmlTextWriter xtw=new System.Xml.XmlTextWriter(fs,System.Text.Encoding.Default);
			System.Xml.Serialization.XmlSerializer xml=new System.Xml.Serialization.XmlSerializer(data.GetType());
			xml.Serialize(xtw,data);
			xtw.Close();
			fs.Close();
		}
	}
}
