/*
 * Keeps an ordered list of Word11Setting objects behind ICollection, wrapping an untyped ArrayList
 * with typed add, insert, remove and index access. GetDefault returns the entry flagged Default,
 * or promotes the first non-null entry when none is flagged. After one call, a list with any
 * non-null entry therefore holds a default. The file-name constructor seeds the list with one
 * setting already marked as default.
 */
namespace 電子カルテ.print
{
    using System;
    using System.Collections;

    public class Word11Settings : ICollection, IEnumerable
    {
        /// <summary>
        /// Backing store for every member; it accepts null entries, which GetDefault and
        /// Remove(string) skip.
        /// </summary>
        private ArrayList Word11SettingList = new ArrayList();

        public Word11Settings()
        {
        }

        public Word11Settings(string fnm)
        {
            Word11Setting item = new Word11Setting(fnm) {
                Default=true
            };
            this.Word11SettingList.Add(item);
        }

        public void Add(Word11Setting obj)
        {
            this.Word11SettingList.Add(obj);
        }

        public void CopyTo(Array array, int index)
        {
            this.Word11SettingList.CopyTo(array, index);
        }

        /// <summary>
        /// Returns the first non-null entry with Default set; otherwise it sets Default on the
        /// first non-null entry and returns that. If the list is empty or holds only nulls,
        /// setting2 stays null, the property write throws, and the catch returns null instead.
        /// </summary>
        public Word11Setting GetDefault()
        {
            Word11Setting setting;
            try
            {
                Word11Setting setting2 = null;
                foreach (Word11Setting setting3 in this.Word11SettingList)
                {
                    if ((setting3 != null) && setting3.Default)
                    {
                        return setting3;
                    }
                    if ((setting2 == null) && (setting3 != null))
                    {
                        setting2 = setting3;
                    }
                }
                setting2.Default = true;
                int index = this.Word11SettingList.IndexOf(setting2);
                this.Word11SettingList[index] = setting2;
                setting = setting2;
            }
            catch (Exception)
            {
                setting = null;
            }
            return setting;
        }

        public IEnumerator GetEnumerator()
        {
            return this.Word11SettingList.GetEnumerator();
        }

        public void Insert(int index, Word11Setting obj)
        {
            this.Word11SettingList.Insert(index, obj);
        }

        public void Remove(Word11Setting obj)
        {
            this.Word11SettingList.Remove(obj);
        }

        /// <summary>
        /// Removes only the first entry whose TemplateFile equals fnm; the break is required
        /// because changing an ArrayList during foreach makes the next enumerator step throw.
        /// </summary>
        public void Remove(string fnm)
        {
            foreach (Word11Setting setting in this.Word11SettingList)
            {
                if ((setting != null) && (setting.TemplateFile == fnm))
                {
                    this.Word11SettingList.Remove(setting);
                    break;
                }
            }
        }

        public void RemoveAt(int index)
        {
            this.Word11SettingList.RemoveAt(index);
        }

        public int Count=>
            this.Word11SettingList.Count;

        public bool IsSynchronized=>
            false;

        public Word11Setting this[int index]
        {
            get
            {
                return (this.Word11SettingList[index] as Word11Setting);
            }
            set
            {
                this.Word11SettingList[index] = value;
            }
        }

        /// <summary>
        /// Locking on SyncRoot locks on this collection instance itself.
        /// </summary>
        public object SyncRoot =>
            this;
    }
}
