using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>The receipt-computer link of the program, with the ORCA stand-in of the run folder at the other end.</summary>
public class OrcaLinkTests
{
	/// <summary>Runs run/orca.exe with the arguments in the start folder (its CLAIMConnectionSetupData.xml gives the
	/// ports) while the program's screens keep running; the stand-in is ended if it has not ended by itself.</summary>
	internal static int Orca(ProgramHarness p, params string[] args)
	{
		string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../run/orca.exe"));
		var start = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args)) { WorkingDirectory = p.Dir.Path, UseShellExecute = false };
		using (Process orca = Process.Start(start))
		{
			DateTime end = DateTime.Now.AddSeconds(30);
			while (!orca.HasExited && DateTime.Now < end) p.Pump(100);
			if (!orca.HasExited) { orca.Kill(); orca.WaitForExit(); }
			return orca.ExitCode;
		}
	}

	[Fact]
	public void PatientPushedByTheReceiptComputerIsReceivedWithItsContactRecord()
	{
		using (var p = new ProgramHarness())
		{
			p.SetIni("連動有無", "1");
			p.SetIni("連結方式", "1");
			// the link plug-in, found as the program finds it (the *.DLL scan of its start folder), and its settings
			foreach (string f in new[] { "CLAIMConnect.DLL", "CLAIMConnectionSetupData.xml" })
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(p.Dir.Path, f));
			p.Start().Login("d1", "dpass");

			Assert.Equal(0, Orca(p, "patient", "00012", "山田太郎", "ﾔﾏﾀﾞﾀﾛｳ", "1980-01-02", "男", "東京都千代田区1-1", "03-1111-2222", "06139999", "A1", "123", "12345678", "1234567"));
			p.Pump();

			string row = p.List().Single();
			Assert.StartsWith("受付済|", row);
			Assert.EndsWith("|00012|山田太郎|ﾔﾏﾀﾞﾀﾛｳ|男|19800102|医師一郎||", row);
			Assert.StartsWith("00012,,,,,,東京都千代田区1-1,", p.Read(@"data\患者\00012\患者情報\患者連絡先.CSV").Single());
		}
	}
}
