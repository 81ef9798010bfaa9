/*
 * Defines the print data for a vital-sign history, with patient, author, organization, visit and
 * document blocks and a list of physical findings. It also defines a typed list of such history
 * objects; 保存 serializes one history object to XML.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

namespace 電子カルテ.print
{
	/// <summary>
	/// Wraps an ArrayList; XmlSerializer accepts an ICollection only with an int indexer and an Add
	/// method, which this class supplies.
	/// </summary>
	public class バイタル情報リスト : ICollection
	{
		ArrayList バイタルリスト=new ArrayList();

		public バイタル情報リスト()
		{

		}

		public バイタル履歴印刷情報 this[int index]
		{
			get
			{
				return (バイタルリスト[index] as バイタル履歴印刷情報);
			}
		}

		public void CopyTo(Array a,int index)
		{
			バイタルリスト.CopyTo(a,index);
		}

		public int Count
		{
			get
			{
				return バイタルリスト.Count;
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
			return バイタルリスト.GetEnumerator();
		}

		public void Add(バイタル履歴印刷情報 バイタル)
		{
			バイタルリスト.Add(バイタル);
		}
	}

	[XmlRoot("",IsNullable=false)]
	public class バイタル履歴印刷情報
	{
		public 患者情報 患者=null;
		/// <summary>
		/// Serialized as the element 作成人, not 作成者 as in the other print classes.
		/// </summary>
		public 作成者情報 作成人=null;
		public 組織情報 組織=null;
		public 診療情報 診療=null;
		public 文書情報 文書=null;

		[XmlArray]
		public 身体所見情報リスト 身体所見=null;

		public バイタル履歴印刷情報()
		{
			患者=new 患者情報();
			作成人=new 作成者情報();
			組織=new 組織情報();
			診療=new 診療情報();
			文書=new 文書情報();
			身体所見=new 身体所見情報リスト();
		}
		static public void 保存(string fnm,バイタル履歴印刷情報 data)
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
