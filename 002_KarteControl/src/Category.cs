/*
 * Holds one named category and its ordered sets for XML storage. XmlSerializer reads and writes
 * only the public SetCollection array. Add and RemoveAt change a private ArrayList, then copy it
 * into a new array of exactly its size.
 */
using System.Xml.Serialization;

namespace KarteControl
{
    public class Category
    {
        private string _CategoryName = "";
        [XmlAttribute("カテゴリー名")]
        public string CategoryName
        {
            get { return _CategoryName; }
            set { _CategoryName = value; }
        }

        /// <summary>
        /// Same pattern as Consult: the private list is not serialized and is empty after loading,
        /// so Add rebuilds it from SetCollection first.
        /// </summary>
        [XmlElement("セット")]
        public Set[] SetCollection;
        private System.Collections.ArrayList ArraySetCollection;
        public Category()
        {
            this.SetCollection = new Set[0];
            this.ArraySetCollection = new System.Collections.ArrayList();
        }
        public void Add(Set NewSet)//セットを追加する
        {
            // Each call makes a new array, so code holding the old SetCollection reference still
            // sees the old contents; two sets plus one added give a new three-element array.
            this.ArraySetCollection = new System.Collections.ArrayList(this.SetCollection ?? new Set[0]);
            this.ArraySetCollection.Add(NewSet);
            this.SetCollection = new Set[this.ArraySetCollection.Count];
            for (int i = 0; i < this.ArraySetCollection.Count; i++)
            {
                this.SetCollection[i] = (Set)this.ArraySetCollection[i];
            }
        }//function(Add)_End

        /// <summary>
        /// Removes from the private list as it stood after the last Add or the constructor, not
        /// from SetCollection; index must lie within that list or ArrayList throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void RemoveAt(int index)//セットを削除する
        {
            this.ArraySetCollection.RemoveAt(index);
            this.SetCollection = new Set[this.ArraySetCollection.Count];
            for (int i = 0; i < this.ArraySetCollection.Count; i++)
            {
                this.SetCollection[i] = (Set)this.ArraySetCollection[i];
            }
        }//function(RemoveAt)_End
    }
}
