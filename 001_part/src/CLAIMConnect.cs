/*
 * Holds the connection settings that every method reads, and sends claim data and receives reply
 * data over sockets. The constructor loads the settings, and Setup can replace them through a
 * dialog. receServStart and calcServStart each start one receiving server, using the port,
 * temp-file flag and directory from the settings at that moment. claimSendStart can first save a
 * timestamped copy of the buffer, then hands the buffer to ORCASendClaim along with
 * sendClaimDataResult as its result callback. That callback logs the result code and, on failure,
 * moves a file back to its original name. Every log line goes through logWrite, which appends only
 * when the settings enable logging.
 */
using System;
using System.Text;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;


namespace 電子カルテ.レセ接続
{
    /// <summary>
    /// 社会保険診療報酬支払基金との接続用プログラム
    /// </summary>
    public class CLAIMConnect : Iレセ接続
    {
        private ORCARecvRece receServ = null;  // レセプト電算受取サーバ
        private ORCARecvRece calcServ = null;  // 審査支払機関受取サーバ

        /// <summary>
        /// Setup swaps in a whole new settings object, so later server starts and sends use the new
        /// values while servers already running keep theirs.
        /// </summary>
        private volatile CLAIMConnectionSetupData data = null; // 設定データ
        /// <summary>
        /// Reset to 10 after each successful send in sendClaimDataResult.
        /// </summary>
        private volatile int sleepCount = 10;					// 待ち時間
        /// <summary>
        /// Set while claimSendStart runs, so a second concurrent call returns at once.
        /// ConnectClosed and a failed result callback clear it through claimSendStop.
        /// </summary>
        private volatile bool isSendThreadRun = false;			// 送信スレッド起動フラグ
        private volatile bool isClaimSending = false;				// 送信実行フラグ

        private Thread claimThread = null;      // 請求送信用スレッド


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CLAIMConnect()
        {
            // 設定データ読込み
            data = CLAIMConnectionSetupData.load();

            // ログ出力
            String msg = String.Format("{0} <起動> ({1}) {2}", DateTime.Now.ToString(), 0, "起動しました。");
            // Written only if the loaded settings are non-null and have LogOutputFlg set.
            logWrite(msg);
        }

        /// <summary>
        ///  接続設定
        /// </summary>
        public void Setup()
        {
            CLAIMConnectionSetup cns = new CLAIMConnectionSetup();
            // The dialog starts from the current settings.
            cns.setSetupData(this.data);

            // 設定画面表示
            DialogResult dr = cns.ShowDialog();
            // Only OK replaces the settings. Cancel or closing the dialog keeps the old object.
            if(DialogResult.OK.Equals(dr)){
                data = cns.getSetupData();
            }
        }

        /// <summary>
        /// レセプト電算受取サーバ起動メソッド
        /// </summary>
        /// <param name="deleg">ソケット受信メッセージを処理するデリゲート</param>
        public void receServStart(SockRecvMessageDelegate deleg)
        {
            // A second call does nothing, so a running server keeps its original port and delegate
            // even if Setup has changed them since.
            if (this.receServ != null)
            {
                return;
            }
            this.receServ = new ORCARecvRece();
            this.receServ.start(this.data.RecePort, deleg, this.data.ReceTempFileFlg, this.data.ReceDir);
         }

        /// <summary>
        /// 審査支払機関受信サーバ起動メソッド
        /// </summary>
        /// <param name="deleg">ソケット受信メッセージを処理するデリゲート</param>
        public void calcServStart(SockRecvMessageDelegate deleg)
        {
            if (this.calcServ != null)
            {
                return;
            }
            this.calcServ = new ORCARecvRece();
            this.calcServ.start(this.data.CalcPort, deleg, this.data.CalcTempFileFlg, this.data.CalcDir);
        }
        
