/*
 * Reads the one job file named on the command line into a Job, runs its tasks in order, prints the
 * success, failure and skip counts kept on that job, and exits 0 only when none failed or were
 * skipped.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Pic3DExporter
{
	public class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.WriteLine("Usage: Pic3DExporter <job.xml>");
				return 1;
			}

			Job job;
			try
			{
				using (FileStream fs = File.OpenRead(args[0]))
				{
					job = (Job)new XmlSerializer(typeof(Job)).Deserialize(fs);
				}
			}
			catch (Exception e)
			{
				// XmlSerializer wraps parse errors, so the inner message tells what went wrong.
				Console.WriteLine(String.Format("Cannot read job file {0} : {1}", args[0], e.InnerException != null ? e.InnerException.Message : e.Message));
				return 1;
			}

			Job jobResults = new Job();
			foreach (TaskBase task in job.Tasks)
			{
				task.Process(job, ref jobResults);
			}
			Console.WriteLine(String.Format("### {0} task(s) succeeded, {1} failed, {2} skipped", job._successCount, job._failureCount, job._skippedCount));
			return (job._failureCount == 0 && job._skippedCount == 0) ? 0 : 1;
		}
	}
}
