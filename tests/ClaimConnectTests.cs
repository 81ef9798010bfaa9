/*
 * Tests the CLAIM link over local sockets. One test plays the receiving end of claimSendStart with
 * a TcpListener. The other connects to the link's receive port after receServStart. Every port
 * comes from FreePort, and Connect saves the settings before creating each CLAIMConnect.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;
using 電子カルテ.レセ接続;

public class ClaimConnectTests
{
	static int FreePort()
	{
		// Port 0 lets the system choose an unused port. The listener is stopped at once, so the
		// port is only known to have been free at that moment.
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	static Iレセ接続 Connect(int claimPort, int recePort, string receDir = null)
	{
		var data = new CLAIMConnectionSetupData();
		// The copy of received data is switched on only when a folder is given.
		data.ReceTempFileFlg = receDir != null;
		data.ReceDir = receDir;
		data.ClaimIPAddr = "127.0.0.1";
		data.ClaimPort = claimPort;
		data.RecePort = recePort;
		data.CalcPort = FreePort();
		CLAIMConnectionSetupData.save(data);
		return new CLAIMConnect();
	}

	[Fact]
	public void ClaimSendArrivesAsTheXmlFollowedByEot()
	{
		using (new TempStartFolder())
		{
			var orca = new TcpListener(IPAddress.Loopback, FreePort());
			orca.Start();
			Iレセ接続 link = Connect(((IPEndPoint)orca.LocalEndpoint).Port, FreePort());
			byte[] xml = Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><MmlModuleItem>会計</MmlModuleItem>");

			link.claimSendStart(xml);

			// CopyTo reads until the link closes its side, so the test gets past this point only
			// once the send ends its connection.
			var received = new MemoryStream();
			using (var client = orca.AcceptTcpClient())
				client.GetStream().CopyTo(received);
			orca.Stop();
			link.ConnectClosed();
			// The expected bytes are the XML unchanged, followed by a single 0x04 byte.
			byte[] expected = new byte[xml.Length + 1];
			xml.CopyTo(expected, 0);
			expected[xml.Length] = 0x04;
			Assert.Equal(expected, received.ToArray());
		}
	}

	// 15: the message comes in two writes with a pause between them; badCopyFolder: the copy of what is received
	// can't be written (its folder is a file), and the callback gets the message with the failing step's code
	[Theory]
	[InlineData(0, false)]
	[InlineData(15, false)]
	[InlineData(0, true)]
	public void BytesSentToTheReceivePortReachTheCallbackWithEotAsCr(int firstPart, bool badCopyFolder)
	{
		using (var dir = new TempStartFolder())
		{
			int recePort = FreePort();
			string copyFolder = null;
			if (badCopyFolder) File.WriteAllText(copyFolder = Path.Combine(dir.Path, "rece"), "");
			Iレセ接続 link = Connect(FreePort(), recePort, copyFolder);
			byte[] got = null;
			int gotCode = -1;
			var arrived = new ManualResetEvent(false);
			link.receServStart((code, data) => { gotCode = code; got = data; arrived.Set(); });

			byte[] message = Encoding.UTF8.GetBytes("<PatientModule>見本</PatientModule>\u0004");
			// The receive server may not be listening yet, so connecting is retried every 100 ms.
			// The exception filter lets the fifty-first failure through.
			for (int i = 0; ; i++)
			{
				try
				{
					using (var client = new TcpClient("127.0.0.1", recePort))
					{
						client.GetStream().Write(message, 0, firstPart);
						Thread.Sleep(500);
						client.GetStream().Write(message, firstPart, message.Length - firstPart);
					}
					break;
				}
				catch (SocketException) when (i < 50) { Thread.Sleep(100); }
			}
			Assert.True(arrived.WaitOne(10000));
			link.ConnectClosed();
			// The callback gets the message with its trailing 0x04 turned into 0x0d. The code is
			// 17 with the unwritable copy folder and 0 otherwise.
			message[message.Length - 1] = 0x0d;
			Assert.Equal(badCopyFolder ? 17 : 0, gotCode);
			Assert.Equal(message, got);
		}
	}
}
