/*
 * Gathers the data for printed forms (prescription, vitals, medical record, order sheet, summary,
 * diagnoses, referral letter, certificate, general document) from the shared in-memory arrays in
 * 共変, and packs it into the print model objects of 電子カルテ.print. It also finds a print module in
 * the DLLs of the startup directory. Each public builder fills the patient, creator and
 * organisation parts first, sets the document dates, then adds the form-specific parts. If any
 * part comes back null, the build stops and returns null; a warning box appears only for the
 * common parts and a few others. The private getters search the arrays by patient ID and by
 * chart/revision or document ID, and they return null only when an exception is caught, so an
 * unmatched ID gives an empty object rather than null. The module lookup keeps one cached module
 * in static fields guarded by a lock.
 */
namespace 電子カルテ
{
	using System;
	using System.Windows.Forms;
	using System.Collections;
	using System.Reflection;
	using System.IO;

	using 電子カルテ.print;

	public class 共通帳票_XML
	{
		private const string CMsModId = "共通帳票_XML";
		/// <summary>
		/// Warning text the builders show when the patient, creator or organisation part cannot be
		/// built (and, in some builders, the treatment or referral-target part).
		/// </summary>
		private const string CMsMsg_NoData = "印字対象のデータがありません。";
		private const string CMsNoData = "---";

		/// <summary>
		/// Selects which shared array (共変.紹介状, 共変.診断書 or 共変.文書) the document-specific getters
		/// search; the switches compare it as an int.
		/// </summary>
		private enum 文書種類
		{
			紹介状 = 0,
			診断書 = 1,
			文書 = 2,
		}

		/// <summary>
		/// Selects which text field of a 共変.紹介状 record the referral content getter copies: 主訴 to
		/// N07, 目的 to N08, 症状 to N09_経過, 処方 to N10, コメント to N11.
		/// </summary>
		private enum 紹介状取得場所
		{
			主訴 = 0,
			目的 = 1,
			症状 = 2,
			処方 = 3,
			コメント = 4,
		}

		/// <summary>
		/// Cache of the last module found by 印刷モジュール取得, kept together with the name it was
		/// requested under and the flag below; the three are written together, inside the lock, and
		/// only after a successful lookup.
		/// </summary>
		private static I帳票印刷 取得済帳票印刷モジュール = null;
		private static string 取得済モジュール名 = null;
		private static bool 帳票印刷モジュール取得フラグ = false;
		/// <summary>
		/// Lock target for the cache; the empty array is used only as a reference to lock on.
		/// </summary>
		private static object lockObject = new object[0];

		public 共通帳票_XML()
		{
		}

		/// <summary>
		/// Returns a print module and reuses the cached one when the same name, null included, was
		/// requested before. A null name scans every DLL in the startup directory; a non-null name
		/// loads only that file, and only if it exists there. A failed lookup returns null and
		/// leaves the previous cache untouched, so the next call tries again.
		/// </summary>
		public static I帳票印刷 印刷モジュール取得(string モジュール名)
		{
			I帳票印刷 帳票印刷 = null;

			lock (lockObject)
			{
				// Plain string equality: null equals null, so repeated calls with null return the
				// module from the earlier scan without loading any DLL again.
				if (帳票印刷モジュール取得フラグ
					&& 取得済モジュール名 == モジュール名)
				{
					// すでに取得しているモジュール名と
					// 同一であれば、取得済モジュールを返す
					帳票印刷 = 取得済帳票印刷モジュール;
				}
				else if (モジュール名 == null)
				{
					string[] 格納ファイル;

					// 起動ディレクトリにあるDLLすべてを調査
					格納ファイル = Directory.GetFiles(共変.環境.Dir起動, "*.DLL");
					// Every DLL is examined even after a hit, and a later hit overwrites an
					// earlier one, so when several modules are usable the result depends on the
					// order in which Directory.GetFiles lists the files.
					foreach (string DLLファイル in 格納ファイル)
					{
						I帳票印刷 ret = アセンブリ内検索(DLLファイル);
						if (ret != null) 帳票印刷 = ret;
					}
				}
				else
				{
					// 起動ディレクトリに指定モジュール名が存在するか
					string ファイルパス = Path.Combine(共変.環境.Dir起動, モジュール名);
					if (File.Exists(ファイルパス))
					{
						// Path検索
						帳票印刷 = アセンブリ内検索(ファイルパス);
					}
				}
				// The requested name is stored, not the file that was found, so a later call with
				// a specific file name does not match a module cached from a null scan, even if it
				// is the same DLL.
				if (帳票印刷 != null)
				{
					帳票印刷モジュール取得フラグ = true;
					取得済モジュール名 = モジュール名;
					取得済帳票印刷モジュール = 帳票印刷;
				}
			}
			return 帳票印刷;
		}

		/// <summary>
		/// アセンブリ内の調査をおこなう
		/// </summary>
		/// <param name="DLLFile"></param>
		/// <returns>I帳票印刷、またはnull</returns>
		private static I帳票印刷 アセンブリ内検索(string DLLFile)
		{
			// Loading the file or listing its types can throw for files that are not .NET
			// assemblies or whose types cannot be resolved; such an exception makes the whole file
			// yield null.
			try
			{
				Assembly 帳票印刷assembly;

				// DLLを開く
				帳票印刷assembly = Assembly.LoadFrom(DLLFile);
				// アセンブリ内部のクラスを調査
				foreach (Type 帳票設定インタフェース型 in 帳票印刷assembly.GetTypes())
				{
					try
					{
						// I帳票会計型抽出
						Type t = 帳票設定インタフェース型.GetInterface(typeof(I帳票印刷).Name);
						if (t != null)
						{
							// インタフェースにキャストし、メソッドを呼び出す
							I帳票印刷 i帳票印刷 = Activator.CreateInstance(帳票設定インタフェース型) as I帳票印刷;
							if (i帳票印刷.使用可判定() == true)
							{
								return i帳票印刷;
							}
						}
					}
					// 調査クラスでエラー発生時はスルー
					catch { }
				}
			}
			// Assembly検索でエラーが発生したらNullを返す
			catch (Exception e)
			{
				string.Format("{0} : {1}", DLLFile, e.Message);
			}
			return null;
		}

		/// <summary>
		/// 楽患者情報印刷管理者　印刷設定モジュール起動
		/// </summary>
		/// <param name="親フォーム"></param>
		/// <param name="ユーザ種類"></param>
		public static void 印刷設定画面起動(Form 親フォーム, string ユーザ種類)
		{
			// Always passes a null name, so it gets the module found by scanning all DLLs, or the
			// one cached from an earlier null request.
			I帳票印刷 イメージ = 共通帳票_XML.印刷モジュール取得(null);
			if (イメージ == null) // 楽患者情報印刷管理者が取得できない場合
				return;

			I帳票印刷設定 帳票印刷設定 = イメージ.帳票印刷設定コントロール取得();
			// 印刷モジュールに帳票印刷設定機能が取得できない場合は終了
			if (帳票印刷設定 == null)
				return;

			Form 印刷設定Form = 帳票印刷設定.設定画面取得();
			if (印刷設定Form != null)
			{
				使用者種別 利用者;
				// Only the job type at index 4 of 共定.職種 gets administrator mode; every other
				// value, null included, gets その他.
				if (ユーザ種類 == 共定.職種[4])
					利用者 = 使用者種別.管理者;
				else
					利用者 = 使用者種別.その他;

				帳票印刷設定.使用者設定(利用者);
				// Shown modally over the parent form and disposed as soon as it closes, so the
				// settings form cannot be used again after this call.
				印刷設定Form.ShowDialog(親フォーム);
				印刷設定Form.Dispose();
			}
		}

