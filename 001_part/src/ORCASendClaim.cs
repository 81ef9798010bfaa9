/*
 * Sends a byte block to a TCP host on a background thread and reports the outcome through a
 * callback. sendData stores the host, port, data, callback and state in fields and starts
 * sendThread, which reads them back. sendThread connects, writes the bytes, adds a 0x04 byte if it
 * is missing at the end, and closes the connection. It then calls the callback with 0 on success,
 * or with the step number it reached on failure.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace 電子カルテ.レセ接続
{
    /// <summary>
    /// レセコン接続：レセプト電算送信処理
    /// </summary>
    public class ORCASendClaim
    {
        private SockSendMessageDelegate sockMes;

        private string host;
        private int port;
        private Byte[] data;
        private Object state;

        public ORCASendClaim()
        {
        }

        /// <summary>
        /// データ送信
        /// </summary>
        public void sendData(
            string serverHost, int serverPort, byte[] dataStream,
            SockSendMessageDelegate msg, Object obj)
        {
            int seq = 0;
            sockMes = msg;
            host = serverHost;
            port = serverPort;
            data = dataStream;
            state = obj;
            try
            {
                seq = 101;
                // sendData returns as soon as the thread starts; the result arrives later through
                // sockMes on the worker thread, not on the caller's thread.
                Thread thread = new Thread(new ThreadStart(sendThread));
                thread.Start();
            }
            catch (Exception e)
            {
                String.Format("{0} <請求> ({1}) {2}",
                    DateTime.Now.ToString(),
                    seq,
                    e.Message);
            }
        }

        private void sendThread()
        {
            int seq = 0;
            TcpClient client = null;
            try
            {
                // seq records the last step begun, so a failure reports where it stopped; for
                // example, an unreachable host fails in the constructor and the callback receives
                // 111.
                seq = 111;
                client = new TcpClient(host, port);
                seq = 112;
                NetworkStream stream = client.GetStream();
                seq = 113;
                stream.Write(data, 0, data.Length);
                seq = 114;
                // The 0x04 byte is appended only when the data does not already end with it; an
                // empty array fails at this index and reports 114.
                if (data[data.Length - 1] != 0x04)
                {
                    stream.WriteByte(0x04);
                }
                seq = 115;
                client.Close();

                sockMes(0, state);
            }
            catch (Exception e)
            {
                // client is still null when the connection attempt itself failed, hence the check.
                if (client != null)
                {
                    client.Close();
                }
                String.Format("{0} <請求> ({1}) {2}",
                    DateTime.Now.ToString(),
                    seq,
                    e.Message);

                sockMes(seq, state);
            }
        }
    }
}
