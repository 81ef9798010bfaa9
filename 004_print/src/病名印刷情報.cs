/*
 * Holds the data for a disease-name print: document, organization, author and patient blocks, plus
 * a list of disease entries of five string fields each. 保存 writes the whole graph to an XML file.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
namespace 電子カルテ.print
{
	[XmlRoot("",IsNullable=false)]
	public class 病名印刷情報
	{
		public 文書情報 文書=null;
		public 組織情報 組織=null;
		public 作成者情報 作成者=null;
		public 患者情報 患者=null;
		
		/// <summary>
		/// XmlArray writes the collection under one 病名 element, with a 病名情報 child per entry.
		/// </summary>
		[XmlArray]
		public 病名情報リスト 病名=null;

		public 病名印刷情報()
		{
			文書 = new 文書情報();
			組織 = new 組織情報();
			作成者 = new 作成者情報();
			患者 = new 患者情報();
			病名 = new 病名情報リスト();
		}
		static public void 保存(string fnm,病名印刷情報 data)
		{
			FileStream fs=new FileStream(fnm,FileMode.Create);
			XmlTextWriter xtw=new XmlTextWriter(fs, Encoding.Default);
			XmlSerializer xml=new XmlSerializer(data.GetType());
			xml.Serialize(xtw,data);
			xtw.Close();
			fs.Close();
		}
	}

	public class 病名情報
	{
		public string 病名="";
		public string 疑い="";
		public string 開始日="";
		public string 終了日="";
		public string 転帰="";

		public 病名情報()
		{
		}
	}

	/// <summary>
	/// Backed by an ArrayList; the indexer and Add are what let XmlSerializer treat it as a list.
	/// </summary>
	public class 病名情報リスト : ICollection
	{
		ArrayList 病名リスト=new ArrayList();

		public 病名情報リスト()
		{

		}

		public 病名情報 this[int index]
		{
			get
			{
				return (病名リスト[index] as 病名情報);
			}
		}

		public void CopyTo(Array a,int index)
		{
			病名リスト.CopyTo(a,index);
		}

		public int Count
		{
			get
			{
				return 病名リスト.Count;
			}
		}

		public object SyncRoot
		{
			get
			{
				return this;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return 病名リスト.GetEnumerator();
		}

		public void Add(病名情報 病名)
		{
			病名リスト.Add(病名);
		}
	}

}