        /// <summary>
        /// 請求送信メソッド(招致スレッド以外から実施)
        /// </summary>
        /// <param name="buffer">送信データ</param>
        public void claimSendStart(byte[] buffer)
        {
            // 送信実行中だったら、そのまま抜ける
            if (this.isSendThreadRun)
			{
				// The buffer of a call that returns here is neither saved nor sent.
				return;
			}
			this.isSendThreadRun = true;

			// 顧客側の審査支払機関への送信クラス
            ORCASendClaim cl = new ORCASendClaim();

            // 送信データのテンポラリ保存
            if(this.data.ClaimTempFileFlg){
                try
                {
                    // A 17-digit timestamp down to milliseconds, used as the temp file name.
                    String dateStr = System.DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    String filePath = "";
                    // With a null or empty ClaimDir, filePath is only the file name, so the file
                    // lands in the process's current directory.
                    if (this.data.ClaimDir != null && this.data.ClaimDir != "")
                    {
                        filePath = this.data.ClaimDir;
                        // データ一時置き場が存在しなければ作成
                        if(!Directory.Exists(filePath)){
                            Directory.CreateDirectory(filePath);
                        }
                        // データ一時置き場のパス終端が区切り文字でないその場に付与する
                        if (!filePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            // For example, "C:\tmp" becomes "C:\tmp\" before the timestamped name
                            // is appended.
                            filePath += Path.DirectorySeparatorChar.ToString();
                        }
                    }
                    filePath += dateStr + ".xml";
                    // CreateNew throws if a file with the same name already exists, for example
                    // from two saves within the same millisecond. The catch below logs it.
                    FileStream tempFileStream = new FileStream(filePath, FileMode.CreateNew);
                    tempFileStream.Write(buffer, 0, buffer.Length);
                    tempFileStream.Close();
                }
                catch (Exception e)
                {
                	// A failed save is only logged, with code 0, and the send below still goes
                	// ahead.
                	String msg = String.Format("{0} <送信> ({1}) {2}", DateTime.Now.ToString(), 0, e.Message);
                    logWrite(msg);
                }
            }
            // 請求送信
            cl.sendData(data.ClaimIPAddr, data.ClaimPort, buffer, sendClaimDataResult, null);

            this.isSendThreadRun = false;
        }

        /// <summary>
        /// 終了メソッド
        /// </summary>
        public void ConnectClosed()
        {
            // Clears the send flag before the servers are stopped.
            this.claimSendStop();
            if (this.calcServ != null)
            {
                this.calcServ.stop();
            }
            if (this.receServ != null)
            {
                this.receServ.stop();
            }
            if (this.claimThread != null)
            {
                // Blocks until the thread ends, when one has been assigned.
                this.claimThread.Join();
            }
            String msg = String.Format("{0} <終了> ({1}) {2}", DateTime.Now.ToString(),0, "終了しました。");
            logWrite(msg);
        }

        /// <summary>
        /// 送信スレッド停止用メソッド
        /// </summary>
        private void claimSendStop()
        {
            // Only clears the flag and does not interrupt a send already in progress.
            this.isSendThreadRun = false;
        }

