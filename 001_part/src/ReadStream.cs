/*
 * Pairs a TcpClient with a byte buffer in public fields, so both can be passed around as a single
 * object.
 */
using System.Net.Sockets;

namespace 電子カルテ.レセ接続
{
    public class ReadStream
    {
        #region メソッド

        public ReadStream(TcpClient argClient, byte[] argBuffer) { client = argClient; buffer = argBuffer; }

        #endregion
        #region インスタンス変数

        public TcpClient client;
        public byte[] buffer;

        #endregion
    }
}
