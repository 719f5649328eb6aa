using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

// The tests change the console, PATH and the settings, which the whole process shares
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pic3DExporter.Tests
{
	// Writes job files and runs them as the program's Main does
	static class Exporter
	{
		public static string NewFolder()
		{
			return Directory.CreateTempSubdirectory("pic3d-").FullName;
		}

		public static string Item(string id, string path, string type = "file")
		{
			return $"<PathItem pathID=\"{id}\" path=\"{path}\" type=\"{type}\" />";
		}

		// inputs and outputs: path ids separated by spaces; an id ending in ! is deleted after use
		public static string Task(string type, string id, string inputs, string outputs, string content = "", string dependencies = null)
		{
			string Refs(string ids) => string.Concat((ids ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(r => r.EndsWith("!")
				? $"<PathRef pathID=\"{r.TrimEnd('!')}\" deleteAfterUsing=\"true\" />" : $"<PathRef pathID=\"{r}\" />"));
			return $"<Task xsi:type=\"{type}\" id=\"{id}\">" + (dependencies != null ? $"<Dependencies>{dependencies}</Dependencies>" : "")
				+ $"<Inputs>{Refs(inputs)}</Inputs><Outputs>{Refs(outputs)}</Outputs>{content}</Task>";
		}

		// Returns the exit code and what the run printed
		public static (int exitCode, string output) Run(string folder, string paths, params string[] tasks)
		{
			string jobFile = Path.Combine(folder, "job.xml");
			File.WriteAllText(jobFile, "<Job xmlns=\"http://www.dorrevio.com/Pic3DExporter\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">"
				+ $"<Paths>{paths}</Paths><Tasks>{string.Concat(tasks)}</Tasks></Job>");
			return RunProgram(jobFile);
		}

		public static (int exitCode, string output) RunProgram(params string[] args)
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				return (Program.Main(args), output.ToString());
			}
			finally
			{
				Console.SetOut(console);
			}
		}

		// Puts scripts of these names first on PATH, each writing its name and arguments to the log it returns
		public static string RecordingTools(string folder, params string[] names)
		{
			string bin = Directory.CreateDirectory(Path.Combine(folder, "bin")).FullName;
			string log = Path.Combine(folder, "calls.log");
			foreach (string name in names)
			{
				File.WriteAllText(Path.Combine(bin, name), $"#!/bin/sh\necho \"$(basename \"$0\") $*\" >> \"{log}\"\n");
				File.SetUnixFileMode(Path.Combine(bin, name), UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
			}
			Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
			return log;
		}

		// The log's text once it holds the expected call (the tools are started, not waited for)
		public static string WaitForCall(string log, string expected)
		{
			for (int i = 0; i < 100 && !(File.Exists(log) && File.ReadAllText(log).Contains(expected)); i++)
			{
				Thread.Sleep(100);
			}
			return File.Exists(log) ? File.ReadAllText(log) : "";
		}
	}
}
