/*
 * Typed collection of prescription print objects backed by an ArrayList; it exposes the
 * ICollection members plus an int indexer and Add, so it can be iterated, counted and serialized
 * as a list.
 */
using System;
using System.Collections;

namespace 電子カルテ.print
{
	public class 処方箋印刷情報リスト : ICollection
	{
		ArrayList 処方箋リスト=new ArrayList();

		public 処方箋印刷情報リスト()
		{

		}

		public 処方箋印刷情報 this[int index]
		{
			get
			{
				return (処方箋リスト[index] as 処方箋印刷情報);
			}
		}

		public void CopyTo(Array a,int index)
		{
			処方箋リスト.CopyTo(a,index);
		}

		public int Count
		{
			get
			{
				return 処方箋リスト.Count;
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
			return 処方箋リスト.GetEnumerator();
		}

		public void Add(処方箋印刷情報 処方箋)
		{
			処方箋リスト.Add(処方箋);
		}
	}
}
