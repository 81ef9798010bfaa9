/*
 * Holds the connection settings: the receive port, the send IP address and port, the
 * medical-procedure port, an optional temp-file flag and folder for each of these, and log output
 * and deletion settings. The static save and load methods round-trip an instance through
 * XmlSerializer to one XML file named after the class. load catches every exception, so callers
 * always get an instance, falling back to the field defaults when the file cannot be read.
 */
using System.IO;
using System.Xml.Serialization;

namespace 電子カルテ.レセ接続
{
    /// <summary>
    /// CLAIMConnectionクラスの設定情報
    /// </summary>
    [XmlRoot("", IsNullable = false)]
    public class CLAIMConnectionSetupData
    {
        #region public
        /// <summary>
        /// CLAIMFailOpeの種別
        /// </summary>
        public enum ConstClaimFailOpe
        {
            /// <summary>
            ///  操作なし（そのまま残す）
            /// </summary>
            NoOpe = 3,

            /// <summary>
            /// 再送するのでリトライフォルダに移動
            /// </summary>
            Retry = 4
        }

        /// <summary>
        /// CLAIMSuccessOpeの種別
        /// </summary>
        public enum ConstClaimSuccessOpe
        {
            /// <summary>
            /// ファイル削除                     
            /// </summary>
            Delete = 1,

            /// <summary>
            /// 成功時フォルダへ移動
            /// </summary>
            Move = 2
        }

        /// <summary>
        /// 受信ポート
        /// </summary>
        public int RecePort
        {
            get
            {
                return recePort;
            }
            set
            {
                recePort = value;
            }
        }

        /// <summary>
        /// 受信一時ファイル出力フラグ
        /// </summary>
        public bool ReceTempFileFlg
        {
            get
            {
                return receTempFileFlg;
            }
            set
            {
                receTempFileFlg = value;
            }
        }

        /// <summary>
        /// 受信一時ファイル作成フォルダ
        /// </summary>
        public string ReceDir
        {
            get
            {
                // A null assigned through the setter reads back as an empty string, so this and
                // the other string properties never return null.
                return (receDir == null) ? "" : receDir;
            }
            set
            {
                receDir = value;
            }
        }

        /// <summary>
        /// 送信IPアドレス
        /// </summary>
        public string ClaimIPAddr
        {
            get
            {
                return (claimIPAddr == null) ? "" : claimIPAddr;
            }
            set
            {
                claimIPAddr = value;
            }
        }

        /// <summary>
        /// 送信ポート
        /// </summary>
        public int ClaimPort
        {
            get
            {
                return claimPort;
            }
            set
            {
                claimPort = value;
            }
        }

        /// <summary>
        /// 送信一時ファイル出力フラグ
        /// </summary>
        public bool ClaimTempFileFlg
        {
            get
            {
                return claimTempFileFlg;
            }
            set
            {
                claimTempFileFlg = value;
            }
        }

        /// <summary>
        /// 送信一時ファイル作成フォルダ
        /// </summary>
        public string ClaimDir
        {
            get
            {
                return (claimDir == null) ? "" : claimDir;
            }
            set
            {
                claimDir = value;
            }
        }

        /// <summary>
        /// 診療行為ポート
        /// </summary>
        public int CalcPort
        {
            get
            {
                return calcPort;
            }
            set
            {
                calcPort = value;
            }
        }

        /// <summary>
        /// 診療行為一時ファイル出力フラグ
        /// </summary>
        public bool CalcTempFileFlg
        {
            get
            {
                return calcTempFileFlg;
            }
            set
            {
                calcTempFileFlg = value;
            }
        }

        /// <summary>
        /// 診療行為一時ファイル作成フォルダ
        /// </summary>
        public string CalcDir
        {
            get
            {
                return (calcDir == null) ? "" : calcDir;
            }
            set
            {
                calcDir = value;
            }
        }

