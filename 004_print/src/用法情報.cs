/*
 * Defines a usage entry and the typed list of such entries used by the order and prescription
 * prints. 用法, 日数 and コメント become XML attributes, and the entry's drugs form a nested list.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
namespace 電子カルテ.print
{
	public class 用法情報
	{
		/// <summary>
		/// Left null by default, so the attribute is omitted until a value is set.
		/// </summary>
		[XmlAttribute]
		public string 用法    = null;
		[XmlAttribute]
		public string 日数    = null;
		[XmlAttribute]
		public string コメント = null;

		[XmlArray]
		public 処方情報リスト 処方 = null;

		private ArrayList 処方リスト=new ArrayList();

		public 用法情報()
		{
			処方 = new 処方情報リスト();
		}
	}
	public class 用法情報リスト : ICollection
	{
		ArrayList 用法リスト=new ArrayList();

		public 用法情報リスト()
		{

		}

		public 用法情報 this[int index]
		{
			get
			{
				return (用法リスト[index] as 用法情報);
			}
		}

		public void CopyTo(Array a,int index)
		{
			用法リスト.CopyTo(a,index);
		}

		public int Count
		{
			get
			{
				return 用法リスト.Count;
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
			return 用法リスト.GetEnumerator();
		}

		public void Add(用法情報 用法)
		{
			用法リスト.Add(用法);
		}
	}

}
