/*
 * Moves record arrays held in 共変 to and from XML files through an ADO.NET DataSet, with one table
 * per file. ReadWrite takes a file code and a direction flag (1 reads, 2 writes). It derives the
 * .xml path from the CSV name that 共通処理F.Csv名取得 returns, picks a table name and decides whether
 * the file is DES-encrypted. It then hands a DataTable to one per-table method, which copies each
 * array element to or from one row through 共通DB.DBデータ取得設定. On read, Read loads the file and
 * reports its row count to 共通処理F.Fileメモリ確保 before any copying; on write, the mapping method builds
 * columns and rows and ReadWrite serializes the DataSet afterwards, through EncryptFile when the
 * flag is set. Most failures are caught and handed to 共通処理.ErrProc; Read's own catch only closes
 * its reader.
 */
using System;
using System.IO;
using System.Xml.XPath;
using System.Data;
using System.Security.Cryptography;
using System.Text;
namespace 電子カルテ
{
    /// <summary>
    /// Every member is static and the class keeps no per-call state; the data being read or written
    /// lives in the 共変 arrays, which the mapping methods index directly.
    /// </summary>
    public class 共通XML
    {
        private const string CMsModId = "共通XML";
        
        	/// <summary>
        	/// Key string for every encrypted file handled here: ReadWrite passes it to
        	/// EncryptFile, Read passes it to DecryptFile, and both turn it into key and IV bytes
        	/// the same way. Its ASCII form must be exactly 8 bytes for DES. Changing it leaves
        	/// files written under the old string unreadable by Read.
        	/// </summary>
        	private const string sSecretkey = "CHANGEME";	
 
        
        /// <summary>
        /// Creates the target file and returns a write-only CryptoStream over it; nothing reaches
        /// the file until the caller writes. The caller owns the returned stream and must close it,
        /// because closing the CryptoStream writes the final padded block and then closes the
        /// FileStream beneath it. A stream left open leaves a file that is short by its last block
        /// and still locked.
        /// </summary>
        public static Stream EncryptFile(string sOutputFilename, string sKey)
        {
            // FileMode.Create truncates an existing file at once, so the previous contents are
            // gone even if serialization fails afterwards.
            FileStream fsInput = new FileStream(sOutputFilename, FileMode.Create, FileAccess.Write);
            
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            // Key and IV both come from the same ASCII bytes of sKey. ASCII encoding turns any
            // non-ASCII character into '?'. DES accepts only an 8-byte key and an 8-byte IV, so a
            // string of any other length throws on these assignments.
            DES.Key = System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);
            DES.IV = System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);
            // The provider's default CBC mode with PKCS7 padding applies, so output is rounded up
            // to whole 8-byte blocks: 1003 bytes of XML become 1008, and exactly 1000 bytes also
            // become 1008 because a full block of padding is added.
            ICryptoTransform desencrypt = DES.CreateEncryptor();
            // The CryptoStream wraps fsInput directly and no other reference to the FileStream is
            // kept, so closing the returned stream is the only way the file handle is released.
            CryptoStream cryptostreamEncr = new CryptoStream(fsInput, desencrypt, CryptoStreamMode.Write);
            
