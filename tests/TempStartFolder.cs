using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

/// <summary>A start folder for a test, the current directory while it runs, left as it was found: a new temporary
/// folder, or the folder of Application.ExecutablePath (the test host's, under dotnet test), which code that finds
/// its start folder from the executable uses. It may hold a copy of the shipped data.</summary>
public sealed class TempStartFolder : IDisposable
{
	readonly string previous = Environment.CurrentDirectory;
	readonly string[] before;
	public readonly string Path;

	public TempStartFolder(bool withShippedData = false, bool atExecutable = false)
	{
		Path = atExecutable ? System.IO.Path.GetDirectoryName(Application.ExecutablePath)
			: System.IO.Path.Combine(System.IO.Path.GetTempPath(), "karte-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path);
		before = Directory.GetFileSystemEntries(Path);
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
		foreach (string e in Directory.GetFileSystemEntries(Path).Except(before))
			try { if (Directory.Exists(e)) Directory.Delete(e, true); else File.Delete(e); } catch (IOException) { }
		if (before.Length == 0)
			try { Directory.Delete(Path, true); } catch (IOException) { }
	}
}
