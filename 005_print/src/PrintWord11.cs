/*
 * Builds printable medical documents by filling Word templates through Word COM automation. Each
 * public 帳票印刷_ method refuses to run while the shared running flag is set, loads
 * PrintWord11SetupData, picks a template, starts Word, creates a document from the template and
 * writes data into named bookmarks through setBookmark (plain text), pasteBookmark (RTF via the
 * clipboard) and tableBookmark (tables). Protection is then attempted, and the document is either
 * left open in Word or sent through Word's print dialog before Word quits. Each 帳票印刷_ method
 * returns a status code updated before every step, and エラーメッセージ取得 turns that code into messages.
 * The availability cache, the running flag, the lock and sflg are static and shared by all
 * instances.
 */
using System;
using System.Windows.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace 電子カルテ.print
{
    /// <summary>
    /// 帳票印刷プラグインモジュールのうち
    /// Word 2003の処理モジュールを定義します。
    /// </summary>
    public class PrintWord11 : I帳票印刷
    {
        /// <summary>使用可能かの判定実行済みフラグを表します。</summary>
        private static bool isUseableChecked = false;
        /// <summary>モジュールが利用可能かの判定結果を表します。</summary>
        private static bool isUseable = false;
        /// <summary>排他制御用のオブジェクトを表します。</summary>
        private static readonly object lockObject = new Object();
        /// <summary>Word起動中フラグを表します。</summary>
        private static volatile bool isWordRunning = false;

        /// <summary>直前に発生した例外を表します。</summary>
        private string exceptionMsg = null;
        /// <summary>印刷に使用したテンプレートファイルを表します。</summary>
        private string templateFile = null;
        /// <summary>オーナーフォームを表します。</summary>
        private Form parentForm = null;
        /// <summary>表の先頭に受診日列があるかを表します。</summary>
        private static Boolean sflg = false;

        /// <summary>
        /// インスタンスを生成します。
        /// </summary>
        public PrintWord11()
        {
            // Loads the setup data and passes it straight to PrintWord11SetupData.save, so every
            // construction writes the loaded settings back out before any printing happens.
            PrintWord11SetupData data = PrintWord11SetupData.load();
            PrintWord11SetupData.save(data);
        }

        #region public method

        /// <summary>
        /// 診療録の帳票を印刷します。
        /// </summary>
        /// <returns>処理結果</returns>
        public int 帳票印刷_診療録(診療録印刷情報 印刷情報)
        {
            // The result is a status code. Each step below overwrites it before running, so an
            // exception leaves behind the code of the step that failed. The hundreds digit is the
            // process (1 here) and the last two digits are the step; エラーメッセージ取得 splits them apart.
            // 0 means finished, and refusal, cancel or a missing template also return 0.
            int status = 100;
            // Both fields are cleared so that エラーメッセージ取得 reports only this call's exception and
            // template. templateFile is set again once a template has been chosen.
            this.exceptionMsg = null;
            this.templateFile = null;

            // Missing.Value fills the optional COM arguments of Documents.Add, Protect, Show and
            // Quit. f is passed as Quit's save-changes argument, so Word closes without saving the
            // generated document.
            object m = global::System.Reflection.Missing.Value;
            object f = false;

            bool running = false;
            // The flag is static and shared by every instance and by setWordRunning, so it is read
            // under lockObject. While it is true no new Word instance is started, and the call
            // shows a message and returns 0.
            lock (lockObject)
            {
                running = isWordRunning;
            }
            if (running)
            {
                global::System.Windows.Forms.MessageBox.Show("前回印刷で起動したWordドキュメントが開いています。");
                return 0;
            }


            // The settings load and the template choice sit inside this try. A failure there
            // therefore returns 102 or 103 without Word having been started.
            try
            {
                //設定値読み込み
                status = 102;
                global::電子カルテ.print.PrintWord11SetupData setupData
                    = global::電子カルテ.print.PrintWord11SetupData.load();
                status = 103;
                // GetDefault gives the starting choice. The dialog result replaces it, or else the
                // first non-null entry flagged Default in the loop below does. It stays as it is
                // when that loop finds no such entry.
                global::電子カルテ.print.Word11Setting setting = setupData.診療録.GetDefault();
                // The selection dialog appears only when choosing is switched on and there are at
                // least two templates. With a single template, that template is used directly.
                if (setupData.雛形選択 && setupData.診療録.Count > 1)
                {
                    global::System.Windows.Forms.MessageBox.Show("テンプレートの選択を行ってください。");
                    global::電子カルテ.print.PrintWord11TemplateList ptl =
                        new global::電子カルテ.print.PrintWord11TemplateList();
                    ptl.setList(setupData.診療録);
                    System.Windows.Forms.DialogResult dres;
                    if (parentForm != null)
                    {
                        // With an owner form the dialog is modal to it. The owner is repainted
                        // afterwards so the area the dialog covered is redrawn.
                        dres = ptl.ShowDialog(parentForm);
                        this.parentForm.Refresh();
                    }
                    else
                    {
                        dres = ptl.ShowDialog();
                    }
                    // The selected item is read before Dispose and before the result is checked. A
                    // result other than OK then throws the selection away and returns 0.
                    setting = ptl.getSelectedItem();
                    ptl.Dispose();
                    if (System.Windows.Forms.DialogResult.OK != dres) return 0;
                }
                else
                {
                    // Scans in list order and takes the first non-null entry whose Default is
                    // true, so with two defaults the earlier one wins.
                    foreach (global::電子カルテ.print.Word11Setting s in setupData.診療録)
                    {
                        if (s != null && s.Default == true)
                        {
                            setting = s;
                            break;
                        }
                    }
                }
                // With no template configured, the method returns 0 without starting Word. This is
                // the same value a successful print returns.
                if (setting == null) return 0;
                this.templateFile = setting.TemplateFile;


                // Path.Combine returns TemplateFile unchanged when it is an absolute path, so the
                // folder applies only to relative names. A null TemplateFile throws here, and the
                // method returns 103, which エラーメッセージ取得 reports as a template location failure.
                string path
                    = System.IO.Path.Combine(setupData.雛形フォルダ, this.templateFile);
                object t = path;

                //Wordへの参照取得
                status = 101;
                // Status 101 covers creating the Word COM server. If Word cannot be created, the
                // outer catch returns 101, which エラーメッセージ取得 reports as a Word initialisation
                // failure.
                Word._Application wordApp
                    = new Word.Application();
                // A separate thread runs pChecker.prevChecker with this Word application and the
                // owner form. It starts before the document exists, and this method does not wait
                // for it.
                PreviewChecker pChecker = new PreviewChecker(wordApp, this.parentForm);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(pChecker.prevChecker));
                thread.Start();

                // This inner try makes any failure after Word has started quit that Word instance
                // without saving. The exception is then passed on to the outer catch.
                try
                {

                    //テンプレートを開く
                    status = 104;
                    // Documents.Add creates a new unsaved document based on the template. The
                    // bookmark writes below therefore never change the template file itself.
                    Word.Document wordDoc =
                        wordApp.Documents.Add(
                        ref t,
                        ref m,
                        ref m,
                        ref m);
                    if (wordDoc == null) throw new NullReferenceException(
                        "テンプレートファイルを開けません。");

                    //データを出力する
                    status
                        = 106;
                    // Writes the document, organisation, author and patient fields into their
                    // bookmarks. Absent bookmarks and null values are skipped silently, so a
                    // template needs only the bookmarks it shows.
                    共通印刷項目出力(
                        wordDoc,
                        印刷情報.文書,
                        印刷情報.組織,
                        印刷情報.作成者,
                        印刷情報.患者
                        );
                    status = 107;//バイタル印刷
                    System.Collections.ArrayList output = new System.Collections.ArrayList();
                    // Builds one 10-element row per vital record. The element order must match the
                    // col headers below, because tableBookmark places units by column position: 身長
                    // second, 体重 third, 体温 fifth.
                    for (int i = 0; i < 印刷情報.身体所見.Count; i++)
                    {
                        string[] rol = new string[10];
                        rol[0] = 印刷情報.身体所見[i].測定時刻;
                        rol[1] = 印刷情報.身体所見[i].身長;
                        rol[2] = 印刷情報.身体所見[i].体重;
                        rol[3] = 印刷情報.身体所見[i].BMI;
                        rol[4] = 印刷情報.身体所見[i].体温;
                        rol[5] = 印刷情報.身体所見[i].脈拍;
                        rol[6] = 印刷情報.身体所見[i].左SP;
                        rol[7] = 印刷情報.身体所見[i].左DP;
                        rol[8] = 印刷情報.身体所見[i].右SP;
                        rol[9] = 印刷情報.身体所見[i].右DP;
                        output.Add(rol);
                    }
                    string[] col = { "測定時刻", "身長", "体重", "BMI", "体温", "脈拍", "左SP", "左DP", "右SP", "右DP" };
                    // taniFlg true adds units. With sflg false, a 身長 of 170 prints as 170.0cm, a
                    // 体重 of 65.5 as 65.5kg and a 体温 of 36 as 36.0℃. lineFlg true draws borders. An
                    // empty vitals list still produces a table holding just the header row.
                    tableBookmark(wordDoc, 診療録印刷項目.バイタル.ToString("G"), col, output, true, true);
                    // The record body is RTF and goes through the clipboard, so whatever the user
                    // had on the clipboard is replaced by it.
                    pasteBookmark(
                        wordDoc,
                        診療録印刷項目.診療録内容.ToString("G"),
                        印刷情報.診療録内容.内容RTF);
                    System.Collections.ArrayList rows = new System.Collections.ArrayList();
                    // Flattens orders into table rows. Each 処方 entry becomes one row, followed by
                    // a 用法 row that carries 日数 in the fourth column and the order's コメント in 備考.
                    // For example, an order with two drugs gives three rows, and two such orders
                    // give six.
                    for (int i = 0; i < 印刷情報.オーダー.Count; i++)
                    {
                        for (int j = 0; j < 印刷情報.オーダー[i].処方.Count; j++)
                        {
                            string[] ary = new string[8];
                            ary[0] = 印刷情報.オーダー[i].処方[j].区分;
                            ary[1] = 印刷情報.オーダー[i].処方[j].名称;
                            // Amount and unit are joined as text, so "3" and "錠" become 3錠. A null
                            // part counts as empty in string concatenation.
                            ary[2] = ((string)(印刷情報.オーダー[i].処方[j].一日使用量 + 印刷情報.オーダー[i].処方[j].単位));
                            ary[3] = null;
                            ary[4] = ((string)印刷情報.オーダー[i].処方[j].粉末化);
                            ary[5] = ((string)印刷情報.オーダー[i].処方[j].混剤フラグ);
                            ary[6] = ((string)印刷情報.オーダー[i].処方[j].混剤区分);
                            ary[7] = ((string)印刷情報.オーダー[i].処方[j].備考);
                            rows.Add(ary);
                        }
                        string[] ary2 = new string[8];
                        ary2[0] = "用法";
                        ary2[1] = ((string)印刷情報.オーダー[i].用法);
                        ary2[2] = null;
                        ary2[3] = ((string)印刷情報.オーダー[i].日数);
                        ary2[4] = null;
                        ary2[5] = null;
                        ary2[6] = null;
                        ary2[7] = ((string)印刷情報.オーダー[i].コメント);
                        rows.Add(ary2);
                    }
                    string[] col2 = { "区分", "名称", "使用量", "日数", "粉", "混", "区", "備考" };
                    // taniFlg is false, so each cell is written as given, padded on the left to
                    // four characters, inside a bordered table.
                    tableBookmark(wordDoc, 診療録印刷項目.オーダー.ToString("G"), col2, rows, false, true);

                    // Protection is attempted as the last change to the document. If it fails, the
                    // document is still shown, only unprotected.
                    status = 105;//テンプレート編集不可
                    try
                    {
                        wordDoc.Protect(
                            Word.WdProtectionType.wdAllowOnlyReading,
                            ref m, ref m, ref m, ref m);
                    }
                    catch { }

                    /*** 文書改変フラグをFalseに変更 ***/
                    wordDoc.Saved = true;

                    // Saved was just set to true, so Word treats the filled document as unchanged
                    // and does not ask to save it on close. PrintPreview is switched off before
                    // Word becomes visible, so the user sees the normal document view.
                    wordApp.PrintPreview = false;
                    wordApp.Visible = true;
                    // When 印刷内容確認 is on, Word stays open for the user, status becomes 0, and this
                    // method does not close Word. Otherwise Word's print dialog is shown and Word
                    // is quit afterwards.
                    if (!setupData.印刷内容確認)
                    {
                        // 181 covers showing the print dialog, 182 the step after OK, and 199 the
                        // quit. A failure during the dialog or after OK therefore maps to the
                        // print-failure message of エラーメッセージ取得.
                        status = 181;//印刷不可
                        int i =
                            wordApp.Dialogs[Microsoft.Office.Interop.Word.WdWordDialog.wdDialogFilePrint]
                            .Show(ref m);
                        // The dialog prints the document with the user's choices and returns -1 when the
                        // user presses OK. Any other result closes Word without printing.
                        if (i == -1)
                        {
                            status = 182;
                            /*** 印刷したら改変フラグをTrueに変更 ***/
                            wordDoc.PrintPreview();
                        }
                        status = 199;
                        // Errors from Quit are swallowed, so status still reaches 0 once the print
                        // path has run.
                        try
                        {

                            wordApp.Quit(ref f, ref m, ref m);
                        }
                        catch { }
                    }
                    status = 0;
                }
                catch (Exception e)
                {
                    // Quit with SaveChanges false closes the Word instance started above, together
                    // with its document, before the error goes to the outer catch.
                    wordApp.Quit(ref f, ref m, ref m);
                    throw e;
                }

            }
            catch (Exception e)
            {
                // The message is kept for エラーメッセージ取得, which appends it for steps 6–9, 81 and 82.
                // It is also shown to the user, and then the status of the failing step is
                // returned.
                this.exceptionMsg = e.Message;
                global::System.Windows.Forms.MessageBox.Show(this.exceptionMsg);
            }
            return (status);
        }

        /// <summary>
        /// サマリーの帳票を印刷します。
        /// </summary>
        /// <returns>処理結果</returns>
        public int 帳票印刷_サマリー(サマリー印刷情報 印刷情報)
        {
            // Same flow as 帳票印刷_診療録, with process code 2. The steps are 202 load, 203 choose, 201
            // start Word, 204 open, 206 common fields, 207 RTF fields, 205 protect, then
            // 281/282/299 for printing and 0 when done.
            int status = 200;

            this.exceptionMsg = null;

            object m = global::System.Reflection.Missing.Value;
            object f = false;

            // Refuses to start while the shared flag shows an earlier Word document still open,
            // returning 0 after the message.
            bool running = false;
            lock (lockObject)
            {
                running = isWordRunning;
            }
            if (running)
            {
                global::System.Windows.Forms.MessageBox.Show("前回印刷で起動したWordドキュメントが開いています。");
                return 0;
            }

            try
            {
                //設定値読み込み
                status = 202;
                global::電子カルテ.print.PrintWord11SetupData setupData
                    = global::電子カルテ.print.PrintWord11SetupData.load();
                status = 203;
                // Template choice reads the サマリー list. The rules are those of 帳票印刷_診療録: a dialog
                // only with 雛形選択 on and two or more entries, otherwise the first entry flagged
                // Default.
                global::電子カルテ.print.Word11Setting setting = setupData.サマリー.GetDefault();
                if (setupData.雛形選択 && setupData.サマリー.Count > 1)
                {
                    global::System.Windows.Forms.MessageBox.Show("テンプレートの選択を行ってください。");
                    global::電子カルテ.print.PrintWord11TemplateList ptl =
                        new global::電子カルテ.print.PrintWord11TemplateList();
                    ptl.setList(setupData.サマリー);
                    System.Windows.Forms.DialogResult dres;
                    if (parentForm != null)
                    {
                        dres = ptl.ShowDialog(parentForm);
                        this.parentForm.Refresh();
                    }
                    else
                    {
                        dres = ptl.ShowDialog();
                    }
                    setting = ptl.getSelectedItem();
                    ptl.Dispose();
                    if (System.Windows.Forms.DialogResult.OK != dres) return 0;
                }
                else
                {
                    foreach (global::電子カルテ.print.Word11Setting s in setupData.サマリー)
                    {
                        if (s != null && s.Default == true)
                        {
                            setting = s;
                            break;
                        }
                    }
                }
                if (setting == null) return 0;
                this.templateFile = setting.TemplateFile;


                // Same path handling as 帳票印刷_診療録: relative names are taken under 雛形フォルダ, and a
                // null name makes this method return 203.
                string path
                    = System.IO.Path.Combine(setupData.雛形フォルダ, this.templateFile);
                object t = path;

                //Wordへの参照取得
                status = 201;
                // From here to the protection step the flow matches 帳票印刷_診療録; only the bookmarks
                // being filled differ.
                Word._Application wordApp
                    = new Word.Application();
                PreviewChecker pChecker = new PreviewChecker(wordApp, this.parentForm);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(pChecker.prevChecker));
                thread.Start();

                try
                {

                    //テンプレートを開く
                    status = 204;
                    Word.Document wordDoc =
                        wordApp.Documents.Add(
                        ref t,
                        ref m,
                        ref m,
                        ref m);
                    if (wordDoc == null) throw new NullReferenceException(
                        "テンプレートファイルを開けません。");

                    //データを出力する
                    status
                        = 206;
                    共通印刷項目出力(
                        wordDoc,
                        印刷情報.文書,
                        印刷情報.組織,
                        印刷情報.作成者,
                        印刷情報.患者
                        );
                    status = 207;
                    // Each RTF block is put on the clipboard and pasted into its own bookmark. A
                    // missing bookmark or a null RTF leaves that part of the template unchanged.
                    pasteBookmark(
                        wordDoc,
                        サマリー印刷項目.プロブレム.ToString("G"),
                        印刷情報.プロブレム.内容RTF);
                    pasteBookmark(
                        wordDoc,
                        サマリー印刷項目.サマリー.ToString("G"),
                        印刷情報.サマリー.内容RTF);

                    status = 205;
                    try
                    {
                        wordDoc.Protect(
                            Word.WdProtectionType.wdAllowOnlyReading,
                            ref m, ref m, ref m, ref m);
                    }
                    catch { }

                    /*** 文書改変フラグをFalseに変更 ***/
                    wordDoc.Saved = true;

                    wordApp.PrintPreview = false;
                    wordApp.Visible = true;
                    if (!setupData.印刷内容確認)
                    {
                        status = 281;//印刷不可
                        int i =
                            wordApp.Dialogs[Microsoft.Office.Interop.Word.WdWordDialog.wdDialogFilePrint]
                            .Show(ref m);
                        if (i == -1)
                        {
                            status = 282;
                            /*** 印刷したら改変フラグをTrueに変更 ***/
                            wordDoc.PrintPreview();
                        }
                        status = 299;
                        try
                        {

                            wordApp.Quit(ref f, ref m, ref m);
                        }
                        catch { }
                    }
                    status = 0;
                }
                catch (Exception e)
                {
                    // Quits the Word instance just started, so a failed fill does not leave a
                    // hidden Word process holding the document.
                    wordApp.Quit(ref f, ref m, ref m);
                    throw e;
                }

            }
            catch (Exception e)
            {
                // Only records the message; no message box is shown here. The caller has to use
                // エラーメッセージ取得 to report it.
                this.exceptionMsg = e.Message;
            }
            return (status);
        }

        /// <summary>
        /// オーダーの帳票を印刷します。
        /// </summary>
        /// <returns>処理結果</returns>
        public int 帳票印刷_オーダー(オーダー印刷情報 印刷情報)
        {
            // Same flow as 帳票印刷_診療録 with process code 3. The steps are 302 load, 303 choose, 301
            // start Word, 304 open, 306 common fields, 307 order table, 305 protect, then
            // 381/382/399 for printing.
            int status = 300;

            this.exceptionMsg = null;

            object m = global::System.Reflection.Missing.Value;
            object f = false;

            bool running = false;
            lock (lockObject)
            {
                running = isWordRunning;
            }
            if (running)
            {
                global::System.Windows.Forms.MessageBox.Show("前回印刷で起動したWordドキュメントが開いています。");
                return 0;
            }

            try
            {
                //設定値読み込み
                status = 302;
                global::電子カルテ.print.PrintWord11SetupData setupData
                    = global::電子カルテ.print.PrintWord11SetupData.load();
                status = 303;
                // Reads the オーダー template list and follows the same selection rules as the other
                // 帳票印刷_ methods.
                global::電子カルテ.print.Word11Setting setting = setupData.オーダー.GetDefault();
                if (setupData.雛形選択 && setupData.オーダー.Count > 1)
                {
                    global::System.Windows.Forms.MessageBox.Show("テンプレートの選択を行ってください。");
                    global::電子カルテ.print.PrintWord11TemplateList ptl =
                        new global::電子カルテ.print.PrintWord11TemplateList();
                    ptl.setList(setupData.オーダー);
                    System.Windows.Forms.DialogResult dres;
                    if (parentForm != null)
                    {
                        dres = ptl.ShowDialog(parentForm);
                        this.parentForm.Refresh();
                    }
                    else
                    {
                        dres = ptl.ShowDialog();
                    }
                    setting = ptl.getSelectedItem();
                    ptl.Dispose();
                    if (System.Windows.Forms.DialogResult.OK != dres) return 0;
                }
                else
                {
                    foreach (global::電子カルテ.print.Word11Setting s in setupData.オーダー)
                    {
                        if (s != null && s.Default == true)
                        {
                            setting = s;
                            break;
                        }
                    }
                }
                // Without a configured template nothing is printed and 0 is returned.
                if (setting == null) return 0;
                this.templateFile = setting.TemplateFile;

                string path
                    = System.IO.Path.Combine(setupData.雛形フォルダ, this.templateFile);
                object t = path;

                //Wordへの参照取得
                status = 301;
                Word._Application wordApp
                    = new Word.Application();
                PreviewChecker pChecker = new PreviewChecker(wordApp, this.parentForm);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(pChecker.prevChecker));
                thread.Start();

                try
                {
                    //テンプレートを開く
                    status = 304;
                    Word.Document wordDoc =
                        wordApp.Documents.Add(
                        ref t,
                        ref m,
                        ref m,
                        ref m);
                    if (wordDoc == null) throw new NullReferenceException(
                        "テンプレートファイルを開けません。");

                    //データを出力する
                    status = 306;
                    共通印刷項目出力(
                        wordDoc,
                        印刷情報.文書,
                        印刷情報.組織,
                        印刷情報.作成者,
                        印刷情報.患者
                        );
                    status = 307;
                    System.Collections.ArrayList rows = new System.Collections.ArrayList();
                    // Same row layout as the order table in 帳票印刷_診療録: one row per 処方 entry, then
                    // one 用法 row with 日数 in column four and コメント in 備考.
                    for (int i = 0; i < 印刷情報.内容.Count; i++)
                    {
                        for (int j = 0; j < 印刷情報.内容[i].処方.Count; j++)
                        {
                            string[] ary = new string[8];
                            ary[0] = 印刷情報.内容[i].処方[j].区分;
                            ary[1] = 印刷情報.内容[i].処方[j].名称;
                            ary[2] = 印刷情報.内容[i].処方[j].一日使用量 + 印刷情報.内容[i].処方[j].単位;
                            ary[3] = null;
                            ary[4] = 印刷情報.内容[i].処方[j].粉末化;
                            ary[5] = 印刷情報.内容[i].処方[j].混剤フラグ;
                            ary[6] = 印刷情報.内容[i].処方[j].混剤区分;
                            ary[7] = 印刷情報.内容[i].処方[j].備考;
                            rows.Add(ary);
                        }
                        string[] ary2 = new string[8];
                        ary2[0] = "用法";
                        ary2[1] = 印刷情報.内容[i].用法;
                        ary2[2] = null;
                        ary2[3] = 印刷情報.内容[i].日数;
                        ary2[4] = null;
                        ary2[5] = null;
                        ary2[6] = null;
                        ary2[7] = 印刷情報.内容[i].コメント;
                        rows.Add(ary2);
                    }
                    string[] col = { "区分", "名称", "使用量", "日数", "粉", "混", "区", "備考" };
                    // tableBookmark replaces the bookmark's range with a table of one header row
                    // plus one row per entry. With no orders, only the header row is written.
                    tableBookmark(wordDoc, "オーダー", col, rows, false, true);

                    status = 305;
                    try
                    {
                        wordDoc.Protect(
                            Word.WdProtectionType.wdAllowOnlyReading,
                            ref m, ref m, ref m, ref m);
                    }
                    catch { }

                    /*** 文書改変フラグをFalseに変更 ***/
                    wordDoc.Saved = true;

                    wordApp.PrintPreview = false;
                    wordApp.Visible = true;
                    // With 印刷内容確認 on, Word is left open for the user. Otherwise the print dialog
                    // runs and Word is quit afterwards.
                    if (!setupData.印刷内容確認)
                    {
                        status = 381;//印刷不可
                        int i =
                            wordApp.Dialogs[Microsoft.Office.Interop.Word.WdWordDialog.wdDialogFilePrint]
                            .Show(ref m);
                        if (i == -1)
                        {
                            status = 382;
                            wordDoc.PrintPreview();
                        }
                        status = 399;
                        try
                        {
                            wordApp.Quit(ref f, ref m, ref m);
                        }
                        catch { }
                    }
                    status = 0;
                }
                catch (Exception e)
                {
                    wordApp.Quit(ref f, ref m, ref m);
                    throw e;
                }

            }
            catch (Exception e)
            {
                this.exceptionMsg = e.Message;
            }
            return (status);
        }

        /// <summary>
        /// 病名の帳票を印刷します。
        /// </summary>
        /// <returns>処理結果</returns>
        public int 帳票印刷_病名(病名印刷情報 印刷情報)
        {
            // Same flow with process code 4. The steps are 402 load, 403 choose, 401 start Word,
            // 404 open, 406 common fields, 407 disease table, 405 protect, then 481/482/499 for
            // printing.
            int status = 400;

            this.exceptionMsg = null;

            object m = global::System.Reflection.Missing.Value;
            object f = false;

            bool running = false;
            lock (lockObject)
            {
                running = isWordRunning;
            }
            if (running)
            {
                global::System.Windows.Forms.MessageBox.Show("前回印刷で起動したWordドキュメントが開いています。");
                return 0;
            }

            try
            {
                //設定値読み込み
                status = 402;
                global::電子カルテ.print.PrintWord11SetupData setupData
                    = global::電子カルテ.print.PrintWord11SetupData.load();
                status = 403;
                // Reads the 病名 template list and follows the same selection rules as 帳票印刷_診療録.
                global::電子カルテ.print.Word11Setting setting = setupData.病名.GetDefault();
                if (setupData.雛形選択 && setupData.病名.Count > 1)
                {
                    global::System.Windows.Forms.MessageBox.Show("テンプレートの選択を行ってください。");
                    global::電子カルテ.print.PrintWord11TemplateList ptl =
                        new global::電子カルテ.print.PrintWord11TemplateList();
                    ptl.setList(setupData.病名);
                    System.Windows.Forms.DialogResult dres;
                    if (parentForm != null)
                    {
                        dres = ptl.ShowDialog(parentForm);
                        this.parentForm.Refresh();
                    }
                    else
                    {
                        dres = ptl.ShowDialog();
                    }
                    setting = ptl.getSelectedItem();
                    ptl.Dispose();
                    if (System.Windows.Forms.DialogResult.OK != dres) return 0;
                }
                else
                {
                    foreach (global::電子カルテ.print.Word11Setting s in setupData.病名)
                    {
                        if (s != null && s.Default == true)
                        {
                            setting = s;
                            break;
                        }
                    }
                }
                if (setting == null) return 0;
                this.templateFile = setting.TemplateFile;

                string path
                    = System.IO.Path.Combine(setupData.雛形フォルダ, this.templateFile);
                object t = path;

                //Wordへの参照取得
                status = 401;
                Word._Application wordApp
                    = new Word.Application();
                PreviewChecker pChecker = new PreviewChecker(wordApp, this.parentForm);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(pChecker.prevChecker));
                thread.Start();

                try
                {
                    //テンプレートを開く
                    status = 404;
                    Word.Document wordDoc =
                        wordApp.Documents.Add(
                        ref t,
                        ref m,
                        ref m,
                        ref m);
                    if (wordDoc == null) throw new NullReferenceException(
                        "テンプレートファイルを開けません。");

                    //データを出力する
                    status = 406;
                    共通印刷項目出力(
                        wordDoc,
                        印刷情報.文書,
                        印刷情報.組織,
                        印刷情報.作成者,
                        印刷情報.患者
                        );
                    status = 407;
                    System.Collections.ArrayList rows = new System.Collections.ArrayList();
                    // Builds one five-column row per disease, in the order of the col headers
                    // below. With taniFlg false, every cell is padded left to four characters, and
                    // lineFlg true draws borders.
                    for (int i = 0; i < 印刷情報.病名.Count; i++)
                    {
                        string[] ary = new string[5];
                        ary[0] = 印刷情報.病名[i].病名;
                        ary[1] = 印刷情報.病名[i].疑い;
                        ary[2] = 印刷情報.病名[i].開始日;
                        ary[3] = 印刷情報.病名[i].終了日;
                        ary[4] = 印刷情報.病名[i].転帰;
                        rows.Add(ary);
                    }
                    string[] col = { "病名", "疑い", "開始日", "終了日", "転帰" };
                    tableBookmark(wordDoc, "病名", col, rows, false, true);

                    status = 405;
                    try
                    {
                        wordDoc.Protect(
                            Word.WdProtectionType.wdAllowOnlyReading,
                            ref m, ref m, ref m, ref m);
                    }
                    catch { }

                    /*** 文書改変フラグをFalseに変更 ***/
                    wordDoc.Saved = true;

                    wordApp.PrintPreview = false;
                    wordApp.Visible = true;
                    // As in the other 帳票印刷_ methods, the print dialog and Quit run only when
                    // 印刷内容確認 is off.
                    if (!setupData.印刷内容確認)
                    {
                        status = 481;//印刷不可
                        int i =
                            wordApp.Dialogs[Microsoft.Office.Interop.Word.WdWordDialog.wdDialogFilePrint]
                            .Show(ref m);
                        if (i == -1)
                        {
                            status = 482;
                            wordDoc.PrintPreview();
                        }
                        status = 499;
                        try
                        {
                            wordApp.Quit(ref f, ref m, ref m);
                        }
                        catch { }
                    }
                    status = 0;
                }
                catch (Exception e)
                {
                    wordApp.Quit(ref f, ref m, ref m);
                    throw e;
                }

            }
            catch (Exception e)
            {
                this.exceptionMsg = e.Message;
            }
            return (status);
        }

        /// <summary>
        /// 医療情報提供書の帳票を印刷します。
        /// </summary>
        /// <returns>処理結果</returns>
        public int 帳票印刷_医療情報提供書(医療情報提供書印刷情報 印刷情報)
        {
            // Same flow with process code 5. The steps are 502 load, 503 choose, 501 start Word,
            // 504 open, 506 common fields, 507 referral fields, 505 protect, then 581/582/599 for
            // printing.
            int status = 500;

            this.exceptionMsg = null;

            object m = global::System.Reflection.Missing.Value;
            object f = false;

            bool running = false;
            lock (lockObject)
            {
                running = isWordRunning;
            }
            if (running)
            {
                global::System.Windows.Forms.MessageBox.Show("前回印刷で起動したWordドキュメントが開いています。");
                return 0;
            }

            try
            {
                //設定値読み込み
                status = 502;
                global::電子カルテ.print.PrintWord11SetupData setupData
                    = global::電子カルテ.print.PrintWord11SetupData.load();
                status = 503;
                // Reads the 医療情報提供書 template list and follows the same selection rules as the
                // other 帳票印刷_ methods.
                global::電子カルテ.print.Word11Setting setting = setupData.医療情報提供書.GetDefault();
                if (setupData.雛形選択 && setupData.医療情報提供書.Count > 1)
                {
                    global::System.Windows.Forms.MessageBox.Show("テンプレートの選択を行ってください。");
                    global::電子カルテ.print.PrintWord11TemplateList ptl =
                        new global::電子カルテ.print.PrintWord11TemplateList();
                    ptl.setList(setupData.医療情報提供書);
                    System.Windows.Forms.DialogResult dres;
                    if (parentForm != null)
                    {
                        dres = ptl.ShowDialog(parentForm);
                        this.parentForm.Refresh();
                    }
                    else
                    {
                        dres = ptl.ShowDialog();
                    }
                    setting = ptl.getSelectedItem();
                    ptl.Dispose();
                    if (System.Windows.Forms.DialogResult.OK != dres) return 0;
                }
                else
                {
                    foreach (global::電子カルテ.print.Word11Setting s in setupData.医療情報提供書)
                    {
                        if (s != null && s.Default == true)
                        {
                            setting = s;
                            break;
                        }
                    }
                }
                if (setting == null) return 0;
                this.templateFile = setting.TemplateFile;

                string path
                    = System.IO.Path.Combine(setupData.雛形フォルダ, this.templateFile);
                object t = path;

                //Wordへの参照取得
                status = 501;
                Word._Application wordApp
                    = new Word.Application();
                PreviewChecker pChecker = new PreviewChecker(wordApp, this.parentForm);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(pChecker.prevChecker));
                thread.Start();

                try
                {
                    //テンプレートを開く
                    status = 504;
                    Word.Document wordDoc =
                        wordApp.Documents.Add(
                        ref t,
                        ref m,
                        ref m,
                        ref m);
                    if (wordDoc == null) throw new NullReferenceException(
                        "テンプレートファイルを開けません。");

                    //データを出力する
                    status = 506;
                    共通印刷項目出力(
                        wordDoc,
                        印刷情報.文書,
                        印刷情報.組織,
                        印刷情報.作成者,
                        印刷情報.患者
                        );
                    status = 507;
                    // The referral target fields are plain-text bookmarks. The five sections after
                    // them are RTF pasted through the clipboard into bookmarks named by literal
                    // strings.
                    setBookmark(wordDoc, 医療情報提供書印刷項目.紹介先医療機関名.ToString("G"), 印刷情報.紹介先.医療機関名);
                    setBookmark(wordDoc, 医療情報提供書印刷項目.紹介先診療科.ToString("G"), 印刷情報.紹介先.診療科);
                    setBookmark(wordDoc, 医療情報提供書印刷項目.紹介先医師名.ToString("G"), 印刷情報.紹介先.氏名);
                    pasteBookmark(wordDoc, "主訴", 印刷情報.主訴.内容RTF);
                    pasteBookmark(wordDoc, "目的", 印刷情報.目的.内容RTF);
                    pasteBookmark(wordDoc, "症状", 印刷情報.症状.内容RTF);
                    pasteBookmark(wordDoc, "処方", 印刷情報.処方.内容RTF);
                    pasteBookmark(wordDoc, "コメント", 印刷情報.コメント.内容RTF);

                    status = 505;
                    try
                    {
                        wordDoc.Protect(
                            Word.WdProtectionType.wdAllowOnlyReading,
                            ref m, ref m, ref m, ref m);
                    }
                    catch { }

                    /*** 文書改変フラグをFalseに変更 ***/
                    wordDoc.Saved = true;

                    wordApp.PrintPreview = false;
                    wordApp.Visible = true;
                    if (!setupData.印刷内容確認)
                    {
                        status = 581;//印刷不可
                        int i =
                            wordApp.Dialogs[Microsoft.Office.Interop.Word.WdWordDialog.wdDialogFilePrint]
                            .Show(ref m);
                        // After OK only the status changes before Word is quit; this method makes
                        // no PrintPreview call.
                        if (i == -1)
                        {
                            status = 582;
                        }
                        status = 599;
                        try
                        {
                            wordApp.Quit(ref f, ref m, ref m);
                        }
                        catch { }
                    }
                    status = 0;
                }
                catch (Exception e)
                {
                    wordApp.Quit(ref f, ref m, ref m);
                    throw e;
                }

            }
            catch (Exception e)
            {
                this.exceptionMsg = e.Message;
            }
            return (status);
        }

        /// <summary>
        /// 診断書の帳票を印刷します。
        /// </summary>
        /// <returns>処理結果</returns>
        public int 帳票印刷_診断書(診断書印刷情報 印刷情報)
        {
            // Same flow with process code 6. The steps are 602 load, 603 choose, 601 start Word,
            // 604 open, 606 common fields and body, 605 protect, then 681/682/699 for printing.
            int status = 600;

            this.exceptionMsg = null;

            object m = global::System.Reflection.Missing.Value;
            object f = false;

            bool running = false;
            lock (lockObject)
            {
                running = isWordRunning;
            }
            if (running)
            {
                global::System.Windows.Forms.MessageBox.Show("前回印刷で起動したWordドキュメントが開いています。");
                return 0;
            }

            try
            {
                //設定値読み込み
                status = 602;
                global::電子カルテ.print.PrintWord11SetupData setupData
                    = global::電子カルテ.print.PrintWord11SetupData.load();
                status = 603;
                // Reads the 診断書 template list and follows the same selection rules as the other
                // 帳票印刷_ methods.
                global::電子カルテ.print.Word11Setting setting = setupData.診断書.GetDefault();
                if (setupData.雛形選択 && setupData.診断書.Count > 1)
                {
                    global::System.Windows.Forms.MessageBox.Show("テンプレートの選択を行ってください。");
                    global::電子カルテ.print.PrintWord11TemplateList ptl =
                        new global::電子カルテ.print.PrintWord11TemplateList();
                    ptl.setList(setupData.診断書);
                    System.Windows.Forms.DialogResult dres;
                    if (parentForm != null)
                    {
                        dres = ptl.ShowDialog(parentForm);
                        this.parentForm.Refresh();
                    }
                    else
                    {
                        dres = ptl.ShowDialog();
                    }
                    setting = ptl.getSelectedItem();
                    ptl.Dispose();
                    if (System.Windows.Forms.DialogResult.OK != dres) return 0;
                }
                else
                {
                    foreach (global::電子カルテ.print.Word11Setting s in setupData.診断書)
                    {
                        if (s != null && s.Default == true)
                        {
                            setting = s;
                            break;
                        }
                    }
                }
                if (setting == null) return 0;
                this.templateFile = setting.TemplateFile;

                string path
                    = System.IO.Path.Combine(setupData.雛形フォルダ, this.templateFile);
                object t = path;

                //Wordへの参照取得
                status = 601;
                Word._Application wordApp
                    = new Word.Application();
                PreviewChecker pChecker = new PreviewChecker(wordApp, this.parentForm);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(pChecker.prevChecker));
                thread.Start();

                try
                {
                    //テンプレートを開く
                    status = 604;
                    Word.Document wordDoc =
                        wordApp.Documents.Add(
                        ref t,
                        ref m,
                        ref m,
                        ref m);
                    if (wordDoc == null) throw new NullReferenceException(
                        "テンプレートファイルを開けません。");

                    //データを出力する
                    status = 606;
                    共通印刷項目出力(
                        wordDoc,
                        印刷情報.文書,
                        印刷情報.組織,
                        印刷情報.作成者,
                        印刷情報.患者
                        );
                    // The body RTF goes into the bookmark named 内容, which is the same bookmark
                    // name 帳票印刷_文書 fills.
                    pasteBookmark(wordDoc, "内容", 印刷情報.内容.内容RTF);

                    status = 605;
                    try
                    {
                        wordDoc.Protect(
                            Word.WdProtectionType.wdAllowOnlyReading,
                            ref m, ref m, ref m, ref m);
                    }
                    catch { }

                    /*** 文書改変フラグをFalseに変更 ***/
                    wordDoc.Saved = true;

                    wordApp.PrintPreview = false;
                    wordApp.Visible = true;
                    // With 印刷内容確認 off, the print dialog is shown and Word quits afterwards. With
                    // it on, Word is left open for the user.
                    if (!setupData.印刷内容確認)
                    {
                        status = 681;//印刷不可
                        int i =
                            wordApp.Dialogs[Microsoft.Office.Interop.Word.WdWordDialog.wdDialogFilePrint]
                            .Show(ref m);
                        if (i == -1)
                        {
                            status = 682;
                        }
                        status = 699;
                        try
                        {
                            wordApp.Quit(ref f, ref m, ref m);
                        }
                        catch { }
                    }
                    status = 0;
                }
                catch (Exception e)
                {
                    wordApp.Quit(ref f, ref m, ref m);
                    throw e;
                }

            }
            catch (Exception e)
            {
                this.exceptionMsg = e.Message;
            }
            return (status);
        }

        /// <summary>
        /// 文書の帳票を印刷します。
        /// </summary>
        /// <returns>処理結果</returns>
        public int 帳票印刷_文書(文書印刷情報 印刷情報)
        {
            // Same flow with process code 7. The steps are 702 load, 703 choose, 701 start Word,
            // 704 open, 706 common fields and body, 705 protect, then 781/782/799 for printing.
            int status = 700;

            this.exceptionMsg = null;

            object m = global::System.Reflection.Missing.Value;
            object f = false;

            bool running = false;
            lock (lockObject)
            {
                running = isWordRunning;
            }
            if (running)
            {
                global::System.Windows.Forms.MessageBox.Show("前回印刷で起動したWordドキュメントが開いています。");
                return 0;
            }

            try
            {
                //設定値読み込み
                status = 702;
                global::電子カルテ.print.PrintWord11SetupData setupData
                    = global::電子カルテ.print.PrintWord11SetupData.load();
                status = 703;
                // Reads the 文書 template list and follows the same selection rules as the other
                // 帳票印刷_ methods.
                global::電子カルテ.print.Word11Setting setting = setupData.文書.GetDefault();
                if (setupData.雛形選択 && setupData.文書.Count > 1)
                {
                    global::System.Windows.Forms.MessageBox.Show("テンプレートの選択を行ってください。");
                    global::電子カルテ.print.PrintWord11TemplateList ptl =
                        new global::電子カルテ.print.PrintWord11TemplateList();
                    ptl.setList(setupData.文書);
                    System.Windows.Forms.DialogResult dres;
                    if (parentForm != null)
                    {
                        dres = ptl.ShowDialog(parentForm);
                        this.parentForm.Refresh();
                    }
                    else
                    {
                        dres = ptl.ShowDialog();
                    }
                    setting = ptl.getSelectedItem();
                    ptl.Dispose();
                    if (System.Windows.Forms.DialogResult.OK != dres) return 0;
                }
                else
                {
                    foreach (global::電子カルテ.print.Word11Setting s in setupData.文書)
                    {
                        if (s != null && s.Default == true)
                        {
                            setting = s;
                            break;
                        }
                    }
                }
                if (setting == null) return 0;
                this.templateFile = setting.TemplateFile;

                string path
                    = System.IO.Path.Combine(setupData.雛形フォルダ, this.templateFile);
                object t = path;

                //Wordへの参照取得
                status = 701;
                Word._Application wordApp
                    = new Word.Application();
                PreviewChecker pChecker = new PreviewChecker(wordApp, this.parentForm);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(pChecker.prevChecker));
                thread.Start();

                try
                {
                    //テンプレートを開く
                    status = 704;
                    Word.Document wordDoc =
                        wordApp.Documents.Add(
                        ref t,
                        ref m,
                        ref m,
                        ref m);
                    if (wordDoc == null) throw new NullReferenceException(
                        "テンプレートファイルを開けません。");

                    //データを出力する
                    status = 706;
                    共通印刷項目出力(
                        wordDoc,
                        印刷情報.文書,
                        印刷情報.組織,
                        印刷情報.作成者,
                        印刷情報.患者
                        );
                    // The only document-specific field is the RTF body pasted into the 内容 bookmark
                    // through the clipboard.
                    pasteBookmark(wordDoc, "内容", 印刷情報.内容.内容RTF);

                    status = 705;
                    try
                    {
                        wordDoc.Protect(
                            Word.WdProtectionType.wdAllowOnlyReading,
                            ref m, ref m, ref m, ref m);
                    }
                    catch { }

                    /*** 文書改変フラグをFalseに変更 ***/
                    wordDoc.Saved = true;

                    wordApp.PrintPreview = false;
                    wordApp.Visible = true;
                    if (!setupData.印刷内容確認)
                    {
                        status = 781;//印刷不可
                        int i =
                            wordApp.Dialogs[Microsoft.Office.Interop.Word.WdWordDialog.wdDialogFilePrint]
                            .Show(ref m);
                        if (i == -1)
                        {
                            status = 782;
                        }
                        status = 799;
                        try
                        {
                            wordApp.Quit(ref f, ref m, ref m);
                        }
                        catch { }
                    }
                    status = 0;
                }
                catch (Exception e)
                {
                    wordApp.Quit(ref f, ref m, ref m);
                    throw e;
                }

            }
            catch (Exception e)
            {
                this.exceptionMsg = e.Message;
            }
            return (status);
        }

        /// <summary>
        /// バイタル履歴の帳票を印刷します。
        /// </summary>
        /// <returns>処理結果</returns>
        public int 帳票印刷_バイタル履歴(バイタル履歴印刷情報 印刷情報)
        {
            // Same flow with process code 8. Like 帳票印刷_診療録, it clears templateFile and shows the
            // error message box itself.
            int status = 800;
            this.exceptionMsg = null;
            this.templateFile = null;
            object m = global::System.Reflection.Missing.Value;
            object f = false;

            bool running = false;
            lock (lockObject)
            {
                running = isWordRunning;
            }
            if (running)
            {
                global::System.Windows.Forms.MessageBox.Show("前回印刷で起動したWordドキュメントが開いています。");
                return 0;
            }

            try
            {
                //設定値読み込み
                status = 802;
                global::電子カルテ.print.PrintWord11SetupData setupData
                    = global::電子カルテ.print.PrintWord11SetupData.load();
                status = 803;
                // Reads the バイタル履歴 template list and follows the same selection rules as the other
                // 帳票印刷_ methods.
                global::電子カルテ.print.Word11Setting setting = setupData.バイタル履歴.GetDefault();
                if (setupData.雛形選択 && setupData.バイタル履歴.Count > 1)
                {
                    global::System.Windows.Forms.MessageBox.Show("テンプレートの選択を行ってください。");
                    global::電子カルテ.print.PrintWord11TemplateList ptl =
                        new global::電子カルテ.print.PrintWord11TemplateList();
                    ptl.setList(setupData.バイタル履歴);
                    System.Windows.Forms.DialogResult dres;
                    if (parentForm != null)
                    {
                        dres = ptl.ShowDialog(parentForm);
                        this.parentForm.Refresh();
                    }
                    else
                    {
                        dres = ptl.ShowDialog();
                    }
                    setting = ptl.getSelectedItem();
                    ptl.Dispose();
                    if (System.Windows.Forms.DialogResult.OK != dres) return 0;
                }
                else
                {
                    foreach (global::電子カルテ.print.Word11Setting s in setupData.バイタル履歴)
                    {
                        if (s != null && s.Default == true)
                        {
                            setting = s;
                            break;
                        }
                    }
                }
                if (setting == null) return 0;
                this.templateFile = setting.TemplateFile;

                string path
                    = System.IO.Path.Combine(setupData.雛形フォルダ, this.templateFile);
                object t = path;

                //Wordへの参照取得
                status = 801;
                Word._Application wordApp
                    = new Word.Application();
                PreviewChecker pChecker = new PreviewChecker(wordApp, this.parentForm);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(pChecker.prevChecker));
                thread.Start();

                try
                {
                    //テンプレートを開く
                    status = 804;
                    Word.Document wordDoc =
                        wordApp.Documents.Add(
                        ref t,
                        ref m,
                        ref m,
                        ref m);
                    if (wordDoc == null) throw new NullReferenceException(
                        "テンプレートファイルを開けません。");

                    //データを出力する
                    status = 806;
                    // The author argument here is 印刷情報.作成人; the other fields match the other 帳票印刷_
                    // methods.
                    共通印刷項目出力(
                        wordDoc,
                        印刷情報.文書,
                        印刷情報.組織,
                        印刷情報.作成人,
                        印刷情報.患者
                        );
                    status = 807;//バイタル印刷
                    System.Collections.ArrayList output = new System.Collections.ArrayList();
                    for (int i = 0; i < 印刷情報.身体所見.Count; i++)
                    {
                        // Rows have 11 elements, with 受診日時 first, so every vital value sits one
                        // column further right than in the 診療録 vitals table.
                        string[] rol = new string[11];
                        rol[0] = 印刷情報.身体所見[i].受診日時;
                        rol[1] = 印刷情報.身体所見[i].測定時刻;
                        rol[2] = 印刷情報.身体所見[i].身長;
                        rol[3] = 印刷情報.身体所見[i].体重;
                        rol[4] = 印刷情報.身体所見[i].BMI;
                        rol[5] = 印刷情報.身体所見[i].体温;
                        rol[6] = 印刷情報.身体所見[i].脈拍;
                        rol[7] = 印刷情報.身体所見[i].左SP;
                        rol[8] = 印刷情報.身体所見[i].左DP;
                        rol[9] = 印刷情報.身体所見[i].右SP;
                        rol[10] = 印刷情報.身体所見[i].右DP;
                        output.Add(rol);
                    }
                    string[] col = { "受診日", "測定時刻", "身長", "体重", "BMI", "体温", "脈拍", "左SP", "左DP", "右SP", "右DP" };
                    // sflg shifts tableBookmark's unit columns one place right for the leading 受診日
                    // column. tableBookmark resets it to false, so it is set right before the call.
                    sflg = true;
                    // With sflg true, a 身長 of 160 in the third column prints as 160.0cm, and a 体重
                    // of 3200 in the fourth prints as 3200.0g, because its integer part exceeds
                    // 500.
                    tableBookmark(wordDoc, 診療録印刷項目.バイタル.ToString("G"), col, output, true, true);
                    // The organisation address is also pasted into the 住所 and 住所2 bookmarks
                    // through the clipboard, after the common fields have already been written.
                    pasteBookmark(wordDoc, "住所", 印刷情報.組織.住所);
                    pasteBookmark(wordDoc, "住所2", 印刷情報.組織.住所2);

                    status = 805;
                    try
                    {
                        wordDoc.Protect(
                            Word.WdProtectionType.wdAllowOnlyReading,
                            ref m, ref m, ref m, ref m);
                    }
                    catch { }

                    /*** 文書改変フラグをFalseに変更 ***/
                    wordDoc.Saved = true;

                    wordApp.PrintPreview = false;
                    wordApp.Visible = true;
                    if (!setupData.印刷内容確認)
                    {
                        status = 881;//印刷不可
                        int i =
                            wordApp.Dialogs[Microsoft.Office.Interop.Word.WdWordDialog.wdDialogFilePrint]
                            .Show(ref m);
                        if (i == -1)
                        {
                            status = 882;
                            wordDoc.PrintPreview();
                        }
                        status = 899;
                        try
                        {
                            wordApp.Quit(ref f, ref m, ref m);
                        }
                        catch { }
                    }
                    status = 0;
                }
                catch (Exception e)
                {
                    wordApp.Quit(ref f, ref m, ref m);
                    throw e;
                }

            }
            catch (Exception e)
            {
                this.exceptionMsg = e.Message;
                // This method shows the message box itself, as 帳票印刷_診療録 and 帳票印刷_処方箋 do.
                global::System.Windows.Forms.MessageBox.Show(this.exceptionMsg);
            }
            return (status);
        }

        /// <summary>
        /// 処方箋の帳票を印刷します。
        /// </summary>
        /// <returns>処理結果</returns>
        public int 帳票印刷_処方箋(処方箋印刷情報 印刷情報)
        {
            // Uses the 1xx status codes of 帳票印刷_診療録 (and 112 for protection). エラーメッセージ取得 therefore
            // names the file kept in templateFile for either method.
            int status = 100;

            this.exceptionMsg = null;
            this.templateFile = null;

            object m = global::System.Reflection.Missing.Value;
            object f = false;

            bool running = false;
            lock (lockObject)
            {
                running = isWordRunning;
            }
            if (running)
            {
                global::System.Windows.Forms.MessageBox.Show("前回印刷で起動したWordドキュメントが開いています。");
                return 0;
            }

            try
            {
                //設定値読み込み
                status = 102;
                global::電子カルテ.print.PrintWord11SetupData setupData
                    = global::電子カルテ.print.PrintWord11SetupData.load();
                status = 103;
                global::電子カルテ.print.Word11Setting setting = setupData.処方箋.GetDefault();
                // When no default is configured, an entry for 処方箋雛形.dot, created with true, is
                // appended to the loaded list and GetDefault is asked again. The list is not saved
                // here.
                if (setting == null) { setupData.処方箋.Add(new Word11Setting("処方箋雛形.dot", true)); setting = setupData.処方箋.GetDefault(); }
                if (setupData.雛形選択 && setupData.処方箋.Count > 1)
                {
                    global::System.Windows.Forms.MessageBox.Show("テンプレートの選択を行ってください。");
                    global::電子カルテ.print.PrintWord11TemplateList ptl =
                        new global::電子カルテ.print.PrintWord11TemplateList();
                    ptl.setList(setupData.処方箋);
                    System.Windows.Forms.DialogResult dres;
                    if (parentForm != null)
                    {
                        dres = ptl.ShowDialog(parentForm);
                        this.parentForm.Refresh();
                    }
                    else
                    {
                        dres = ptl.ShowDialog();
                    }
                    setting = ptl.getSelectedItem();
                    ptl.Dispose();
                    if (System.Windows.Forms.DialogResult.OK != dres) return 0;
                }
                else
                {
                    foreach (global::電子カルテ.print.Word11Setting s in setupData.処方箋)
                    {
                        if (s != null && s.Default == true)
                        {
                            setting = s;
                            break;
                        }
                    }
                }
                if (setting == null) return 0;
                this.templateFile = setting.TemplateFile;

                string path = System.IO.Path.Combine(setupData.雛形フォルダ, this.templateFile);
                object t = path;

                //Wordへの参照取得
                status = 101;
                Word._Application wordApp = new Word.Application();
                PreviewChecker pChecker = new PreviewChecker(wordApp, this.parentForm);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(pChecker.prevChecker));
                thread.Start();

                try
                {
                    //テンプレートを開く
                    status = 104;

                    Word.Document wordDoc;
                    wordDoc = wordApp.Documents.Add(ref t, ref m, ref m, ref m);

                    if (wordDoc == null) throw new NullReferenceException("テンプレートファイルを開けません。");
                    // The Selection of the new active document is used to copy page one and,
                    // later, to add pages.
                    Word.Selection wordSel = wordApp.Selection;

                    //処方箋共通部品
                    帳票印刷_処方箋共通項目(wordDoc, 印刷情報);

                    // 処方部品生成用エリア取得
                    wordSel.WholeStory();

                    // コピーする
                    wordSel.Copy();

                    // 先頭に戻る
                    Object Unit = Word.WdUnits.wdCharacter;
                    // Just above, the whole document was copied after the common fields were
                    // filled. 帳票印刷_処方箋改ページ処理 pastes this copy for every extra page, so each page
                    // carries the same header data. Nothing else in this method writes to the
                    // clipboard, so the copy survives until all pages are added.
                    Object Count = 5;
                    Object Extend = Word.WdMovementType.wdMove;
                    wordSel.MoveLeft(ref Unit, ref Count, ref Extend);

                    // 処方データ配列用意
                    System.Collections.ArrayList orderAry = new System.Collections.ArrayList();
                    // Each page's order table has 25 blank 4-column rows. Indexes 0–23 take data,
                    // and index 24 leaves room for the 次ページに続く or 以下余白 marker when the data fills
                    // the page.
                    for (int ic = 0; ic < 25; ic++)
                    {
                        string[] ary = new string[4];
                        ary[0] = null;
                        ary[1] = null;
                        ary[2] = null;
                        ary[3] = null;
                        orderAry.Add(ary);
                    }

                    // データを生成する
                    int ord = 0;            //処方1処方オーダー分の行数カウンタ
                    int oind = 0;           //処方オーダー行数カウンタ
                    int page_count = 0;     //ページカウンタ
                    // Rows are laid out page by page. ord estimates the rows used once the current
                    // order is added, and oind is the next free row. When a page is full, its
                    // table is written and a new page with fresh bookmarks is created, which
                    // advances page_count.
                    for (int rpt = 0; rpt < 印刷情報.オーダー.Count; rpt++)
                    {
                        // Orders whose first 処方 entry is not 内服, 注射 or 外用 are skipped entirely.
                        // 処方[0] is read directly, so each order needs at least one entry.
                        if (印刷情報.オーダー[rpt].処方[0].区分 == "内服" || 印刷情報.オーダー[rpt].処方[0].区分 == "注射" || 印刷情報.オーダー[rpt].処方[0].区分 == "外用")
                        {
                            // Reserves rows for the order's drugs plus its 用法 row and a blank
                            // separator. Example: with 5 rows used, an order of 20 drugs gives 27,
                            // which is over 23. The current page is then closed first, and the
                            // order starts on a new page instead of being split. An order longer
                            // than a page on an empty page (oind 0) is not moved; the check inside
                            // the drug loop splits it.
                            ord += 印刷情報.オーダー[rpt].処方.Count + 2;

                            if (ord > 23 && oind != 0)
                            {
                                //対象ページ処理 改ページ
                                帳票印刷_処方箋オーダー改ページ処理(wordDoc, wordSel, ref page_count, ref orderAry, oind);

                                ord = 0;
                                oind = 0;
                            }

                            // 薬品名+使用量
                            for (int io = 0; io < 印刷情報.オーダー[rpt].処方.Count; io++)
                            {
                                if (印刷情報.オーダー[rpt].処方[io].区分 == "内服" || 印刷情報.オーダー[rpt].処方[io].区分 == "注射" || 印刷情報.オーダー[rpt].処方[io].区分 == "外用")
                                {
                                    // Only drugs whose 区分 is 内服, 注射 or 外用 take a row, and others
                                    // in the same order are left out. The name goes in column one,
                                    // and the amount plus unit in column two.
                                    string[] ary = (string[])orderAry[oind++];
                                    ary[0] = 印刷情報.オーダー[rpt].処方[io].名称;
                                    ary[1] = 印刷情報.オーダー[rpt].処方[io].一日使用量 + 印刷情報.オーダー[rpt].処方[io].単位;

                                    // Once oind passes 23, rows 0–23 are full. The page break
                                    // writes 次ページに続く into row 24, and the rest of this order
                                    // continues on the next page.
                                    if (oind > 23)
                                    {
                                        //対象ページ処理 改ページ
                                        帳票印刷_処方箋オーダー改ページ処理(wordDoc, wordSel, ref page_count, ref orderAry, oind);

                                        oind = 0;
                                    }
                                }
                            }


                            // 使用量,用法,日数の設定
                            string[] ary2 = (string[])orderAry[oind++];
                            // The usage row carries 用法 in column three, left empty for 注射 orders
                            // (judged by the first entry). Column four holds 日数 followed by 日分, so
                            // 7 becomes 7日分.
                            if (印刷情報.オーダー[rpt].処方[0].区分 != "注射") ary2[2] = 印刷情報.オーダー[rpt].用法;
                            else ary2[2] = null;
                            ary2[3] = 印刷情報.オーダー[rpt].日数 + "日分";

                            // No page break is made after the last order, even on a full page.
                            // Otherwise a full page is closed here, and when there is room oind++
                            // leaves a blank separator row before the next order.
                            if (oind > 23 && rpt < 印刷情報.オーダー.Count - 1)
                            {
                                //対象ページ処理 改ページ
                                帳票印刷_処方箋オーダー改ページ処理(wordDoc, wordSel, ref page_count, ref orderAry, oind);
                                oind = 0;
                            }
                            else
                            {
                                oind++;
                            }
                            // ord restarts from the rows actually used, so the next order's
                            // estimate starts from the true position on the page.
                            ord = oind;
                        }
                    }



                    // 行数によって以下余白表記行設定
                    if (oind > 23) oind = 24;
                    {
                        // oind can reach 25 when the last order's usage row lands in row 23 and
                        // the separator step still runs. The clamp to 24 keeps the index within
                        // the 25 rows, and the 以下余白 marker goes into column two of the first
                        // unused row.
                        string[] ary2 = (string[])orderAry[oind];
                        ary2[1] = "          －－ 以下余白 －－";
                    }

                    // 処方エリア出力
                    string[] col = { "名称", "使用量", "用法", "日数" };

                    // Writes the last page's order table into the bookmark named オーダー plus the
                    // page number, such as オーダー0 for a single page. Page 0's bookmarks must exist
                    // in the template; later ones come from 帳票印刷_処方箋改ページ処理.
                    tableBookmark(wordDoc, ((診療録印刷項目.オーダー).ToString("G") + page_count).ToString(), col, orderAry, false, false);
                    orderAry.Clear();

                    // A fresh set of 25 empty rows is built for pages that are added only for
                    // remarks. Each such page receives an empty order table.
                    for (int ic = 0; ic < 25; ic++)
                    {
                        string[] ary = new string[4];
                        ary[0] = null;
                        ary[1] = null;
                        ary[2] = null;
                        ary[3] = null;
                        orderAry.Add(ary);
                    }

                    //備考
                    String delimStr = Environment.NewLine;
                    // Splitting on the characters of NewLine, rather than the whole string, turns
                    // \r\n into two separators, so a\r\nb gives a, an empty piece and b. The empty
                    // pieces are dropped below. A null 備考 throws here, and the method returns
                    // status 104, which is still set from opening the template.
                    char[] delimiter = delimStr.ToCharArray();
                    String target = 印刷情報.備考;
                    String[] sArray = null;
                    sArray = target.Split(delimiter);

                    // 備考行数カウント変数
                    int indx = 0;

                    // 行数カウント変数
                    ord = 0;

                    // 配列ロード
                    System.Collections.ArrayList biko = new System.Collections.ArrayList();
                    // Six remark lines fit on a page. biko always holds six entries, so every
                    // remarks table has six rows, and null entries stay blank.
                    for (int v = 0; v < 6; v++)
                    {
                        biko.Add(null);
                    }

                    // 分割して貼付け
                    for (int u = 0; u < sArray.Length; u++)
                    {
                        // 値が入っている場合のみ処理
                        if (sArray[u].Length > 0)
                        {
                            // Non-empty lines fill biko in order; a blank line in 備考 takes no
                            // slot.
                            biko[ord] = sArray[u];
                            ord++;

                            if (ord >= 6)
                            {
                                // 次ページへ処方を分割
                                if (indx > page_count)
                                {
                                    帳票印刷_処方箋改ページ処理(wordDoc, wordSel, indx);
                                    tableBookmark(wordDoc, ((診療録印刷項目.オーダー).ToString("G") + indx).ToString(), col, orderAry, false, false);
                                }

                                // Without headers, tableBookmark sizes the table from the entries.
                                // Strings are not arrays, so the table gets one column and six
                                // rows, with each line padded left to five characters.
                                tableBookmark(wordDoc, (処方箋印刷項目.備考.ToString("G") + indx).ToString(), null, biko, false, false);

                                indx++;
                                ord = 0;
                                biko.Clear();

                                //Arraylistを init して
                                for (int v = 0; v < 6; v++)
                                {
                                    biko.Add(null);
                                }
                            }
                        }
                    }
                    // 書き出していない備考行が残っている場合
                    if (ord != 0)
                    {
                        // 次ページへ行く必要があるならば
                        if (indx > page_count)
                        {
                            // ページング
                            帳票印刷_処方箋改ページ処理(wordDoc, wordSel, indx);
                            // Same page-adding step as inside the loop, applied to the last
                            // partial group of remark lines.
                            tableBookmark(wordDoc, ((診療録印刷項目.オーダー).ToString("G") + indx).ToString(), col, orderAry, false, false);
                        }

                        //指定されたテンプレートに書く
                        tableBookmark(wordDoc, (処方箋印刷項目.備考.ToString("G") + indx).ToString(), null, biko, false, false);

                        indx++;
                        ord = 0;
                        biko.Clear();

                        //Arraylistを init して
                        for (int v = 0; v < 6; v++)
                        {
                            biko.Add(null);
                        }
                    }

                    // Pages that have orders but no remarks still get a six-row empty remarks
                    // table. For example, page_count 2 with remarks only on page 0 writes 備考1 and
                    // 備考2. With no remarks at all, every page from 備考0 up is filled this way.
                    while (page_count >= indx)
                    {
                        tableBookmark(wordDoc, (処方箋印刷項目.備考.ToString("G") + indx).ToString(), null, biko, false, false);
                        indx++;
                    }

                    // From here on the flow matches 帳票印刷_診療録: attempt protection, mark the
                    // document saved, show it, and print and quit unless 印刷内容確認 is on.
                    status = 112;//テンプレート編集不可
                    try
                    {
                        wordDoc.Protect(
                            Word.WdProtectionType.wdAllowOnlyReading,
                            ref m, ref m, ref m, ref m);
                    }
                    catch { }

                    /*** 文書改変フラグをFalseに変更 ***/
                    wordDoc.Saved = true;

                    wordApp.PrintPreview = false;
                    wordApp.Visible = true;
                    if (!setupData.印刷内容確認)
                    {
                        status = 181;//印刷不可
                        int i =
                            wordApp.Dialogs[Microsoft.Office.Interop.Word.WdWordDialog.wdDialogFilePrint]
                            .Show(ref m);
                        if (i == -1)
                        {
                            status = 182;
                            /*** 印刷したら改変フラグをTrueに変更 ***/
                            wordDoc.PrintPreview();
                        }
                        status = 199;
                        try
                        {
                            wordApp.Quit(ref f, ref m, ref m);
                        }
                        catch { }
                    }
                    status = 0;
                }
                catch (Exception e)
                {
                    wordApp.Quit(ref f, ref m, ref m);
                    throw e;
                }

            }
            catch (Exception e)
            {
                // The message is stored for エラーメッセージ取得, shown to the user, and the status of the
                // failing step is returned.
                this.exceptionMsg = e.Message;
                global::System.Windows.Forms.MessageBox.Show(this.exceptionMsg);
            }
            return (status);
        }

        /// <summary>
        /// 処方箋の帳票共通部品を印刷します。
        /// </summary>
        private void 帳票印刷_処方箋共通項目(Word.Document wordDoc, 処方箋印刷情報 印刷情報)
        {
            // Fills the common fields first, then the insurance numbers one digit per bookmark,
            // then the circle shapes and the narcotics fields. There is no try here, so any
            // failure reaches the catch of 帳票印刷_処方箋 and ends the print with status 104.
            共通印刷項目出力(
                wordDoc,
                印刷情報.文書,
                印刷情報.組織,
                印刷情報.作成者,
                印刷情報.患者
                );
            // Digits are right-aligned into nine bookmarks numbered 0–8. A 6-digit number starts
            // at 9−6 = 3, so 保険者番号3 to 保険者番号8 get its digits while 0–2 keep the template text. An
            // empty number writes nothing.
            int i = 9 - 印刷情報.保険.保険者番号.Length;
            int j = 0;
            while (i < 9)
            {
                setBookmark(wordDoc, 処方箋印刷項目.保険者番号.ToString("G") + i, 印刷情報.保険.保険者番号[j].ToString());
                i++;
                j++;
            }
            setBookmark(wordDoc, 処方箋印刷項目.保険記号.ToString("G"), 印刷情報.保険.保険記号);
            //input.公費負担受給者番号
            i = 9 - 印刷情報.保険.公費負担受給者番号.Length;
            // Same right-aligned digit placement as above, here for 公費負担受給者番号 and next for
            // 公費負担者番号.
            j = 0;
            while (i < 9)
            {
                setBookmark(wordDoc, 処方箋印刷項目.公費負担受給者番号.ToString("G") + i, 印刷情報.保険.公費負担受給者番号[j].ToString());
                i++;
                j++;
            }

            //input.公費負担者番号
            i = 9 - 印刷情報.保険.公費負担者番号.Length;
            j = 0;
            while (i < 9)
            {
                setBookmark(wordDoc, 処方箋印刷項目.公費負担者番号.ToString("G") + i, 印刷情報.保険.公費負担者番号[j].ToString());
                i++;
                j++;
            }

            // 負担率
            // DB上、負担割合(本人3割もしくは家族2割のこと)が入るので負担率(上限の自己負担額を決める係数)に
            if (印刷情報.保険.負担率.Length > 0)
            {
                // Example: 負担率 0.3 gives 0.3 × 100 / 10 = 3, and 1 gives 10. The int cast
                // truncates, and text that 数値変換 cannot parse yields 0.
                int ibuf = (int)(数値変換(印刷情報.保険.負担率) * 100 / 10);
                setBookmark(wordDoc, 処方箋印刷項目.負担率.ToString("G"), ibuf.ToString());
            }


            // 保険種別
            if (印刷情報.保険.保険種別.Length > 0)
            {
                // The template carries pairs of named ovals, and the one left undeleted stays as
                // the marked choice. The listed 保険種別 values delete Oval 4, any other non-empty
                // value deletes Oval 3, and an empty value deletes both.
                if (印刷情報.保険.保険種別 == "政府管掌" ||
                    印刷情報.保険.保険種別 == "船員" ||
                    印刷情報.保険.保険種別 == "日雇" ||
                    印刷情報.保険.保険種別 == "日雇・特例" ||
                    印刷情報.保険.保険種別 == "組合" ||
                    印刷情報.保険.保険種別 == "自衛官等" ||
                    印刷情報.保険.保険種別 == "国家共済" ||
                    印刷情報.保険.保険種別 == "地方共済" ||
                    印刷情報.保険.保険種別 == "警察共済" ||
                    印刷情報.保険.保険種別 == "教職共済")
                {
                    object ooo = "Oval 4";
                    wordDoc.Shapes.Range(ref ooo).Delete();
                }
                else
                {
                    object ooo = "Oval 3";
                    wordDoc.Shapes.Range(ref ooo).Delete();
                }
            }
            else
            {
                object ooo = "Oval 3";
                wordDoc.Shapes.Range(ref ooo).Delete();
                ooo = "Oval 4";
                wordDoc.Shapes.Range(ref ooo).Delete();
            }

            // 本人家族
            if (印刷情報.保険.本人 == "false" ||
                印刷情報.保険.本人 == "FALSE" ||
                (印刷情報.保険.本人.Length > 0 && 印刷情報.保険.本人 != "本人"))
            {
                object ooo = "Oval 5";
                wordDoc.Shapes.Range(ref ooo).Delete();
            }
            else if (印刷情報.保険.本人 == "true" ||
                印刷情報.保険.本人 == "TRUE" ||
                (印刷情報.保険.本人.Length > 0 && 印刷情報.保険.本人 == "本人"))
            {
                // Reached when 本人 is exactly 本人; deleting Oval 6 leaves Oval 5.
                object ooo = "Oval 6";
                wordDoc.Shapes.Range(ref ooo).Delete();
            }
            else
            {
                // Reached only with an empty 本人, so neither oval remains.
                object ooo = "Oval 5";
                wordDoc.Shapes.Range(ref ooo).Delete();
                ooo = "Oval 6";
                wordDoc.Shapes.Range(ref ooo).Delete();
            }

            // 使用期間
            if (印刷情報.日付フラグ == true)
            {
                // 日付フラグ true deletes Oval 7 and prints 使用日 in 使用期間. False deletes Oval 8 and
                // leaves that bookmark as it is in the template.
                object ooo = "Oval 7";
                wordDoc.Shapes.Range(ref ooo).Delete();
                setBookmark(wordDoc, 処方箋印刷項目.使用期間.ToString("G"), 印刷情報.使用日);
            }
            else
            {
                object ooo = "Oval 8";
                wordDoc.Shapes.Range(ref ooo).Delete();
            }

            // The patient address and the author's narcotics licence number are written only when
            // some drug counts as a narcotic. Otherwise those bookmarks keep the template text.
            if (麻薬チェック(印刷情報))
            {
                setBookmark(wordDoc, 処方箋印刷項目.麻薬患者住所.ToString("G"), 印刷情報.患者.住所);
                setBookmark(wordDoc, 処方箋印刷項目.麻薬免許番号.ToString("G"), 印刷情報.作成者.麻薬免許番号);
            }

        }

        /// <summary>
        /// Returns true as soon as any 内服, 注射 or 外用 drug in any order has a 麻毒 code that starts
        /// with something other than 0. The inner break plus the checker test in the outer loop
        /// stop both loops. Here 区分 is checked per drug, not by the order's first entry.
        /// </summary>
        private bool 麻薬チェック(処方箋印刷情報 印刷情報)
        {
            bool checker = false;
            for (int rpt = 0; rpt < 印刷情報.オーダー.Count; rpt++)
            {
                for (int io = 0; io < 印刷情報.オーダー[rpt].処方.Count; io++)
                {
                    if (印刷情報.オーダー[rpt].処方[io].区分 == "内服" || 印刷情報.オーダー[rpt].処方[io].区分 == "注射" || 印刷情報.オーダー[rpt].処方[io].区分 == "外用")
                    {
                        // Only the first character of 麻毒 is looked at, and anything other than "0"
                        // means a narcotic. An empty 麻毒 is not treated as a narcotic.
                        string strMayaku = 印刷情報.オーダー[rpt].処方[io].麻毒.Length > 0 ? 印刷情報.オーダー[rpt].処方[io].麻毒.Substring(0, 1) : "";

                        if (strMayaku != "0" && strMayaku != "")
                        {
                            checker = true;
                            break;
                        }
                    }
                }
                if (checker == true)
                {
                    break;
                }
            }
            return checker;
        }

        /// <summary>
        /// 処方箋のオーダー部品の改ページ処理
        /// </summary>
        private void 帳票印刷_処方箋オーダー改ページ処理(Word.Document wordDoc, Word.Selection wordSel, ref int pageCount, ref System.Collections.ArrayList orderAry, int index)
        {
            // 「次に続く」記述
            string[] ary = (string[])orderAry[index];
            // Writes the marker into the 使用量 column of row index, the first unused row, for
            // example 24 when rows 0–23 are full.
            ary[1] = "－－ 次ページに続く －－";

            // テーブル設置
            string[] col = { "名称", "使用量", "用法", "日数" };
            // The current page's table is written before pageCount is incremented, so on the first
            // break it lands in オーダー0. The new page then gets オーダー1 and 備考1.
            tableBookmark(wordDoc, (診療録印刷項目.オーダー.ToString("G") + pageCount).ToString(), col, orderAry, false, false);

            // 次ページへ移行する
            帳票印刷_処方箋改ページ処理(wordDoc, wordSel, ++pageCount);

            // 処方データ配列用意
            orderAry.Clear();
            // pageCount is passed by reference, so the caller's page_count advances. orderAry is
            // refilled with 25 empty rows for the new page.
            for (int ic = 0; ic < 25; ic++)
            {
                string[] ary2 = new string[4];
                ary2[0] = null;
                ary2[1] = null;
                ary2[2] = null;
                ary2[3] = null;
                orderAry.Add(ary2);
            }
        }

        //処方箋の改ページ処理
        private void 帳票印刷_処方箋改ページ処理(Word.Document wordDoc, Word.Selection wordSel, int pageCount)
        {
            // Adds a page by moving the insertion point down, inserting a page break and pasting
            // the clipboard copy of page one. It then creates bookmarks 備考N and オーダーN on that page
            // by moving the cursor fixed distances: 6 lines up, 2 characters right, then 1 line
            // up. These counts depend on the template layout, so the bookmark positions move if
            // that layout changes.
            object Unit = Word.WdUnits.wdScreen;
            object Count = 5;
            object type = Word.WdBreakType.wdPageBreak;
            object Extend = Word.WdMovementType.wdMove;

            object beforerange = wordSel.Range;
            wordSel.MoveDown(ref Unit, ref Count, ref Extend);
            wordSel.InsertBreak(ref type);
            // PasteAndFormat leaves the insertion point after the pasted page, and the backspace
            // removes the character just before it.
            wordSel.PasteAndFormat(Word.WdRecoveryType.wdPasteDefault);
            wordSel.TypeBackspace();

            // 入力用ブックマーク作成
            Unit = Word.WdUnits.wdLine;
            Count = 6;
            wordSel.MoveUp(ref Unit, ref Count, ref Extend);
            Unit = Word.WdUnits.wdCharacter;
            Count = 2;
            wordSel.MoveRight(ref Unit, ref Count, ref Extend);

            // ブックマーク生成
            //備考 ブックマーク
            beforerange = wordSel.Range;
            // The remarks bookmark is placed at a point 6 lines up and 2 characters right of that
            // position. tableBookmark later builds the six-row remarks table there.
            wordDoc.Bookmarks.Add((処方箋印刷項目.備考.ToString("G") + pageCount).ToString(), ref beforerange);

            // 元の位置に戻って薬品表示用のブックマーク作成
            Unit = Word.WdUnits.wdLine;
            Count = 1;
            wordSel.MoveUp(ref Unit, ref Count, ref Extend);
            beforerange = wordSel.Range;
            // One line higher, the order bookmark for this page is placed. tableBookmark later
            // fills it with the 25-row order table.
            wordDoc.Bookmarks.Add((処方箋印刷項目.オーダー.ToString("G") + pageCount).ToString(), ref beforerange);
        }

        /// <summary>
        /// Fixed display name of this module.
        /// </summary>
        public string 名称取得()
        {
            return ("Microsoft Word 2003");
        }

        /// <summary>
        /// Checks once per process whether Word can be started and quit. The result is cached in
        /// static fields under lockObject, so later calls from any instance return it without
        /// starting Word again.
        /// </summary>
        public bool 使用可判定()
        {
            lock (lockObject)
            {
                if (!isUseableChecked)
                {
                    try
                    {
                        object m = global::System.Reflection.Missing.Value;
                        object f = false;
                        Word._Application wordApp
                            = new Word.Application();
                        wordApp.Quit(ref f, ref m, ref m);
                        isUseable = true;
                    }
                    catch
                    {
                        isUseable = false;
                    }
                    finally
                    {
                        // Set in finally, so a failed check is cached as unusable too.
                        isUseableChecked = true;
                    }
                }
                return (isUseable);
            }
        }

        /// <summary>
        /// Returns a new settings control on every call; this class keeps no reference to it.
        /// </summary>
        public I帳票印刷設定 帳票印刷設定コントロール取得()
        {
            PrintWord11Setup pws = new PrintWord11Setup();
            return (pws);
        }

        /// <summary>
        /// The form becomes the owner of the template selection dialog and is passed to
        /// PreviewChecker by each print method. Null means the dialog has no owner.
        /// </summary>
        public void オーナーフォーム設定(System.Windows.Forms.Form form)
        {
            this.parentForm = form;

        }

        /// <summary>
        /// Splits the status code. 104 gives process 1 and step 4, which yields
        /// テンプレートファイルの読み込みに失敗しました。 followed by the file name. 0 gives 正常に終了しました。. The returned
        /// array starts with one message line, followed by optional file and exception lines.
        /// </summary>
        public string[] エラーメッセージ取得(int errcode)
        {
            int subCode = errcode % 100;
            int processCode = errcode / 100;

            System.Collections.ArrayList rtn = new System.Collections.ArrayList();

            string tempFile;
            // Settings are reloaded on every call to find the file name for processes 2–9.
            global::電子カルテ.print.PrintWord11SetupData setupData
                = global::電子カルテ.print.PrintWord11SetupData.load();

            switch (processCode)
            {
                case 1:
                    // Process 1 reports templateFile, the file actually chosen by the last call.
                    // The other processes report the first entry of a settings list.
                    tempFile = this.templateFile;
                    break;
                case 2:
                    tempFile = setupData.サマリー[0].TemplateFile;
                    break;
                case 3:
                    tempFile = setupData.病名[0].TemplateFile;
                    break;
                case 4:
                    tempFile = setupData.オーダー[0].TemplateFile;
                    break;
                case 5:
                    tempFile = setupData.医療情報提供書[0].TemplateFile;
                    break;
                case 6:
                    tempFile = setupData.診断書[0].TemplateFile;
                    break;
                case 7:
                    tempFile = setupData.文書[0].TemplateFile;
                    break;
                case 8:
                    tempFile = setupData.バイタル履歴[0].TemplateFile;
                    break;
                case 9:
                    tempFile = setupData.処方箋[0].TemplateFile;
                    break;
                default:
                    tempFile = "";
                    break;
            }

            string dispTempFile = null;
            // A null or empty file name gives a fixed "not set" line in place of the file name.
            if (tempFile != null && tempFile.Length > 0)
            {
                dispTempFile = string.Format("(ファイル名:{0})", tempFile);
            }
            else
            {
                dispTempFile = "テンプレートファイルが設定されていません。";
            }

            switch (subCode)
            {
                case 0:
                    rtn.Add("正常に終了しました。");
                    break;
                case 1:
                    rtn.Add("Wordコンポーネントの初期化に失敗しました。");
                    rtn.Add("Word2003がインストールされているか確認してください。");
                    break;
                case 2:
                    rtn.Add("テンプレートファイルの設定情報を取得できませんでした。");
                    if (dispTempFile != null) rtn.Add(dispTempFile);
                    break;
                case 3:
                    rtn.Add("テンプレートファイルの場所を構成できませんでした。");
                    if (dispTempFile != null) rtn.Add(dispTempFile);
                    break;
                case 4:
                    rtn.Add("テンプレートファイルの読み込みに失敗しました。");
                    if (dispTempFile != null) rtn.Add(dispTempFile);
                    break;
                case 5:
                    rtn.Add("文書を画面に表示できませんでした。");
                    if (dispTempFile != null) rtn.Add(dispTempFile);
                    break;
                case 6:
                case 7:
                case 8:
                case 9:
                    // Steps 6–9 are the data-filling steps, so the recorded exception text is
                    // added when there is one.
                    rtn.Add("テンプレートへのデータ差し込みに失敗しました。");
                    if (dispTempFile != null) rtn.Add(dispTempFile);
                    if (this.exceptionMsg != null) rtn.Add(this.exceptionMsg);
                    break;
                // 81 and 82 are the print dialog step and the step after OK; the exception text
                // follows if one was recorded.
                case 81:
                case 82:
                    rtn.Add("文書の印刷に失敗しました。");
                    if (dispTempFile != null) rtn.Add(dispTempFile);
                    if (this.exceptionMsg != null) rtn.Add(this.exceptionMsg);
                    break;
                case 99:
                    rtn.Add("印刷終了処理中に問題が発生しました。");
                    break;
                default:
                    rtn.Add("エラー情報が定義されていません。");
                    break;
            }
            return ((string[])rtn.ToArray(typeof(string)));
        }

        /// <summary>
        /// Returns null for any 情報種別.
        /// </summary>
        public Object 部品情報取得(Object 情報種別)
        {
            return (null);
        }

        /// <summary>
        /// Ignores both arguments and returns 0.
        /// </summary>
        public int 部品情報設定(Object 情報種別, Object 設定値)
        {
            return 0;
        }

        #endregion

        #region private method

        //Word共通項目出力
        private void 共通印刷項目出力(
            Word.Document wordDoc,
            文書情報 文書,
            組織情報 組織,
            作成者情報 作成者,
            患者情報 患者
        )
        {
            // 文書
            setBookmark(wordDoc, 文書共通印刷項目.文書名.ToString("G"), 文書.文書名);
            // Each field is written independently. setBookmark skips null values and names missing
            // from the template, so a template picks the fields it shows by the bookmarks it
            // contains. The bookmark name is the enum member's name from ToString("G").
            setBookmark(wordDoc, 文書共通印刷項目.作成日.ToString("G"), 文書.作成日付);
            setBookmark(wordDoc, 文書共通印刷項目.作成日和暦.ToString("G"), 文書.作成日付和暦);
            setBookmark(wordDoc, 文書共通印刷項目.印刷日.ToString("G"), 文書.印刷日付);
            setBookmark(wordDoc, 文書共通印刷項目.印刷日和暦.ToString("G"), 文書.印刷日付和暦);
            setBookmark(wordDoc, 文書共通印刷項目.文書日.ToString("G"), 文書.文書日付);
            setBookmark(wordDoc, 文書共通印刷項目.文書日和暦.ToString("G"), 文書.文書日付和暦);

            // 組織
            setBookmark(wordDoc, 文書共通印刷項目.医療機関名.ToString("G"), 組織.組織名);
            setBookmark(wordDoc, 文書共通印刷項目.住所.ToString("G"), 組織.住所);
            setBookmark(wordDoc, 文書共通印刷項目.住所２.ToString("G"), 組織.住所2);
            setBookmark(wordDoc, 文書共通印刷項目.電話番号.ToString("G"), 組織.電話番号);
            setBookmark(wordDoc, 文書共通印刷項目.ＦＡＸ番号.ToString("G"), 組織.FAX番号);

            // 作成者
            setBookmark(wordDoc, 文書共通印刷項目.診療科.ToString("G"), 作成者.診療科);
            // 氏名 is passed through ToString(), while the other fields are passed as they are.
            setBookmark(wordDoc, 文書共通印刷項目.医師名.ToString("G"), 作成者.氏名.ToString());

            // 患者
            setBookmark(wordDoc, 文書共通印刷項目.患者名.ToString("G"), 患者.患者氏名);
            setBookmark(wordDoc, 文書共通印刷項目.患者カナ氏名.ToString("G"), 患者.患者カナ氏名);
            setBookmark(wordDoc, 文書共通印刷項目.患者性別.ToString("G"), 患者.性別);
            setBookmark(wordDoc, 文書共通印刷項目.患者住所.ToString("G"), 患者.住所);
            setBookmark(wordDoc, 文書共通印刷項目.患者年齢.ToString("G"), 患者.年齢);
            setBookmark(wordDoc, 文書共通印刷項目.患者生年月日.ToString("G"), 患者.生年月日);
            setBookmark(wordDoc, 文書共通印刷項目.患者血液型.ToString("G"), 患者.血液型);
        }

        /// <summary>
        /// Word文書のブックマーク位置に文字列を差し込みます。
        /// </summary>
        /// <param name="doc">処理対象の文書</param>
        /// <param name="objName">ブックマーク名</param>
        /// <param name="val">差し込む文字列</param>
        private void setBookmark(Word.Document doc,
            string objName, string val)
        {
            // A null document, name or value writes nothing. The lookup calls Exists first, then
            // walks the collection to the bookmark with the exact name and replaces its range
            // text. All COM errors are swallowed, so one failing field does not stop the others.
            if (doc == null || objName == null || val == null) return;
            try
            {
                if (doc.Bookmarks.Exists(objName))
                {
                    Word.Bookmarks books = doc.Bookmarks;
                    foreach (Word.Bookmark book in books)
                    {
                        if (book.Name == objName)
                        {
                            try
                            {
                                book.Range.Text = val;
                            }
                            catch { }
                            break;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Word文書のブックマーク位置にRTF形式文書を差し込みます。
        /// </summary>
        /// <param name="doc">処理対象の文書</param>
        /// <param name="objName">ブックマーク名</param>
        /// <param name="val">差し込む文字列</param>
        private void pasteBookmark(Word.Document doc,
            string objName, string val)
        {
            // Same lookup as setBookmark, but the value is put on the clipboard as RTF and pasted
            // over the bookmark range. Formatting in the RTF is kept, and the previous clipboard
            // contents are lost. Clipboard access needs an STA thread.
            if (doc == null || objName == null || val == null) return;
            try
            {
                if (doc.Bookmarks.Exists(objName))
                {
                    Word.Bookmarks books = doc.Bookmarks;
                    foreach (Word.Bookmark book in books)
                    {
                        if (book.Name == objName)
                        {
                            try
                            {
                                System.Windows.Forms.DataObject dobj
                                    = new System.Windows.Forms.DataObject(
                                    System.Windows.Forms.DataFormats.Rtf, val);
                                System.Windows.Forms.Clipboard.SetDataObject(dobj);
                                book.Range.Paste();
                            }
                            catch { }
                            break;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Word文書に二次元配列を表作成して差し込みます。
        /// </summary>
        /// <param name="doc">処理対象の文書</param>
        private void tableBookmark(Word.Document doc,
            string objName, string[] colName, System.Collections.ArrayList ary, bool taniFlg, bool lineFlg)
        {
            object m = global::System.Reflection.Missing.Value;
            int col = 0;
            int row = 0;
            if (doc == null || objName == null || ary == null) return;
            // With headers, the table gets one extra row and as many columns as there are headers.
            // Example: 4 headers and 25 entries give a 26 × 4 table.
            if (colName != null)
            {
                col = colName.Length;
                row = 1;
            }
            //col : 作る表の桁数 row : 作る表の行数

            if (col <= 0)
            {
                // Without headers, the column count is the length of the longest array entry in
                // ary.
                for (int i = 0; i < ary.Count; i++)
                {
                    Array subary = ary[i] as Array;
                    if (subary != null)
                    {
                        if (col < subary.Length)
                        {
                            col = subary.Length;
                        }
                    }
                }
            }
            // Entries that are not arrays, such as remark strings, do not count. A list of only
            // strings or nulls therefore gives one column.
            if (col <= 0) col = 1;

            row = row + ary.Count;

            try
            {
                if (doc.Bookmarks.Exists(objName))
                {
                    Word.Bookmarks books = doc.Bookmarks;
                    foreach (Word.Bookmark book in books)
                    {
                        if (book.Name == objName)
                        {
                            int irow = 1;
                            // The table is created on the bookmark's range, replacing it. Only the
                            // first bookmark with that name is used.
                            Word.Table tbl
                                = doc.Tables.Add(
                                book.Range, row, col, ref m, ref m);

                            if (colName != null)
                            {
                                for (int i = 0; i < colName.Length; i++)
                                {
                                    tbl.Cell(irow, i + 1).Range.Text = colName[i];
                                }
                                irow++;
                            }


                            for (int i = 0; i < ary.Count; i++)
                            {
                                object subAry = ary[i];
                                Array subary = subAry as Array;
                                // A non-array entry fills column one, padded left to five
                                // characters. A null entry leaves the row blank.
                                if (subary == null)
                                {
                                    if (subAry != null)
                                    {
                                        tbl.Cell(irow, 1).Range.Text
                                            = subAry.ToString().PadLeft(5);
                                    }
                                }
                                else
                                {
                                    System.Collections.ArrayList colArray
                                        = new System.Collections.ArrayList(subary);
                                    int iCount = colArray.Count;
                                    // Elements beyond the column count are dropped, so a longer
                                    // row cannot run past the table.
                                    if (iCount > col) iCount = col;
                                    for (int j = 0; j < iCount; j++)
                                    {
                                        object subAryy = colArray[j];

                                        if (subAryy != null)
                                        {
                                            int buf = j + 1;
                                            // Unit formatting applies only with taniFlg, and sflg
                                            // shifts the checked columns one place right. In the
                                            // length column, a whole number gets .0cm, a decimal
                                            // gets only cm, and the text is padded left to six
                                            // characters.
                                            if ((taniFlg) && ((buf == 2 && sflg == false) || (buf == 3 && sflg == true)))
                                            {
                                                string input = subAryy.ToString();
                                                string[] shosudo;

                                                shosudo = input.Split(new char[] { '.' }, 2);
                                                // An empty value, or one starting with a dot, leaves
                                                // the cell empty.
                                                if (shosudo[0].Equals("")) { }
                                                else if (shosudo.Length == 1)
                                                {
                                                    string text = subAryy.ToString() + ".0cm";
                                                    tbl.Cell(irow, j + 1).Range.Text = text.PadLeft(6);
                                                }
                                                else
                                                {
                                                    string text = subAryy.ToString() + "cm";
                                                    tbl.Cell(irow, j + 1).Range.Text = text.PadLeft(6);
                                                }
                                            }
                                            else if ((taniFlg) && ((buf == 3 && sflg == false) || (buf == 4 && sflg == true)))
                                            {
                                                string input = subAryy.ToString();
                                                string[] shosudo;

                                                shosudo = input.Split(new char[] { '.' }, 2);
                                                if (shosudo[0].Equals("")) { }
                                                else if (shosudo.Length == 1)
                                                {
                                                    // The integer part decides the unit: above 500 is
                                                    // treated as grams, otherwise kilograms, so 3200 →
                                                    // 3200.0g and 58 → 58.0kg. Non-numeric text makes
                                                    // int.Parse throw, and the outer catch then ends the
                                                    // whole table fill, skipping autofit and borders.
                                                    if (int.Parse(shosudo[0]) > 500)
                                                    {
                                                        string text = subAryy.ToString() + ".0g";
                                                        tbl.Cell(irow, j + 1).Range.Text = text.PadLeft(6);
                                                    }
                                                    else
                                                    {
                                                        string text = subAryy.ToString() + ".0kg";
                                                        tbl.Cell(irow, j + 1).Range.Text = text.PadLeft(6);
                                                    }
                                                }
                                                else if (shosudo.Length == 2)
                                                {
                                                    if (int.Parse(shosudo[0]) > 500)
                                                    {
                                                        string text = subAryy.ToString() + "g";
                                                        tbl.Cell(irow, j + 1).Range.Text = text.PadLeft(6);
                                                    }
                                                    else
                                                    {
                                                        string text = subAryy.ToString() + "kg";
                                                        tbl.Cell(irow, j + 1).Range.Text = text.PadLeft(6);
                                                    }
                                                }
                                            }
                                            else if ((taniFlg) && ((buf == 5 && sflg == false) || (buf == 6 && sflg == true)))
                                            {
                                                string input = subAryy.ToString();
                                                string[] shosudo;

                                                shosudo = input.Split(new char[] { '.' }, 2);
                                                if (shosudo[0].Equals("")) { }
                                                else if (shosudo.Length == 1)
                                                {
                                                    // Temperature column: 37 becomes 37.0℃, and 36.8
                                                    // becomes 36.8℃.
                                                    string text = subAryy.ToString() + ".0℃";
                                                    tbl.Cell(irow, j + 1).Range.Text = text.PadLeft(6);
                                                }
                                                else
                                                {
                                                    string text = subAryy.ToString() + "℃";
                                                    tbl.Cell(irow, j + 1).Range.Text = text.PadLeft(6);
                                                }
                                            }
                                            else
                                            {
                                                // Every other cell is written as text padded left to
                                                // four characters.
                                                tbl.Cell(irow, j + 1).Range.Text =
                                                    subAryy.ToString().PadLeft(4);
                                            }

                                        }
                                    }
                                }
                                irow++;
                            }
                            //表のオートフィットと罫線の処理
                            tbl.AutoFitBehavior(
                                Microsoft.Office.Interop.Word.WdAutoFitBehavior.wdAutoFitContent);
                            // Autofit runs after all the text is in, so column widths fit the
                            // content.
                            tbl.Columns.AutoFit();

                            // Draws single horizontal lines between rows and a 1.5 pt single
                            // outside border.
                            if (lineFlg)
                            {
                                tbl.Borders[
                                    Microsoft.Office.Interop.Word.WdBorderType.wdBorderHorizontal]
                                    .LineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleSingle;
                                tbl.Borders.OutsideLineStyle = Microsoft.Office.Interop.Word.WdLineStyle.wdLineStyleSingle;
                                tbl.Borders.OutsideLineWidth = Microsoft.Office.Interop.Word.WdLineWidth.wdLineWidth150pt;
                            }

                            break;
                        }
                    }
                }
            }
            catch { }
            // sflg is cleared after every call that gets past the null checks, failures included.
            // A caller that wants the shifted layout must set it immediately before the call.
            sflg = false;
        }

        #endregion

        #region public static method

        /// <summary>
        /// Word処理中フラグを更新します。
        /// </summary>
        /// <param name="status">処理中の場合true,処理中でない場合はfalse</param>
        public static void setWordRunning(bool status)
        {
            // Sets the shared flag that every 帳票印刷_ method checks before starting Word, under the
            // same lock those checks take.
            lock (lockObject)
            {
                isWordRunning = status;
            }
        }

        public static double 数値変換(string 文字列)
        {
            try
            {
                // Null or unparseable text returns 0 instead of throwing. Parsing follows the
                // current culture, so 0.3 gives 0.3.
                if (文字列 == null) return 0;
                double 計算用 = double.Parse(文字列);
                return 計算用;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        #endregion

    }
}
