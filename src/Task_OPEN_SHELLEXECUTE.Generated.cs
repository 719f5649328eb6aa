using System;
using System.Diagnostics;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Threading;

namespace Pic3DExporter {
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class Task_OPEN_SHELLEXECUTE : TaskBase {

		public override string Name {
			get {
				return "Open file";
			}
		}

		public override bool ProcessSpecific(Job job) {
			// wait for 1 second so that the file to open is still there
			Thread.Sleep(1000);

			var inputFile = job.PathString(this.Inputs[0].pathID);

#pragma warning disable IDISP001 // Dispose created.
			var p = new Process
#pragma warning restore IDISP001 // Dispose created.
			{
				StartInfo = new ProcessStartInfo
				{
					FileName = inputFile,
					UseShellExecute = true,
					CreateNoWindow = false, // wanted
					RedirectStandardOutput = false,//because of UseShellExecute = true
					RedirectStandardError = false,//because of UseShellExecute = true
				}
			};
			p.Start();
			return true;
		}
		
		public Task_OPEN_SHELLEXECUTE() {
		}
	}
}
