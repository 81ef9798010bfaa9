/*
 * Turns patient data held in 共変 into report rows, with one public method for each report: chart,
 * order sheet, disease list, vitals, referral letter, certificate and general document. Each
 * public method first runs private fetch helpers. These filter the 共変 arrays by patient, and where
 * relevant by chart, letter or document ID, into the static Mk* arrays and their Mi* counts. The
 * method then reads those copies to fill the 共変.帳票data_* arrays, putting a full-width space or
 * "---" into empty cells. Fetch helpers return 0 when they find rows, 1 when nothing is found, and
 * -1 after reporting an exception through 共通処理.ErrProc; public methods return false on -1, and on
 * 1 from a required source they also show a warning. The Mk* and Mi* fields are static and every
 * fetch overwrites them, so the fetches must run before the building step of the same call, and
 * two builds running at once would overwrite each other's working copies.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace 電子カルテ
{
    public partial class 共通帳票
    {
        private const string CMsModId = "共通帳票";
        /// <summary>
        /// Warning text shown by every public method when a required fetch helper returns 1; the
        /// message box is shown with an empty caption.
        /// </summary>
        private const string CMsMsg_NoData = "印字対象のデータがありません。";
        /// <summary>
        /// Cell text for a vital or body measurement that is missing or parses to zero. It differs
        /// from the full-width space, which marks a cell that is simply left blank.
        /// </summary>
        private const string CMsNoData = "---";
        /// <summary>
        /// Working copies of the 共変 rows that match the current request. A fetch helper replaces
        /// its array only when it finds matches, so an array may still hold rows from an earlier
        /// request and must always be read together with its count field.
        /// </summary>
        private static 共構_患者情報1[] Mk患者1;
        private static 共構_患者情報2[] Mk患者2;
        private static 共構_患者連絡先[] Mk患者住所;
        private static 共構_利用者[] Mk利用者;
        private static 共構_医療機関[] Mk医療機関;
        private static 共構_カルテ[] Mkカルテ;
        private static 共構_バイタル[] Mkバイタル;
        private static 共構_オーダ[] Mkオーダ;
        private static 共構_病名[] Mk病名;
        private static 共構_病名修飾語[] Mk病接語;
        private static 共構_プロブレム[] Mkプロブレム;
        private static 共構_サマリ[] Mkサマリ;
        private static 共構_紹介状[] Mk紹介状;
        private static 共構_診断書[] Mk診断書;
        private static 共構_文書[] Mk文書;
        /// <summary>
        /// Number of valid entries in the matching Mk* array. Each fetch helper resets its count to
        /// zero before scanning. The report builders read the last match at count - 1, so a count
        /// of zero must be ruled out before that indexing.
        /// </summary>
        private static int Mi患者1Cnt;
        private static int Mi患者2Cnt;
        private static int Mk患者住所Cnt;
        /// <summary>
        /// Always ends up equal to 共変.マ利用者.Length, because 共通帳票_医師取得 copies every user entry
        /// without filtering.
        /// </summary>
        private static int Mi医師Cnt;
        private static int Mi医療機関Cnt;
        private static int MiカルテCnt;
        private static int MiバイタルCnt;
        private static int MiオーダCnt;
        private static int Mi病名Cnt;
        private static int Mi病接語Cnt;
        private static int MiプロブレムCnt;
        private static int MiサマリCnt;
        private static int Mi紹介状Cnt;
        private static int Mi診断書Cnt;
        private static int Mi文書Cnt;

        #region "カルテ出力"
        /// <summary>
        /// カルテ出力
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <param name="VsカルテNO">カルテNO</param>
        /// <param name="Vs修正NO">修正NO</param>
        /// <returns>bool</returns>
        public static bool 共通帳票_カルテ(string Vs患者ID, string VsカルテNO, string Vs修正NO)
        {
            int i, j;
            int ret;

            // Any exception during fetching or building lands in the catch block, for example
            // int.Parse on a non-numeric カルテNO or vital value. The catch block restores the
            // cursor, reports through 共通処理.ErrProc and returns false. Output arrays assigned
            // before the failure stay as they were set.
            try
            {
                // 0 means the patient header is taken from the chart row's own copy of the patient
                // fields, and 1 means it comes from the patient master. The choice is made once,
                // from whether the chart row carries a patient name.
                long lTekiyoFlg = 0;

                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                #region データ取得
                /* 患者情報取得 */
                ret = 共通帳票_患者取得(Vs患者ID, 0);
                // Passing 0 skips the contact lookup, so Mk患者住所 is not refreshed and this report
                // never reads it. A result of -1 has already been reported by the helper, so only
                // 1 (no 患者情報1 or no 患者情報2 rows for the ID) gets the no-data warning.
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }

                /* 医師情報取得 */
                ret = 共通帳票_医師取得();
                // 医師取得 returns 1 only when the user table is empty. The header lookup below reads
                // Mk利用者 whenever the chart row has no patient name.
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }

                /* カルテ内容情報取得 */
                ret = 共通帳票_カルテ取得(Vs患者ID, VsカルテNO, Vs修正NO);
                // The chart must match patient ID, chart number and revision exactly as strings,
                // so "5" and "0005" count as different revisions. No match ends the report with
                // the warning.
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }

                /* バイタル情報取得 */
                ret = 共通帳票_バイタル取得(Vs患者ID, VsカルテNO, Vs修正NO);
                // Only -1 is checked, because the vital helper returns 0 even when nothing
                // matches. MiバイタルCnt is then 0, and the vital section falls back to the chart's
                // height, weight and BMI.
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }

                /* オーダー内容情報取得 */
                ret = 共通帳票_オーダー取得(Vs患者ID, VsカルテNO);
                // The order helper also returns 0 when no orders match; a MiオーダCnt of 0 then
                // produces a single blank order row further down.
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                #endregion

                #region カルテ出力構造体退避
                /* 患者情報作成 */
                共変.帳票data_患者 = new 共構_帳票data_患者[Mi患者1Cnt];
                // The array is sized by the number of matching 患者情報1 rows, but the loop runs once,
                // so only element 0 is filled. Values come from the last chart row (MiカルテCnt - 1)
                // and the last patient master rows. Both counts are at least 1 here, because a
                // zero count already returned earlier.
                for (i = 0; i < 1; i++)
                {
                    // A non-empty patient name on the chart row sends every later header field to
                    // the chart copy, and an empty one sends them all to the master. The header
                    // therefore never mixes the two sources, apart from the doctor lookup by ID.
                    if (Mkカルテ[MiカルテCnt - 1].N28_患者名 != "")
                    {
                        共変.帳票data_患者[i].患者名 = Mkカルテ[MiカルテCnt - 1].N28_患者名;
                        lTekiyoFlg = 0;
                    }
                    else
                    {
                        共変.帳票data_患者[i].患者名 = Mk患者1[Mi患者1Cnt - 1].N02_名称;
                        lTekiyoFlg = 1;
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].患者ID = Mkカルテ[MiカルテCnt - 1].N01_患者ID;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].患者ID = Mk患者1[Mi患者1Cnt - 1].N01_患者ID;
                    }
                    // Chart and revision numbers are zero-padded from the caller's strings: "123"
                    // becomes "000123" and "5" becomes "0005". A value with more digits prints in
                    // full, and a non-numeric one throws into the catch block.
                    共変.帳票data_患者[i].カルテNO = string.Format("{0:000000}", int.Parse(VsカルテNO));
                    共変.帳票data_患者[i].修正NO = string.Format("{0:0000}", int.Parse(Vs修正NO));
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].性別 = Mkカルテ[MiカルテCnt - 1].N29_性別;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].性別 = Mk患者1[Mi患者1Cnt - 1].N04_性別;
                    }
                    if (lTekiyoFlg == 0)
                    {
                        // Blood type is the type string and the Rh string joined together. If both
                        // are empty, the cell gets a full-width space so the printed field is not
                        // left empty.
                        共変.帳票data_患者[i].血液型 = Mkカルテ[MiカルテCnt - 1].N31_血液型 + Mkカルテ[MiカルテCnt - 1].N32_血液型_Rh;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].血液型 = Mk患者2[Mi患者2Cnt - 1].N06_血液型 + Mk患者2[Mi患者2Cnt - 1].N07_血液型_RH;
                    }
                    if (共変.帳票data_患者[i].血液型 == "")
                    {
                        共変.帳票data_患者[i].血液型 = "　";
                    }
                    if (lTekiyoFlg == 0)
                    {
                        // The birth date passes through 共通処理.和暦変換 and gets 生 appended; the age
                        // below is computed separately from the same raw date.
                        共変.帳票data_患者[i].生年月日 = 共通処理.和暦変換(Mkカルテ[MiカルテCnt - 1].N30_生年月日) + "生";
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].生年月日 = 共通処理.和暦変換(Mk患者1[Mi患者1Cnt - 1].N05_生年月日) + "生";
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].年齢 = 共通処理.年齢算出(Mkカルテ[MiカルテCnt - 1].N30_生年月日);
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].年齢 = 共通処理.年齢算出(Mk患者1[Mi患者1Cnt - 1].N05_生年月日);
                    }
                    if (lTekiyoFlg == 0)
                    {
                        // In chart mode the department is wrapped in square brackets, so 内科 prints
                        // as [内科], and the doctor name is the one stored on the chart row.
                        共変.帳票data_患者[i].診療科 = "[" + Mkカルテ[MiカルテCnt - 1].N05_診療科 + "]";
                        共変.帳票data_患者[i].担当医師名 = Mkカルテ[MiカルテCnt - 1].N27_医師名;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        // In master mode the doctor is found by matching the chart's N06_医師ID
                        // against each user's N01_コード, stopping at the first hit. With no hit, 診療科
                        // and 担当医師名 stay unassigned.
                        for (j = 0; j < Mi医師Cnt; j++)
                        {
                            if (Mkカルテ[MiカルテCnt - 1].N06_医師ID == Mk利用者[j].N01_コード)
                            {
                                共変.帳票data_患者[i].診療科 = "[" + Mk利用者[j].N02_所属科 + "]";
                                共変.帳票data_患者[i].担当医師名 = Mk利用者[j].N03_名称;
                                break;
                            }
                        }
                    }
                    // The consultation date always comes from the chart row, whichever source the
                    // rest of the header uses.
                    共変.帳票data_患者[i].診療年月日 = 共通処理.和暦変換(Mkカルテ[MiカルテCnt - 1].N04_受診日);
                }
                // j becomes the number of vital rows to print. It is every matched vital row when
                // there are any. Otherwise it is one row per chart row if the first chart row has
                // a non-zero height, weight or BMI, or 0, which selects the single blank row
                // further down.
                j = 0;
                if (MiカルテCnt != 0 & MiバイタルCnt != 0)
                {
                    j = MiバイタルCnt;
                }
                else if (MiカルテCnt != 0 & MiバイタルCnt == 0)
                {
                    // These parses depend on 共通帳票_カルテ取得 having replaced empty height, weight and
                    // BMI with "0"; a non-numeric value still throws. Only Mkカルテ[0] is tested,
                    // even when several chart rows matched.
                    if (double.Parse(Mkカルテ[0].N11_身長) != 0 || double.Parse(Mkカルテ[0].N12_体重) != 0 || double.Parse(Mkカルテ[0].N13_BMI) != 0)
                    {
                        j = MiカルテCnt;
                    }
                    else
                    {
                        j = 0;
                    }
                }
                if (j != 0)
                {
                    共変.帳票data_バイタル = new 共構_帳票data_バイタル[j];
                    for (i = 0; i < j; i++)
                    {
                        // Each vital value prints as stored unless it is empty or parses to zero,
                        // and then it becomes "---". For example, 体温 "36.5" prints as is and "0"
                        // prints "---". A missing time also becomes "---" rather than a blank.
                        if (MiバイタルCnt != 0)
                        {
                            #region バイタル情報あり
                            if (Mkバイタル[i].N04_バイタル時刻 != "")
                            {
                                共変.帳票data_バイタル[i].バイタル時刻 = Mkバイタル[i].N04_バイタル時刻;
                            }
                            else
                            {
                                共変.帳票data_バイタル[i].バイタル時刻 = CMsNoData;
                            }
                            if (Mkバイタル[i].N05_体温 != "" && double.Parse(Mkバイタル[i].N05_体温) != 0)
                            {
                                共変.帳票data_バイタル[i].体温 = Mkバイタル[i].N05_体温;
                            }
                            else
                            {
                                共変.帳票data_バイタル[i].体温 = CMsNoData;
                            }
                            // Pulse and the four blood-pressure values go through int.Parse,
                            // unlike 体温, which uses double.Parse. A stored value such as "72.0"
                            // therefore throws a FormatException into the catch block instead of
                            // printing.
                            if (Mkバイタル[i].N06_脈拍 != "" && int.Parse(Mkバイタル[i].N06_脈拍) != 0)
                            {
                                共変.帳票data_バイタル[i].脈拍 = Mkバイタル[i].N06_脈拍;
                            }
                            else
                            {
                                共変.帳票data_バイタル[i].脈拍 = CMsNoData;
                            }
                            if (Mkバイタル[i].N07_左SP != "" && int.Parse(Mkバイタル[i].N07_左SP) != 0)
                            {
                                共変.帳票data_バイタル[i].左SP = Mkバイタル[i].N07_左SP;
                            }
                            else
                            {
                                共変.帳票data_バイタル[i].左SP = CMsNoData;
                            }
                            if (Mkバイタル[i].N08_左DP != "" && int.Parse(Mkバイタル[i].N08_左DP) != 0)
                            {
                                共変.帳票data_バイタル[i].左DP = Mkバイタル[i].N08_左DP;
                            }
                            else
                            {
                                共変.帳票data_バイタル[i].左DP = CMsNoData;
                            }
                            if (Mkバイタル[i].N09_右SP != "" && int.Parse(Mkバイタル[i].N09_右SP) != 0)
                            {
                                共変.帳票data_バイタル[i].右SP = Mkバイタル[i].N09_右SP;
                            }
                            else
                            {
                                共変.帳票data_バイタル[i].右SP = CMsNoData;
                            }
                            if (Mkバイタル[i].N10_右DP != "" && int.Parse(Mkバイタル[i].N10_右DP) != 0)
                            {
                                共変.帳票data_バイタル[i].右DP = Mkバイタル[i].N10_右DP;
                            }
                            else
                            {
                                共変.帳票data_バイタル[i].右DP = CMsNoData;
                            }
                            #endregion
                        }
                        else if (MiカルテCnt != 0 && MiバイタルCnt == 0)
                        {
                            // This branch is reached only when the row count came from chart rows.
                            // Every vital column gets "---", so height, weight and BMI on the
                            // first row still print beside dashed vitals.
                            共変.帳票data_バイタル[i].バイタル時刻 = CMsNoData;
                            共変.帳票data_バイタル[i].体温 = CMsNoData;
                            共変.帳票data_バイタル[i].脈拍 = CMsNoData;
                            共変.帳票data_バイタル[i].左SP = CMsNoData;
                            共変.帳票data_バイタル[i].左DP = CMsNoData;
                            共変.帳票data_バイタル[i].右DP = CMsNoData;
                            共変.帳票data_バイタル[i].右SP = CMsNoData;
                        }
                        // Height, weight and BMI print only on the first row, always from
                        // Mkカルテ[0]. Later rows get full-width spaces so the columns line up
                        // without repeating the measurements.
                        if (i == 0)
                        {
                            if (Mkカルテ[i].N11_身長 != "" && double.Parse(Mkカルテ[i].N11_身長) != 0)
                            {
                                共変.帳票data_バイタル[i].身長 = Mkカルテ[i].N11_身長;
                            }
                            else
                            {
                                共変.帳票data_バイタル[i].身長 = CMsNoData;
                            }
                            if (Mkカルテ[i].N12_体重 != "" && double.Parse(Mkカルテ[i].N12_体重) != 0)
                            {
                                共変.帳票data_バイタル[i].体重 = Mkカルテ[i].N12_体重;
                            }
                            else
                            {
                                共変.帳票data_バイタル[i].体重 = CMsNoData;
                            }
                            if (Mkカルテ[i].N13_BMI != "" && double.Parse(Mkカルテ[i].N13_BMI) != 0)
                            {
                                // BMI is formatted to two decimals and then cut to six characters.
                                // For example, "22.857" becomes "22.86", and "1234.5" becomes
                                // "1234.50" and then "1234.5".
                                共変.帳票data_バイタル[i].BMI = string.Format("{0:0.00}", double.Parse(Mkカルテ[i].N13_BMI));
                                if (共変.帳票data_バイタル[i].BMI.Length > 6)
                                {
                                    共変.帳票data_バイタル[i].BMI = 共変.帳票data_バイタル[i].BMI.Substring(0, 6);
                                }
                            }
                            else
                            {
                                共変.帳票data_バイタル[i].BMI = CMsNoData;
                            }
                        }
                        else
                        {
                            共変.帳票data_バイタル[i].身長 = "　";
                            共変.帳票data_バイタル[i].体重 = "　";
                            共変.帳票data_バイタル[i].BMI = "　";
                        }
                    }
                }
                else
                {
                    // With nothing to show, one row of full-width spaces is still created, so the
                    // report always has at least one vital row.
                    共変.帳票data_バイタル = new 共構_帳票data_バイタル[1];
                    共変.帳票data_バイタル[0].バイタル時刻 = "　";
                    共変.帳票data_バイタル[0].体温 = "　";
                    共変.帳票data_バイタル[0].脈拍 = "　";
                    共変.帳票data_バイタル[0].左SP = "　";
                    共変.帳票data_バイタル[0].左DP = "　";
                    共変.帳票data_バイタル[0].右SP = "　";
                    共変.帳票data_バイタル[0].右DP = "　";
                    共変.帳票data_バイタル[0].身長 = "　";
                    共変.帳票data_バイタル[0].体重 = "　";
                    共変.帳票data_バイタル[0].BMI = "　";
                }

                /* カルテ内容編集 */
                int[] iATextGyo = new int[4];

                // Only element 0 of iATextGyo is used. It fixes the SOAP section at one row
                // holding the first chart row's N07_SOAP text as is, without line splitting or
                // wrapping.
                iATextGyo[0] = 1;
                共変.帳票data_SOAP = new 共構_帳票data_SOAP[iATextGyo[0]];
                for (i = 0; i < iATextGyo[0]; i++)
                {
                    共変.帳票data_SOAP[i].内容 = Mkカルテ[0].N07_SOAP;
                }

                /* オーダ内容格納 */
                if (MiオーダCnt != 0)
                {
                    // Output rows correspond one to one with Mkオーダ, which already includes the
                    // comment rows and 用法 rows inserted by 共通帳票_オーダー取得. Each empty field is
                    // replaced by a full-width space.
                    共変.帳票data_オーダ = new 共構_帳票data_オーダ[MiオーダCnt];
                    for (i = 0; i < MiオーダCnt; i++)
                    {
                        if (Mkオーダ[i].N05_区分 != "")
                        {
                            共変.帳票data_オーダ[i].区分 = Mkオーダ[i].N05_区分;
                        }
                        else
                        {
                            共変.帳票data_オーダ[i].区分 = "　";
                        }
                        if (Mkオーダ[i].N06_混剤区分番号 != "")
                        {
                            共変.帳票data_オーダ[i].混剤区分 = Mkオーダ[i].N06_混剤区分番号;
                        }
                        else
                        {
                            共変.帳票data_オーダ[i].混剤区分 = "　";
                        }
                        string sMoji = "";
                        if (Mkオーダ[i].N10_名称 != "")
                        {
                            // A name of up to 47 Shift_JIS bytes is kept whole. A longer name is
                            // rebuilt one character at a time until the byte count reaches 47 or
                            // more, so the cut ends at 47 or 48 bytes. For example, 30 double-byte
                            // characters (60 bytes) stop after the 24th character, at 48 bytes.
                            // The loop always stops before 50 characters, since 47 characters
                            // already give at least 47 bytes.
                            if (System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(Mkオーダ[i].N10_名称) <= 47)
                            {
                                共変.帳票data_オーダ[i].名称 = Mkオーダ[i].N10_名称;
                            }
                            else
                            {
                                for (j = 0; j < 50; j++)
                                {
                                    sMoji += Mkオーダ[i].N10_名称.Substring(j, 1);
                                    if (System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(sMoji) >= 47)
                                    {
                                        共変.帳票data_オーダ[i].名称 = sMoji;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            共変.帳票data_オーダ[i].名称 = "　";
                        }

                        // Quantity and day/count text were prepared by the order helper, which
                        // already left zero quantities and single counts empty; only the
                        // empty-to-space step happens here.
                        if (Mkオーダ[i].wk使用量 != "")
                        {
                            共変.帳票data_オーダ[i].使用量 = Mkオーダ[i].wk使用量;
                        }
                        else
                        {
                            共変.帳票data_オーダ[i].使用量 = "　";
                        }
                        if (Mkオーダ[i].wk日数回数 != "")
                        {
                            共変.帳票data_オーダ[i].日数 = Mkオーダ[i].wk日数回数;
                        }
                        else
                        {
                            共変.帳票data_オーダ[i].日数 = "　";
                        }
                        // The powder and mix flags arrive from 共通帳票_オーダー取得 either as the single
                        // marks 粉 and 混 or as empty strings.
                        if (Mkオーダ[i].N21_粉末化 != "")
                        {
                            共変.帳票data_オーダ[i].粉末化 = Mkオーダ[i].N21_粉末化;
                        }
                        else
                        {
                            共変.帳票data_オーダ[i].粉末化 = "　";
                        }
                        if (Mkオーダ[i].N22_混剤 != "")
                        {
                            共変.帳票data_オーダ[i].混剤 = Mkオーダ[i].N22_混剤;
                        }
                        else
                        {
                            共変.帳票data_オーダ[i].混剤 = "　";
                        }
                    }
                }
                else
                {
                    // With no orders, a single row of full-width spaces is emitted. 検査区分 is filled
                    // only on this path; the normal path leaves it unassigned.
                    共変.帳票data_オーダ = new 共構_帳票data_オーダ[1];
                    共変.帳票data_オーダ[0].区分 = "　";
                    共変.帳票data_オーダ[0].検査区分 = "　";
                    共変.帳票data_オーダ[0].混剤区分 = "　";
                    共変.帳票data_オーダ[0].名称 = "　";
                    共変.帳票data_オーダ[0].使用量 = "　";
                    共変.帳票data_オーダ[0].日数 = "　";
                    共変.帳票data_オーダ[0].粉末化 = "　";
                    共変.帳票data_オーダ[0].混剤 = "　";
                }
                #endregion

                // On success, 共変.帳票data_患者, 帳票data_バイタル, 帳票data_SOAP and 帳票data_オーダ have all been
                // rebuilt for this chart and revision.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return (true);
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                // The location passed to ErrProc is the class name and the method name joined
                // without a separator.
                共通処理.ErrProc("共通帳票" + "共通帳票_カルテ", e.Message);
                return (false);
            }
        }
        #endregion
        #region "オーダーシート出力"
        /// <summary>
        /// オーダーシート出力
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <param name="VsカルテNO">カルテNO</param>
        /// <param name="Vs修正NO">修正NO</param>
        /// <returns>bool</returns>
        public static bool 共通帳票_オーダーシート(string Vs患者ID, string VsカルテNO, string Vs修正NO)
        {
            int i, j;
            int ret;

            // Builds the same patient header and order rows as 共通帳票_カルテ, but fetches no vitals and
            // does not build the SOAP array. Instead it trims whatever 共変.帳票data_SOAP already
            // holds down to its guidance section.
            try
            {
                long lTekiyoFlg = 0;

                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                #region データ取得
                /* 患者情報取得 */
                ret = 共通帳票_患者取得(Vs患者ID, 0);
                // Uses the same fetch order and result handling as the chart report, without the
                // vital fetch. The chart row is still required, because the header and the
                // guidance loop below read it.
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                /* 医師情報取得 */
                ret = 共通帳票_医師取得();
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                /* カルテ内容情報取得 */
                ret = 共通帳票_カルテ取得(Vs患者ID, VsカルテNO, Vs修正NO);
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                /* オーダー内容情報取得 */
                ret = 共通帳票_オーダー取得(Vs患者ID, VsカルテNO);
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                #endregion
                #region カルテ出力構造体退避
                /* 患者情報作成 */
                共変.帳票data_患者 = new 共構_帳票data_患者[Mi患者1Cnt];
                // Header building is the same as in 共通帳票_カルテ: the chart row's patient name decides
                // between the chart copy and the master for every field, and only element 0 is
                // filled.
                for (i = 0; i < 1; i++)
                {
                    if (Mkカルテ[MiカルテCnt - 1].N28_患者名 != "")
                    {
                        共変.帳票data_患者[i].患者名 = Mkカルテ[MiカルテCnt - 1].N28_患者名;
                        lTekiyoFlg = 0;
                    }
                    else
                    {
                        共変.帳票data_患者[i].患者名 = Mk患者1[Mi患者1Cnt - 1].N02_名称;
                        lTekiyoFlg = 1;
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].患者ID = Mkカルテ[MiカルテCnt - 1].N01_患者ID;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].患者ID = Mk患者1[Mi患者1Cnt - 1].N01_患者ID;
                    }

                    // A non-numeric chart or revision number throws here, which ends the report
                    // with false through the catch block.
                    共変.帳票data_患者[i].カルテNO = string.Format("{0:000000}", int.Parse(VsカルテNO));
                    共変.帳票data_患者[i].修正NO = string.Format("{0:0000}", int.Parse(Vs修正NO));
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].性別 = Mkカルテ[MiカルテCnt - 1].N29_性別;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].性別 = Mk患者1[Mi患者1Cnt - 1].N04_性別;
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].血液型 = Mkカルテ[MiカルテCnt - 1].N31_血液型 + Mkカルテ[MiカルテCnt - 1].N32_血液型_Rh;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].血液型 = Mk患者2[Mi患者2Cnt - 1].N06_血液型 + Mk患者2[Mi患者2Cnt - 1].N07_血液型_RH;
                    }
                    if (共変.帳票data_患者[i].血液型 == "")
                    {
                        共変.帳票data_患者[i].血液型 = "　";
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].生年月日 = 共通処理.和暦変換(Mkカルテ[MiカルテCnt - 1].N30_生年月日) + "生";
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].生年月日 = 共通処理.和暦変換(Mk患者1[Mi患者1Cnt - 1].N05_生年月日) + "生";
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].年齢 = 共通処理.年齢算出(Mkカルテ[MiカルテCnt - 1].N30_生年月日);
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].年齢 = 共通処理.年齢算出(Mk患者1[Mi患者1Cnt - 1].N05_生年月日);
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].診療科 = "[" + Mkカルテ[MiカルテCnt - 1].N05_診療科 + "]";
                        共変.帳票data_患者[i].担当医師名 = Mkカルテ[MiカルテCnt - 1].N27_医師名;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        // The master-mode doctor lookup matches the chart's N06_医師ID and stops at
                        // the first matching user; with no match, department and doctor stay
                        // unassigned.
                        for (j = 0; j < Mi医師Cnt; j++)
                        {
                            if (Mkカルテ[MiカルテCnt - 1].N06_医師ID == Mk利用者[j].N01_コード)
                            {
                                共変.帳票data_患者[i].診療科 = "[" + Mk利用者[j].N02_所属科 + "]";
                                共変.帳票data_患者[i].担当医師名 = Mk利用者[j].N03_名称;
                                break;
                            }
                        }
                    }
                    共変.帳票data_患者[i].診療年月日 = 共通処理.和暦変換(Mkカルテ[MiカルテCnt - 1].N04_受診日);
                }

                /* カルテ内容編集 */
                int sSikisoku = 0;

                // 共変.帳票data_SOAP is not built in this method, so this step reshapes whatever an
                // earlier report left there. When that array is null or empty, the step does
                // nothing.
                for (i = 0; i < MiカルテCnt; i++)
                {
                    if (共変.帳票data_SOAP != null && 共変.帳票data_SOAP.Length != 0)
                    {
                        // The guidance text is kept from the 【指導】 marker to the end, so
                        // "…所見【指導】安静" becomes "【指導】安静"; without the marker, the text becomes the
                        // bare marker. After the first pass the text starts with the marker, so
                        // IndexOf returns 0 and the remaining MiカルテCnt passes leave it unchanged.
                        sSikisoku = 共変.帳票data_SOAP[0].帳票data_P_text.IndexOf("【指導】");
                        if (sSikisoku > -1)
                        {
                            共変.帳票data_SOAP[0].帳票data_P_text = 共変.帳票data_SOAP[0].帳票data_P_text.Substring(sSikisoku, 共変.帳票data_SOAP[0].帳票data_P_text.Length - sSikisoku);
                        }
                        else
                        {
                            共変.帳票data_SOAP[0].帳票data_P_text = "【指導】";
                        }
                    }
                }

                /* オーダ内容格納 */
                if (MiオーダCnt != 0)
                {
                    // Order rows are built exactly as in the chart report, one per Mkオーダ entry,
                    // including the inserted comment and 用法 rows.
                    共変.帳票data_オーダ = new 共構_帳票data_オーダ[MiオーダCnt];
                    for (i = 0; i < MiオーダCnt; i++)
                    {
                        #region 通常オーダ
                        if (Mkオーダ[i].N05_区分 != "")
                        {
                            共変.帳票data_オーダ[i].区分 = Mkオーダ[i].N05_区分;
                        }
                        else
                        {
                            共変.帳票data_オーダ[i].区分 = "　";
                        }
                        if (Mkオーダ[i].N06_混剤区分番号 != "")
                        {
                            共変.帳票data_オーダ[i].混剤区分 = Mkオーダ[i].N06_混剤区分番号;
                        }
                        else
                        {
                            共変.帳票data_オーダ[i].混剤区分 = "　";
                        }
                        string sMoji = "";
                        if (Mkオーダ[i].N10_名称 != "")
                        {
                            // Names over 47 Shift_JIS bytes are cut as in the chart report, at the
                            // first prefix whose byte count reaches 47 or more.
                            if (System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(Mkオーダ[i].N10_名称) <= 47)
                            {
                                共変.帳票data_オーダ[i].名称 = Mkオーダ[i].N10_名称;
                            }
                            else
                            {
                                for (j = 0; j < 50; j++)
                                {
                                    sMoji += Mkオーダ[i].N10_名称.Substring(j, 1);
                                    if (System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(sMoji) >= 47)
                                    {
                                        共変.帳票data_オーダ[i].名称 = sMoji;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            共変.帳票data_オーダ[i].名称 = "　";
                        }

                        if (Mkオーダ[i].wk使用量 != "")
                        {
                            共変.帳票data_オーダ[i].使用量 = Mkオーダ[i].wk使用量;
                        }
                        else
                        {
                            共変.帳票data_オーダ[i].使用量 = "　";
                        }
                        if (Mkオーダ[i].wk日数回数 != "")
                        {
                            共変.帳票data_オーダ[i].日数 = Mkオーダ[i].wk日数回数;
                        }
                        else
                        {
                            共変.帳票data_オーダ[i].日数 = "　";
                        }
                        if (Mkオーダ[i].N21_粉末化 != "")
                        {
                            共変.帳票data_オーダ[i].粉末化 = Mkオーダ[i].N21_粉末化;
                        }
                        else
                        {
                            共変.帳票data_オーダ[i].粉末化 = "　";
                        }
                        if (Mkオーダ[i].N22_混剤 != "")
                        {
                            共変.帳票data_オーダ[i].混剤 = Mkオーダ[i].N22_混剤;
                        }
                        else
                        {
                            共変.帳票data_オーダ[i].混剤 = "　";
                        }
                        #endregion
                    }
                }
                else
                {
                    // With no orders, the sheet still gets one row of full-width spaces, and 検査区分
                    // is set only here.
                    共変.帳票data_オーダ = new 共構_帳票data_オーダ[1];
                    共変.帳票data_オーダ[0].区分 = "　";
                    共変.帳票data_オーダ[0].検査区分 = "　";
                    共変.帳票data_オーダ[0].混剤区分 = "　";
                    共変.帳票data_オーダ[0].名称 = "　";
                    共変.帳票data_オーダ[0].使用量 = "　";
                    共変.帳票data_オーダ[0].日数 = "　";
                    共変.帳票data_オーダ[0].粉末化 = "　";
                    共変.帳票data_オーダ[0].混剤 = "　";
                }
                #endregion
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return (true);
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                共通処理.ErrProc("共通帳票" + "共通帳票_オーダーシート", e.Message);
                return (false);
            }
        }
        #endregion
        #region "病名一覧出力"
        /// <summary>
        /// 病名一覧出力
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <param name="VsカルテNO">カルテNO</param>
        /// <param name="Vs修正NO">修正NO</param>
        /// <returns>bool</returns>
        public static bool 共通帳票_病名一覧(string Vs患者ID, string VsカルテNO, string Vs修正NO)
        {
            int i, j, k;
            int ret;

            try
            {
                long lTekiyoFlg = 0;
                string sByomeiMsg;
                // Slot tables indexed by a modifier's N03_表示順. sID marks which of the 99 slots are
                // taken, and sNaiyou holds the text to print in each slot.
                string[] sID = new string[99];
                string[] sNaiyou = new string[99];
                int iID = 0;
                bool bByomeiSet;
                bool bByomeiFlg;
                
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                #region データ取得
                /* 患者情報取得 */
                ret = 共通帳票_患者取得(Vs患者ID, 0);
                // Contacts are not needed for this report, so ViGetFlg 0 is passed and Mk患者住所 is
                // left as it was.
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                /* 医師情報取得 */
                ret = 共通帳票_医師取得();
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                /* 病名内容情報取得 */
                ret = 共通帳票_病名取得(Vs患者ID);
                // The disease helper and the modifier helper both return 0 when nothing matches,
                // so a patient with no diseases still gets a report with one blank row. Only an
                // exception stops the report here.
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                // Modifier rows are loaded for the whole patient and attached to individual
                // diseases in the loop below.
                ret = 共通帳票_接頭接尾語取得(Vs患者ID);
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                #endregion

                #region カルテ出力構造体退避
                /* 患者情報作成 */
                共変.帳票data_患者 = new 共構_帳票data_患者[Mi患者1Cnt];
                // No chart is fetched for this report, so Mkカルテ may hold rows from an earlier
                // call; the header below does not read them.
                for (i = 0; i < 1; i++)
                {
                    共変.帳票data_患者[i].患者名 = Mk患者1[Mi患者1Cnt - 1].N02_名称;
                    // lTekiyoFlg is fixed at 1 just before the checks, so every header branch
                    // below takes the master values and the chart-mode branches are never entered.
                    lTekiyoFlg = 1;
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].患者ID = Mkカルテ[MiカルテCnt - 1].N01_患者ID;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].患者ID = Mk患者1[Mi患者1Cnt - 1].N01_患者ID;
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].性別 = Mkカルテ[MiカルテCnt - 1].N29_性別;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].性別 = Mk患者1[Mi患者1Cnt - 1].N04_性別;
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].血液型 = Mkカルテ[MiカルテCnt - 1].N31_血液型 + Mkカルテ[MiカルテCnt - 1].N32_血液型_Rh;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].血液型 = Mk患者2[Mi患者2Cnt - 1].N06_血液型 + Mk患者2[Mi患者2Cnt - 1].N07_血液型_RH;
                    }
                    if (共変.帳票data_患者[i].血液型 == "")
                    {
                        共変.帳票data_患者[i].血液型 = "　";
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].生年月日 = 共通処理.和暦変換(Mkカルテ[MiカルテCnt - 1].N30_生年月日) + "生";
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].生年月日 = 共通処理.和暦変換(Mk患者1[Mi患者1Cnt - 1].N05_生年月日) + "生";
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].年齢 = 共通処理.年齢算出(Mkカルテ[MiカルテCnt - 1].N30_生年月日);
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].年齢 = 共通処理.年齢算出(Mk患者1[Mi患者1Cnt - 1].N05_生年月日);
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].診療科 = "[" + Mkカルテ[MiカルテCnt - 1].N05_診療科 + "]";
                        共変.帳票data_患者[i].担当医師名 = Mkカルテ[MiカルテCnt - 1].N27_医師名;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        // The doctor is the user whose code equals N14_データ変更者ID of the last
                        // disease row. With no disease rows, the department and doctor name stay
                        // unassigned.
                        for (j = 0; j < Mi医師Cnt; j++)
                        {
                            if (Mi病名Cnt != 0 && Mk病名[Mi病名Cnt - 1].N14_データ変更者ID == Mk利用者[j].N01_コード)
                            {
                                共変.帳票data_患者[i].診療科 = "[" + Mk利用者[j].N02_所属科 + "]";
                                共変.帳票data_患者[i].担当医師名 = Mk利用者[j].N03_名称;
                                break;
                            }
                        }
                    }
                    #region "病名編集"
                    // The list gets one output row per non-deleted disease row, in the order those
                    // rows appear in 共変.病名.
                    if (Mi病名Cnt != 0)
                    {
                        iID = 0;
                        sID = new string[99];
                        sNaiyou = new string[99];
                        共変.帳票data_病名 = new 共構_帳票data_病名[Mi病名Cnt];
                        for (j = 0; j < Mi病名Cnt; j++)
                        {
                            sByomeiMsg = "";
                            // All 99 slots are cleared for each disease, so modifiers of the
                            // previous disease cannot carry over into the next name.
                            for (k = 0; k < 99; k++)
                            {
                                sID[k] = "";
                                sNaiyou[k] = "";
                            }
                            bByomeiSet = false;
                            // A modifier belongs to disease j when its N06_病名表示順 parses to j, the
                            // zero-based position of the disease in Mk病名. Its N03_表示順 picks a slot
                            // from 0 to 98; a value outside that range throws into the catch
                            // block. When two modifiers share a slot, only the later one is kept.
                            for (k = 0; k < Mi病接語Cnt; k++)
                            {
                                if (int.Parse(Mk病接語[k].N06_病名表示順) == j)
                                {
                                    iID = int.Parse(Mk病接語[k].N03_表示順);
                                    sID[iID] = Mk病接語[k].N04_修飾語ID;
                                    sNaiyou[iID] = Mk病接語[k].N05_名称;
                                    bByomeiSet = true;
                                }
                            }
                            // Without any modifiers, the disease name is used unchanged.
                            if (bByomeiSet == false)
                            {
                                sByomeiMsg = Mk病名[j].N10_病名;
                            }
                            else
                            {
                                // The name is built by walking the slots in order. Each filled
                                // slot adds its modifier text, and the first empty slot inserts
                                // the base disease name once. With modifier P in slot 0, S in slot
                                // 2 and base name B, the result is PBS. If all 99 slots were
                                // filled, the base name would not appear.
                                bByomeiFlg = true;
                                for (k = 0; k < 99; k++)
                                {
                                    if (sID[k] == "")
                                    {
                                        if (bByomeiFlg == true)
                                        {
                                            sByomeiMsg += Mk病名[j].N10_病名;
                                            bByomeiFlg = false;
                                        }
                                    }
                                    else
                                    {
                                        sByomeiMsg += sNaiyou[k];
                                    }
                                }
                            }
                            // The assembled name is cut to 30 characters, counted as UTF-16 units
                            // rather than Shift_JIS bytes.
                            if (sByomeiMsg.Length > 30)
                            {
                                共変.帳票data_病名[j].病名 = sByomeiMsg.Substring(0, 30);
                            }
                            else
                            {
                                共変.帳票data_病名[j].病名 = sByomeiMsg;
                            }
                            // Any non-empty suspicion mark prints as 疑い, and an empty one prints
                            // as a full-width space.
                            if (Mk病名[j].N04_疑 == "")
                            {
                                共変.帳票data_病名[j].疑 = "　";
                            }
                            else
                            {
                                共変.帳票data_病名[j].疑 = "疑い";
                            }
                            // Start and end dates keep characters 2-3, 4-5 and 6-7 joined by
                            // slashes, so an eight-character value ABCDEFGH prints as CD/EF/GH. A
                            // non-empty value shorter than eight characters throws into the catch
                            // block.
                            if (Mk病名[j].N05_開始日 != "")
                            {
                                共変.帳票data_病名[j].開始日 = Mk病名[j].N05_開始日.Substring(2, 2) + "/" + Mk病名[j].N05_開始日.Substring(4, 2) + "/" + Mk病名[j].N05_開始日.Substring(6, 2);
                            }
                            else
                            {
                                共変.帳票data_病名[j].開始日 = "　";
                            }
                            if (Mk病名[j].N06_終了日 != "")
                            {
                                共変.帳票data_病名[j].終了日 = Mk病名[j].N06_終了日.Substring(2, 2) + "/" + Mk病名[j].N06_終了日.Substring(4, 2) + "/" + Mk病名[j].N06_終了日.Substring(6, 2);
                            }
                            else
                            {
                                共変.帳票data_病名[j].終了日 = "　";
                            }
                            // The outcome text is copied as stored, with an empty value replaced
                            // by a full-width space.
                            if (Mk病名[j].N08_転帰 != "")
                            {
                                共変.帳票data_病名[j].転帰 = Mk病名[j].N08_転帰;
                            }
                            else
                            {
                                共変.帳票data_病名[j].転帰 = "　";
                            }
                        }
                    }
                    else
                    {
                        // With no disease rows, one blank row is emitted, so 共変.帳票data_病名 is never
                        // empty after a successful call.
                        共変.帳票data_病名 = new 共構_帳票data_病名[1];
                        共変.帳票data_病名[0].病名 = "　";
                        共変.帳票data_病名[0].疑 = "　";
                        共変.帳票data_病名[0].開始日 = "　";
                        共変.帳票data_病名[0].終了日 = "　";
                        共変.帳票data_病名[0].転帰 = "　";
                    }
                    #endregion
                }
                #endregion
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return (true);
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                共通処理.ErrProc("共通帳票" + "共通帳票_病名一覧", e.Message);
                return (false);
            }
        }
        #endregion
        #region "バイタル出力"
        /// <summary>
        /// バイタル出力
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <param name="VsカルテNO">カルテNO</param>
        /// <param name="Vs修正NO">修正NO</param>
        /// <param name="VlFlg">担当医師名の編集区分</param>
        /// <returns>bool</returns>
        public static bool 共通帳票_バイタル(string Vs患者ID, string VsカルテNO, string Vs修正NO, long VlFlg)
        {
            int i, j;
            int ret;

            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                #region データ取得
                /* 患者情報取得 */
                ret = 共通帳票_患者取得(Vs患者ID, 0);
                // This report builds only the patient header; it fetches no contacts, charts or
                // vitals.
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                /* 医師情報取得 */
                ret = 共通帳票_医師取得();
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                /* サマリー情報取得 */
                ret = 共通帳票_サマリー取得(Vs患者ID);
                // 共通帳票_サマリー取得 returns 1 when the patient has no summary, but only -1 counts as
                // failure here. The doctor lookup below is then skipped by its MiサマリCnt guard.
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                #endregion

                #region カルテ出力構造体退避
                /* 患者情報作成 */
                共変.帳票data_患者 = new 共構_帳票data_患者[Mi患者1Cnt];
                // The header always comes from the last 患者情報1 and 患者情報2 rows; this report has no
                // chart or document copy that could override them.
                for (i = 0; i < 1; i++)
                {
                    共変.帳票data_患者[i].患者名 = Mk患者1[Mi患者1Cnt - 1].N02_名称;
                    // An empty patient ID prints as a full-width space, which the other reports do
                    // not do.
                    if (Mk患者1[Mi患者1Cnt - 1].N01_患者ID != "")
                    {
                        共変.帳票data_患者[i].患者ID = Mk患者1[Mi患者1Cnt - 1].N01_患者ID;
                    }
                    else
                    {
                        共変.帳票data_患者[i].患者ID = "　";
                    }
                    共変.帳票data_患者[i].性別 = Mk患者1[Mi患者1Cnt - 1].N04_性別;
                    共変.帳票data_患者[i].血液型 = Mk患者2[Mi患者2Cnt - 1].N06_血液型 + Mk患者2[Mi患者2Cnt - 1].N07_血液型_RH;
                    if (共変.帳票data_患者[i].血液型 == "")
                    {
                        共変.帳票data_患者[i].血液型 = "　";
                    }
                    共変.帳票data_患者[i].生年月日 = 共通処理.和暦変換(Mk患者1[Mi患者1Cnt - 1].N05_生年月日) + "生";
                    共変.帳票data_患者[i].年齢 = 共通処理.年齢算出(Mk患者1[Mi患者1Cnt - 1].N05_生年月日);
                    // The doctor is the user whose code matches N06_データ変更者ID of the last summary
                    // row. The MiサマリCnt > 0 condition keeps the loop from running, and from
                    // reading Mkサマリ at index -1, when there is no summary.
                    for (j = 0; MiサマリCnt > 0 && j < Mi医師Cnt; j++)
                    {
                        if (Mkサマリ[MiサマリCnt - 1].N06_データ変更者ID == Mk利用者[j].N01_コード)
                        {
                            // VlFlg 0 prints only the doctor name, in brackets. VlFlg 1 prints the
                            // department in brackets and the name without. Any other value leaves
                            // both fields unassigned. The loop stops at the first matching user
                            // either way.
                            if (VlFlg == 0)
                            {
                                共変.帳票data_患者[i].担当医師名 = "[" + Mk利用者[j].N03_名称 + "]";
                            }
                            else if (VlFlg == 1)
                            {
                                共変.帳票data_患者[i].診療科 = "[" + Mk利用者[j].N02_所属科 + "]";
                                共変.帳票data_患者[i].担当医師名 = Mk利用者[j].N03_名称;
                            }
                            break;
                        }
                    }
                }
                #endregion
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return (true);
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                共通処理.ErrProc("共通帳票" + "共通帳票_バイタル", e.Message);
                return (false);
            }
        }
        #endregion
        #region "紹介状出力"
        /// <summary>
        /// 紹介状出力
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <param name="Vs紹介状ID">紹介状ID</param>
        /// <returns>bool</returns>
        public static bool 共通帳票_紹介状(string Vs患者ID, string Vs紹介状ID)
        {
            int i, j;
            int ret;
            // Holds the five letter sections before they are copied into output rows.
            string[] sHidariueMPLTop;

            try
            {
                long lTekiyoFlg = 0;

                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                #region データ取得
                /* 患者情報取得 */
                ret = 共通帳票_患者取得(Vs患者ID, 1);
                // ViGetFlg 1 also loads the patient's contact rows, which the master fallback for
                // postcode, address and phone below needs. A patient without contact rows gets the
                // no-data warning.
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                /* 医師情報取得 */
                ret = 共通帳票_医師取得();
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                /* 医療機関情報取得 */
                ret = 共通帳票_医療機関取得();
                // The facility table is copied whole; an empty table stops the letter with the
                // warning, since its header reads the last facility entry.
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                /* 紹介状情報取得 */
                ret = 共通帳票_紹介状取得(Vs患者ID, Vs紹介状ID);
                // The letter is matched on patient ID and letter ID together; no match shows the
                // warning.
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                #endregion

                #region カルテ出力構造体退避
                /* 患者情報作成 */
                共変.帳票data_患者 = new 共構_帳票data_患者[Mi患者1Cnt];
                // Like the patient array, the facility array has one slot per table entry, but
                // only element 0 is filled, from the last facility entry.
                共変.帳票data_医療機関 = new 共構_帳票data_医療機関[Mi医療機関Cnt];
                for (i = 0; i < 1; i++)
                {
                    // The update date comes from the last matching letter row, whichever source
                    // the rest of the header uses.
                    共変.帳票data_患者[i].更新年月日 = 共通処理.和暦変換(Mk紹介状[Mi紹介状Cnt - 1].N14_データ変更日時);
                    // The letter's own patient name decides the source. When it is non-empty,
                    // name, sex, blood type, birth date, postcode, address, phone and doctor come
                    // from the copy stored on the letter. When it is empty, they come from the
                    // patient master and contact rows.
                    if (Mk紹介状[Mi紹介状Cnt - 1].N18_患者名 != "")
                    {
                        共変.帳票data_患者[i].患者名 = Mk紹介状[Mi紹介状Cnt - 1].N18_患者名;
                        lTekiyoFlg = 0;
                    }
                    else
                    {
                        共変.帳票data_患者[i].患者名 = Mk患者1[Mi患者1Cnt - 1].N02_名称;
                        lTekiyoFlg = 1;
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].性別 = Mk紹介状[Mi紹介状Cnt - 1].N19_性別;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].性別 = Mk患者1[Mi患者1Cnt - 1].N04_性別;
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].血液型 = Mk紹介状[Mi紹介状Cnt - 1].N21_血液型 + Mk紹介状[Mi紹介状Cnt - 1].N22_血液型_Rh;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].血液型 = Mk患者2[Mi患者2Cnt - 1].N06_血液型 + Mk患者2[Mi患者2Cnt - 1].N07_血液型_RH;
                    }
                    if (共変.帳票data_患者[i].血液型 == "")
                    {
                        共変.帳票data_患者[i].血液型 = "　";
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].生年月日 = 共通処理.和暦変換(Mk紹介状[Mi紹介状Cnt - 1].N20_生年月日) + "生";
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].生年月日 = 共通処理.和暦変換(Mk患者1[Mi患者1Cnt - 1].N05_生年月日) + "生";
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].年齢 = 共通処理.年齢算出(Mk紹介状[Mi紹介状Cnt - 1].N20_生年月日);
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].年齢 = 共通処理.年齢算出(Mk患者1[Mi患者1Cnt - 1].N05_生年月日);
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].患者郵便番号 = Mk紹介状[Mi紹介状Cnt - 1].N23_郵便番号;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        // In master mode, postcode, first address line and phone come from the
                        // last contact row. The second address line is set to empty and then
                        // turned into a full-width space below.
                        共変.帳票data_患者[i].患者郵便番号 = Mk患者住所[Mk患者住所Cnt - 1].N11_郵便番号1;
                    }
                    if (共変.帳票data_患者[i].患者郵便番号 == "")
                    {
                        共変.帳票data_患者[i].患者郵便番号 = "　";
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].患者住所1 = Mk紹介状[Mi紹介状Cnt - 1].N24_住所1;
                        共変.帳票data_患者[i].患者住所2 = Mk紹介状[Mi紹介状Cnt - 1].N25_住所2;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].患者住所1 = Mk患者住所[Mk患者住所Cnt - 1].N21_住所1;
                        共変.帳票data_患者[i].患者住所2 = "";
                    }
                    if (共変.帳票data_患者[i].患者住所1 == "")
                    {
                        共変.帳票data_患者[i].患者住所1 = "　";
                    }
                    if (共変.帳票data_患者[i].患者住所2 == "")
                    {
                        共変.帳票data_患者[i].患者住所2 = "　";
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].患者電話番号 = Mk紹介状[Mi紹介状Cnt - 1].N26_電話番号;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].患者電話番号 = Mk患者住所[Mk患者住所Cnt - 1].N31_電話番号1;
                    }
                    if (共変.帳票data_患者[i].患者電話番号 == "")
                    {
                        共変.帳票data_患者[i].患者電話番号 = "　";
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].担当医師名 = Mk紹介状[Mi紹介状Cnt - 1].N16_医師名;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        // The master-mode doctor name is looked up by the letter's N06_医師ID and
                        // stops at the first match. This report sets no department.
                        for (j = 0; j < Mi医師Cnt; j++)
                        {
                            if (Mk紹介状[Mi紹介状Cnt - 1].N06_医師ID == Mk利用者[j].N01_コード)
                            {
                                共変.帳票data_患者[i].担当医師名 = Mk利用者[j].N03_名称;
                                break;
                            }
                        }
                    }
                    // Recipient name, recipient department and recipient doctor always come from
                    // the letter row, each falling back to a full-width space.
                    if (Mk紹介状[Mi紹介状Cnt - 1].N03_紹介先 != "")
                    {
                        共変.帳票data_患者[i].紹介先名称 = Mk紹介状[Mi紹介状Cnt - 1].N03_紹介先;
                    }
                    else
                    {
                        共変.帳票data_患者[i].紹介先名称 = "　";
                    }
                    if (Mk紹介状[Mi紹介状Cnt - 1].N04_紹介先診療科 != "")
                    {
                        共変.帳票data_患者[i].紹介先診療科 = Mk紹介状[Mi紹介状Cnt - 1].N04_紹介先診療科;
                    }
                    else
                    {
                        共変.帳票data_患者[i].紹介先診療科 = "　";
                    }
                    if (Mk紹介状[Mi紹介状Cnt - 1].N05_紹介先医師 != "")
                    {
                        共変.帳票data_患者[i].紹介先医師名 = Mk紹介状[Mi紹介状Cnt - 1].N05_紹介先医師;
                    }
                    else
                    {
                        共変.帳票data_患者[i].紹介先医師名 = "　";
                    }
                    // Every facility field is copied from the last facility entry, with an empty
                    // value replaced by a full-width space.
                    if (Mk医療機関[Mi医療機関Cnt - 1].N01_医療機関名1 != "")
                    {
                        共変.帳票data_医療機関[i].医療機関名1 = Mk医療機関[Mi医療機関Cnt - 1].N01_医療機関名1;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].医療機関名1 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N02_医療機関名2 != "")
                    {
                        共変.帳票data_医療機関[i].医療機関名2 = Mk医療機関[Mi医療機関Cnt - 1].N02_医療機関名2;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].医療機関名2 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N03_郵便番号 != "")
                    {
                        共変.帳票data_医療機関[i].郵便番号 = Mk医療機関[Mi医療機関Cnt - 1].N03_郵便番号;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].郵便番号 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N04_住所1 != "")
                    {
                        共変.帳票data_医療機関[i].住所1 = Mk医療機関[Mi医療機関Cnt - 1].N04_住所1;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].住所1 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N05_住所2 != "")
                    {
                        共変.帳票data_医療機関[i].住所2 = Mk医療機関[Mi医療機関Cnt - 1].N05_住所2;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].住所2 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N06_電話番号 != "")
                    {
                        共変.帳票data_医療機関[i].電話番号 = Mk医療機関[Mi医療機関Cnt - 1].N06_電話番号;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].電話番号 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N07_FAX != "")
                    {
                        共変.帳票data_医療機関[i].FAX = Mk医療機関[Mi医療機関Cnt - 1].N07_FAX;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].FAX = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N08_EMAIL != "")
                    {
                        共変.帳票data_医療機関[i].EMAIL = Mk医療機関[Mi医療機関Cnt - 1].N08_EMAIL;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].EMAIL = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N09_URL != "")
                    {
                        共変.帳票data_医療機関[i].URL = Mk医療機関[Mi医療機関Cnt - 1].N09_URL;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].URL = "　";
                    }
                    // The body is five rows in fixed order: N07_主訴, N08_目的, N09_経過, N10_処方 and
                    // N11_コメント. They are read from Mk紹介状[i], which is the first matching letter
                    // row, while the header fields above use the last one. The texts are neither
                    // wrapped nor padded.
                    sHidariueMPLTop = new string[5];
                    sHidariueMPLTop[0] = Mk紹介状[i].N07_主訴;
                    sHidariueMPLTop[1] = Mk紹介状[i].N08_目的;
                    sHidariueMPLTop[2] = Mk紹介状[i].N09_経過;
                    sHidariueMPLTop[3] = Mk紹介状[i].N10_処方;
                    sHidariueMPLTop[4] = Mk紹介状[i].N11_コメント;
                    共変.帳票data_紹介状 = new 共構_帳票data_医療文書[sHidariueMPLTop.Length];
                    for (j = 0; j < sHidariueMPLTop.Length; j++)
                    {
                        共変.帳票data_紹介状[j].内容 = sHidariueMPLTop[j];
                    }
                }
                #endregion
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return (true);
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                共通処理.ErrProc("共通帳票" + "共通帳票_紹介状", e.Message);
                return (false);
            }
        }
        #endregion
        #region "診断書出力"
        /// <summary>
        /// 診断書出力
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <param name="Vs診断書ID">診断書ID</param>
        /// <returns>bool</returns>
        public static bool 共通帳票_診断書(string Vs患者ID, string Vs診断書ID)
        {
            int i, j, k;
            int ret;
            string[] sHidariueMPLTop;
            // Set by 共通帳票_内容編集固定行 to the number of wrapped lines it produced, and then used to
            // size the certificate body.
            int iHidariueMPLTop = 0;

            try
            {
                long lTekiyoFlg = 0;

                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                #region データ取得
                /* 患者情報取得 */
                ret = 共通帳票_患者取得(Vs患者ID, 1);
                // Contacts are requested, because the master fallback for postcode, address and
                // phone reads Mk患者住所.
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                /* 医師情報取得 */
                ret = 共通帳票_医師取得();
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                /* 医療機関情報取得 */
                ret = 共通帳票_医療機関取得();
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                /* 診断書情報取得 */
                ret = 共通帳票_診断書取得(Vs患者ID, Vs診断書ID);
                // The certificate is matched on patient ID and certificate ID together; no match
                // shows the warning.
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                #endregion

                #region カルテ出力構造体退避
                /* 患者情報作成 */
                共変.帳票data_患者 = new 共構_帳票data_患者[Mi患者1Cnt];
                共変.帳票data_医療機関 = new 共構_帳票data_医療機関[Mi医療機関Cnt];
                for (i = 0; i < 1; i++)
                {
                    // The header source follows the same rule as the referral letter, keyed on the
                    // certificate's N12_患者名. This document sets no blood type.
                    共変.帳票data_患者[i].更新年月日 = 共通処理.和暦変換(Mk診断書[Mi診断書Cnt - 1].N08_データ変更日時);
                    if (Mk診断書[Mi診断書Cnt - 1].N12_患者名 != "")
                    {
                        共変.帳票data_患者[i].患者名 = Mk診断書[Mi診断書Cnt - 1].N12_患者名;
                        lTekiyoFlg = 0;
                    }
                    else
                    {
                        共変.帳票data_患者[i].患者名 = Mk患者1[Mi患者1Cnt - 1].N02_名称;
                        lTekiyoFlg = 1;
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].性別 = Mk診断書[Mi診断書Cnt - 1].N13_性別;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].性別 = Mk患者1[Mi患者1Cnt - 1].N04_性別;
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].生年月日 = 共通処理.和暦変換(Mk診断書[Mi診断書Cnt - 1].N14_生年月日) + "生";
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].生年月日 = 共通処理.和暦変換(Mk患者1[Mi患者1Cnt - 1].N05_生年月日) + "生";
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].年齢 = 共通処理.年齢算出(Mk診断書[Mi診断書Cnt - 1].N14_生年月日);
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].年齢 = 共通処理.年齢算出(Mk患者1[Mi患者1Cnt - 1].N05_生年月日);
                    }

                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].患者郵便番号 = Mk診断書[Mi診断書Cnt - 1].N17_郵便番号;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        // The master fallback takes postcode, first address line and phone from
                        // the last contact row, and leaves the second line empty until it becomes
                        // a full-width space.
                        共変.帳票data_患者[i].患者郵便番号 = Mk患者住所[Mk患者住所Cnt - 1].N11_郵便番号1;
                    }
                    if (共変.帳票data_患者[i].患者郵便番号 == "")
                    {
                        共変.帳票data_患者[i].患者郵便番号 = "　";
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].患者住所1 = Mk診断書[Mi診断書Cnt - 1].N18_住所1;
                        共変.帳票data_患者[i].患者住所2 = Mk診断書[Mi診断書Cnt - 1].N19_住所2;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].患者住所1 = Mk患者住所[Mk患者住所Cnt - 1].N21_住所1;
                        共変.帳票data_患者[i].患者住所2 = "";
                    }
                    if (共変.帳票data_患者[i].患者住所1 == "")
                    {
                        共変.帳票data_患者[i].患者住所1 = "　";
                    }
                    if (共変.帳票data_患者[i].患者住所2 == "")
                    {
                        共変.帳票data_患者[i].患者住所2 = "　";
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].患者電話番号 = Mk診断書[Mi診断書Cnt - 1].N20_電話番号;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].患者電話番号 = Mk患者住所[Mk患者住所Cnt - 1].N31_電話番号1;
                    }
                    if (共変.帳票data_患者[i].患者電話番号 == "")
                    {
                        共変.帳票data_患者[i].患者電話番号 = "　";
                    }
                    // Every matching certificate row contributes its N05_内容, in 共変 order. The
                    // texts are split at line breaks and wrapped every 35 characters, so one
                    // 80-character text with no break becomes rows of 35, 35 and 10 characters.
                    // The output array is sized by the resulting line count.
                    sHidariueMPLTop = new string[Mi診断書Cnt];
                    iHidariueMPLTop = 0;
                    for (k = 0; k < Mi診断書Cnt; k++)
                    {
                        sHidariueMPLTop[k] = Mk診断書[k].N05_内容;
                    }
                    共通帳票_内容編集固定行(ref sHidariueMPLTop, Mi診断書Cnt, ref iHidariueMPLTop, 35);
                    共変.帳票data_診断書 = new 共構_帳票data_医療文書[iHidariueMPLTop];
                    for (j = 0; j < iHidariueMPLTop; j++)
                    {
                        共変.帳票data_診断書[j].内容 = sHidariueMPLTop[j];
                    }
                    // The department is printed without brackets here, unlike the chart-based
                    // reports.
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].診療科 = Mk診断書[Mi診断書Cnt - 1].N11_診療科;
                        共変.帳票data_患者[i].担当医師名 = Mk診断書[Mi診断書Cnt - 1].N10_医師名;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        // This lookup has no break, so if several users share the code the last
                        // one wins.
                        for (j = 0; j < Mi医師Cnt; j++)
                        {
                            if (Mk診断書[Mi診断書Cnt - 1].N03_医師ID == Mk利用者[j].N01_コード)
                            {
                                共変.帳票data_患者[i].診療科 = Mk利用者[j].N02_所属科;
                                共変.帳票data_患者[i].担当医師名 = Mk利用者[j].N03_名称;
                            }
                        }
                    }
                    // The facility fields are filled from the last facility entry exactly as in
                    // the referral letter.
                    if (Mk医療機関[Mi医療機関Cnt - 1].N01_医療機関名1 != "")
                    {
                        共変.帳票data_医療機関[i].医療機関名1 = Mk医療機関[Mi医療機関Cnt - 1].N01_医療機関名1;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].医療機関名1 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N02_医療機関名2 != "")
                    {
                        共変.帳票data_医療機関[i].医療機関名2 = Mk医療機関[Mi医療機関Cnt - 1].N02_医療機関名2;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].医療機関名2 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N03_郵便番号 != "")
                    {
                        共変.帳票data_医療機関[i].郵便番号 = Mk医療機関[Mi医療機関Cnt - 1].N03_郵便番号;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].郵便番号 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N04_住所1 != "")
                    {
                        共変.帳票data_医療機関[i].住所1 = Mk医療機関[Mi医療機関Cnt - 1].N04_住所1;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].住所1 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N05_住所2 != "")
                    {
                        共変.帳票data_医療機関[i].住所2 = Mk医療機関[Mi医療機関Cnt - 1].N05_住所2;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].住所2 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N06_電話番号 != "")
                    {
                        共変.帳票data_医療機関[i].電話番号 = Mk医療機関[Mi医療機関Cnt - 1].N06_電話番号;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].電話番号 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N07_FAX != "")
                    {
                        共変.帳票data_医療機関[i].FAX = Mk医療機関[Mi医療機関Cnt - 1].N07_FAX;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].FAX = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N08_EMAIL != "")
                    {
                        共変.帳票data_医療機関[i].EMAIL = Mk医療機関[Mi医療機関Cnt - 1].N08_EMAIL;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].EMAIL = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N09_URL != "")
                    {
                        共変.帳票data_医療機関[i].URL = Mk医療機関[Mi医療機関Cnt - 1].N09_URL;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].URL = "　";
                    }
                }
                #endregion
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return (true);
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                共通処理.ErrProc("共通帳票" + "共通帳票_診断書", e.Message);
                return (false);
            }
        }
        #endregion
        #region "文書出力"
        /// <summary>
        /// 文書出力
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <param name="Vs文書ID">文書NO</param>
        /// <returns>bool</returns>
        public static bool 共通帳票_文書(string Vs患者ID, string Vs文書ID)
        {
            int i, j, k;
            int ret;

            try
            {
                long lTekiyoFlg = 0;

                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                #region データ取得
                /* 患者情報取得 */
                ret = 共通帳票_患者取得(Vs患者ID, 1);
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                /* 医師情報取得 */
                ret = 共通帳票_医師取得();
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                /* 医療機関情報取得 */
                ret = 共通帳票_医療機関取得();
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                /* 文書情報取得 */
                ret = 共通帳票_文書取得(Vs患者ID, Vs文書ID);
                if (ret == -1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    return (false);
                }
                else if (ret == 1)
                {
                    System.Windows.Forms.Cursor.Current = Cursors.Default;
                    MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return (false);
                }
                #endregion

                #region カルテ出力構造体退避
                /* 患者情報作成 */
                共変.帳票data_患者 = new 共構_帳票data_患者[Mi患者1Cnt];
                共変.帳票data_医療機関 = new 共構_帳票data_医療機関[Mi医療機関Cnt];
                for (i = 0; i < 1; i++)
                {
                    // Built like the certificate, keyed on the document's N12_患者名, with the update
                    // date and title taken from the last matching row.
                    共変.帳票data_患者[i].更新年月日 = 共通処理.和暦変換(Mk文書[Mi文書Cnt - 1].N08_データ変更日時);
                    if (Mk文書[Mi文書Cnt - 1].N12_患者名 != "")
                    {
                        共変.帳票data_患者[i].患者名 = Mk文書[Mi文書Cnt - 1].N12_患者名;
                        lTekiyoFlg = 0;
                    }
                    else
                    {
                        共変.帳票data_患者[i].患者名 = Mk患者1[Mi患者1Cnt - 1].N02_名称;
                        lTekiyoFlg = 1;
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].性別 = Mk文書[Mi文書Cnt - 1].N13_性別;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].性別 = Mk患者1[Mi患者1Cnt - 1].N04_性別;
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].生年月日 = 共通処理.和暦変換(Mk文書[Mi文書Cnt - 1].N14_生年月日) + "生";
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].生年月日 = 共通処理.和暦変換(Mk患者1[Mi患者1Cnt - 1].N05_生年月日) + "生";
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].年齢 = 共通処理.年齢算出(Mk文書[Mi文書Cnt - 1].N14_生年月日);
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].年齢 = 共通処理.年齢算出(Mk患者1[Mi患者1Cnt - 1].N05_生年月日);
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].患者郵便番号 = Mk文書[Mi文書Cnt - 1].N17_郵便番号;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        // The master fallback reads the last contact row; the second address line
                        // is set to empty and then replaced by a full-width space.
                        共変.帳票data_患者[i].患者郵便番号 = Mk患者住所[Mk患者住所Cnt - 1].N11_郵便番号1;
                    }
                    if (共変.帳票data_患者[i].患者郵便番号 == "")
                    {
                        共変.帳票data_患者[i].患者郵便番号 = "　";
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].患者住所1 = Mk文書[Mi文書Cnt - 1].N18_住所1;
                        共変.帳票data_患者[i].患者住所2 = Mk文書[Mi文書Cnt - 1].N19_住所2;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].患者住所1 = Mk患者住所[Mk患者住所Cnt - 1].N21_住所1;
                        共変.帳票data_患者[i].患者住所2 = "";
                    }
                    if (共変.帳票data_患者[i].患者住所1 == "")
                    {
                        共変.帳票data_患者[i].患者住所1 = "　";
                    }
                    if (共変.帳票data_患者[i].患者住所2 == "")
                    {
                        共変.帳票data_患者[i].患者住所2 = "　";
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].患者電話番号 = Mk文書[Mi文書Cnt - 1].N20_電話番号;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        共変.帳票data_患者[i].患者電話番号 = Mk患者住所[Mk患者住所Cnt - 1].N31_電話番号1;
                    }
                    if (共変.帳票data_患者[i].患者電話番号 == "")
                    {
                        共変.帳票data_患者[i].患者電話番号 = "　";
                    }
                    // The title is copied as stored, without the full-width space fallback that
                    // the surrounding fields get.
                    共変.帳票data_患者[i].文書タイトル = Mk文書[Mi文書Cnt - 1].N04_タイトル;
                    string[] sHidariueMPLTop;
                    int iHidariueMPLTop = 0;

                    // The body text comes from N05_内容 of every matching document row and is
                    // wrapped to 35 characters per line through 共通帳票_内容編集固定行.
                    sHidariueMPLTop = new string[Mi文書Cnt];
                    for (k = 0; k < Mi文書Cnt; k++)
                    {
                        sHidariueMPLTop[k] = Mk文書[k].N05_内容;
                    }
                    共通帳票_内容編集固定行(ref sHidariueMPLTop, Mi文書Cnt, ref iHidariueMPLTop, 35);
                    共変.帳票data_文書 = new 共構_帳票data_医療文書[iHidariueMPLTop];
                    for (j = 0; j < iHidariueMPLTop; j++)
                    {
                        共変.帳票data_文書[j].内容 = sHidariueMPLTop[j];
                    }
                    if (lTekiyoFlg == 0)
                    {
                        共変.帳票data_患者[i].診療科 = Mk文書[Mi文書Cnt - 1].N11_診療科;
                        共変.帳票data_患者[i].担当医師名 = Mk文書[Mi文書Cnt - 1].N10_医師名;
                    }
                    else if (lTekiyoFlg == 1)
                    {
                        // As in the certificate, there is no break, so the last user with a
                        // matching code sets department and doctor.
                        for (j = 0; j < Mi医師Cnt; j++)
                        {
                            if (Mk文書[Mi文書Cnt - 1].N03_医師ID == Mk利用者[j].N01_コード)
                            {
                                共変.帳票data_患者[i].診療科 = Mk利用者[j].N02_所属科;
                                共変.帳票data_患者[i].担当医師名 = Mk利用者[j].N03_名称;
                            }
                        }
                    }
                    // The facility block repeats the referral letter's field-by-field copy from
                    // the last facility entry.
                    if (Mk医療機関[Mi医療機関Cnt - 1].N01_医療機関名1 != "")
                    {
                        共変.帳票data_医療機関[i].医療機関名1 = Mk医療機関[Mi医療機関Cnt - 1].N01_医療機関名1;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].医療機関名1 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N02_医療機関名2 != "")
                    {
                        共変.帳票data_医療機関[i].医療機関名2 = Mk医療機関[Mi医療機関Cnt - 1].N02_医療機関名2;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].医療機関名2 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N03_郵便番号 != "")
                    {
                        共変.帳票data_医療機関[i].郵便番号 = Mk医療機関[Mi医療機関Cnt - 1].N03_郵便番号;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].郵便番号 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N04_住所1 != "")
                    {
                        共変.帳票data_医療機関[i].住所1 = Mk医療機関[Mi医療機関Cnt - 1].N04_住所1;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].住所1 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N05_住所2 != "")
                    {
                        共変.帳票data_医療機関[i].住所2 = Mk医療機関[Mi医療機関Cnt - 1].N05_住所2;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].住所2 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N06_電話番号 != "")
                    {
                        共変.帳票data_医療機関[i].電話番号 = Mk医療機関[Mi医療機関Cnt - 1].N06_電話番号;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].電話番号 = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N07_FAX != "")
                    {
                        共変.帳票data_医療機関[i].FAX = Mk医療機関[Mi医療機関Cnt - 1].N07_FAX;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].FAX = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N08_EMAIL != "")
                    {
                        共変.帳票data_医療機関[i].EMAIL = Mk医療機関[Mi医療機関Cnt - 1].N08_EMAIL;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].EMAIL = "　";
                    }
                    if (Mk医療機関[Mi医療機関Cnt - 1].N09_URL != "")
                    {
                        共変.帳票data_医療機関[i].URL = Mk医療機関[Mi医療機関Cnt - 1].N09_URL;
                    }
                    else
                    {
                        共変.帳票data_医療機関[i].URL = "　";
                    }
                }
                #endregion
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                return (true);
            }
            catch (System.Exception e)
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                共通処理.ErrProc("共通帳票" + "共通帳票_文書", e.Message);
                return (false);
            }
        }
        #endregion
        #region "患者取得"
        /// <summary>
        /// 患者情報取得
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <param name="ViGetFlg">連絡先取得区分</param>
        /// <returns>int</returns>
        private static int 共通帳票_患者取得(string Vs患者ID, int ViGetFlg)
        {
            // Each source is scanned twice: once to count matches for the array size and once to
            // copy them. The copy loop's condition must stay identical to the counting one, or the
            // index j would run past the array.
            try
            {
                int i, j;

                // Both counts are taken before either working array is replaced.
                Mi患者1Cnt = 0;
                for (i = 0; i < 共変.患者情報1.Length; i++)
                {
                    if (Vs患者ID == 共変.患者情報1[i].N01_患者ID)
                    {
                        Mi患者1Cnt++;
                    }
                }

                Mi患者2Cnt = 0;
                for (i = 0; i < 共変.患者情報2.Length; i++)
                {
                    if (Vs患者ID == 共変.患者情報2[i].N01_患者ID)
                    {
                        Mi患者2Cnt++;
                    }
                }
                
                if (Mi患者1Cnt != 0)
                {
                    #region "患者情報1"
                    Mk患者1 = new 共構_患者情報1[Mi患者1Cnt];
                    for (i = 0, j = 0; i < 共変.患者情報1.Length; i++)
                    {
                        if (Vs患者ID == 共変.患者情報1[i].N01_患者ID)
                        {
                            Mk患者1[j] = 共変.患者情報1[i];
                            j++;
                        }
                    }
                    #endregion
                }
                else
                {
                    // No 患者情報1 rows means no patient, and 1 is returned before any working array
                    // is touched.
                    return (1);
                }
                if (Mi患者2Cnt != 0)
                {
                    #region "患者情報2"
                    Mk患者2 = new 共構_患者情報2[Mi患者2Cnt];
                    for (i = 0, j = 0; i < 共変.患者情報2.Length; i++)
                    {
                        if (Vs患者ID == 共変.患者情報2[i].N01_患者ID)
                        {
                            Mk患者2[j] = 共変.患者情報2[i];
                            j++;
                        }
                    }
                    #endregion
                }
                else
                {
                    // Missing 患者情報2 rows also count as no data, since the master-mode headers read
                    // blood type from it. By this point Mk患者1 has already been replaced.
                    return (1);
                }

                // ViGetFlg 1 also loads the contact rows. With any other value, Mk患者住所 and its
                // count keep whatever an earlier call left.
                if (ViGetFlg == 1)
                {
                    Mk患者住所Cnt = 0;
                    for (i = 0; i < 共変.患者連絡先.Length; i++)
                    {
                        if (Vs患者ID == 共変.患者連絡先[i].N01_患者ID)
                        {
                            Mk患者住所Cnt++;
                        }
                    }
                    if (Mk患者住所Cnt != 0)
                    {
                        #region "患者連絡先"
                        Mk患者住所 = new 共構_患者連絡先[Mk患者住所Cnt];
                        for (i = 0, j = 0; i < 共変.患者連絡先.Length; i++)
                        {
                            if (Vs患者ID == 共変.患者連絡先[i].N01_患者ID)
                            {
                                Mk患者住所[j] = 共変.患者連絡先[i];
                                j++;
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // When contacts were requested, a patient without contact rows is treated
                        // as no data.
                        return (1);
                    }
                }
                return (0);
            }
            catch (System.Exception e)
            {
                共通処理.ErrProc("共通帳票" + "共通帳票_患者取得", e.Message);
                return (-1);
            }
        }
        #endregion
        #region "医師取得"
        /// <summary>
        /// 医師情報取得
        /// </summary>
        /// <returns>int</returns>
        private static int 共通帳票_医師取得()
        {
            int i;

            try
            {
                // The counting loop just walks to the table length, so every user is copied
                // without filtering; an empty table gives 1.
                Mi医師Cnt = 0;
                for (i = 0; i < 共変.マ利用者.Length; i++)
                {
                    Mi医師Cnt++;
                }
                if (Mi医師Cnt != 0)
                {
                    #region "利用者"
                    Mk利用者 = new 共構_利用者[Mi医師Cnt];
                    for (i = 0; i < Mi医師Cnt; i++)
                    {
                        Mk利用者[i] = 共変.マ利用者[i];
                    }
                    #endregion
                }
                else
                {
                    // Returning 1 makes every public report show the no-data warning, because each
                    // one requires the user table.
                    return (1);
                }
                return (0);
            }
            catch (System.Exception e)
            {
                共通処理.ErrProc("共通帳票" + "共通帳票_医師取得", e.Message);
                return (-1);
            }
        }
        #endregion
        #region "医療機関取得"
        /// <summary>
        /// Copies the whole facility table into Mk医療機関, returning 1 when it is empty and -1 after
        /// reporting an exception; the reports read only its last entry.
        /// </summary>
        private static int 共通帳票_医療機関取得()
        {
            int i;

            try
            {
                Mi医療機関Cnt = 0;
                for (i = 0; i < 共変.マ医療機関.Length; i++)
                {
                    Mi医療機関Cnt++;
                }
                if (Mi医療機関Cnt != 0)
                {
                    #region "医療機関"
                    Mk医療機関 = new 共構_医療機関[Mi医療機関Cnt];
                    for (i = 0; i < Mi医療機関Cnt; i++)
                    {
                        Mk医療機関[i] = 共変.マ医療機関[i];
                    }
                    #endregion
                }
                else
                {
                    return (1);
                }
                return (0);
            }
            catch (System.Exception e)
            {
                共通処理.ErrProc("共通帳票" + "共通帳票_医療機関取得", e.Message);
                return (-1);
            }
        }
        #endregion
        #region "カルテ内容取得"
        /// <summary>
        /// カルテ内容情報取得
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <param name="VsカルテNO">カルテNO</param>
        /// <param name="Vs修正NO">修正NO</param>
        /// <returns>int</returns>
        private static int 共通帳票_カルテ取得(string Vs患者ID, string VsカルテNO, string Vs修正NO)
        {
            int i, j;

            try
            {
                MiカルテCnt = 0;
                for (i = 0; i < 共変.カルテ.Length; i++)
                {
                    // A row matches only when patient ID, chart number and revision are equal as
                    // strings; no numeric normalisation is done.
                    if (Vs患者ID == 共変.カルテ[i].N01_患者ID && VsカルテNO == 共変.カルテ[i].N02_カルテNO && Vs修正NO == 共変.カルテ[i].N03_修正NO)
                    {
                        MiカルテCnt++;
                    }
                }
                if (MiカルテCnt != 0)
                {
                    #region "カルテ"
                    Mkカルテ = new 共構_カルテ[MiカルテCnt];
                    for (i = 0, j = 0; i < 共変.カルテ.Length; i++)
                    {
                        if (Vs患者ID == 共変.カルテ[i].N01_患者ID && VsカルテNO == 共変.カルテ[i].N02_カルテNO && Vs修正NO == 共変.カルテ[i].N03_修正NO)
                        {
                            Mkカルテ[j] = 共変.カルテ[i];
                            // Empty height, weight and BMI become "0" in the copy, so 共通帳票_カルテ can
                            // pass them to double.Parse without an empty check.
                            if (Mkカルテ[j].N11_身長 == "")
                            {
                                Mkカルテ[j].N11_身長 = "0";
                            }
                            if (Mkカルテ[j].N12_体重 == "")
                            {
                                Mkカルテ[j].N12_体重 = "0";
                            }
                            if (Mkカルテ[j].N13_BMI == "")
                            {
                                Mkカルテ[j].N13_BMI = "0";
                            }
                            j++;
                        }
                    }
                    #endregion
                }
                else
                {
                    return (1);
                }
                // 0 means at least one chart row was copied, so callers may index Mkカルテ[MiカルテCnt -
                // 1].
                return (0);
            }
            catch (System.Exception e)
            {
                共通処理.ErrProc("共通帳票" + "共通帳票_カルテ取得", e.Message);
                return (-1);
            }
        }
        #endregion
        #region "バイタル内容取得"
        /// <summary>
        /// バイタル内容情報取得
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <param name="VsカルテNO">カルテNO</param>
        /// <param name="Vs修正NO">修正NO</param>
        /// <returns>int</returns>
        private static int 共通帳票_バイタル取得(string Vs患者ID, string VsカルテNO, string Vs修正NO)
        {
            int i, j;

            try
            {
                MiバイタルCnt = 0;
                for (i = 0; i < 共変.バイタル.Length; i++)
                {
                    // Rows are matched on patient ID and chart number only; the revision argument
                    // takes no part in the match, so rows are not told apart by revision.
                    if (Vs患者ID == 共変.バイタル[i].N01_患者ID && VsカルテNO == 共変.バイタル[i].N02_カルテNO)
                    {
                        MiバイタルCnt++;
                    }
                }
                if (MiバイタルCnt != 0)
                {
                    #region "バイタル"
                    Mkバイタル = new 共構_バイタル[MiバイタルCnt];
                    for (i = 0, j = 0; i < 共変.バイタル.Length; i++)
                    {
                        if (Vs患者ID == 共変.バイタル[i].N01_患者ID && VsカルテNO == 共変.バイタル[i].N02_カルテNO)
                        {
                            Mkバイタル[j] = 共変.バイタル[i];
                            j++;
                        }
                    }
                    #endregion
                }
                else
                {
                    //バイタル情報がなくてもカルテ情報取得可能にする（バイタルとは切り離して身長、体重を印字するため）
                    return (0);
                }
                return (0);
            }
            catch (System.Exception e)
            {
                共通処理.ErrProc("共通帳票" + "共通帳票_バイタル取得", e.Message);
                return (-1);
            }
        }
        #endregion
        #region "オーダー内容情報取得"
        /// <summary>
        /// オーダー内容情報取得
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <param name="VsカルテNO">カルテNO</param>
        /// <returns>int</returns>
        private static int 共通帳票_オーダー取得(string Vs患者ID, string VsカルテNO)
        {
            int i;
            int j;

            try
            {
                // The first pass counts output rows rather than source rows: one for each matching
                // order, one more for a non-empty comment, and one more when a 用法 row will be
                // appended. The second pass must reach the same decisions, because it writes into
                // an array of exactly this size.
                MiオーダCnt = 0;
                for (i = 0; i < 共変.オーダ.Length; i++)
                {
                    if (Vs患者ID == 共変.オーダ[i].N01_患者ID && VsカルテNO == 共変.オーダ[i].N02_カルテNO)
                    {
                        MiオーダCnt++;
                        if (共変.オーダ[i].N19_コメント != "")
                        {
                            MiオーダCnt++;
                        }
                        /*(内服・頓服・外用は用法が最後に来るためオーダ数に+1足す)*/
                        bool bAddYohouFlg = false;
                        // A 用法 row follows a 内服, 頓服 or 外用 order with a non-empty 用法 in two cases.
                        // Either the order is the last row of 共変.オーダ, or the next row differs in
                        // 厚生, 区分, 混剤区分番号, 院内外, 回数 or 用法. The next row is taken from the whole
                        // table, not only from rows of this patient and chart.
                        if (共変.オーダ[i].N17_用法 != "" && i >= 0)
                        {
                            if (共変.オーダ[i].N05_区分 == "内服" || 共変.オーダ[i].N05_区分 == "頓服" || 共変.オーダ[i].N05_区分 == "外用")
                            {
                                /*(最終行が用法でなかった時用法をオーダ数に加算)*/
                                if (i + 1 > 共変.オーダ.Length - 1)
                                {
                                    bAddYohouFlg = true;
                                }
                                else
                                {
                                    if (共変.オーダ[i].N09_厚生 != 共変.オーダ[i + 1].N09_厚生 || 共変.オーダ[i].N05_区分 != 共変.オーダ[i + 1].N05_区分 || 共変.オーダ[i].N06_混剤区分番号 != 共変.オーダ[i + 1].N06_混剤区分番号 || 共変.オーダ[i].N20_院内外 != 共変.オーダ[i + 1].N20_院内外 || 共変.オーダ[i].N15_回数 != 共変.オーダ[i + 1].N15_回数 || 共変.オーダ[i].N17_用法 != 共変.オーダ[i + 1].N17_用法)
                                    {
                                        bAddYohouFlg = true;
                                    }
                                    // For 厚生 "23", a change of N24_グループ番号 alone is also enough to
                                    // close the group.
                                    if (共変.オーダ[i].N09_厚生 == "23" && 共変.オーダ[i].N24_グループ番号 != 共変.オーダ[i + 1].N24_グループ番号)
                                    {
                                        bAddYohouFlg = true;
                                    }
                                }
                            }
                        }
                        // Worked count: three 内服 rows that share every key, followed by a 注射 row,
                        // with one 内服 row carrying a comment. This gives 4 orders + 1 comment + 1
                        // 用法 row after the third 内服 row = 6 entries.
                        if (bAddYohouFlg == true)
                        {
                            MiオーダCnt++;
                        }
                    }
                }
                if (MiオーダCnt != 0)
                {
                    #region "文書出力オーダ格納"
                    Mkオーダ = new 共構_オーダ[MiオーダCnt];
                    j = 0;
                    for (i = 0; i < 共変.オーダ.Length; i++)
                    {
                        if (Vs患者ID == 共変.オーダ[i].N01_患者ID && VsカルテNO == 共変.オーダ[i].N02_カルテNO)
                        {
                            // Only the first two characters of 区分 are stored; a 区分 shorter than
                            // two characters throws, and the helper returns -1. The comparisons
                            // below still use the full 区分 from 共変.オーダ.
                            Mkオーダ[j].N05_区分 = 共変.オーダ[i].N05_区分.Substring(0, 2);
                            Mkオーダ[j].N06_混剤区分番号 = 共変.オーダ[i].N06_混剤区分番号;
                            Mkオーダ[j].N10_名称 = 共変.オーダ[i].N10_名称;
                            // A blank or zero quantity leaves the usage cell empty. Otherwise the
                            // unit is appended directly, so quantity "2" with unit "mg" gives
                            // "2mg". A non-numeric quantity throws.
                            if (共変.オーダ[i].N14_数量 == "" || double.Parse(共変.オーダ[i].N14_数量) == 0)
                            {
                                Mkオーダ[j].wk使用量 = "";
                            }
                            else
                            {
                                /*使用量に単位を付加*/
                                Mkオーダ[j].wk使用量 = 共変.オーダ[i].N14_数量 + 共変.オーダ[i].N12_単位;
                            }
                            // The day/count cell is empty for 内服, 外用 and 注射. For 手技 it copies 回数
                            // from the row just before it in 共変.オーダ, which throws when the 手技 row
                            // is the first row of the table. Any other 区分 shows 回数 unless it
                            // parses to 1; an empty or non-numeric 回数 throws.
                            if (共変.オーダ[i].N05_区分 == "内服" || 共変.オーダ[i].N05_区分 == "外用" || 共変.オーダ[i].N05_区分 == "注射")
                            {
                                Mkオーダ[j].wk日数回数 = "";
                            }
                            else if (共変.オーダ[i].N05_区分 == "手技")
                            {
                                Mkオーダ[j].wk日数回数 = 共変.オーダ[i - 1].N15_回数;
                            }
                            else if (int.Parse(共変.オーダ[i].N15_回数) == 1)
                            {
                                Mkオーダ[j].wk日数回数 = "";
                            }
                            else
                            {
                                Mkオーダ[j].wk日数回数 = 共変.オーダ[i].N15_回数;
                            }
                            // Any non-empty powder value is reduced to the single mark 粉.
                            if (共変.オーダ[i].N21_粉末化 != "")
                            {
                                Mkオーダ[j].N21_粉末化 = "粉";
                            }
                            else
                            {
                                Mkオーダ[j].N21_粉末化 = "";
                            }
                            // 手技 rows never get the 混 mark, even when N22_混剤 is set.
                            if (共変.オーダ[i].N22_混剤 != "" && 共変.オーダ[i].N05_区分 != "手技")
                            {
                                Mkオーダ[j].N22_混剤 = "混";
                            }
                            else
                            {
                                Mkオーダ[j].N22_混剤 = "";
                            }
                            /*コメントを印字*/
                            if (共変.オーダ[i].N19_コメント != "")
                            {
                                // The comment becomes its own row right after the order, with 区分
                                // ＊＊ and the comment text in the name column.
                                j++;
                                Mkオーダ[j].N05_区分 = "＊＊";
                                Mkオーダ[j].N06_混剤区分番号 = "";
                                Mkオーダ[j].N10_名称 = 共変.オーダ[i].N19_コメント;
                                Mkオーダ[j].N21_粉末化 = "";
                                Mkオーダ[j].N22_混剤 = "";
                                Mkオーダ[j].wk使用量 = "";
                                Mkオーダ[j].wk日数回数 = "";
                            }
                            /*(内服・頓服・外用の最後に用法を印字する)*/
                            bool bYohouFlg = false;
                            // This repeats the first pass's 用法 test. The two must stay in step, or
                            // j overruns Mkオーダ.
                            if (共変.オーダ[i].N17_用法 != "" && i >= 0)
                            {
                                if (共変.オーダ[i].N05_区分 == "内服" || 共変.オーダ[i].N05_区分 == "頓服" || 共変.オーダ[i].N05_区分 == "外用")
                                {
                                    /*(最終行が用法でなかった時用法をオーダ数に加算)*/
                                    if (i + 1 > 共変.オーダ.Length - 1)
                                    {
                                        bYohouFlg = true;
                                    }
                                    else
                                    {
                                        if (共変.オーダ[i].N09_厚生 != 共変.オーダ[i + 1].N09_厚生 || 共変.オーダ[i].N05_区分 != 共変.オーダ[i + 1].N05_区分 || 共変.オーダ[i].N06_混剤区分番号 != 共変.オーダ[i + 1].N06_混剤区分番号 || 共変.オーダ[i].N20_院内外 != 共変.オーダ[i + 1].N20_院内外 || 共変.オーダ[i].N15_回数 != 共変.オーダ[i + 1].N15_回数 || 共変.オーダ[i].N17_用法 != 共変.オーダ[i + 1].N17_用法)
                                            bYohouFlg = true;
                                        if (共変.オーダ[i].N09_厚生 == "23" && 共変.オーダ[i].N24_グループ番号 != 共変.オーダ[i + 1].N24_グループ番号)
                                            bYohouFlg = true;
                                    }
                                }
                            }
                            if (bYohouFlg == true)
                            {
                                j++;
                                // The 用法 row shows the 用法 text as its name and carries the order's
                                // 回数 unless it parses to 0.
                                Mkオーダ[j].N05_区分 = "用法";
                                Mkオーダ[j].N06_混剤区分番号 = "";
                                Mkオーダ[j].N10_名称 = 共変.オーダ[i].N17_用法;
                                Mkオーダ[j].N21_粉末化 = "";
                                Mkオーダ[j].N22_混剤 = "";
                                Mkオーダ[j].wk使用量 = "";
                                if (int.Parse(共変.オーダ[i].N15_回数) == 0)
                                {
                                    Mkオーダ[j].wk日数回数 = "";
                                }
                                else
                                {
                                    Mkオーダ[j].wk日数回数 = 共変.オーダ[i].N15_回数;
                                }
                            }
                            // j advances once more for the order row itself, so one source row can
                            // fill up to three output rows.
                            j++;
                        }
                    }
                    #endregion
                }
                else
                {
                    // No matching orders is not an error; the calling report prints one blank row
                    // instead.
                    return (0);
                }
                return (0);
            }
            catch (System.Exception e)
            {
                共通処理.ErrProc("共通帳票" + "共通帳票_オーダー取得", e.Message);
                return (-1);
            }
        }
        #endregion
        #region "病名取得"
        /// <summary>
        /// 病名情報取得
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <returns>int</returns>
        private static int 共通帳票_病名取得(string Vs患者ID)
        {
            int i;

            try
            {
                Mi病名Cnt = 0;
                for (i = 0; i < 共変.病名.Length; i++)
                {
                    // Rows whose delete flag equals enum有無.あり are excluded both when counting and when
                    // copying.
                    if (Vs患者ID == 共変.病名[i].N02_患者ID && 共変.病名[i].N15_削除フラグ != enum有無.あり.ToString())
                    {
                        Mi病名Cnt++;
                    }
                }
                if (Mi病名Cnt != 0)
                {
                    #region "病名"
                    Mk病名 = new 共構_病名[Mi病名Cnt];
                    int j = 0;
                    for (i = 0; i < 共変.病名.Length; i++)
                    {
                        if (Vs患者ID == 共変.病名[i].N02_患者ID && 共変.病名[i].N15_削除フラグ != enum有無.あり.ToString())
                        {
                            Mk病名[j] = 共変.病名[i];
                            j++;
                        }
                    }
                    #endregion
                }
                else
                {
                    // Returns 0 even when nothing matches, so the disease list prints a blank row
                    // instead of the warning. Mk病名 then keeps any earlier contents, but Mi病名Cnt is
                    // 0.
                    return (0);
                }
                return (0);
            }
            catch (System.Exception e)
            {
                共通処理.ErrProc("共通帳票" + "共通帳票_病名取得", e.Message);
                return (-1);
            }
        }
        #endregion
        #region "病名接頭接尾語取得"
        /// <summary>
        /// 病名接頭接尾語取得
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <returns>int</returns>
        private static int 共通帳票_接頭接尾語取得(string Vs患者ID)
        {
            int i, j;

            try
            {
                // Collects every modifier row of the patient, without a delete-flag test; the
                // disease list attaches them to diseases by N06_病名表示順.
                Mi病接語Cnt = 0;
                for (i = 0; i < 共変.病名修飾語.Length; i++)
                {
                    if (Vs患者ID == 共変.病名修飾語[i].N02_患者ID)
                    {
                        Mi病接語Cnt++;
                    }
                }
                if (Mi病接語Cnt != 0)
                {
                    #region "病名接尾語"
                    Mk病接語 = new 共構_病名修飾語[Mi病接語Cnt];
                    for (i = 0, j = 0; i < 共変.病名修飾語.Length; i++)
                    {
                        if (Vs患者ID == 共変.病名修飾語[i].N02_患者ID)
                        {
                            Mk病接語[j] = 共変.病名修飾語[i];
                            j++;
                        }
                    }
                    #endregion
                }
                else
                {
                    // No modifiers is normal; Mi病接語Cnt of 0 makes every disease print its plain
                    // name.
                    return (0);
                }
                return (0);
            }
            catch (System.Exception e)
            {
                共通処理.ErrProc("共通帳票" + "共通帳票_接頭接尾語取得", e.Message);
                return (-1);
            }
        }
        #endregion
        #region "プロブレム取得"
        /// <summary>
        /// プロブレム情報取得
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <returns>int</returns>
        private static int 共通帳票_プロブレム取得(string Vs患者ID)
        {
            int i, j;

            try
            {
                // Counts and collects the patient's problem rows the same way as the other
                // helpers.
                MiプロブレムCnt = 0;
                for (i = 0; i < 共変.プロブレム.Length; i++)
                {
                    if (Vs患者ID == 共変.プロブレム[i].N02_患者ID)
                    {
                        MiプロブレムCnt++;
                    }
                }
                if (MiプロブレムCnt != 0)
                {
                    #region "プロブレム"
                    Mkプロブレム = new 共構_プロブレム[MiプロブレムCnt];
                    for (i = 0, j = 0; i < 共変.プロブレム.Length; i++)
                    {
                        if (Vs患者ID == 共変.プロブレム[i].N02_患者ID)
                        {
                            // Only N03_プロブレム is assigned in each entry of Mkプロブレム; the entry's
                            // other fields are not set.
                            Mkプロブレム[j].N03_プロブレム = 共変.プロブレム[i].N03_プロブレム;
                            j++;

                        }
                    }
                    #endregion
                }
                else
                {
                    return (0);
                }
                return (0);
            }
            catch (System.Exception e)
            {
                共通処理.ErrProc("共通帳票" + "共通帳票_プロブレム取得", e.Message);
                return (-1);
            }
        }
        #endregion
        #region "サマリー取得"
        /// <summary>
        /// サマリー情報取得
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <returns>int</returns>
        private static int 共通帳票_サマリー取得(string Vs患者ID)
        {
            int i, j;

            try
            {
                // Matches every summary row of the patient; the vital report reads only the last
                // one.
                MiサマリCnt = 0;
                for (i = 0; i < 共変.サマリ.Length; i++)
                {
                    if (Vs患者ID == 共変.サマリ[i].N01_患者ID)
                    {
                        MiサマリCnt++;
                    }
                }
                if (MiサマリCnt != 0)
                {
                    #region "サマリー"
                    Mkサマリ = new 共構_サマリ[MiサマリCnt];
                    for (i = 0, j = 0; i < 共変.サマリ.Length; i++)
                    {
                        if (Vs患者ID == 共変.サマリ[i].N01_患者ID)
                        {
                            Mkサマリ[j] = 共変.サマリ[i];
                            j++;
                        }
                    }
                    #endregion
                }
                else
                {
                    // The vital report checks only -1, so this 1 does not stop it; it only skips
                    // the doctor lookup.
                    return (1);
                }
                return (0);
            }
            catch (System.Exception e)
            {
                共通処理.ErrProc("共通帳票" + "共通帳票_サマリー取得", e.Message);
                return (-1);
            }
        }
        #endregion
        #region "紹介状取得"
        /// <summary>
        /// 紹介状取得
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <param name="Vs紹介状ID">紹介状ID</param>
        /// <returns>int</returns>
        private static int 共通帳票_紹介状取得(string Vs患者ID, string Vs紹介状ID)
        {
            int i, j;
            try
            {
                // Matches on patient ID and letter ID together. The letter report reads header
                // fields from the last match and body sections from the first.
                Mi紹介状Cnt = 0;
                for (i = 0; i < 共変.紹介状.Length; i++)
                {
                    if (Vs患者ID == 共変.紹介状[i].N02_患者ID && Vs紹介状ID == 共変.紹介状[i].N01_紹介状ID)
                    {
                        Mi紹介状Cnt++;
                    }
                }
                if (Mi紹介状Cnt != 0)
                {
                    #region "文書概観"
                    Mk紹介状 = new 共構_紹介状[Mi紹介状Cnt];
                    for (i = 0, j = 0; i < 共変.紹介状.Length; i++)
                    {
                        if (Vs患者ID == 共変.紹介状[i].N02_患者ID && Vs紹介状ID == 共変.紹介状[i].N01_紹介状ID)
                        {
                            Mk紹介状[j] = 共変.紹介状[i];
                            j++;
                        }
                    }
                    #endregion
                }
                else
                {
                    // 1 makes the letter report show the no-data warning and return false.
                    return (1);
                }
                return (0);
            }
            catch (System.Exception e)
            {
                共通処理.ErrProc("共通帳票" + "共通帳票_紹介状取得", e.Message);
                return (-1);
            }
        }
        #endregion
        #region "診断書取得"
        /// <summary>
        /// 診断書取得
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <param name="Vs診断書ID">診断書ID</param>
        /// <returns>int</returns>
        private static int 共通帳票_診断書取得(string Vs患者ID, string Vs診断書ID)
        {
            int i, j;
            try
            {
                // Every matching row is kept, because the certificate body joins N05_内容 from all
                // of them in 共変 order.
                Mi診断書Cnt = 0;
                for (i = 0; i < 共変.診断書.Length; i++)
                {
                    if (Vs患者ID == 共変.診断書[i].N02_患者ID && Vs診断書ID == 共変.診断書[i].N01_診断書ID)
                    {
                        Mi診断書Cnt++;
                    }
                }
                if (Mi診断書Cnt != 0)
                {
                    #region "文書概観"
                    Mk診断書 = new 共構_診断書[Mi診断書Cnt];
                    for (i = 0, j = 0; i < 共変.診断書.Length; i++)
                    {
                        if (Vs患者ID == 共変.診断書[i].N02_患者ID && Vs診断書ID == 共変.診断書[i].N01_診断書ID)
                        {
                            Mk診断書[j] = 共変.診断書[i];
                            j++;
                        }
                    }
                    #endregion
                }
                else
                {
                    return (1);
                }
                return (0);
            }
            catch (System.Exception e)
            {
                共通処理.ErrProc("共通帳票" + "共通帳票_診断書取得", e.Message);
                return (-1);
            }
        }
        #endregion
        #region "文書取得"
        /// <summary>
        /// 文書取得
        /// </summary>
        /// <param name="Vs患者ID">患者ID</param>
        /// <param name="Vs文書ID">文書ID</param>
        /// <returns>int</returns>
        private static int 共通帳票_文書取得(string Vs患者ID, string Vs文書ID)
        {
            int i, j;
            try
            {
                // Every matching row is kept, because the document body joins N05_内容 from all of
                // them in 共変 order; the header uses the last row.
                Mi文書Cnt = 0;
                for (i = 0; i < 共変.文書.Length; i++)
                {
                    if (Vs患者ID == 共変.文書[i].N02_患者ID && Vs文書ID == 共変.文書[i].N01_文書ID)
                    {
                        Mi文書Cnt++;
                    }
                }
                if (Mi文書Cnt != 0)
                {
                    #region "文書概観"
                    Mk文書 = new 共構_文書[Mi文書Cnt];
                    for (i = 0, j = 0; i < 共変.文書.Length; i++)
                    {
                        if (Vs患者ID == 共変.文書[i].N02_患者ID && Vs文書ID == 共変.文書[i].N01_文書ID)
                        {
                            Mk文書[j] = 共変.文書[i];
                            j++;
                        }
                    }
                    #endregion
                }
                else
                {
                    return (1);
                }
                return (0);
            }
            catch (System.Exception e)
            {
                共通処理.ErrProc("共通帳票" + "共通帳票_文書取得", e.Message);
                return (-1);
            }
        }
        #endregion
        #region "内容編集固定行"
        // Splits the first Vi件数 texts at their line breaks and then every Vi桁数 characters; the lines
        // replace Vs内容 and their number is returned in Vi行数.
        private static void 共通帳票_内容編集固定行(ref string[] Vs内容, int Vi件数, ref int Vi行数, int Vi桁数)
        {
            // Vi件数 must not exceed Vs内容.Length, and a null entry is treated as an empty text.
            System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
            for (int i = 0; i < Vi件数; i++)
            {
                // \r\n is folded to \n before splitting, so both break styles end a line; a lone
                // \r stays inside the text.
                foreach (string s in (Vs内容[i] ?? "").Replace("\r\n", "\n").Split('\n'))
                {
                    // The p == 0 test makes an empty line still add one empty row, so blank lines
                    // survive. Vi桁数 must be positive, because with 0 p never advances. With Vi桁数
                    // 35, an 80-character line yields rows of 35, 35 and 10 characters, and a line
                    // of exactly 35 yields one row.
                    for (int p = 0; p == 0 || p < s.Length; p += Vi桁数)
                    {
                        lines.Add(s.Substring(p, Math.Min(Vi桁数, s.Length - p)));
                    }
                }
            }
            // The caller's array reference is replaced rather than filled in place. Afterwards
            // Vi行数 equals Vs内容.Length and is at least Vi件数, since each text yields at least one
            // row.
            Vs内容 = lines.ToArray();
            Vi行数 = lines.Count;
        }
        #endregion
    }
}