        /// <summary>
        /// 送信結果メソッド
        /// </summary>
        /// <param name="code">実行結果コード</param>
        /// <param name="state">状態</param>
        private void sendClaimDataResult(int code, object state)
        {
            String msg = null;

            // ファイル名初期値
            String orgFileName = "ファイル名不明";
            String chgFileName = null;
            String sendDir = null;
            String exfilepath = null;

            DateTime dateTime = DateTime.Now;

            // Set to the step reached (601 to 615), so a logged exception shows which step threw.
            int ecode = 0;

            // 実行結果判定
            try
            {
                // エラー発生ブロックの詳細位置を特定 (601～620)


                ecode = 601;

                // 送信データから送信途中保存用ファイル名を取得
                ClaimSendData cld = state as ClaimSendData;
                if(cld != null){
                    orgFileName = cld.orgFileName;
                    chgFileName = cld.chgFileName;
                    sendDir = cld.sendDir;
                }
                // A state object whose orgFileName is null still logs the placeholder.
                if( orgFileName == null)
                {
                    orgFileName = "ファイル名不明";	// 不明でログ記述のため作成
                }
                // Code 0 means success, and any other value is treated as failure.
                if( code == 0 )						// 送信正常時の処理
                {
                    // ログ記述
                    ecode = 602;
                    msg = String.Format("{0} <請求> ({1}) [{2}]", dateTime.ToString(), code, orgFileName);
                    logWrite( msg);

                    // 送信途中保存したデータのパス
                    ecode = 603;
                    // On success the path is only computed and no file is touched. With null
                    // sendDir and chgFileName, Path.Combine throws and the catch logs code 603.
                    exfilepath = Path.Combine( sendDir, chgFileName);

                    // 送信間隔を初期値に戻し、次の送信データを続けて送信
                    this.sleepCount = 10;
                }
                else
                {
                    // ログ記述
                    ecode = 611;
                    msg = String.Format("{0} <請求> ({1}) [{2}]", dateTime.ToString(), code, orgFileName);
                    logWrite( msg);

                    // 送信失敗のため、送信直前に途中保存したファイルのファイル名を元のファイル名に戻す
                    ecode = 612;

                    ecode = 613;
                    // With null state this throws at once, and the catch logs code 613.
                    exfilepath = Path.Combine( sendDir, chgFileName);
                    ecode = 614;
                    String chgFilePath = Path.Combine( sendDir, orgFileName);
                    ecode = 615;
                    // File.Move throws if the source is missing or the target already exists. The
                    // catch then logs code 615.
                    File.Move( exfilepath, chgFilePath );
                }
            }
            catch (Exception e)
            {
                msg = String.Format( "{0} <請求> ({1}) {2}", DateTime.Now.ToString(), ecode, e.Message );
                logWrite( msg );
                // 送信処理実行で異常が発生した場合は、送信処理を強制終了
                claimSendStop();
            }
            finally
            {
                // Runs on success, on failure and after an exception.
                this.isClaimSending = false;
            }
        }

        /// <summary>
        /// ログ出力メソッド
        /// </summary>
        /// <param name="msg">ログ内容</param>
        private void logWrite(String msg)
        {
        	int ecode = 0;
        	// Tracks the step reached (992 to 998) for the message built in the catch.
        	ecode = 992;
            // ログ出力指示があったら出力
            if (this.data != null && this.data.LogOutputFlg)
            {
                try
                {
                    ecode = 993;
                    // One file per day, named yyyyMMdd.log, under LogDir.
                    String date = System.DateTime.Now.ToString("yyyyMMdd") + ".log";
                    ecode = 994;
                    String filePath = Path.Combine(this.data.LogDir, date);

                    // スレッドセーフにするためにシステム内では１スレッドからしかアクセスできない
                    // システム内に１オブジェクトしか存在しないので、システム内の全スレッドから見て１オブジェクトしかないという状態
                    lock (this)
                    {
                        ecode = 995;
                        // Opens in append mode with the system's default ANSI code page. Each
                        // entry ends with "\n" only, not "\r\n".
                        StreamWriter writer = new StreamWriter(filePath, true, Encoding.Default);
                        ecode = 996;
                        writer.Write(msg + "\n");
                        ecode = 997;
                        writer.Flush();		// デ－タ記録終了処理
                        ecode = 998;
                        writer.Close();
                    }
                }
                catch (Exception e)
                {
                    String logmsg = String.Format("{0} <出力> ({1}) {2}", DateTime.Now.ToString(), ecode, e.Message);
                }
            }
        }
    }

    /// <summary>
    /// 送信途中保存用ファイル名
    /// </summary>
    public class ClaimSendData
    {
        /// <summary>
        /// 送信ファイル格納場所ディレクトリ
        /// </summary>
        public String sendDir = null;
        /// <summary>
        /// ファイルリネーム前ファイル名
        /// </summary>
        public String orgFileName = null;
        /// <summary>
        /// ファイルリネーム後ファイル名
        /// </summary>
        public String chgFileName = null;        
    }
}
