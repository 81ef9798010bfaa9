/*
 * Holds one named set: an ordered list of Data items kept as the public DataCollection array for
 * XmlSerializer. Insert, Add and RemoveAt each rebuild a private ArrayList from that array,
 * treating null as empty. They make one change, then copy the list into a new array of the new
 * size.
 */
using System.Xml.Serialization;

namespace KarteControl
{
    public class Set
    {
        private string _SetName = "";
        [XmlAttribute("セット名")]
        public string SetName
        {
            get { return _SetName; }
            set { _SetName = value; }
        }

        /// <summary>
        /// Only this array is written to XML. After loading, the private list is empty, so Insert,
        /// Add and RemoveAt first rebuild it from this array.
        /// </summary>
        [XmlElement("データ")]
        public Data[] DataCollection;
        private System.Collections.ArrayList ArrayDataCollection;
        public Set()
        {
            this.DataCollection = new Data[0];
            this.ArrayDataCollection = new System.Collections.ArrayList();
        }

        /// <summary>
        /// index runs from 0 to the current count, where the count appends; items [A, B] with
        /// Insert(1, C) become [A, C, B]. Outside that range ArrayList throws
        /// ArgumentOutOfRangeException and DataCollection keeps its old contents.
        /// </summary>
        public void Insert(int index, Data NewData)//コンサルデータを挿入する
        {
            this.ArrayDataCollection = new System.Collections.ArrayList(this.DataCollection ?? new Data[0]);
            this.ArrayDataCollection.Insert(index, NewData);
            this.DataCollection = new Data[this.ArrayDataCollection.Count];
            for (int i = 0; i < this.ArrayDataCollection.Count; i++)
            {
                this.DataCollection[i] = (Data)this.ArrayDataCollection[i];
            }
        }//function(Insert)_End

        public void Add(Data NewData)//コンサルデータを追加する
        {
            this.ArrayDataCollection = new System.Collections.ArrayList(this.DataCollection ?? new Data[0]);
            this.ArrayDataCollection.Add(NewData);
            this.DataCollection = new Data[this.ArrayDataCollection.Count];
            for (int i = 0; i < this.ArrayDataCollection.Count; i++)
            {
                this.DataCollection[i] = (Data)this.ArrayDataCollection[i];
            }
        }//function(Add)_End

        /// <summary>
        /// index must be from 0 to count minus one; removing index 0 from [A, B, C] leaves a new
        /// two-element array [B, C].
        /// </summary>
        public void RemoveAt(int index)//コンサルデータを削除する
        {
            this.ArrayDataCollection = new System.Collections.ArrayList(this.DataCollection ?? new Data[0]);
            this.ArrayDataCollection.RemoveAt(index);
            this.DataCollection = new Data[this.ArrayDataCollection.Count];
            for (int i = 0; i < this.ArrayDataCollection.Count; i++)
            {
                this.DataCollection[i] = (Data)this.ArrayDataCollection[i];
            }
        }//function(RemoveAt)_End

    }
}
