/*
 * Keeps the whole tree of categories, sets and data items and stores it as one XML file,
 * Consult.xml, in the directory given to SetDirectory. Add and RemoveAt keep the public
 * CategoryCollection array in step through a private list, as Category and Set do. serialize
 * writes this object with XmlSerializer and shows any error in a message box. deserialize reads
 * the file into a new Consult and returns null when the file is absent or cannot be read.
 */
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

namespace KarteControl
{
    /// <summary>
    /// xmlシリアライズ用コンサルデータ
    /// </summary>
    public class Consult
    {
        /// <summary>
        /// The leading backslash joins this to the directory, so directory "X" gives
        /// "X\Consult.xml"; an empty directory gives a path rooted at the current drive.
        /// </summary>
        const string filename = "\\Consult.xml";

        [XmlElement("カテゴリー")]
        public Category[] CategoryCollection;
        private System.Collections.ArrayList ArrayCategoryCollection;
        /// <summary>
        /// Private, so it is not written to the XML; a Consult returned by deserialize starts with
        /// an empty directory until SetDirectory is called on it.
        /// </summary>
        private string directory = "";
        public Consult()
        {
            this.CategoryCollection = new Category[0];
            this.ArrayCategoryCollection = new System.Collections.ArrayList();
        }
        public void SetDirectory(string sDir)//コンサルファイルのディレクトリをセットする
        {
            this.directory = sDir;
        }
        public void Add(Category NewCategory)//カテゴリーを追加する
        {
            // The list is first refilled from the array, so categories loaded by deserialize are
            // kept when the array is rebuilt.
            this.ArrayCategoryCollection = new System.Collections.ArrayList(this.CategoryCollection ?? new Category[0]);
            this.ArrayCategoryCollection.Add(NewCategory);
            this.CategoryCollection = new Category[this.ArrayCategoryCollection.Count];
            for (int i = 0; i < this.ArrayCategoryCollection.Count; i++)
            {
                this.CategoryCollection[i] = (Category)this.ArrayCategoryCollection[i];
            }
        }//function(Add)_End

        public void RemoveAt(int index)//カテゴリーを削除する
        {
            // Works on the private list, not on CategoryCollection, so index must be within that
            // list or ArrayList throws ArgumentOutOfRangeException.
            this.ArrayCategoryCollection.RemoveAt(index);
            this.CategoryCollection = new Category[this.ArrayCategoryCollection.Count];
            for (int i = 0; i < this.ArrayCategoryCollection.Count; i++)
            {
                this.CategoryCollection[i] = (Category)this.ArrayCategoryCollection[i];
            }
        }//function(RemoveAt)_End


        public void serialize()//xlmデータ保存
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Consult));
                // FileMode.Create overwrites an existing file; the using block closes the stream
                // even when Serialize throws, and the catch then shows the message without
                // rethrowing.
                using (FileStream fs = new FileStream(directory + filename, FileMode.Create))
                {
                    serializer.Serialize(fs, this);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }//function(serialize)_End

        public Consult deserialize()//xmlデータ読み込み
        {
            try
            {
                // A missing file and any read or parse error both give null, so callers cannot
                // tell the two apart.
                if (File.Exists(directory + filename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(Consult));
                    Consult item;
                    using (FileStream fs = new FileStream(directory + filename, FileMode.Open))
                    {
                        item = (Consult)serializer.Deserialize(fs);
                    }
                    return item;
                }
                return null;
            }
            catch
            {
                return null;
            }
        }//function(deserialize)_End
    }//class(Consult)_End
}//namespace(KarteControl)_End
