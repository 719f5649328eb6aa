using System;
using System.Diagnostics;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Pic3DExporter {
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class Task_OPEN_COLLADA_CHROME : TaskBase {
		
		public override string Name {
			get {
				return "Opening collada file";
			}
		}
		
		public override bool ProcessSpecific(Job job) {
			var inputFile = job.PathString(this.Inputs[0].pathID);

			// copy files
			var executablePath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); 
			var source = System.IO.Path.Combine(executablePath, "WebGL", "WebGL_JS"); 
			var destination = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(inputFile), "WebGL_JS");
			Helpers.DirectoryCopy(source, destination, true);

			// read template file
			var templatePath = System.IO.Path.Combine(executablePath, "WebGL", Pic3DExporter.Properties.Settings.Default.AdvertisingApplication + ".html");
			var filePath = System.IO.Path.ChangeExtension(inputFile, @"html");
			
			Helpers.TryAndDeleteFile(filePath);

			// copy file
			System.IO.File.Copy(templatePath, filePath);

			var dictionary = new Dictionary<string, string>();

			// filename
			dictionary["REPLACE_FILENAME"] = System.IO.Path.GetFileNameWithoutExtension(inputFile);

			Helpers.CopyAndReplace(templatePath, filePath, dictionary);

			if (Helpers.IsFirefoxInstalled)
			{
				// start HTML file with Firefox
#pragma warning disable IDISP001 // Dispose created.
				var p = new Process
#pragma warning restore IDISP001 // Dispose created.
				{
					StartInfo = new ProcessStartInfo
					{
						FileName = Helpers.FireFoxExePath,
						Arguments = String.Format(" \"{0}\"", filePath),
						UseShellExecute = false,
					}
				};
				p.Start();
				return true;
			}
			if (Helpers.IsChromeInstalled)
			{
				/*
					--chrome-frame
					Render Chrome content with Chrome Frame. This flag requires that Chrome Frame be installed.

					--allow-file-access-from-files
					By default, file:// URIs cannot read other file:// URIs.This is an override for developers who need the old behavior for testing.
					 */
				// start HTML file with Chrome
#pragma warning disable IDISP001 // Dispose created.
				var p = new Process
#pragma warning restore IDISP001 // Dispose created.
				{
					StartInfo = new ProcessStartInfo
					{
						FileName = Helpers.ChromeExePath,
						Arguments = String.Format(" --chrome-frame --allow-file-access-from-files --app=\"{0}\"", new Uri(filePath).AbsoluteUri),
						UseShellExecute = false,
					}
				};
				p.Start();
				return true;
			}
			return true;
		}
		
		public Task_OPEN_COLLADA_CHROME() {
		}
	}
}
