using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using 電子カルテ.print;

/// <summary>処方箋 prints through PrintWord11 found as the program finds it, into the Word stand-in's output file.</summary>
public class PrintWord11Tests
{
	/// <summary>The plug-in as 共通帳票_XML.印刷モジュール取得 finds it: the *.DLL scan of the start folder, here the folder of
	/// the executable, where the plug-in keeps its settings (defaults: templates in data\共通, preview mode, one template
	/// each, so no picker and no print dialog).</summary>
	static I帳票印刷 PlugIn(TempStartFolder dir)
	{
		File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintWord11.DLL"), Path.Combine(dir.Path, "PrintWord11.DLL"));
		I帳票印刷 found = null;
		foreach (string dll in Directory.GetFiles(dir.Path, "*.DLL"))
			foreach (Type t in Assembly.LoadFrom(dll).GetTypes())
				if (t.GetInterface(typeof(I帳票印刷).Name) != null)
				{
					I帳票印刷 p = Activator.CreateInstance(t) as I帳票印刷;
					if (p.使用可判定()) found = p;
				}
		return found;
	}

	/// <summary>Prints, then gives the plug-in's checker (it polls Word every 100 ms) time to see Word closed;
	/// a MessageBox the plug-in shows meanwhile is closed.</summary>
	static int Print(I帳票印刷 plugIn, 処方箋印刷情報 data)
	{
		bool done = false;
		new Thread(() => { while (!done) { foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.BeginInvoke(new Action(f.Close)); Thread.Sleep(100); } }) { IsBackground = true }.Start();
		try { return plugIn.帳票印刷_処方箋(data); }
		finally { Thread.Sleep(500); done = true; }
	}

	static 処方箋印刷情報 Prescription()
	{
		処方箋印刷情報 data = new 処方箋印刷情報();
		data.患者.患者氏名 = "見本　花子";
		data.保険.保険者番号 = "06139999";
		data.保険.保険種別 = "組合";
		data.保険.本人 = "本人";
		data.備考 = "一包化\r\n粉砕可";
		data.オーダー.Add(Group("分３　毎食後", "7", Drug("ムコスタ錠１００ｍｇ", "3", "錠"), Drug("ガスター錠１０ｍｇ", "2", "錠")));
		data.オーダー.Add(Group("１日２回", "14", Drug("ロキソニンテープ", "2", "枚")));
		return data;
	}

	static 用法情報 Group(string 用法, string 日数, params 処方情報[] drugs)
	{
		用法情報 g = new 用法情報 { 用法 = 用法, 日数 = 日数 };
		foreach (処方情報 d in drugs) g.処方.Add(d);
		return g;
	}

	/// <summary>The tape comes without a narcotic flag (麻毒 empty).</summary>
	static 処方情報 Drug(string 名称, string 量, string 単位)
	{
		bool tape = 名称.Contains("テープ");
		return new 処方情報 { 区分 = tape ? "外用" : "内服", 名称 = 名称, 一日使用量 = 量, 単位 = 単位, 麻毒 = tape ? "" : "0" };
	}

	static string[] Outputs(TempStartFolder dir) => Directory.GetFiles(dir.Path, "処方箋雛形_*.txt");

	[Fact]
	public void PrescriptionLeavesItsDocument()
	{
		using (var dir = new TempStartFolder(withShippedData: true, atExecutable: true))
		{
			Assert.Equal(0, Print(PlugIn(dir), Prescription()));

			string doc = File.ReadAllText(Outputs(dir).Single());
			Assert.Contains("氏名 見本　花子", doc);
			Assert.Contains("保険者番号 06139999", doc);
			foreach (string s in new[] { "ムコスタ錠１００ｍｇ", "ガスター錠１０ｍｇ", "2錠", "ロキソニンテープ", "分３　毎食後", "7日分", "１日２回", "14日分", "一包化", "粉砕可", "以下余白" })
				Assert.Contains(s, doc);
			// 組合 is 社保 (Oval 4, 国保, goes), 本人 (Oval 6, 被扶養者, goes), no date given (Oval 8 goes)
			Assert.Equal(new[] { "<<Oval 3>>", "<<Oval 5>>", "<<Oval 7>>" }, Regex.Matches(doc, "<<Oval \\d>>").Cast<Match>().Select(m => m.Value));
		}
	}

	[Fact]
	public void SecondPrintRightAfterIsNotRefused()
	{
		using (var dir = new TempStartFolder(withShippedData: true, atExecutable: true))
		{
			I帳票印刷 plugIn = PlugIn(dir);
			Assert.Equal(0, Print(plugIn, Prescription()));
			Assert.Equal(0, Print(plugIn, Prescription()));
			Assert.Equal(2, Outputs(dir).Length);
		}
	}

	[Fact]
	public void TemplateWithoutTheShapeFailsWhileFilling()
	{
		using (var dir = new TempStartFolder(withShippedData: true, atExecutable: true))
		{
			string template = Path.Combine(dir.Path, "data", "共通", "処方箋雛形.dot");
			File.WriteAllText(template, File.ReadAllText(template).Replace("<<Oval 4>>", ""));

			Assert.Equal(104, Print(PlugIn(dir), Prescription()));
			Assert.Empty(Outputs(dir));
		}
	}
}
