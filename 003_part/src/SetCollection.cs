/*
 * Keeps named sets of window layouts and saves or loads them as one XML file through
 * XmlSerializer. Each window records its ID, state, visibility, stacking order, size, position and
 * one extra integer. SetCollection holds an array of WindowCollection, each holding an array of
 * WindowProparty. The Create methods and AddNewCollection size these arrays, and serialize and
 * deserialize move the whole tree to and from the fixed file name joined to Directory or
 * DefaultDir. Every class keeps a public parameterless constructor, because XmlSerializer needs
 * one to rebuild objects on load.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace 電子カルテ
{
    /// -------------------------------------------------
    /// <summary>
    /// ウインドウレイアウト設定の集まり (XML保存)
    /// </summary>
    [XmlRoot("root")]
    public class SetCollection
    {
        /// <summary>
        /// The leading backslash is appended straight to Directory or DefaultDir, so those hold a
        /// folder path without a trailing separator.
        /// </summary>
        private const string filename = "\\LayoutSetteing.xml";

        /// <summary>
        /// XmlElement on an array writes each entry as its own repeated 設定 element directly under
        /// root, with no wrapping element; a null array writes no 設定 elements at all.
        /// </summary>
        [XmlElement("設定")]
        public WindowCollection[] WindowCollections;

        private string directory = "";
        private string defaultDir = "";

        /// <summary>
        /// Directory and DefaultDir are public read/write properties, so XmlSerializer also writes
        /// them into the file and restores them on load.
        /// </summary>
        public string Directory
        {
            get { return directory; }
            set { directory = value; }
        }

        public string DefaultDir
        {
            get { return defaultDir; }
            set { defaultDir = value; }
        }

        /// <summary>
        /// A count of zero or less leaves WindowCollections null, which is also the state the
        /// parameterless constructor used by XmlSerializer produces.
        /// </summary>
        public SetCollection(int iCollectionCount)
        {
            CreateWindowCollection(iCollectionCount);
        }

        public SetCollection()
            : this(0)
        {
        }

        /// <summary>
        /// Builds iCollectionCount sets, each holding iWindowCount fresh WindowProparty entries.
        /// </summary>
        public SetCollection(int iCollectionCount, int iWindowCount)
        {
            CreateWindowCollection(iCollectionCount, iWindowCount);
        }

        /// -------------------------------------------------
        /// <summary>
        /// 設定数を変更(既存の設定は引き継ぐ)
        /// </summary>
        /// <param name="iCollectionCount"></param>
        public void AddNewCollection(int iCollectionCount)
        {
            // Resizes while keeping existing sets by position. Going from 2 to 4 keeps entries 0
            // and 1 as the same objects and creates new sets at 2 and 3; going from 4 to 2 drops
            // entries 2 and 3. A count of zero or less changes nothing.
            if (iCollectionCount > 0)
            {
                // Clone copies only the array, so the kept slots refer to the same
                // WindowCollection objects; a null array is treated as empty, so every slot gets a
                // new set.
                WindowCollection[] oldCollections = WindowCollections != null
                    ? (WindowCollection[])WindowCollections.Clone()
                    : new WindowCollection[0];
                WindowCollections = new WindowCollection[iCollectionCount];
                for (int i = 0; i < iCollectionCount; i++)
                {
                    if (i >= oldCollections.Length)
                    {
                        WindowCollections[i] = new WindowCollection();
                    }
                    else
                    {
                        WindowCollections[i] = oldCollections[i];
                    }
                }
            }
        }

        /// <summary>
        /// Stores the caller's array reference itself, so later changes to that array's slots are
        /// seen here too.
        /// </summary>
        public void SetWindowCollection(WindowCollection[] windowCollections)
        {
            WindowCollections = windowCollections;
        }

        public void CreateWindowCollection(int iCount)
        {
            // The array is replaced only for a positive count; for zero or less the loop does not
            // run and any existing array stays as it was.
            if (iCount > 0)
            {
                WindowCollections = new WindowCollection[iCount];
            }
            for (int i = 0; i < iCount; i++)
            {
                WindowCollections[i] = new WindowCollection();
            }
        }

        public void CreateWindowCollection(int iCount, int iWindowCount)
        {
            // Same sizing rule as the one-argument overload; each new set also gets iWindowCount
            // empty windows.
            if (iCount > 0)
            {
                WindowCollections = new WindowCollection[iCount];
            }
            for (int i = 0; i < iCount; i++)
            {
                WindowCollections[i] = new WindowCollection();
                WindowCollections[i].CreateWindowPropartys(iWindowCount);
            }
        }

        /// -------------------------------------------------
        /// <summary>
        /// XMLファイルへ保存
        /// </summary>
        /// <param name="SetCollection"></param>
        public void serialize(SetCollection SetCollection)
        {
            // Writes the object passed in, not necessarily this one, to the path built from this
            // instance's Directory; failures are reported through 共通処理.ErrProc and not thrown to
            // the caller.
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SetCollection));
                // FileMode.Create replaces an existing file, so each save overwrites the whole
                // layout file.
                using (FileStream fs = new FileStream(directory + filename, FileMode.Create))
                {
                    serializer.Serialize(fs, SetCollection);
                }
            }
            catch (Exception ex)
            {
                共通処理.ErrProc("SetCollectionserialize", ex.Message);
            }
        }

        /// -------------------------------------------------
        /// <summary>
        /// XMLファイルから読込(なければ既定の設定を読込)
        /// </summary>
        /// <returns></returns>
        public SetCollection deserialize()
        {
            try
            {
                // Lookup order is the file under Directory first, then the same name under
                // DefaultDir; the first file found is read into a new object, and this instance is
                // left unchanged.
                if (File.Exists(directory + filename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(SetCollection));
                    SetCollection result;
                    using (FileStream fs = new FileStream(directory + filename, FileMode.Open, FileAccess.Read))
                    {
                        result = (SetCollection)serializer.Deserialize(fs);
                    }
                    return result;
                }

                if (File.Exists(defaultDir + filename))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(SetCollection));
                    SetCollection result;
                    using (FileStream fs = new FileStream(defaultDir + filename, FileMode.Open, FileAccess.Read))
                    {
                        result = (SetCollection)serializer.Deserialize(fs);
                    }
                    return result;
                }
                // Null comes back both when neither file exists and, after reporting, when reading
                // fails, so a caller has to handle null in both cases.
                return null;
            }
            catch (Exception ex)
            {
                共通処理.ErrProc("SetCollectiondeserialize", ex.Message);
                return null;
            }
        }
    }

    /// -------------------------------------------------
    /// <summary>
    /// 1設定分のウインドウ情報
    /// </summary>
    public class WindowCollection
    {
        /// <summary>
        /// Each window is written as a repeated ウインドウ element inside its 設定 element.
        /// </summary>
        [XmlElement("ウインドウ")]
        public WindowProparty[] WindowPropartys;

        private string setName = "";

        /// <summary>
        /// Written as the 設定名 attribute on each 設定 element.
        /// </summary>
        [XmlAttribute("設定名")]
        public string SetName
        {
            get { return setName; }
            set { setName = value; }
        }

        /// <summary>
        /// Same rule as the other Create methods: a count of zero or less leaves WindowPropartys
        /// null.
        /// </summary>
        public WindowCollection(int iWindowCount)
        {
            CreateWindowPropartys(iWindowCount);
        }

        public WindowCollection()
            : this(0)
        {
        }

        public void SetWindowPropartys(WindowProparty[] windowPropartys)
        {
            WindowPropartys = windowPropartys;
        }

        /// <summary>
        /// Replaces the array only for a positive count; zero or less leaves any existing array
        /// untouched.
        /// </summary>
        public void CreateWindowPropartys(int iWindowCount)
        {
            if (iWindowCount > 0)
            {
                WindowPropartys = new WindowProparty[iWindowCount];
            }
            for (int i = 0; i < iWindowCount; i++)
            {
                WindowPropartys[i] = new WindowProparty();
            }
        }
    }

    /// -------------------------------------------------
    /// <summary>
    /// ウインドウ1つ分の表示情報
    /// </summary>
    public class WindowProparty
    {
        private int windowID;
        private FormWindowState windowState;
        private int windowZorder;
        private Size windowSize;
        private Point windowLocation;
        private int other;
        private bool windowVisible = false;

        [XmlAttribute("ID")]
        public int WindowID
        {
            get { return windowID; }
            set { windowID = value; }
        }

        /// <summary>
        /// The FormWindowState value is written as the enum member's name in the スタイル attribute.
        /// </summary>
        [XmlAttribute("スタイル")]
        public FormWindowState WindowState
        {
            get { return windowState; }
            set { windowState = value; }
        }

        [XmlAttribute("表示")]
        public bool WindowVisible
        {
            get { return windowVisible; }
            set { windowVisible = value; }
        }

        [XmlAttribute("オーダー")]
        public int WindowZorder
        {
            get { return windowZorder; }
            set { windowZorder = value; }
        }

        /// <summary>
        /// Size and Point are written as child elements of their public read/write properties,
        /// Width and Height, and X and Y.
        /// </summary>
        [XmlElement("サイズ")]
        public Size WindowSize
        {
            get { return windowSize; }
            set { windowSize = value; }
        }

        [XmlElement("ロケーション")]
        public Point WindowLocation
        {
            get { return windowLocation; }
            set { windowLocation = value; }
        }

        [XmlElement("その他")]
        public int Other
        {
            get { return other; }
            set { other = value; }
        }

        /// <summary>
        /// Empty constructor kept so XmlSerializer can create the object before filling its
        /// properties.
        /// </summary>
        public WindowProparty()
        {
        }
    }
}
