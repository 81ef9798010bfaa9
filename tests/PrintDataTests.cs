/*
 * Runs TestMain's non-public Main in a temporary start folder, then reads back the order-sheet XML
 * it writes and checks the document, patient, date and prescription groups.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Xunit;
using 電子カルテ.print;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PrintDataTests
{
	[Fact]
	public void TestMainWritesTheSampleOrderSheet()
	{
		using (var dir = new TempStartFolder())
		{
			// Main is not public, so it is reached by reflection and given an empty argument
			// array.
			typeof(TestMain).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] });

			オーダー印刷情報 data;
			// The file is looked for in the temporary folder, where Main writes it.
			using (var fs = File.OpenRead(Path.Combine(dir.Path, "オーダーシート.xml")))
				data = (オーダー印刷情報)new XmlSerializer(typeof(オーダー印刷情報)).Deserialize(fs);
			Assert.Equal("オーダーシート", data.文書.文書名);
			Assert.Equal("見本　一郎", data.患者.患者氏名);
			Assert.Equal("平成16年03月26日", data.診療.診療日付);
			Assert.Equal(2, data.内容.Count);
			Assert.Equal("分３、朝食後・夕食後・就寝前服用", data.内容[0].用法);
			Assert.Equal("ノルバスク錠５ｍｇ", data.内容[0].処方[1].名称);
			Assert.Equal("バロス消泡液", data.内容[1].処方[1].名称);
		}
	}
}
