/*
 * Shared static helpers for the electronic chart program: startup environment and permission
 * setup, date and age formatting, user lookup and login, form centering, screen printing, network
 * share creation, and a key scheme built from a network adapter's MAC address and kept in the
 * registry. At startup, 環境取得 reads the environment file and sets every listed permission to "×".
 * 権限情報取得 later replaces them with the logged-in user's entry from 共変.マ利用者, but only when that user
 * is found. Most methods pass any exception to ErrProc, which ends the process. The key, registry,
 * numeric and swap helpers instead catch errors themselves and return "" or false.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Management;
using Microsoft.VisualBasic;
using System.Globalization;
using Microsoft.Win32;

namespace 電子カルテ
{
    public class 共通処理
    {
        #region 定数
        const string CMsModId = "共通処理";
#endregion
        public static string MsPath;
        #region エラー処理
        /// <summary>
        /// Central error sink: writes a level-0 log line, shows the failing routine name and
        /// message in a stop-icon box, then terminates the process with exit code 1, so any caller
        /// routing its catch here never resumes.
        /// </summary>
        public static void ErrProc(string proid, string buff)
        {
            try
            {
                string sMsg = "";
                共通処理F.LogWrite(0, proid + " " + buff);
                sMsg = proid + "() error" + "\n\n";
                sMsg = sMsg + "(" + buff + ")";
                MessageBox.Show(sMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                System.Environment.Exit(1);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion
        #region 和暦変換
        /// <summary>
        /// Converts an 8-digit yyyyMMdd string to a Japanese-era date: "20240310" is rebuilt as
        /// "2024/03/10", parsed, then formatted with the era name (g) and the two-digit year within
        /// that era. Null or "" returns "". Input shorter than 8 characters or an invalid date
        /// throws and goes to ErrProc.
        /// </summary>
        public static string 和暦変換(string Vs西暦)
        {
            try
            {
                string 和暦 = "";
                if (Vs西暦 != "" & Vs西暦 != null)
                {
                    // The culture must carry JapaneseCalendar, otherwise the "g" and "yy"
                    // specifiers would format the Gregorian era and year.
                    System.Globalization.Calendar cal = new JapaneseCalendar();
                    CultureInfo ci = new CultureInfo("ja-JP");
                    ci.DateTimeFormat.Calendar = cal;
                    和暦 = Vs西暦.Substring(0, 4) + "/" + Vs西暦.Substring(4, 2) + "/" + Vs西暦.Substring(6, 2);
                    DateTime dt = DateTime.Parse(和暦);
                    和暦 = dt.ToString("gyy年MM月dd日", ci);
                }
                return 和暦;
            }
            catch (Exception e)
            {
                ErrProc("共通処理和暦変換", e.Message);
                return "";
            }
        }
        #endregion
        #region 環境取得
        /// <summary>
        /// Builds the runtime environment in 共変.環境: start date, start directory, data directories
        /// and the file-exchange directories. It also resets every listed screen permission to "×"
        /// until 権限情報取得 loads the real ones.
        /// </summary>
        public static void 環境取得()
        {
            try
            {
                string sDate;
                string sDir;

                sDir = "";
                sDate = 現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);

                // The timestamp is 17 digits (yyyyMMddHHmmssfff), so the first 8 characters are
                // the date.
                共変.環境.マシン起動年月日 = sDate.Substring(0, 8);
                共変.環境.Dir起動 = Path.GetDirectoryName(Application.ExecutablePath);
                //起動ディレクトリがUNCパスの場合
                if (共変.環境.Dir起動.Substring(0, 4) == "http")
                {
                    // Drops the first five characters and prefixes a backslash, so a start path
                    // beginning with "http" is turned into a backslash-prefixed path.
                    共変.環境.Dir起動 = "\\" + 共変.環境.Dir起動.Substring(5, 共変.環境.Dir起動.Length - 5);
                }
                // The environment file must be read before the server setting below is tested, and
                // before logging, which may depend on values loaded there.
                共通処理F.環境ファイルRead();
                共通処理F.LogWrite(1, "環境取得 start");

                // When a server destination is configured, the data directories live under it.
                // Otherwise they live under the start directory.
                if (共変.環境.サーバ接続先 == "")
                {
                    sDir = 共変.環境.Dir起動;
                }
                if (共変.環境.サーバ接続先 != "")
                {
                    sDir = 共変.環境.サーバ接続先;
                }
                共変.環境.DirData = sDir + "\\data";
                共変.環境.Dir受付 = sDir + "\\data受付";
                共変.環境.Dir排他 = sDir + "\\data排他";
                共変.環境.マシン名 = System.Environment.MachineName;

                // Each folder is created under the data root, which itself is created first.
                共通処理F.ディレクトリ作成(共変.環境.DirData + "\\");
                共通処理F.ディレクトリ作成(共変.環境.DirData + "\\患者\\");
                共通処理F.ディレクトリ作成(共変.環境.DirData + "\\利用者\\");
                共通処理F.ディレクトリ作成(共変.環境.DirData + "\\共通\\");
                共通処理F.ディレクトリ作成(共変.環境.DirData + "\\厚生省\\");
                if (Directory.Exists(共変.環境.Dir起動))
                {
                    // Records the start directory's creation date as yyyyMMdd in インストール年月日.
                    System.DateTime LastAccessTime = Directory.GetCreationTime(共変.環境.Dir起動);
                    共変.環境.インストール年月日 = string.Format("{0:yyyyMMdd}", LastAccessTime);
                }
                // Each configured exchange directory is created and then shared on the network; an
                // empty setting skips both steps.
                if (共変.環境.医事_患者情報受信DIR != "")
                {

                    共通処理F.ディレクトリ作成(共変.環境.医事_患者情報受信DIR);
                    ディレクトリ共有化(共変.環境.医事_患者情報受信DIR);
                }
                if (共変.環境.医事_金額情報受信DIR != "")
                {
                    共通処理F.ディレクトリ作成(共変.環境.医事_金額情報受信DIR);
                    ディレクトリ共有化(共変.環境.医事_金額情報受信DIR);
                }
                if (共変.環境.医事_診療情報送信DIR != "")
                {
                    共通処理F.ディレクトリ作成(共変.環境.医事_診療情報送信DIR);
                    ディレクトリ共有化(共変.環境.医事_診療情報送信DIR);
                }
                // Default deny: each listed permission starts as "×" until 権限情報取得 overwrites it.
                共変.権限.N01_患者登録 = "×";
                共変.権限.N02_患者一覧 = "×";
                共変.権限.N03_診療_問診_診療図 = "×";
                共変.権限.N04_オーダ = "×";
                共変.権限.N05_属性 = "×";
                共変.権限.N06_病名 = "×";
                共変.権限.N07_サマリ = "×";
                共変.権限.N08_処方歴 = "×";
                共変.権限.N09_医療文書 = "×";
                共変.権限.N10_医療機関_利用者 = "×";
                共変.権限.N11_マスタ = "×";
                共変.権限.N12_バックアップ復元 = "×";
                共変.権限.N14_保険選択 = "×";
                共変.権限.N15_カルテ承認 = "×";
                共通処理F.LogWrite(1, "環境取得 end");
            }
            catch (Exception e)
            {
                ErrProc("共通処理環境取得", e.Message);
            }
        }
        #endregion
        #region 〆処理
        /// <summary>
        /// Writes start and end log lines and restores the default cursor; called as the closing
        /// step of an operation.
        /// </summary>
        public static void 〆処理()
        {
            try
            {
                共通処理F.LogWrite(1, "〆処理 start");
                Cursor.Current = Cursors.Default;
                共通処理F.LogWrite(1, "〆処理 end");
            }
            catch (Exception e)
            {
                ErrProc("共通処理〆処理", e.Message);
            }
        }
        #endregion
        #region 画面印刷
        /// <summary>
        /// Copies the form's current image into the shared bitmap 共変.画面印刷bmp, then opens a print
        /// preview for the supplied PrintDocument. The bitmap stays in the shared field while the
        /// dialog is open and is disposed once it closes.
        /// </summary>
        public static void 画面印刷(Form VkForm, PrintDocument VkprintDocument)
        {
            try
            {
                共通処理F.LogWrite(1, "画面印刷 start");
                Graphics p画面印刷Graphics = VkForm.CreateGraphics();
                Size p画面サイズ = VkForm.Size;

                // The bitmap takes the form's full outer size, but only the client-area rectangle
                // is copied into it below.
                共変.画面印刷bmp = new Bitmap(p画面サイズ.Width, p画面サイズ.Height, p画面印刷Graphics);

                Graphics p画面印刷memGraphics = Graphics.FromImage(共変.画面印刷bmp);
                // Both device contexts must be released after the copy; the GDI handles stay
                // locked until ReleaseHdc is called.
                IntPtr p画面印刷dc1 = p画面印刷Graphics.GetHdc();
                IntPtr p画面印刷dc2 = p画面印刷memGraphics.GetHdc();
                共通API.BitBlt(p画面印刷dc2, 0, 0, VkForm.ClientRectangle.Width, VkForm.ClientRectangle.Height, p画面印刷dc1, 0, 0, 0x00CC0020);
                p画面印刷Graphics.ReleaseHdc(p画面印刷dc1);
                p画面印刷memGraphics.ReleaseHdc(p画面印刷dc2);
                PrintPreviewDialog p印刷ダイアログ = new PrintPreviewDialog();
                p印刷ダイアログ.Document = VkprintDocument;
                // StandardPrintController prints without the progress dialog that the default
                // controller shows.
                p印刷ダイアログ.Document.PrintController = new StandardPrintController();
                try
                {
                    p印刷ダイアログ.ShowDialog(VkForm);
                    共変.画面印刷bmp.Dispose();
                }
                catch (Exception p画面印刷例外)
                {
                    string sMsg = string.Format("印刷コンポーネントが例外を返しました(Message={0})", p画面印刷例外.Message);
                    共通処理F.LogWrite(0, sMsg);
                }
                共通処理F.LogWrite(1, "画面印刷 end");
            }
            catch (Exception e)
            {
                ErrProc("共通処理画面印刷", e.Message);
            }
        }
        #endregion
        #region 年齢算出
        /// <summary>
        /// Returns an age string like "24才11月" from a yyyyMMdd birth date. Years come from the
        /// elapsed days, less each 29 February between the birth date and today, divided by 365 and
        /// truncated. Months are the month difference, reduced by one when today's day is before
        /// the birth day and wrapped by 12 when negative. Bad input goes to ErrProc and returns "".
        /// </summary>
        public static string 年齢算出(string VsYYYYMMDD)
        {
            string function_return_value = "";
            try
            {
                共通処理F.LogWrite(1, "年齢算出 start");
                string S年 = null;
                int i年 = 0;
                int i月 = 0;
                int i日 = 0;
                float k年 = 0;
                int n増分年 = 0;
                int i曜 = 0;

                DateTime dt今日 = DateTime.Now;
                S年 = VsYYYYMMDD.Substring(0, 4);
                i年 = int.Parse(S年);
                S年 = VsYYYYMMDD.Substring(4, 2);
                i月 = int.Parse(S年);
                S年 = VsYYYYMMDD.Substring(6, 2);
                i日 = int.Parse(S年);
                //指定した日付の初期化
                DateTime dt指定日 = new DateTime(i年, i月, i日);
                //指定した日付と今日を比較した結果を取得する
                TimeSpan ts無効年 = dt今日 - dt指定日;
                k年 = ts無効年.Days;
                //無効年度分を年度から除く
                for (int ii = dt指定日.Year; ii <= dt今日.Year; ii++)
                {
                    bool btmp = DateTime.IsLeapYear(ii) && new DateTime(ii, 2, 29) >= dt指定日 && new DateTime(ii, 2, 29) <= dt今日;
                    if (btmp == true)
                    {
                        n増分年 = n増分年 + 1;
                    }
                }
                k年 = k年 - n増分年;
                //年齢を作る
                float k年齢 = k年 / 365;
                i年 = (int)k年齢;
                function_return_value = i年.ToString() + "才";
                // Example: born 2000-03-15, today 2024-03-10: today's day 10 < 15 gives -1, and 3
                // - 3 - 1 = -1 is negative, so 12 is added and the month part is "11".
                if (dt今日.Day >= i日)
                {
                    i曜 = 0;
                }
                else { i曜 = -1; }
                if (dt今日.Month - i月 + i曜 >= 0)
                {
                    S年 = string.Format("{0:00}", dt今日.Month - i月 + i曜);
                }
                else
                {
                    S年 = string.Format("{0:00}", dt今日.Month - i月 + i曜 + 12);
                }
                function_return_value = function_return_value + S年 + "月";
                共通処理F.LogWrite(1, "年齢算出 end");
                return function_return_value;
            }
            catch (Exception e)
            {
                ErrProc("共通処理年齢算出", e.Message);
                return function_return_value;
            }
        }
        #endregion
        #region 権限情報取得
        /// <summary>
        /// Loads the logged-in user's screen permissions from the user list. In "参照" mode it then
        /// downgrades the chart-editing screens (N03 to N09) to "△", whatever that user was
        /// granted. When the user is not found, the current permissions are kept.
        /// </summary>
        public static void 権限情報取得()
        {
            try
            {
                int i = 0;
                共通処理F.LogWrite(1, "権限情報取得 start");
                指定利用者情取得(共変.環境.Login利用者ID, ref i);
                if (i >= 0)
                {
                    共変.権限 = 共変.マ利用者[i].画面利用権限;
                }
                if (共変.環境.処理モード == "参照")
                {
                    共変.権限.N03_診療_問診_診療図 = "△";
                    共変.権限.N04_オーダ = "△";
                    共変.権限.N05_属性 = "△";
                    共変.権限.N06_病名 = "△";
                    共変.権限.N07_サマリ = "△";
                    共変.権限.N08_処方歴 = "△";
                    共変.権限.N09_医療文書 = "△";
                }
                共通処理F.LogWrite(1, "権限情報取得 end");
            }
            catch (Exception e)
            {
                ErrProc("共通処理権限情報取得", e.Message);
            }
        }
        #endregion
        #region 未入力チェック
        /// <summary>
        /// Records the index of the first empty field: the caller sets ViErr位置 negative, then calls
        /// once per field in order. Only the first null or "" value is kept, e.g. empty fields 1
        /// and 3 leave 1.
        /// </summary>
        public static void 未入力チェック(string Vsチェック項目, int ViIdx, ref int ViErr位置)
        {
            try
            {
                共通処理F.LogWrite(1, "未入力チェック start");
                if (Vsチェック項目 == "" | Vsチェック項目 == null)
                {
                    if ((ViErr位置 < 0))
                    {
                        ViErr位置 = ViIdx;
                    }
                }
                共通処理F.LogWrite(1, "未入力チェック end");
            }
            catch (Exception e)
            {
                ErrProc("共通処理未入力チェック", e.Message);
            }
        }
        #endregion
        #region 画面中央表示
        /// <summary>
        /// Computes a centered position on the primary screen's working area and returns it through
        /// the ref arguments without moving the form. Passing "上" pins the top to 0 and centers
        /// only horizontally. Example: working height 1040 and form height 600 give top 220.
        /// </summary>
        public static void 画面中央表示(Form VkForm, ref int ViTop, ref int ViLeft, string VsTop)
        {
            try
            {
                switch (VsTop)
                {
                    case "上":
                        ViTop = 0;
                        break;
                    default:
                        ViTop = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - VkForm.Height) / 2;
                        break;
                }
                ViLeft = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - VkForm.Width) / 2;
            }
            catch (Exception e)
            {
                ErrProc("共通処理画面中央表示", e.Message);
            }
        }
        #endregion
        #region ディレクトリ共有化
        /// <summary>
        /// Shares a directory on the local machine through NetShareAdd. The share name is the last
        /// path segment, and the comment text is fixed.
        /// </summary>
        public static void ディレクトリ共有化(string VsDir)
        {
            try
            {
                int iPos = 0;
                int iLen = 0;
                int iCnt = 0;
                int iRet = 0;
                int iParmErr = 0;
                string sErrMsg = "";
                string sShareNm = "";
                string sRem = "電子カルテ";
                string sPwd = "";
                共通API.SHARE_INFO_2 stS2 = new 共通API.SHARE_INFO_2();
                共通処理F.LogWrite(1, "ディレクトリ共有化 start");
                iPos = VsDir.Length - 1;
                iLen = 0;
                // Scans backwards for the last backslash and takes the characters after it, so
                // "C:\\data\\recv" yields "recv". A path ending in a backslash yields an empty
                // name, and position 0 is never examined.
                for (iCnt = iPos; iCnt > 0; iCnt--)
                {
                    if (VsDir.Substring(iCnt, 1) == "\\")
                    {
                        sShareNm = VsDir.Substring(iCnt + 1, iLen);
                        break;
                    }
                    iLen = iLen + 1;
                }
                // Each string is passed with two trailing NUL characters appended, and the server
                // name is "", so the share is added on this machine.
                stS2.shi2_netname = sShareNm + '\0' + '\0';
                stS2.shi2_type = 0;
                stS2.shi2_remark = sRem + '\0' + '\0';
                stS2.shi2_permissions = 1;
                stS2.shi2_max_uses = -1;
                stS2.shi2_current_uses = 0;
                stS2.shi2_path = VsDir + '\0' + '\0';
                stS2.shi2_passwd = sPwd + '\0' + '\0';
                iRet = 共通API.NetShareAdd("", 2, ref stS2, ref iParmErr);
                // A zero result or one of the three listed return codes is not reported; any other
                // code shows a warning but does not stop startup.
                if (iRet != 0 & iRet != 2117 & iRet != 2118 & iRet != 2116)
                {
                    sErrMsg = "ディレクトリの共有化に失敗しました。" + "\n\n";
                    sErrMsg = sErrMsg + "（" + VsDir + "）" + "\n\n";
                    System.Windows.Forms.MessageBox.Show(sErrMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                共通処理F.LogWrite(1, "ディレクトリ共有化 end");
            }
            catch (Exception e)
            {
                ErrProc("共通処理ディレクトリ共有化", e.Message);
            }
        }
        #endregion
        #region 現在時刻取得
        /// <summary>
        /// Returns the current local time in the requested layout. The "d", "t", "T" and "G"
        /// patterns follow the current culture, and YYYYMMDDHHMMSSMMM gives a fixed 17-digit stamp.
        /// Any enum value not handled here returns "".
        /// </summary>
        public static string 現在時刻取得(enum現在時 eType)
        {
            try
            {
                string function_return_value = "";
                DateTime dt = System.DateTime.Now;
                switch (eType)
                {
                    case enum現在時.年月日:
                        function_return_value = dt.ToString("d");
                        break;
                    case enum現在時.月日:
                        function_return_value = dt.ToString("MM") + "/" + dt.ToString("dd");
                        break;
                    case enum現在時.時分:
                        function_return_value = dt.ToString("t");
                        break;
                    case enum現在時.時分秒:
                        function_return_value = dt.ToString("T");
                        break;
                    case enum現在時.年月日時分秒:
                        function_return_value = dt.ToString("G");
                        break;
                    case enum現在時.YYYYMMDDHHMMSSMMM:
                        function_return_value = string.Format("{0:yyyyMMddHHmmssfff}", dt);
                        break;
                }
                return function_return_value;
            }
            catch (Exception e)
            {
                ErrProc("共通処理現在時刻取得", e.Message);
                return "";
            }
        }
        #endregion
        #region 指定利用者情取得
        /// <summary>
        /// Sets ViIdx to the index of the first user whose N01_コード equals the given ID. It stays -1
        /// when the list is null or has no match.
        /// </summary>
        public static void 指定利用者情取得(string Vs利用者ID, ref int ViIdx)
        {
            try
            {
                共通処理F.LogWrite(1, "指定利用者情取得 start");
                ViIdx = -1;
                if (共変.マ利用者 != null)
                {
                    for (int ii = 0; ii < 共変.マ利用者.Length; ii++)
                    {
                        if (共変.マ利用者[ii].N01_コード == Vs利用者ID)
                        {
                            ViIdx = ii;
                            break;
                        }
                    }
                }
                共通処理F.LogWrite(1, "指定利用者情取得 end");
            }
            catch (Exception e)
            {
                ErrProc("共通処理指定利用者情取得", e.Message);
            }
        }
        #endregion
        #region 書式設定_年月日
        /// <summary>
        /// Inserts slashes into an 8-character yyyyMMdd string ("20240310" becomes "2024/03/10").
        /// Null or "" returns "", and a shorter string throws into ErrProc.
        /// </summary>
        public static string 書式設定_年月日(string Vs年月日)
        {
            string function_return_value = "";
            try
            {
                共通処理F.LogWrite(1, "書式設定_年月日 start");
                if (Vs年月日 != null && Vs年月日 != "")
                {
                    function_return_value = Vs年月日.Substring(0, 4) + "/";
                    function_return_value = function_return_value + Vs年月日.Substring(4, 2) + "/";
                    function_return_value = function_return_value + Vs年月日.Substring(6, 2);
                }
                共通処理F.LogWrite(1, "書式設定_年月日 end");
                return function_return_value;
            }
            catch (Exception e)
            {
                ErrProc("共通処理書式設定_年月日", e.Message);
                return function_return_value;
            }
        }
        #endregion
        #region 伝言設定
        /// <summary>
        /// Prompts for a message with a VB input box and stores the text in 共変.受付.N02_伝言. A
        /// cancelled box returns "", so the message is cleared.
        /// </summary>
        public static void 伝言設定(ref string s伝言)
        {
            try
            {
                string s入力文字 = "伝言がある場合、入力してください。";
                string s入力内容 = Microsoft.VisualBasic.Interaction.InputBox(s入力文字, "", "", -1, -1);

                if (s入力内容 == "") { 共変.受付.N02_伝言 = ""; }
                else { 共変.受付.N02_伝言 = s入力内容; }
            }
            catch (Exception e)
            {
                ErrProc("共通処理伝言設定", e.Message);
            }
        }
        #endregion
        #region 利用者認証
        /// <summary>
        /// Returns true only when a user entry has both the same code and the same password. A null
        /// or empty ID or password is rejected before the list is scanned.
        /// </summary>
        public static bool 利用者認証(string 利用者ID, string パスワード)
        {
            try
            {
                // 利用者IDがNULL文字列の場合
                if (null == 利用者ID || 0 == 利用者ID.Length)
                {
                    return (false);
                }
                // パスワードがNULL文字列の場合
                if (null == パスワード || 0 == パスワード.Length)
                {
                    return (false);
                }
                // 全利用者の数分のループ
                int 配列要素数, i;
                for (配列要素数 = 共変.マ利用者.Length, i = 0; i < 配列要素数; i++)
                {
                    // 利用者ID、パスワードが一致
                    if (共変.マ利用者[i].N01_コード == 利用者ID && 共変.マ利用者[i].N06_パスワード == パスワード)
                    {
                        return (true);
                    }
                }
                // 不一致
                return (false);
            }
            catch (Exception e)
            {
                ErrProc("共通処理利用者認証", e.Message);
                return (false);
            }
        }
        #endregion
        #region 利用者設定
        /// <summary>
        /// Makes the first user with a matching code the logged-in user by copying the ID and that
        /// user's stored password into 共変.環境. It returns false on an empty ID or no match and
        /// leaves the environment unchanged.
        /// </summary>
        public static bool 利用者設定(string 利用者ID)
        {
            try
            {
                // 利用者IDがNULL文字列の場合
                if (null == 利用者ID || 0 == 利用者ID.Length)
                {
                    return (false);
                }
                // 全利用者の数分のループ
                int 配列要素数, i;
                for (配列要素数 = 共変.マ利用者.Length, i = 0; i < 配列要素数; i++)
                {
                    // 利用者IDが一致
                    if (共変.マ利用者[i].N01_コード == 利用者ID)
                    {
                        共変.環境.Login利用者ID = 利用者ID;
                        共変.環境.Loginパスワード = 共変.マ利用者[i].N06_パスワード;
                        return (true);
                    }
                }
                // 不一致
                return (false);
            }
            catch (Exception e)
            {
                ErrProc("共通処理利用者設定", e.Message);
                return (false);
            }
        }
        #endregion

        #region 数値チェック
        /// <summary>
        /// Reports whether double.Parse accepts the text under the current culture; null, "" and
        /// any parse failure give false instead of going to ErrProc.
        /// </summary>
        public static bool 数値チェック(string 文字列)
        {
            try
            {
                if (null == 文字列)
                {
                    return (false);
                }
                double tmp = double.Parse(文字列);
                return (true);
            }
            catch (Exception e)
            {
                return (false);
            }
        }
        #endregion

        #region 登録キー作成
        /// <summary>
        /// Builds a 12-character machine key from the first network adapter that reports a
        /// MACAddress. It fixes a character permutation with nine swaps and groups the result as
        /// XXXX-XXXX-XXXX. Any failure, including no adapter with a MAC address, returns "".
        /// </summary>
        public static string 登録キー作成()
        {
            try
            {
                string tmp = "";

                System.Management.ObjectQuery query = new ObjectQuery("select * from Win32_NetworkAdapter");
                System.Management.ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);

                string macAddr = "";
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    if (queryObj != null && queryObj["MACAddress"] != null)
                    {
                        macAddr = queryObj["MACAddress"].ToString();
                        break;
                    }
                }
                // Takes two characters at offsets 0, 3, 6, 9, 12 and 15, skipping the separators:
                // "01-23-45-67-89-AB" becomes "0123456789AB".
                for (int i = 0; i < 6; i++)
                {
                    tmp += macAddr.Substring(i * 2 + i, 2);
                }
                // The swap order is part of the key: "0123456789AB" becomes "A082-6475-93B1" after
                // these nine swaps and the grouping, so reordering them changes every key.
                tmp = swap(tmp, 1, 10);
                tmp = swap(tmp, 3, 8);
                tmp = swap(tmp, 5, 6);
                tmp = swap(tmp, 0, 1);
                tmp = swap(tmp, 2, 3);
                tmp = swap(tmp, 4, 5);
                tmp = swap(tmp, 6, 7);
                tmp = swap(tmp, 8, 9);
                tmp = swap(tmp, 10, 11);

                tmp = tmp.Substring(0, 4) + "-" + tmp.Substring(4, 4) + "-" +
                      tmp.Substring(8, 4);

                return tmp;
            }
            catch (Exception e)
            {
                return "";
            }
        }
        #endregion

        #region プロダクトキー作成
        /// <summary>
        /// Derives a product key from a 登録キー作成 result: it picks three 4-character slices,
        /// DES-encrypts their ASCII bytes, and writes the ciphertext as hex in dash-separated
        /// groups of six. The same input always gives the same key, which プロダクトキーマッチング relies on.
        /// </summary>
        public static string プロダクトキー作成(string 文字列)
        {
            try
            {
                string work = "";
                for (int i = 0; i < 3; i++)
                {
                    // Slices start at 0, 3 and 6, so "A082-6475-93B1" gives "A082" + "2-64" +
                    // "75-9" = "A0822-6475-9", 12 characters including dashes.
                    work += 文字列.Substring(i * 2 + i, 4);
                }

                byte[] bytKey = System.Text.Encoding.ASCII.GetBytes(work);
                byte[] bytIV = System.Text.Encoding.ASCII.GetBytes("PLACEHLD");

                //暗号化ストリーム
                System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                // The 8-byte ASCII string is passed as both key and IV, and the bytes of work are
                // what get encrypted. With the default CBC mode and PKCS7 padding, 12 input bytes
                // become 16 output bytes.
                System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, des.CreateEncryptor(bytIV, bytIV), System.Security.Cryptography.CryptoStreamMode.Write);

                //暗号化する文字列を書き込む
                cs.Write(bytKey, 0, bytKey.Length);
                cs.Close();

                //暗号化されたデータを受け取る
                byte[] map = ms.ToArray();
                ms.Close();

                //暗号化されたデータを16進数で取得する
                string biyou = "";
                for (int i = 0; i < map.Length; i++)
                {
                    // Format "X" has no zero padding, so a byte below 0x10 gives one hex digit and
                    // the hex string length varies between 16 and 32.
                    biyou = biyou + map[i].ToString("X");
                }
                work = "";
                int j = 0;
                int k = 0;
                // A dash is inserted before every seventh character, grouping the hex as
                // six-character blocks with no trailing dash.
                for (; j < biyou.Length; j++)
                {
                    if (k > 5)
                    {
                        work += "-";
                        k = 0;
                    }
                    work = work + biyou[j];
                    k++;
                }
                return work;
            }
            catch (Exception e)
            {
                return "";
            }
        }
        #endregion

        #region 登録済プロダクトキー取得
        /// <summary>
        /// Reads the ProductKey value from the application's key under HKEY_LOCAL_MACHINE; a
        /// missing key, missing value or any error gives "".
        /// </summary>
        public static string 登録済プロダクトキー取得()
        {
            try
            {
                RegistryKey RegKey = Registry.LocalMachine.OpenSubKey("Software\\wave\\waveカルテ");
                if (null == RegKey)
                {
                    return ("");
                }
                string 結果 = (string)RegKey.GetValue("ProductKey");
                RegKey.Close();
                if (null == 結果)
                {
                    結果 = "";
                }
                return (結果);
            }
            catch (Exception e)
            {
                return ("");
            }
        }
        #endregion

        #region プロダクトキー登録
        /// <summary>
        /// Creates the registry key if needed and writes the product key; returns false when the
        /// write fails, for example without write access to HKEY_LOCAL_MACHINE.
        /// </summary>
        public static bool プロダクトキー登録(string プロダクトキー)
        {
            try
            {
                RegistryKey RegKey = Registry.LocalMachine.CreateSubKey("Software\\wave\\waveカルテ");
                RegKey.SetValue("ProductKey", プロダクトキー);
                RegKey.Close();
                return (true);
            }
            catch (Exception e)
            {
                return (false);
            }
        }
        #endregion

        #region プロダクトキーマッチング
        /// <summary>
        /// Recomputes the key for this machine and compares it to the stored one as an exact string
        /// match. An empty stored key, a mismatch or any error returns false.
        /// </summary>
        public static bool プロダクトキーマッチング(string 登録済プロダクトキー)
        {
            try
            {
                if (0 == 登録済プロダクトキー.Length)
                {
                    return (false);
                }
                string 登録キー = 登録キー作成();
                string キー = プロダクトキー作成(登録キー);
                if (登録済プロダクトキー != キー)
                {
                    return (false);
                }
                return (true);
            }
            catch (Exception e)
            {
                return (false);
            }
        }
        #endregion

        #region プロダクトキーswap
        /// <summary>
        /// Returns a copy of the string with the characters at the two indexes exchanged; equal
        /// indexes leave it unchanged, and an out-of-range index returns "".
        /// </summary>
        public static string swap(string 文字列, int index1, int index2)
        {
            try
            {
                string work = "";
                string wor1 = 文字列.Substring(index1, 1);
                string wor2 = 文字列.Substring(index2, 1);

                for (int i = 0; i < 文字列.Length; i++)
                {
                    if (i == index1)
                    {
                        work += wor2;
                    }
                    else if (i == index2)
                    {
                        work += wor1;
                    }
                    else
                    {
                        work += 文字列[i];
                    }
                }
                return work;
            }
            catch (Exception e)
            {
                return "";
            }
        }
        #endregion
    }
}
