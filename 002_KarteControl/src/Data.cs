/*
 * Describes one item of a set and the answer recorded for it. Text, Mode, Unit, Answer and Checked
 * go to XML as attributes, and each Combo entry as a repeated element. setコンボデータ fills Combo from
 * a WinForms ComboBox.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace KarteControl
{
    public class Data
    {
        private string _Text;
        [XmlAttribute("テキスト")]
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        /// <summary>
        /// Mode has an enum type from KarteConsult, so XmlSerializer writes the member's name, and
        /// a name the enum lacks makes loading fail.
        /// </summary>
        private KarteConsult.enumEditMode _Mode;
        [XmlAttribute("モード")]
        public KarteConsult.enumEditMode Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }

        private string _Unit;
        [XmlAttribute("単位")]
        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        private string[] _Combo;
        [XmlElement("コンボ")]
        public string[] Combo
        {
            get { return _Combo; }
            set { _Combo = value; }
        }
        /// <summary>
        /// The answer given to the item (KarteConsult.Answer) and whether its tick box is on; kept
        /// with the patient's copy of a set.
        /// </summary>
        private string _Answer;
        [XmlAttribute("回答")]
        public string Answer
        {
            get { return _Answer; }
            set { _Answer = value; }
        }

        private bool _Checked;
        [XmlAttribute("チェック")]
        public bool Checked
        {
            get { return _Checked; }
            set { _Checked = value; }
        }
        public Data()
        {
            //コンストラクタ
        }
        /// <summary>
        /// Replaces Combo with each item's ToString text in list order, so three items give a
        /// three-element array and an empty list gives an empty array.
        /// </summary>
        public void setコンボデータ(ComboBox.ObjectCollection oc)
        {
            _Combo = new string[oc.Count];
            for (int i = 0; i < oc.Count; ++i)
            {
                _Combo[i] = oc[i].ToString();
            }
        }
    }
}