        /// <summary>
        /// ログ出力フラグ
        /// </summary>
        public bool LogOutputFlg
        {
            get
            {
                return logOutputFlg;
            }
            set
            {
                logOutputFlg = value;
            }
        }

        /// <summary>
        /// ログ出力作成フォルダ
        /// </summary>
        public string LogDir
        {
            get
            {
                return (logDir == null) ? "" : logDir;
            }
            set
            {
                logDir = value;
            }
        }

        /// <summary>
        /// ログ削除フラグ    
        /// </summary>
        public bool LogDeleteFlg
        {
            get
            {
                return logDeleteFlg;
            }
            set
            {
                logDeleteFlg = value;
            }
        }

        /// <summary>
        /// ログ削除期間
        /// </summary>
        public int LogDeleteRange
        {
            get
            {
                return logDeleteRange;
            }
            set
            {
                logDeleteRange = value;
            }
        }

        /// <summary>
        /// CLAIMConnectionSetupDataクラスのインスタンスをXML形式で保存
        /// </summary>
        /// <param name="data">保存するデータ</param>
        public static void save(CLAIMConnectionSetupData data)
        {
            try
            {
                // The relative file name resolves against the process's current working directory,
                // and FileMode.Create overwrites any existing file; save and load find the same
                // file only while that directory is unchanged.
                FileStream fs = new FileStream(
                    typeof(CLAIMConnectionSetupData).Name + ".xml",
                    FileMode.Create);
                XmlSerializer szer = new XmlSerializer(typeof(CLAIMConnectionSetupData));
                // XmlSerializer writes the public read/write properties rather than the private
                // fields, so a string field holding null is written through its getter as an empty
                // string.
                szer.Serialize(fs, data);
                fs.Close();
            }
            catch
            {
                // pass the error to the caller
                throw;
            }
        }

        /// <summary>
        /// XMLファイルから、CLAIMConnectionSetupDataクラスのインスタンスを作成
        /// </summary>
        /// <returns>設定ファイルから得られた、CLAIMConnectionSetupDataインスタンス</returns>
        public static CLAIMConnectionSetupData load()
        {
            CLAIMConnectionSetupData data;
            try
            {
                // FileMode.Open throws when the file does not exist, which falls into the catch
                // below and yields defaults.
                FileStream fs = new FileStream(
                    typeof(CLAIMConnectionSetupData).Name + ".xml",
                    FileMode.Open);
                XmlSerializer szer = new XmlSerializer(typeof(CLAIMConnectionSetupData));
                // The serializer builds the object through the parameterless constructor, so the
                // field initializers run first and only elements present in the XML overwrite
                // them; for example, a file without a ClaimPort element loads ClaimPort as 8888.
                data = szer.Deserialize(fs) as CLAIMConnectionSetupData;
                fs.Close();
                // The as cast gives null instead of throwing if the result is not this type, and
                // that case also falls back to a default instance.
                if (data == null)
                {
                    data = new CLAIMConnectionSetupData();
                }
                return data;
            }
            catch
            {
                // A missing file, malformed XML or any other failure is swallowed here, so the
                // caller cannot tell loaded settings from defaults.
                data = new CLAIMConnectionSetupData();
                return data;
            }
        }
        #endregion

        #region private
        /// <summary>
        /// These initializers are the defaults for new instances and for load whenever the file is
        /// missing, unreadable or lacks an element: receive 5001, send 8888 to an empty address,
        /// procedure data 5002.
        /// </summary>
        private int recePort = 5001;
        private bool receTempFileFlg = false;
        private string receDir = "";

        private string claimIPAddr = "";
        private int claimPort = 8888;
        private bool claimTempFileFlg = false;
        private string claimDir = "";

        private int calcPort = 5002;
        private bool calcTempFileFlg = false;
        private string calcDir = "";

        private bool logOutputFlg = false;
        private string logDir = "";
        private bool logDeleteFlg = false;
        /// <summary>
        /// The default deletion range is 30; no unit for it appears in this class.
        /// </summary>
        private int logDeleteRange = 30;
        #endregion
    }
}
