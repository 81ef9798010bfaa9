/*
 * Provides a WinForms control for managing a list of Word template files, and the XML-persisted
 * settings that hold one such list per print category. The control keeps a Word11Settings
 * collection and a checkbox ListView in step, index for index. The add, remove and up/down
 * handlers edit both together. The Settings getter copies the check marks back into each entry's
 * Default flag before returning the collection. Adding a template first opens it in Word through
 * COM interop to compare its bookmarks against enum member names, then copies it into the default
 * folder. PrintWord11SetupData holds one collection per document type and round-trips through an
 * XML file beside the executable.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

using Microsoft.Office.Interop.Word;

namespace 電子カルテ.print
{
	/// <summary>
	/// PrintWord11SetupComponent の概要の説明です。
	/// </summary>
	public class PrintWord11SetupComponent : System.Windows.Forms.UserControl
	{
		#region フィールド
        private System.Windows.Forms.ListView lstvTemplateList;
        /// <summary>
        /// Backing collection shown by lstvTemplateList; entry i is expected to match list row i,
        /// and the button handlers keep this by changing both at the same index.
        /// </summary>
        private Word11Settings settings;
        /// <summary>
        /// When null, only the common print items count as known bookmarks.
        /// </summary>
        private Type printBookmarkEnumType;             // 印刷用ブックマーク用Type

        /// <summary>
        /// Folder that templates are copied into and exported from. Add and Copy combine file names
        /// with it, so it must be set through DefaultDir before those buttons are used.
        /// </summary>
        private string defaultDir;								// 既定の格納フォルダ
		private Label label1;
		private Button btnAdd;
		private Button btnRemove;
		private Button btnCopy;
		private Button btnUp;
		private Button btnDown;
		private OpenFileDialog openFileDialog;
		private SaveFileDialog saveFileDialog;
        /// <summary>
        /// Re-entrancy guard: while true, lstvTemplateList_ItemCheck returns at once, so
        /// programmatic check changes (loading the list, unchecking other rows) bypass the
        /// single-default rule.
        /// </summary>
        private bool isCheckChanging = false;
        private System.ComponentModel.Container components = null;
		#endregion
		
		#region コンストラクタ
		public PrintWord11SetupComponent()
		{
			//
			// 必要なデザイナ変数を初期化します。
			//
            InitializeComponent();
            // Starts with an empty collection so the getter and the buttons work before a Settings
            // value is assigned.
            settings = new Word11Settings();
        }
        #endregion
        #region プロパティ
        /// <summary>
        /// 表示・使用するテンプレートファイルセットを設定する
        /// </summary>
        public Word11Settings Settings
        {
            // Writes each row's check mark into the matching entry's Default before handing out
            // the collection, so callers see the user's current choice. Rows are matched by
            // position, so the loop runs over the list's row count.
            get
            {
                for (int i = 0; i < this.lstvTemplateList.Items.Count; i++)
                {
                    Word11Setting ws = settings[i] ;
                    if (ws != null) {
                        ws.Default = this.lstvTemplateList.Items[i].Checked;
                    }
                }
                return settings ;
            }
            // A null value is ignored and the previous collection stays in use.
            set
            {
                if (value != null)
                {
                    settings = value;
                    this.lstvTemplateList.BeginUpdate();
                    // The ItemCheck handler is suppressed while rows are rebuilt, so every entry
                    // with Default true shows checked even if there are several. The finally block
                    // restores the guard and redraw even if filling fails.
                    this.isCheckChanging = true;
                    this.lstvTemplateList.Items.Clear();

                    try
                    {
                        ListViewItem lvi;
                        foreach (Word11Setting ws in settings)
                        {
                            // Null entries get no row.
                            if (ws != null) 
                            {
                                lvi = new ListViewItem(ws.TemplateFile);
                                lvi.Checked = ws.Default;
                                lstvTemplateList.Items.Add(lvi);
                            }
                        }
                    }
                    finally
                    {
                        this.isCheckChanging = false;
                        this.lstvTemplateList.EndUpdate();
                    }
                }
            }
        }
		/// <summary>
		/// 既定の格納フォルダを設定する
		/// </summary>
		public string DefaultDir
		{
			set 
			{
				// A null value is ignored, keeping the previous folder.
				if (value != null) {
					this.defaultDir = value;
				}
			}
		}
        /// <summary>
        /// 印刷用ブックマークEnumの指定
        /// </summary>
        public Type PrintBookmarkEnumType
        {
            set
            {
                // Rejects null and non-enum types with ArgumentException, since makeBookmarkHash
                // enumerates the type's values by name.
                if (value != null && value.IsEnum) {
                    printBookmarkEnumType = value ;
                }
                else {
                    throw new ArgumentException("Enum以外のTypeが指定されました","PrintBookmarkType") ;
                }
            }
        }
        #endregion

        #region ManagedCode
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region コンポーネント デザイナで生成されたコード 
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lstvTemplateList = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // lstvTemplateList
            // 
            this.lstvTemplateList.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
                | AnchorStyles.Left);
            this.lstvTemplateList.CheckBoxes = true;
            this.lstvTemplateList.FullRowSelect = true;
            this.lstvTemplateList.HideSelection = false;
            this.lstvTemplateList.Location = new System.Drawing.Point(16, 32);
            this.lstvTemplateList.MultiSelect = false;
            this.lstvTemplateList.Name = "lstvTemplateList";
            this.lstvTemplateList.Size = new System.Drawing.Size(280, 272);
            this.lstvTemplateList.TabIndex = 1;
            this.lstvTemplateList.View = System.Windows.Forms.View.List;
            this.lstvTemplateList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lstvTemplateList_ItemCheck);

            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "登録テンプレート （チェック = 既定値）";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(360, 32);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(72, 24);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "追加";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(360, 128);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(72, 24);
            this.btnRemove.TabIndex = 6;
            this.btnRemove.Text = "削除";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new System.Drawing.Point(360, 80);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(72, 24);
            this.btnCopy.TabIndex = 5;
            this.btnCopy.Text = "複写";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(312, 104);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(24, 24);
            this.btnUp.TabIndex = 2;
            this.btnUp.Text = "▲";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(312, 192);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(24, 23);
            this.btnDown.TabIndex = 3;
            this.btnDown.Text = "▼";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Wordﾃﾝﾌﾟﾚｰﾄ(*.dot)|*.dot|全てのﾌｧｲﾙ(*.*)|*.*";
            this.openFileDialog.Title = "テンプレートの選択";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Wordﾃﾝﾌﾟﾚｰﾄ(*.dot)|*.dot|全てのﾌｧｲﾙ(*.*)|*.*";
            this.saveFileDialog.RestoreDirectory = true;
            this.saveFileDialog.Title = "テンプレートの保存";
            // 
            // PrintWord11SetupComponent
            // 
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnCopy);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstvTemplateList);
            this.Name = "PrintWord11SetupComponent";
            this.Size = new System.Drawing.Size(456, 319);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// Makes the checkboxes behave like radio buttons. Checking an unchecked row first clears
        /// every other checked row. Trying to uncheck the checked row forces NewValue back to
        /// Checked, so once a default is chosen it can be moved but not cleared. Example with rows
        /// A (checked) and B: clicking B unchecks A and leaves B checked; clicking A again leaves A
        /// checked.
        /// </summary>
        private void lstvTemplateList_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            if(!isCheckChanging){
                // Set before touching other rows, because assigning lvi.Checked raises ItemCheck
                // again and the guard makes those nested calls return immediately.
                isCheckChanging = true;
                // すでにチェック状態のものがすべてチェック外れに
                if (e.CurrentValue != CheckState.Checked) {
                    // 再チェックは解除
                    foreach (ListViewItem lvi in this.lstvTemplateList.Items) {
                        // The clicked row is still unchecked while this event runs, so only
                        // previously checked rows are cleared here.
                        if (lvi.Checked) {
                            lvi.Checked = false;
                        }
                    }
                }
                else {
                    e.NewValue = CheckState.Checked;
                }
                isCheckChanging = false;
            }
        }
        /// <summary>
        /// Moves the selected template one place up: removes it from both the collection and the
        /// list, reinserts it at index minus one, then reselects it so repeated clicks keep moving
        /// it. Example: the selection at 3 moves to 2 and the former row 2 shifts to 3. With no
        /// selection, the first row selected, or a null entry, nothing changes.
        /// </summary>
        private void btnUp_Click(object sender, System.EventArgs e)
        {
            if (this.lstvTemplateList.SelectedIndices.Count > 0) {
                this.lstvTemplateList.BeginUpdate();
                int selIdx = this.lstvTemplateList.SelectedIndices[0] ;

                try
                {
                    if (selIdx > 0) 
                    {
                        // 1つ上と入れ替え
                        Word11Setting ws = settings[selIdx];
                        if (ws != null) 
                        {
                            // The same ListViewItem object is reinserted, so its check mark
                            // travels with it.
                            ListViewItem lvi = this.lstvTemplateList.Items[selIdx] ;

                            settings.RemoveAt(selIdx);
                            this.lstvTemplateList.Items.RemoveAt(selIdx);

                            settings.Insert(selIdx-1, ws);
                            this.lstvTemplateList.Items.Insert(selIdx-1, lvi);
                            this.lstvTemplateList.Items[selIdx-1].Selected = true;
                        }
                    }
                }
                finally
                {
                    this.lstvTemplateList.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Mirror of btnUp_Click: the last row cannot move, and otherwise the entry and its row go
        /// to index plus one. Example with 4 rows: a selection at 1 moves to 2, while a selection
        /// at 3 stays put.
        /// </summary>
        private void btnDown_Click(object sender, System.EventArgs e)
        {
            if (this.lstvTemplateList.SelectedIndices.Count > 0) {
                this.lstvTemplateList.BeginUpdate();
                int selIdx = this.lstvTemplateList.SelectedIndices[0] ;

                try
                {
                    if (selIdx < this.lstvTemplateList.Items.Count - 1) {
                        // 1つ下と入れ替え
                        Word11Setting ws = settings[selIdx];
                        if (ws != null) 
                        {
                            ListViewItem lvi = this.lstvTemplateList.Items[selIdx] ;

                            settings.RemoveAt(selIdx);
                            this.lstvTemplateList.Items.RemoveAt(selIdx);

                            // After the removal the former next row sits at selIdx, so inserting
                            // at selIdx+1 places the entry just after it. With 4 rows and selIdx
                            // 2, the list is 3 long after removal, and inserting at 3 appends.
                            settings.Insert(selIdx+1, ws);
                            this.lstvTemplateList.Items.Insert(selIdx+1, lvi);
                            this.lstvTemplateList.Items[selIdx+1].Selected = true;
                        }
                    }
                }
                finally
                {
                    this.lstvTemplateList.EndUpdate();
                }
            }
        }

        /// <summary>
        /// [追加][＋]ボタン押下時の処理
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Registers a template chosen from disk. It rejects a file name already in the list,
            // validates the file's bookmarks in Word, copies the file into defaultDir when it
            // lives elsewhere, and inserts a new unchecked entry after the selection or at the
            // end.
            string crTitle = "テンプレート追加" ;

            // openFileDialog
            this.openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) ;
            DialogResult dlgRet = this.openFileDialog.ShowDialog() ;
            this.Refresh() ;

            if(dlgRet == DialogResult.OK) 
            {
                string inPath = this.openFileDialog.FileName;
                string inDir = Path.GetDirectoryName(inPath);
                string inFileName = Path.GetFileName(inPath);

                // ダブリｯﾁｪｯｸ
                foreach(Word11Setting ws in this.settings) {
                    // Compares only the bare file name, with case-sensitive string equality, since
                    // entries store names that are combined with defaultDir.
                    if (ws.TemplateFile == inFileName) 
                    {
                        string mg = "同名のテンプレートが登録されています。\n\r" ;
                        MessageBox.Show(mg, crTitle);
                        return;
                    }
                }

                // ブックマーク確認
                if (!checkDocumentBookmark(inPath)) {
                    return ;
                }

                // Files already in defaultDir are used in place. GetFullPath normalizes both
                // sides, so relative and absolute forms of the same folder compare equal. It
                // throws on null, so DefaultDir must have been set.
                if (Path.GetFullPath(inDir) != Path.GetFullPath(this.defaultDir))
                {
                    // 同フォルダ内に既に同名ﾌｧｲﾙが存在しているか確認
                    string defaultPath = Path.Combine(this.defaultDir, inFileName);
                    // Loops until the target name is free or the user decides. Yes overwrites the
                    // existing file and Cancel aborts the whole add. No asks for a new name in
                    // defaultDir and re-checks that name, so picking another name that is already
                    // taken asks again.
                    while (File.Exists(defaultPath) ) 
                    {
                        string mg = "所定のフォルダに同名のテンプレートが存在します。\n\r" +
                            "置き換えますか？";
                        dlgRet = MessageBox.Show(mg, crTitle, MessageBoxButtons.YesNoCancel) ;

                        if (dlgRet == DialogResult.Cancel) {
                            // 中止
                            return ;
                        }
                        else if (dlgRet == DialogResult.Yes) {
                            // 置き換え
                            break ;
                        }
                        else {
                            // 名前をつけて保存
                            this.saveFileDialog.InitialDirectory = this.defaultDir ;
                            this.saveFileDialog.DefaultExt = Path.GetExtension(inPath) ;
                            dlgRet = this.saveFileDialog.ShowDialog();
                            if (dlgRet != DialogResult.OK) {
                                return ;
                            }
                            // Only the file name is kept, so a different folder picked in the save
                            // dialog is ignored and the copy still goes to defaultDir.
                            inFileName = Path.GetFileName(this.saveFileDialog.FileName) ;	// 新しい名前でコピー
                            defaultPath = Path.Combine(this.defaultDir, inFileName) ;
                        }
                    }
                    // コピー in 所定フォルダ
                    File.Copy(inPath, defaultPath, true);
                }

                // リスト登録
                Word11Setting newSetting = new Word11Setting(inFileName);

                // Example: with rows 0 to 4 and row 1 selected, the new entry goes to 2; with
                // nothing selected it goes to 5, after the last row.
                int insPt = 0 ;
                if (this.lstvTemplateList.SelectedIndices.Count > 0) {
                    insPt = this.lstvTemplateList.SelectedIndices[0] + 1 ; 	// 選択されている次
                }
                else {
                    insPt = this.lstvTemplateList.Items.Count ;				// 最後
                }

                this.settings.Insert(insPt, newSetting) ;
                // Inserting a string creates an unchecked row, matching the new setting's Default
                // of false. Using the same index for both keeps rows and entries aligned.
                this.lstvTemplateList.Items.Insert(insPt, newSetting.TemplateFile);
                this.lstvTemplateList.Items[insPt].Selected = true ;
            }
        }

        /// <summary>
        /// [複写][←]ボタン押下時の処理
        /// </summary>
        private void btnCopy_Click(object sender, System.EventArgs e)
        {
            // Exports the selected template from defaultDir to a location the user picks,
            // overwriting any file there; the registration list is not changed. A missing source
            // file is reported instead of copied.
            string crTitle = "テンプレート複写" ;

            // 選択項目確認
            if (this.lstvTemplateList.SelectedIndices.Count < 1) {
                MessageBox.Show("複写対象のテンプレートが選択されていません。", crTitle) ;
                return ;
            }
            int selIdx = this.lstvTemplateList.SelectedIndices[0] ;
            Word11Setting setting = settings[selIdx];

            // コピー
            if (setting != null){
                string fnm = setting.TemplateFile;
                string path = Path.Combine(this.defaultDir, fnm) ;

                if (File.Exists(path)){
                    // Proposes the registered file name, on the desktop, as the export target.
                    this.saveFileDialog.FileName = fnm ;
                    this.saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) ;
                    DialogResult dlgRet = this.saveFileDialog.ShowDialog() ;
                    if (dlgRet == DialogResult.OK) {
                        string outpath = this.saveFileDialog.FileName ;
                        File.Copy(path, outpath, true);
                    }
                }
                else {
                    MessageBox.Show("該当するファイルが見つかりません。", crTitle) ;
                }
            }
        }

        /// <summary>
        /// [削除][－]ボタン押下時の処理
        /// </summary>
        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            // Unregisters the selected template after an OK/Cancel confirmation, leaving the file
            // itself on disk. The checked default cannot be removed, so this button never takes
            // away the current default.
            string crTitle = "テンプレート削除" ;

            // 選択項目確認
            if (this.lstvTemplateList.SelectedIndices.Count < 1) {
                MessageBox.Show("削除対象のテンプレートが選択されていません。", crTitle) ;
                return ;
            }
            int selIdx = this.lstvTemplateList.SelectedIndices[0] ;
            Word11Setting setting = settings[selIdx];

            // 削除
            if (setting != null){
                if (this.lstvTemplateList.Items[selIdx].Checked) {
                    MessageBox.Show("既定のテンプレートは削除できません。", crTitle);
                    return ;
                }

                string fnm = setting.TemplateFile;
                string mg = string.Format("{0} をテンプレートリストより削除します。\n\r",fnm) ;
                mg += "テンプレートファイル本体は削除されません。\n\r" ;
                mg += "よろしいですか？\n\r" ;

                DialogResult dlg = MessageBox.Show(mg, crTitle, MessageBoxButtons.OKCancel) ;
                if (dlg == DialogResult.OK) {
                    // Row and entry are removed at the same index so later positions stay aligned.
                    this.lstvTemplateList.Items.RemoveAt(selIdx) ;
                    this.settings.RemoveAt(selIdx);
                }
            }
        }
        #endregion

        #region publicまたはpublic.static関数
        /// <summary>
        /// 削除ボタンの表示・非表示を切り替える
        /// </summary>
        /// <param name="visible">表示の場合はtrue</param>
        public void RemoveBtnVisible(bool visible)
        {
            // Lets the host hide the remove button, leaving add, copy and reordering available.
            this.btnRemove.Visible = visible;
        }
        #endregion

        #region privateまたはprivate.static関数
        /// <summary>
        /// テンプレートファイルのブックマークの確認をおこなう
        /// </summary>
        /// <param name="path">テンプレートファイルのパス</param>
        private bool checkDocumentBookmark(string path)
        {
            // Returns true when the template may be registered. With no findings it returns true
            // silently. A missing mandatory bookmark or any exception shows an error box and
            // returns false. If only unknown bookmarks are found, a warning appears whose default
            // button is Cancel, and the result is true only on OK.
            bool result = true;			// return値
            // Updated before each risky step so the error message can report how far the check
            // got; for example, 8 means the check failed while asking Word whether a mandatory
            // bookmark exists.
            int stepCount = 0;			// 処理中に例外が発生した時の通過地点（引数）

            // ﾌﾟﾛｼｰｼﾞｬ利用時の引数用の変数
            object no = System.Reflection.Missing.Value;
            object falseValue = false;

            // 編集するテンプレートファイル
            object modPath = path ;

            string crTitle = "テンプレート登録" ;

            // Collects the message lines. The bookmark hash below is built outside the try, so an
            // exception from it, such as a name present in both enums, reaches the caller instead
            // of this dialog.
            ArrayList mgDatas = new ArrayList();

            // ブックマークHashを取得
            Hashtable bkmkHash = this.makeBookmarkHash();

            // isMandatory also marks a failure during the check, which forces a false result;
            // isInvalid only marks unknown bookmarks, which the user may accept.
            bool isMandatory = false;		// 必須項目のチェック
            bool isInvalid = false;			// エラー項目のチェック

            _Application objWord = null;
            _Document objDoc = null;
            Bookmarks objBookmarks = null;

            try 
            {
                // ApplicationClass starts Word through COM; the inner finally quits it even when
                // the checks throw.
                stepCount = 1;
                // Word起動
                objWord = new ApplicationClass();
                try
                {
                    // Documents.Add creates a new document based on the template instead of
                    // opening the file itself, so the check does not edit the template on disk.
                    stepCount = 2;
                    // テンプレートファイルを開く
                    objDoc = objWord.Documents.Add(ref modPath, ref no, ref no, ref no);

                    if (objDoc == null) 
                    {
                        throw new NullReferenceException("テンプレートファイルを開けません。");
                    }

                    stepCount = 3;
                    objBookmarks = objDoc.Bookmarks;

                    stepCount = 4;
                    /*
                     * 対象文書で必須となるブックマークの確認
                     * 
                     * 値のチェック
                     * 必須項目が含まれているかどうか
                     *      ＊・・・ハッシュの数値の1の位が0以外    bk % 10 != 0 
                     */
                    foreach(DictionaryEntry de in bkmkHash) 
                    {
                        stepCount = 5;
                        if (de.Value != null && de.Key != null) 
                        {
                            stepCount = 6;
                            string name = (string)de.Key;       // 項目名の入手
                            stepCount = 7;
                            // The values were stored as int in makeBookmarkHash, so this unboxing
                            // cast matches.
                            int bk = (int)de.Value;             // 項目の値を入手

                            // 値のチェック
                            // 必須項目が含まれているかどうか
                            if (bk % 10 != 0) 
                            {
                                // Example: a value of 21 gives 21 % 10 = 1, so that name must
                                // exist as a bookmark; a value of 20 gives 0, so that name is
                                // optional.
                                stepCount = 8;
                                if (!objBookmarks.Exists(name))
                                {
                                    // The heading line is added only before the first missing
                                    // name; each missing name follows on its own indented line.
                                    if (!isMandatory) 
                                    {
                                        mgDatas.Add(@"必須項目が指定されていません。" + "\n\r") ;
                                    }
                                    mgDatas.Add(string.Format("　{0}" + "\n\r", name));
                                    isMandatory = true;
                                }
                            }
                        }
                    }
                    stepCount = 9;
                    if (isMandatory) 
                    {
                        // A blank line separates the mandatory section from the unknown-bookmark
                        // section in the combined message.
                        mgDatas.Add("\n\r") ;
                    }

                    stepCount = 10;
                    /*
                     * 対象文書で指定可能なブックマークの確認
                     * 
                     * 存在のチェック
                     * 余分な項目があるかどうか
                     *      存在したら×
                     */
                    foreach(Microsoft.Office.Interop.Word.Bookmark bk in  objBookmarks) 
                    {
                        // Every document bookmark whose name is not a key in the hash is listed;
                        // Hashtable's default comparer matches string keys case-sensitively.
                        stepCount = 11;
                        if (!bkmkHash.ContainsKey(bk.Name)) 
                        {
                            stepCount = 12;
                            // 登録されていないBookmarkの場合
                            if(!isInvalid)
                            {
                                mgDatas.Add(@"出力されない項目が指定されています。" + "\n\r");
                            }
                            stepCount = 13;
                            mgDatas.Add(string.Format("　{0}" + "\n\r", bk.Name));

                            // エラー項目フラグ　ON
                            isInvalid = true;
                        }
                    }
                }
                catch(Exception ex)
                {
                    throw ex ;
                }
                finally
                {
                    // Word終了
                    if (objWord != null){
                        // Quit with SaveChanges false discards the document created from the
                        // template without prompting.
                        objWord.Quit(ref falseValue, ref no, ref no);
                    }
                    objWord = null;
                }
            }
            catch(Exception ex) 
            {
                // Any failure, including Word not starting, is reported with the last step number
                // and the exception message. It is treated like a missing mandatory item, so
                // registration is refused.
                mgDatas.Add(string.Format("処理中にエラーが発生しました。({0})" + "\n\r", stepCount)) ;
                mgDatas.Add(ex.Message);
                isMandatory = true;
            }
            finally 
            {
                // デフォルトルートは必ず成功
                result = true;
               
                // メッセージデータがあれば
                if (mgDatas.Count > 0) 
                {
                    // Every message starts with this common header; with no findings nothing is
                    // shown and the result stays true.
                    string mg = "編集されたテンプレート文書のフォーマットが違います。\n\r\n\r";
                    foreach(string str in mgDatas) 
                    {
                        mg += str;
                    }
                    if (isMandatory) 
                    {
                        MessageBox.Show(mg, crTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        result = false;
                    }
                    else if (isInvalid) 
                    {
                        mg += "\n\r登録を行いますか？";
                        DialogResult dlg = MessageBox.Show(mg, crTitle,
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) ;
                        if (dlg != DialogResult.OK) {
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }
                    }
                }
            }
            return result ;
        }
        /// <summary>
        /// 印刷内容をつかさどるブックマークのHashを作る
        /// </summary>
        /// <returns>ブックマークHashTable</returns>
        private Hashtable makeBookmarkHash()
        {
            // Maps bookmark names to enum values: every member of 文書共通印刷項目, plus every member of
            // printBookmarkEnumType when it is set. Hashtable.Add throws if a name appears in both
            // enums. The foreach unboxes each enum value to int, which requires an int underlying
            // type.
            Hashtable bkmkHash = new Hashtable();			// return値

            // 文書共通印刷項目
            ICollection items;

            items = Enum.GetValues(typeof(文書共通印刷項目));
            if(items != null) 
            {
                foreach(int item in items) 
                {
                    string key = Enum.GetName(typeof(文書共通印刷項目), item); 
                    Console.WriteLine("項目名:[{0}] 値:[{1}]", key, item) ;
                    bkmkHash.Add(key, item);
                }
            }

            // 印刷項目
            if (printBookmarkEnumType != null) 
            {
                items = Enum.GetValues(this.printBookmarkEnumType);
                if(items != null)
                {
                    foreach(int item in items) 
                    {
                        bkmkHash.Add(Enum.GetName(this.printBookmarkEnumType, item), item); 
                    }
                }
            }

            return bkmkHash ;
        }
        #endregion
    }

    #region 印刷関連データクラス
    /// <summary>
    /// XML-serialized print configuration: a template folder, one template list per document kind,
    /// and two print-option flags. An empty XmlRoot name makes the serializer use the class name as
    /// the root element.
    /// </summary>
    [XmlRoot("", IsNullable=false)]
    public class PrintWord11SetupData
    {
        // 雛形の場所
        public string 雛形フォルダ = null;

        // 雛形選択
        [XmlArray]
        public Word11Settings 診療録 = null ;
        [XmlArray]
        public Word11Settings サマリー = null ;
        [XmlArray]
        public Word11Settings オーダー = null ;
        [XmlArray]
        public Word11Settings 病名 = null ;
        [XmlArray]
        public Word11Settings 医療情報提供書 = null ;
        [XmlArray]
        public Word11Settings 診断書 = null ;
        [XmlArray]
        public Word11Settings 文書 = null ;
        [XmlArray]
        public Word11Settings バイタル履歴 = null;
        [XmlArray]
        public Word11Settings 処方箋 = null ;

        // 印刷方法
        public bool 雛形選択 = true ;
        public bool 印刷内容確認 = true ;

        /// <summary>
        /// XmlSerializer calls this parameterless constructor when loading, so these values become
        /// the defaults for fields the file does not contain.
        /// </summary>
        public PrintWord11SetupData()
        {
            string path = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) ;
            // When the executable's directory starts with "http", its first five characters are
            // replaced by a single backslash. save and load apply the same rule, so all three
            // agree on the folder.
            if(path.Substring(0,4) == "http"){
                path = @"\" + path.Substring(5,path.Length - 5) ;
            }

            // The default template folder is data\共通 under the executable's directory.
            this.雛形フォルダ = Path.Combine(path, @"data\共通") ;
            診療録 = new Word11Settings();
            サマリー = new Word11Settings();
            オーダー = new Word11Settings();
            病名 = new Word11Settings();
            医療情報提供書 = new Word11Settings();
            診断書 = new Word11Settings();
            文書 = new Word11Settings();
            バイタル履歴 = new Word11Settings();
            処方箋 = new Word11Settings() ;

            this.雛形選択 = true;
            this.印刷内容確認 = true;
        }

        /// <summary>
        /// Factory for a first-run configuration: each category gets one template named after it,
        /// marked as the default. load falls back to this when the file cannot be read.
        /// </summary>
        public static PrintWord11SetupData Initialize()
        {
            PrintWord11SetupData data = new PrintWord11SetupData() ;
            data.診療録.Add(new Word11Setting("診療録雛形.dot", true));
            data.サマリー.Add(new Word11Setting("サマリー雛形.dot", true)) ;
            data.オーダー.Add(new Word11Setting("オーダー雛形.dot", true)) ;
            data.病名.Add(new Word11Setting("病名雛形.dot", true)) ;
            data.医療情報提供書.Add(new Word11Setting("医療情報提供書雛形.dot", true)) ;
            data.診断書.Add(new Word11Setting("診断書雛形.dot", true)) ;
            data.文書.Add(new Word11Setting("文書雛形.dot",true)) ;
            data.バイタル履歴.Add(new Word11Setting("バイタル履歴.dot", true));
            data.処方箋.Add(new Word11Setting("処方箋雛形.dot", true)) ;

            return data ;
        }

        #region 印刷文書情報XMLファイルの作成、呼び出し
        public static void save(PrintWord11SetupData data)
        {
            System.IO.StreamWriter sw = null;
            try 
            {
                // The declaring type's name yields PrintWord11SetupData.xml, which is stored in
                // the data folder beside the executable.
                string path = MethodInfo.GetCurrentMethod().DeclaringType.Name + ".xml" ;
                string inPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) ;
                if(inPath.Substring(0,4) == "http"){
                    inPath = @"\" + inPath.Substring(5,inPath.Length - 5) ;
                }
                inPath = Path.Combine(inPath, @"data");

                string xmlDir = Path.Combine(inPath, path) ;
                // Overwrites any existing file. Encoding.Default is the system ANSI code page,
                // which is also what load reads with.
                sw = new System.IO.StreamWriter(xmlDir, false, System.Text.Encoding.Default);
                XmlSerializer xs = new XmlSerializer(typeof(PrintWord11SetupData));
                xs.Serialize(sw, data);
            }
            catch(Exception ex){
                // Errors are shown in a message box and not rethrown, so the caller does not see a
                // failed save.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (sw != null) {
                    sw.Close();
                }
                sw  = null;
            }
        }
        /// <summary>
        /// A missing file, unreadable XML, a wrong root or a null result all yield Initialize()
        /// defaults, so callers get defaults instead of a read exception.
        /// </summary>
        public static PrintWord11SetupData load()
        {
            PrintWord11SetupData outData = null;
            System.IO.StreamReader sr = null;
            try 
            {
                string path = MethodInfo.GetCurrentMethod().DeclaringType.Name + ".xml" ;
                string inPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) ;
                if(inPath.Substring(0,4) == "http"){
                    inPath = @"\" + inPath.Substring(5,inPath.Length - 5) ;
                }
                inPath = Path.Combine(inPath, @"data");

                string xmlDir = Path.Combine(inPath, path) ;
                sr = new System.IO.StreamReader(xmlDir, System.Text.Encoding.Default);
                XmlSerializer xs = new XmlSerializer(typeof(PrintWord11SetupData));
                outData = xs.Deserialize(sr) as PrintWord11SetupData;
                if (outData == null) {
                    outData = PrintWord11SetupData.Initialize() ;
                }
            }
            catch
            {
                outData = PrintWord11SetupData.Initialize() ;
            }
            finally
            {
                if (sr != null) {
                    sr.Close();
                }
                sr  = null;
            }
            return outData;
        }
        #endregion
    }

    /// <summary>
    /// One registered template: its file name, which is combined with the template folder, and
    /// whether it is its category's default. Default is written as an XML attribute and
    /// TemplateFile as a child element.
    /// </summary>
    public class Word11Setting
    {
        [XmlAttribute]
        public bool Default = false;
        public string TemplateFile = "" ;

        /// <summary>
        /// Parameterless constructor used by XmlSerializer.
        /// </summary>
        public Word11Setting() {}
        public Word11Setting(string fnm)
        {
            this.TemplateFile = fnm ;
        }
        public Word11Setting(string fnm, bool defaultFlg) 
        {
            this.TemplateFile = fnm ;
            this.Default = defaultFlg ;
        }

        public override string ToString()
        {
            return this.TemplateFile ;
        }
        /// <summary>
        /// Two settings are equal when their file names match, whatever their Default flags.
        /// </summary>
        public override bool Equals(object obj)
        {
            Word11Setting setting = obj as Word11Setting;
            if (setting != null && setting.TemplateFile == this.TemplateFile) {
                return true;
            }
            return false;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
    #endregion
}
