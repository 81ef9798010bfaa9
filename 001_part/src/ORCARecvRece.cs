/*
 * Runs a TCP listener on a background thread and passes each received message to a callback. The
 * thread polls for pending connections on all interfaces and reads each client on that same
 * thread, so clients are served one at a time. It collects bytes until the peer closes or the data
 * ends in 0x04, turns that final 0x04 into 0x0d, and can save a timestamped .xml copy before
 * calling the callback with code 0. start launches the thread once; stop clears the shared flag
 * and waits for the thread to finish.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Net;
using System.Threading;

namespace 電子カルテ.レセ接続
{
    /// <summary>
    /// レセコン接続：受付情報受信
    /// </summary>
    public class ORCARecvRece
    {
        /// <summary>
        /// Milliseconds to pause between listener polls and before each read.
        /// </summary>
        private const int sleeptime = 100;
        private const int buffersize = 4096;
        
        private int recvPort;
        private SockRecvMessageDelegate sockMes;

        /// <summary>
        /// Volatile so the listener thread sees the false written by stop.
        /// </summary>
        private volatile bool isRecvRun = false;
        private Thread recvThread = null;
        private string tempDir;
        private bool tempFlg;
        /// <summary>
        /// Set by listenThread just before RecvData runs; RecvData reads it instead of taking a
        /// parameter.
        /// </summary>
        private TcpClient client;

        public ORCARecvRece()
        {
        }

        /// <summary>
        /// ソケットリスニング開始
        /// </summary>
        public void start(
            int port, SockRecvMessageDelegate socketMsg,
            bool flg, string dir)
        {
            // A second start while running is ignored, and its arguments are not stored.
            if (!isRecvRun)
            {
                isRecvRun = true;
                recvPort = port;
                this.sockMes = socketMsg;
                tempFlg = flg;
                tempDir = dir;
                recvThread = new Thread(
                    new ThreadStart(listenThread)
                    );
                recvThread.Start();
            }
        }

        /// <summary>
        /// ソケットリスニングストップ
        /// </summary>
        public void stop()
        {
            // The loop checks this flag once per pass, so the thread ends after the current client
            // is finished and one more sleep; Join blocks until then.
            isRecvRun = false;
            if (recvThread != null)
            {
                recvThread.Join();
            }
        }

        public int getPort()
        {
            return recvPort;
        }

        /// <summary>
        /// リスニングスレッド
        /// </summary>
        private void listenThread()
        {
            int seq = 0;
            TcpListener server = null;
            try
            {
                seq = 1;
                server =
                    new TcpListener(IPAddress.Any, recvPort);
                seq = 2;
                server.Start();
                while (isRecvRun)
                {
                    seq = 3;
                    // Polling with Pending keeps the loop from blocking in AcceptTcpClient, so it
                    // can notice the flag has been cleared.
                    if (server.Pending())
                    {
                        seq = 4;
                        client = server.AcceptTcpClient();
                        seq = 7;
                        RecvData();
                    }

                    seq = 8;
                    Thread.Sleep(sleeptime);
                }
                seq = 9;
                server.Stop();
            }
            catch (Exception e)
            {
                String.Format("{0} <受付> ({1}) {2}",
                    DateTime.Now.ToString(),
                    seq,
                    e.Message);
                if (server != null)
                {
                    server.Stop();
                }
                // Clearing the flag lets a later start launch a new thread.
                isRecvRun = false;
            }
        }

        /// <summary>
        /// スレッド
        /// </summary>
        private void RecvData()
        {
            // Records the step reached; on failure it is passed to the callback in place of 0.
            int loop_seq = 0;
            byte[] data = new byte[0];
            try
            {
                loop_seq = 11;
                NetworkStream stream = client.GetStream();
                // Repeats while bytes are still buffered or the last byte is not 0x04; a read of 0
                // means the peer closed. For example, a 4096-byte read followed by a 10-byte read
                // ending in 0x04, with nothing buffered, stops at 4106 bytes.
                do
                {
                    Thread.Sleep(sleeptime);
                    int length;
                    byte[] buffer = new byte[buffersize];
                    length = stream.Read(buffer, 0, buffer.Length);
                    if (length == 0)
                    {
                        break;
                    }
                    data = appendByteArray(data, buffer, length);
                } while (stream.DataAvailable || data[data.Length - 1] != 0x04);

                loop_seq = 16;
                // If the loop ended because the peer closed, the last byte is left unchanged.
                if (data[data.Length - 1] == 0x04)
                {
                    data[data.Length - 1] = 0x0d;
                }

                loop_seq = 17;
                if (tempFlg)
                {
                    string filename = System.DateTime.Now.ToString(
                        "yyyyMMddHHmmssfff");
                    string tempfile = "";
                    // With no directory given, the name is relative and resolves against the
                    // current working directory.
                    if (tempDir != null)
                    {
                        tempfile = tempDir;

                        if (!Directory.Exists(tempfile))
                        {
                            Directory.CreateDirectory(tempfile);
                        }

                        if (!tempfile.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            tempfile =
                                tempfile + Path.DirectorySeparatorChar;
                        }
                    }
                    tempfile = tempfile + filename + ".xml";
                    FileStream fs =
                        new FileStream(
                            tempfile,
                             FileMode.OpenOrCreate);
                    fs.Write(data, 0, data.Length);
                    fs.Close();
                }
                // Code 0 means success; the same delegate receives a step number on failure.
                sockMes(0, data);
                data = null;
                stream.Close();
                client.Close();
            }
            catch (Exception e)
            {
                String.Format("{0} <受付> ({1}) {2}",
                    DateTime.Now.ToString(),
                    loop_seq,
                    e.Message);
                // data holds whatever bytes were collected before the failure.
                sockMes(loop_seq, data);
            }
        }

        /// <summary>
        /// Returns a new array with all of src followed by the first length bytes of dst; 3 bytes
        /// plus length 2 gives 5 bytes. Each call copies everything collected so far.
        /// </summary>
        private byte[] appendByteArray(byte[] src, byte[] dst, int length)
        {
            byte[] retorno = new byte[src.Length + length];
            Array.Copy(src, 0, retorno, 0, src.Length);
            Array.Copy(dst, 0, retorno, src.Length, length);
            return retorno;
        }
    }
}
