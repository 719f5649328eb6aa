/*
 * Static helpers for the exporter's tasks: deleting and copying files and folders, running a
 * program beside the exporter's assembly, writing files into a SharpZipLib zip stream, filling
 * text templates, and probing PATH for browsers and the upload site for an HTTP answer. Most
 * report trouble by a console message, a bool or a null result; the zip and copy helpers let I/O
 * exceptions pass to the caller.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Reflection;

using ICSharpCode.SharpZipLib.Zip;

namespace Pic3DExporter
{
	public static class Helpers
	{
		/// <summary>
		/// A missing file is a no-op, and a failed delete is only printed, so the caller carries
		/// on.
		/// </summary>
		public static void TryAndDeleteFile(string path)
		{
			try
			{
				if (File.Exists(path))
				{
					File.Delete(path);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(String.Format("Could not delete {0} : {1}", path, e.Message));
			}
		}

		// Runs a program lying next to the exporter's own assembly and waits for it
		public static bool ExecuteLocal(string exeName, string args, bool verbose)
		{
			string exePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), exeName);
			if (!File.Exists(exePath))
			{
				Console.WriteLine(String.Format("Could not find {0}", exePath));
				return false;
			}
			if (verbose)
			{
				Console.WriteLine(String.Format("{0} {1}", exePath, args));
			}
			using (Process p = Process.Start(new ProcessStartInfo(exePath, args) { UseShellExecute = false, RedirectStandardOutput = true }))
			{
				// Stdout is read to its end before WaitForExit, since a child that filled the
				// redirected pipe would block and never exit; only exit code 0 counts as success.
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				if (verbose)
				{
					Console.Write(output);
				}
				return p.ExitCode == 0;
			}
		}

		// Adds a file at the zip's root
		public static void InsertFile(string file, ZipOutputStream zipStream)
		{
			AddEntry(file, Path.GetFileName(file), zipStream);
		}

		// Adds the folder's files recursively, each entry named by its path from folderOffset on
		public static void CompressFolder(string folder, ZipOutputStream zipStream, int folderOffset)
		{
			if (!Directory.Exists(folder))
			{
				return;
			}
			foreach (string file in Directory.GetFiles(folder))
			{
				// folderOffset characters are cut from each full path and CleanName makes the rest
				// a zip name: with folder C:\out\model and offset 7, C:\out\model\maps\wood.jpg
				// becomes model/maps/wood.jpg, and the same offset holds at every depth.
				AddEntry(file, ZipEntry.CleanName(file.Substring(folderOffset)), zipStream);
			}
			foreach (string subFolder in Directory.GetDirectories(folder))
			{
				CompressFolder(subFolder, zipStream, folderOffset);
			}
		}

		private static void AddEntry(string file, string entryName, ZipOutputStream zipStream)
		{
			FileInfo fi = new FileInfo(file);
			// The entry must be closed after its bytes are copied and before the next
			// PutNextEntry.
			zipStream.PutNextEntry(new ZipEntry(entryName) { DateTime = fi.LastWriteTime, Size = fi.Length });
			using (FileStream fs = fi.OpenRead())
			{
				fs.CopyTo(zipStream);
			}
			zipStream.CloseEntry();
		}

		// True when the Augment site answers an HTTP request at all
		public static bool IsWebReachable
		{
			get
			{
				try
				{
					using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
					{
						// Any answer, whatever its status code, counts as reachable; a 5-second
						// timeout or a connection failure lands in the catch and gives false.
						client.GetAsync(Properties.Settings.Default.AugmentUrl).Result.Dispose();
						return true;
					}
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		public static string FireFoxExePath
		{
			get { return FindOnPath("firefox"); }
		}

		public static bool IsFirefoxInstalled
		{
			get { return FireFoxExePath != null; }
		}

		public static string ChromeExePath
		{
			get { return FindOnPath("google-chrome", "chrome", "chromium"); }
		}

		public static bool IsChromeInstalled
		{
			get { return ChromeExePath != null; }
		}

		private static string FindOnPath(params string[] names)
		{
			foreach (string name in names)
			{
				// Names are tried in order, each against every PATH folder, so google-chrome in
				// any folder wins over chrome; no extension is added to a name.
				foreach (string dir in (Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(Path.PathSeparator))
				{
					string exePath = Path.Combine(dir, name);
					if (File.Exists(exePath))
					{
						return exePath;
					}
				}
			}
			return null;
		}

		public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
		{
			DirectoryInfo dir = new DirectoryInfo(sourceDirName);
			Directory.CreateDirectory(destDirName);
			foreach (FileInfo file in dir.GetFiles())
			{
				// Files already at the target are overwritten.
				file.CopyTo(Path.Combine(destDirName, file.Name), true);
			}
			if (copySubDirs)
			{
				foreach (DirectoryInfo subDir in dir.GetDirectories())
				{
					DirectoryCopy(subDir.FullName, Path.Combine(destDirName, subDir.Name), copySubDirs);
				}
			}
		}

		// Writes the template into target, each key of the dictionary replaced by its value
		public static void CopyAndReplace(string template, string target, Dictionary<string, string> dictionary)
		{
			string text = File.ReadAllText(template);
			foreach (KeyValuePair<string, string> pair in dictionary)
			{
				// Each key is replaced in the text left by earlier replacements, in the
				// dictionary's enumeration order, so a value holding a later key is rewritten too.
				text = text.Replace(pair.Key, pair.Value);
			}
			File.WriteAllText(target, text);
		}
	}
}
