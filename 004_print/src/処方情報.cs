/*
 * Defines one prescribed item, whose fields are all strings defaulting to empty, and the typed
 * collection of items that 用法情報 holds for XML serialization.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
namespace 電子カルテ.print
{
	public class 処方情報
	{
		public string 区分 = "";
		public string 名称 = "";
		public string 厚生省コード = "";
		public string 一日使用量 = "";
		public string 単位 = "";
		public string 粉末化 = "";
		public string 混剤フラグ = "";
		public string 混剤区分 = "";
		public string 点数 = "";
		public string 保険 = "";
		public string 備考 = "";
		public string 麻毒 = "";

		public 処方情報()
		{
		}
	}

	/// <summary>
	/// XmlSerializer writes this collection by reading Count and the indexer, and reads it back
	/// through Add.
	/// </summary>
	public class 処方情報リスト : ICollection
	{
		ArrayList 処方リスト=new ArrayList();

		public 処方情報リスト()
		{

		}

		public 処方情報 this[int index]
		{
			get
			{
				// An index outside 0..Count-1 throws ArgumentOutOfRangeException from ArrayList.
				return (処方リスト[index] as 処方情報);
			}
		}

		public void CopyTo(Array a,int index)
		{
			処方リスト.CopyTo(a,index);
		}

		public int Count
		{
			get
			{
				return 処方リスト.Count;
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
			return 処方リスト.GetEnumerator();
		}

		public void Add(処方情報 処方)
		{
			処方リスト.Add(処方);
		}
	}

}
