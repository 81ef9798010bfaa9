/*
 * Collects everything printed on an order sheet into one object graph and writes it as XML. The
 * constructor fills every block with an empty instance, so serialization emits each element before
 * any value is set.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
namespace 電子カルテ.print
{
	[XmlRoot("",IsNullable=false)]
	public class オーダー印刷情報
	{
		public 文書情報 文書=null;
		public 組織情報 組織=null;
		public 作成者情報 作成者=null;
		public 患者情報 患者=null;
		public 診療情報 診療=null;

		[XmlArray]
		public 用法情報リスト 内容=null;

		public オーダー印刷情報()
		{
			文書 = new 文書情報();
			組織 = new 組織情報();
			作成者 = new 作成者情報();
			患者 = new 患者情報();
			診療 = new 診療情報();
			内容 = new 用法情報リスト();
		}
		static public void 保存(string fnm,オーダー印刷情報 data)
		{
			FileStream fs=new FileStream(fnm,FileMode.Create);
			XmlTextWriter xtw=new XmlTextWriter(fs, Encoding.Default);
			// typeof fixes the serialized type here, where the other print classes use
			// data.GetType().
			XmlSerializer xml=new XmlSerializer(typeof(オーダー印刷情報));
			xml.Serialize(xtw,data);
			xtw.Close();
			fs.Close();
		}
	}
}
