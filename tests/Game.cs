using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program as a user would, in a folder of its own that holds its PlayerPrefs file, and
/// types the commands.
/// </summary>
public class Game {
	public readonly string folder = Directory.CreateTempSubdirectory().FullName;

	public Game(params string[] savedPrefs) {
		if (savedPrefs.Length > 0) {
			File.WriteAllLines(Path.Combine(folder, "PlayerPrefs.txt"), savedPrefs);
		}
	}

	public string run(params string[] commands) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll")) {
			WorkingDirectory = folder, RedirectStandardInput = true, RedirectStandardOutput = true
		};
		using Process process = Process.Start(start);
		process.StandardInput.Write(string.Join("\n", commands) + "\n");
		process.StandardInput.Close();
		string output = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		Assert.DoesNotContain("error:", output);
		return output;
	}

	/// <summary>
	/// A saved value, or null when the key is absent.
	/// </summary>
	public string prefs(string key) {
		return File.ReadAllLines(Path.Combine(folder, "PlayerPrefs.txt")).Select(l => l.Split('=', 2)).Where(p => p[0] == key).Select(p => p[1]).FirstOrDefault();
	}

	/// <summary>
	/// What each `show` printed, with the output that followed it until the next `show`.
	/// </summary>
	public static string[] shows(string output) {
		return Regex.Split(output, @"^(?=scene \d+  timeScale)", RegexOptions.Multiline).Skip(1).ToArray();
	}
}
