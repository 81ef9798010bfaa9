using System;
using System.IO;

/// <summary>A temporary start folder, the current directory while the test runs; it may hold a copy of the shipped data.</summary>
public sealed class TempStartFolder : IDisposable
{
	readonly string previous = Environment.CurrentDirectory;
	public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "karte-" + Guid.NewGuid().ToString("N"));

	public TempStartFolder(bool withShippedData = false)
	{
		Directory.CreateDirectory(Path);
		if (withShippedData)
			Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), System.IO.Path.Combine(Path, "data"));
		Environment.CurrentDirectory = Path;
	}

	static void Copy(string from, string to)
	{
		Directory.CreateDirectory(to);
		foreach (string f in Directory.GetFiles(from))
			File.Copy(f, System.IO.Path.Combine(to, System.IO.Path.GetFileName(f)));
		foreach (string d in Directory.GetDirectories(from))
			Copy(d, System.IO.Path.Combine(to, System.IO.Path.GetFileName(d)));
	}

	public void Dispose()
	{
		Environment.CurrentDirectory = previous;
		try { Directory.Delete(Path, true); } catch (IOException) { }
	}
}
