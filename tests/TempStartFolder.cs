using System;
using System.IO;

/// <summary>A temporary folder that is the current directory while the test runs.</summary>
public sealed class TempStartFolder : IDisposable
{
	readonly string previous = Environment.CurrentDirectory;
	public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "karte-" + Guid.NewGuid().ToString("N"));

	public TempStartFolder()
	{
		Directory.CreateDirectory(Path);
		Environment.CurrentDirectory = Path;
	}

	public void Dispose()
	{
		Environment.CurrentDirectory = previous;
		try { Directory.Delete(Path, true); } catch (IOException) { }
	}
}