		#region 処方箋
		/// <summary>
		/// Builds the prescription print data for one chart revision: patient, creator,
		/// organisation, dates, grouped prescription orders and insurance.
		/// </summary>
		public static 処方箋印刷情報 共通帳票_XML_処方箋(string Vs患者ID, string VsカルテNO, string Vs修正NO)
		{
			処方箋印刷情報 処方箋印刷情報 = new 処方箋印刷情報();

			// The wait cursor has to go back to Default on every exit path; each early return
			// below resets it before returning.
			Cursor.Current = Cursors.WaitCursor;

			// 患者情報
			print.患者情報 患者情報 = 共通帳票_XML_患者情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (患者情報 != null)
			{
				処方箋印刷情報.患者 = 患者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 作成者情報
			作成者情報 作成者情報 = 共通帳票_XML_作成者情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (作成者情報 != null)
			{
				処方箋印刷情報.作成者 = 作成者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 組織情報
			組織情報 組織情報 = 共通帳票_XML_組織情報取得();
			if (組織情報 != null)
			{
				処方箋印刷情報.組織 = 組織情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 文書情報
			処方箋印刷情報.文書.作成日付設定();
			処方箋印刷情報.文書.印刷日付設定();
			処方箋印刷情報.文書.文書日付設定();

			// オーダー情報
			用法情報リスト 用法情報リスト = 共通帳票_XML_処方情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (用法情報リスト != null)
			{
				処方箋印刷情報.オーダー = 用法情報リスト;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			// 保険情報
			print.保険情報 保険情報 = 共通帳票_XML_保険情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (保険情報 != null)
			{
				処方箋印刷情報.保険 = 保険情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			Cursor.Current = Cursors.Default;
			return 処方箋印刷情報;
		}
		#endregion

		#region バイタル
		/// <summary>
		/// バイタル
		/// </summary>
		/// <param name="Vs患者ID">患者ＩＤ</param>
		/// <param name="VsカルテNO">カルテＮＯ</param>
		/// <param name="Vs修正NO">修正ＮＯ</param>
		/// <returns></returns>
		public static バイタル履歴印刷情報 共通帳票_XML_バイタル(string Vs患者ID, string VsカルテNO, string Vs修正NO)
		{
			// Builds the vital-sign history form: the common parts, the visit date of the current
			// revision, and every vital record across the chart history.
			バイタル履歴印刷情報 バイタル = new バイタル履歴印刷情報();

			Cursor.Current = Cursors.WaitCursor;

			// 患者情報
			print.患者情報 患者情報 = 共通帳票_XML_患者情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (患者情報 != null)
			{
				バイタル.患者 = 患者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 作成者情報
			作成者情報 作成者情報 = 共通帳票_XML_作成者情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (作成者情報 != null)
			{
				バイタル.作成人 = 作成者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 組織情報
			組織情報 組織情報 = 共通帳票_XML_組織情報取得();
			if (組織情報 != null)
			{
				バイタル.組織 = 組織情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 文書情報
			バイタル.文書.作成日付設定();
			バイタル.文書.印刷日付設定();
			バイタル.文書.文書日付設定();

			// 診療情報
			print.診療情報 診療情報 = 共通帳票_XML_診療情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (診療情報 != null)
			{
				バイタル.診療 = 診療情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// バイタル情報
			身体所見情報リスト バイタル情報 = 共通帳票_XML_バイタル履歴取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (バイタル情報 != null)
			{
				バイタル.身体所見 = バイタル情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			Cursor.Current = Cursors.Default;
			return バイタル;
		}

		#endregion

		#region 診療録
		/// <summary>
		/// Builds the medical-record form for one revision: the common parts, the visit date, this
		/// chart's vitals with height and weight, the SOAP text and the prescriptions.
		/// </summary>
		public static 診療録印刷情報 共通帳票_XML_診療録(string Vs患者ID, string VsカルテNO, string Vs修正NO)
		{
			診療録印刷情報 診療録印刷情報 = new 診療録印刷情報();

			Cursor.Current = Cursors.WaitCursor;

			// 患者情報
			print.患者情報 患者情報 = 共通帳票_XML_患者情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (患者情報 != null)
			{
				診療録印刷情報.患者 = 患者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 作成者情報
			作成者情報 作成者情報 = 共通帳票_XML_作成者情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (作成者情報 != null)
			{
				診療録印刷情報.作成者 = 作成者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 組織情報
			組織情報 組織情報 = 共通帳票_XML_組織情報取得();
			if (組織情報 != null)
			{
				診療録印刷情報.組織 = 組織情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 文書情報
			診療録印刷情報.文書.作成日付設定();
			診療録印刷情報.文書.印刷日付設定();
			診療録印刷情報.文書.文書日付設定();

			// 診療情報
			print.診療情報 診療情報 = 共通帳票_XML_診療情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (診療情報 != null)
			{
				診療録印刷情報.診療 = 診療情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// バイタル情報
			身体所見情報リスト バイタル情報 = 共通帳票_XML_バイタル情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (バイタル情報 != null)
			{
				診療録印刷情報.身体所見 = バイタル情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			// 診療録情報
			文書内容 診療録内容 = 共通帳票_XML_診療録情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (診療録内容 != null)
			{
				診療録印刷情報.診療録内容 = 診療録内容;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			// オーダー情報
			用法情報リスト オーダー = 共通帳票_XML_処方情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (オーダー != null)
			{
				診療録印刷情報.オーダー = オーダー;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			Cursor.Current = Cursors.Default;
			return 診療録印刷情報;
		}
		#endregion

		#region オーダーシート
		/// <summary>
		/// Follows the same chain as the medical-record form but without vitals and SOAP; the
		/// grouped orders go into 内容, not オーダー.
		/// </summary>
		public static オーダー印刷情報 共通帳票_XML_オーダーシート(string Vs患者ID, string VsカルテNO, string Vs修正NO)
		{
			オーダー印刷情報 オーダー印刷情報 = new オーダー印刷情報();

			Cursor.Current = Cursors.WaitCursor;

			// 患者情報
			print.患者情報 患者情報 = 共通帳票_XML_患者情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (患者情報 != null)
			{
				オーダー印刷情報.患者 = 患者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 作成者情報
			作成者情報 作成者情報 = 共通帳票_XML_作成者情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (作成者情報 != null)
			{
				オーダー印刷情報.作成者 = 作成者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 組織情報
			組織情報 組織情報 = 共通帳票_XML_組織情報取得();
			if (組織情報 != null)
			{
				オーダー印刷情報.組織 = 組織情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 文書情報
			オーダー印刷情報.文書.作成日付設定();
			オーダー印刷情報.文書.印刷日付設定();
			オーダー印刷情報.文書.文書日付設定();

			// 診療情報
			print.診療情報 診療情報 = 共通帳票_XML_診療情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (診療情報 != null)
			{
				オーダー印刷情報.診療 = 診療情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// オーダー情報
			用法情報リスト オーダー = 共通帳票_XML_処方情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (オーダー != null)
			{
				オーダー印刷情報.内容 = オーダー;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			Cursor.Current = Cursors.Default;
			return オーダー印刷情報;
		}
		#endregion

		#region サマリ
		/// <summary>
		/// The summary and problem getters match on patient ID only; the chart and revision numbers
		/// are passed to them but not used.
		/// </summary>
		public static サマリー印刷情報 共通帳票_XML_サマリー(string Vs患者ID, string VsカルテNO, string Vs修正NO)
		{
			サマリー印刷情報 サマリー印刷情報 = new サマリー印刷情報();

			Cursor.Current = Cursors.WaitCursor;

			// 患者情報
			print.患者情報 患者情報 = 共通帳票_XML_患者情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (患者情報 != null)
			{
				サマリー印刷情報.患者 = 患者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 作成者情報
			作成者情報 作成者情報 = 共通帳票_XML_作成者情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (作成者情報 != null)
			{
				サマリー印刷情報.作成者 = 作成者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 組織情報
			組織情報 組織情報 = 共通帳票_XML_組織情報取得();
			if (組織情報 != null)
			{
				サマリー印刷情報.組織 = 組織情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 文書情報
			サマリー印刷情報.文書.作成日付設定();
			サマリー印刷情報.文書.印刷日付設定();
			サマリー印刷情報.文書.文書日付設定();

			// サマリー情報
			文書内容 サマリー内容 = 共通帳票_XML_サマリー情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (サマリー内容 != null)
			{
				サマリー印刷情報.サマリー = サマリー内容;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			// プロブレム情報
			文書内容 プロブレム内容 = 共通帳票_XML_プロブレム情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (プロブレム内容 != null)
			{
				サマリー印刷情報.プロブレム = プロブレム内容;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			Cursor.Current = Cursors.Default;
			return サマリー印刷情報;
		}
		#endregion

		#region 病名
		public static 病名印刷情報 共通帳票_XML_病名(string Vs患者ID, string VsカルテNO, string Vs修正NO)
		{
			// Diagnoses come from 共変.病名 by patient ID; an empty list is still a valid result and
			// is printed.
			病名印刷情報 _病名印刷情報 = new 病名印刷情報();

			Cursor.Current = Cursors.WaitCursor;

			// 患者情報
			print.患者情報 患者情報 = 共通帳票_XML_患者情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (患者情報 != null)
			{
                _病名印刷情報.患者 = 患者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 作成者情報
			作成者情報 作成者情報 = 共通帳票_XML_作成者情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (作成者情報 != null)
			{
                _病名印刷情報.作成者 = 作成者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 組織情報
			組織情報 組織情報 = 共通帳票_XML_組織情報取得();
			if (組織情報 != null)
			{
                _病名印刷情報.組織 = 組織情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 文書情報
            _病名印刷情報.文書.作成日付設定();
            _病名印刷情報.文書.印刷日付設定();
            _病名印刷情報.文書.文書日付設定();

			// 病名情報
			病名情報リスト 病名情報 = 共通帳票_XML_病名情報取得(Vs患者ID, VsカルテNO, Vs修正NO);
			if (病名情報 != null)
			{
                _病名印刷情報.病名 = 病名情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			Cursor.Current = Cursors.Default;
			return _病名印刷情報;
		}
		#endregion

		/// <summary>
		/// 医療情報提供書（紹介状）印刷
		/// </summary>
		/// <returns></returns>
		public static 医療情報提供書印刷情報 共通帳票_XML_医療情報提供書(string Vs患者ID, string Vs紹介状ID)
		{
			// The chart and revision numbers are null here, so the chart override in the patient
			// getter matches only chart records whose numbers are themselves null; otherwise the
			// data from 共変.患者情報1 is kept.
			医療情報提供書印刷情報 印刷情報 = new 医療情報提供書印刷情報();

			Cursor.Current = Cursors.WaitCursor;

			// 患者情報
			print.患者情報 患者情報 = 共通帳票_XML_患者情報取得(Vs患者ID, null, null);
			if (患者情報 != null)
			{
				印刷情報.患者 = 患者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 作成者情報
			作成者情報 作成者情報 = 共通帳票_XML_作成者情報取得(文書種類.紹介状, Vs患者ID, Vs紹介状ID);
			if (作成者情報 != null)
			{
				印刷情報.作成者 = 作成者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 組織情報
			組織情報 組織情報 = 共通帳票_XML_組織情報取得();
			if (組織情報 != null)
			{
				印刷情報.組織 = 組織情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 紹介先情報
			紹介先情報 紹介先情報 = 共通帳票_XML_紹介状_紹介先取得(Vs患者ID, Vs紹介状ID);
			if (紹介先情報 != null)
			{
				印刷情報.紹介先 = 紹介先情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 文書情報
			印刷情報.文書.作成日付設定();
			印刷情報.文書.印刷日付設定();
			印刷情報.文書.文書日付設定();

			// 主訴情報
			文書内容 主訴情報 = 共通帳票_XML_紹介状_内容取得(紹介状取得場所.主訴, Vs患者ID, Vs紹介状ID);
			if (主訴情報 != null)
			{
				印刷情報.主訴 = 主訴情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			// 目的情報
			文書内容 目的情報 = 共通帳票_XML_紹介状_内容取得(紹介状取得場所.目的, Vs患者ID, Vs紹介状ID);
			if (目的情報 != null)
			{
				印刷情報.目的 = 目的情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			// 紹介情報
			文書内容 紹介情報 = 共通帳票_XML_紹介状_内容取得(紹介状取得場所.症状, Vs患者ID, Vs紹介状ID);
			if (紹介情報 != null)
			{
				印刷情報.症状 = 紹介情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			// 処方情報
			文書内容 処方情報 = 共通帳票_XML_紹介状_内容取得(紹介状取得場所.処方, Vs患者ID, Vs紹介状ID);
			if (処方情報 != null)
			{
				印刷情報.処方 = 処方情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}
			// コメント情報
			文書内容 コメント情報 = 共通帳票_XML_紹介状_内容取得(紹介状取得場所.コメント, Vs患者ID, Vs紹介状ID);
			if (コメント情報 != null)
			{
				印刷情報.コメント = コメント情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			Cursor.Current = Cursors.Default;
			return 印刷情報;
		}

		/// <summary>
		/// 共通帳票_XML_診断書印刷
		/// </summary>
		public static 診断書印刷情報 共通帳票_XML_診断書(string Vs患者ID, string Vs診断書ID)
		{
			診断書印刷情報 診断書印刷情報 = new 診断書印刷情報();

			Cursor.Current = Cursors.WaitCursor;

			// 患者情報
			print.患者情報 患者情報 = 共通帳票_XML_患者情報取得(Vs患者ID, null, null);
			if (患者情報 != null)
			{
				診断書印刷情報.患者 = 患者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}
			// 作成者情報
			作成者情報 作成者情報 = 共通帳票_XML_作成者情報取得(文書種類.診断書, Vs患者ID, Vs診断書ID);

			if (作成者情報 != null)
			{
				診断書印刷情報.作成者 = 作成者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 組織情報
			組織情報 組織情報 = 共通帳票_XML_組織情報取得();
			if (組織情報 != null)
			{
				診断書印刷情報.組織 = 組織情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 文書情報
			文書情報 文書情報 = 共通帳票_XML_文書情報取得(文書種類.診断書, Vs患者ID, Vs診断書ID);
			if (文書情報 != null)
			{
				診断書印刷情報.文書 = 文書情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			// 内容情報
			文書内容 内容情報 = 共通帳票_XML_診断書_内容取得(Vs患者ID, Vs診断書ID);
			if (内容情報 != null)
			{
				診断書印刷情報.内容 = 内容情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			Cursor.Current = Cursors.Default;
			return 診断書印刷情報;
		}

		/// <summary>
		/// 共通帳票_XML_文書印刷
		/// </summary>
		public static 文書印刷情報 共通帳票_XML_文書(string Vs患者ID, string Vs文書ID)
		{
			文書印刷情報 文書印刷情報 = new 文書印刷情報();

			Cursor.Current = Cursors.WaitCursor;

			// 患者情報
			print.患者情報 患者情報 = 共通帳票_XML_患者情報取得(Vs患者ID, null, null);
			if (患者情報 != null)
			{
				文書印刷情報.患者 = 患者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 作成者情報
			作成者情報 作成者情報 = 共通帳票_XML_作成者情報取得(文書種類.文書, Vs患者ID, Vs文書ID);
			if (作成者情報 != null)
			{
				文書印刷情報.作成者 = 作成者情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 組織情報
			組織情報 組織情報 = 共通帳票_XML_組織情報取得();
			if (組織情報 != null)
			{
				文書印刷情報.組織 = 組織情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(CMsMsg_NoData, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return null;
			}

			// 文書情報
			文書情報 文書情報 = 共通帳票_XML_文書情報取得(文書種類.文書, Vs患者ID, Vs文書ID);
			if (文書情報 != null)
			{
				文書印刷情報.文書 = 文書情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			// 内容情報
			文書内容 内容情報 = 共通帳票_XML_文書_内容取得(Vs患者ID, Vs文書ID);
			if (内容情報 != null)
			{
				文書印刷情報.内容 = 内容情報;
			}
			else
			{
				Cursor.Current = Cursors.Default;
				return null;
			}

			Cursor.Current = Cursors.Default;
			return 文書印刷情報;
		}

		/// <summary>
		/// 患者情報取得
		/// </summary>
		/// <param name="Vs患者ID"></param>
		/// <param name="VsカルテNO"></param>
		/// <param name="Vs修正NO"></param>
		/// <returns></returns>
		private static print.患者情報 共通帳票_XML_患者情報取得(string Vs患者ID, string VsカルテNO, string Vs修正NO)
		{
			// Fills name, kana, sex, birth date in Japanese era form, age and address from
			// 共変.患者情報1, and blood type from 共変.患者情報2. If the patient was found, it then overwrites
			// name, sex, birth date, age and blood type with the values stored on the matching
			// chart revision.
			print.患者情報 _患者情報 = new print.患者情報();
			try
			{
				// Starts as true and becomes false once the patient is found in 共変.患者情報1; only
				// then is the chart consulted, and it becomes true again when a chart record
				// matches.
				bool 簡易情報取得 = true;
				int 患者位置 = -1;
				for (int a = 0; a < 共変.患者情報1.Length; a++)
				{
					// The loop does not stop at the first match, so a later duplicate ID
					// overwrites the earlier values and 患者位置.
					if (Vs患者ID == 共変.患者情報1[a].N01_患者ID)
					{
						_患者情報.患者コード = 共変.患者情報1[a].N01_患者ID;
						_患者情報.患者カナ氏名 = 共変.患者情報1[a].N03_カナ;
						_患者情報.患者氏名 = 共変.患者情報1[a].N02_名称;
						_患者情報.性別 = 共変.患者情報1[a].N04_性別;
						_患者情報.生年月日 = 共通処理.和暦変換(共変.患者情報1[a].N05_生年月日);
						_患者情報.年齢 = 共通処理.年齢算出(共変.患者情報1[a].N05_生年月日);
						// Reads the contact array at the same index as 共変.患者情報1, so the two arrays
						// must line up record by record.
						_患者情報.住所 = 共変.患者連絡先[a].N21_住所1;
						患者位置 = a;
						簡易情報取得 = false;
					}
				}
				for (int a = 0; a < 共変.患者情報2.Length; a++)
				{
					if (Vs患者ID == 共変.患者情報2[a].N01_患者ID)
					{
						// ABO and Rh are joined without a separator, e.g. "A" and "+" give "A+".
						_患者情報.血液型 = 共変.患者情報2[a].N06_血液型 + 共変.患者情報2[a].N07_血液型_RH;
					}
				}
				if (簡易情報取得 == false)
				{
					for (int a = 0; a < 共変.カルテ.Length; a++)
					{
						if (Vs患者ID == 共変.カルテ[a].N01_患者ID &&VsカルテNO == 共変.カルテ[a].N02_カルテNO && Vs修正NO == 共変.カルテ[a].N03_修正NO)
						{
							_患者情報.患者コード = 共変.カルテ[a].N01_患者ID;
							_患者情報.患者氏名 = 共変.カルテ[a].N28_患者名;
							_患者情報.性別 = 共変.カルテ[a].N29_性別;
							_患者情報.生年月日 = 共通処理.和暦変換(共変.カルテ[a].N30_生年月日);
							_患者情報.年齢 = 共通処理.年齢算出(共変.カルテ[a].N30_生年月日);
							_患者情報.血液型 = 共変.カルテ[a].N31_血液型;
							// The Rh part is appended only when it is not empty, so a blank Rh
							// leaves just the chart's ABO value.
							if (共変.カルテ[a].N32_血液型_Rh != "")
							{
								_患者情報.血液型 += 共変.カルテ[a].N32_血液型_Rh;
							}
							// The address still comes from the contact record found earlier, not
							// from the chart.
							_患者情報.住所 = 共変.患者連絡先[患者位置].N21_住所1;
							簡易情報取得 = true;
							break;
						}
					}
				}
				// An unmatched ID arrives here with an empty object, not null, so the builders'
				// null checks catch only exceptions.
				return _患者情報;
			}
			catch (Exception ex)
			{
				// The error goes to 共通処理.ErrProc tagged with this method's name; the null return
				// makes the builder show the no-data warning.
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_患者情報取得", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 作成者情報取得
		/// </summary>
		/// <param name="Vs患者ID"></param>
		/// <param name="VsカルテNO"></param>
		/// <param name="Vs修正NO"></param>
		/// <returns></returns>
		private static 作成者情報 共通帳票_XML_作成者情報取得(string Vs患者ID, string VsカルテNO, string Vs修正NO)
		{
			// Takes department and doctor name from the matching chart revision, then the narcotic
			// licence number of the user whose code equals the chart's doctor ID. There is no
			// break, so the last matching chart record and the last matching user win.
			作成者情報 _作成者情報 = new 作成者情報();
			try
			{
				for (int a = 0; a < 共変.カルテ.Length; a++)
				{
					if (Vs患者ID == 共変.カルテ[a].N01_患者ID && VsカルテNO == 共変.カルテ[a].N02_カルテNO && Vs修正NO == 共変.カルテ[a].N03_修正NO)
					{
						_作成者情報.診療科 = 共変.カルテ[a].N05_診療科;
						_作成者情報.氏名 = 共変.カルテ[a].N27_医師名;
						for (int b = 0; b < 共変.マ利用者.Length; b++)
						{
							if (共変.カルテ[a].N06_医師ID == 共変.マ利用者[b].N01_コード)
							{
								_作成者情報.麻薬免許番号 = 共変.マ利用者[b].N07_麻薬免許番号;
							}
						}
					}
				}
				return _作成者情報;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_作成者情報取得", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 作成者情報取得
		/// </summary>
		/// <param name="Vs文書種類"></param>
		/// <param name="Vs患者ID"></param>
		/// <param name="Vs文書NO"></param>
		/// <returns></returns>
		private static 作成者情報 共通帳票_XML_作成者情報取得(文書種類 Vs文書種類, string Vs患者ID, string Vs文書NO)
		{
			// Each document type reads the creator from a different array and field pair, and the
			// last record that matches both patient and document ID wins; the narcotic licence
			// number is not set by this overload.
			作成者情報 _作成者情報 = new 作成者情報();
			try
			{
				switch ((int)Vs文書種類)
				{
					case (int)文書種類.文書: // 文書
						for (int a = 0; a < 共変.文書.Length; a++)
						{
							if (Vs患者ID == 共変.文書[a].N02_患者ID && Vs文書NO == 共変.文書[a].N01_文書ID)
							{
								_作成者情報.診療科 = 共変.文書[a].N11_診療科;
								_作成者情報.氏名 = 共変.文書[a].N10_医師名;
							}
						}
						break;
					case (int)文書種類.診断書: // 診断書
						for (int a = 0; a < 共変.診断書.Length; a++)
						{
							if (Vs患者ID == 共変.診断書[a].N02_患者ID && Vs文書NO == 共変.診断書[a].N01_診断書ID)
							{
								_作成者情報.診療科 = 共変.診断書[a].N11_診療科;
								_作成者情報.氏名 = 共変.診断書[a].N10_医師名;
							}
						}
						break;
					case (int)文書種類.紹介状: // 紹介状
						for (int a = 0; a < 共変.紹介状.Length; a++)
						{
							if (Vs患者ID == 共変.紹介状[a].N02_患者ID && Vs文書NO == 共変.紹介状[a].N01_紹介状ID)
							{
								_作成者情報.診療科 = 共変.紹介状[a].N17_診療科;
								_作成者情報.氏名 = 共変.紹介状[a].N16_医師名;
							}
						}
						break;
				}
				return _作成者情報;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_作成者情報取得_文書", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 組織情報取得
		/// </summary>
		/// <returns></returns>
		private static 組織情報 共通帳票_XML_組織情報取得()
		{
			// Always uses the first row of 共変.マ医療機関; an empty array throws, the error is logged,
			// and the builders stop with the warning.
			組織情報 _組織情報 = new 組織情報();
			try
			{
				_組織情報.住所 = 共変.マ医療機関[0].N04_住所1;
				_組織情報.住所2 = 共変.マ医療機関[0].N05_住所2;
				// The organisation name is the two name fields joined with no separator.
				_組織情報.組織名 = 共変.マ医療機関[0].N01_医療機関名1 + 共変.マ医療機関[0].N02_医療機関名2;
				_組織情報.電話番号 = 共変.マ医療機関[0].N06_電話番号;
				_組織情報.組織コード = 共変.マ医療機関[0].N13_施設ID;
				return _組織情報;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_組織情報取得", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 文書情報取得
		/// </summary>
		/// <param name="Vs文書種類"></param>
		/// <param name="Vs患者ID"></param>
		/// <param name="Vs文書NO"></param>
		/// <returns></returns>
		private static 文書情報 共通帳票_XML_文書情報取得(文書種類 Vs文書種類, string Vs患者ID, string Vs文書NO)
		{
			// Sets the three dates first, then the title from the last matching certificate or
			// document record; for a referral letter the title is left unset.
			文書情報 _文書情報 = new 文書情報();
			try
			{
				_文書情報.作成日付設定();
				_文書情報.印刷日付設定();
				_文書情報.文書日付設定();
				switch ((int)Vs文書種類)
				{
					case (int)文書種類.文書: // 文書
							for (int a = 0; a < 共変.文書.Length; a ++)
							{
								if (Vs患者ID == 共変.文書[a].N02_患者ID &&Vs文書NO == 共変.文書[a].N01_文書ID)
								{
									_文書情報.文書名 = 共変.文書[a].N04_タイトル;
								}
							}
							break;
					case (int)文書種類.診断書: // 診断書
							for (int a = 0; a < 共変.診断書.Length; a ++)
							{
								if (Vs患者ID == 共変.診断書[a].N02_患者ID &&Vs文書NO == 共変.診断書[a].N01_診断書ID)
								{
									_文書情報.文書名 = 共変.診断書[a].N04_タイトル;
								}
							}
							break;
					case (int)文書種類.紹介状: // 紹介状
							break;
				}
				return _文書情報;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_文書情報取得", ex.Message);
				return null;
			}
		}
		
		/// <summary>
		/// 診療情報取得
		/// </summary>
		/// <param name="Vs患者ID"></param>
		/// <param name="VsカルテNO"></param>
		/// <param name="Vs修正NO"></param>
		/// <returns></returns>
		private static print.診療情報 共通帳票_XML_診療情報取得(string Vs患者ID, string VsカルテNO, string Vs修正NO)
		{
			print.診療情報 _診療情報 = new print.診療情報();
			try
			{
				for (int a = 0; a < 共変.カルテ.Length; a ++)
				{
					if (Vs患者ID == 共変.カルテ[a].N01_患者ID && VsカルテNO == 共変.カルテ[a].N02_カルテNO && Vs修正NO == 共変.カルテ[a].N03_修正NO)
					{
						// N04_受診日 must have at least 8 characters in year-month-day order, e.g.
						// "12345678" gives year "1234", month "56", day "78"; a shorter value
						// makes Substring throw, and the getter returns null.
						string wk日付 = 共変.カルテ[a].N04_受診日;
						string 年 = wk日付.Substring(0, 4);
						string 月 = wk日付.Substring(4, 2);
						string 日 = wk日付.Substring(6, 2);

						// Only the date is known, so hour, minute and second are passed as null;
						// with several matches the last one sets the date.
						_診療情報.診療日時設定(年,月,日,null,null,null);
					}
				}
				return _診療情報;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_診療情報取得", ex.Message);
				return null;
			}
		}
		
		/// <summary>
		/// 診療録情報取得
		/// </summary>
		/// <param name="Vs患者ID"></param>
		/// <param name="VsカルテNO"></param>
		/// <param name="Vs修正NO"></param>
		/// <returns></returns>
		private static 文書内容 共通帳票_XML_診療録情報取得(string Vs患者ID, string VsカルテNO, string Vs修正NO)
		{
			// Returns the SOAP text of the first matching revision, inline as RTF; with no match,
			// 取得方法 and 内容RTF are never assigned.
			文書内容 _内容 = new 文書内容();
			try
			{
				for (int a = 0; a < 共変.カルテ.Length; a ++)
				{
					if (Vs患者ID == 共変.カルテ[a].N01_患者ID && VsカルテNO == 共変.カルテ[a].N02_カルテNO && Vs修正NO == 共変.カルテ[a].N03_修正NO)
					{
						_内容.取得方法 = "Inline";
						_内容.内容RTF = 共変.カルテ[a].N07_SOAP;
						break;
					}
				}
				return _内容;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_診療録情報取得", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// バイタル情報取得
		/// </summary>
		/// <param name="Vs患者ID"></param>
		/// <param name="VsカルテNO"></param>
		/// <param name="Vs修正NO"></param>
		/// <returns></returns>
		private static 身体所見情報リスト 共通帳票_XML_バイタル情報取得(string Vs患者ID, string VsカルテNO, string Vs修正NO)
		{
			// Collects every vital record for the patient and chart number, from any revision, in
			// array order. It then copies height, weight and BMI from the matching chart revision
			// into the first entry, adding an empty entry to hold them when there are no vitals.
			身体所見情報リスト _身体所見情報リスト = new 身体所見情報リスト();
			try
			{
				for (int a = 0; a < 共変.バイタル.Length; a ++)
				{
					身体所見情報 _身体所見情報 = null;
					if (Vs患者ID == 共変.バイタル[a].N01_患者ID && VsカルテNO == 共変.バイタル[a].N02_カルテNO)
					{
						_身体所見情報 = new 身体所見情報();
						_身体所見情報.測定時刻 = 共変.バイタル[a].N04_バイタル時刻;
						_身体所見情報.体温 = 共変.バイタル[a].N05_体温;
						_身体所見情報.脈拍 = 共変.バイタル[a].N06_脈拍;
						_身体所見情報.左SP = 共変.バイタル[a].N07_左SP;
						_身体所見情報.左DP = 共変.バイタル[a].N08_左DP;
						_身体所見情報.右SP = 共変.バイタル[a].N09_右SP;
						_身体所見情報.右DP = 共変.バイタル[a].N10_右DP;
						_身体所見情報リスト.Add(_身体所見情報);
					}
				}
				for (int a = 0; a < 共変.カルテ.Length; a ++)
				{
					身体所見情報 __身体所見情報;
					if (Vs患者ID == 共変.カルテ[a].N01_患者ID && VsカルテNO == 共変.カルテ[a].N02_カルテNO && Vs修正NO == 共変.カルテ[a].N03_修正NO)
					{
						if (_身体所見情報リスト.Count > 0)
						{
							__身体所見情報 = _身体所見情報リスト[0];
						}
						else
						{
							__身体所見情報 = new 身体所見情報();
							_身体所見情報リスト.Add(__身体所見情報);
						}
						__身体所見情報.身長 = 共変.カルテ[a].N11_身長;
						__身体所見情報.体重 = 共変.カルテ[a].N12_体重;
						__身体所見情報.BMI = 共変.カルテ[a].N13_BMI;
						break;
					}
				}
				return _身体所見情報リスト;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_バイタル情報取得", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// バイタル履歴情報取得
		/// </summary>
		/// <param name="Vs患者ID"></param>
		/// <param name="VsカルテNO"></param>
		/// <param name="Vs修正NO"></param>
		/// <returns></returns>
		private static 身体所見情報リスト 共通帳票_XML_バイタル履歴取得(string Vs患者ID, string VsカルテNO, string Vs修正NO)
		{
			// Builds one entry per vital record for every chart in 共変.カルテ履歴, then appends the
			// current chart's vitals. To do this it points the shared 共変.環境 chart fields at each
			// history record, calls 共通処理F.CsvRead(210), and reads 共変.バイタル afterwards. The original
			// environment values and the original vital array are saved first and put back at the
			// end.
			身体所見情報リスト _身体所見情報リスト = new 身体所見情報リスト();
			try
			{
				string 受診日時 = "";
				string カルテNO１ = 共変.環境.診療カルテNO;
				string カルテ枝番１ = 共変.環境.診療カルテ枝番;
				string 診療年月日格納 = 共変.環境.診療年月日;

				// バイタルの格納
				ArrayList _配列 = new ArrayList();
				if (共変.バイタル != null)
				{
					for (int j = 0; j < 共変.バイタル.Length; j++)
					{
						_配列.Add(共変.バイタル[j]);
					}
				}

				int v回数 = 0;
				for (int a = 0; a < 共変.カルテ履歴.Length; a ++)
				{
					共変.環境.診療カルテNO = 共変.カルテ履歴[a].N02_カルテNO;
					共変.環境.診療カルテ枝番 = 共変.カルテ履歴[a].N03_修正NO;
					共変.環境.診療年月日 = 共変.カルテ履歴[a].N04_受診日;
					// The entries added for this history record are whatever 共変.バイタル holds right
					// after this call; height, weight and BMI come from the history record itself.
					共通処理F.CsvRead(210);
					if (共変.バイタル != null)
					{
						int j = 0;
						for (; j < 共変.バイタル.Length; j++)
						{
							身体所見情報 _身体所見情報 = new 身体所見情報();
							受診日時 = 共変.カルテ履歴[a].N04_受診日;
							// Turns an 8-character value into slash form, e.g. "12345678" becomes
							// "1234/56/78"; a shorter value throws and the whole history returns
							// null.
							受診日時 = 受診日時.Substring(0, 4) + "/" + 受診日時.Substring(4, 2) + "/" + 受診日時.Substring(6, 2);
							_身体所見情報.受診日時 = 受診日時;
							_身体所見情報.測定時刻 = 共変.バイタル[j].N04_バイタル時刻;
							_身体所見情報.体温 = 共変.バイタル[j].N05_体温;
							_身体所見情報.脈拍 = 共変.バイタル[j].N06_脈拍;
							_身体所見情報.左SP = 共変.バイタル[j].N07_左SP;
							_身体所見情報.左DP = 共変.バイタル[j].N08_左DP;
							_身体所見情報.右SP = 共変.バイタル[j].N09_右SP;
							_身体所見情報.右DP = 共変.バイタル[j].N10_右DP;
							_身体所見情報.身長 = 共変.カルテ履歴[a].N11_身長;
							_身体所見情報.体重 = 共変.カルテ履歴[a].N12_体重;
							_身体所見情報.BMI = 共変.カルテ履歴[a].N13_BMI;
							_身体所見情報リスト.Add(_身体所見情報);
						}
						v回数 += j;
					}
				}
				for (int a = 0; a < _配列.Count; a++)
				{
					身体所見情報 _身体所見情報 = new 身体所見情報();
					共構_バイタル _今回バイタル = (共構_バイタル)_配列[a];
					// The current chart's vitals take the saved 診療年月日 as their date, and take
					// height, weight and BMI from 共変.カルテ身長体重 rather than from a history record.
					受診日時 = 診療年月日格納;
					受診日時 = 受診日時.Substring(0, 4) + "/" + 受診日時.Substring(4, 2) + "/" + 受診日時.Substring(6, 2);
					_身体所見情報.受診日時 = 受診日時;
					_身体所見情報.測定時刻 = _今回バイタル.N04_バイタル時刻;
					_身体所見情報.体温 = _今回バイタル.N05_体温;
					_身体所見情報.脈拍 = _今回バイタル.N06_脈拍;
					_身体所見情報.左SP = _今回バイタル.N07_左SP;
					_身体所見情報.左DP = _今回バイタル.N08_左DP;
					_身体所見情報.右SP = _今回バイタル.N09_右SP;
					_身体所見情報.右DP = _今回バイタル.N10_右DP;
					_身体所見情報.身長 = 共変.カルテ身長体重.N11_身長;
					_身体所見情報.体重 = 共変.カルテ身長体重.N12_体重;
					_身体所見情報.BMI = 共変.カルテ身長体重.N13_BMI;
					_身体所見情報リスト.Add(_身体所見情報);
				}
				// Puts back the three environment values and the vital array saved at the start,
				// so callers see the same shared state as before the history was read.
				共変.環境.診療カルテNO = カルテNO１;
				共変.環境.診療カルテ枝番 = カルテ枝番１;
				共変.環境.診療年月日 = 診療年月日格納;
				共変.バイタル = (共構_バイタル[])_配列.ToArray(typeof(共構_バイタル));
				return _身体所見情報リスト;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_バイタル履歴取得", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// サマリー情報取得
		/// </summary>
		/// <param name="Vs患者ID"></param>
		/// <param name="VsカルテNO"></param>
		/// <param name="Vs修正NO"></param>
		/// <returns></returns>
		private static 文書内容 共通帳票_XML_サマリー情報取得(string Vs患者ID, string VsカルテNO, string Vs修正NO)
		{
			// Matches on patient ID only; when the patient has several summary rows, the last one
			// wins.
			文書内容 _内容 = new 文書内容();
			try
			{
				for (int a = 0; a < 共変.サマリ.Length; a ++)
				{
					if (Vs患者ID == 共変.サマリ[a].N01_患者ID)
					{
						_内容.取得方法 = "Inline";
						_内容.内容RTF = 共変.サマリ[a].N02_サマリ;
					}
				}
				return _内容;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_サマリー情報取得", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// プロブレム情報取得
		/// </summary>
		/// <param name="Vs患者ID"></param>
		/// <param name="VsカルテNO"></param>
		/// <param name="Vs修正NO"></param>
		/// <returns></returns>
		private static 文書内容 共通帳票_XML_プロブレム情報取得(string Vs患者ID, string VsカルテNO, string Vs修正NO)
		{
			// Matches on patient ID only; the last problem row for the patient supplies the text.
			文書内容 _内容 = new 文書内容();
			try
			{
				for (int a = 0; a < 共変.プロブレム.Length; a ++)
				{
					if (Vs患者ID == 共変.プロブレム[a].N02_患者ID)
					{
						_内容.取得方法 = "Inline";
						_内容.内容RTF = 共変.プロブレム[a].N03_プロブレム;
					}
				}
				return _内容;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_プロブレム情報取得", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 処方情報取得
		/// </summary>
		/// <param name="Vs患者ID"></param>
		/// <param name="VsカルテNO"></param>
		/// <param name="Vs修正NO"></param>
		/// <returns></returns>
		private static 用法情報リスト 共通帳票_XML_処方情報取得(string Vs患者ID, string VsカルテNO, string Vs修正NO)
		{
			// Collects the orders for the patient and chart number (all revisions), sorts them by
			// display order, and splits them into usage groups. A new 用法情報 starts whenever
			// N24_グループ番号 differs from the previous order's, so equal group numbers that are not
			// adjacent after sorting become separate groups. Example: sorted groups 1,1,2,1 give
			// three usage entries holding 2, 1 and 1 drugs.
			用法情報リスト 用法情報リスト = new 用法情報リスト();
			try
			{
				// 対象オーダの抽出
				ArrayList 抽出配列 = new ArrayList();
				for (int a = 0; a < 共変.オーダ.Length; a ++)
				{
					if (Vs患者ID == 共変.オーダ[a].N01_患者ID && VsカルテNO == 共変.オーダ[a].N02_カルテNO)
					{
						抽出配列.Add(共変.オーダ[a]);
					}
				}
				// ソートの実施
				IComparer comparer = new XML共通処理_オーダ順序();
				// ArrayList.Sort is not stable, so orders with equal display numbers may change
				// their relative order, which changes how groups are split.
				抽出配列.Sort(comparer);

				// With no orders, an empty list is returned, and the builders accept it as valid.
				if (抽出配列.Count > 0)
				{
					string グループ = "";
					共構_オーダ _オーダ;
					用法情報 用法情報 = new 用法情報();
					// The first usage entry is seeded from the first sorted order. Like later
					// groups, it copies its usage comment from N18_用法コメント.
					_オーダ = (共構_オーダ)抽出配列[0];
					グループ = _オーダ.N24_グループ番号;
					用法情報.用法 = _オーダ.N17_用法;
					用法情報.日数 = _オーダ.N15_回数;
					用法情報.コメント = _オーダ.N18_用法コメント;
					// The loop starts again at index 0; the first order matches the seeded group,
					// so it goes into the seeded entry instead of starting a new one.
					for (int a = 0; a < 抽出配列.Count; a ++)
					{
						// An exception while copying one order is swallowed, so that order is left
						// out and the rest still print.
						try
						{
							共構_オーダ _オーダ2 = (共構_オーダ)抽出配列[a];
							if (_オーダ2.N24_グループ番号 != グループ)
							{
								用法情報リスト.Add(用法情報);
								用法情報 = new 用法情報();
								用法情報.用法 = _オーダ2.N17_用法;
								用法情報.日数 = _オーダ2.N15_回数;
								用法情報.コメント = _オーダ2.N18_用法コメント;
								グループ = _オーダ2.N24_グループ番号;
							}

							print.処方情報 _処方情報 = new print.処方情報();
							_処方情報.区分 = _オーダ2.N05_区分;
							_処方情報.名称 = _オーダ2.N10_名称;
							_処方情報.一日使用量 = _オーダ2.N14_数量;
							_処方情報.単位 = _オーダ2.N12_単位;
							_処方情報.厚生省コード = _オーダ2.N04_コード;
							_処方情報.粉末化 = _オーダ2.N21_粉末化;
							_処方情報.混剤フラグ = _オーダ2.N22_混剤;
							_処方情報.混剤区分 = _オーダ2.N06_混剤区分番号;
							_処方情報.保険 = _オーダ2.N23_保険;
							_処方情報.備考 = _オーダ2.N19_コメント;
							_処方情報.麻毒 = _オーダ2.N13_麻毒;
							用法情報.処方.Add(_処方情報);
						}
						catch
						{
						}

					}
					// The last open group is added only after the loop, since groups are otherwise
					// added only when the next group begins.
					用法情報リスト.Add(用法情報);

				}
				return 用法情報リスト;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_処方情報取得", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 病名情報取得
		/// </summary>
		/// <param name="Vs患者ID"></param>
		/// <param name="VsカルテNO"></param>
		/// <param name="Vs修正NO"></param>
		/// <returns></returns>
		private static 病名情報リスト 共通帳票_XML_病名情報取得(string Vs患者ID, string VsカルテNO, string Vs修正NO)
		{
			// Keeps every diagnosis of the patient whose delete flag is not the text of enum有無.あり;
			// the chart and revision numbers are not used.
			病名情報リスト _病名情報リスト = new 病名情報リスト();
			try
			{
				for (int a = 0; a < 共変.病名.Length; a ++)
				{
					if (Vs患者ID == 共変.病名[a].N02_患者ID && 共変.病名[a].N15_削除フラグ != enum有無.あり.ToString())
					{
						print.病名情報 _病名情報 = new print.病名情報();
						_病名情報.病名 = 共変.病名[a].N10_病名;
						_病名情報.疑い = 共変.病名[a].N04_疑;
						_病名情報.開始日 = 共変.病名[a].N05_開始日;
						_病名情報.終了日 = 共変.病名[a].N06_終了日;
						_病名情報.転帰 = 共変.病名[a].N08_転帰;
						_病名情報リスト.Add(_病名情報);
					}
				}
				return _病名情報リスト;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_病名情報取得", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 保険情報取得
		/// </summary>
		/// <param name="Vs患者ID"></param>
		/// <param name="VsカルテNO"></param>
		/// <param name="Vs修正NO"></param>
		/// <returns></returns>
		private static print.保険情報 共通帳票_XML_保険情報取得(string Vs患者ID, string VsカルテNO, string Vs修正NO)
		{
			// Uses only the first 共変.オーダ保険 row and ignores the IDs passed in. Type, insured/family
			// class and outpatient rate come from the first 共変.患者保険 row whose insurer number
			// equals that row's. An empty order-insurance array gives an empty object, not null.
			print.保険情報 _保険情報 = new print.保険情報();
			try
			{
				if (共変.オーダ保険.Length > 0)
				{
					_保険情報.保険者番号 = 共変.オーダ保険[0].N02_健康保険者番号;
					_保険情報.保険記号 = 共変.オーダ保険[0].N03_被保険者記号;
					_保険情報.公費負担受給者番号 = 共変.オーダ保険[0].N06_受給者番号;
					_保険情報.公費負担者番号 = 共変.オーダ保険[0].N05_負担者番号;

					for (int a = 0; a < 共変.患者保険.Length; a ++)
					{
						if (共変.患者保険[a].N03_健康保険者番号 == _保険情報.保険者番号)
						{
							_保険情報.保険種別 = 共変.患者保険[a].N10_健康保種別;
							_保険情報.本人 = 共変.患者保険[a].N06_本人家族区分;
							_保険情報.負担率 = 共変.患者保険[a].N12_外来時負担率;
							break;
						}
					}
				}
				return _保険情報;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_保険情報取得", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 紹介先情報取得
		/// </summary>
		/// <param name="Vs患者ID"></param>
		/// <param name="Vs紹介状ID"></param>
		/// <returns></returns>
		private static 紹介先情報 共通帳票_XML_紹介状_紹介先取得(string Vs患者ID, string Vs紹介状ID)
		{
			// The last record matching both patient and referral ID wins; with no match an empty
			// object is returned.
			紹介先情報 _紹介先情報 = new 紹介先情報();
			try
			{
				for (int a = 0; a < 共変.紹介状.Length; a++)
				{
					if (Vs患者ID == 共変.紹介状[a].N02_患者ID && Vs紹介状ID == 共変.紹介状[a].N01_紹介状ID)
					{
						_紹介先情報.医療機関名 = 共変.紹介状[a].N03_紹介先;
						_紹介先情報.診療科 = 共変.紹介状[a].N04_紹介先診療科;
						_紹介先情報.氏名 = 共変.紹介状[a].N05_紹介先医師;
					}
				}
				return _紹介先情報;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_紹介状_紹介先取得", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 紹介状内容情報取得
		/// </summary>
		/// <param name="場所"></param>
		/// <param name="Vs患者ID"></param>
		/// <param name="Vs文書NO"></param>
		/// <returns></returns>
		private static 文書内容 共通帳票_XML_紹介状_内容取得(紹介状取得場所 場所, string Vs患者ID, string Vs文書NO)
		{
			// Every matching record is processed, and 取得方法 is set to Inline only when a record
			// matches; the chosen field decides which text is copied.
			文書内容 内容 = new 文書内容();
			try
			{
				for (int a = 0; a < 共変.紹介状.Length; a++)
				{
					if (Vs患者ID == 共変.紹介状[a].N02_患者ID && Vs文書NO == 共変.紹介状[a].N01_紹介状ID)
					{
						内容.取得方法 = "Inline";
						switch ((int)場所)
						{
							case (int)紹介状取得場所.主訴:
								内容.内容RTF = 共変.紹介状[a].N07_主訴;
								break;
							case (int)紹介状取得場所.目的:
								内容.内容RTF = 共変.紹介状[a].N08_目的;
								break;
							case (int)紹介状取得場所.症状:
								内容.内容RTF = 共変.紹介状[a].N09_経過;
								break;
							case (int)紹介状取得場所.処方:
								内容.内容RTF = 共変.紹介状[a].N10_処方;
								break;
							case (int)紹介状取得場所.コメント:
								内容.内容RTF = 共変.紹介状[a].N11_コメント;
								break;
						}
					}
				}
				return 内容;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_紹介状_内容取得", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 共通帳票_XML_診断書情報取得
		/// </summary>
		/// <param name="Vs患者ID"></param>
		/// <param name="Vs文書NO"></param>
		/// <returns></returns>
		private static 文書内容 共通帳票_XML_診断書_内容取得(string Vs患者ID, string Vs文書NO)
		{
			// Stops at the first match, unlike the document content getter below, which keeps
			// scanning so that the last match wins.
			文書内容 _内容 = new 文書内容();
			try
			{
				for (int a = 0; a < 共変.診断書.Length; a ++)
				{
					if (Vs患者ID == 共変.診断書[a].N02_患者ID && Vs文書NO == 共変.診断書[a].N01_診断書ID)
					{
						_内容.取得方法 = "Inline";
						_内容.内容RTF = 共変.診断書[a].N05_内容;
						break;
					}
				}
				return _内容;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_診断書取得", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// 共通帳票_XML_文書情報取得
		/// </summary>
		/// <param name="Vs患者ID"></param>
		/// <param name="Vs文書NO"></param>
		/// <returns></returns>
		private static 文書内容 共通帳票_XML_文書_内容取得(string Vs患者ID, string Vs文書NO)
		{
			// With several records matching patient and document ID, the last one supplies the
			// inline RTF text.
			文書内容 _内容 = new 文書内容();
			try
			{
				for (int a = 0; a < 共変.文書.Length; a ++)
				{
					if (Vs患者ID == 共変.文書[a].N02_患者ID && Vs文書NO == 共変.文書[a].N01_文書ID)
					{
						_内容.取得方法 = "Inline";
						_内容.内容RTF = 共変.文書[a].N05_内容;
					}
				}

				return _内容;
			}
			catch (Exception ex)
			{
				共通処理.ErrProc("共通帳票_XML共通帳票_XML_文書取得", ex.Message);
				return null;
			}
		}

		/// <summary>
		/// オーダ順序比較クラス
		/// </summary>
		class XML共通処理_オーダ順序 : IComparer
		{
			/// <summary>
			/// Sorts by N03_表示順 as integers, with empty values first: both empty gives 0, only the
			/// first empty gives -1, only the second empty gives 1. Each cast sits in its own try,
			/// so an object that fails to cast counts as having an empty display order.
			/// </summary>
			public int Compare(object o1, object o2)
			{
				共構_オーダ _オーダ1 = new 共構_オーダ();
				_オーダ1.N03_表示順 = "";
				共構_オーダ _オーダ2 = new 共構_オーダ();
				_オーダ2.N03_表示順 = "";
				try
				{
					_オーダ1 = (共構_オーダ)o1;
				}
				catch
				{
				}
				try
				{
					_オーダ2 = (共構_オーダ)o2;
				}
				catch
				{
				}
				if (_オーダ1.N03_表示順 == "" || _オーダ2.N03_表示順 == "")
				{
					if (_オーダ1.N03_表示順 == "")
					{
						if (_オーダ2.N03_表示順 == "")
						{
							return 0;
						}
						else
						{
							return -1;
						}
					}
					else
					{
						return 1;
					}
				}
				else
				{
					int _変換1 = -1;
					int _変換2 = -1;
					try
					{
						// A value that does not parse as an int counts as -1, so it sorts after
						// empty values but before 0; e.g. "3" against "x" gives 3 - (-1) = 4,
						// which puts "x" first.
						_変換1 = int.Parse(_オーダ1.N03_表示順);
					}
					catch
					{
					}
					try
					{
						_変換2 = int.Parse(_オーダ2.N03_表示順);
					}
					catch
					{
					}
					// The sign of the difference sets the order, e.g. "10" against "2" gives 8, so
					// "2" sorts before "10", unlike a string comparison.
					return _変換1 - _変換2;
				}
			}
		}
	}
}
