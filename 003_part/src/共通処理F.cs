/*
 * Moves the application's record arrays between memory and text files under DirData, and adds the
 * logging, ini settings, lock rows and folder operations around that. CsvRead asks Csv名取得 for the
 * path, counts the lines, lets Fileメモリ確保 replace the target array at that size, then splits each
 * line on commas and hands every column by index to a CsvRead_ setter. CsvWrite walks the same
 * arrays and rebuilds each line with a CsvWrite_ builder or inline, so a column's position must
 * agree on both sides. Free-text columns are escaped by CSV値変換 on write and restored by CSV値復元 on
 * read. When データ形式 is "XML", both directions pass most flags to 共通XML.ReadWrite, and the patient
 * list flags go through 共通DB. One integer file flag selects folder, name, array and layout in
 * every switch, so a new kind of file needs a case in each.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Runtime.InteropServices;

namespace 電子カルテ
{
	/// <summary>
	/// Every member is static and the class keeps no state of its own beyond one constant. The
	/// arrays it fills and writes, the settings it reads and the lock rows it checks are all
	/// reached through 共変 and 共定, so a call here changes what every other caller sees next.
	/// </summary>
	public class 共通処理F
	{
		const string CMsModId = "共通処理F";
		
		/// <summary>
		/// Appends one line to a text log when loglevel passes the configured threshold. Callers in
		/// this class use 0 for failures and 1 for start and end traces, so the value read by
		/// 環境ファイルRead decides whether only failures, or traces as well, are kept.
		/// </summary>
		public static void LogWrite(int loglevel, string buff)
		{
			// Every failure here, from parsing the threshold to opening the file, is swallowed. A
			// logging problem therefore never reaches the caller, including callers that log from
			// inside their own catch blocks.
			try 
			{
				string sW日付="";
				string sW_fName="";
				// A message is written only when its level is at most the parsed LogLevel. With
				// the default "0" set by 環境ファイルRead, level-0 lines are kept and level-1 lines are
				// dropped. A null or non-numeric LogLevel makes Parse throw, and the line is then
				// lost through the catch.
				if (loglevel > System.Int32.Parse(共変.環境.LogLevel)) 
				{
					return;
				}
				// The same timestamp string both names the file and starts the line, so an entry
				// always lands in the file its own timestamp selects.
				sW日付=共通処理.現在時刻取得(enum現在時.年月日時分秒);
				// An empty Dir起動 falls back to the folder of the running executable.
				if (共変.環境.Dir起動 != "") 
				{
					sW_fName=共変.環境.Dir起動;
				}
				else 
				{
					sW_fName=System.Windows.Forms.Application.StartupPath;
				}
				// The file name is "log", then the two characters at index 5 of the timestamp,
				// then ".txt", so every entry whose timestamp shares those two characters goes to
				// one file. A timestamp shorter than 7 characters makes Substring throw, and the
				// entry is dropped.
				sW_fName=sW_fName + "\\"+ "log" + System.Convert.ToString(sW日付.Substring(5,2)) + ".txt";
				// Append mode creates the file when it is missing and otherwise adds to its end.
				// The text is written in the system default ANSI code page.
				System.IO.StreamWriter sw = new System.IO.StreamWriter(sW_fName, true, System.Text.Encoding.Default);
				// Each line is the timestamp, a comma, the machine name in square brackets, then
				// the message. For example, timestamp T, machine PC1 and "CsvRead start" give
				// T,[PC1]CsvRead start.
				sw.WriteLine(sW日付+",["+共変.環境.マシン名+"]"+buff);
				// Closing right after the single write releases the file handle before the next
				// call opens the file again.
				sw.Close();
			} 
			catch (System.Exception) 
			{
			}
		}
		
		/// <summary>
		/// Doubles every single quote so a value can sit inside a '...' literal of the select text
		/// handed to 共通DB. For example, O'Hara becomes O''Hara. A null input comes back as null,
		/// which the string concatenation at the call sites then adds as nothing.
		/// </summary>
		private static string SQL値変換(string Vs値)
		{
			if (Vs値 == null) 
			{
				return Vs値;
			}
			return Vs値.Replace("'","''");
		}
		
		/// <summary>
		/// A rich text (RTF) or memo value kept in one CSV field: its line breaks and commas would split the row, so they are
		/// written as control characters, which such text does not hold, and CsvRead turns them back (CSV値復元).
		/// </summary>
		public static string CSV値変換(string Vs値)
		{
			// Null is passed straight through. CsvWrite concatenates the result, so a null field
			// is written as an empty column.
			if (Vs値 == null) 
			{
				return Vs値;
			}
			// The three replacements touch different characters, so their order does not matter.
			// For example, "a,b" followed by CR LF and "c" becomes a, \x03, b, \x01, \x02, c: one
			// column with no separator or line break left in it.
			return Vs値.Replace("\r","\x01").Replace("\n","\x02").Replace(",","\x03");
		}
		
		/// <summary>
		/// Undoes CSV値変換 character for character: \x01 back to CR, \x02 to LF and \x03 to a comma.
		/// CsvRead runs it on every column it splits, whether or not CsvWrite escaped that column.
		/// A null argument throws NullReferenceException; CsvRead only passes substrings of a line
		/// it has read, which are never null.
		/// </summary>
		public static string CSV値復元(string Vs値)
		{
			return Vs値.Replace("\x01","\r").Replace("\x02","\n").Replace("\x03",",");
		}
		
		/// <summary>
		/// Builds the full path of the file for ViFileFlg in three steps: a folder chosen by the
		/// flag, a file name chosen by the flag, and an extension. ViReadWiteFlg is 1 from CsvRead
		/// and 2 from CsvWrite. Only in read mode does a user whose 職種 matches 共定.職種[0] fall back
		/// from a missing own file to the 共通 copy. The path uses 共変.環境 values (患者ID, 診療年月日,
		/// 診療カルテNO, 枝番, データ形式), so they must be set before the call.
		/// </summary>
		public static void Csv名取得(int ViFileFlg,out string fName, int ViReadWiteFlg)
		{
			// Assigned first so the out value is defined even when an exception stops the method
			// early. In that case it holds whatever part of the path had been built.
			fName="";
			try 
			{
				int iW利用者ord=0;
				bool bW個人Flg=false;
				string sW個人Key="";
				string sW年月Key="";
				string sW個人subKey="";
				LogWrite(1,"Csv名取得 start");
				
				// Patient-level prefix: 患者ID P01 gives 患者\P01\. The visit-level prefix below adds
				// the 診療年月日 value and one more backslash.
				sW個人Key="患者\\" + 共変.環境.患者ID + "\\";
				sW年月Key=sW個人Key + 共変.環境.診療年月日 + "\\";
				sW個人subKey="";
				// Finds the logged-in user's index in 共変.マ利用者. When the index stays below 0, the
				// sub key remains empty and the per-user codes resolve to a file directly under
				// DirData.
				共通処理.指定利用者情取得(共変.環境.Login利用者ID,ref iW利用者ord);
				if (iW利用者ord >= 0) 
				{
					// Read mode: a user whose 職種 equals 共定.職種[0] reads from 利用者\ plus their code
					// and is marked for the existence check further down. Any other user reads the
					// 共通 copy with no check.
					if (ViReadWiteFlg == 1) 
					{
						if (共変.マ利用者[iW利用者ord].N05_職種 == 共定.職種[0]) 
						{
							sW個人subKey="利用者" + "\\" + 共変.マ利用者[iW利用者ord].N01_コード + "\\";
							bW個人Flg=true;
						}
						else 
						{
							// 共通
							sW個人subKey="共通"+"\\";
							bW個人Flg=false;	
						}
					}
					else 
					{
						if (共変.マ利用者[iW利用者ord].N05_職種 == 共定.職種[0]) 
						{
							sW個人subKey="利用者"+"\\"+共変.マ利用者[iW利用者ord].N01_コード + "\\";
						}
						else 
						{
							sW個人subKey="共通"+"\\";
						}
						bW個人Flg=false;
					}
				}
				// The loop runs once, or twice when a missing personal master file switches
				// sW個人subKey to 共通 and the path is built again. bW個人Flg is cleared on the first
				// pass, so a second pass always ends at the break.
				bool bW_ExistFlg=true;
				bool bW_continueFlg=true;
				
				while (bW_continueFlg)
				{
					// The path is rebuilt from DirData on each pass, because the sub key may have
					// changed between passes.
					fName=共変.環境.DirData+"\\";
					// First switch: the folder. Codes 1-7 share the 厚生省 folder, 101 and 102 share
					// 共通, and 103-121 use the per-user or 共通 folder from sW個人subKey. Most 2xx
					// codes use a folder under the current patient, and 241-243 use the 患者 root.
					switch (ViFileFlg) 
					{
						case 1:
							fName=fName+"厚生省\\";
							break;
						case 2:
							fName=fName+"厚生省\\";
							break;
						case 3:
							fName=fName+"厚生省\\";
							break;
						case 4:
							fName=fName+"厚生省\\";
							break;
						case 5:
							fName=fName+"厚生省\\";
							break;
						case 6:
							fName=fName+"厚生省\\";
							break;
						case 7:
							fName=fName+"厚生省\\";
							break;
						case 101:
							fName=fName+"共通\\";
							break;
						case 102:
							fName=fName+"共通\\";
							break;
						case 103:
							fName=fName+sW個人subKey+"\\";
							break;
						case 104:
							fName=fName+sW個人subKey+"\\";
							break;
						case 105:
							fName=fName+sW個人subKey+"\\";
							break;
						case 106:
							fName=fName+sW個人subKey+"\\";
							break;
						case 107:
							fName=fName+sW個人subKey+"\\";
							break;
						case 109:
							fName=fName+sW個人subKey+"\\";
							break;
						case 108:
							fName=fName+sW個人subKey+"\\";
							break;
						case 117:
							fName=fName+sW個人subKey+"\\";
							break;
						case 118:
							fName=fName+sW個人subKey+"\\";
							break;
						case 121:
							fName=fName+sW個人subKey+"\\";
							break;
						case 116:
							fName=fName+sW個人subKey+"\\";
							break;
						case 115:
							fName=fName+sW個人subKey+"\\";
							break;
						case 111:
							fName=fName+sW個人subKey+"\\";
							break;
						case 112:
							fName=fName+sW個人subKey+"\\";
							break;
						case 113:
							fName=fName+sW個人subKey+"\\";
							break;
						case 114:
							fName=fName+sW個人subKey+"\\";
							break;
						// Patient registration files sit in the patient's 患者情報 folder. For
						// example, code 201 with 患者ID P01 gives DirData\患者\P01\患者情報\.
						case 201:
							fName=fName+sW個人Key+"患者情報\\";
							break;
						case 202:
							fName=fName+sW個人Key+"患者情報\\";
							break;
						case 203:
							fName=fName+sW個人Key+"患者情報\\";
							break;
						case 204:
							fName=fName+sW個人Key+"患者情報\\";
							break;
						case 206:
							fName=fName+sW個人Key+"患者情報\\";
							break;
						case 207:
							fName=fName+sW個人Key+"患者情報\\";
							break;
						case 244:
							fName=fName+sW個人Key;
							break;
						// The per-visit codes 208-210, 221, 251 and 254 use the 診療年月日 folder under
						// the patient.
						case 208:
							fName=fName+sW年月Key;
							break;
						case 209:
							fName=fName+sW年月Key;
							break;
						case 210:
							fName=fName+sW年月Key;
							break;
						case 211:
							fName=fName+sW個人Key+"サマリ\\";
							break;
						case 212:
							fName=fName+sW個人Key+"病名\\";
							break;
						case 213:
							fName=fName+sW個人Key+"病名\\";
							break;
						case 214:
							fName=fName+sW個人Key+"病名\\";
							break;
						case 215:
							fName=fName+sW個人Key+"医療文書\\";
							break;
						case 216:
							fName=fName+sW個人Key+"医療文書\\";
							break;
						case 217:
							fName=fName+sW個人Key+"医療文書\\";
							break;
						case 251:
							fName=fName+sW年月Key;
							break;
						case 252:
							fName=fName+sW個人Key+"病名\\";
							break;
						case 254:
							fName=fName+sW年月Key;
							break;
						case 221:
							fName=fName+sW年月Key;
							break;
						case 231:
							fName=fName+sW個人Key+"患者情報\\";
							break;
						case 232:
							fName=fName+sW個人Key+"患者情報\\";
							break;
						case 241:
							fName=fName+"患者\\";
							break;
						case 242:
							fName=fName+"患者\\";
							break;
						case 243:
							fName=fName+"患者\\";
							break;
						// An unlisted code adds nothing here or in the file-name switch, so the
						// result is DirData\ followed only by the extension from the third switch,
						// e.g. DirData\.csv.
						default:
							break;
					}
					// ディレクトリを作成する
					ディレクトリ作成(fName);
					// Second switch: the file name. Codes 1-7 use fixed names that already carry
					// their extension. The others append an enumCsvFile member, whose text is the
					// member name, e.g. マスタ医療機関.
					switch (ViFileFlg) 
					{
						case 1:
							fName=fName+"y.csv";
							break;
						case 2:
							fName=fName+"s.csv";
							break;
						case 3:
							fName=fName+"t.csv";
							break;
						case 4:
							fName=fName+"b.txt";
							break;
						case 5:
							fName=fName+"z.txt";
							break;
						case 6:
							fName=fName+"単位.csv";
							break;
						case 7:
							fName=fName+"用法.csv";
							break;
						case 101:
							fName=fName+enumCsvFile.マスタ医療機関;
							break;
						case 102:
							fName=fName+enumCsvFile.マスタ利用者;
							break;
						case 103:
							fName=fName+enumCsvFile.マスタ医薬品;
							break;
						case 104:
							fName=fName+enumCsvFile.マスタ診療行為;
							break;
						case 105:
							fName=fName+enumCsvFile.マスタ特定機材;
							break;
						case 106:
							fName=fName+enumCsvFile.マスタ傷病名;
							break;
						case 107:
							fName=fName+enumCsvFile.マスタ修飾語;
							break;
						case 109:
							fName=fName+enumCsvFile.マスタ用法;
							break;
						case 108:
							fName=fName+enumCsvFile.マスタ自費;
							break;
						case 117:
							fName=fName+enumCsvFile.セットORDER;
							break;
						case 118:
							fName=fName+enumCsvFile.セットORDER_詳細;
							break;
						case 121:
							fName=fName+enumCsvFile.マスタ診察;
							break;
						case 116:
							fName=fName+enumCsvFile.文言分類病名;
							break;
						case 115:
							fName=fName+enumCsvFile.文言問診時期;
							break;
						case 111:
							fName=fName+enumCsvFile.文言問診症状;
							break;
						case 112:
							fName=fName+enumCsvFile.文言問診病名;
							break;
						case 113:
							fName=fName+enumCsvFile.文言問診症状_詳細;
							break;
						case 114:
							fName=fName+enumCsvFile.文言問診病名_詳細;
							break;
						case 201:
							fName=fName+enumCsvFile.患者情報1;
							break;
						case 202:
							fName=fName+enumCsvFile.患者情報2;
							break;
						case 203:
							fName=fName+enumCsvFile.患者属性;
							break;
						case 204:
							fName=fName+enumCsvFile.患者連絡先;
							break;
						case 206:
							fName=fName+enumCsvFile.患者保険;
							break;
						case 207:
							fName=fName+enumCsvFile.患者保険_公費;
							break;
						case 244:
							fName=fName+enumCsvFile.カルテ履歴;
							break;
						case 208:
							// Per-visit names add the visit number and branch. For example,
							// 診療カルテNO 12 and 枝番 1 give カルテ_12_1.csv before the extension step.
							fName=fName+enumCsvFile.カルテ + "_" + 共変.環境.診療カルテNO + "_" + 共変.環境.診療カルテ枝番 + ".csv";
							break;
						case 209:
							fName=fName+enumCsvFile.オーダ + "_" + 共変.環境.診療カルテNO + "_" + 共変.環境.診療カルテ枝番 + ".csv";
							break;
						case 210:
							fName=fName+enumCsvFile.バイタル + "_" + 共変.環境.診療カルテNO + "_" + 共変.環境.診療カルテ枝番 + ".csv";
							break;
						case 211:
							fName=fName+enumCsvFile.サマリ;
							break;
						case 212:
							fName=fName+enumCsvFile.病名;
							break;
						case 213:
							fName=fName+enumCsvFile.病名修飾語;
							break;
						case 214:
							fName=fName+enumCsvFile.プロブレム;
							break;
						case 215:
							fName=fName+enumCsvFile.紹介状;
							break;
						case 216:
							fName=fName+enumCsvFile.診断書;
							break;
						case 217:
							fName=fName+enumCsvFile.文書;
							break;
						case 251:
							// オーダ保険 and オーダ承認 carry only the visit number, so all branches of one
							// visit share one file.
							fName=fName+enumCsvFile.オーダ保険 + "_" + 共変.環境.診療カルテNO + ".csv";
							break;
						case 252:
							fName=fName+enumCsvFile.病名保険;
							break;
						case 254:
							fName=fName+enumCsvFile.オーダ承認 + "_" + 共変.環境.診療カルテNO + ".csv";
							break;
						case 221:
							fName=fName+enumCsvFile.ペンデータ + "_" + 共変.環境.診療カルテNO + "_" + 共変.環境.診療カルテ枝番 + ".csv";
							break;
						case 231:
							fName=fName+enumCsvFile.患者セットORDER;
							break;
						case 232:
							fName=fName+enumCsvFile.患者セットORDER_詳細;
							break;
						case 241:
							fName=fName+enumCsvFile.患者情報一覧1;
							break;
						case 242:
							fName=fName+enumCsvFile.患者情報一覧2;
							break;
						case 243:
							fName=fName+enumCsvFile.患者属性一覧;
							break;
						default:
							break;
					}
					// Third switch: the extension. Codes 115 and 116 always get ".csv", and codes
					// 1-7 keep the extension already in their fixed name. Every other code gets
					// ".csv" when データ形式 is empty, or "." plus データ形式 otherwise.
					switch (ViFileFlg) 
					{
						case 115:
						case 116:
							fName=fName+".csv";
							break;
						case 1:
						case 2:
						case 3:
						case 4:
						case 5:
						case 6:
						case 7:
							break;
						default:
							// 環境ファイルRead sets データ形式 to "CSV" unless the ini file says otherwise,
							// so code 101 normally resolves to DirData\共通\マスタ医療機関.CSV.
							if (共変.環境.データ形式 == "") 
							{
								fName=fName+".csv";
							}
							else 
							{
								fName=fName+"." + 共変.環境.データ形式;
							}
							break;
					}
					//個人参照時,dir内にfileが存在しない場合は,共通dirに切替えcheckし終了する
					if (bW個人Flg) 
					{
						// Only a read by a user whose 職種 matches 共定.職種[0] gets here. The flag is
						// cleared at once, so this check runs at most once per call.
						bW個人Flg=false;
						if (System.IO.File.Exists(fName)) 
						{
							// An existing personal file ends the loop, keeping the personal path.
							bW_continueFlg=false;
						}
						else 
						{
							// For the master, set and wording codes, a missing personal file is
							// replaced by the shared one: the sub key becomes 共通\ and the loop
							// builds the path again. Any other code ends with the path as it is;
							// CsvRead then finds no file and allocates an empty array.
							switch (ViFileFlg) 
							{
								case 103:
								case 104:
								case 105:
								case 106:
								case 107:
								case 108:
								case 109:
								case 111:
								case 112:
								case 113:
								case 114:
								case 115:
								case 116:
								case 117:
								case 118:
								case 121:
									sW個人subKey="共通\\";
									break;
								default:
									// read fileが無ければ終了する
									bW_ExistFlg=false;
									break;
							}
							if (bW_ExistFlg == false) 
							{
								bW_continueFlg=false;
							}
						}
					}
					else 
					{
						// Without a pending personal check, the first pass is final.
						break;
					}

				}

				LogWrite(1,"Csv名取得 end");
			} 
			catch (System.Exception e) 
			{
				// Errors are reported through ErrProc, not rethrown, and the caller still receives
				// fName as it stood.
				共通処理.ErrProc("共通処理FCsv名取得",e.Message);
			}
		}

		/// <summary>
		/// Saves the in-memory array for ViFileFlg and returns 0, or -1 after an exception reported
		/// through ErrProc. For 患者情報1, 患者情報2 and 患者属性 it first hands a select for the current
		/// patient to 共通DB.登録更新. With データ形式 "XML" it then leaves the rest to 共通XML.ReadWrite with
		/// mode 2. Otherwise it overwrites the file Csv名取得 resolves in write mode, one line per
		/// array element.
		/// </summary>
		public static int CsvWrite(int ViFileFlg)
		{
			int iCsvWrite=0;
			int i;
			string sW内容="";
			string sW_fName="";
			string sWSQL="";
			System.IO.StreamWriter sw;
			
			try 
			{
				LogWrite(1,"CsvWrite start");
				// Each select names the matching list table (患者情報一覧1 for 患者情報1, and so on) and
				// filters on 共変.環境.患者ID. This step runs before the XML check, so it happens in
				// both formats.
				switch ((enumCsvFile)ViFileFlg) 
				{
					case enumCsvFile.患者情報1:
						sW内容="";
						sWSQL="select * from " + enumCsvFile.患者情報一覧1 + " ";	
						// SQL値変換 doubles quotes in the ID, so A'1 becomes where 患者ID='A''1'.
						sWSQL=sWSQL + "where 患者ID='" + SQL値変換(共変.環境.患者ID) + "' ";
						共通DB.登録更新(ViFileFlg,sWSQL);
						break;
					case enumCsvFile.患者情報2:
						sW内容="";
						sWSQL="select * from " + enumCsvFile.患者情報一覧2 + " ";	
						sWSQL=sWSQL + "where 患者ID='" + SQL値変換(共変.環境.患者ID) + "' ";
						共通DB.登録更新(ViFileFlg,sWSQL);
						break;
					case enumCsvFile.患者属性:
						sW内容="";
						sWSQL="select * from " + enumCsvFile.患者属性一覧 + " ";	
						sWSQL=sWSQL + "where 患者ID='" + SQL値変換(共変.環境.患者ID) + "' ";
						共通DB.登録更新(ViFileFlg,sWSQL);
						break;
					default:
						break;
				}
				// The XML branch returns before any path is resolved or file opened.
				if (共変.環境.データ形式 == "XML") 
				{
					共通XML.ReadWrite(ViFileFlg,2);
					iCsvWrite=0;
					return iCsvWrite;
				}
				// Mode 2 means no personal fallback: the folder is created if missing, and the
				// name comes back whether or not the file exists.
				Csv名取得(ViFileFlg,out sW_fName, 2);
				// append false truncates any existing file, so afterwards it holds exactly the
				// current array. An empty array leaves an empty file.
				sw = new System.IO.StreamWriter(sW_fName, false, System.Text.Encoding.GetEncoding("Shift_JIS"));
				// Each case writes one line per element, with columns in a fixed order. That order
				// is the column index each CsvRead setter switches on, so adding or moving a
				// column needs the same change on both sides. Columns not passed through CSV値変換
				// must hold no comma or line break, since CsvRead splits on every comma.
				switch ((enumCsvFile)ViFileFlg) 
				{
					case enumCsvFile.マスタ医療機関:
						for (i = 0; i < 共変.マ医療機関.Length; i=i + 1) 
						{
							sW内容="";
							sW内容=sW内容 + 共変.マ医療機関[i].N01_医療機関名1 + ",";
							sW内容=sW内容 + 共変.マ医療機関[i].N02_医療機関名2 + ",";
							sW内容=sW内容 + 共変.マ医療機関[i].N03_郵便番号 + ",";
							sW内容=sW内容 + 共変.マ医療機関[i].N04_住所1 + ",";
							sW内容=sW内容 + 共変.マ医療機関[i].N05_住所2 + ",";
							sW内容=sW内容 + 共変.マ医療機関[i].N06_電話番号 + ",";
							sW内容=sW内容 + 共変.マ医療機関[i].N07_FAX + ",";
							sW内容=sW内容 + 共変.マ医療機関[i].N08_EMAIL + ",";
							sW内容=sW内容 + 共変.マ医療機関[i].N09_URL + ",";
							sW内容=sW内容 + 共変.マ医療機関[i].N10_診療所病院区分 + ",";
							sW内容=sW内容 + 共変.マ医療機関[i].N11_院内外区分 + ",";
							sW内容=sW内容 + 共変.マ医療機関[i].N12_施設ID区分 + ",";
							sW内容=sW内容 + 共変.マ医療機関[i].N13_施設ID;
							sw.WriteLine(sW内容);
						}
						break;

					// The user line has 21 columns. Column 19 is 画面利用権限.N14 and column 20 is N15;
					// there is no N13 column, and CsvRead maps indexes 19 and 20 the same way.
					case enumCsvFile.マスタ利用者:
						for (i = 0; i < 共変.マ利用者.Length; i=i + 1) 
						{
							sW内容="";
							sW内容=sW内容 + 共変.マ利用者[i].N01_コード + ",";
							sW内容=sW内容 + 共変.マ利用者[i].N02_所属科 + ",";
							sW内容=sW内容 + 共変.マ利用者[i].N03_名称 + ",";
							sW内容=sW内容 + 共変.マ利用者[i].N04_カナ + ",";
							sW内容=sW内容 + 共変.マ利用者[i].N05_職種 + ",";
							sW内容=sW内容 + 共変.マ利用者[i].N06_パスワード + ",";
							sW内容=sW内容 + 共変.マ利用者[i].N07_麻薬免許番号 + ",";
							sW内容=sW内容 + 共変.マ利用者[i].画面利用権限.N01_患者登録 + ",";
							sW内容=sW内容 + 共変.マ利用者[i].画面利用権限.N02_患者一覧 + ",";
							sW内容=sW内容 + 共変.マ利用者[i].画面利用権限.N03_診療_問診_診療図 + ",";
							sW内容=sW内容 + 共変.マ利用者[i].画面利用権限.N04_オーダ + ",";
							sW内容=sW内容 + 共変.マ利用者[i].画面利用権限.N05_属性 + ",";
							sW内容=sW内容 + 共変.マ利用者[i].画面利用権限.N06_病名 + ",";
							sW内容=sW内容 + 共変.マ利用者[i].画面利用権限.N07_サマリ + ",";
							sW内容=sW内容 + 共変.マ利用者[i].画面利用権限.N08_処方歴 + ",";
							sW内容=sW内容 + 共変.マ利用者[i].画面利用権限.N09_医療文書 + ",";
							sW内容=sW内容 + 共変.マ利用者[i].画面利用権限.N10_医療機関_利用者 + ",";
							sW内容=sW内容 + 共変.マ利用者[i].画面利用権限.N11_マスタ + ",";
							sW内容=sW内容 + 共変.マ利用者[i].画面利用権限.N12_バックアップ復元 + ",";
							sW内容=sW内容 + 共変.マ利用者[i].画面利用権限.N14_保険選択 + ",";
							sW内容=sW内容 + 共変.マ利用者[i].画面利用権限.N15_カルテ承認;
							sw.WriteLine(sW内容);
						}
						break;

					// The seven master kinds share one 38-column layout built by CsvWrite_マスタ設定.
					// That builder clears the line itself, so no reset is needed here.
					case enumCsvFile.マスタ医薬品:
						for (i = 0; i < 共変.マ医.Length; i=i + 1) 
						{
							CsvWrite_マスタ設定(共変.マ医[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.マスタ診療行為:
						for (i = 0; i < 共変.マ診.Length; i=i + 1) 
						{
							CsvWrite_マスタ設定(共変.マ診[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;

					case enumCsvFile.マスタ特定機材:
						for (i = 0; i < 共変.マ特.Length; i=i + 1) 
						{
							CsvWrite_マスタ設定(共変.マ特[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;

					case enumCsvFile.マスタ傷病名:
						for (i = 0; i < 共変.マ傷.Length; i=i + 1) 
						{
							CsvWrite_マスタ設定(共変.マ傷[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.マスタ修飾語:
						for (i = 0; i < 共変.マ修.Length; i=i + 1) 
						{
							CsvWrite_マスタ設定(共変.マ修[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.マスタ自費:
						for (i = 0; i < 共変.マ自.Length; i=i + 1) 
						{
							CsvWrite_マスタ設定(共変.マ自[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.マスタ用法:
						for (i = 0; i < 共変.マ用.Length; i=i + 1) 
						{
							CsvWrite_マスタ設定(共変.マ用[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;

					case enumCsvFile.セットORDER:
						for (i = 0; i < 共変.セットORDER.Length; i=i + 1) 
						{
							sW内容="";
							sW内容=sW内容 + 共変.セットORDER[i].N01_セット名称 + ",";
							sW内容=sW内容 + 共変.セットORDER[i].N02_セット表示順;
							sw.WriteLine(sW内容);
						}
						break;
					// The set name goes first. CsvWrite_オーダ設定 then appends the 31 order columns
					// after it without clearing, giving 32 columns. CsvRead reads column 0 as the
					// name and passes i - 1 for the rest.
					case enumCsvFile.セットORDER_詳細:
						for (i = 0; i < 共変.セットORDER_詳細.Length; i=i + 1) 
						{
							sW内容="";
							sW内容=sW内容 + 共変.セットORDER_詳細[i].N01_セット名称 + ",";
							CsvWrite_オーダ設定(共変.セットORDER_詳細[i].ORDER,ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
					case enumCsvFile.マスタ診察:
						for (i = 0; i < 共変.マ診察.Length; i=i + 1) 
						{
							CsvWrite_マスタ診察設定(共変.マ診察[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
					// The four 文言 lists share the two-column layout of CsvWrite_文言設定: name, then
					// display order.
					case enumCsvFile.文言分類病名:
						for (i = 0; i < 共変.文分病.Length; i=i + 1) 
						{
							CsvWrite_文言設定(共変.文分病[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
					case enumCsvFile.文言問診時期:
						for (i = 0; i < 共変.文問時.Length; i=i + 1) 
						{
							CsvWrite_文言設定(共変.文問時[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
					case enumCsvFile.文言問診症状:
						for (i = 0; i < 共変.文問症.Length; i=i + 1) 
						{
							CsvWrite_文言設定(共変.文問症[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
					case enumCsvFile.文言問診症状_詳細:
						for (i = 0; i < 共変.文問症_詳細.Length; i=i + 1) 
						{
							// The two 問診 detail lists share the 14-column layout of
							// CsvWrite_文言問診_詳細設定.
							CsvWrite_文言問診_詳細設定(共変.文問症_詳細[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
					case enumCsvFile.文言問診病名:
						for (i = 0; i < 共変.文問病.Length; i=i + 1) 
						{
							CsvWrite_文言設定(共変.文問病[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
					case enumCsvFile.文言問診病名_詳細:
						for (i = 0; i < 共変.文問病_詳細.Length; i=i + 1) 
						{
							CsvWrite_文言問診_詳細設定(共変.文問病_詳細[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
					case enumCsvFile.患者情報1:
						for (i = 0; i < 共変.患者情報1.Length; i=i + 1) 
						{
							CsvWrite_患者情報1設定(共変.患者情報1[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.患者情報2:
						for (i = 0; i < 共変.患者情報2.Length; i=i + 1) 
						{
							CsvWrite_患者情報2設定(共変.患者情報2[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
						
					// 患者保険 lines are built inline. Their 13 columns match cases 0-12 of
					// CsvRead_患者保険設定.
					case enumCsvFile.患者保険:
						for (i = 0; i < 共変.患者保険.Length; i=i + 1) 
						{
							sW内容="";
							sW内容=sW内容 + 共変.患者保険[i].N01_患者ID + ",";
							sW内容=sW内容 + 共変.患者保険[i].N02_アクセス権限 + ",";
							sW内容=sW内容 + 共変.患者保険[i].N03_健康保険者番号 + ",";
							sW内容=sW内容 + 共変.患者保険[i].N04_被保険者記号 + ",";
							sW内容=sW内容 + 共変.患者保険[i].N05_被保険者番号 + ",";
							sW内容=sW内容 + 共変.患者保険[i].N06_本人家族区分 + ",";
							sW内容=sW内容 + 共変.患者保険[i].N07_開始日_交付年月日 + ",";
							sW内容=sW内容 + 共変.患者保険[i].N08_有効期限 + ",";
							sW内容=sW内容 + 共変.患者保険[i].N09_被保険者情報_氏名 + ",";
							sW内容=sW内容 + 共変.患者保険[i].N10_健康保種別 + ",";
							sW内容=sW内容 + 共変.患者保険[i].N11_入院時負担率 + ",";
							sW内容=sW内容 + 共変.患者保険[i].N12_外来時負担率 + ",";
							sW内容=sW内容 + 共変.患者保険[i].N13_uid;
							sw.WriteLine(sW内容);
						}
						break;
						
					// 11 columns, matching cases 0-10 of CsvRead_患者保険_公費設定.
					case enumCsvFile.患者保険_公費:
						for (i = 0; i < 共変.患者保険_公費.Length; i=i + 1) 
						{
							sW内容="";
							sW内容=sW内容 + 共変.患者保険_公費[i].N01_患者ID + ",";
							sW内容=sW内容 + 共変.患者保険_公費[i].N02_健康保険者番号 + ",";
							sW内容=sW内容 + 共変.患者保険_公費[i].N03_被保険者記号 + ",";
							sW内容=sW内容 + 共変.患者保険_公費[i].N04_被保険者番号 + ",";
							sW内容=sW内容 + 共変.患者保険_公費[i].N05_公費負担優先順位 + ",";
							sW内容=sW内容 + 共変.患者保険_公費[i].N06_負担者番号 + ",";
							sW内容=sW内容 + 共変.患者保険_公費[i].N07_受給者番号 + ",";
							sW内容=sW内容 + 共変.患者保険_公費[i].N08_開始日 + ",";
							sW内容=sW内容 + 共変.患者保険_公費[i].N09_有効期限 + ",";
							sW内容=sW内容 + 共変.患者保険_公費[i].N10_公費負担名称 + ",";
							sW内容=sW内容 + 共変.患者保険_公費[i].N11_負担率_負担金;
							sw.WriteLine(sW内容);
						}
						break;

					// The contact columns jump from N01 to N11-N15, N21-N25, N31-N35, N41-N45 and
					// N51-N52, 23 in all, matching cases 0-22 of CsvRead_患者連絡先設定.
					case enumCsvFile.患者連絡先:
						for (i = 0; i < 共変.患者連絡先.Length; i=i + 1) 
						{
							sW内容="";
							sW内容=sW内容 + 共変.患者連絡先[i].N01_患者ID + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N11_郵便番号1 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N12_郵便番号2 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N13_郵便番号3 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N14_郵便番号4 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N15_郵便番号5 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N21_住所1 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N22_住所2 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N23_住所3 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N24_住所4 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N25_住所5 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N31_電話番号1 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N32_電話番号2 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N33_電話番号3 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N34_電話番号4 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N35_電話番号5 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N41_メール1 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N42_メール2 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N43_メール3 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N44_メール4 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N45_メール5 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N51_データ変更日時 + ",";
							sW内容=sW内容 + 共変.患者連絡先[i].N52_データ変更者ID;
							sw.WriteLine(sW内容);
						}
						break;

					case enumCsvFile.患者属性:
						for (i = 0; i < 共変.患者属性.Length; i=i + 1) 
						{
							CsvWrite_患者属性設定(共変.患者属性[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;

					case enumCsvFile.カルテ履歴:
						for (i = 0; i < 共変.カルテ履歴.Length; i=i + 1) 
						{
							sW内容="";
							// History and current records share CsvWrite_カルテ設定, which clears the
							// line itself as well.
							CsvWrite_カルテ設定(共変.カルテ履歴[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.カルテ:
						for (i = 0; i < 共変.カルテ.Length; i=i + 1) 
						{
							sW内容="";
							CsvWrite_カルテ設定(共変.カルテ[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.オーダ:
						for (i = 0; i < 共変.オーダ.Length; i=i + 1) 
						{
							sW内容="";
							// The reset before this call is needed: CsvWrite_オーダ設定 appends to
							// whatever string it is given.
							CsvWrite_オーダ設定(共変.オーダ[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;

					case enumCsvFile.バイタル:
						for (i = 0; i < 共変.バイタル.Length; i=i + 1) 
						{
							sW内容="";
							// バイタル has no N03 column. Column 2 is N04, and CsvRead reads it back
							// at index 2.
							sW内容=sW内容 + 共変.バイタル[i].N01_患者ID + ",";
							sW内容=sW内容 + 共変.バイタル[i].N02_カルテNO + ",";
							sW内容=sW内容 + 共変.バイタル[i].N04_バイタル時刻 + ",";
							sW内容=sW内容 + 共変.バイタル[i].N05_体温 + ",";
							sW内容=sW内容 + 共変.バイタル[i].N06_脈拍 + ",";
							sW内容=sW内容 + 共変.バイタル[i].N07_左SP + ",";
							sW内容=sW内容 + 共変.バイタル[i].N08_左DP + ",";
							sW内容=sW内容 + 共変.バイタル[i].N09_右SP + ",";
							sW内容=sW内容 + 共変.バイタル[i].N10_右DP + ",";
							sW内容=sW内容 + 共変.バイタル[i].N11_データ変更日時 + ",";
							sW内容=sW内容 + 共変.バイタル[i].N12_データ変更者ID;
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.サマリ:
						for (i = 0; i < 共変.サマリ.Length; i=i + 1) 
						{
							sW内容="";
							sW内容=sW内容 + 共変.サマリ[i].N01_患者ID + ",";
							// Only N02, the free text, is escaped. CsvRead restores every column,
							// so the other columns come back unchanged as long as they hold none
							// of the three control characters.
							sW内容=sW内容 + CSV値変換(共変.サマリ[i].N02_サマリ) + ",";
							sW内容=sW内容 + 共変.サマリ[i].N03_サマリ日付 + ",";
							sW内容=sW内容 + 共変.サマリ[i].N04_サマリGO日付 + ",";
							sW内容=sW内容 + 共変.サマリ[i].N05_データ変更日時 + ",";
							sW内容=sW内容 + 共変.サマリ[i].N06_データ変更者ID;
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.病名:
						for (i = 0; i < 共変.病名.Length; i=i + 1) 
						{
							sW内容="";
							sW内容=sW内容 + 共変.病名[i].N01_病名ID + ",";
							sW内容=sW内容 + 共変.病名[i].N02_患者ID + ",";
							sW内容=sW内容 + 共変.病名[i].N03_傷病名ID + ",";
							sW内容=sW内容 + 共変.病名[i].N04_疑 + ",";
							sW内容=sW内容 + 共変.病名[i].N05_開始日 + ",";
							sW内容=sW内容 + 共変.病名[i].N06_終了日 + ",";
							sW内容=sW内容 + 共変.病名[i].N07_主病名 + ",";
							sW内容=sW内容 + 共変.病名[i].N08_転帰 + ",";
							sW内容=sW内容 + 共変.病名[i].N10_病名 + ",";
							sW内容=sW内容 + 共変.病名[i].N11_カルテNO + ",";
							sW内容=sW内容 + 共変.病名[i].N13_データ変更日時 + ",";
							sW内容=sW内容 + 共変.病名[i].N14_データ変更者ID + ",";
							sW内容=sW内容 + 共変.病名[i].N15_削除フラグ + ",";
							sW内容=sW内容 + 共変.病名[i].N16_削除医師ID;
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.病名修飾語:
						for (i = 0; i < 共変.病名修飾語.Length; i=i + 1) 
						{
							sW内容="";
							sW内容=sW内容 + 共変.病名修飾語[i].N01_病名ID + ",";
							sW内容=sW内容 + 共変.病名修飾語[i].N02_患者ID + ",";
							sW内容=sW内容 + 共変.病名修飾語[i].N03_表示順 + ",";
							sW内容=sW内容 + 共変.病名修飾語[i].N04_修飾語ID + ",";
							sW内容=sW内容 + 共変.病名修飾語[i].N05_名称 + ",";
							sW内容=sW内容 + 共変.病名修飾語[i].N06_病名表示順;
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.プロブレム:
						for (i = 0; i < 共変.プロブレム.Length; i=i + 1) 
						{
							sW内容="";
							sW内容=sW内容 + 共変.プロブレム[i].N01_プロブレムID + ",";
							sW内容=sW内容 + 共変.プロブレム[i].N02_患者ID + ",";
							// Only the problem text N03 is escaped; the other six columns are
							// written as they stand.
							sW内容=sW内容 + CSV値変換(共変.プロブレム[i].N03_プロブレム) + ",";
							sW内容=sW内容 + 共変.プロブレム[i].N04_カルテNO + ",";
							sW内容=sW内容 + 共変.プロブレム[i].N06_表示順 + ",";
							sW内容=sW内容 + 共変.プロブレム[i].N07_データ変更日時 + ",";
							sW内容=sW内容 + 共変.プロブレム[i].N08_データ変更者ID;
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.紹介状:
						for (i = 0; i < 共変.紹介状.Length; i=i + 1) 
						{
							sW内容="";
							sW内容=sW内容 + 共変.紹介状[i].N01_紹介状ID + ",";
							sW内容=sW内容 + 共変.紹介状[i].N02_患者ID + ",";
							sW内容=sW内容 + 共変.紹介状[i].N03_紹介先 + ",";
							sW内容=sW内容 + 共変.紹介状[i].N04_紹介先診療科 + ",";
							sW内容=sW内容 + 共変.紹介状[i].N05_紹介先医師 + ",";
							sW内容=sW内容 + 共変.紹介状[i].N06_医師ID + ",";
							// The five free-text columns N07-N11 are escaped; the other twenty
							// columns of the 紹介状 line are written as they stand.
							sW内容=sW内容 + CSV値変換(共変.紹介状[i].N07_主訴) + ",";
							sW内容=sW内容 + CSV値変換(共変.紹介状[i].N08_目的) + ",";
							sW内容=sW内容 + CSV値変換(共変.紹介状[i].N09_経過) + ",";
							sW内容=sW内容 + CSV値変換(共変.紹介状[i].N10_処方) + ",";
							sW内容=sW内容 + CSV値変換(共変.紹介状[i].N11_コメント) + ",";
							sW内容=sW内容 + 共変.紹介状[i].N12_カルテNO + ",";
							sW内容=sW内容 + 共変.紹介状[i].N14_データ変更日時 + ",";
							sW内容=sW内容 + 共変.紹介状[i].N15_データ変更者ID + ",";
							sW内容=sW内容 + 共変.紹介状[i].N16_医師名 + ",";
							sW内容=sW内容 + 共変.紹介状[i].N17_診療科 + ",";
							sW内容=sW内容 + 共変.紹介状[i].N18_患者名 + ",";
							sW内容=sW内容 + 共変.紹介状[i].N19_性別 + ",";
							sW内容=sW内容 + 共変.紹介状[i].N20_生年月日 + ",";
							sW内容=sW内容 + 共変.紹介状[i].N21_血液型 + ",";
							sW内容=sW内容 + 共変.紹介状[i].N22_血液型_Rh + ",";
							sW内容=sW内容 + 共変.紹介状[i].N23_郵便番号 + ",";
							sW内容=sW内容 + 共変.紹介状[i].N24_住所1 + ",";
							sW内容=sW内容 + 共変.紹介状[i].N25_住所2 + ",";
							sW内容=sW内容 + 共変.紹介状[i].N26_電話番号;
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.診断書:
						for (i = 0; i < 共変.診断書.Length; i=i + 1) 
						{
							sW内容="";
							sW内容=sW内容 + 共変.診断書[i].N01_診断書ID + ",";
							sW内容=sW内容 + 共変.診断書[i].N02_患者ID + ",";
							sW内容=sW内容 + 共変.診断書[i].N03_医師ID + ",";
							sW内容=sW内容 + 共変.診断書[i].N04_タイトル + ",";
							// 診断書 and 文書 share the same 19-column layout, with only the content
							// N05 escaped.
							sW内容=sW内容 + CSV値変換(共変.診断書[i].N05_内容) + ",";
							sW内容=sW内容 + 共変.診断書[i].N06_カルテNO + ",";
							sW内容=sW内容 + 共変.診断書[i].N08_データ変更日時 + ",";
							sW内容=sW内容 + 共変.診断書[i].N09_データ変更者ID + ",";
							sW内容=sW内容 + 共変.診断書[i].N10_医師名 + ",";
							sW内容=sW内容 + 共変.診断書[i].N11_診療科 + ",";
							sW内容=sW内容 + 共変.診断書[i].N12_患者名 + ",";
							sW内容=sW内容 + 共変.診断書[i].N13_性別 + ",";
							sW内容=sW内容 + 共変.診断書[i].N14_生年月日 + ",";
							sW内容=sW内容 + 共変.診断書[i].N15_血液型 + ",";
							sW内容=sW内容 + 共変.診断書[i].N16_血液型_Rh + ",";
							sW内容=sW内容 + 共変.診断書[i].N17_郵便番号 + ",";
							sW内容=sW内容 + 共変.診断書[i].N18_住所1 + ",";
							sW内容=sW内容 + 共変.診断書[i].N19_住所2 + ",";
							sW内容=sW内容 + 共変.診断書[i].N20_電話番号;
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.文書:
						for (i = 0; i < 共変.文書.Length; i=i + 1) 
						{
							sW内容="";
							sW内容=sW内容 + 共変.文書[i].N01_文書ID + ",";
							sW内容=sW内容 + 共変.文書[i].N02_患者ID + ",";
							sW内容=sW内容 + 共変.文書[i].N03_医師ID + ",";
							sW内容=sW内容 + 共変.文書[i].N04_タイトル + ",";
							sW内容=sW内容 + CSV値変換(共変.文書[i].N05_内容) + ",";
							sW内容=sW内容 + 共変.文書[i].N06_カルテNO + ",";
							sW内容=sW内容 + 共変.文書[i].N08_データ変更日時 + ",";
							sW内容=sW内容 + 共変.文書[i].N09_データ変更者ID + ",";
							sW内容=sW内容 + 共変.文書[i].N10_医師名 + ",";
							sW内容=sW内容 + 共変.文書[i].N11_診療科 + ",";
							sW内容=sW内容 + 共変.文書[i].N12_患者名 + ",";
							sW内容=sW内容 + 共変.文書[i].N13_性別 + ",";
							sW内容=sW内容 + 共変.文書[i].N14_生年月日 + ",";
							sW内容=sW内容 + 共変.文書[i].N15_血液型 + ",";
							sW内容=sW内容 + 共変.文書[i].N16_血液型_Rh + ",";
							sW内容=sW内容 + 共変.文書[i].N17_郵便番号 + ",";
							sW内容=sW内容 + 共変.文書[i].N18_住所1 + ",";
							sW内容=sW内容 + 共変.文書[i].N19_住所2 + ",";
							sW内容=sW内容 + 共変.文書[i].N20_電話番号;
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.オーダ保険:
						for (i = 0; i < 共変.オーダ保険.Length; i=i + 1) 
						{
							sW内容="";
							// 10 columns, matching the オーダ保険 cases 0-9 in CsvRead.
							sW内容=sW内容 + 共変.オーダ保険[i].N01_グループ番号 + ",";
							sW内容=sW内容 + 共変.オーダ保険[i].N02_健康保険者番号 + ",";
							sW内容=sW内容 + 共変.オーダ保険[i].N03_被保険者記号 + ",";
							sW内容=sW内容 + 共変.オーダ保険[i].N04_被保険者番号 + ",";
							sW内容=sW内容 + 共変.オーダ保険[i].N05_負担者番号 + ",";
							sW内容=sW内容 + 共変.オーダ保険[i].N06_受給者番号 + ",";
							sW内容=sW内容 + 共変.オーダ保険[i].N07_ID + ",";
							sW内容=sW内容 + 共変.オーダ保険[i].N08_uid + ",";
							sW内容=sW内容 + 共変.オーダ保険[i].N09_データ変更日時 + ",";
							sW内容=sW内容 + 共変.オーダ保険[i].N10_データ変更者ID;
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.病名保険:
						for (i = 0; i < 共変.病名保険.Length; i=i + 1) 
						{
							sW内容="";
							sW内容=sW内容 + 共変.病名保険[i].N01_病名ID + ",";
							sW内容=sW内容 + 共変.病名保険[i].N02_健康保険者番号 + ",";
							sW内容=sW内容 + 共変.病名保険[i].N03_被保険者記号 + ",";
							sW内容=sW内容 + 共変.病名保険[i].N04_被保険者番号 + ",";
							sW内容=sW内容 + 共変.病名保険[i].N05_負担者番号 + ",";
							sW内容=sW内容 + 共変.病名保険[i].N06_受給者番号 + ",";
							sW内容=sW内容 + 共変.病名保険[i].N07_データ変更日時 + ",";
							sW内容=sW内容 + 共変.病名保険[i].N08_データ変更者ID;
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.オーダ承認:
						for (i = 0; i < 共変.オーダ承認.Length; i=i + 1) 
						{
							sW内容="";
							// 12 columns, matching the オーダ承認 cases 0-11 in CsvRead.
							sW内容=sW内容 + 共変.オーダ承認[i].N01_グループ番号 + ",";
							sW内容=sW内容 + 共変.オーダ承認[i].N02_診療括り + ",";
							sW内容=sW内容 + 共変.オーダ承認[i].N03_合計請求点数 + ",";
							sW内容=sW内容 + 共変.オーダ承認[i].N04_合計請求額 + ",";
							sW内容=sW内容 + 共変.オーダ承認[i].N05_手技料合計点数 + ",";
							sW内容=sW内容 + 共変.オーダ承認[i].N06_材料料合計点数 + ",";
							sW内容=sW内容 + 共変.オーダ承認[i].N07_薬剤合計点数 + ",";
							sW内容=sW内容 + 共変.オーダ承認[i].N08_名称 + ",";
							sW内容=sW内容 + 共変.オーダ承認[i].N09_請求点数 + ",";
							sW内容=sW内容 + 共変.オーダ承認[i].N10_明細単価 + ",";
							sW内容=sW内容 + 共変.オーダ承認[i].N11_データ変更日時 + ",";
							sW内容=sW内容 + 共変.オーダ承認[i].N12_データ変更者ID;
							sw.WriteLine(sW内容);
						}
						break;

					case enumCsvFile.患者セットORDER:
						for (i = 0; i < 共変.患者セットORDER.Length; i=i + 1) 
						{
							sW内容="";
							sW内容=sW内容 + 共変.患者セットORDER[i].N01_セット名称 + ",";
							sW内容=sW内容 + 共変.患者セットORDER[i].N02_セット表示順;
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.患者セットORDER_詳細:
						for (i = 0; i < 共変.患者セットORDER_詳細.Length; i=i + 1) 
						{
							sW内容="";
							// Same two-part line as セットORDER_詳細: set name first, then the appended
							// order columns.
							sW内容=sW内容 + 共変.患者セットORDER_詳細[i].N01_セット名称 + ",";
							CsvWrite_オーダ設定(共変.患者セットORDER_詳細[i].ORDER,ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
						
					case enumCsvFile.患者情報一覧1:
						for (i = 0; i < 共変.患者情報一覧1.Length; i=i + 1) 
						{
							// The list arrays are written with the same builders as the
							// single-patient arrays, so both kinds of file share one column
							// layout.
							CsvWrite_患者情報1設定(共変.患者情報一覧1[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;

					case enumCsvFile.患者情報一覧2:
						for (i = 0; i < 共変.患者情報一覧2.Length; i=i + 1) 
						{
							CsvWrite_患者情報2設定(共変.患者情報一覧2[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;

					case enumCsvFile.患者属性一覧:
						for (i = 0; i < 共変.患者属性一覧.Length; i=i + 1) 
						{
							CsvWrite_患者属性設定(共変.患者属性一覧[i],ref sW内容);
							sw.WriteLine(sW内容);
						}
						break;
				}
				// Closing flushes the buffered lines; only after this is the file complete.
				sw.Close();
				LogWrite(1,"CsvWrite end");
				iCsvWrite=0;
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvWrite",e.Message);
				// -1 tells the caller the save failed. By this point the file may already be
				// truncated or partly written.
				iCsvWrite=-1;
			}
			return iCsvWrite;
		}

		/// <summary>
		/// Rebuilds Vs内容 from scratch as the 8-column line for one 共構_患者情報1 element. The columns
		/// skip N06-N08 and match cases 0-7 of CsvRead_患者情報1設定. A failure goes to ErrProc and
		/// leaves Vs内容 as far as it got.
		/// </summary>
		public static void CsvWrite_患者情報1設定(共構_患者情報1 VkData, ref string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvWrite_患者情報1設定 start");
				Vs内容="";
				Vs内容=Vs内容 + VkData.N01_患者ID + ",";
				Vs内容=Vs内容 + VkData.N02_名称 + ",";
				Vs内容=Vs内容 + VkData.N03_カナ + ",";
				Vs内容=Vs内容 + VkData.N04_性別 + ",";
				Vs内容=Vs内容 + VkData.N05_生年月日 + ",";
				Vs内容=Vs内容 + VkData.N09_データ変更日時 + ",";
				Vs内容=Vs内容 + VkData.N10_データ変更者ID + ",";
				Vs内容=Vs内容 + VkData.N11_削除フラグ;
				LogWrite(1,"CsvWrite_患者情報1設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvWrite_患者情報1設定",e.Message);
			}
		}
		
		/// <summary>
		/// 6 columns, N01 and N06-N10, matching cases 0-5 of CsvRead_患者情報2設定.
		/// </summary>
		public static void CsvWrite_患者情報2設定(共構_患者情報2 VkData,ref string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvWrite_患者情報2設定 start");
				Vs内容="";
				Vs内容=Vs内容 + VkData.N01_患者ID + ",";
				Vs内容=Vs内容 + VkData.N06_血液型 + ",";
				Vs内容=Vs内容 + VkData.N07_血液型_RH + ",";
				Vs内容=Vs内容 + VkData.N08_妊産婦 + ",";
				Vs内容=Vs内容 + VkData.N09_データ変更日時 + ",";
				Vs内容=Vs内容 + VkData.N10_データ変更者ID;
				LogWrite(1,"CsvWrite_患者情報2設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvWrite_患者情報2設定",e.Message);
			}
		}
		
		/// <summary>
		/// 11 columns. The seven free-text fields N03-N09 go through CSV値変換; the ID, N02 and the
		/// change columns are written as they stand.
		/// </summary>
		public static void CsvWrite_患者属性設定(共構_患者属性 VkData,ref string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvWrite_患者属性設定 start");
				Vs内容="";
				Vs内容=Vs内容 + VkData.N01_患者ID + ",";
				Vs内容=Vs内容 + VkData.N02_栞 + ",";
				Vs内容=Vs内容 + CSV値変換(VkData.N03_禁忌) + ",";
				Vs内容=Vs内容 + CSV値変換(VkData.N04_アレルギー) + ",";
				Vs内容=Vs内容 + CSV値変換(VkData.N05_感染症) + ",";
				Vs内容=Vs内容 + CSV値変換(VkData.N06_既往歴) + ",";
				Vs内容=Vs内容 + CSV値変換(VkData.N07_家族既往歴) + ",";
				Vs内容=Vs内容 + CSV値変換(VkData.N08_喫煙_アルコール) + ",";
				Vs内容=Vs内容 + CSV値変換(VkData.N09_備忘録) + ",";
				Vs内容=Vs内容 + VkData.N10_データ変更日時 + ",";
				Vs内容=Vs内容 + VkData.N11_データ変更者ID;
				LogWrite(1,"CsvWrite_患者属性設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvWrite_患者属性設定",e.Message);
			}
		}
		
		/// <summary>
		/// 27 columns, matching cases 0-26 of CsvRead_カルテ設定. Only the SOAP text N07 is escaped, so
		/// every other column must hold no comma or line break.
		/// </summary>
		public static void CsvWrite_カルテ設定(共構_カルテ VkData,ref string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvWrite_カルテ設定 start");
				Vs内容="";
				Vs内容=Vs内容 + VkData.N01_患者ID + ",";
				Vs内容=Vs内容 + VkData.N02_カルテNO + ",";
				Vs内容=Vs内容 + VkData.N03_修正NO + ",";
				Vs内容=Vs内容 + VkData.N04_受診日 + ",";
				Vs内容=Vs内容 + VkData.N05_診療科 + ",";
				Vs内容=Vs内容 + VkData.N06_医師ID + ",";
				Vs内容=Vs内容 + CSV値変換(VkData.N07_SOAP) + ",";
				Vs内容=Vs内容 + VkData.N11_身長 + ",";
				Vs内容=Vs内容 + VkData.N12_体重 + ",";
				Vs内容=Vs内容 + VkData.N13_BMI + ",";
				Vs内容=Vs内容 + VkData.N14_ORDER診療フラグ + ",";
				Vs内容=Vs内容 + VkData.N15_ORDER薬フラグ + ",";
				Vs内容=Vs内容 + VkData.N16_ORDER注射フラグ + ",";
				Vs内容=Vs内容 + VkData.N17_ORDERその他フラグ + ",";
				Vs内容=Vs内容 + VkData.N18_ORDER検査フラグ + ",";
				Vs内容=Vs内容 + VkData.N20_紹介状フラグ + ",";
				Vs内容=Vs内容 + VkData.N21_検査画像フラグ + ",";
				Vs内容=Vs内容 + VkData.N25_データ変更日時 + ",";
				Vs内容=Vs内容 + VkData.N26_データ変更者ID + ",";
				Vs内容=Vs内容 + VkData.N27_医師名 + ",";
				Vs内容=Vs内容 + VkData.N28_患者名 + ",";
				Vs内容=Vs内容 + VkData.N29_性別 + ",";
				Vs内容=Vs内容 + VkData.N30_生年月日 + ",";
				Vs内容=Vs内容 + VkData.N31_血液型 + ",";
				Vs内容=Vs内容 + VkData.N32_血液型_Rh + ",";
				Vs内容=Vs内容 + VkData.N41_診療状態 + ",";
				Vs内容=Vs内容 + VkData.N42_承認フラグ;
				LogWrite(1,"CsvWrite_カルテ設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvWrite_カルテ設定",e.Message);
			}
		}
		
		/// <summary>
		/// Unlike the other builders, this one does not clear Vs内容. It appends the 31 order columns
		/// to whatever the caller passed, which lets the set writers put the set name in front. A
		/// caller writing a plain order line must clear the string first, as CsvWrite does.
		/// </summary>
		public static void CsvWrite_オーダ設定(共構_オーダ VkData,ref string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvWrite_オーダ設定 start");
				Vs内容=Vs内容 + VkData.N01_患者ID + ",";
				Vs内容=Vs内容 + VkData.N02_カルテNO + ",";
				Vs内容=Vs内容 + VkData.N03_表示順 + ",";
				Vs内容=Vs内容 + VkData.N04_コード + ",";
				Vs内容=Vs内容 + VkData.N05_区分 + ",";
				Vs内容=Vs内容 + VkData.N06_混剤区分番号 + ",";
				Vs内容=Vs内容 + VkData.N07_金額1_現金額 + ",";
				Vs内容=Vs内容 + VkData.N08_定期フラグ + ",";
				Vs内容=Vs内容 + VkData.N09_厚生 + ",";
				Vs内容=Vs内容 + VkData.N10_名称 + ",";
				Vs内容=Vs内容 + VkData.N11_単位_コード + ",";
				Vs内容=Vs内容 + VkData.N12_単位 + ",";
				Vs内容=Vs内容 + VkData.N13_麻毒 + ",";
				Vs内容=Vs内容 + VkData.N14_数量 + ",";
				Vs内容=Vs内容 + VkData.N15_回数 + ",";
				Vs内容=Vs内容 + VkData.N16_用法コード + ",";
				Vs内容=Vs内容 + VkData.N17_用法 + ",";
				Vs内容=Vs内容 + VkData.N18_用法コメント + ",";
				Vs内容=Vs内容 + VkData.N19_コメント + ",";
				Vs内容=Vs内容 + VkData.N20_院内外 + ",";
				Vs内容=Vs内容 + VkData.N21_粉末化 + ",";
				Vs内容=Vs内容 + VkData.N22_混剤 + ",";
				Vs内容=Vs内容 + VkData.N23_保険 + ",";
				Vs内容=Vs内容 + VkData.N24_グループ番号 + ",";
				Vs内容=Vs内容 + VkData.N25_データ変更日時 + ",";
				Vs内容=Vs内容 + VkData.N26_データ変更者ID + ",";
				Vs内容=Vs内容 + VkData.N27_数量フラグ + ",";
				Vs内容=Vs内容 + VkData.N28_上限値 + ",";
				Vs内容=Vs内容 + VkData.N29_下限値 + ",";
				Vs内容=Vs内容 + VkData.N30_包括フラグ + ",";
				Vs内容=Vs内容 + VkData.N31_日数フラグ;
				LogWrite(1,"CsvWrite_オーダ設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvWrite_オーダ設定",e.Message);
			}
		}

		/// <summary>
		/// 38 columns in four blocks (N01-N09, N11-N15, N21-N32, N51-N62), matching cases 0-37 of
		/// CsvRead_マスタ設定. It serves all seven master arrays.
		/// </summary>
		public static void CsvWrite_マスタ設定(共構_マスタ VkData,ref string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvWrite_マスタ設定 start");
				Vs内容="";
				Vs内容=Vs内容 + VkData.N01_コード + ",";
				Vs内容=Vs内容 + VkData.N02_元名称 + ",";
				Vs内容=Vs内容 + VkData.N03_表示名 + ",";
				Vs内容=Vs内容 + VkData.N04_カナ + ",";
				Vs内容=Vs内容 + VkData.N05_単位ORコメント + ",";
				Vs内容=Vs内容 + VkData.N06_点数 + ",";
				Vs内容=Vs内容 + VkData.N07_麻毒 + ",";
				Vs内容=Vs内容 + VkData.N08_剤型 + ",";
				Vs内容=Vs内容 + VkData.N09_経過措置年月日 + ",";
				Vs内容=Vs内容 + VkData.N11_分類名称1 + ",";
				Vs内容=Vs内容 + VkData.N12_分類名称2 + ",";
				Vs内容=Vs内容 + VkData.N13_分類名称3 + ",";
				Vs内容=Vs内容 + VkData.N14_分類名称4 + ",";
				Vs内容=Vs内容 + VkData.N15_分類名称5 + ",";
				Vs内容=Vs内容 + VkData.N21_分類内服 + ",";
				Vs内容=Vs内容 + VkData.N22_分類頓服 + ",";
				Vs内容=Vs内容 + VkData.N23_分類外用 + ",";
				Vs内容=Vs内容 + VkData.N24_分類注射 + ",";
				Vs内容=Vs内容 + VkData.N25_分類画像 + ",";
				Vs内容=Vs内容 + VkData.N26_分類生体 + ",";
				Vs内容=Vs内容 + VkData.N27_分類処置 + ",";
				Vs内容=Vs内容 + VkData.N28_分類リハ + ",";
				Vs内容=Vs内容 + VkData.N29_分類材料 + ",";
				Vs内容=Vs内容 + VkData.N30_分類手技 + ",";
				Vs内容=Vs内容 + VkData.N31_分類指導 + ",";
				Vs内容=Vs内容 + VkData.N32_分類なし + ",";
				Vs内容=Vs内容 + VkData.N51_表示順内服 + ",";
				Vs内容=Vs内容 + VkData.N52_表示順頓服 + ",";
				Vs内容=Vs内容 + VkData.N53_表示順外用 + ",";
				Vs内容=Vs内容 + VkData.N54_表示順注射 + ",";
				Vs内容=Vs内容 + VkData.N55_表示順画像 + ",";
				Vs内容=Vs内容 + VkData.N56_表示順生体 + ",";
				Vs内容=Vs内容 + VkData.N57_表示順処置 + ",";
				Vs内容=Vs内容 + VkData.N58_表示順リハ + ",";
				Vs内容=Vs内容 + VkData.N59_表示順材料 + ",";
				Vs内容=Vs内容 + VkData.N60_表示順手技 + ",";
				Vs内容=Vs内容 + VkData.N61_表示順指導 + ",";
				Vs内容=Vs内容 + VkData.N62_表示順分類なし;
				LogWrite(1,"CsvWrite_マスタ設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvWrite_マスタ設定",e.Message);
			}
		}
		
		/// <summary>
		/// 10 columns, N01-N10 in order, matching cases 0-9 of CsvRead_マスタ診察設定.
		/// </summary>
		public static void CsvWrite_マスタ診察設定(共構_マスタ診察 VkData,ref string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvWrite_マスタ診察設定 start");
				Vs内容="";
				Vs内容=Vs内容 + VkData.N01_コード + ",";
				Vs内容=Vs内容 + VkData.N02_元名称 + ",";
				Vs内容=Vs内容 + VkData.N03_表示名 + ",";
				Vs内容=Vs内容 + VkData.N04_カナ + ",";
				Vs内容=Vs内容 + VkData.N05_点数 + ",";
				Vs内容=Vs内容 + VkData.N06_点数欄集計先識別 + ",";
				Vs内容=Vs内容 + VkData.N07_経過措置年月日 + ",";
				Vs内容=Vs内容 + VkData.N08_初再区分 + ",";
				Vs内容=Vs内容 + VkData.N09_デフォルトフラグ + ",";
				Vs内容=Vs内容 + VkData.N10_老人適用区分;
				LogWrite(1,"CsvWrite_マスタ診察設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvWrite_マスタ診察設定",e.Message);
			}
		}
		
		/// <summary>
		/// Two columns, name and display order, shared by the four 文言 lists and read back by
		/// CsvRead_文言設定.
		/// </summary>
		public static void CsvWrite_文言設定(共構_文言 VkData,ref string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvWrite_文言設定 start");
				Vs内容="";
				Vs内容=Vs内容 + VkData.N01_名称 + ",";
				Vs内容=Vs内容 + VkData.N02_表示順;
				LogWrite(1,"CsvWrite_文言設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvWrite_文言設定",e.Message);
			}
		}
		
		
		/// <summary>
		/// 14 columns: name, SOAP, detail, detail order and ten set values. They match cases 0-13
		/// of CsvRead_文言問診_詳細設定.
		/// </summary>
		public static void CsvWrite_文言問診_詳細設定(共構_文言問診_詳細 VkData,ref string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvWrite_文言問診_詳細設定 start");
				Vs内容="";
				Vs内容=Vs内容 + VkData.N01_名称 + ",";
				Vs内容=Vs内容 + VkData.N02_SOAP + ",";
				Vs内容=Vs内容 + VkData.N03_詳細 + ",";
				Vs内容=Vs内容 + VkData.N04_詳細表示順 + ",";
				Vs内容=Vs内容 + VkData.N05_セット1 + ",";
				Vs内容=Vs内容 + VkData.N06_セット2 + ",";
				Vs内容=Vs内容 + VkData.N07_セット3 + ",";
				Vs内容=Vs内容 + VkData.N08_セット4 + ",";
				Vs内容=Vs内容 + VkData.N09_セット5 + ",";
				Vs内容=Vs内容 + VkData.N10_セット6 + ",";
				Vs内容=Vs内容 + VkData.N11_セット7 + ",";
				Vs内容=Vs内容 + VkData.N12_セット8 + ",";
				Vs内容=Vs内容 + VkData.N13_セット9 + ",";
				Vs内容=Vs内容 + VkData.N14_セット10;
				LogWrite(1,"CsvWrite_文言問診_詳細設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvWrite_文言問診_詳細設定",e.Message);
			}
		}
		
		/// <summary>
		/// Deletes every file in Dir受付 whose name starts with VsKey, compared ordinally and so
		/// case-sensitively, then creates VsfName holding one line with a single space. An empty
		/// VsKey matches every file and clears the folder; an empty VsfName only deletes. VsfName
		/// is used as given and is not joined to Dir受付.
		/// </summary>
		public static void FileWrite名称(string VsKey,string VsfName)
		{
			try 
			{
				LogWrite(1,"FileWrite名称 start");
				string sw_FPath="";
				sw_FPath=共変.環境.Dir受付 + "\\";
				System.IO.DirectoryInfo diF=new System.IO.DirectoryInfo(sw_FPath);
				// A deletion that fails throws and stops the loop. Later matches stay in place and
				// the file creation is skipped.
				foreach (System.IO.FileInfo fleF in diF.GetFiles())
				{
					if (fleF.Name.StartsWith(VsKey, System.StringComparison.Ordinal)) 
					{
						fleF.Delete();
					}
				}
				if (VsfName != "") 
				{
					// FileMode.Create overwrites an existing file, so the result is the same
					// one-line content whether or not the file existed.
					System.IO.Stream sw = System.IO.File.Open(VsfName,System.IO.FileMode.Create,System.IO.FileAccess.Write);
					System.IO.StreamWriter osw=new System.IO.StreamWriter(sw);
					osw.WriteLine(" ");
					osw.Close();
					sw.Close();
				}
				LogWrite(1,"FileWrite名称 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FFileWrite名称",e.Message);
			}
		}
		
		/// <summary>
		/// Replaces the array for ViFileFlg with a new one of ViCnt fresh elements, discarding the
		/// old contents; unlisted codes change nothing. A negative count makes the allocation
		/// throw, which is reported through ErrProc, and the old array stays.
		/// </summary>
		public static void Fileメモリ確保(int ViFileFlg,int ViCnt)
		{
			//メモリ確保 
			try 
			{
				LogWrite(1,"Fileメモリ確保 start");
				int iCnt=ViCnt;
				//array確保
				switch ((enumCsvFile)ViFileFlg)
				{
					case enumCsvFile.厚医薬品:
						共変.厚医=new 共構_厚医薬品[iCnt];
						break;
					case enumCsvFile.厚診療行為:
						共変.厚診=new 共構_厚診療行為[iCnt];
						break;
					case enumCsvFile.厚特定機材:
						共変.厚特=new 共構_厚特定機材[iCnt];
						break;
					case enumCsvFile.厚傷病名:
						共変.厚傷=new 共構_厚傷病名[iCnt];
						break;
					case enumCsvFile.厚修飾語:
						共変.厚修=new 共構_厚修飾語[iCnt];
						break;
					case enumCsvFile.厚単位:
						共変.厚単=new 共構_厚単位[iCnt];
						break;
					case enumCsvFile.元用法:
						共変.元用=new 共構_元用法[iCnt];
						break;
					case enumCsvFile.マスタ医療機関:
						共変.マ医療機関=new 共構_医療機関[iCnt];
						break;
					case enumCsvFile.マスタ利用者:
						共変.マ利用者=new 共構_利用者[iCnt];
						break;
					case enumCsvFile.マスタ医薬品:
						共変.マ医=new 共構_マスタ[iCnt];
						break;
					case enumCsvFile.マスタ診療行為:
						共変.マ診=new 共構_マスタ[iCnt];
						break;
					case enumCsvFile.マスタ特定機材:
						共変.マ特=new 共構_マスタ[iCnt];
						break;
					case enumCsvFile.マスタ傷病名:
						共変.マ傷=new 共構_マスタ[iCnt];
						break;
					case enumCsvFile.マスタ修飾語:
						共変.マ修=new 共構_マスタ[iCnt];
						break;
					case enumCsvFile.マスタ用法:
						共変.マ用=new 共構_マスタ[iCnt];
						break;
					case enumCsvFile.マスタ自費:
						共変.マ自=new 共構_マスタ[iCnt];
						break;
					case enumCsvFile.セットORDER:
						共変.セットORDER=new 共構_セットORDER[iCnt];
						break;
					case enumCsvFile.セットORDER_詳細:
						共変.セットORDER_詳細=new 共構_セットORDER_詳細[iCnt];
						break;
					case enumCsvFile.マスタ診察:
						共変.マ診察=new 共構_マスタ診察[iCnt];
						break;
					case enumCsvFile.文言分類病名:
						共変.文分病=new 共構_文言[iCnt];
						break;
					case enumCsvFile.文言問診時期:
						共変.文問時=new 共構_文言[iCnt];
						break;
					case enumCsvFile.文言問診症状:
						共変.文問症=new 共構_文言[iCnt];
						break;
					case enumCsvFile.文言問診病名:
						共変.文問病=new 共構_文言[iCnt];
						break;
					case enumCsvFile.文言問診症状_詳細:
						共変.文問症_詳細=new 共構_文言問診_詳細[iCnt];
						break;
					case enumCsvFile.文言問診病名_詳細:
						共変.文問病_詳細=new 共構_文言問診_詳細[iCnt];
						break;
					case enumCsvFile.患者情報1:
						共変.患者情報1=new 共構_患者情報1[iCnt];
						break;
					case enumCsvFile.患者情報2:
						共変.患者情報2=new 共構_患者情報2[iCnt];
						break;
					case enumCsvFile.患者連絡先:
						共変.患者連絡先=new 共構_患者連絡先[iCnt];
						break;
					case enumCsvFile.患者属性:
						共変.患者属性=new 共構_患者属性[iCnt];
						break;
					case enumCsvFile.患者保険:
						共変.患者保険=new 共構_患者保険[iCnt];
						break;
					case enumCsvFile.患者保険_公費:
						共変.患者保険_公費=new 共構_患者保険_公費[iCnt];
						break;
					// カルテ履歴 and カルテ share 共構_カルテ, and each 一覧 array shares the element type of its
					// single-patient counterpart. That is why the same builders and setters serve
					// both.
					case enumCsvFile.カルテ履歴:
						共変.カルテ履歴=new 共構_カルテ[iCnt];
						break;
					case enumCsvFile.カルテ:
						共変.カルテ=new 共構_カルテ[iCnt];
						break;
					case enumCsvFile.オーダ:
						共変.オーダ=new 共構_オーダ[iCnt];
						break;
					case enumCsvFile.バイタル:
						共変.バイタル=new 共構_バイタル[iCnt];
						break;
					case enumCsvFile.サマリ:
						共変.サマリ=new 共構_サマリ[iCnt];
						break;
					case enumCsvFile.病名:
						共変.病名=new 共構_病名[iCnt];
						break;
					case enumCsvFile.病名修飾語:
						共変.病名修飾語=new 共構_病名修飾語[iCnt];
						break;
					case enumCsvFile.プロブレム:
						共変.プロブレム=new 共構_プロブレム[iCnt];
						break;
					case enumCsvFile.紹介状:
						共変.紹介状=new 共構_紹介状[iCnt];
						break;
					case enumCsvFile.診断書:
						共変.診断書=new 共構_診断書[iCnt];
						break;
					case enumCsvFile.文書:
						共変.文書=new 共構_文書[iCnt];
						break;
					case enumCsvFile.オーダ保険:
						共変.オーダ保険=new 共構_オーダ保険[iCnt];
						break;
					case enumCsvFile.病名保険:
						共変.病名保険=new 共構_病名保険[iCnt];
						break;
					case enumCsvFile.オーダ承認:
						共変.オーダ承認=new 共構_明細[iCnt];
						break;
					case enumCsvFile.患者セットORDER:
						共変.患者セットORDER=new 共構_セットORDER[iCnt];
						break;
					case enumCsvFile.患者セットORDER_詳細:
						共変.患者セットORDER_詳細=new 共構_セットORDER_詳細[iCnt];
						break;
					case enumCsvFile.患者情報一覧1:
						共変.患者情報一覧1=new 共構_患者情報1[iCnt];
						break;
					case enumCsvFile.患者情報一覧2:
						共変.患者情報一覧2=new 共構_患者情報2[iCnt];
						break;
					case enumCsvFile.患者属性一覧:
						共変.患者属性一覧=new 共構_患者属性[iCnt];
						break;
					// 受付 and 排他 can be sized here, but CsvRead's parse switch has no column
					// mapping for them.
					case enumCsvFile.受付:
						共変.受付一覧=new 共構_受付[iCnt];
						break;
					case enumCsvFile.排他:
						共変.排他一覧=new 共構_排他[iCnt];
						break;
					default:
						break;
				}
				LogWrite(1,"Fileメモリ確保 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FFileメモリ確保",e.Message);
			}
		}
		
		/// <summary>
		/// Loads the file for ViFileFlg into its array. The three list flags go to 共通DB.検索 instead,
		/// and in XML mode all but the 厚/元 sources and two 文言 lists go to 共通XML.ReadWrite with mode
		/// 1. Otherwise the file is read twice: once to count lines and size the array, once to
		/// split each line and hand each column, by index, to its setter. The unit and 文言分類病名
		/// lookups in 共定 are rebuilt afterwards.
		/// </summary>
		public static void CsvRead(int ViFileFlg)
		{
			try 
			{
				int idata=0;
				int i;
				int iW_data;
				int iW_DataP;
				string sW_dataName="";
				string sW_fName;
				string sW_Buff="";
				string sW_str="";
				// Scratch list for the unit names collected at the end. Its 999 slots match the
				// 0-998 code range scanned there.
				string[] sW_AccessKey=new string[999];
				LogWrite(1,"CsvRead start");
				// The three list flags are loaded through 共通DB.検索 and never from a file here.
				if (ViFileFlg == (int)enumCsvFile.患者情報一覧1 | ViFileFlg == (int)enumCsvFile.患者情報一覧2 | ViFileFlg == (int)enumCsvFile.患者属性一覧) 
				{
					共通DB.検索(ViFileFlg,false);
					return;
				}
				// In XML mode the 厚/元 sources and the 分類病名 and 問診時期 wording lists still come from
				// their files. Every other flag is handed to 共通XML.ReadWrite, and the method
				// returns.
				if (共変.環境.データ形式 == "XML") 
				{
					switch ((enumCsvFile)ViFileFlg) 
					{
						case enumCsvFile.厚医薬品:
						case enumCsvFile.厚診療行為:
						case enumCsvFile.厚特定機材:
						case enumCsvFile.厚傷病名:
						case enumCsvFile.厚修飾語:
						case enumCsvFile.厚単位:
						case enumCsvFile.元用法:
						case enumCsvFile.文言分類病名:
						case enumCsvFile.文言問診時期:
							break;
						default:
							共通XML.ReadWrite(ViFileFlg,1);
							return;
					}
				}
				
				// Mode 1 allows the personal-to-共通 fallback for master, set and wording files.
				Csv名取得(ViFileFlg,out sW_fName, 1);
				
				LogWrite(1,"CsvRead FileName=" + sW_fName);
				// A missing file counts as zero rows. The array is still replaced by an empty one,
				// and the method returns before any lookup is rebuilt.
				if (!System.IO.File.Exists(sW_fName)) 
				{
					idata=0;
				}
				else 
				{
					//最大data数を取得
					System.IO.StreamReader sr = new System.IO.StreamReader(sW_fName, System.Text.Encoding.Default);
					idata=0;
					while (sr.Peek() != -1) 
					{
						sr.ReadLine();
						idata=idata + 1;
					}
					sr.Close();
				}
				
				// Called even for zero rows, so a missing file replaces any previous contents with
				// an empty array.
				Fileメモリ確保(ViFileFlg,idata);
				
				// Fileの内容をarrayに設定
				if (idata > 0) 
				{
					// The second pass reopens the file from the start. idata now counts the
					// element being filled, and i the column within the line.
					System.IO.StreamReader sr = new System.IO.StreamReader(sW_fName, System.Text.Encoding.Default);
					idata=0;
					i=0;
					while (sr.Peek() != -1) 
					{
						sW_dataName="";
						sW_dataName=sr.ReadLine();
						sW_Buff="";
						iW_data=0;
						
						iW_DataP=0;
						// Splits one line on commas, with no quoting rules. For "a,b": the first
						// step finds the comma at 1, takes "a" and moves iW_DataP to 2. The second
						// finds no comma in "b", takes it and sets iW_data to 4, past the line
						// length, which ends the loop. A trailing comma yields a final empty
						// column, so "a," gives "a" and "".
						while(true)
						{
							// sW_str is the rest of the line after the last comma consumed. When a
							// comma is found, iW_data is an offset within sW_str, not within the
							// whole line.
							sW_str=sW_dataName.Substring(iW_DataP,sW_dataName.Length - iW_DataP);

							// ","の位置を取得
							iW_data=sW_str.IndexOf(",");
							if (iW_data >= 0) 
							{
								sW_Buff=sW_str.Substring(0,iW_data);
								iW_DataP=iW_DataP + iW_data;
								iW_DataP=iW_DataP + 1;
							}
							else 
							{
								// No comma is left, so the rest is the last column. iW_data is
								// pushed past the line length so the end check stops the loop.
								sW_Buff=sW_str;
								iW_data=sW_dataName.Length + 1;
							}
							// Every column is restored from the control-character escaping,
							// whichever columns CsvWrite escaped.
							sW_Buff=CSV値復元(sW_Buff);
							// An empty line gives no column and does not advance i, but its
							// element index is still used up.
							if (sW_dataName != "") 
							{
								switch ((enumCsvFile)ViFileFlg) 
								{
									case enumCsvFile.厚医薬品:
										// "で囲まれている項目
										sW_Buff=sW_Buff.Substring(1,sW_Buff.Length - 2);
										// i is the zero-based column index. 厚医薬品 maps 34 columns;
										// any column past the last case falls to default and is
										// dropped.
										switch (i)
										{
											case 0:
												共変.厚医[idata].N01_変更区分=sW_Buff;
												break;
											case 1:
												共変.厚医[idata].N02_ﾏｽﾀｰ種別=sW_Buff;
												break;
											case 2:
												共変.厚医[idata].N03_医薬品ｺｰﾄﾞ=sW_Buff;
												break;
											case 3:
												共変.厚医[idata].N04_医薬品名_漢字有効桁数=sW_Buff;
												break;
											case 4:
												共変.厚医[idata].N05_医薬品名_漢字名称=sW_Buff;
												break;
											case 5:
												共変.厚医[idata].N06_医薬品名_ｶﾅ有効桁数=sW_Buff;
												break;
											case 6:
												共変.厚医[idata].N07_医薬品名_ｶﾅ名称=sW_Buff;
												break;
											case 7:
												共変.厚医[idata].N08_単位_ｺｰﾄﾞ=sW_Buff;
												break;
											case 8:
												共変.厚医[idata].N09_単位_漢字有効桁数=sW_Buff;
												break;
											case 9:
												共変.厚医[idata].N10_単位_漢字名称=sW_Buff;
												break;
											case 10:
												共変.厚医[idata].N11_金額1_金額種別=sW_Buff;
												break;
											case 11:
												共変.厚医[idata].N12_金額1_現金額=sW_Buff;
												break;
											case 12:
												共変.厚医[idata].N13_予備2=sW_Buff;
												break;
											case 13:
												共変.厚医[idata].N14_麻毒区分=sW_Buff;
												break;
											case 14:
												共変.厚医[idata].N15_神経破壊剤=sW_Buff;
												break;
											case 15:
												共変.厚医[idata].N16_生物学的製剤=sW_Buff;
												break;
											case 16:
												共変.厚医[idata].N17_後発品=sW_Buff;
												break;
											case 17:
												共変.厚医[idata].N18_予備4=sW_Buff;
												break;
											case 18:
												共変.厚医[idata].N19_予備5=sW_Buff;
												break;
											case 19:
												共変.厚医[idata].N20_造影補助剤=sW_Buff;
												break;
											case 20:
												共変.厚医[idata].N21_注射容量=sW_Buff;
												break;
											case 21:
												共変.厚医[idata].N22_収載方式等識別=sW_Buff;
												break;
											case 22:
												共変.厚医[idata].N23_商品名等関連=sW_Buff;
												break;
											case 23:
												共変.厚医[idata].N24_金額2_金額種別=sW_Buff;
												break;
											case 24:
												共変.厚医[idata].N25_金額2_旧金額=sW_Buff;
												break;
											case 25:
												共変.厚医[idata].N26_漢字名称変更区分=sW_Buff;
												break;
											case 26:
												共変.厚医[idata].N27_ｶﾅ名称変更区分=sW_Buff;
												break;
											case 27:
												共変.厚医[idata].N28_剤型=sW_Buff;
												break;
											case 28:
												共変.厚医[idata].N29_予備=sW_Buff;
												break;
											case 29:
												共変.厚医[idata].N30_変更年月日=sW_Buff;
												break;
											case 30:
												共変.厚医[idata].N31_廃止年月日=sW_Buff;
												break;
											case 31:
												共変.厚医[idata].N32_薬価基準ｺｰﾄﾞ=sW_Buff;
												break;
											case 32:
												共変.厚医[idata].N33_予備6=sW_Buff;
												break;
											case 33:
												共変.厚医[idata].N34_経過措置年月日=sW_Buff;
												break;
											default:
												break;
										}
										break;
									// 厚診療行為 maps 112 columns, 0-111, to fields N001-N112 in file
									// order.
									case enumCsvFile.厚診療行為:
										sW_Buff=sW_Buff.Substring(1,sW_Buff.Length - 2);
										switch (i)
										{
											case 0:
												共変.厚診[idata].N001_変更区分=sW_Buff;
												break;
											case 1:
												共変.厚診[idata].N002_ﾏｽﾀｰ種別=sW_Buff;
												break;
											case 2:
												共変.厚診[idata].N003_診療行為ｺｰﾄﾞ=sW_Buff;
												break;
											case 3:
												共変.厚診[idata].N004_診療行為略称名称_漢字有効桁数=sW_Buff;
												break;
											case 4:
												共変.厚診[idata].N005_診療行為略称名称_漢字名称=sW_Buff;
												break;
											case 5:
												共変.厚診[idata].N006_診療行為略称名称_ｶﾅ有効桁数=sW_Buff;
												break;
											case 6:
												共変.厚診[idata].N007_診療行為略称名称_ｶﾅ名称=sW_Buff;
												break;
											case 7:
												共変.厚診[idata].N008_ﾃﾞｰﾀ規格ｺｰﾄﾞ=sW_Buff;
												break;
											case 8:
												共変.厚診[idata].N009_ﾃﾞｰﾀ規格名_漢字有効桁数=sW_Buff;
												break;
											case 9:
												共変.厚診[idata].N010_ﾃﾞｰﾀ規格_漢字名称=sW_Buff;
												break;
											case 10:
												共変.厚診[idata].N011_点数_点数識別=sW_Buff;
												break;
											case 11:
												共変.厚診[idata].N012_点数_現点数=sW_Buff;
												break;
											case 12:
												共変.厚診[idata].N013_入外適用区分=sW_Buff;
												break;
											case 13:
												共変.厚診[idata].N014_老人適用区分=sW_Buff;
												break;
											case 14:
												共変.厚診[idata].N015_点数欄集計先識別_入院外=sW_Buff;
												break;
											case 15:
												共変.厚診[idata].N016_包括対象検査=sW_Buff;
												break;
											case 16:
												共変.厚診[idata].N017_往診区分=sW_Buff;
												break;
											case 17:
												共変.厚診[idata].N018_調剤報酬識別=sW_Buff;
												break;
											case 18:
												共変.厚診[idata].N019_病院診療所区分=sW_Buff;
												break;
											case 19:
												共変.厚診[idata].N020_予備1=sW_Buff;
												break;
											case 20:
												共変.厚診[idata].N021_予備2=sW_Buff;
												break;
											case 21:
												共変.厚診[idata].N022_看護加算=sW_Buff;
												break;
											case 22:
												共変.厚診[idata].N023_予備3=sW_Buff;
												break;
											case 23:
												共変.厚診[idata].N024_入院基本料加算区分=sW_Buff;
												break;
											case 24:
												共変.厚診[idata].N025_傷病名関連区分=sW_Buff;
												break;
											case 25:
												共変.厚診[idata].N026_指導管理料=sW_Buff;
												break;
											case 26:
												共変.厚診[idata].N027_実日数=sW_Buff;
												break;
											case 27:
												共変.厚診[idata].N028_日数回数=sW_Buff;
												break;
											case 28:
												共変.厚診[idata].N029_医薬品関連区分=sW_Buff;
												break;
											case 29:
												共変.厚診[idata].N030_きざみ値_計算識別=sW_Buff;
												break;
											case 30:
												共変.厚診[idata].N031_きざみ値_下限値=sW_Buff;
												break;
											case 31:
												共変.厚診[idata].N032_きざみ値_上限値=sW_Buff;
												break;
											case 32:
												共変.厚診[idata].N033_きざみ値_きざみ値=sW_Buff;
												break;
											case 33:
												共変.厚診[idata].N034_きざみ値_きざみ点数=sW_Buff;
												break;
											case 34:
												共変.厚診[idata].N035_きざみ値_上下限ｴﾗｰ処理=sW_Buff;
												break;
											case 35:
												共変.厚診[idata].N036_上限回数_上限回数=sW_Buff;
												break;
											case 36:
												共変.厚診[idata].N037_上限回数_上限回数ｴﾗｰ処理=sW_Buff;
												break;
											case 37:
												共変.厚診[idata].N038_注加算ｺｰﾄﾞ_ｺｰﾄﾞ=sW_Buff;
												break;
											case 38:
												共変.厚診[idata].N039_注加算ｺｰﾄﾞ_通番=sW_Buff;
												break;
											case 39:
												共変.厚診[idata].N040_通則年齢=sW_Buff;
												break;
											case 40:
												共変.厚診[idata].N041_上下限年齢_下限年齢=sW_Buff;
												break;
											case 41:
												共変.厚診[idata].N042_上下限年齢_上限年齢=sW_Buff;
												break;
											case 42:
												共変.厚診[idata].N043_時間加算区分=sW_Buff;
												break;
											case 43:
												共変.厚診[idata].N044_基準不適合逓減区分=sW_Buff;
												break;
											case 44:
												共変.厚診[idata].N045_基準不適合逓減対象施設基準=sW_Buff;
												break;
											case 45:
												共変.厚診[idata].N046_予備7=sW_Buff;
												break;
											case 46:
												共変.厚診[idata].N047_予備8=sW_Buff;
												break;
											case 47:
												共変.厚診[idata].N048_予備9=sW_Buff;
												break;
											case 48:
												共変.厚診[idata].N049_歯科麻酔手技=sW_Buff;
												break;
											case 49:
												共変.厚診[idata].N050_検査等実施判断区分=sW_Buff;
												break;
											case 50:
												共変.厚診[idata].N051_検査等実施判断ｸﾞﾙｰﾌﾟ区分=sW_Buff;
												break;
											case 51:
												共変.厚診[idata].N052_逓減対象区分=sW_Buff;
												break;
											case 52:
												共変.厚診[idata].N053_脊髄誘発電位測定=sW_Buff;
												break;
											case 53:
												共変.厚診[idata].N054_頚部郭清術=sW_Buff;
												break;
											case 54:
												共変.厚診[idata].N055_自動縫合器=sW_Buff;
												break;
											case 55:
												共変.厚診[idata].N056_外来管理加算区分=sW_Buff;
												break;
											case 56:
												共変.厚診[idata].N057_点数_点数識別=sW_Buff;
												break;
											case 57:
												共変.厚診[idata].N058_点数_旧点数=sW_Buff;
												break;
											case 58:
												共変.厚診[idata].N059_漢字名称変更区分=sW_Buff;
												break;
											case 59:
												共変.厚診[idata].N060_ｶﾅ名称変更区分=sW_Buff;
												break;
											case 60:
												共変.厚診[idata].N061_検体検査ｺﾒﾝﾄ=sW_Buff;
												break;
											case 61:
												共変.厚診[idata].N062_通則加算対象外区分=sW_Buff;
												break;
											case 62:
												共変.厚診[idata].N063_包括逓減区分=sW_Buff;
												break;
											case 63:
												共変.厚診[idata].N064_超音波内視鏡加算=sW_Buff;
												break;
											case 64:
												共変.厚診[idata].N065_入院基本料区分=sW_Buff;
												break;
											case 65:
												共変.厚診[idata].N066_点数欄集計先識別_入院=sW_Buff;
												break;
											case 66:
												共変.厚診[idata].N067_自動吻合器=sW_Buff;
												break;
											case 67:
												共変.厚診[idata].N068_告示等識別区分1=sW_Buff;
												break;
											case 68:
												共変.厚診[idata].N069_告示等識別区分2=sW_Buff;
												break;
											case 69:
												共変.厚診[idata].N070_地域加算=sW_Buff;
												break;
											case 70:
												共変.厚診[idata].N071_病床数区分=sW_Buff;
												break;
											case 71:
												共変.厚診[idata].N072_施設基準ｺｰﾄﾞ1=sW_Buff;
												break;
											case 72:
												共変.厚診[idata].N073_施設基準ｺｰﾄﾞ2=sW_Buff;
												break;
											case 73:
												共変.厚診[idata].N074_施設基準ｺｰﾄﾞ3=sW_Buff;
												break;
											case 74:
												共変.厚診[idata].N075_施設基準ｺｰﾄﾞ4=sW_Buff;
												break;
											case 75:
												共変.厚診[idata].N076_施設基準ｺｰﾄﾞ5=sW_Buff;
												break;
											case 76:
												共変.厚診[idata].N077_施設基準ｺｰﾄﾞ6=sW_Buff;
												break;
											case 77:
												共変.厚診[idata].N078_施設基準ｺｰﾄﾞ7=sW_Buff;
												break;
											case 78:
												共変.厚診[idata].N079_施設基準ｺｰﾄﾞ8=sW_Buff;
												break;
											case 79:
												共変.厚診[idata].N080_施設基準ｺｰﾄﾞ9=sW_Buff;
												break;
											case 80:
												共変.厚診[idata].N081_施設基準ｺｰﾄﾞ10=sW_Buff;
												break;
											case 81:
												共変.厚診[idata].N082_超音波凝固切開装置加算=sW_Buff;
												break;
											case 82:
												共変.厚診[idata].N083_短期滞在手術=sW_Buff;
												break;
											case 83:
												共変.厚診[idata].N084_予備6=sW_Buff;
												break;
											case 84:
												共変.厚診[idata].N085_ｺｰﾄﾞ表用番号_ｱﾙﾌｧﾍﾞｯﾄ部=sW_Buff;
												break;
											case 85:
												共変.厚診[idata].N086_通知等識別区分=sW_Buff;
												break;
											case 86:
												共変.厚診[idata].N087_変更年月日=sW_Buff;
												break;
											case 87:
												共変.厚診[idata].N088_廃止年月日=sW_Buff;
												break;
											case 88:
												共変.厚診[idata].N089_公表順序番号=sW_Buff;
												break;
											case 89:
												共変.厚診[idata].N090_ｺｰﾄﾞ表用番号_非ｱﾙﾌｧﾍﾞｯﾄ部_章=sW_Buff;
												break;
											case 90:
												共変.厚診[idata].N091_ｺｰﾄﾞ表用番号_非ｱﾙﾌｧﾍﾞｯﾄ部_部=sW_Buff;
												break;
											case 91:
												共変.厚診[idata].N092_ｺｰﾄﾞ表用番号_非ｱﾙﾌｧﾍﾞｯﾄ部_区分番号=sW_Buff;
												break;
											case 92:
												共変.厚診[idata].N093_ｺｰﾄﾞ表用番号_非ｱﾙﾌｧﾍﾞｯﾄ部_枝番=sW_Buff;
												break;
											case 93:
												共変.厚診[idata].N094_ｺｰﾄﾞ表用番号_非ｱﾙﾌｧﾍﾞｯﾄ部_項番=sW_Buff;
												break;
											case 94:
												共変.厚診[idata].N095_告示通知関連番号_ｱﾙﾌｧﾍﾞｯﾄ部=sW_Buff;
												break;
											case 95:
												共変.厚診[idata].N096_告示通知関連番号_区分番号=sW_Buff;
												break;
											case 96:
												共変.厚診[idata].N097_告示通知関連番号_枝番=sW_Buff;
												break;
											case 97:
												共変.厚診[idata].N098_告示通知関連番号_項番=sW_Buff;
												break;
											case 98:
												共変.厚診[idata].N099_告示通知関連番号_その他=sW_Buff;
												break;
											case 99:
												共変.厚診[idata].N100_年齢加算1_下限年齢=sW_Buff;
												break;
											case 100:
												共変.厚診[idata].N101_年齢加算1_上限年齢=sW_Buff;
												break;
											case 101:
												共変.厚診[idata].N102_年齢加算1_注加算診療行為ｺｰﾄﾞ=sW_Buff;
												break;
											case 102:
												共変.厚診[idata].N103_年齢加算2_下限年齢=sW_Buff;
												break;
											case 103:
												共変.厚診[idata].N104_年齢加算2_上限年齢=sW_Buff;
												break;
											case 104:
												共変.厚診[idata].N105_年齢加算2_注加算診療行為ｺｰﾄﾞ=sW_Buff;
												break;
											case 105:
												共変.厚診[idata].N106_年齢加算3_下限年齢=sW_Buff;
												break;
											case 106:
												共変.厚診[idata].N107_年齢加算3_上限年齢=sW_Buff;
												break;
											case 107:
												共変.厚診[idata].N108_年齢加算3_注加算診療行為ｺｰﾄﾞ=sW_Buff;
												break;
											case 108:
												共変.厚診[idata].N109_年齢加算4_下限年齢=sW_Buff;
												break;
											case 109:
												共変.厚診[idata].N110_年齢加算4_上限年齢=sW_Buff;
												break;
											case 110:
												共変.厚診[idata].N111_年齢加算4_注加算診療行為ｺｰﾄﾞ=sW_Buff;
												break;
											case 111:
												共変.厚診[idata].N112_異動関連=sW_Buff;
												break;
											default:
												break;
										}
										break;
									// 厚特定機材 maps 27 columns, 0-26, in file order.
									case enumCsvFile.厚特定機材:
										sW_Buff=sW_Buff.Substring(1,sW_Buff.Length - 2);
										switch (i)
										{
											case 0:
												共変.厚特[idata].N01_変更区分=sW_Buff;
												break;
											case 1:
												共変.厚特[idata].N02_ﾏｽﾀｰ種別=sW_Buff;
												break;
											case 2:
												共変.厚特[idata].N03_特定器材ｺｰﾄﾞ=sW_Buff;
												break;
											case 3:
												共変.厚特[idata].N04_特定器材名_漢字有効桁数=sW_Buff;
												break;
											case 4:
												共変.厚特[idata].N05_特定器材名_漢字名称=sW_Buff;
												break;
											case 5:
												共変.厚特[idata].N06_特定器材名_ｶﾅ有効桁数=sW_Buff;
												break;
											case 6:
												共変.厚特[idata].N07_特定器材名_ｶﾅ名称=sW_Buff;
												break;
											case 7:
												共変.厚特[idata].N08_単位_ｺｰﾄﾞ=sW_Buff;
												break;
											case 8:
												共変.厚特[idata].N09_単位_漢字有効桁数=sW_Buff;
												break;
											case 9:
												共変.厚特[idata].N10_単位_漢字名称=sW_Buff;
												break;
											case 10:
												共変.厚特[idata].N11_金額1_金額種別=sW_Buff;
												break;
											case 11:
												共変.厚特[idata].N12_金額1_現金額=sW_Buff;
												break;
											case 12:
												共変.厚特[idata].N13_名称使用識別=sW_Buff;
												break;
											case 13:
												共変.厚特[idata].N14_年齢加算区分=sW_Buff;
												break;
											case 14:
												共変.厚特[idata].N15_上下限年齢_下限年齢=sW_Buff;
												break;
											case 15:
												共変.厚特[idata].N16_上下限年齢_上限年齢=sW_Buff;
												break;
											case 16:
												共変.厚特[idata].N17_金額2_金額種別=sW_Buff;
												break;
											case 17:
												共変.厚特[idata].N18_金額2_旧金額=sW_Buff;
												break;
											case 18:
												共変.厚特[idata].N19_漢字名称変更区分=sW_Buff;
												break;
											case 19:
												共変.厚特[idata].N20_ｶﾅ名称変更区分=sW_Buff;
												break;
											case 20:
												共変.厚特[idata].N21_酸素等区分=sW_Buff;
												break;
											case 21:
												共変.厚特[idata].N22_特定器材種別1=sW_Buff;
												break;
											case 22:
												共変.厚特[idata].N23_特定器材種別2=sW_Buff;
												break;
											case 23:
												共変.厚特[idata].N24_上限点数=sW_Buff;
												break;
											case 24:
												共変.厚特[idata].N25_予備1=sW_Buff;
												break;
											case 25:
												共変.厚特[idata].N26_公表順序番号=sW_Buff;
												break;
											case 26:
												共変.厚特[idata].N27_予備2=sW_Buff;
												break;
											default:
												break;
										}
										break;
									// 厚傷病名 maps 28 columns, 0-27, in file order.
									case enumCsvFile.厚傷病名:
										sW_Buff=sW_Buff.Substring(1,sW_Buff.Length - 2);
										switch (i)
										{
											case 0:
												共変.厚傷[idata].N01_変更区分=sW_Buff;
												break;
											case 1:
												共変.厚傷[idata].N02_ﾏｽﾀｰ種別=sW_Buff;
												break;
											case 2:
												共変.厚傷[idata].N03_傷病名ｺｰﾄﾞ=sW_Buff;
												break;
											case 3:
												共変.厚傷[idata].N04_移行先ｺｰﾄﾞ=sW_Buff;
												break;
											case 4:
												共変.厚傷[idata].N05_傷病名称_基本名称桁数=sW_Buff;
												break;
											case 5:
												共変.厚傷[idata].N06_傷病名称_基本名称=sW_Buff;
												break;
											case 6:
												共変.厚傷[idata].N07_傷病名称_省略名称桁数=sW_Buff;
												break;
											case 7:
												共変.厚傷[idata].N08_傷病名称_省略名称=sW_Buff;
												break;
											case 8:
												共変.厚傷[idata].N09_傷病名称_ｶﾅ名称桁数=sW_Buff;
												break;
											case 9:
												共変.厚傷[idata].N10_傷病名称_ｶﾅ名称=sW_Buff;
												break;
											case 10:
												共変.厚傷[idata].N11_病名管理番号=sW_Buff;
												break;
											case 11:
												共変.厚傷[idata].N12_採択区分=sW_Buff;
												break;
											case 12:
												共変.厚傷[idata].N13_病名交換用ｺｰﾄﾞ=sW_Buff;
												break;
											case 13:
												共変.厚傷[idata].N14_ICD10=sW_Buff;
												break;
											case 14:
												共変.厚傷[idata].N15_単独使用禁止区分=sW_Buff;
												break;
											case 15:
												共変.厚傷[idata].N16_保険請求外区分=sW_Buff;
												break;
											case 16:
												共変.厚傷[idata].N17_特定疾患等対象区分=sW_Buff;
												break;
											case 17:
												共変.厚傷[idata].N18_収載年月日=sW_Buff;
												break;
											case 18:
												共変.厚傷[idata].N19_変更年月日=sW_Buff;
												break;
											case 19:
												共変.厚傷[idata].N20_廃止年月日=sW_Buff;
												break;
											case 20:
												共変.厚傷[idata].N21_変更情報_ｶﾅ名称=sW_Buff;
												break;
											case 21:
												共変.厚傷[idata].N22_変更情報_採択区分=sW_Buff;
												break;
											case 22:
												共変.厚傷[idata].N23_変更情報_病名交換用ｺｰﾄﾞ=sW_Buff;
												break;
											case 23:
												共変.厚傷[idata].N24_変更情報_ICD10=sW_Buff;
												break;
											case 24:
												共変.厚傷[idata].N25_変更情報_単独使用禁止区分=sW_Buff;
												break;
											case 25:
												共変.厚傷[idata].N26_変更情報_保険請求外区分=sW_Buff;
												break;
											case 26:
												共変.厚傷[idata].N27_変更情報_特定疾患等区分=sW_Buff;
												break;
											case 27:
												共変.厚傷[idata].N28_移行先病名管理番号=sW_Buff;
												break;
											default:
												break;
										}
										break;
									// 厚修飾語 maps 19 columns, 0-18, in file order.
									case enumCsvFile.厚修飾語:
										sW_Buff=sW_Buff.Substring(1,sW_Buff.Length - 2);
										switch (i)
										{
											case 0:
												共変.厚修[idata].N01_変更区分=sW_Buff;
												break;
											case 1:
												共変.厚修[idata].N02_ﾏｽﾀｰ種別=sW_Buff;
												break;
											case 2:
												共変.厚修[idata].N03_修飾語ｺｰﾄﾞ=sW_Buff;
												break;
											case 3:
												共変.厚修[idata].N04_予備1=sW_Buff;
												break;
											case 4:
												共変.厚修[idata].N05_予備2=sW_Buff;
												break;
											case 5:
												共変.厚修[idata].N06_修飾語名称_漢字有効桁数=sW_Buff;
												break;
											case 6:
												共変.厚修[idata].N07_修飾語名称_漢字名称=sW_Buff;
												break;
											case 7:
												共変.厚修[idata].N08_予備3=sW_Buff;
												break;
											case 8:
												共変.厚修[idata].N09_修飾語名称_ｶﾅ有効桁数=sW_Buff;
												break;
											case 9:
												共変.厚修[idata].N10_修飾語名称_ｶﾅ名称=sW_Buff;
												break;
											case 10:
												共変.厚修[idata].N11_予備4=sW_Buff;
												break;
											case 11:
												共変.厚修[idata].N12_漢字名称変更区分=sW_Buff;
												break;
											case 12:
												共変.厚修[idata].N13_ｶﾅ名称変更区分=sW_Buff;
												break;
											case 13:
												共変.厚修[idata].N14_収載年月日=sW_Buff;
												break;
											case 14:
												共変.厚修[idata].N15_変更年月日=sW_Buff;
												break;
											case 15:
												共変.厚修[idata].N16_廃止年月日=sW_Buff;
												break;
											case 16:
												共変.厚修[idata].N17_修飾語管理番号=sW_Buff;
												break;
											case 17:
												共変.厚修[idata].N18_修飾語交換用コード=sW_Buff;
												break;
											case 18:
												共変.厚修[idata].N19_修飾語区分=sW_Buff;
												break;
											default:
												break;
										}
										break;
									// 元用法 and 厚単位 columns are taken as they stand, with no
									// stripping of the first and last character.
									case enumCsvFile.元用法:
										switch (i)
										{
											case 0:
												共変.元用[idata].N01_コード=sW_Buff;
												break;
											case 1:
												共変.元用[idata].N02_用法=sW_Buff;
												break;
											case 2:
												共変.元用[idata].N03_カナ=sW_Buff;
												break;
											default:
												break;
										}
										break;
									case enumCsvFile.厚単位:
										switch (i)
										{
											case 0:
												共変.厚単[idata].N00_コード=sW_Buff;
												break;
											case 1:
												共変.厚単[idata].N01_名称=sW_Buff;
												break;
											default:
												break;
										}
										break;
									// 13 columns in the order CsvWrite writes the マスタ医療機関 line.
									case enumCsvFile.マスタ医療機関:
										switch (i)
										{
											case 0:
												共変.マ医療機関[idata].N01_医療機関名1=sW_Buff;
												break;
											case 1:
												共変.マ医療機関[idata].N02_医療機関名2=sW_Buff;
												break;
											case 2:
												共変.マ医療機関[idata].N03_郵便番号=sW_Buff;
												break;
											case 3:
												共変.マ医療機関[idata].N04_住所1=sW_Buff;
												break;
											case 4:
												共変.マ医療機関[idata].N05_住所2=sW_Buff;
												break;
											case 5:
												共変.マ医療機関[idata].N06_電話番号=sW_Buff;
												break;
											case 6:
												共変.マ医療機関[idata].N07_FAX=sW_Buff;
												break;
											case 7:
												共変.マ医療機関[idata].N08_EMAIL=sW_Buff;
												break;
											case 8:
												共変.マ医療機関[idata].N09_URL=sW_Buff;
												break;
											case 9:
												共変.マ医療機関[idata].N10_診療所病院区分=sW_Buff;
												break;
											case 10:
												共変.マ医療機関[idata].N11_院内外区分=sW_Buff;
												break;
											case 11:
												共変.マ医療機関[idata].N12_施設ID区分=sW_Buff;
												break;
											case 12:
												共変.マ医療機関[idata].N13_施設ID=sW_Buff;
												break;
											default:
												break;
										}
										break;
									// Columns 0-6 are the user fields and 7-20 the screen
									// permissions, in the same order CsvWrite writes them.
									case enumCsvFile.マスタ利用者:
										switch (i)
										{
											case 0:
												共変.マ利用者[idata].N01_コード=sW_Buff;
												break;
											case 1:
												共変.マ利用者[idata].N02_所属科=sW_Buff;
												break;
											case 2:
												共変.マ利用者[idata].N03_名称=sW_Buff;
												break;
											case 3:
												共変.マ利用者[idata].N04_カナ=sW_Buff;
												break;
											case 4:
												共変.マ利用者[idata].N05_職種=sW_Buff;
												break;
											case 5:
												共変.マ利用者[idata].N06_パスワード=sW_Buff;
												break;
											case 6:
												共変.マ利用者[idata].N07_麻薬免許番号=sW_Buff;
												break;
											case 7:
												共変.マ利用者[idata].画面利用権限.N01_患者登録=sW_Buff;
												break;
											case 8:
												共変.マ利用者[idata].画面利用権限.N02_患者一覧=sW_Buff;
												break;
											case 9:
												共変.マ利用者[idata].画面利用権限.N03_診療_問診_診療図=sW_Buff;
												break;
											case 10:
												共変.マ利用者[idata].画面利用権限.N04_オーダ=sW_Buff;
												break;
											case 11:
												共変.マ利用者[idata].画面利用権限.N05_属性=sW_Buff;
												break;
											case 12:
												共変.マ利用者[idata].画面利用権限.N06_病名=sW_Buff;
												break;
											case 13:
												共変.マ利用者[idata].画面利用権限.N07_サマリ=sW_Buff;
												break;
											case 14:
												共変.マ利用者[idata].画面利用権限.N08_処方歴=sW_Buff;
												break;
											case 15:
												共変.マ利用者[idata].画面利用権限.N09_医療文書=sW_Buff;
												break;
											case 16:
												共変.マ利用者[idata].画面利用権限.N10_医療機関_利用者=sW_Buff;
												break;
											case 17:
												共変.マ利用者[idata].画面利用権限.N11_マスタ=sW_Buff;
												break;
											case 18:
												共変.マ利用者[idata].画面利用権限.N12_バックアップ復元=sW_Buff;
												break;
											case 19:
												共変.マ利用者[idata].画面利用権限.N14_保険選択=sW_Buff;
												break;
											case 20:
												共変.マ利用者[idata].画面利用権限.N15_カルテ承認=sW_Buff;
												break;
											default:
												break;
										}
										break;
									case enumCsvFile.セットORDER:
										switch (i)
										{
											case 0:
												共変.セットORDER[idata].N01_セット名称=sW_Buff;
												break;
											case 1:
												共変.セットORDER[idata].N02_セット表示順=sW_Buff;
												break;
											default:
												break;
										}
										break;
									// Column 0 is the set name and every later column is an order
									// column. i - 1 turns file column 1 into order position 0,
									// undoing the name CsvWrite put in front.
									case enumCsvFile.セットORDER_詳細:
										switch (i)
										{
											case 0:
												共変.セットORDER_詳細[idata].N01_セット名称=sW_Buff;
												break;
											default:
												CsvRead_オーダ設定(ref 共変.セットORDER_詳細[idata].ORDER,i - 1,sW_Buff);
												break;
										}
										break;
									case enumCsvFile.マスタ医薬品:
										// The seven master kinds share CsvRead_マスタ設定. The element
										// is passed by ref, so the setter writes into the array
										// slot itself.
										CsvRead_マスタ設定(ref 共変.マ医[idata],i,sW_Buff);
										break;
									case enumCsvFile.マスタ診療行為:
										CsvRead_マスタ設定(ref 共変.マ診[idata],i,sW_Buff);
										break;
									case enumCsvFile.マスタ特定機材:
										CsvRead_マスタ設定(ref 共変.マ特[idata],i,sW_Buff);
										break;
									case enumCsvFile.マスタ傷病名:
										CsvRead_マスタ設定(ref 共変.マ傷[idata],i,sW_Buff);
										break;
									case enumCsvFile.マスタ修飾語:
										CsvRead_マスタ設定(ref 共変.マ修[idata],i,sW_Buff);
										break;
									case enumCsvFile.マスタ自費:
										CsvRead_マスタ設定(ref 共変.マ自[idata],i,sW_Buff);
										break;
									case enumCsvFile.マスタ用法:
										CsvRead_マスタ設定(ref 共変.マ用[idata],i,sW_Buff);
										break;
									case enumCsvFile.マスタ診察:
										CsvRead_マスタ診察設定(ref 共変.マ診察[idata],i,sW_Buff);
										break;
									case enumCsvFile.文言分類病名:
										CsvRead_文言設定(ref 共変.文分病[idata],i,sW_Buff);
										break;
									case enumCsvFile.文言問診時期:
										CsvRead_文言設定(ref 共変.文問時[idata],i,sW_Buff);
										break;
									case enumCsvFile.文言問診症状:
										CsvRead_文言設定(ref 共変.文問症[idata],i,sW_Buff);
										break;
									case enumCsvFile.文言問診病名:
										CsvRead_文言設定(ref 共変.文問病[idata],i,sW_Buff);
										break;
									case enumCsvFile.文言問診症状_詳細:
										CsvRead_文言問診_詳細設定(ref 共変.文問症_詳細[idata],i,sW_Buff);
										break;
									case enumCsvFile.文言問診病名_詳細:
										CsvRead_文言問診_詳細設定(ref 共変.文問病_詳細[idata],i,sW_Buff);
										break;
									case enumCsvFile.患者情報1:
										CsvRead_患者情報1設定(ref 共変.患者情報1[idata],i,sW_Buff);
										break;
									case enumCsvFile.患者情報2:
										CsvRead_患者情報2設定(ref 共変.患者情報2[idata],i,sW_Buff);
										break;
									case enumCsvFile.患者属性:
										CsvRead_患者属性設定(ref 共変.患者属性[idata],i,sW_Buff);
										break;
									case enumCsvFile.患者連絡先:
										CsvRead_患者連絡先設定(ref 共変.患者連絡先[idata],i,sW_Buff);
										break;
									case enumCsvFile.患者保険:
										CsvRead_患者保険設定(ref 共変.患者保険[idata],i,sW_Buff);
										break;
									case enumCsvFile.患者保険_公費:
										CsvRead_患者保険_公費設定(ref 共変.患者保険_公費[idata],i,sW_Buff);
										break;
									case enumCsvFile.カルテ履歴:
										CsvRead_カルテ設定(ref 共変.カルテ履歴[idata],i,sW_Buff);
										break;
									case enumCsvFile.カルテ:
										CsvRead_カルテ設定(ref 共変.カルテ[idata],i,sW_Buff);
										break;
									case enumCsvFile.オーダ:
										CsvRead_オーダ設定(ref 共変.オーダ[idata],i,sW_Buff);
										break;
									case enumCsvFile.バイタル:
										// バイタル is mapped inline. Index 2 is N04 because N03 is not
										// stored in the file.
										switch (i)
										{
											case 0:
												共変.バイタル[idata].N01_患者ID=sW_Buff;
												break;
											case 1:
												共変.バイタル[idata].N02_カルテNO=sW_Buff;
												break;
											case 2:
												共変.バイタル[idata].N04_バイタル時刻=sW_Buff;
												break;
											case 3:
												共変.バイタル[idata].N05_体温=sW_Buff;
												break;
											case 4:
												共変.バイタル[idata].N06_脈拍=sW_Buff;
												break;
											case 5:
												共変.バイタル[idata].N07_左SP=sW_Buff;
												break;
											case 6:
												共変.バイタル[idata].N08_左DP=sW_Buff;
												break;
											case 7:
												共変.バイタル[idata].N09_右SP=sW_Buff;
												break;
											case 8:
												共変.バイタル[idata].N10_右DP=sW_Buff;
												break;
											case 9:
												共変.バイタル[idata].N11_データ変更日時=sW_Buff;
												break;
											case 10:
												共変.バイタル[idata].N12_データ変更者ID=sW_Buff;
												break;
											default:
												break;
										}
										break;
									case enumCsvFile.サマリ:
										switch (i)
										{
											case 0:
												共変.サマリ[idata].N01_患者ID=sW_Buff;
												break;
											case 1:
												共変.サマリ[idata].N02_サマリ=sW_Buff;
												break;
											case 2:
												共変.サマリ[idata].N03_サマリ日付=sW_Buff;
												break;
											case 3:
												共変.サマリ[idata].N04_サマリGO日付=sW_Buff;
												break;
											case 4:
												共変.サマリ[idata].N05_データ変更日時=sW_Buff;
												break;
											case 5:
												共変.サマリ[idata].N06_データ変更者ID=sW_Buff;
												break;
											default:
												break;
										}
										break;
									case enumCsvFile.病名:
										switch (i)
										{
											case 0:
												共変.病名[idata].N01_病名ID=sW_Buff;
												break;
											case 1:
												共変.病名[idata].N02_患者ID=sW_Buff;
												break;
											case 2:
												共変.病名[idata].N03_傷病名ID=sW_Buff;
												break;
											case 3:
												共変.病名[idata].N04_疑=sW_Buff;
												break;
											case 4:
												共変.病名[idata].N05_開始日=sW_Buff;
												break;
											case 5:
												共変.病名[idata].N06_終了日=sW_Buff;
												break;
											case 6:
												共変.病名[idata].N07_主病名=sW_Buff;
												break;
											case 7:
												共変.病名[idata].N08_転帰=sW_Buff;
												break;
											case 8:
												共変.病名[idata].N10_病名=sW_Buff;
												break;
											case 9:
												共変.病名[idata].N11_カルテNO=sW_Buff;
												break;
											case 10:
												共変.病名[idata].N13_データ変更日時=sW_Buff;
												break;
											case 11:
												共変.病名[idata].N14_データ変更者ID=sW_Buff;
												break;
											case 12:
												共変.病名[idata].N15_削除フラグ=sW_Buff;
												break;
											case 13:
												共変.病名[idata].N16_削除医師ID=sW_Buff;
												break;
											default:
												break;
										}
										break;
									case enumCsvFile.病名修飾語:
										switch (i)
										{
											case 0:
												共変.病名修飾語[idata].N01_病名ID=sW_Buff;
												break;
											case 1:
												共変.病名修飾語[idata].N02_患者ID=sW_Buff;
												break;
											case 2:
												共変.病名修飾語[idata].N03_表示順=sW_Buff;
												break;
											case 3:
												共変.病名修飾語[idata].N04_修飾語ID=sW_Buff;
												break;
											case 4:
												共変.病名修飾語[idata].N05_名称=sW_Buff;
												break;
											case 5:
												共変.病名修飾語[idata].N06_病名表示順=sW_Buff;
												break;
											default:
												break;
										}
										break;
									case enumCsvFile.プロブレム:
										switch (i)
										{
											case 0:
												共変.プロブレム[idata].N01_プロブレムID=sW_Buff;
												break;
											case 1:
												共変.プロブレム[idata].N02_患者ID=sW_Buff;
												break;
											case 2:
												共変.プロブレム[idata].N03_プロブレム=sW_Buff;
												break;
											case 3:
												共変.プロブレム[idata].N04_カルテNO=sW_Buff;
												break;
											case 4:
												共変.プロブレム[idata].N06_表示順=sW_Buff;
												break;
											case 5:
												共変.プロブレム[idata].N07_データ変更日時=sW_Buff;
												break;
											case 6:
												共変.プロブレム[idata].N08_データ変更者ID=sW_Buff;
												break;
											default:
												break;
										}
										break;
									case enumCsvFile.紹介状:
										switch (i)
										{
											case 0:
												共変.紹介状[idata].N01_紹介状ID=sW_Buff;
												break;
											case 1:
												共変.紹介状[idata].N02_患者ID=sW_Buff;
												break;
											case 2:
												共変.紹介状[idata].N03_紹介先=sW_Buff;
												break;
											case 3:
												共変.紹介状[idata].N04_紹介先診療科=sW_Buff;
												break;
											case 4:
												共変.紹介状[idata].N05_紹介先医師=sW_Buff;
												break;
											case 5:
												共変.紹介状[idata].N06_医師ID=sW_Buff;
												break;
											case 6:
												共変.紹介状[idata].N07_主訴=sW_Buff;
												break;
											case 7:
												共変.紹介状[idata].N08_目的=sW_Buff;
												break;
											case 8:
												共変.紹介状[idata].N09_経過=sW_Buff;
												break;
											case 9:
												共変.紹介状[idata].N10_処方=sW_Buff;
												break;
											case 10:
												共変.紹介状[idata].N11_コメント=sW_Buff;
												break;
											case 11:
												共変.紹介状[idata].N12_カルテNO=sW_Buff;
												break;
											case 12:
												共変.紹介状[idata].N14_データ変更日時=sW_Buff;
												break;
											case 13:
												共変.紹介状[idata].N15_データ変更者ID=sW_Buff;
												break;
											case 14:
												共変.紹介状[idata].N16_医師名=sW_Buff;
												break;
											case 15:
												共変.紹介状[idata].N17_診療科=sW_Buff;
												break;
											case 16:
												共変.紹介状[idata].N18_患者名=sW_Buff;
												break;
											case 17:
												共変.紹介状[idata].N19_性別=sW_Buff;
												break;
											case 18:
												共変.紹介状[idata].N20_生年月日=sW_Buff;
												break;
											case 19:
												共変.紹介状[idata].N21_血液型=sW_Buff;
												break;
											case 20:
												共変.紹介状[idata].N22_血液型_Rh=sW_Buff;
												break;
											case 21:
												共変.紹介状[idata].N23_郵便番号=sW_Buff;
												break;
											case 22:
												共変.紹介状[idata].N24_住所1=sW_Buff;
												break;
											case 23:
												共変.紹介状[idata].N25_住所2=sW_Buff;
												break;
											case 24:
												共変.紹介状[idata].N26_電話番号=sW_Buff;
												break;
											default:
												break;
										}
										break;
									case enumCsvFile.診断書:
										switch (i)
										{
											case 0:
												共変.診断書[idata].N01_診断書ID=sW_Buff;
												break;
											case 1:
												共変.診断書[idata].N02_患者ID=sW_Buff;
												break;
											case 2:
												共変.診断書[idata].N03_医師ID=sW_Buff;
												break;
											case 3:
												共変.診断書[idata].N04_タイトル=sW_Buff;
												break;
											case 4:
												共変.診断書[idata].N05_内容=sW_Buff;
												break;
											case 5:
												共変.診断書[idata].N06_カルテNO=sW_Buff;
												break;
											case 6:
												共変.診断書[idata].N08_データ変更日時=sW_Buff;
												break;
											case 7:
												共変.診断書[idata].N09_データ変更者ID=sW_Buff;
												break;
											case 8:
												共変.診断書[idata].N10_医師名=sW_Buff;
												break;
											case 9:
												共変.診断書[idata].N11_診療科=sW_Buff;
												break;
											case 10:
												共変.診断書[idata].N12_患者名=sW_Buff;
												break;
											case 11:
												共変.診断書[idata].N13_性別=sW_Buff;
												break;
											case 12:
												共変.診断書[idata].N14_生年月日=sW_Buff;
												break;
											case 13:
												共変.診断書[idata].N15_血液型=sW_Buff;
												break;
											case 14:
												共変.診断書[idata].N16_血液型_Rh=sW_Buff;
												break;
											case 15:
												共変.診断書[idata].N17_郵便番号=sW_Buff;
												break;
											case 16:
												共変.診断書[idata].N18_住所1=sW_Buff;
												break;
											case 17:
												共変.診断書[idata].N19_住所2=sW_Buff;
												break;
											case 18:
												共変.診断書[idata].N20_電話番号=sW_Buff;
												break;
											default:
												break;
										}
										break;
									case enumCsvFile.文書:
										switch (i)
										{
											case 0:
												共変.文書[idata].N01_文書ID=sW_Buff;
												break;
											case 1:
												共変.文書[idata].N02_患者ID=sW_Buff;
												break;
											case 2:
												共変.文書[idata].N03_医師ID=sW_Buff;
												break;
											case 3:
												共変.文書[idata].N04_タイトル=sW_Buff;
												break;
											case 4:
												共変.文書[idata].N05_内容=sW_Buff;
												break;
											case 5:
												共変.文書[idata].N06_カルテNO=sW_Buff;
												break;
											case 6:
												共変.文書[idata].N08_データ変更日時=sW_Buff;
												break;
											case 7:
												共変.文書[idata].N09_データ変更者ID=sW_Buff;
												break;
											case 8:
												共変.文書[idata].N10_医師名=sW_Buff;
												break;
											case 9:
												共変.文書[idata].N11_診療科=sW_Buff;
												break;
											case 10:
												共変.文書[idata].N12_患者名=sW_Buff;
												break;
											case 11:
												共変.文書[idata].N13_性別=sW_Buff;
												break;
											case 12:
												共変.文書[idata].N14_生年月日=sW_Buff;
												break;
											case 13:
												共変.文書[idata].N15_血液型=sW_Buff;
												break;
											case 14:
												共変.文書[idata].N16_血液型_Rh=sW_Buff;
												break;
											case 15:
												共変.文書[idata].N17_郵便番号=sW_Buff;
												break;
											case 16:
												共変.文書[idata].N18_住所1=sW_Buff;
												break;
											case 17:
												共変.文書[idata].N19_住所2=sW_Buff;
												break;
											case 18:
												共変.文書[idata].N20_電話番号=sW_Buff;
												break;
											default:
												break;
										}
										break;
									case enumCsvFile.オーダ保険:
										switch (i)
										{
											case 0:
												共変.オーダ保険[idata].N01_グループ番号=sW_Buff;
												break;
											case 1:
												共変.オーダ保険[idata].N02_健康保険者番号=sW_Buff;
												break;
											case 2:
												共変.オーダ保険[idata].N03_被保険者記号=sW_Buff;
												break;
											case 3:
												共変.オーダ保険[idata].N04_被保険者番号=sW_Buff;
												break;
											case 4:
												共変.オーダ保険[idata].N05_負担者番号=sW_Buff;
												break;
											case 5:
												共変.オーダ保険[idata].N06_受給者番号=sW_Buff;
												break;
											case 6:
												共変.オーダ保険[idata].N07_ID=sW_Buff;
												break;
											case 7:
												共変.オーダ保険[idata].N08_uid=sW_Buff;
												break;
											case 8:
												共変.オーダ保険[idata].N09_データ変更日時=sW_Buff;
												break;
											case 9:
												共変.オーダ保険[idata].N10_データ変更者ID=sW_Buff;
												break;
											default:
												break;
										}
										break;
									case enumCsvFile.病名保険:
										switch (i)
										{
											case 0:
												共変.病名保険[idata].N01_病名ID=sW_Buff;
												break;
											case 1:
												共変.病名保険[idata].N02_健康保険者番号=sW_Buff;
												break;
											case 2:
												共変.病名保険[idata].N03_被保険者記号=sW_Buff;
												break;
											case 3:
												共変.病名保険[idata].N04_被保険者番号=sW_Buff;
												break;
											case 4:
												共変.病名保険[idata].N05_負担者番号=sW_Buff;
												break;
											case 5:
												共変.病名保険[idata].N06_受給者番号=sW_Buff;
												break;
											case 6:
												共変.病名保険[idata].N07_データ変更日時=sW_Buff;
												break;
											case 7:
												共変.病名保険[idata].N08_データ変更者ID=sW_Buff;
												break;
											default:
												break;
										}
										break;
									case enumCsvFile.オーダ承認:
										switch (i)
										{
											case 0:
												共変.オーダ承認[idata].N01_グループ番号=sW_Buff;
												break;
											case 1:
												共変.オーダ承認[idata].N02_診療括り=sW_Buff;
												break;
											case 2:
												共変.オーダ承認[idata].N03_合計請求点数=sW_Buff;
												break;
											case 3:
												共変.オーダ承認[idata].N04_合計請求額=sW_Buff;
												break;
											case 4:
												共変.オーダ承認[idata].N05_手技料合計点数=sW_Buff;
												break;
											case 5:
												共変.オーダ承認[idata].N06_材料料合計点数=sW_Buff;
												break;
											case 6:
												共変.オーダ承認[idata].N07_薬剤合計点数=sW_Buff;
												break;
											case 7:
												共変.オーダ承認[idata].N08_名称=sW_Buff;
												break;
											case 8:
												共変.オーダ承認[idata].N09_請求点数=sW_Buff;
												break;
											case 9:
												共変.オーダ承認[idata].N10_明細単価=sW_Buff;
												break;
											case 10:
												共変.オーダ承認[idata].N11_データ変更日時=sW_Buff;
												break;
											case 11:
												共変.オーダ承認[idata].N12_データ変更者ID=sW_Buff;
												break;
											default:
												break;
										}
										break;
									case enumCsvFile.患者情報一覧1:
										CsvRead_患者情報1設定(ref 共変.患者情報一覧1[idata],i,sW_Buff);
										break;
									case enumCsvFile.患者情報一覧2:
										CsvRead_患者情報2設定(ref 共変.患者情報一覧2[idata],i,sW_Buff);
										break;
									case enumCsvFile.患者属性一覧:
										CsvRead_患者属性設定(ref 共変.患者属性一覧[idata],i,sW_Buff);
										break;
									default:
										break;
								}
								// i advances only for non-empty lines, because the increment sits
								// inside the emptiness check.
								i=i + 1;
								sW_Buff="";
							}
							//末尾
							if (sW_dataName.Length <= iW_data) 
							{
								// Stops once iW_data reaches the line length, which happens only
								// after the last column was taken. Otherwise the scan goes on from
								// iW_DataP.
								break;
							}
							iW_data=iW_data + 1;
						}
						// The column index restarts for the next line, and the next element is
						// filled.
						i=0;
						idata=idata + 1;
					}
					sr.Close();
				}
				else 
				{
					// With zero rows nothing below runs, so the 共定 lookups built by a previous
					// read stay as they were.
					return;
				}
				
				bool bW_ret=true;
				switch ((enumCsvFile)ViFileFlg)
				{
					// Once 文言分類病名 is loaded, its names are copied in order into 共定.文言分類病名,
					// replacing the previous array.
					case enumCsvFile.文言分類病名:
						// 名称を配列に設定する
						共定.文言分類病名=new string[共変.文分病.Length];
						for (idata=0; idata < 共変.文分病.Length; idata=idata + 1) 
						{
							共定.文言分類病名[idata]=共変.文分病[idata].N01_名称;
						}
						break;
					default:
						bW_ret=true;
						break;
				}
				bW_ret=true;
				switch ((enumCsvFile)ViFileFlg)
				{
					// Unit names are collected from three sources into 共変.wk単位 by numeric code:
					// 厚単位 by its own code, 厚医薬品 and 厚特定機材 by their unit code. The inner loop tries
					// every i from 0 to 998, so each row lands in the slot equal to its code.
					// Codes outside that range are ignored, and a later row with the same code
					// overwrites the name.
					case enumCsvFile.厚単位:
						for (idata=0; idata < 共変.厚単.Length; idata=idata + 1) 
						{
							for (i=0; i < 999; i=i + 1) 
							{
								// A code that is not an integer, empty included, makes Parse
								// throw. The read then ends through ErrProc before 共定.単位 is
								// rebuilt.
								if (System.Int32.Parse(共変.厚単[idata].N00_コード) == i) 
								{
									共変.wk単位[i].名称=共変.厚単[idata].N01_名称;
									共変.wk単位[i].利用Flg=true;
								}
							}
						}
						break;
					case enumCsvFile.厚医薬品:
						for (idata=0; idata < 共変.厚医.Length; idata=idata + 1) 
						{
							for (i=0; i < 999; i=i + 1) 
							{
								if (System.Int32.Parse(共変.厚医[idata].N08_単位_ｺｰﾄﾞ) == i) 
								{
									共変.wk単位[i].名称=共変.厚医[idata].N10_単位_漢字名称;
									共変.wk単位[i].利用Flg=true;
								}
							}
						}
						break;
					case enumCsvFile.厚特定機材:
						for (idata=0; idata < 共変.厚特.Length; idata=idata + 1) 
						{
							for (i=0; i < 999; i=i + 1) 
							{
								if (System.Int32.Parse(共変.厚特[idata].N08_単位_ｺｰﾄﾞ) == i) 
								{
									共変.wk単位[i].名称=共変.厚特[idata].N10_単位_漢字名称;
									共変.wk単位[i].利用Flg=true;
								}
							}
						}
						break;
					default:
						bW_ret=false;
						break;
				}
				// Runs after any of the three unit sources. Slots are never cleared here, so names
				// found by an earlier read stay flagged and are merged with the new ones.
				if (bW_ret) 
				{
					// 名称を配列に設定する
					idata=0;
					i=0;
					for (idata=0; idata < 999; idata=idata + 1) 
					{
						if (共変.wk単位[idata].利用Flg) 
						{
							// Names are taken in code order. For example, flagged slots 5 and 2
							// give 単位 = [name of 2, name of 5].
							sW_AccessKey[i]=共変.wk単位[idata].名称;
							i=i + 1;
						}
					}
					// 共定.単位 gets exactly as many entries as there are flagged slots.
					共定.単位=new string[i];
					for (idata=0; idata < i; idata=idata + 1) 
					{
						共定.単位[idata]=sW_AccessKey[idata];
					}
				}

				LogWrite(1,"CsvRead end");
			} 
			catch (System.IO.FileNotFoundException e) 
			{
				// File errors, including a file removed between the existence check and opening,
				// are only logged at level 0; other errors go through ErrProc. Either way, the
				// array keeps the rows filled before the failure.
				LogWrite(0,"共通処理FCsvRead" + e.Message);
			} 
			catch (System.IO.IOException e) 
			{
				LogWrite(0,"共通処理FCsvRead" + e.Message);
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvRead",e.Message);
			}
		}

		/// <summary>
		/// Stores one column of a 患者情報1 line in VkData by zero-based position, the reverse of
		/// CsvWrite_患者情報1設定; positions with no case are ignored. VkData is passed by ref, so the
		/// array element CsvRead gives is changed in place.
		/// </summary>
		public static void CsvRead_患者情報1設定(ref 共構_患者情報1 VkData,int Vi位置, string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvRead_患者情報1設定 start");
				int iW_位置=Vi位置;
				string sW_内容=Vs内容;
				switch (iW_位置)
				{
					case 0:
						VkData.N01_患者ID=sW_内容;
						break;
					case 1:
						VkData.N02_名称=sW_内容;
						break;
					case 2:
						VkData.N03_カナ=sW_内容;
						break;
					case 3:
						VkData.N04_性別=sW_内容;
						break;
					case 4:
						VkData.N05_生年月日=sW_内容;
						break;
					case 5:
						VkData.N09_データ変更日時=sW_内容;
						break;
					case 6:
						VkData.N10_データ変更者ID=sW_内容;
						break;
					case 7:
						// The deletion flag is kept only when it is exactly "0" or "1". Any other
						// text, including an empty column, is stored as "0".
						VkData.N11_削除フラグ=System.Convert.ToString(0);
						if (sW_内容 == System.Convert.ToString(0) | sW_内容 == System.Convert.ToString(1)) 
						{
							VkData.N11_削除フラグ=sW_内容;
						}
						break;
					default:
						break;
				}
				LogWrite(1,"CsvRead_患者情報1設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvRead_患者情報1設定",e.Message);
			}
		}
		
		/// <summary>
		/// Positions 0-5 map to N01 and N06-N10, the order CsvWrite_患者情報2設定 writes.
		/// </summary>
		public static void CsvRead_患者情報2設定(ref 共構_患者情報2 VkData,int Vi位置, string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvRead_患者情報2設定 start");
				int iW_位置=Vi位置;
				string sW_内容=Vs内容;
				switch (iW_位置)
				{
					case 0:
						VkData.N01_患者ID=sW_内容;
						break;
					case 1:
						VkData.N06_血液型=sW_内容;
						break;
					case 2:
						VkData.N07_血液型_RH=sW_内容;
						break;
					case 3:
						VkData.N08_妊産婦=sW_内容;
						break;
					case 4:
						VkData.N09_データ変更日時=sW_内容;
						break;
					case 5:
						VkData.N10_データ変更者ID=sW_内容;
						break;
					default:
						break;
				}
				LogWrite(1,"CsvRead_患者情報2設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvRead_患者情報2設定",e.Message);
			}
		}
		
		/// <summary>
		/// 23 positions: the ID, five postal codes, five addresses, five phone numbers and five
		/// mail addresses, then change time and change user.
		/// </summary>
		public static void CsvRead_患者連絡先設定(ref 共構_患者連絡先 VkData,int Vi位置, string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvRead_患者連絡先設定 start");
				int iW_位置=Vi位置;
				string sW_内容=Vs内容;
				switch (iW_位置)
				{
					case 0:
						VkData.N01_患者ID=sW_内容;
						break;
					case 1:
						VkData.N11_郵便番号1=sW_内容;
						break;
					case 2:
						VkData.N12_郵便番号2=sW_内容;
						break;
					case 3:
						VkData.N13_郵便番号3=sW_内容;
						break;
					case 4:
						VkData.N14_郵便番号4=sW_内容;
						break;
					case 5:
						VkData.N15_郵便番号5=sW_内容;
						break;
					case 6:
						VkData.N21_住所1=sW_内容;
						break;
					case 7:
						VkData.N22_住所2=sW_内容;
						break;
					case 8:
						VkData.N23_住所3=sW_内容;
						break;
					case 9:
						VkData.N24_住所4=sW_内容;
						break;
					case 10:
						VkData.N25_住所5=sW_内容;
						break;
					case 11:
						VkData.N31_電話番号1=sW_内容;
						break;
					case 12:
						VkData.N32_電話番号2=sW_内容;
						break;
					case 13:
						VkData.N33_電話番号3=sW_内容;
						break;
					case 14:
						VkData.N34_電話番号4=sW_内容;
						break;
					case 15:
						VkData.N35_電話番号5=sW_内容;
						break;
					case 16:
						VkData.N41_メール1=sW_内容;
						break;
					case 17:
						VkData.N42_メール2=sW_内容;
						break;
					case 18:
						VkData.N43_メール3=sW_内容;
						break;
					case 19:
						VkData.N44_メール4=sW_内容;
						break;
					case 20:
						VkData.N45_メール5=sW_内容;
						break;
					case 21:
						VkData.N51_データ変更日時=sW_内容;
						break;
					case 22:
						VkData.N52_データ変更者ID=sW_内容;
						break;
					default:
						break;
				}
				LogWrite(1,"CsvRead_患者連絡先設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvRead_患者連絡先設定",e.Message);
			}
		}
		
		/// <summary>
		/// Positions 2-8 hold the free-text fields CsvWrite escaped; they arrive here already
		/// restored by CsvRead.
		/// </summary>
		public static void CsvRead_患者属性設定(ref 共構_患者属性 VkData,int Vi位置, string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvRead_患者属性設定 start");
				int iW_位置=Vi位置;
				string sW_内容=Vs内容;
				switch (iW_位置)
				{
					case 0:
						VkData.N01_患者ID=sW_内容;
						break;
					case 1:
						VkData.N02_栞=sW_内容;
						break;
					case 2:
						VkData.N03_禁忌=sW_内容;
						break;
					case 3:
						VkData.N04_アレルギー=sW_内容;
						break;
					case 4:
						VkData.N05_感染症=sW_内容;
						break;
					case 5:
						VkData.N06_既往歴=sW_内容;
						break;
					case 6:
						VkData.N07_家族既往歴=sW_内容;
						break;
					case 7:
						VkData.N08_喫煙_アルコール=sW_内容;
						break;
					case 8:
						VkData.N09_備忘録=sW_内容;
						break;
					case 9:
						VkData.N10_データ変更日時=sW_内容;
						break;
					case 10:
						VkData.N11_データ変更者ID=sW_内容;
						break;
					default:
						break;
				}
				LogWrite(1,"CsvRead_患者属性設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvRead_患者属性設定",e.Message);
			}
		}
		
		/// <summary>
		/// 13 positions, 0-12, in the order CsvWrite builds the 患者保険 line.
		/// </summary>
		public static void CsvRead_患者保険設定(ref 共構_患者保険 VkData,int Vi位置, string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvRead_患者保険設定 start");
				int iW_位置=Vi位置;
				string sW_内容=Vs内容;
				switch (iW_位置)
				{
					case 0:
						VkData.N01_患者ID=sW_内容;
						break;
					case 1:
						VkData.N02_アクセス権限=sW_内容;
						break;
					case 2:
						VkData.N03_健康保険者番号=sW_内容;
						break;
					case 3:
						VkData.N04_被保険者記号=sW_内容;
						break;
					case 4:
						VkData.N05_被保険者番号=sW_内容;
						break;
					case 5:
						VkData.N06_本人家族区分=sW_内容;
						break;
					case 6:
						VkData.N07_開始日_交付年月日=sW_内容;
						break;
					case 7:
						VkData.N08_有効期限=sW_内容;
						break;
					case 8:
						VkData.N09_被保険者情報_氏名=sW_内容;
						break;
					case 9:
						VkData.N10_健康保種別=sW_内容;
						break;
					case 10:
						VkData.N11_入院時負担率=sW_内容;
						break;
					case 11:
						VkData.N12_外来時負担率=sW_内容;
						break;
					case 12:
						VkData.N13_uid=sW_内容;
						break;
					default:
						break;
				}
				LogWrite(1,"CsvRead_患者保険設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvRead_患者保険設定",e.Message);
			}
		}
		
		/// <summary>
		/// 11 positions, 0-10, in the order CsvWrite builds the 患者保険_公費 line.
		/// </summary>
		public static void CsvRead_患者保険_公費設定(ref 共構_患者保険_公費 VkData,int Vi位置, string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvRead_患者保険_公費設定 start");
				int iW_位置=Vi位置;
				string sW_内容=Vs内容;
				switch (iW_位置)
				{
					case 0:
						VkData.N01_患者ID=sW_内容;
						break;
					case 1:
						VkData.N02_健康保険者番号=sW_内容;
						break;
					case 2:
						VkData.N03_被保険者記号=sW_内容;
						break;
					case 3:
						VkData.N04_被保険者番号=sW_内容;
						break;
					case 4:
						VkData.N05_公費負担優先順位=sW_内容;
						break;
					case 5:
						VkData.N06_負担者番号=sW_内容;
						break;
					case 6:
						VkData.N07_受給者番号=sW_内容;
						break;
					case 7:
						VkData.N08_開始日=sW_内容;
						break;
					case 8:
						VkData.N09_有効期限=sW_内容;
						break;
					case 9:
						VkData.N10_公費負担名称=sW_内容;
						break;
					case 10:
						VkData.N11_負担率_負担金=sW_内容;
						break;
					default:
						break;
				}
				LogWrite(1,"CsvRead_患者保険_公費設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvRead_患者保険_公費設定",e.Message);
			}
		}
		
		/// <summary>
		/// 27 positions. The jumps in field numbers (N07 to N11, N21 to N25, N32 to N41) follow the
		/// columns CsvWrite_カルテ設定 writes, not the numbering.
		/// </summary>
		public static void CsvRead_カルテ設定(ref 共構_カルテ VkData,int Vi位置, string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvRead_カルテ設定 start");
				int iW_位置=Vi位置;
				string sW_内容=Vs内容;
				switch (iW_位置)
				{
					case 0:
						VkData.N01_患者ID=sW_内容;
						break;
					case 1:
						VkData.N02_カルテNO=sW_内容;
						break;
					case 2:
						VkData.N03_修正NO=sW_内容;
						break;
					case 3:
						VkData.N04_受診日=sW_内容;
						break;
					case 4:
						VkData.N05_診療科=sW_内容;
						break;
					case 5:
						VkData.N06_医師ID=sW_内容;
						break;
					case 6:
						VkData.N07_SOAP=sW_内容;
						break;
					case 7:
						VkData.N11_身長=sW_内容;
						break;
					case 8:
						VkData.N12_体重=sW_内容;
						break;
					case 9:
						VkData.N13_BMI=sW_内容;
						break;
					case 10:
						VkData.N14_ORDER診療フラグ=sW_内容;
						break;
					case 11:
						VkData.N15_ORDER薬フラグ=sW_内容;
						break;
					case 12:
						VkData.N16_ORDER注射フラグ=sW_内容;
						break;
					case 13:
						VkData.N17_ORDERその他フラグ=sW_内容;
						break;
					case 14:
						VkData.N18_ORDER検査フラグ=sW_内容;
						break;
					case 15:
						VkData.N20_紹介状フラグ=sW_内容;
						break;
					case 16:
						VkData.N21_検査画像フラグ=sW_内容;
						break;
					case 17:
						VkData.N25_データ変更日時=sW_内容;
						break;
					case 18:
						VkData.N26_データ変更者ID=sW_内容;
						break;
					case 19:
						VkData.N27_医師名=sW_内容;
						break;
					case 20:
						VkData.N28_患者名=sW_内容;
						break;
					case 21:
						VkData.N29_性別=sW_内容;
						break;
					case 22:
						VkData.N30_生年月日=sW_内容;
						break;
					case 23:
						VkData.N31_血液型=sW_内容;
						break;
					case 24:
						VkData.N32_血液型_Rh=sW_内容;
						break;
					case 25:
						VkData.N41_診療状態=sW_内容;
						break;
					case 26:
						VkData.N42_承認フラグ=sW_内容;
						break;
					default:
						break;
				}
				LogWrite(1,"CsvRead_カルテ設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvRead_カルテ設定",e.Message);
			}
		}
		
		/// <summary>
		/// 31 positions, 0-30. For set detail lines CsvRead passes the file column minus one, so
		/// position 0 here is file column 1.
		/// </summary>
		public static void CsvRead_オーダ設定(ref 共構_オーダ VkData,int Vi位置, string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvRead_オーダ設定 start");
				int iW_位置=Vi位置;
				string sW_内容=Vs内容;
				switch (iW_位置)
				{
					case 0:
						VkData.N01_患者ID=sW_内容;
						break;
					case 1:
						VkData.N02_カルテNO=sW_内容;
						break;
					case 2:
						VkData.N03_表示順=sW_内容;
						break;
					case 3:
						VkData.N04_コード=sW_内容;
						break;
					case 4:
						VkData.N05_区分=sW_内容;
						break;
					case 5:
						VkData.N06_混剤区分番号=sW_内容;
						break;
					case 6:
						VkData.N07_金額1_現金額=sW_内容;
						break;
					case 7:
						VkData.N08_定期フラグ=sW_内容;
						break;
					case 8:
						VkData.N09_厚生=sW_内容;
						break;
					case 9:
						VkData.N10_名称=sW_内容;
						break;
					case 10:
						VkData.N11_単位_コード=sW_内容;
						break;
					case 11:
						VkData.N12_単位=sW_内容;
						break;
					case 12:
						VkData.N13_麻毒=sW_内容;
						break;
					case 13:
						VkData.N14_数量=sW_内容;
						break;
					case 14:
						VkData.N15_回数=sW_内容;
						break;
					case 15:
						VkData.N16_用法コード=sW_内容;
						break;
					case 16:
						VkData.N17_用法=sW_内容;
						break;
					case 17:
						VkData.N18_用法コメント=sW_内容;
						break;
					case 18:
						VkData.N19_コメント=sW_内容;
						break;
					case 19:
						VkData.N20_院内外=sW_内容;
						break;
					case 20:
						VkData.N21_粉末化=sW_内容;
						break;
					case 21:
						VkData.N22_混剤=sW_内容;
						break;
					case 22:
						VkData.N23_保険=sW_内容;
						break;
					case 23:
						VkData.N24_グループ番号=sW_内容;
						break;
					case 24:
						VkData.N25_データ変更日時=sW_内容;
						break;
					case 25:
						VkData.N26_データ変更者ID=sW_内容;
						break;
					case 26:
						VkData.N27_数量フラグ=sW_内容;
						break;
					case 27:
						VkData.N28_上限値=sW_内容;
						break;
					case 28:
						VkData.N29_下限値=sW_内容;
						break;
					case 29:
						VkData.N30_包括フラグ=sW_内容;
						break;
					case 30:
						VkData.N31_日数フラグ=sW_内容;
						break;
					default:
						break;
				}
				LogWrite(1,"CsvRead_オーダ設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvRead_オーダ設定",e.Message);
			}
		}

		/// <summary>
		/// 38 positions shared by all seven master arrays; the four blocks match the column blocks
		/// of CsvWrite_マスタ設定.
		/// </summary>
		public static void CsvRead_マスタ設定(ref 共構_マスタ VkData,int Vi位置, string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvRead_マスタ設定 start");
				int iW_位置=Vi位置;
				string sW_内容=Vs内容;
				switch (iW_位置)
				{
					case 0:
						VkData.N01_コード=sW_内容;
						break;
					case 1:
						VkData.N02_元名称=sW_内容;
						break;
					case 2:
						VkData.N03_表示名=sW_内容;
						break;
					case 3:
						VkData.N04_カナ=sW_内容;
						break;
					case 4:
						VkData.N05_単位ORコメント=sW_内容;
						break;
					case 5:
						VkData.N06_点数=sW_内容;
						break;
					case 6:
						VkData.N07_麻毒=sW_内容;
						break;
					case 7:
						VkData.N08_剤型=sW_内容;
						break;
					case 8:
						VkData.N09_経過措置年月日=sW_内容;
						break;
					case 9:
						VkData.N11_分類名称1=sW_内容;
						break;
					case 10:
						VkData.N12_分類名称2=sW_内容;
						break;
					case 11:
						VkData.N13_分類名称3=sW_内容;
						break;
					case 12:
						VkData.N14_分類名称4=sW_内容;
						break;
					case 13:
						VkData.N15_分類名称5=sW_内容;
						break;
					case 14:
						VkData.N21_分類内服=sW_内容;
						break;
					case 15:
						VkData.N22_分類頓服=sW_内容;
						break;
					case 16:
						VkData.N23_分類外用=sW_内容;
						break;
					case 17:
						VkData.N24_分類注射=sW_内容;
						break;
					case 18:
						VkData.N25_分類画像=sW_内容;
						break;
					case 19:
						VkData.N26_分類生体=sW_内容;
						break;
					case 20:
						VkData.N27_分類処置=sW_内容;
						break;
					case 21:
						VkData.N28_分類リハ=sW_内容;
						break;
					case 22:
						VkData.N29_分類材料=sW_内容;
						break;
					case 23:
						VkData.N30_分類手技=sW_内容;
						break;
					case 24:
						VkData.N31_分類指導=sW_内容;
						break;
					case 25:
						VkData.N32_分類なし=sW_内容;
						break;
					case 26:
						VkData.N51_表示順内服=sW_内容;
						break;
					case 27:
						VkData.N52_表示順頓服=sW_内容;
						break;
					case 28:
						VkData.N53_表示順外用=sW_内容;
						break;
					case 29:
						VkData.N54_表示順注射=sW_内容;
						break;
					case 30:
						VkData.N55_表示順画像=sW_内容;
						break;
					case 31:
						VkData.N56_表示順生体=sW_内容;
						break;
					case 32:
						VkData.N57_表示順処置=sW_内容;
						break;
					case 33:
						VkData.N58_表示順リハ=sW_内容;
						break;
					case 34:
						VkData.N59_表示順材料=sW_内容;
						break;
					case 35:
						VkData.N60_表示順手技=sW_内容;
						break;
					case 36:
						VkData.N61_表示順指導=sW_内容;
						break;
					case 37:
						VkData.N62_表示順分類なし=sW_内容;
						break;
					default:
						break;
				}
				LogWrite(1,"CsvRead_マスタ設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvRead_マスタ設定",e.Message);
			}
		}
		
		/// <summary>
		/// 10 positions, 0-9, mapped to N01-N10 in order.
		/// </summary>
		public static void CsvRead_マスタ診察設定(ref 共構_マスタ診察 VkData,int Vi位置, string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvRead_マスタ診察設定 start");
				int iW_位置=Vi位置;
				string sW_内容=Vs内容;
				switch (iW_位置)
				{
					case 0:
						VkData.N01_コード=sW_内容;
						break;
					case 1:
						VkData.N02_元名称=sW_内容;
						break;
					case 2:
						VkData.N03_表示名=sW_内容;
						break;
					case 3:
						VkData.N04_カナ=sW_内容;
						break;
					case 4:
						VkData.N05_点数=sW_内容;
						break;
					case 5:
						VkData.N06_点数欄集計先識別=sW_内容;
						break;
					case 6:
						VkData.N07_経過措置年月日=sW_内容;
						break;
					case 7:
						VkData.N08_初再区分=sW_内容;
						break;
					case 8:
						VkData.N09_デフォルトフラグ=sW_内容;
						break;
					case 9:
						VkData.N10_老人適用区分=sW_内容;
						break;
					default:
						break;
				}
				LogWrite(1,"CsvRead_マスタ診察設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvRead_マスタ診察設定",e.Message);
			}
		}
		
		/// <summary>
		/// Position 0 is the name and 1 the display order; anything further is ignored.
		/// </summary>
		public static void CsvRead_文言設定(ref 共構_文言 VkData,int Vi位置, string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvRead_文言設定 start");
				int iW_位置=Vi位置;
				string sW_内容=Vs内容;
				switch (iW_位置)
				{
					case 0:
						VkData.N01_名称=sW_内容;
						break;
					case 1:
						VkData.N02_表示順=sW_内容;
						break;
					default:
						break;
				}
				LogWrite(1,"CsvRead_文言設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvRead_文言設定",e.Message);
			}
		}
		
		/// <summary>
		/// 14 positions: name, SOAP, detail, detail order, then set values 1-10 at positions 4-13.
		/// </summary>
		public static void CsvRead_文言問診_詳細設定(ref 共構_文言問診_詳細 VkData,int Vi位置, string Vs内容)
		{
			try 
			{
				LogWrite(1,"CsvRead_文言問診_詳細設定 start");
				int iW_位置=Vi位置;
				string sW_内容=Vs内容;
				switch (iW_位置)
				{
					case 0:
						VkData.N01_名称=sW_内容;
						break;
					case 1:
						VkData.N02_SOAP=sW_内容;
						break;
					case 2:
						VkData.N03_詳細=sW_内容;
						break;
					case 3:
						VkData.N04_詳細表示順=sW_内容;
						break;
					case 4:
						VkData.N05_セット1=sW_内容;
						break;
					case 5:
						VkData.N06_セット2=sW_内容;
						break;
					case 6:
						VkData.N07_セット3=sW_内容;
						break;
					case 7:
						VkData.N08_セット4=sW_内容;
						break;
					case 8:
						VkData.N09_セット5=sW_内容;
						break;
					case 9:
						VkData.N10_セット6=sW_内容;
						break;
					case 10:
						VkData.N11_セット7=sW_内容;
						break;
					case 11:
						VkData.N12_セット8=sW_内容;
						break;
					case 12:
						VkData.N13_セット9=sW_内容;
						break;
					case 13:
						VkData.N14_セット10=sW_内容;
						break;
					default:
						break;
				}
				LogWrite(1,"CsvRead_文言問診_詳細設定 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FCsvRead_文言問診_詳細設定",e.Message);
			}
		}
		
		/// <summary>
		/// Loads the 受付 list by passing its flag to 共通DB.検索 with false; no file is read here.
		/// </summary>
		public static void 受付Read()
		{
			try 
			{
				LogWrite(1,"受付Read start");
				共通DB.検索((int)enumCsvFile.受付,false);
				
				LogWrite(1,"受付Read end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理F受付Read",e.Message);
			}
		}

		/// <summary>
		/// Copies files between folders, and only when both paths are non-empty. With an extension,
		/// every file in the source folder matching *.ext is copied into the destination folder
		/// under the same name. Without one, the two arguments are taken as a single source file
		/// and its full target path.
		/// </summary>
		public static void 複数ファイルコピー(
			string Vsコピー元Dir, 
			string Vsコピー先Dir, 
			string Vs対象ファイル拡張子)
		{
			try 
			{
				LogWrite(1,"複数ファイルコピー start");
				if (Vsコピー元Dir != "" & Vsコピー先Dir != "") 
				{
					if (Vs対象ファイル拡張子 != "") 
					{
						System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(Vsコピー元Dir);
						foreach (System.IO.FileInfo f in d.GetFiles("*." + Vs対象ファイル拡張子))
						{
							// CopyTo without overwrite throws when a target already exists. That
							// stops the loop there, leaves later files uncopied and sends the
							// error to ErrProc.
							f.CopyTo(Vsコピー先Dir+"\\"+f.Name);
						}

					}
					else 
					{
						// １件のファイルをコピーする
						System.IO.FileInfo f = new System.IO.FileInfo(Vsコピー元Dir);
						f.CopyTo(Vsコピー先Dir);
					}
				}
				LogWrite(1,"複数ファイルコピー end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理F複数ファイルコピー",e.Message);
			}
		}
		
		/// <summary>
		/// Splits VsfName into Vs項目 on commas, dropping every double-quote character, and sets
		/// VlCnt to the item count. For "a","b" with its quotes it yields a and b, with VlCnt 2. A
		/// trailing comma adds an empty last item, and an empty string gives one empty item. The
		/// caller must size Vs項目; an overflow goes to ErrProc, and the items stored so far are
		/// kept.
		/// </summary>
		public static void ファイル名より項目取得(string VsfName, ref string[] Vs項目, ref int VlCnt)
		{
			try 
			{
				int idata;
				string sData;
				string sWork;
				string sWork2="";
				LogWrite(1,"ファイル名より項目取得 start");
				sData=VsfName;
				
				VlCnt=0;
				sWork="";
				// The loop runs one step past the last character, so that final step can store the
				// last item.
				for (idata=0;;idata=idata + 1)
				{
					if (sData.Length > idata) 
					{
						sWork2=sData.Substring(idata,1);
						if (sWork2 != "\"" & sWork2 != ",") 
						{
							sWork=sWork + sWork2;
						}
					}
					//この項目内容末尾まで設定する
					if (sWork2 == "," | sWork2 == "" | sData.Length <= idata) 
					{
						// A comma closes the current item, and so does the extra step where idata
						// equals the length. The comma itself is never added to an item.
						Vs項目[VlCnt]=sWork;
						VlCnt=VlCnt + 1;
						sWork="";
					}
					if (sData.Length <= idata) 
					{
						break;
					}
				}
				LogWrite(1,"ファイル名より項目取得 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理Fファイル名より項目取得",e.Message);
			}
		}
		
		/// <summary>
		/// Loads settings from data/電子カルテ.ini under 共変.環境.Dir起動 into 共変.環境. loglvl is read first
		/// and doubles as the check that the file exists. If it yields nothing, an error is
		/// reported and every later setting is left untouched, not even reset to its default. Each
		/// other setting is reset to its default, then overwritten when the ini call returns a
		/// positive count.
		/// </summary>
		public static void 環境ファイルRead()
		{
			try 
			{
				int ret;
				string path;
				string sW_Msg="";
				
				// One 256-character buffer is reused for every key. Its content is used only when
				// the call returns a positive count, so text left over from the previous key is
				// never taken.
				System.Text.StringBuilder sw=new System.Text.StringBuilder(256);
				
				path=共変.環境.Dir起動 + "/data/電子カルテ.ini";
				// Set before any LogWrite call below so the threshold parses.
				共変.環境.LogLevel="0";
				
				ret=共通API.GetPrivateProfileString("ログ","loglvl","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.LogLevel=sw.ToString();
				}
				else 
				{
					sW_Msg="環境ファイルが見つかりません。path=" + path;
					共通処理.ErrProc("共通処理F環境ファイルRead",sW_Msg);
					return;
				}
				// This start trace is written only now, once LogLevel holds the ini value.
				LogWrite(1,"環境ファイルRead start");
				//'サーバ接続先
				共変.環境.サーバ接続先="";
				ret=共通API.GetPrivateProfileString("環境","サーバ接続先","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.サーバ接続先=sw.ToString();
				}
				//'データ形式　
				共変.環境.データ形式="CSV";
				// データ形式 defaults to "CSV", which Csv名取得 turns into the extension ".CSV"; "XML"
				// switches CsvRead and CsvWrite over to 共通XML.
				ret=共通API.GetPrivateProfileString("環境","データ形式","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.データ形式=sw.ToString();
				}
				
				//'画面サイズ(横)
				共変.環境.画面サイズ_横=750;
				// Both screen sizes default to 750. A non-numeric value makes Parse throw, and the
				// catch then skips every setting after it.
				ret=共通API.GetPrivateProfileString("画面サイズ","横","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.画面サイズ_横=System.Int32.Parse(sw.ToString());
				}
				// '画面サイズ(縦)
				共変.環境.画面サイズ_縦=750;
				ret=共通API.GetPrivateProfileString("画面サイズ","縦","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.画面サイズ_縦=System.Int32.Parse(sw.ToString());
				}
				
				// 帳票_出力形式 has no ini key and is always "WORD".
				共変.環境.帳票_出力形式="WORD";
				共変.環境.帳票_出力先DIR="";
				ret=共通API.GetPrivateProfileString("帳票","出力先ＤＩＲ","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.帳票_出力先DIR=sw.ToString();
				}
				
				共変.環境.帳票_実行ファイル名="";
				ret=共通API.GetPrivateProfileString("帳票","実行ファイル名","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.帳票_実行ファイル名=sw.ToString();
				}
				
				共変.環境.帳票_オーダーXML="";
				ret=共通API.GetPrivateProfileString("帳票","オーダーＸＭＬファイル名","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.帳票_オーダーXML=sw.ToString();
				}
				
				共変.環境.帳票_オーダーテンプレート="";
				ret=共通API.GetPrivateProfileString("帳票","オーダーテンプレートファイル名","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.帳票_オーダーテンプレート=sw.ToString();
				}
				
				共変.環境.前回利用者ID="";
				ret=共通API.GetPrivateProfileString("前回利用者","ID","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.前回利用者ID=sw.ToString();
				}

				//医事連動有無
				共変.環境.医事_bl連動Flg=false;
				// The link flag is true only for exactly "1"; any other text leaves it false.
				ret=共通API.GetPrivateProfileString("医事","連動有無","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					if (sw.ToString() == "1") 
					{
						共変.環境.医事_bl連動Flg=true;
					}
				}
				
				//診療情報送信ＤＩＲ
				共変.環境.医事_診療情報送信DIR="";
				ret=共通API.GetPrivateProfileString("医事","診療情報送信DIR","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.医事_診療情報送信DIR=sw.ToString();
				}
				
				//患者情報受信ＤＩＲ
				共変.環境.医事_患者情報受信DIR="";
				ret=共通API.GetPrivateProfileString("医事","患者情報受信DIR","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.医事_患者情報受信DIR=sw.ToString();
				}
				
				//金額情報受信ＤＩＲ
				共変.環境.医事_金額情報受信DIR="";
				ret=共通API.GetPrivateProfileString("医事","金額情報受信DIR","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.医事_金額情報受信DIR=sw.ToString();
				}
				
				//連結方式
				共変.環境.医事_連結方式="";
				ret=共通API.GetPrivateProfileString("医事","連結方式","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.医事_連結方式=sw.ToString();
				}
				
				//保険確認有無
				共変.環境.医事_保険確認有無="";
				ret=共通API.GetPrivateProfileString("医事","保険確認有無","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.医事_保険確認有無=sw.ToString();
				}

				//'ソフトウエア情報
				//'名称
				共変.環境.タイトル="";
				ret=共通API.GetPrivateProfileString("その他","タイトル","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.タイトル=sw.ToString();
				}
				
				//'Ｖｅｒ
				共変.環境.Ver="";
				ret=共通API.GetPrivateProfileString("その他","Ver","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.Ver=sw.ToString();
				}
				
				共変.環境.iタイマー=0;
				// A non-numeric タイマー throws just as the screen sizes do, but only after all the
				// other settings have been read.
				ret=共通API.GetPrivateProfileString("その他","タイマー","",sw,(uint)sw.Capacity,path);
				if (ret > 0) 
				{
					共変.環境.iタイマー=System.Int32.Parse(sw.ToString());
				}
				
				LogWrite(1,"環境ファイルRead end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理F環境ファイルRead",e.Message);
			}
		}
		
		/// <summary>
		/// Writes one key of the same ini file through 共通API.WritePrivateProfileString. A return of
		/// -1 or less counts as failure: the section, key and value are logged at level 0 and
		/// ErrProc is called. An exception is handled the same way.
		/// </summary>
		public static void 環境ファイルWrite(string Vsグループ名, string Vs項目名, string Vs内容)
		{
			try 
			{
				int iW_Ret;
				string path;
				path=共変.環境.Dir起動 + "/data/電子カルテ.ini";
				LogWrite(1,"環境ファイルWrite start");
				iW_Ret=共通API.WritePrivateProfileString(Vsグループ名,Vs項目名,Vs内容,path);
				if (iW_Ret <= -1) 
				{
					LogWrite(0,"Vsグループ名=" + Vsグループ名);
					LogWrite(0,"Vs項目名=" + Vs項目名);
					LogWrite(0,"Vs内容=" + Vs内容);
					共通処理.ErrProc("共通処理F環境ファイルWrite","WritePrivateProfileString() Error");
					return;
				}
				LogWrite(1,"環境ファイルWrite end");
			} 
			catch (System.Exception e) 
			{
				LogWrite(0,"Vsグループ名=" + Vsグループ名);
				LogWrite(0,"Vs項目名=" + Vs項目名);
				LogWrite(0,"Vs内容=" + Vs内容);
				共通処理.ErrProc("共通処理F環境ファイルWrite",e.Message);
			}
		}
		
		/// <summary>
		/// Tries to claim the lock row for VsKey for this machine and login user. Returns 1 when a
		/// row with that key belongs to another machine or user, filling sマシン名 and, when the user
		/// is found, s利用者名. Returns 0 when the row is absent or already this caller's and has been
		/// written again, and -1 after an exception. With no login user it returns 0 at once and
		/// writes nothing.
		/// </summary>
		public static int 排他設定(string VsKey, ref string sマシン名, ref string s利用者名)
		{
			int ret=0;
			try 
			{
				int i;
				int iW_排他;
				int iW_利用者=0;
				iW_排他=-1;
				string sW_現在時刻;
				string sWSQL="";
				LogWrite(1,"排他設定 start");
				if (共変.環境.Login利用者ID == "") 
				{
					return ret;
				}
				sW_現在時刻=共通処理.現在時刻取得(enum現在時.YYYYMMDDHHMMSSMMM);
				// The lock list is refreshed through 共通DB.検索 before the key is checked.
				共通DB.検索((int)enumCsvFile.排他,false);
				for (i=0; i < 共変.排他一覧.Length; i=i + 1) 
				{
					if (共変.排他一覧[i].N01_キー項目 == VsKey) 
					{
						// The last row whose key matches is remembered, so the in-memory copy can
						// be updated after the write.
						iW_排他=i;
						// 自分以外のｴﾝﾄﾘがあるかCheck
						if (共変.環境.マシン名 != 共変.排他一覧[i].N02_マシン名称 | 共変.環境.Login利用者ID != 共変.排他一覧[i].N03_利用者ID) 
						{
							// A row counts as someone else's when either machine or user differs.
							// The same user on another machine gets 1, and so does another user on
							// this machine.
							sマシン名=共変.排他一覧[i].N02_マシン名称;
							共通処理.指定利用者情取得(共変.排他一覧[i].N03_利用者ID,ref iW_利用者);
							if (iW_利用者 >= 0) 
							{
								s利用者名=共変.マ利用者[iW_利用者].N03_名称;
							}
							ret=1;
							return ret;
						}
					}
				}
				
				// The record written carries the key, this machine and user, and the current time
				// as change time. The select passed with it filters on the key alone.
				共変.排他.N01_キー項目=VsKey;
				共変.排他.N02_マシン名称=共変.環境.マシン名;
				共変.排他.N03_利用者ID=共変.環境.Login利用者ID;
				共変.排他.N04_データ変更日時=sW_現在時刻;
				共変.排他.N05_データ変更者ID=共変.環境.Login利用者ID;
				sWSQL="select * From 排他テーブル ";
				sWSQL=sWSQL + "where キー項目='" + SQL値変換(VsKey) + "' ";
				共通DB.登録更新((int)enumCsvFile.排他,sWSQL);
				
				//ﾒﾓﾘに排他情報がある場合は、更新する
				if (iW_排他 > -1) 
				{
					// When a row with this key was already in memory, it is replaced by the new
					// record so the in-memory list matches what was written.
					共変.排他一覧[iW_排他]=共変.排他;
				}
				
				LogWrite(1,"排他設定 end");
				
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理F排他設定",e.Message);
				ret=-1;
			}
			return ret;
		}
		
		/// <summary>
		/// Releases the lock for VsKey by passing a select on the key to 共通DB.削除. The select
		/// filters on the key alone, with no machine or user condition. Nothing happens when no
		/// user is logged in.
		/// </summary>
		public static void 排他解除(string VsKey)
		{
			try 
			{
				string sWSQL;
				LogWrite(1,"排他解除 start");
				if (共変.環境.Login利用者ID == "") 
				{
					return;
				}
				sWSQL="select * From 排他テーブル ";
				sWSQL=sWSQL + "where キー項目='" + SQL値変換(VsKey) + "' ";
				共通DB.削除((int)enumCsvFile.排他,sWSQL);
				LogWrite(1,"排他解除 end");
				
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理F排他解除",e.Message);
			}
		}
		
		/// <summary>
		/// Deletes every file directly inside VsPath; subfolders and their contents are kept. A
		/// failure stops at that file and goes to ErrProc.
		/// </summary>
		public static void FileAll削除(string VsPath)
		{
			try 
			{
				LogWrite(1,"FileAll削除 start");
				System.IO.DirectoryInfo di=new System.IO.DirectoryInfo(VsPath);
				foreach (System.IO.FileInfo fle in di.GetFiles())
				{
					fle.Delete();
				}
				LogWrite(1,"FileAll削除 end");
			} 
			catch (System.Exception e) 
			{
				共通処理.ErrProc("共通処理FFileAll削除",e.Message);
			}
		}
		
		/// <summary>
		/// Creates VsPath together with any missing parent folders and returns true; a folder that
		/// already exists counts as success. An IOException shows an error box and returns false.
		/// Any other exception, such as a malformed path or denied access, goes to ErrProc with the
		/// path and returns false.
		/// </summary>
		public static bool ディレクトリ作成(string VsPath)
		{
			bool ret;
			string sMess;
			string sW_Mess;
			try 
			{
				LogWrite(1,"ディレクトリ作成 start");
				System.IO.Directory.CreateDirectory(VsPath);
				LogWrite(1,"ディレクトリ作成 end");
				ret=true;
			} 
			catch (System.IO.IOException) 
			{
				LogWrite(0,"ディレクトリ作成 VsPath=" + VsPath);
				sMess="デバイスのアクセスでエラーが発生しました。\n";
				sMess=sMess + "（デバイスの確認をしてください）";
				System.Windows.Forms.MessageBox.Show(sMess,"",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
				ret=false;

			} 
			catch (System.Exception e) 
			{
				sW_Mess="";
				LogWrite(0,"ディレクトリ作成 VsPath=" + VsPath);
				sW_Mess=e.Message + "\n\n";
				sW_Mess=sW_Mess + "Path=" + VsPath;
				共通処理.ErrProc("共通処理Fディレクトリ作成",sW_Mess);
				ret=false;
			}
			return ret;
		}

		/// <summary>
		/// Renames VsPathFrom to VsPathTo with SHFileOperation. Both paths end in two null
		/// characters because the shell call reads each as a list of names ended by an empty one.
		/// FOF_NOCONFIRMATION keeps the shell from asking the user. A nonzero result is logged and
		/// reported through ErrProc, not returned.
		/// </summary>
		public static void ディレクトリ名称変更(
			string VsPathFrom, 
			string VsPathTo)
		{
			try 
			{
				LogWrite(1,"ディレクトリ名称変更 start");
				int i;
				string sW_Mes;
				共通API.SHFILEOPSTRUCT wShell;
				wShell=new 共通API.SHFILEOPSTRUCT();
				// hwnd names the window that owns any dialog the shell shows during the operation.
				wShell.hwnd=共変.環境.hwnd;
				
				wShell.wFunc=共通API.FOFunc.FO_RENAME;
				wShell.pFrom=VsPathFrom + '\0' + '\0';
				wShell.pTo=VsPathTo + '\0' + '\0';
				wShell.fFlags=共通API.FOFlags.FOF_NOCONFIRMATION;
				i=共通API.SHFileOperation(ref wShell);
				if (i != 0) 
				{
					LogWrite(0,"ディレクトリ名称変更 VsPathFrom=" + VsPathFrom);
					LogWrite(0,"ディレクトリ名称変更 VsPathTo=" + VsPathTo);
					sW_Mes="rtn=false";
					共通処理.ErrProc("共通処理Fディレクトリ名称変更",sW_Mes);
				}
				LogWrite(1,"ディレクトリ名称変更 end");
			} 
			catch (System.Exception e) 
			{
				LogWrite(0,"ディレクトリ名称変更 VsPathFrom=" + VsPathFrom);
				LogWrite(0,"ディレクトリ名称変更 VsPathTo=" + VsPathTo);
				共通処理.ErrProc("共通処理Fディレクトリ名称変更",e.Message);
			}
		}

		/// <summary>
		/// Copies VsPathFrom to VsPathTo through the shell, with the same double-null paths and no
		/// confirmation. Returns true on a zero result and false otherwise; only exceptions are
		/// logged and reported.
		/// </summary>
		public static bool ディレクトリコピー(
			string VsPathFrom, 
			string VsPathTo)
		{
			try 
			{
				LogWrite(1,"ディレクトリコピー start");
				int i;

				共通API.SHFILEOPSTRUCT wShell;
				wShell=new 共通API.SHFILEOPSTRUCT();
				wShell.hwnd=共変.環境.hwnd;
				
				wShell.wFunc=共通API.FOFunc.FO_COPY;
				wShell.pFrom=VsPathFrom + '\0' + '\0';
				wShell.pTo=VsPathTo + '\0' + '\0';
				wShell.fFlags=共通API.FOFlags.FOF_NOCONFIRMATION;
				i=共通API.SHFileOperation(ref wShell);
				if (i != 0) 
				{
					return false;
				}
				LogWrite(1,"ディレクトリコピー end");
				return true;
			} 
			catch (System.Exception e) 
			{
				LogWrite(0,"ディレクトリコピー VsPathFrom=" + VsPathFrom);
				LogWrite(0,"ディレクトリコピー VsPathTo=" + VsPathTo);
				共通処理.ErrProc("共通処理Fディレクトリコピー",e.Message);
				return false;
			}
		}
		/// <summary>
		/// Copies a folder tree recursively with managed calls. A missing destination is created
		/// with the source folder's attributes. Files are copied with overwrite, and a failing file
		/// sets the result to false while the rest continue. The result covers only the files at
		/// this level, since subfolder calls are not checked. Exceptions from creating or listing
		/// folders are not caught here.
		/// </summary>
		public static bool CopyDirectory(
			String sourceDirName,
			String destDirName) 
		{

			bool ret=true;
			if (!System.IO.Directory.Exists(destDirName))
			{
				System.IO.Directory.CreateDirectory(destDirName);
				System.IO.File.SetAttributes(destDirName,System.IO.File.GetAttributes(sourceDirName));
			}
			// Adds a trailing separator so file and subfolder names can be appended directly; C:\b
			// becomes C:\b\.
			if (destDirName[destDirName.Length-1] != System.IO.Path.DirectorySeparatorChar)
				destDirName=destDirName + System.IO.Path.DirectorySeparatorChar;
			string[] files=System.IO.Directory.GetFiles(sourceDirName);
			foreach(string file in files) 
			{
				try
				{
					System.IO.File.Copy(file,destDirName + System.IO.Path.GetFileName(file),true);
				}
				catch(System.Exception)
				{
					ret=false;
				}
			}
			string[] dirs=System.IO.Directory.GetDirectories(sourceDirName);
			foreach(string dir in dirs) 
			{
				CopyDirectory(dir,destDirName + System.IO.Path.GetFileName(dir));
			}
			return ret;
		}		
		
		/// <summary>
		/// Deletes VsPath and its contents through the shell; pTo is null because a delete has no
		/// target. Without an undo flag, the items are removed rather than sent to the recycle bin.
		/// Returns false on a nonzero result and true otherwise.
		/// </summary>
		public static bool ディレクトリ削除(string VsPath)
		{
			try 
			{
				LogWrite(1,"ディレクトリ削除 start");
				int i;
				共通API.SHFILEOPSTRUCT wShell;
				wShell=new 共通API.SHFILEOPSTRUCT();
				wShell.hwnd=共変.環境.hwnd;
				
				wShell.wFunc=共通API.FOFunc.FO_DELETE;
				wShell.pFrom=VsPath + '\0' + '\0';
				wShell.pTo=null;
				wShell.fFlags=共通API.FOFlags.FOF_NOCONFIRMATION;
				i=共通API.SHFileOperation(ref wShell);
				
				if (i != 0) 
				{
					return false;
				}

				LogWrite(1,"ディレクトリ削除 end");
				return true;
			} 
			catch (System.Exception e) 
			{
				LogWrite(0,"ディレクトリ削除 VsPath=" + VsPath);
				共通処理.ErrProc("共通処理Fディレクトリ削除",e.Message);
				return false;
			}
		}
	}
}
