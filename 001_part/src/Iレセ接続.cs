/*
 * Declares the contract of a receipt-computer link module, and the callback types it uses to
 * report received data and send results.
 */
namespace 電子カルテ.レセ接続
{
	/// <summary>
	/// ソケット受信メッセージを処理するデリゲート
	/// </summary>
	public delegate void SockRecvMessageDelegate(int code, byte[] data);

	/// <summary>
	/// ソケット送信結果を処理するデリゲート
	/// </summary>
	public delegate void SockSendMessageDelegate(int code, object state);

	/// <summary>
	/// レセコン接続モジュールのインターフェース
	/// </summary>
	public interface Iレセ接続
	{
		void Setup();
		void receServStart(SockRecvMessageDelegate deleg);
		void calcServStart(SockRecvMessageDelegate deleg);
		void claimSendStart(byte[] buffer);
		void ConnectClosed();
	}
}