            return cryptostreamEncr;
        }

        /// <summary>
        /// Counterpart of EncryptFile: opens an existing file read-only and returns a CryptoStream
        /// that decrypts as it is read. It uses the same key-and-IV derivation, so only files
        /// written by EncryptFile under the same key string decode. The caller must close the
        /// returned stream to release the file.
        /// </summary>
        public static Stream DecryptFile(string sInputFilename1, string sKey)
        {
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            // Key and IV must be derived exactly as EncryptFile derives them. A different key
            // string usually surfaces as a CryptographicException for bad padding once the reader
            // reaches the last block, and Read's catch absorbs it.
            DES.Key = System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);
            DES.IV = System.Text.ASCIIEncoding.ASCII.GetBytes(sKey);

            // FileMode.Open throws FileNotFoundException for a missing file; ReadWrite checks
            // File.Exists before calling Read, so this normally receives an existing path.
            FileStream fsread = new FileStream(sInputFilename1, FileMode.Open, FileAccess.Read);
            ICryptoTransform desdecrypt = DES.CreateDecryptor();
            CryptoStream cryptostreamDecr = new CryptoStream(fsread, desdecrypt, CryptoStreamMode.Read);
            return cryptostreamDecr;
        }

        /// <summary>
        /// Entry point for one file. ViFileFlg chooses the table name, the encryption flag and the
        /// mapping method. ViReadWriteFlg chooses the direction: 1 loads the XML and fills the 共変
        /// array, 2 builds a table from the array and saves it. Any value other than 1 goes through
        /// the table-creation branch, but only 2 adds columns and rows and writes a file.
        /// </summary>
        public static void ReadWrite(int ViFileFlg, int ViReadWriteFlg)
        {
            try
            {
                int i;
                // Receives the CSV path from 共通処理F.Csv名取得 and serves only as the base for the .xml
                // path.
                String wsName = "";
                String wsNameXml = "";
                String wsDataTableName = "";
                // Set by the first switch for patient-record codes. The same variable decides
                // whether Read decrypts and whether the write path encrypts, so reading and
                // writing one code use the same format.
                Boolean WangouFlg = false;	//暗号化フラグ

                // One DataSet per call. In read mode ReadXml fills it; in write mode it gets
                // exactly one table, and WriteXml serializes everything in it.
                DataSet ds = new DataSet();
                // Replaced by Read or by ds.Tables.Add before use. If Read fails before its
                // reassignment, the mapping method receives this empty table, and any Rows[i]
                // lookup there throws and is reported by that method's catch.
                DataTable dt = new DataTable();

                共通処理F.LogWrite(1, "ReadWrite start");

                // The CSV name comes from the same two flags. The next line swaps its last four
                // characters for ".xml", so "A.csv" becomes "A.xml". A name shorter than four
                // characters makes Substring throw, and the outer catch reports it.
                共通処理F.Csv名取得(ViFileFlg, out wsName, ViReadWriteFlg);//Csv名取得
                wsNameXml = wsName.Substring(0, wsName.Length - 4) + ".xml";
                
                // Maps the numeric file code to the enumCsvFile member whose text becomes the
                // table name. Codes 101–109, 111–114, 117, 118, 121, 231 and 232 leave WangouFlg
                // false and stay plain XML; the other listed codes set it.
                switch (ViFileFlg)
                {
                    case 101:
                        wsDataTableName = enumCsvFile.マスタ医療機関.ToString();
                        break;

                    case 102:
                        wsDataTableName = enumCsvFile.マスタ利用者.ToString();
                        break;
		
                    case 103:
                        wsDataTableName = enumCsvFile.マスタ医薬品.ToString();
                        break;

                    case 104:
                        wsDataTableName = enumCsvFile.マスタ診療行為.ToString();
                        break;

                    case 105:
                        wsDataTableName = enumCsvFile.マスタ特定機材.ToString();
                        break;

                    case 106:
                        wsDataTableName = enumCsvFile.マスタ傷病名.ToString();
                        break;

                    case 107:
                        wsDataTableName = enumCsvFile.マスタ修飾語.ToString();
                        break;

                    case 108:
                        wsDataTableName = enumCsvFile.マスタ自費.ToString();
                        break;

                    case 109:
                        wsDataTableName = enumCsvFile.マスタ用法.ToString();
                        break;

                    case 117:
                        wsDataTableName = enumCsvFile.セットORDER.ToString();
                        break;

                    case 118:
                        wsDataTableName = enumCsvFile.セットORDER_詳細.ToString();
                        break;

                    case 121:
                        wsDataTableName = enumCsvFile.マスタ診察.ToString();
                        break;

                    case 111:
                        wsDataTableName = enumCsvFile.文言問診症状.ToString();
                        break;

                    case 112:
                        wsDataTableName = enumCsvFile.文言問診病名.ToString();
                        break;

                    case 113:
                        wsDataTableName = enumCsvFile.文言問診症状_詳細.ToString();
                        break;

                    case 114:
                        wsDataTableName = enumCsvFile.文言問診病名_詳細.ToString();
                        break;

                    // Codes 201–204, 206–217, 244, 251, 252 and 254 set WangouFlg. A new code that
                    // needs the same treatment needs both WangouFlg = true here and a matching
                    // case in the second switch.
                    case 201:
                        wsDataTableName = enumCsvFile.患者情報1.ToString();
                        WangouFlg = true;
                        break;

                    case 202:
                        wsDataTableName = enumCsvFile.患者情報2.ToString();
                        WangouFlg = true;
                        break;

                    case 203:
                        wsDataTableName = enumCsvFile.患者属性.ToString();
                        WangouFlg = true;
                        break;

                    // 231 and 232 sit among the 2xx codes but do not set WangouFlg, so these files
                    // are written and read as plain XML.
                    case 231:
                        wsDataTableName = enumCsvFile.患者セットORDER.ToString();
                        break;

                    case 232:
                        wsDataTableName = enumCsvFile.患者セットORDER_詳細.ToString();
                        break;

                    case 204:
                        wsDataTableName = enumCsvFile.患者連絡先.ToString();
                        WangouFlg = true;
                        break;

                    case 206:
                        wsDataTableName = enumCsvFile.患者保険.ToString();
                        WangouFlg = true;
                        break;

                    case 207:
                        wsDataTableName = enumCsvFile.患者保険_公費.ToString();
                        WangouFlg = true;
                        break;

                    case 244:
                        wsDataTableName = enumCsvFile.カルテ履歴.ToString();
                        WangouFlg = true;
                        break;

                    case 208:
                        wsDataTableName = enumCsvFile.カルテ.ToString();
                        WangouFlg = true;
                        break;

                    case 209:
                        wsDataTableName = enumCsvFile.オーダ.ToString();
                        WangouFlg = true;
                        break;

                    case 210:
                        wsDataTableName = enumCsvFile.バイタル.ToString();
                        WangouFlg = true;
                        break;

                    case 211:
                        wsDataTableName = enumCsvFile.サマリ.ToString();
                        WangouFlg = true;
                        break;

                    case 212:
                        wsDataTableName = enumCsvFile.病名.ToString();
                        WangouFlg = true;
                        break;

                    case 213:
                        wsDataTableName = enumCsvFile.病名修飾語.ToString();
                        WangouFlg = true;
                        break;

                    case 214:
                        wsDataTableName = enumCsvFile.プロブレム.ToString();
                        WangouFlg = true;
                        break;

                    case 215:
                        wsDataTableName = enumCsvFile.紹介状.ToString();
                        WangouFlg = true;
                        break;

                    case 216:
                        wsDataTableName = enumCsvFile.診断書.ToString();
                        WangouFlg = true;
                        break;

                    case 217:
                        wsDataTableName = enumCsvFile.文書.ToString();
                        WangouFlg = true;
                        break;

                    case 251:
                        wsDataTableName = enumCsvFile.オーダ保険.ToString();
                        WangouFlg = true;
                        break;

                    case 252:
                        wsDataTableName = enumCsvFile.病名保険.ToString();
                        WangouFlg = true;
                        break;

                    case 254:
                        wsDataTableName = enumCsvFile.オーダ承認.ToString();
                        WangouFlg = true;
                        break;

                    // An unlisted code leaves the name empty, so the table is named just "TBL" and
                    // the second switch runs no mapping method.
                    default:
                        break;
                }

                // The suffix gives the element name for each row in the XML; if the enum member's
                // text is 病名, rows are written as 病名TBL elements. Read looks the table up under
                // this exact name, so a file written under a different name is not found.
                wsDataTableName = wsDataTableName + "TBL";

                // Read path: the file must be loaded before the mapping method runs, because that
                // method indexes dt.Rows by array position.
                if (ViReadWriteFlg == 1)
                {
                    // A missing file is not treated as an error. The count is reported as 0 and
                    // the method returns without mapping, without the end log and without
                    // disposing ds.
                    if (File.Exists(wsNameXml) == false)
                    {
                        i = 0;
                        共通処理F.Fileメモリ確保(ViFileFlg, i);
                        return;
                    }
                    // Read replaces dt with the loaded table of this name and reports its row
                    // count before the mapping method's loop, which is bounded by the 共変 array's
                    // Length.
                    Read(ViFileFlg, wsNameXml, wsDataTableName, ref dt, ref ds, WangouFlg);
                }
                else
                {
                    // Write path: a new table with no columns is added to ds. The mapping method
                    // then adds the columns and one row per array element, and the DataSet is
                    // serialized only after that.
                    dt = ds.Tables.Add(wsDataTableName);
                }
		
                // Dispatches to the per-table mapping method. Several codes share one method and
                // differ only in the 共変 array passed, with that array's Length passed as the
                // element count.
                switch (ViFileFlg)
                {
                    case 101:
                        マ医療機関(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 102:
                        マ利用者(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;
		
                    case 103:
                        // Codes 103–109 share マスタ because their arrays have the same element type,
                        // 共構_マスタ. The array is passed by ref and indexed directly, so field reads
                        // and writes land in the 共変 array itself.
                        マスタ(ViFileFlg, ViReadWriteFlg, ref dt, ref ds, ref 共変.マ医, 共変.マ医.Length);
                        break;

                    case 104:
                        マスタ(ViFileFlg, ViReadWriteFlg, ref dt, ref ds, ref 共変.マ診, 共変.マ診.Length);
                        break;

                    case 105:
                        マスタ(ViFileFlg, ViReadWriteFlg, ref dt, ref ds, ref 共変.マ特, 共変.マ特.Length);
                        break;

                    case 106:
                        マスタ(ViFileFlg, ViReadWriteFlg, ref dt, ref ds, ref 共変.マ傷, 共変.マ傷.Length);
                        break;

                    case 107:
                        マスタ(ViFileFlg, ViReadWriteFlg, ref dt, ref ds, ref 共変.マ修, 共変.マ修.Length);
                        break;

                    case 108:
                        マスタ(ViFileFlg, ViReadWriteFlg, ref dt, ref ds, ref 共変.マ自, 共変.マ自.Length);
                        break;

                    case 109:
                        マスタ(ViFileFlg, ViReadWriteFlg, ref dt, ref ds, ref 共変.マ用, 共変.マ用.Length);
                        break;

                    case 117:
                        セットORDER(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 118:
                        セットORDER_詳細(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 121:
                        // Code 121 has its own element type, 共構_マスタ診察, so it goes through マスタ診察
                        // and not マスタ even though some column names overlap.
                        マスタ診察(ViFileFlg, ViReadWriteFlg, ref dt, ref ds, ref 共変.マ診察, 共変.マ診察.Length);
                        break;

                    case 111:
                        // 111 and 112 use the same two-column 文言 layout on different arrays; 113
                        // and 114 below do the same with the detail layout.
                        文言(ViFileFlg, ViReadWriteFlg, ref dt, ref ds, ref 共変.文問症, 共変.文問症.Length);
                        break;

                    case 112:
                        文言(ViFileFlg, ViReadWriteFlg, ref dt, ref ds, ref 共変.文問病, 共変.文問病.Length);
                        break;

                    case 113:
                        文言問診_詳細(ViFileFlg, ViReadWriteFlg, ref dt, ref ds, ref 共変.文問症_詳細, 共変.文問症_詳細.Length);
                        break;

                    case 114:
                        文言問診_詳細(ViFileFlg, ViReadWriteFlg, ref dt, ref ds, ref 共変.文問病_詳細, 共変.文問病_詳細.Length);
                        break;

                    case 201:
                        患者情報1(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 202:
                        患者情報2(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 203:
                        患者属性(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 231:
                        患者セットORDER(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 232:
                        患者セットORDER_詳細(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 204:
                        患者連絡先(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 206:
                        患者保険(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 207:
                        患者保険_公費(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 244:
                        // 244 and 208 both map 共構_カルテ records through カルテ, so the two files share
                        // one column set.
                        カルテ(ViFileFlg, ViReadWriteFlg, ref dt, ref ds, ref 共変.カルテ履歴, 共変.カルテ履歴.Length);
                        break;

                    case 208:
                        カルテ(ViFileFlg, ViReadWriteFlg, ref dt, ref ds, ref 共変.カルテ, 共変.カルテ.Length);
                        break;

                    case 209:
                        オーダ(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 210:
                        バイタル(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 211:
                        サマリ(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 212:
                        病名(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 213:
                        病名修飾語(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 214:
                        プロブレム(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 215:
                        紹介状(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 216:
                        診断書(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 217:
                        文書(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 251:
                        オーダ保険(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 252:
                        病名保険(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    case 254:
                        オーダ承認(ViFileFlg, ViReadWriteFlg, ref dt, ref ds);
                        break;

                    default:
                        break;
                }

                // Serialization happens only after the mapping method returns. If that method
                // failed partway, its catch has already reported the error, and the rows added so
                // far are still written over the previous file.
                if (ViReadWriteFlg == 2)			//Write
                {
                    if (WangouFlg)
                    {
                        // A StreamWriter over the CryptoStream encrypts the XML text as it is
                        // written. Encoding.Default must match the encoding Read uses, or
                        // non-ASCII text will not decode back to the same characters.
                        Stream st = EncryptFile(wsNameXml, sSecretkey);
                        StreamWriter sw = new StreamWriter(st,System.Text.Encoding.Default);
                        ds.WriteXml(sw);
                        // Closing the writer closes the CryptoStream, which writes the final
                        // padded block, and then the FileStream. Without this the file lacks its
                        // last block and stays open.
                        sw.Close();
                    }
                    else
                    {
                        // The false argument overwrites any existing file rather than appending.
                        // Read's plain branch uses the same Encoding.Default.
                        StreamWriter sw = new StreamWriter(wsNameXml, false, System.Text.Encoding.Default);
                        ds.WriteXml(sw);
                        sw.Close();
                    }
                }
	
                // In read mode the values have already been copied into 共変 by this point, so
                // nothing is lost when the table and DataSet are disposed.
                dt.Dispose();
                ds.Dispose();

                共通処理F.LogWrite(1, "ReadWrite end");
            }
            catch (Exception e)
            {
                // Any exception from path building, opening or writing the file ends here. The
                // message goes to 共通処理.ErrProc, and the caller gets neither an exception nor a
                // result.
                共通処理.ErrProc("共通XMLReadWrite", e.Message);
            }
        }
	
        /// <summary>
        /// Loads VsfName into ds, decrypting first when angouflg is set, then points dt at the
        /// table named VsDataName. 共通処理F.Fileメモリ確保 is called twice: with 0 before the file is
        /// opened, and with the table's row count after a successful load, so after a failed load
        /// the last count passed is 0. Exceptions are absorbed here without logging, and ReadWrite
        /// goes on with whatever dt it already held.
        /// </summary>
        public static void Read(int ViFileFlg, String VsfName, String VsDataName, ref DataTable dt, ref DataSet ds, Boolean angouflg)
        {
            // Declared outside the try so the catch can close whichever reader was opened; a
            // failure while opening the file leaves it null.
            StreamReader sr = null;
            try
            {
                共通処理F.LogWrite(1, "Read start");

                共通処理F.Fileメモリ確保(ViFileFlg, 0);
                if (angouflg)
                {
                    // The stream from DecryptFile is owned from here on through sr; closing sr
                    // closes the CryptoStream and the FileStream beneath it.
                    Stream st = DecryptFile(VsfName, sSecretkey);
                    sr = new StreamReader(st, System.Text.Encoding.Default);
                    // With no schema defined on ds, ReadXml infers one from the file, and every
                    // inferred column is a string column. WriteXml leaves out DBNull values, so a
                    // column that was null in every written row is not inferred and is absent
                    // after reading.
                    ds.ReadXml(sr);
                    sr.Close();
                }
                else
                {
                    sr = new StreamReader(VsfName, System.Text.Encoding.Default);
                    ds.ReadXml(sr);
                    sr.Close();
                }
                // ds.Tables[VsDataName] is null when the file has no element of that name, and
                // .Rows then throws. The catch absorbs that, so this second call is never made and
                // dt stays unchanged. For a file written with three rows, 3 is passed here.
                共通処理F.Fileメモリ確保(ViFileFlg, ds.Tables[VsDataName].Rows.Count);

                // Replaces the caller's table through ref so ReadWrite's mapping call sees the
                // loaded rows. The columns carry the names the write path gave them, which is why
                // those names cannot change without breaking existing files.
                dt = ds.Tables[VsDataName];
                共通処理F.LogWrite(1, "Read end");
            }
            catch (Exception e)
            {
                // Only the reader is closed; no ErrProc call is made here, so a read failure is
                // reported, if at all, by the mapping method that then finds no rows.
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// Code 101: maps each element of 共変.マ医療機関 to one row of 13 columns. In write mode the
        /// columns are created first and a new row is added per element; in read mode row i of the
        /// loaded table feeds element i. One list of calls serves both directions because
        /// 共通DB.DBデータ取得設定 receives the mode flag along with the field and the column name.
        /// </summary>
        private static void マ医療機関(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "マ医療機関 start");

                // Columns are added only when writing. When reading, they come from the file
                // through ReadXml, so each name here must equal the string used in the calls below
                // and in files already saved. Columns.Add(name) creates string columns.
                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("医療機関名1");
                    dt.Columns.Add("医療機関名2");
                    dt.Columns.Add("郵便番号");
                    dt.Columns.Add("住所1");
                    dt.Columns.Add("住所2");
                    dt.Columns.Add("電話番号");
                    dt.Columns.Add("FAX");
                    dt.Columns.Add("EMAIL");
                    dt.Columns.Add("URL");

                    dt.Columns.Add("診療所病院区分");
                    dt.Columns.Add("院内外区分");
                    dt.Columns.Add("施設ID区分");
                    dt.Columns.Add("施設ID");
                }

                int i;
                DataRow dr = dt.NewRow();

                // The loop is bounded by the array length, not by dt.Rows.Count. Reading a table
                // with fewer rows than the array has elements makes Rows[i] throw
                // IndexOutOfRangeException; the catch reports it after the earlier elements have
                // been filled.
                for (i = 0; i < 共変.マ医療機関.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        // Read mode takes the existing loaded row, so values flow from the file
                        // into element i.
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        // Write mode gets a new detached row that already has this table's 13
                        // columns; it joins the table only at dt.Rows.Add.
                        dr = dt.NewRow();
                    }

                    // Each call pairs one field with one column by name. Call order does not
                    // affect DataRow lookup, but a renamed column has to change in the column
                    // list, in the call and in any saved files.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ医療機関[i].N01_医療機関名1, "医療機関名1", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ医療機関[i].N02_医療機関名2, "医療機関名2", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ医療機関[i].N03_郵便番号, "郵便番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ医療機関[i].N04_住所1, "住所1", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ医療機関[i].N05_住所2, "住所2", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ医療機関[i].N06_電話番号, "電話番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ医療機関[i].N07_FAX, "FAX", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ医療機関[i].N08_EMAIL, "EMAIL", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ医療機関[i].N09_URL, "URL", ref dr);

                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ医療機関[i].N10_診療所病院区分, "診療所病院区分", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ医療機関[i].N11_院内外区分, "院内外区分", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ医療機関[i].N12_施設ID区分, "施設ID区分", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ医療機関[i].N13_施設ID, "施設ID", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // Attaching the row only after all 13 values are set keeps a half-filled
                        // row out of the table when a call throws partway.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "マ医療機関 end");
            }
            catch (Exception e)
            {
                // An error stops the loop but not ReadWrite: the tag and message go to ErrProc,
                // and in write mode the rows added so far are still saved.
                共通処理.ErrProc("共通XMLマ医療機関", e.Message);
            }
        }
	

        /// <summary>
        /// Code 102: 21 columns per user record. Seven come from the record's own fields and 14
        /// from its nested 画面利用権限 member, all flattened into one row, so the XML has no nesting.
        /// </summary>
        private static void マ利用者(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "マ利用者 start");

                // Column names do not always match field names: "診療" holds 画面利用権限.N03_診療_問診_診療図.
                // Look a column up by the string used in its call, not by the field name.
                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("コード");
                    dt.Columns.Add("所属科");
                    dt.Columns.Add("名称");
                    dt.Columns.Add("カナ");
		
                    dt.Columns.Add("職種");
                    dt.Columns.Add("パスワード");
                    dt.Columns.Add("麻薬免許番号");

                    dt.Columns.Add("患者登録");
                    dt.Columns.Add("患者一覧");
                    dt.Columns.Add("診療");
                    dt.Columns.Add("オーダ");
                    dt.Columns.Add("属性");
                    dt.Columns.Add("病名");
                    dt.Columns.Add("サマリ");
                    dt.Columns.Add("処方歴");
                    dt.Columns.Add("医療文書");
                    dt.Columns.Add("医療機関_利用者");
                    dt.Columns.Add("マスタ");
                    dt.Columns.Add("バックアップ復元");
                    dt.Columns.Add("保険選択");
                    dt.Columns.Add("カルテ承認");
                }

                int i;
                DataRow dr = dt.NewRow();

                // The length of 共変.マ利用者 drives the loop in both modes; in read mode it must not
                // exceed the loaded row count, or Rows[i] throws.
                for (i = 0; i < 共変.マ利用者.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }

                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].N01_コード, "コード", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].N02_所属科, "所属科", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].N03_名称, "名称", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].N04_カナ, "カナ", ref dr);

                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].N05_職種, "職種", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].N06_パスワード, "パスワード", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].N07_麻薬免許番号, "麻薬免許番号", ref dr);

                    // The permission fields sit in a nested member but still map to top-level
                    // columns of the same row, so renaming a nested field does not change the XML
                    // as long as the column string stays.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].画面利用権限.N01_患者登録, "患者登録", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].画面利用権限.N02_患者一覧, "患者一覧", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].画面利用権限.N03_診療_問診_診療図, "診療", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].画面利用権限.N04_オーダ, "オーダ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].画面利用権限.N05_属性, "属性", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].画面利用権限.N06_病名, "病名", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].画面利用権限.N07_サマリ, "サマリ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].画面利用権限.N08_処方歴, "処方歴", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].画面利用権限.N09_医療文書, "医療文書", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].画面利用権限.N10_医療機関_利用者, "医療機関_利用者", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].画面利用権限.N11_マスタ, "マスタ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].画面利用権限.N12_バックアップ復元, "バックアップ復元", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].画面利用権限.N14_保険選択, "保険選択", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.マ利用者[i].画面利用権限.N15_カルテ承認, "カルテ承認", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A written row is attached only after its 21 values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "マ利用者 end");
            }
            catch (Exception e)
            {
                // Reports through ErrProc under its own tag; ReadWrite continues and, in write
                // mode, saves whatever rows were added.
                共通処理.ErrProc("共通XMLマ利用者", e.Message);
            }
        }

        /// <summary>
        /// Shared by codes 103–109. VkData is whichever 共変 array ReadWrite passed and ViDataCnt is
        /// its Length, so one 43-column layout serves seven files. Each element becomes one row in
        /// write mode, and row i fills element i in read mode.
        /// </summary>
        private static void マスタ(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds, ref 共構_マスタ[] VkData, int ViDataCnt)
        {
            try
            {
                共通処理F.LogWrite(1, "マスタ start");

                // 43 string columns, read back by name from each of the seven files; a column
                // added here does not exist in files saved before the change once they are loaded.
                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("コード");
                    dt.Columns.Add("元名称");
                    dt.Columns.Add("表示名");
                    dt.Columns.Add("カナ");
                    dt.Columns.Add("単位ORコメント");
                    dt.Columns.Add("点数");
                    dt.Columns.Add("麻毒");
                    dt.Columns.Add("剤型");
                    dt.Columns.Add("経過措置年月日");
                    dt.Columns.Add("分類名称1");
                    dt.Columns.Add("分類名称2");
                    dt.Columns.Add("分類名称3");
                    dt.Columns.Add("分類名称4");
                    dt.Columns.Add("分類名称5");
                    dt.Columns.Add("分類内服");
                    dt.Columns.Add("分類頓服");
                    dt.Columns.Add("分類外用");
                    dt.Columns.Add("分類注射");
                    dt.Columns.Add("分類画像");
                    dt.Columns.Add("分類生体");
                    dt.Columns.Add("分類処置");
                    dt.Columns.Add("分類リハ");
                    dt.Columns.Add("分類材料");
                    dt.Columns.Add("分類手技");
                    dt.Columns.Add("分類指導");
                    dt.Columns.Add("分類なし");
                    dt.Columns.Add("表示順内服");
                    dt.Columns.Add("表示順頓服");
                    dt.Columns.Add("表示順外用");
                    dt.Columns.Add("表示順注射");
                    dt.Columns.Add("表示順画像");
                    dt.Columns.Add("表示順生体");
                    dt.Columns.Add("表示順処置");
                    dt.Columns.Add("表示順リハ");
                    dt.Columns.Add("表示順材料");
                    dt.Columns.Add("表示順手技");
                    dt.Columns.Add("表示順指導");
                    dt.Columns.Add("表示順分類なし");
                    dt.Columns.Add("数量フラグ");
                    dt.Columns.Add("下限値");
                    dt.Columns.Add("上限値");
                    dt.Columns.Add("包括対象");
                    dt.Columns.Add("実日数");
                }

                int i;
                DataRow dr = dt.NewRow();

                // ReadWrite passes VkData.Length as ViDataCnt, so the loop covers the whole array.
                // A larger count would throw on VkData[i], and a smaller one would leave the tail
                // untouched.
                for (i = 0; i < ViDataCnt; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }

                    // Field numbers have gaps (N09 then N11, N32 then N51, N62 then N71); the
                    // columns follow the fields that exist, not the numbering.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N01_コード, "コード", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N02_元名称, "元名称", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N03_表示名, "表示名", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N04_カナ, "カナ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N05_単位ORコメント, "単位ORコメント", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N06_点数, "点数", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N07_麻毒, "麻毒", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N08_剤型, "剤型", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N09_経過措置年月日, "経過措置年月日", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N11_分類名称1, "分類名称1", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N12_分類名称2, "分類名称2", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N13_分類名称3, "分類名称3", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N14_分類名称4, "分類名称4", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N15_分類名称5, "分類名称5", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N21_分類内服, "分類内服", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N22_分類頓服, "分類頓服", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N23_分類外用, "分類外用", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N24_分類注射, "分類注射", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N25_分類画像, "分類画像", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N26_分類生体, "分類生体", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N27_分類処置, "分類処置", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N28_分類リハ, "分類リハ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N29_分類材料, "分類材料", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N30_分類手技, "分類手技", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N31_分類指導, "分類指導", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N32_分類なし, "分類なし", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N51_表示順内服, "表示順内服", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N52_表示順頓服, "表示順頓服", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N53_表示順外用, "表示順外用", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N54_表示順注射, "表示順注射", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N55_表示順画像, "表示順画像", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N56_表示順生体, "表示順生体", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N57_表示順処置, "表示順処置", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N58_表示順リハ, "表示順リハ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N59_表示順材料, "表示順材料", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N60_表示順手技, "表示順手技", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N61_表示順指導, "表示順指導", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N62_表示順分類なし, "表示順分類なし", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N71_数量フラグ, "数量フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N72_下限値, "下限値", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N73_上限値, "上限値", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N74_包括対象, "包括対象", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N75_実日数, "実日数", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // In write mode one row per element is added, so a seven-element array
                        // produces seven rows in the file.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "マスタ end");
            }
            catch (Exception e)
            {
                // The tag names マスタ without the file code, so the log does not show which of codes
                // 103–109 failed.
                共通処理.ErrProc("共通XMLマスタ", e.Message);
            }
        }


        /// <summary>
        /// Code 121 only: ten columns over 共構_マスタ診察 records, with the array and its count passed in
        /// the same way as for マスタ.
        /// </summary>
        private static void マスタ診察(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds, ref 共構_マスタ診察[] VkData, int ViDataCnt)
        {
            try
            {
                共通処理F.LogWrite(1, "マスタ診察 start");

                // The column "デフォルト" is fed by field N09_デフォルトフラグ; keep the shorter column name,
                // because saved files use it.
                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("コード");
                    dt.Columns.Add("元名称");
                    dt.Columns.Add("表示名");
                    dt.Columns.Add("カナ");
                    dt.Columns.Add("点数");
                    dt.Columns.Add("点数欄集計先識別");
                    dt.Columns.Add("経過措置年月日");
                    dt.Columns.Add("初再区分");
                    dt.Columns.Add("デフォルト");
                    dt.Columns.Add("老人適用区分");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by ViDataCnt, the Length passed by ReadWrite; in read mode the loaded
                // table must have at least that many rows.
                for (i = 0; i < ViDataCnt; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }
                    // Ten calls in column order; in read mode each value comes from row i of the
                    // inferred string table.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N01_コード, "コード", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N02_元名称, "元名称", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N03_表示名, "表示名", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N04_カナ, "カナ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N05_点数, "点数", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N06_点数欄集計先識別, "点数欄集計先識別", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N07_経過措置年月日, "経過措置年月日", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N08_初再区分, "初再区分", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N09_デフォルトフラグ, "デフォルト", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N10_老人適用区分, "老人適用区分", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // Rows are attached in array order, and WriteXml writes them in that
                        // order, so reading the file restores element order.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "マスタ診察 end");
            }
            catch (Exception e)
            {
                // Errors are reported under the マスタ診察 tag; elements before the failing one have
                // already been copied.
                共通処理.ErrProc("共通XMLマスタ診察", e.Message);
            }
        }

        /// <summary>
        /// Code 117: two columns per set header, name and display order. 患者セットORDER uses the same
        /// layout for code 231 on a different array.
        /// </summary>
        private static void セットORDER(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "セットORDER start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("セット名称");
                    dt.Columns.Add("セット表示順");
                }

                int i;
                DataRow dr = dt.NewRow();

                // The array length of 共変.セットORDER sets the row count in write mode and the number
                // of rows read in read mode.
                for (i = 0; i < 共変.セットORDER.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }
                    // セット名称 is also the first column of the set detail rows (code 118), which is
                    // what relates detail rows to a header in the two files.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER[i].N01_セット名称, "セット名称", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER[i].N02_セット表示順, "セット表示順", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // Two values per row, attached after both are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "セットORDER end");
            }
            catch (Exception e)
            {
                // Reported under the セットORDER tag; ReadWrite still saves the file in write mode.
                共通処理.ErrProc("共通XMLセットORDER", e.Message);
            }
        }

        /// <summary>
        /// Code 118: 32 columns. The first is the element's own セット名称; the other 31 come from its
        /// nested ORDER member and use the same names and order as the rows written by オーダ for code
        /// 209.
        /// </summary>
        private static void セットORDER_詳細(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "セットORDER_詳細 start");

                // The 31 order columns here must stay identical to the lists in 患者セットORDER_詳細 and
                // オーダ for the three layouts to remain interchangeable.
                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("セット名称");
                    dt.Columns.Add("患者ID");
                    dt.Columns.Add("カルテNO");
                    dt.Columns.Add("表示順");
                    dt.Columns.Add("コード");
                    dt.Columns.Add("区分");
                    dt.Columns.Add("混剤区分番号");
                    dt.Columns.Add("金額1_現金額");
                    dt.Columns.Add("定期フラグ");
                    dt.Columns.Add("厚生");
                    dt.Columns.Add("名称");
                    dt.Columns.Add("単位_コード");
                    dt.Columns.Add("単位");
                    dt.Columns.Add("麻毒");
                    dt.Columns.Add("数量");
                    dt.Columns.Add("回数");
                    dt.Columns.Add("用法コード");
                    dt.Columns.Add("用法");
                    dt.Columns.Add("用法コメント");
                    dt.Columns.Add("コメント");
                    dt.Columns.Add("院内外");
                    dt.Columns.Add("粉末化");
                    dt.Columns.Add("混剤");
                    dt.Columns.Add("保険");
                    dt.Columns.Add("グループ番号");
                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");

                    dt.Columns.Add("数量フラグ");
                    dt.Columns.Add("上限値");
                    dt.Columns.Add("下限値");
                    dt.Columns.Add("包括フラグ");
                    dt.Columns.Add("日数フラグ");
                }

                int i;
                DataRow dr = dt.NewRow();
		
                // One row per element of 共変.セットORDER_詳細; read mode requires the loaded table to
                // have at least as many rows.
                for (i = 0; i < 共変.セットORDER_詳細.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }
			
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].N01_セット名称, "セット名称", ref dr);
                    // From here on values go through .ORDER, so one order record maps to the same
                    // columns here as in the オーダ file.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N01_患者ID, "患者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N02_カルテNO, "カルテNO", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N03_表示順, "表示順", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N04_コード, "コード", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N05_区分, "区分", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N06_混剤区分番号, "混剤区分番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N07_金額1_現金額, "金額1_現金額", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N08_定期フラグ, "定期フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N09_厚生, "厚生", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N10_名称, "名称", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N11_単位_コード, "単位_コード", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N12_単位, "単位", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N13_麻毒, "麻毒", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N14_数量, "数量", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N15_回数, "回数", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N16_用法コード, "用法コード", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N17_用法, "用法", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N18_用法コメント, "用法コメント", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N19_コメント, "コメント", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N20_院内外, "院内外", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N21_粉末化, "粉末化", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N22_混剤, "混剤", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N23_保険, "保険", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N24_グループ番号, "グループ番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N25_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N26_データ変更者ID, "データ変更者ID", ref dr);

                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N27_数量フラグ, "数量フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N28_上限値, "上限値", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N29_下限値, "下限値", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N30_包括フラグ, "包括フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.セットORDER_詳細[i].ORDER.N31_日数フラグ, "日数フラグ", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // Each row is attached after its 32 values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "セットORDER_詳細 end");
            }
            catch (Exception e)
            {
                // Reported under the セットORDER_詳細 tag; in write mode the rows added so far are
                // still saved.
                共通処理.ErrProc("共通XMLセットORDER_詳細", e.Message);
            }
        }

        /// <summary>
        /// Code 231: the same two-column layout as セットORDER, over 共変.患者セットORDER. The file is plain
        /// XML because ReadWrite sets no encryption flag for 231.
        /// </summary>
        private static void 患者セットORDER(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "患者セットORDER start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("セット名称");
                    dt.Columns.Add("セット表示順");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.患者セットORDER; in read mode that length must not exceed
                // the loaded rows.
                for (i = 0; i < 共変.患者セットORDER.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }
                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }

                    // Same column strings as セットORDER, so a file from either code has the same
                    // shape.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER[i].N01_セット名称, "セット名称", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER[i].N02_セット表示順, "セット表示順", ref dr);
                    if (ViReadWriteFlg == 2)
                    {
                        // Only write mode attaches rows; read mode works on rows already in the
                        // table.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "患者セットORDER end");
            }
            catch (Exception e)
            {
                // Reported under the 患者セットORDER tag.
                共通処理.ErrProc("共通XML患者セットORDER", e.Message);
            }
        }

        /// <summary>
        /// Code 232: the same 32-column layout as セットORDER_詳細, over 共変.患者セットORDER_詳細, also written
        /// as plain XML.
        /// </summary>
        private static void 患者セットORDER_詳細(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "患者セットORDER_詳細 start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("セット名称");
                    dt.Columns.Add("患者ID");
                    dt.Columns.Add("カルテNO");
                    dt.Columns.Add("表示順");
                    dt.Columns.Add("コード");
                    dt.Columns.Add("区分");
                    dt.Columns.Add("混剤区分番号");
                    dt.Columns.Add("金額1_現金額");
                    dt.Columns.Add("定期フラグ");
                    dt.Columns.Add("厚生");
                    dt.Columns.Add("名称");
                    dt.Columns.Add("単位_コード");
                    dt.Columns.Add("単位");
                    dt.Columns.Add("麻毒");
                    dt.Columns.Add("数量");
                    dt.Columns.Add("回数");
                    dt.Columns.Add("用法コード");
                    dt.Columns.Add("用法");
                    dt.Columns.Add("用法コメント");
                    dt.Columns.Add("コメント");
                    dt.Columns.Add("院内外");
                    dt.Columns.Add("粉末化");
                    dt.Columns.Add("混剤");
                    dt.Columns.Add("保険");
                    dt.Columns.Add("グループ番号");
                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");

                    dt.Columns.Add("数量フラグ");
                    dt.Columns.Add("上限値");
                    dt.Columns.Add("下限値");
                    dt.Columns.Add("包括フラグ");
                    dt.Columns.Add("日数フラグ");
                }

                int i;
                DataRow dr = dt.NewRow();
                // Bounded by the length of 共変.患者セットORDER_詳細; in read mode row i must exist for
                // every element.
                for (i = 0; i < 共変.患者セットORDER_詳細.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }
                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }
			
                    // セット名称 comes from the element itself and the remaining 31 columns from its
                    // ORDER member, exactly as in セットORDER_詳細.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].N01_セット名称, "セット名称", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N01_患者ID, "患者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N02_カルテNO, "カルテNO", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N03_表示順, "表示順", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N04_コード, "コード", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N05_区分, "区分", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N06_混剤区分番号, "混剤区分番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N07_金額1_現金額, "金額1_現金額", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N08_定期フラグ, "定期フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N09_厚生, "厚生", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N10_名称, "名称", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N11_単位_コード, "単位_コード", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N12_単位, "単位", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N13_麻毒, "麻毒", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N14_数量, "数量", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N15_回数, "回数", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N16_用法コード, "用法コード", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N17_用法, "用法", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N18_用法コメント, "用法コメント", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N19_コメント, "コメント", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N20_院内外, "院内外", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N21_粉末化, "粉末化", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N22_混剤, "混剤", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N23_保険, "保険", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N24_グループ番号, "グループ番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N25_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N26_データ変更者ID, "データ変更者ID", ref dr);

                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N27_数量フラグ, "数量フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N28_上限値, "上限値", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N29_下限値, "下限値", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N30_包括フラグ, "包括フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者セットORDER_詳細[i].ORDER.N31_日数フラグ, "日数フラグ", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // Each row is attached after all 32 values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "患者セットORDER_詳細 end");
            }
            catch (Exception e)
            {
                // Reported under the 患者セットORDER_詳細 tag.
                共通処理.ErrProc("共通XML患者セットORDER_詳細", e.Message);
            }
        }

        /// <summary>
        /// Codes 111 and 112: two columns, 名称 and 表示順, over the 共構_文言 array that ReadWrite passes;
        /// elements are updated in place.
        /// </summary>
        private static void 文言(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds, ref 共構_文言[] VkData, int ViDataCnt)
        {
            try
            {
                共通処理F.LogWrite(1, "文言 start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("名称");
                    dt.Columns.Add("表示順");
                }

                int i;
                DataRow dr = dt.NewRow();

                // ViDataCnt is the passed array's Length, so both wording files use the same loop
                // over different arrays.
                for (i = 0; i < ViDataCnt; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }
                    // Each element gives exactly one name and one order value.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N01_名称, "名称", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N02_表示順, "表示順", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A written row is attached after both values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "文言 end");
            }
            catch (Exception e)
            {
                // The tag does not distinguish code 111 from 112.
                共通処理.ErrProc("共通XML文言", e.Message);
            }
        }

        /// <summary>
        /// Codes 113 and 114: 14 columns per detail record, namely the name, SOAP, the detail text,
        /// its display order and ten set slots, セット1 to セット10.
        /// </summary>
        private static void 文言問診_詳細(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds, ref 共構_文言問診_詳細[] VkData, int ViDataCnt)
        {
            try
            {
                共通処理F.LogWrite(1, "文言問診_詳細 start");

                // Column names must match saved files of both codes, since they share this layout.
                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("名称");
                    dt.Columns.Add("SOAP");
                    dt.Columns.Add("詳細");
                    dt.Columns.Add("詳細表示順");
                    dt.Columns.Add("セット1");
                    dt.Columns.Add("セット2");
                    dt.Columns.Add("セット3");
                    dt.Columns.Add("セット4");
                    dt.Columns.Add("セット5");
                    dt.Columns.Add("セット6");
                    dt.Columns.Add("セット7");
                    dt.Columns.Add("セット8");
                    dt.Columns.Add("セット9");
                    dt.Columns.Add("セット10");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by ViDataCnt, the passed array's Length; in read mode the table must
                // have that many rows.
                for (i = 0; i < ViDataCnt; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N01_名称, "名称", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N02_SOAP, "SOAP", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N03_詳細, "詳細", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N04_詳細表示順, "詳細表示順", ref dr);
                    // The ten set slots map N05–N14 to セット1–セット10, so the slot number is the field
                    // number minus 4; セット7 is N11.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N05_セット1, "セット1", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N06_セット2, "セット2", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N07_セット3, "セット3", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N08_セット4, "セット4", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N09_セット5, "セット5", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N10_セット6, "セット6", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N11_セット7, "セット7", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N12_セット8, "セット8", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N13_セット9, "セット9", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N14_セット10, "セット10", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after all 14 values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "文言問診_詳細 end");
            }
            catch (Exception e)
            {
                // The tag does not distinguish code 113 from 114.
                共通処理.ErrProc("共通XML文言問診_詳細", e.Message);
            }
        }

        /// <summary>
        /// Code 201, written encrypted: eight columns per patient, made of identity fields N01–N05,
        /// the change stamp N09–N10 and N11 削除フラグ.
        /// </summary>
        private static void 患者情報1(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "患者情報1 start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("患者ID");
                    dt.Columns.Add("名称");
                    dt.Columns.Add("カナ");
                    dt.Columns.Add("性別");
                    dt.Columns.Add("生年月日");
                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");

                    dt.Columns.Add("削除フラグ");
                }

                int i;
                DataRow dr = dt.NewRow();

                // The length of 共変.患者情報1 bounds the loop; in read mode the decrypted table must
                // have at least that many rows.
                for (i = 0; i < 共変.患者情報1.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }

                    // Field numbers skip N06–N08, which are mapped by 患者情報2 under code 202.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者情報1[i].N01_患者ID, "患者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者情報1[i].N02_名称, "名称", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者情報1[i].N03_カナ, "カナ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者情報1[i].N04_性別, "性別", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者情報1[i].N05_生年月日, "生年月日", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者情報1[i].N09_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者情報1[i].N10_データ変更者ID, "データ変更者ID", ref dr);

                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者情報1[i].N11_削除フラグ, "削除フラグ", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its eight values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "患者情報1 end");
            }
            catch (Exception e)
            {
                // Reported under the 患者情報1 tag; the encrypted file is still written with the rows
                // added so far.
                共通処理.ErrProc("共通XML患者情報1", e.Message);
            }
        }

        /// <summary>
        /// Code 202, written encrypted: six columns carrying 患者ID like code 201, plus blood type,
        /// Rh, 妊産婦 and the change stamp.
        /// </summary>
        private static void 患者情報2(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "患者情報2 start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("患者ID");
                    dt.Columns.Add("血液型");
                    dt.Columns.Add("血液型_RH");
                    dt.Columns.Add("妊産婦");
                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.患者情報2.
                for (i = 0; i < 共変.患者情報2.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }
                    // Fields N06–N10 fill the numbers 患者情報1 skips, with 患者ID repeated as N01.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者情報2[i].N01_患者ID, "患者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者情報2[i].N06_血液型, "血液型", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者情報2[i].N07_血液型_RH, "血液型_RH", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者情報2[i].N08_妊産婦, "妊産婦", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者情報2[i].N09_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者情報2[i].N10_データ変更者ID, "データ変更者ID", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its six values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "患者情報2 end");
            }
            catch (Exception e)
            {
                // Reported under the 患者情報2 tag.
                共通処理.ErrProc("共通XML患者情報2", e.Message);
            }
        }

        /// <summary>
        /// Code 203, written encrypted: 11 columns per patient record, free-text attributes
        /// followed by the change stamp.
        /// </summary>
        private static void 患者属性(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "患者属性 start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("患者ID");
                    dt.Columns.Add("栞");
                    dt.Columns.Add("禁忌");
                    dt.Columns.Add("アレルギー");
                    dt.Columns.Add("感染症");
                    dt.Columns.Add("既往歴");
                    dt.Columns.Add("家族既往歴");
                    dt.Columns.Add("喫煙_アルコール");
                    dt.Columns.Add("備忘録");
                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.患者属性; read mode needs the same number of rows or
                // more.
                for (i = 0; i < 共変.患者属性.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }

                    // Columns and fields pair in numbering order N01–N11 with no gaps.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者属性[i].N01_患者ID, "患者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者属性[i].N02_栞, "栞", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者属性[i].N03_禁忌, "禁忌", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者属性[i].N04_アレルギー, "アレルギー", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者属性[i].N05_感染症, "感染症", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者属性[i].N06_既往歴, "既往歴", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者属性[i].N07_家族既往歴, "家族既往歴", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者属性[i].N08_喫煙_アルコール, "喫煙_アルコール", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者属性[i].N09_備忘録, "備忘録", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者属性[i].N10_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者属性[i].N11_データ変更者ID, "データ変更者ID", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its 11 values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "患者属性 end");
            }
            catch (Exception e)
            {
                // Reported under the 患者属性 tag.
                共通処理.ErrProc("共通XML患者属性", e.Message);
            }
        }

        /// <summary>
        /// Code 204, written encrypted: 23 columns, namely 患者ID, five slots each of postal code,
        /// address, phone and mail, and the change stamp.
        /// </summary>
        private static void 患者連絡先(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "患者連絡先 start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    // Slot columns end in 1–5; adding a sixth slot means a column here, a call
                    // below and a field in the record type.
                    dt.Columns.Add("患者ID");

                    dt.Columns.Add("郵便番号1");
                    dt.Columns.Add("郵便番号2");
                    dt.Columns.Add("郵便番号3");
                    dt.Columns.Add("郵便番号4");
                    dt.Columns.Add("郵便番号5");

                    dt.Columns.Add("住所1");
                    dt.Columns.Add("住所2");
                    dt.Columns.Add("住所3");
                    dt.Columns.Add("住所4");
                    dt.Columns.Add("住所5");

                    dt.Columns.Add("電話番号1");
                    dt.Columns.Add("電話番号2");
                    dt.Columns.Add("電話番号3");
                    dt.Columns.Add("電話番号4");
                    dt.Columns.Add("電話番号5");

                    dt.Columns.Add("メール1");
                    dt.Columns.Add("メール2");
                    dt.Columns.Add("メール3");
                    dt.Columns.Add("メール4");
                    dt.Columns.Add("メール5");

                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.患者連絡先.
                for (i = 0; i < 共変.患者連絡先.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }

                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N01_患者ID, "患者ID", ref dr);

                    // Slot k of each group uses field N1k, N2k, N3k or N4k for postal code,
                    // address, phone and mail, so 住所3 is N23_住所3 and メール5 is N45_メール5.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N11_郵便番号1, "郵便番号1", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N12_郵便番号2, "郵便番号2", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N13_郵便番号3, "郵便番号3", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N14_郵便番号4, "郵便番号4", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N15_郵便番号5, "郵便番号5", ref dr);

                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N21_住所1, "住所1", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N22_住所2, "住所2", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N23_住所3, "住所3", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N24_住所4, "住所4", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N25_住所5, "住所5", ref dr);

                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N31_電話番号1, "電話番号1", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N32_電話番号2, "電話番号2", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N33_電話番号3, "電話番号3", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N34_電話番号4, "電話番号4", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N35_電話番号5, "電話番号5", ref dr);

                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N41_メール1, "メール1", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N42_メール2, "メール2", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N43_メール3, "メール3", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N44_メール4, "メール4", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N45_メール5, "メール5", ref dr);

                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N51_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者連絡先[i].N52_データ変更者ID, "データ変更者ID", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after all 23 values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "患者連絡先 end");
            }
            catch (Exception e)
            {
                // Reported under the 患者連絡先 tag.
                共通処理.ErrProc("共通XML患者連絡先", e.Message);
            }
        }

        /// <summary>
        /// Code 206, written encrypted: 13 columns per insurance record, ending with "uid".
        /// </summary>
        private static void 患者保険(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "患者保険 start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("患者ID");
                    dt.Columns.Add("アクセス権限");
                    dt.Columns.Add("健康保険者番号");
                    dt.Columns.Add("被保険者記号");
                    dt.Columns.Add("被保険者番号");
                    dt.Columns.Add("本人家族区分");
                    dt.Columns.Add("開始日_交付年月日");
                    dt.Columns.Add("有効期限");
                    dt.Columns.Add("被保険者情報_氏名");
                    dt.Columns.Add("健康保種別");
                    dt.Columns.Add("入院時負担率");
                    dt.Columns.Add("外来時負担率");
                    dt.Columns.Add("uid");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.患者保険; read mode indexes row i for every element.
                for (i = 0; i < 共変.患者保険.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }

                    // Fields N01–N13 pair with the columns in order, and the lower-case "uid"
                    // column name must match exactly because lookup is by name.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険[i].N01_患者ID, "患者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険[i].N02_アクセス権限, "アクセス権限", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険[i].N03_健康保険者番号, "健康保険者番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険[i].N04_被保険者記号, "被保険者記号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険[i].N05_被保険者番号, "被保険者番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険[i].N06_本人家族区分, "本人家族区分", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険[i].N07_開始日_交付年月日, "開始日_交付年月日", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険[i].N08_有効期限, "有効期限", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険[i].N09_被保険者情報_氏名, "被保険者情報_氏名", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険[i].N10_健康保種別, "健康保種別", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険[i].N11_入院時負担率, "入院時負担率", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険[i].N12_外来時負担率, "外来時負担率", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険[i].N13_uid, "uid", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its 13 values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "患者保険 end");
            }
            catch (Exception e)
            {
                // Reported under the 患者保険 tag.
                共通処理.ErrProc("共通XML患者保険", e.Message);
            }
        }

        /// <summary>
        /// Code 207, written encrypted: 11 columns per public-expense record.
        /// </summary>
        private static void 患者保険_公費(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "患者保険_公費 start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("患者ID");
                    dt.Columns.Add("健康保険者番号");
                    dt.Columns.Add("被保険者記号");
                    dt.Columns.Add("被保険者番号");
                    dt.Columns.Add("公費負担優先順位");
                    dt.Columns.Add("負担者番号");
                    dt.Columns.Add("受給者番号");
                    dt.Columns.Add("開始日");
                    dt.Columns.Add("有効期限");
                    dt.Columns.Add("公費負担名称");
                    dt.Columns.Add("負担率_負担金");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.患者保険_公費.
                for (i = 0; i < 共変.患者保険_公費.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }

                    // Fields N01–N11 pair with the columns in order.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険_公費[i].N01_患者ID, "患者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険_公費[i].N02_健康保険者番号, "健康保険者番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険_公費[i].N03_被保険者記号, "被保険者記号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険_公費[i].N04_被保険者番号, "被保険者番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険_公費[i].N05_公費負担優先順位, "公費負担優先順位", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険_公費[i].N06_負担者番号, "負担者番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険_公費[i].N07_受給者番号, "受給者番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険_公費[i].N08_開始日, "開始日", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険_公費[i].N09_有効期限, "有効期限", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険_公費[i].N10_公費負担名称, "公費負担名称", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.患者保険_公費[i].N11_負担率_負担金, "負担率_負担金", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its 11 values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "患者保険_公費 end");
            }
            catch (Exception e)
            {
                // Reported under the 患者保険_公費 tag.
                共通処理.ErrProc("共通XML患者保険_公費", e.Message);
            }
        }


        /// <summary>
        /// Codes 244 and 208, both written encrypted: VkData is 共変.カルテ履歴 or 共変.カルテ and ViDataCnt is
        /// its Length, so both files get the same column set.
        /// </summary>
        private static void カルテ(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds, ref 共構_カルテ[] VkData, int ViDataCnt)
        {
            try
            {
                共通処理F.LogWrite(1, "カルテ start");

                // The column list serves both files; a change here alters the shape of both the
                // 244 and the 208 file.
                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("患者ID");
                    dt.Columns.Add("カルテNO");
                    dt.Columns.Add("修正NO");
                    dt.Columns.Add("受診日");
                    dt.Columns.Add("診療科");
                    dt.Columns.Add("医師ID");
                    dt.Columns.Add("SOAP");
                    dt.Columns.Add("身長");
                    dt.Columns.Add("体重");
                    dt.Columns.Add("BMI");
                    dt.Columns.Add("ORDER診療フラグ");
                    dt.Columns.Add("ORDER薬フラグ");
                    dt.Columns.Add("ORDER注射フラグ");
                    dt.Columns.Add("ORDERその他フラグ");
                    dt.Columns.Add("ORDER検査フラグ");
                    dt.Columns.Add("診療図フラグ");
                    dt.Columns.Add("紹介状フラグ");
                    dt.Columns.Add("検査画像フラグ");

                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");
                    dt.Columns.Add("医師名");
                    dt.Columns.Add("患者名");
                    dt.Columns.Add("性別");
                    dt.Columns.Add("生年月日");
                    dt.Columns.Add("血液型");
                    dt.Columns.Add("血液型_Rh");

                    dt.Columns.Add("診療状態");
                    dt.Columns.Add("承認フラグ");
                    dt.Columns.Add("病名");
                    dt.Columns.Add("診察内容");
                }

                int i;
                DataRow dr = dt.NewRow();

                // ViDataCnt comes from the array ReadWrite chose, so the same loop handles either
                // file.
                for (i = 0; i < ViDataCnt; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }
                    // Fields run N01–N07, N11–N18, N20–N21, N25–N32, N41–N42 and N51–N52; each
                    // pairs with the column of the same name.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N01_患者ID, "患者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N02_カルテNO, "カルテNO", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N03_修正NO, "修正NO", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N04_受診日, "受診日", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N05_診療科, "診療科", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N06_医師ID, "医師ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N07_SOAP, "SOAP", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N11_身長, "身長", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N12_体重, "体重", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N13_BMI, "BMI", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N14_ORDER診療フラグ, "ORDER診療フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N15_ORDER薬フラグ, "ORDER薬フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N16_ORDER注射フラグ, "ORDER注射フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N17_ORDERその他フラグ, "ORDERその他フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N18_ORDER検査フラグ, "ORDER検査フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N20_紹介状フラグ, "紹介状フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N21_検査画像フラグ, "検査画像フラグ", ref dr);

                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N25_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N26_データ変更者ID, "データ変更者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N27_医師名, "医師名", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N28_患者名, "患者名", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N29_性別, "性別", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N30_生年月日, "生年月日", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N31_血液型, "血液型", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N32_血液型_Rh, "血液型_Rh", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N41_診療状態, "診療状態", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N42_承認フラグ, "承認フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N51_病名, "病名", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref VkData[i].N52_診察内容, "診察内容", ref dr);


                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "カルテ end");
            }
            catch (Exception e)
            {
                // The tag does not distinguish code 244 from 208.
                共通処理.ErrProc("共通XMLカルテ", e.Message);
            }
        }

        /// <summary>
        /// Code 209, written encrypted: 31 columns per order line, with the same names and order as
        /// the ORDER part of the set detail methods, read from and written to 共変.オーダ directly.
        /// </summary>
        private static void オーダ(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "オーダ start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("患者ID");
                    dt.Columns.Add("カルテNO");
                    dt.Columns.Add("表示順");
                    dt.Columns.Add("コード");
                    dt.Columns.Add("区分");
                    dt.Columns.Add("混剤区分番号");
                    dt.Columns.Add("金額1_現金額");
                    dt.Columns.Add("定期フラグ");
                    dt.Columns.Add("厚生");
                    dt.Columns.Add("名称");
                    dt.Columns.Add("単位_コード");
                    dt.Columns.Add("単位");
                    dt.Columns.Add("麻毒");
                    dt.Columns.Add("数量");
                    dt.Columns.Add("回数");
                    dt.Columns.Add("用法コード");
                    dt.Columns.Add("用法");
                    dt.Columns.Add("用法コメント");
                    dt.Columns.Add("コメント");
                    dt.Columns.Add("院内外");
                    dt.Columns.Add("粉末化");
                    dt.Columns.Add("混剤");
                    dt.Columns.Add("保険");
                    dt.Columns.Add("グループ番号");
                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");

                    dt.Columns.Add("数量フラグ");
                    dt.Columns.Add("上限値");
                    dt.Columns.Add("下限値");
                    dt.Columns.Add("包括フラグ");
                    dt.Columns.Add("日数フラグ");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.オーダ.
                for (i = 0; i < 共変.オーダ.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }
			
                    // Fields N01–N31 pair with the 31 columns in order; the set detail methods
                    // call the same fields through .ORDER.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N01_患者ID, "患者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N02_カルテNO, "カルテNO", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N03_表示順, "表示順", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N04_コード, "コード", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N05_区分, "区分", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N06_混剤区分番号, "混剤区分番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N07_金額1_現金額, "金額1_現金額", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N08_定期フラグ, "定期フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N09_厚生, "厚生", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N10_名称, "名称", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N11_単位_コード, "単位_コード", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N12_単位, "単位", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N13_麻毒, "麻毒", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N14_数量, "数量", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N15_回数, "回数", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N16_用法コード, "用法コード", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N17_用法, "用法", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N18_用法コメント, "用法コメント", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N19_コメント, "コメント", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N20_院内外, "院内外", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N21_粉末化, "粉末化", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N22_混剤, "混剤", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N23_保険, "保険", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N24_グループ番号, "グループ番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N25_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N26_データ変更者ID, "データ変更者ID", ref dr);

                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N27_数量フラグ, "数量フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N28_上限値, "上限値", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N29_下限値, "下限値", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N30_包括フラグ, "包括フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ[i].N31_日数フラグ, "日数フラグ", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its 31 values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "オーダ end");
            }
            catch (Exception e)
            {
                // Reported under the オーダ tag.
                共通処理.ErrProc("共通XMLオーダ", e.Message);
            }
        }

        /// <summary>
        /// Code 210, written encrypted: 11 columns per vital-sign entry, keyed by 患者ID and カルテNO.
        /// </summary>
        private static void バイタル(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "バイタル start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("患者ID");
                    dt.Columns.Add("カルテNO");
                    dt.Columns.Add("バイタル時刻");
                    dt.Columns.Add("体温");
                    dt.Columns.Add("脈拍");
                    dt.Columns.Add("左SP");
                    dt.Columns.Add("左DP");
                    dt.Columns.Add("右SP");
                    dt.Columns.Add("右DP");
                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.バイタル.
                for (i = 0; i < 共変.バイタル.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }
                    // Fields skip N03, so N04_バイタル時刻 is the third column.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.バイタル[i].N01_患者ID, "患者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.バイタル[i].N02_カルテNO, "カルテNO", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.バイタル[i].N04_バイタル時刻, "バイタル時刻", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.バイタル[i].N05_体温, "体温", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.バイタル[i].N06_脈拍, "脈拍", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.バイタル[i].N07_左SP, "左SP", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.バイタル[i].N08_左DP, "左DP", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.バイタル[i].N09_右SP, "右SP", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.バイタル[i].N10_右DP, "右DP", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.バイタル[i].N11_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.バイタル[i].N12_データ変更者ID, "データ変更者ID", ref dr);
                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its 11 values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "バイタル end");
            }
            catch (Exception e)
            {
                // Reported under the バイタル tag.
                共通処理.ErrProc("共通XMLバイタル", e.Message);
            }
        }

        /// <summary>
        /// Code 211, written encrypted: six columns per summary entry.
        /// </summary>
        private static void サマリ(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "サマリ start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("患者ID");
                    dt.Columns.Add("サマリ");
                    dt.Columns.Add("サマリ日付");
                    dt.Columns.Add("サマリGO日付");
                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.サマリ.
                for (i = 0; i < 共変.サマリ.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }
                    // The column "サマリ" has the same text as the table's base name, and both are
                    // looked up by exact string.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.サマリ[i].N01_患者ID, "患者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.サマリ[i].N02_サマリ, "サマリ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.サマリ[i].N03_サマリ日付, "サマリ日付", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.サマリ[i].N04_サマリGO日付, "サマリGO日付", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.サマリ[i].N05_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.サマリ[i].N06_データ変更者ID, "データ変更者ID", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its six values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "サマリ end");
            }
            catch (Exception e)
            {
                // Reported under the サマリ tag.
                共通処理.ErrProc("共通XMLサマリ", e.Message);
            }
        }

        /// <summary>
        /// Code 212, written encrypted: 14 columns per disease-name entry, including deletion flag
        /// and deleting doctor.
        /// </summary>
        private static void 病名(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "病名 start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("病名ID");
                    dt.Columns.Add("患者ID");
                    dt.Columns.Add("傷病名ID");
                    dt.Columns.Add("疑");
                    dt.Columns.Add("開始日");
                    dt.Columns.Add("終了日");
                    dt.Columns.Add("主病名");
                    dt.Columns.Add("転帰");
                    dt.Columns.Add("病名");
                    dt.Columns.Add("カルテNO");
                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");
                    dt.Columns.Add("削除フラグ");
                    dt.Columns.Add("削除医師ID");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.病名.
                for (i = 0; i < 共変.病名.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }

                    // Fields skip N09 and N12, so the columns follow the fields present.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名[i].N01_病名ID, "病名ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名[i].N02_患者ID, "患者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名[i].N03_傷病名ID, "傷病名ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名[i].N04_疑, "疑", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名[i].N05_開始日, "開始日", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名[i].N06_終了日, "終了日", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名[i].N07_主病名, "主病名", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名[i].N08_転帰, "転帰", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名[i].N10_病名, "病名", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名[i].N11_カルテNO, "カルテNO", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名[i].N13_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名[i].N14_データ変更者ID, "データ変更者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名[i].N15_削除フラグ, "削除フラグ", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名[i].N16_削除医師ID, "削除医師ID", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its 14 values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "病名 end");
            }
            catch (Exception e)
            {
                // Reported under the 病名 tag.
                共通処理.ErrProc("共通XML病名", e.Message);
            }
        }

        /// <summary>
        /// Code 213, written encrypted: six columns per modifier entry, carrying 病名ID and 患者ID like
        /// the rows of code 212.
        /// </summary>
        private static void 病名修飾語(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "病名修飾語 start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("病名ID");
                    dt.Columns.Add("患者ID");
                    dt.Columns.Add("表示順");
                    dt.Columns.Add("修飾語ID");
                    dt.Columns.Add("名称");
                    dt.Columns.Add("病名表示順");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.病名修飾語.
                for (i = 0; i < 共変.病名修飾語.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }

                    // Fields N01–N06 pair with the columns in order.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名修飾語[i].N01_病名ID, "病名ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名修飾語[i].N02_患者ID, "患者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名修飾語[i].N03_表示順, "表示順", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名修飾語[i].N04_修飾語ID, "修飾語ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名修飾語[i].N05_名称, "名称", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名修飾語[i].N06_病名表示順, "病名表示順", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its six values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "病名修飾語 end");
            }
            catch (Exception e)
            {
                // Reported under the 病名修飾語 tag.
                共通処理.ErrProc("共通XML病名修飾語", e.Message);
            }
        }

        /// <summary>
        /// Code 214, written encrypted: seven columns per problem entry.
        /// </summary>
        private static void プロブレム(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "プロブレム start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("プロブレムID");
                    dt.Columns.Add("患者ID");
                    dt.Columns.Add("プロブレム");
                    dt.Columns.Add("カルテNO");
                    dt.Columns.Add("表示順");
                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.プロブレム.
                for (i = 0; i < 共変.プロブレム.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }

                    // Fields skip N05, so N06_表示順 is the fifth column.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.プロブレム[i].N01_プロブレムID, "プロブレムID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.プロブレム[i].N02_患者ID, "患者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.プロブレム[i].N03_プロブレム, "プロブレム", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.プロブレム[i].N04_カルテNO, "カルテNO", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.プロブレム[i].N06_表示順, "表示順", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.プロブレム[i].N07_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.プロブレム[i].N08_データ変更者ID, "データ変更者ID", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its seven values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "プロブレム end");
            }
            catch (Exception e)
            {
                // Reported under the プロブレム tag.
                共通処理.ErrProc("共通XMLプロブレム", e.Message);
            }
        }

        /// <summary>
        /// Code 215, written encrypted: 25 columns per referral letter, including copies of doctor
        /// and patient details.
        /// </summary>
        private static void 紹介状(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "紹介状 start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("紹介状ID");
                    dt.Columns.Add("患者ID");
                    dt.Columns.Add("紹介先");
                    dt.Columns.Add("紹介先診療科");
                    dt.Columns.Add("紹介先医師");
                    dt.Columns.Add("医師ID");
                    dt.Columns.Add("主訴");
                    dt.Columns.Add("目的");
                    dt.Columns.Add("経過");
                    dt.Columns.Add("処方");
                    dt.Columns.Add("コメント");
                    dt.Columns.Add("カルテNO");
                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");
                    dt.Columns.Add("医師名");
                    dt.Columns.Add("診療科");
                    dt.Columns.Add("患者名");
                    dt.Columns.Add("性別");
                    dt.Columns.Add("生年月日");
                    dt.Columns.Add("血液型");
                    dt.Columns.Add("血液型_Rh");
                    dt.Columns.Add("郵便番号");
                    dt.Columns.Add("住所1");
                    dt.Columns.Add("住所2");
                    dt.Columns.Add("電話番号");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.紹介状.
                for (i = 0; i < 共変.紹介状.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }
                    // Fields skip N13, so from データ変更日時 on the field number is one above the column
                    // position.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N01_紹介状ID, "紹介状ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N02_患者ID, "患者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N03_紹介先, "紹介先", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N04_紹介先診療科, "紹介先診療科", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N05_紹介先医師, "紹介先医師", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N06_医師ID, "医師ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N07_主訴, "主訴", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N08_目的, "目的", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N09_経過, "経過", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N10_処方, "処方", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N11_コメント, "コメント", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N12_カルテNO, "カルテNO", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N14_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N15_データ変更者ID, "データ変更者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N16_医師名, "医師名", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N17_診療科, "診療科", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N18_患者名, "患者名", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N19_性別, "性別", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N20_生年月日, "生年月日", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N21_血液型, "血液型", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N22_血液型_Rh, "血液型_Rh", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N23_郵便番号, "郵便番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N24_住所1, "住所1", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N25_住所2, "住所2", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.紹介状[i].N26_電話番号, "電話番号", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its 25 values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "紹介状 end");
            }
            catch (Exception e)
            {
                // Reported under the 紹介状 tag.
                共通処理.ErrProc("共通XML紹介状", e.Message);
            }
        }

        /// <summary>
        /// Code 216, written encrypted: 19 columns per certificate; 文書 uses the same names apart
        /// from its ID column.
        /// </summary>
        private static void 診断書(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "診断書 start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("診断書ID");
                    dt.Columns.Add("患者ID");
                    dt.Columns.Add("医師ID");
                    dt.Columns.Add("タイトル");
                    dt.Columns.Add("内容");
                    dt.Columns.Add("カルテNO");
                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");
                    dt.Columns.Add("医師名");
                    dt.Columns.Add("診療科");
                    dt.Columns.Add("患者名");
                    dt.Columns.Add("性別");
                    dt.Columns.Add("生年月日");
                    dt.Columns.Add("血液型");
                    dt.Columns.Add("血液型_Rh");
                    dt.Columns.Add("郵便番号");
                    dt.Columns.Add("住所1");
                    dt.Columns.Add("住所2");
                    dt.Columns.Add("電話番号");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.診断書.
                for (i = 0; i < 共変.診断書.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }
                    // Fields skip N07, so the change stamp starts at N08.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N01_診断書ID, "診断書ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N02_患者ID, "患者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N03_医師ID, "医師ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N04_タイトル, "タイトル", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N05_内容, "内容", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N06_カルテNO, "カルテNO", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N08_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N09_データ変更者ID, "データ変更者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N10_医師名, "医師名", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N11_診療科, "診療科", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N12_患者名, "患者名", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N13_性別, "性別", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N14_生年月日, "生年月日", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N15_血液型, "血液型", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N16_血液型_Rh, "血液型_Rh", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N17_郵便番号, "郵便番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N18_住所1, "住所1", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N19_住所2, "住所2", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.診断書[i].N20_電話番号, "電話番号", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its 19 values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "診断書 end");
            }
            catch (Exception e)
            {
                // Reported under the 診断書 tag.
                共通処理.ErrProc("共通XML診断書", e.Message);
            }
        }

        /// <summary>
        /// Code 217, written encrypted: 19 columns, the 診断書 layout with 文書ID in place of 診断書ID.
        /// </summary>
        private static void 文書(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "文書 start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("文書ID");
                    dt.Columns.Add("患者ID");
                    dt.Columns.Add("医師ID");
                    dt.Columns.Add("タイトル");
                    dt.Columns.Add("内容");
                    dt.Columns.Add("カルテNO");
                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");
                    dt.Columns.Add("医師名");
                    dt.Columns.Add("診療科");
                    dt.Columns.Add("患者名");
                    dt.Columns.Add("性別");
                    dt.Columns.Add("生年月日");
                    dt.Columns.Add("血液型");
                    dt.Columns.Add("血液型_Rh");
                    dt.Columns.Add("郵便番号");
                    dt.Columns.Add("住所1");
                    dt.Columns.Add("住所2");
                    dt.Columns.Add("電話番号");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.文書.
                for (i = 0; i < 共変.文書.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }
                    // The field numbering matches 診断書, including the skipped N07.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N01_文書ID, "文書ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N02_患者ID, "患者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N03_医師ID, "医師ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N04_タイトル, "タイトル", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N05_内容, "内容", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N06_カルテNO, "カルテNO", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N08_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N09_データ変更者ID, "データ変更者ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N10_医師名, "医師名", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N11_診療科, "診療科", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N12_患者名, "患者名", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N13_性別, "性別", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N14_生年月日, "生年月日", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N15_血液型, "血液型", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N16_血液型_Rh, "血液型_Rh", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N17_郵便番号, "郵便番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N18_住所1, "住所1", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N19_住所2, "住所2", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.文書[i].N20_電話番号, "電話番号", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its 19 values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "文書 end");
            }
            catch (Exception e)
            {
                // Reported under the 文書 tag.
                共通処理.ErrProc("共通XML文書", e.Message);
            }
        }

        /// <summary>
        /// Code 251, written encrypted: ten columns per order-insurance link, keyed by グループ番号.
        /// </summary>
        private static void オーダ保険(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "オーダ保険 start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("グループ番号");
                    dt.Columns.Add("健康保険者番号");
                    dt.Columns.Add("被保険者記号");
                    dt.Columns.Add("被保険者番号");
                    dt.Columns.Add("負担者番号");
                    dt.Columns.Add("受給者番号");
                    dt.Columns.Add("ID");
                    dt.Columns.Add("uid");
                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.オーダ保険.
                for (i = 0; i < 共変.オーダ保険.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }

                    // Both "ID" and "uid" are distinct column names; lookup is by exact string.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ保険[i].N01_グループ番号, "グループ番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ保険[i].N02_健康保険者番号, "健康保険者番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ保険[i].N03_被保険者記号, "被保険者記号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ保険[i].N04_被保険者番号, "被保険者番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ保険[i].N05_負担者番号, "負担者番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ保険[i].N06_受給者番号, "受給者番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ保険[i].N07_ID, "ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ保険[i].N08_uid, "uid", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ保険[i].N09_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ保険[i].N10_データ変更者ID, "データ変更者ID", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its ten values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "オーダ保険 end");
            }
            catch (Exception e)
            {
                // Reported under the オーダ保険 tag.
                共通処理.ErrProc("共通XMLオーダ保険", e.Message);
            }
        }

        /// <summary>
        /// Code 252, written encrypted: eight columns per disease-insurance link, keyed by 病名ID.
        /// </summary>
        private static void 病名保険(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "病名保険 start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("病名ID");
                    dt.Columns.Add("健康保険者番号");
                    dt.Columns.Add("被保険者記号");
                    dt.Columns.Add("被保険者番号");
                    dt.Columns.Add("負担者番号");
                    dt.Columns.Add("受給者番号");
                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.病名保険.
                for (i = 0; i < 共変.病名保険.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }
                    // Fields N01–N08 pair with the columns in order.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名保険[i].N01_病名ID, "病名ID", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名保険[i].N02_健康保険者番号, "健康保険者番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名保険[i].N03_被保険者記号, "被保険者記号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名保険[i].N04_被保険者番号, "被保険者番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名保険[i].N05_負担者番号, "負担者番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名保険[i].N06_受給者番号, "受給者番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名保険[i].N07_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.病名保険[i].N08_データ変更者ID, "データ変更者ID", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its eight values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "病名保険 end");
            }
            catch (Exception e)
            {
                // Reported under the 病名保険 tag.
                共通処理.ErrProc("共通XML病名保険", e.Message);
            }
        }

        /// <summary>
        /// Code 254, written encrypted: 12 columns per approval entry with totals and line amounts;
        /// like every column here, they are stored as strings.
        /// </summary>
        private static void オーダ承認(int ViFileFlg, int ViReadWriteFlg, ref DataTable dt, ref DataSet ds)
        {
            try
            {
                共通処理F.LogWrite(1, "オーダ承認 start");

                if (ViReadWriteFlg == 2)    //Write
                {
                    dt.Columns.Add("グループ番号");
                    dt.Columns.Add("診療括り");
                    dt.Columns.Add("合計請求点数");
                    dt.Columns.Add("合計請求額");
                    dt.Columns.Add("手技料合計点数");
                    dt.Columns.Add("材料料合計点数");
                    dt.Columns.Add("薬剤合計点数");
                    dt.Columns.Add("名称");
                    dt.Columns.Add("請求点数");
                    dt.Columns.Add("明細単価");
                    dt.Columns.Add("データ変更日時");
                    dt.Columns.Add("データ変更者ID");
                }

                int i;
                DataRow dr = dt.NewRow();

                // Bounded by the length of 共変.オーダ承認.
                for (i = 0; i < 共変.オーダ承認.Length; i++)
                {
                    if (ViReadWriteFlg == 1)
                    {
                        dr = dt.Rows[i];
                    }

                    if (ViReadWriteFlg == 2)
                    {
                        dr = dt.NewRow();
                    }

                    // Fields N01–N12 pair with the columns in order.
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ承認[i].N01_グループ番号, "グループ番号", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ承認[i].N02_診療括り, "診療括り", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ承認[i].N03_合計請求点数, "合計請求点数", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ承認[i].N04_合計請求額, "合計請求額", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ承認[i].N05_手技料合計点数, "手技料合計点数", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ承認[i].N06_材料料合計点数, "材料料合計点数", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ承認[i].N07_薬剤合計点数, "薬剤合計点数", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ承認[i].N08_名称, "名称", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ承認[i].N09_請求点数, "請求点数", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ承認[i].N10_明細単価, "明細単価", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ承認[i].N11_データ変更日時, "データ変更日時", ref dr);
                    共通DB.DBデータ取得設定(ViReadWriteFlg, ref 共変.オーダ承認[i].N12_データ変更者ID, "データ変更者ID", ref dr);

                    if (ViReadWriteFlg == 2)
                    {
                        // A row is attached after its 12 values are set.
                        dt.Rows.Add(dr);
                    }
                }
                共通処理F.LogWrite(1, "オーダ承認 end");
            }
            catch (Exception e)
            {
                // Reported under the オーダ承認 tag; in write mode ReadWrite still saves the file.
                共通処理.ErrProc("共通XMLオーダ承認", e.Message);
            }
        }

    }
} 
