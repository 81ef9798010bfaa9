/*
 * Holds the data for a medical-record print: document, organization, author, patient and visit
 * blocks, a list of physical findings, the record body as rich text, and the order list. It also
 * defines the findings entry, whose fields are all strings, and its typed collection, which
 * バイタル履歴印刷情報 reuses.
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
	public class 診療録印刷情報
	{
		public 文書情報 文書=null;
		public 組織情報 組織=null;
		public 作成者情報 作成者=null;
		public 患者情報 患者=null;
		public 診療情報 診療=null;
		[XmlArray]
		public 身体所見情報リスト 身体所見=null;
		public 文書内容 診療録内容=null;
		[XmlArray]
		public 用法情報リスト オーダー=null;


		public 診療録印刷情報()
		{
			文書 = new 文書情報();
			組織 = new 組織情報();
			作成者 = new 作成者情報();
			患者 = new 患者情報();
			診療 = new 診療情報();
			身体所見 = new 身体所見情報リスト();
			診療録内容 = new 文書内容();
			オーダー = new 用法情報リスト();
		}
		static public void 保存(string fnm,診療録印刷情報 data)
		{
			FileStream fs=new FileStream(fnm,FileMode.Create);
			XmlTextWriter xtw=new XmlTextWriter(fs, Encoding.Default);
			XmlSerializer xml=new XmlSerializer(data.GetType());
			xml.Serialize(xtw,data);
			xtw.Close();
			fs.Close();
		}
	}

	/// <summary>
	/// Every value is stored as text; nothing here computes BMI from 身長 and 体重.
	/// </summary>
	public class 身体所見情報
	{
		public string 受診日時="";
		public string 測定時刻="";
		public string 体温="";
		public string 脈拍="";
		public string 左SP="";
		public string 左DP="";
		public string 右SP="";
		public string 右DP="";
		public string 身長="";
		public string 体重="";
		public string BMI="";
		public 身体所見情報()
		{
		}
	}

	/// <summary>
	/// Follows the same ArrayList-backed pattern as the other lists: Count, the int indexer and Add
	/// let XmlSerializer write and read the entries.
	/// </summary>
	public class 身体所見情報リスト : ICollection
	{
		ArrayList 身体所見リスト=new ArrayList();

		public 身体所見情報リスト()
		{

		}

		public 身体所見情報 this[int index]
		{
			get
			{
				return (身体所見リスト[index] as 身体所見情報);
			}
		}

		public void CopyTo(Array a,int index)
		{
			身体所見リスト.CopyTo(a,index);
		}

		public int Count
		{
			get
			{
				return 身体所見リスト.Count;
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
			return 身体所見リスト.GetEnumerator();
		}

		public void Add(身体所見情報 身体所見)
		{
			身体所見リスト.Add(身体所見);
		}
	}

}
