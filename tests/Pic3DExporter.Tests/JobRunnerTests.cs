/*
 * Each test runs whole jobs through Program.Main with the Exporter helpers, then checks the exit
 * code, the printed summary and the files left behind. The first test chains five tasks so that
 * one run shows a success, an input deleted after use, a failure from a missing output, a skip
 * after a failed dependency and a skip for a missing input. The second test checks that no
 * argument, a missing file and a file that is not a job all end with exit code 1.
 */
using System.IO;
using Xunit;
using static Pic3DExporter.Tests.Exporter;

namespace Pic3DExporter.Tests
{
	public class JobRunnerTests
	{
		[Fact]
		public void RunsTasksInOrderSkipsFailsAndDeletesUsedInputs()
		{
			string dir = NewFolder();
			File.WriteAllText(Path.Combine(dir, "model.des3"), "model");
			string paths = Item("model", Path.Combine(dir, "model.des3")) + Item("obj", Path.Combine(dir, "model.obj"))
				+ Item("stl", Path.Combine(dir, "model.stl")) + Item("textures", Path.Combine(dir, "textures.png"))
				+ Item("absent", Path.Combine(dir, "absent.des3"));

			// Traced: obj and stl succeed (2), replace fails because textures.png is never written
			// (1), afterFailure is skipped through its dependency and noInput because absent.des3
			// was never created (2 skipped).
			var (exitCode, output) = Run(dir, paths,
				Task("Task_DES3_TO_OBJ", "obj", "model", "obj", "<TextureParameters />"),
				// reads the output of the task before it, which it deletes afterwards
				Task("Task_DES3_TO_STL", "stl", "obj!", "stl", dependencies: "obj"),
				// succeeds but leaves its output missing
				Task("Task_DES3_REPLACETEXTURES", "replace", "model", "textures"),
				Task("Task_DES3_TO_STL", "afterFailure", "model", "stl", dependencies: "replace"),
				Task("Task_DES3_TO_STL", "noInput", "absent", "stl"));

			Assert.Equal(1, exitCode);
			Assert.Contains("2 task(s) succeeded, 1 failed, 2 skipped", output);
			Assert.Contains("Its output textures is missing", output);
			Assert.Contains("Its dependancy replace was not processed or failed", output);
			Assert.Contains("Its input absent does not exist", output);
			// The stl task marked its input as obj!, so model.obj is deleted once that task has
			// used it.
			Assert.False(File.Exists(Path.Combine(dir, "model.obj")));
			// afterFailure and noInput also name model.stl but were skipped, so only the stl task
			// wrote this file.
			Assert.StartsWith("Pic3DToSTL.exe", File.ReadAllText(Path.Combine(dir, "model.stl")));
		}

		[Fact]
		public void NoMissingOrBadJobFileGivesAMessageAndFails()
		{
			string dir = NewFolder();
			string notAJob = Path.Combine(dir, "notajob.xml");
			File.WriteAllText(notAJob, "<Something />");

			// No arguments at all also gives exit code 1.
			Assert.Equal(1, RunProgram().exitCode);
			var missing = RunProgram(Path.Combine(dir, "missing.xml"));
			Assert.Equal(1, missing.exitCode);
			Assert.Contains("Cannot read job file", missing.output);
			// The file is well-formed XML but has no Job root, and it gets the same message as a
			// file that does not exist.
			var bad = RunProgram(notAJob);
			Assert.Equal(1, bad.exitCode);
			Assert.Contains("Cannot read job file", bad.output);
		}
	}
}
