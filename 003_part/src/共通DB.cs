/*
 * Reads and rewrites patient list, patient detail, reception and lock tables in an Access database
 * through the Jet OLE DB provider. It moves values between DataTable rows and the shared variables
 * in 共変. Search, save and delete all follow one path. DataAdapter作成 builds the connection string
 * and select command, Fill loads the rows into a table named ワークテーブル, and 主キー設定 sets the key. For
 * searches and saves, a per-table setter then copies fields through DBデータ取得設定: flag 1 copies row
 * to variable, and flag 2 copies variable to a new row. Saves mark every selected row deleted, add
 * rows from 共変, and let an OleDbCommandBuilder supply the commands for Update. Each method catches
 * its own exceptions and reports them by message box or 共通処理.ErrProc instead of throwing.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace 電子カルテ
{
    public class 共通DB
    {
        private const string CMsModId = "共通DB";

        /// -------------------------------------------------
        /// <summary>
        /// 情報一覧検索
        /// </summary>
        /// <param name="sSQL"></param>
        /// <returns></returns>
        public static bool 検索(string sSQL)
        {
            try
            {
                // Flag 1 is passed on as read mode, but 患者情報一覧設定 reads its columns directly and
                // does not look at it.
                const int CCiFlg = 1;
                string sWORKTable = "ワークテーブル";

                OleDbDataAdapter oleda = new OleDbDataAdapter();

                共通処理F.LogWrite(CCiFlg, "検索 start");

                //DataAdapter作成 (患者情報一覧1)
                DataAdapter作成(241, ref oleda, sSQL);

                //データ取得
                DataSet ds = new DataSet();
                // Runs the caller's SQL against 患者一覧.mdb, chosen by the fixed flag 241; Fill opens
                // and closes the still-closed connection itself.
                oleda.Fill(ds, sWORKTable);

                //メモリ確保
                共通処理F.Fileメモリ確保(241, ds.Tables[sWORKTable].Rows.Count);

                // The row count was handed to Fileメモリ確保 just above; 主キー設定 has no case for 241, so
                // this table gets no key.
                DataTable dt = ds.Tables[sWORKTable];
                //主キー設定
                主キー設定(241, ref dt);

                // The loop runs over the shared array's length and takes dt.Rows[i] for each slot,
                // so it relies on the array having no more slots than the table has rows. An extra
                // slot throws, which ends in the message box and a false result.
                for (int i = 0; i < 共変.患者情報一覧1.Length; i++)
                {
                    DataRow dr = dt.Rows[i];
                    患者情報一覧設定(CCiFlg, ref 共変.患者情報一覧1[i], ref dr);
                }

                共通処理F.LogWrite(CCiFlg, "検索 end");

                return (true);
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and reported as false rather than thrown.
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return (false);
            }
        }

        /// -------------------------------------------------
        /// <summary>
        /// 情報一覧検索 for 受付・同時アクセスチェック
        /// </summary>
        /// <param name="ViFileFlg">ファイル識別フラグ</param>
        /// <param name="VblChkFlg"></param>
        /// <returns></returns>
        public static bool 検索(int ViFileFlg, Boolean VblChkFlg)
        {
            // Flag 1 makes every setter called below copy from row to variable.
            const int CCiFlg = 1;
            int i;
            string sWORKTable = "ワークテーブル";
            string sSql = "";

            OleDbDataAdapter oleda;
            oleda = new OleDbDataAdapter();

            try
            {
                共通処理F.LogWrite(CCiFlg, "検索 start");

                // The flag picks a whole-table SELECT. An unknown flag leaves sSql empty, so the
                // select command has no text, Fill throws, and the method returns false.
                switch (ViFileFlg)
                {
                    case 241:   //患者情報一覧1
                        sSql = "select * from 患者情報一覧1";
                        break;
                    case 242:   //患者情報一覧2
                        sSql = "select * from 患者情報一覧2";
                        break;
                    case 243:   //患者属性一覧
                        sSql = "select * from 患者属性一覧";
                        break;
                    case 301:   //受付
                        sSql = "select * from 受付テーブル";
                        break;
                    case 302:   //排他
                        sSql = "select * from 排他テーブル";
                        break;
                    default:
                        break;
                }

                共通処理F.LogWrite(CCiFlg, "検索 sql=" + sSql);
                //DataAdapter作成

                DataAdapter作成(ViFileFlg, ref oleda, sSql);

                //データ取得
                DataSet ds = new DataSet();

                oleda.Fill(ds, sWORKTable);

                //メモリ確保
                共通処理F.Fileメモリ確保(ViFileFlg, ds.Tables[sWORKTable].Rows.Count);

                //主キー設定
                DataTable dt = ds.Tables[sWORKTable];

                // Here only 301 and 302 get a key, on 患者ID and キー項目 respectively; the list flags
                // 241 to 243 get none.
                主キー設定(ViFileFlg, ref dt);

                DataRow dr;

                // The second switch on the same flag copies each row into its matching 共変 array,
                // with the same array-length-versus-row-count rule as the other overload.
                switch (ViFileFlg)
                {
                    case 241:   //患者情報一覧1
                        for (i = 0; i < 共変.患者情報一覧1.Length; i++)   //「i」は「件」
                        {
                            dr = dt.Rows[i];

                            患者情報一覧1設定(CCiFlg, ref 共変.患者情報一覧1[i], ref dr);

                        }
                        break;
                    case 242:   //患者情報一覧2
                        for (i = 0; i < 共変.患者情報一覧2.Length; i++)   //「i」は「件」
                        {
                            dr = dt.Rows[i];

                            患者情報一覧2設定(CCiFlg, ref 共変.患者情報一覧2[i], ref dr);

                        }
                        break;
                    case 243:   //患者属性一覧
                        for (i = 0; i < 共変.患者属性一覧.Length; i++)   //「i」は「件」
                        {
                            dr = dt.Rows[i];

                            患者属性一覧設定(CCiFlg, ref 共変.患者属性一覧[i], ref dr);

                        }
                        break;
                    case 301:   //受付
                        for (i = 0; i < 共変.受付一覧.Length; i++)   //「i」は「件」
                        {
                            dr = dt.Rows[i];

                            受付設定(CCiFlg, ref 共変.受付一覧[i], ref dr);

                        }
                        break;
                    case 302:   //排他
                        for (i = 0; i < 共変.排他一覧.Length; i++)   //「i」は「件」
                        {
                            dr = dt.Rows[i];

                            排他設定(CCiFlg, ref 共変.排他一覧[i], ref dr);

                        }
                        break;
                    default:
                        break;
                }

                共通処理F.LogWrite(CCiFlg, "検索 end");

                return (true);
            }
            catch (Exception ex)
            {
                // VblChkFlg picks how the error is shown: a message box when true, 共通処理.ErrProc
                // when false. Both paths return false.
                if (VblChkFlg)
                {
                    MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return (false);
                }
                else
                {
                    共通処理.ErrProc("共通DB検索", ex.Message);
                }
                return (false);
            }
        }

        /// -------------------------------------------------
        /// <summary>
        /// 各ファイル登録更新
        /// </summary>
        /// <param name="ViFileFlg"></param>
        /// <param name="VsSql"></param>
        public static void 登録更新(int ViFileFlg, string VsSql, params object[] Vaパラメータ)
        {
            // Replaces the rows that VsSql selects with values held in 共変. For example, with flag
            // 201 and SQL selecting one patient's row through a ? parameter, that row is marked
            // deleted and one new row is added per 共変.患者情報1 entry. Update then sends the delete
            // and the inserts.
            String msg = "";
            // Flag 2 makes every setter below write variable values into the new row.
            const int CCiFlg = 2;
            int i;
            string sWORKTable = "ワークテーブル";

            OleDbDataAdapter oleda;
            oleda = new OleDbDataAdapter();

            try
            {
                //処理開始
                共通処理F.LogWrite(CCiFlg, "登録更新 start");

                //DataAdapter作成

                DataAdapter作成(ViFileFlg, ref oleda, VsSql, Vaパラメータ);

                //データ取得
                DataSet ds = new DataSet();

                // Only the rows this parameterized select returns take part, so rows not matched
                // by VsSql are left alone in the database.
                oleda.Fill(ds, sWORKTable);

                //データ行削除

                DataTable dt = ds.Tables[sWORKTable];

                // With the key set, adding two rows with the same 患者ID or キー項目 throws a
                // ConstraintException, which lands in the catch below.
                主キー設定(ViFileFlg, ref dt);

                // Delete only marks rows that Fill loaded as unchanged, so Count stays the same
                // and every index stays valid; Update later turns each marked row into a DELETE.
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i].Delete();
                }

                DataRow dr;


                switch (ViFileFlg)
                {
                    case 201:   //患者情報1
                        //データ行格納

                        for (i = 0; i < 共変.患者情報1.Length; i++)   //「i」は「件」
                        {
                            dr = dt.NewRow();
                            患者情報一覧1設定(CCiFlg, ref 共変.患者情報1[i], ref dr);

                            dt.Rows.Add(dr);
                        }
                        break;
                    case 202:   //患者情報2
                        //データ行格納

                        for (i = 0; i < 共変.患者情報2.Length; i++)   //「i」は「件」
                        {
                            dr = dt.NewRow();
                            患者情報一覧2設定(CCiFlg, ref 共変.患者情報2[i], ref dr);

                            dt.Rows.Add(dr);
                        }
                        break;
                    case 203:   //患者属性
                        //データ行格納

                        for (i = 0; i < 共変.患者属性.Length; i++)   //「i」は「件」
                        {
                            dr = dt.NewRow();
                            患者属性一覧設定(CCiFlg, ref 共変.患者属性[i], ref dr);

                            dt.Rows.Add(dr);
                        }
                        break;
                    case 301:   //受付
                        // A reception row is added only when the patient ID is neither null nor
                        // empty; otherwise the call just deletes the selected rows. The & operator
                        // evaluates both comparisons.
                        if (共変.受付.N01_患者ID != null & 共変.受付.N01_患者ID != "")
                        {
                            dr = dt.NewRow();
                            受付設定(CCiFlg, ref 共変.受付, ref dr);

                            dt.Rows.Add(dr);
                        }
                        break;
                    case 302:   //排他
                        // The lock record is always written, as a single row built from 共変.排他.
                        dr = dt.NewRow();
                        排他設定(CCiFlg, ref 共変.排他, ref dr);

                        dt.Rows.Add(dr);
                        break;
                    default:
                        break;
                }

                //UPデータ・コマンド自動生成

                共通処理F.LogWrite(CCiFlg, "登録更新 updateコマンド自動生成 start");

                // Creating the builder attaches it to the adapter, which then generates INSERT,
                // UPDATE and DELETE commands from the select command when Update runs. Without it,
                // Update fails on the added and deleted rows; the builder needs the select to
                // return key or unique column information.
                OleDbCommandBuilder ocb = new OleDbCommandBuilder(oleda);

                共通処理F.LogWrite(CCiFlg, "登録更新 データベースの更新 start");

                //テーブル更新
                oleda.Update(ds, sWORKTable);

                共通処理F.LogWrite(CCiFlg, "登録更新 end");
            }
            catch (Exception ex)
            {
                // The table's enumCsvFile name is appended to the error text; for an unknown flag
                // nothing is appended.
                switch (ViFileFlg)
                {
                    case 201:
                        msg = enumCsvFile.患者情報1.ToString();
                        break;
                    case 202:
                        msg = enumCsvFile.患者情報2.ToString();
                        break;
                    case 203:
                        msg = enumCsvFile.患者属性.ToString();
                        break;
                    case 301:
                        msg = enumCsvFile.受付.ToString();
                        break;
                    case 302:
                        msg = enumCsvFile.排他.ToString();
                        break;
                    default:
                        break;
                }
                共通処理.ErrProc("共通DB登録更新", ex.Message + msg);
                return;
            }
        }

        /// -------------------------------------------------
        /// <summary>
        /// 情報一覧削除
        /// </summary>
        /// <param name="ViFileFlg"></param>
        /// <param name="VsSql"></param>
        public static void 削除(int ViFileFlg, string VsSql)
        {
            // Removes every row VsSql selects. No parameter values are passed, so any condition
            // has to be written into the SQL text itself.
            const int CCIFlg = 1;
            int i;
            string sWORKTable = "ワークテーブル";

            OleDbDataAdapter oleda;
            oleda = new OleDbDataAdapter();

            try
            {
                共通処理F.LogWrite(CCIFlg, "削除 start");
                //DataAdapter作成

                DataAdapter作成(ViFileFlg, ref oleda, VsSql);

                //データ取得
                DataSet ds = new DataSet();

                oleda.Fill(ds, sWORKTable);

                DataTable dt = ds.Tables[sWORKTable];

                主キー設定(ViFileFlg, ref dt);

                // Marks each selected row; Update below turns the marked rows into DELETE commands
                // through the builder.
                for (i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i].Delete();
                }

                //UPデータ・コマンド自動生成

                OleDbCommandBuilder ocb = new OleDbCommandBuilder(oleda);

                //テーブル更新
                oleda.Update(ds, sWORKTable);

                共通処理F.LogWrite(CCIFlg, "削除 end");
            }
            catch (Exception ex)
            {
                // Failures are only reported through ErrProc; the caller gets no result to check.
                共通処理.ErrProc("共通DB削除", ex.Message);
                return;
            }
        }

        /// -------------------------------------------------
        /// <summary>
        /// 読込・取得の際のDB関数(DB操作共通化)
        /// </summary>
        /// <param name="ViReadWriteFlg">1:読込 2:書込(新規Row)</param>
        public static void DBデータ取得設定(int ViReadWriteFlg, ref string VsData, string s項目名称, ref DataRow dr)
        {
            // Moves one value between a variable and a named column, and each per-table setter
            // calls it once per field. Because it catches its own errors, one failing column does
            // not stop the setter's other fields.
            try
            {
                const int CCiFlg = 1;

                共通処理F.LogWrite(CCiFlg, "DBデータ取得設定 start");

                switch (ViReadWriteFlg)
                {
                    case 1: //「読込」の場合
                        // A column missing from the row leaves VsData unchanged instead of
                        // failing, so reads tolerate SQL that returns fewer columns.
                        if (dr.Table.Columns.Contains(s項目名称))
                        {
                            // A database null arrives as DBNull, whose ToString gives an empty
                            // string.
                            VsData = dr[s項目名称].ToString();

                            if (VsData == null)
                            {
                                VsData = "";
                            }
                        }
                        break;
                    case 2: //「新規Row」の場合
                        // A null becomes "" before the write, so the column gets an empty string
                        // rather than DBNull. A column that does not exist makes the assignment
                        // throw, which ends in ErrProc.
                        if (VsData == null)
                        {
                            VsData = "";
                        }

                        dr[s項目名称] = VsData;
                        break;
                    default:
                        break;
                }

                共通処理F.LogWrite(CCiFlg, "DBデータ取得設定 end");

            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通DBDBデータ取得設定", ex.Message);
                return;
            }
        }

        /// -------------------------------------------------
        /// <summary>
        /// DataAdapter作成
        /// </summary>
        /// <param name="ViFileFlg"></param>
        /// <param name="da"></param>
        /// <param name="VsSql"></param>
        /// <returns></returns>
        private static void DataAdapter作成(int ViFileFlg, ref OleDbDataAdapter da, string VsSql, params object[] Vaパラメータ)
        {
            try
            {
                const int CCIFlg = 1;
                string sﾌｧｲﾙﾊﾟｽ = "";
                string connetionString = "";

                共通処理F.LogWrite(CCIFlg, "DataAdapter作成 start");

                // The base folder is Dir起動 when no server destination is set, otherwise サーバ接続先;
                // for a base folder B the result is B\data\患者一覧.mdb.
                if (共変.環境.サーバ接続先 == "")
                {
                    //サーバ・アクセス以外
                    sﾌｧｲﾙﾊﾟｽ = 共変.環境.Dir起動 + @"\";
                }
                else
                {   //サーバ・アクセス
                    sﾌｧｲﾙﾊﾟｽ = 共変.環境.サーバ接続先 + @"\";
                }

                sﾌｧｲﾙﾊﾟｽ += @"data\";

                // Every flag used in this class maps to the same database file. An unknown flag
                // leaves the path ending at the data folder, and that error shows only when the
                // connection opens.
                switch (ViFileFlg)
                {
                    case 201:   //患者情報1
                    case 202:   //患者情報2
                    case 203:   //患者属性
                    case 241:   //患者情報一覧1
                    case 242:   //患者情報一覧2
                    case 243:   //患者属性一覧
                    case 301:   //受付
                    case 302:   //排他
                        sﾌｧｲﾙﾊﾟｽ += "患者一覧.mdb";
                        break;
                    default:
                        break;
                }

                connetionString =
                    "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + sﾌｧｲﾙﾊﾟｽ;

                共通処理F.LogWrite(CCIFlg, "DataAdapter作成 connStr=" + connetionString);

                共通処理F.LogWrite(CCIFlg, "DataAdapter作成 sql=" + VsSql);

                // The connection is only configured here; Fill and Update open and close it
                // themselves.
                OleDbConnection con = new OleDbConnection();

                con.ConnectionString = connetionString;

                OleDbCommand cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = VsSql;
                // the values of the SQL's ? marks, in their order
                foreach (object v in Vaパラメータ)
                {
                    // OleDb ignores parameter names and binds by position, so "?" is only a
                    // placeholder and the order of Vaパラメータ decides the binding. Each parameter's
                    // type is taken from its value's runtime type.
                    cmd.Parameters.AddWithValue("?", v);
                }

                // Only SelectCommand is set here; the insert, update and delete commands come from
                // the OleDbCommandBuilder in 登録更新 and 削除.
                da.SelectCommand = cmd;

                共通処理F.LogWrite(CCIFlg, "DataAdapter作成 end");
            }
            catch (Exception ex)
            {
                // When this fails before the assignment above, the adapter has no select command,
                // so the caller's Fill throws into the caller's own catch.
                共通処理.ErrProc("共通DBDataAdapter作成", ex.Message);
                return;
            }
        }

        /// -------------------------------------------------
        /// <summary>
        /// 主キー設定
        /// </summary>
        /// <param name="dt"></param>
        private static void 主キー設定(int ViFileFlg, ref DataTable dt)
        {
            try
            {
                const int CCiFlg = 1;

                共通処理F.LogWrite(CCiFlg, "主キー設定 start");

                // Flags 201 to 203 and 301 share the 患者ID key, 302 keys on キー項目, and any other
                // flag leaves the table unkeyed; only the in-memory table is affected.
                switch (ViFileFlg)
                {
                    case 201:   //患者情報1
                    case 202:   //患者情報2
                    case 203:   //患者属性
                    case 301:   //受付
                        dt.PrimaryKey = new DataColumn[] { dt.Columns["患者ID"] };
                        break;
                    case 302:   //排他
                        dt.PrimaryKey = new DataColumn[] { dt.Columns["キー項目"] };
                        break;
                    default:
                        break;
                }
                共通処理F.LogWrite(CCiFlg, "主キー設定 end");
            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通DB主キー設定", ex.Message);
                return;
            }
        }

        /// -------------------------------------------------
        /// <summary>
        /// 患者一覧1(患者ﾠ情報1)設定
        /// </summary>
        /// <param name="VkData"></param>
        /// <param name="dr"></param>
        private static void 患者情報一覧設定(int ViFlg, ref 共構_患者情報1 VkData, ref DataRow dr)
        {
            try
            {
                const int CCiFlg = 1;

                共通処理F.LogWrite(CCiFlg, "患者情報一覧1設定 start");

                // Reads columns directly rather than through DBデータ取得設定, so a missing column throws
                // into the catch and leaves the later fields unset. The ID and change columns are
                // looked up with the 患者情報一覧1. prefix, so the caller's SQL must return them under
                // exactly those names.
                VkData.N01_患者ID = dr["患者情報一覧1.患者ID"].ToString();
                VkData.N02_名称 = dr["名称"].ToString();
                VkData.N03_カナ = dr["カナ"].ToString();
                VkData.N04_性別 = dr["性別"].ToString();
                VkData.N05_生年月日 = dr["生年月日"].ToString();
                VkData.N09_データ変更日時 = dr["患者情報一覧1.データ変更日時"].ToString();
                VkData.N10_データ変更者ID = dr["患者情報一覧1.データ変更者ID"].ToString();
                VkData.N11_削除フラグ = dr["削除フラグ"].ToString();
                VkData.wk血液型 = dr["血液型"].ToString();
                VkData.wk血液型_RH = dr["血液型_RH"].ToString();
                VkData.wk妊産婦 = dr["妊産婦"].ToString();
                VkData.wk栞 = dr["栞"].ToString();
                VkData.wk伝言 = dr["伝言"].ToString();
                VkData.wk状態 = dr["状態"].ToString();
                VkData.wk検査状態 = dr["検査状態"].ToString();
                VkData.wk予約時刻 = dr["予約日時"].ToString();
                VkData.wk受付時刻 = dr["受付日時"].ToString();
                VkData.wk完了時刻 = dr["完了日時"].ToString();
                VkData.wk備忘録 = dr["備忘録"].ToString();

                // Each time field keeps only hours and minutes: characters 9 to 12 of the stored
                // text become hh:mm, so "xxxxxxxx0930" gives "09:30". A non-empty value shorter
                // than 12 characters throws in Substring, which ends the copy.
                if (VkData.wk予約時刻 != "")
                    VkData.wk予約時刻 = VkData.wk予約時刻.Substring(8, 2) + ":" + VkData.wk予約時刻.Substring(10, 2);

                if (VkData.wk受付時刻 != "")
                {
                    VkData.wk受付時刻 = VkData.wk受付時刻.Substring(8, 2) + ":" + VkData.wk受付時刻.Substring(10, 2);
                }

                if (VkData.wk完了時刻 != "")
                    VkData.wk完了時刻 = VkData.wk完了時刻.Substring(8, 2) + ":" + VkData.wk完了時刻.Substring(10, 2);

                // Read after the time conversions, so 医師ID is set only when all three times
                // converted without error.
                VkData.wk担当医師ID = dr["医師ID"].ToString();

                共通処理F.LogWrite(CCiFlg, "患者情報一覧1設定 end");
            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通DB患者情報一覧1設定", ex.Message);
                return;
            }
        }

        /// -------------------------------------------------
        /// <summary>
        /// 患者情報1設定
        /// </summary>
        /// <param name="VkData"></param>
        /// <param name="dr"></param>
        private static void 患者情報一覧1設定(int ViFlg, ref 共構_患者情報1 VkData,
            ref DataRow dr)
        {
            try
            {
                const int CCiFlg = 1;

                共通処理F.LogWrite(CCiFlg, "患者情報一覧1設定 start");

                // Serves both reading list 241 with flag 1 and writing patient record 201 with
                // flag 2, using the same column names in both directions.
                DBデータ取得設定(ViFlg, ref VkData.N01_患者ID, "患者ID", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N02_名称, "名称", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N03_カナ, "カナ", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N04_性別, "性別", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N05_生年月日, "生年月日", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N09_データ変更日時, "データ変更日時", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N10_データ変更者ID, "データ変更者ID", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N11_削除フラグ, "削除フラグ", ref dr);

                共通処理F.LogWrite(CCiFlg, "患者情報一覧1設定 end");
            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通DB患者情報一覧1設定", ex.Message);
                return;
            }
        }

        /// -------------------------------------------------
        /// <summary>
        /// 患者情報2設定
        /// </summary>
        /// <param name="VkData"></param>
        /// <param name="dr"></param>
        private static void 患者情報一覧2設定(int ViFlg, ref 共構_患者情報2 VkData,
            ref DataRow dr)
        {
            try
            {
                const int CCiFlg = 1;

                共通処理F.LogWrite(CCiFlg, "患者情報一覧2設定 start");

                // Serves reads of list 242 and writes of record 202; each field goes through
                // DBデータ取得設定, so a column missing on read is skipped.
                DBデータ取得設定(ViFlg, ref VkData.N01_患者ID, "患者ID", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N06_血液型, "血液型", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N07_血液型_RH, "血液型_RH", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N08_妊産婦, "妊産婦", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N09_データ変更日時, "データ変更日時", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N10_データ変更者ID, "データ変更者ID", ref dr);

                共通処理F.LogWrite(CCiFlg, "患者情報一覧2設定 end");
            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通DB患者情報一覧2設定", ex.Message);
                return;
            }
        }

        /// -------------------------------------------------
        /// <summary>
        /// 患者属性設定
        /// </summary>
        /// <param name="VkData"></param>
        /// <param name="dr"></param>
        private static void 患者属性一覧設定(int ViFlg, ref 共構_患者属性 VkData,
            ref DataRow dr)
        {
            try
            {
                const int CCiFlg = 1;

                共通処理F.LogWrite(CCiFlg, "患者属性一覧設定 start");

                // Serves reads of list 243 and writes of record 203, with 患者ID as the key column
                // set by 主キー設定 for 203.
                DBデータ取得設定(ViFlg, ref VkData.N01_患者ID , "患者ID" , ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N02_栞, "栞", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N09_備忘録, "備忘録", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N10_データ変更日時, "データ変更日時", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N11_データ変更者ID, "データ変更者ID", ref dr);

                共通処理F.LogWrite(CCiFlg, "患者属性一覧設定 end");
            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通DB患者属性一覧設定", ex.Message);
                return;
            }
        }

        /// -------------------------------------------------
        /// <summary>
        /// 受付設定
        /// </summary>
        /// <param name="VkData"></param>
        /// <param name="dr"></param>
        private static void 受付設定(int ViFlg, ref 共構_受付 VkData, ref DataRow dr)
        {
            try
            {
                const int CCiFlg = 1;

                共通処理F.LogWrite(CCiFlg, "受付設定 start");

                // Used both to fill each 共変.受付一覧 slot on read and to write the single 共変.受付 record
                // as a new row on save.
                DBデータ取得設定(ViFlg, ref VkData.N01_患者ID, "患者ID", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N02_伝言, "伝言", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N03_状態, "状態", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N04_検査状態, "検査状態", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N05_受診日, "受診日", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N06_予約日時, "予約日時", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N07_受付日時, "受付日時", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N08_完了日時, "完了日時", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N09_医師ID, "医師ID", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N10_マシン名称, "マシン名称", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N11_データ変更日時, "データ変更日時", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N12_データ変更者ID, "データ変更者ID", ref dr);

                共通処理F.LogWrite(CCiFlg, "受付設定 end");
            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通DB受付設定", ex.Message);
                return;
            }
        }

        /// -------------------------------------------------
        /// <summary>
        /// 排他設定
        /// </summary>
        /// <param name="VkData"></param>
        /// <param name="dr"></param>
        private static void 排他設定(int ViFlg, ref 共構_排他 VkData, ref DataRow dr)
        {
            try
            {
                const int CCiFlg = 1;

                共通処理F.LogWrite(CCiFlg, "排他設定 start");
                // キー項目 is the column that 主キー設定 makes the key for flag 302, so adding two lock
                // rows with the same value in one call throws.
                DBデータ取得設定(ViFlg, ref VkData.N01_キー項目, "キー項目", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N02_マシン名称, "マシン名称", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N03_利用者ID, "利用者ID", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N04_データ変更日時, "データ変更日時", ref dr);
                DBデータ取得設定(ViFlg, ref VkData.N05_データ変更者ID, "データ変更者ID", ref dr);

                共通処理F.LogWrite(CCiFlg, "排他設定 end");
            }
            catch (Exception ex)
            {
                共通処理.ErrProc("共通DB排他設定", ex.Message);
                return;
            }
        }
    }
}
