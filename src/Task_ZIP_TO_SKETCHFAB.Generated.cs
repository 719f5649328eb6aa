using System;
using System.Diagnostics;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Pic3DExporter {
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class Task_ZIP_TO_SKETCHFAB : TaskBase {
		
        private sketchfabParameters sketchfabParametersField;

        public override string Name
        {
            get
            {
                return "Upload collada model to Sketchfab";
            }
        }
		
		public override bool ProcessSpecific(Job job) {
			var inputFile = job.PathString(this.Inputs[0].pathID);
			
			var token = sketchfabParameters.token;
			var name = sketchfabParameters.modelName;
			var description = sketchfabParameters.modelDescription;
			var tags = sketchfabParameters.tags;
			var modelOpenWebPage = sketchfabParameters.modelOpenWebPage;

			var viewerUrl = string.Empty;

			// ModelUploader(username = null, password = null) for Sketchfab
			ModelUploader modelUploader = new ModelUploader(null, null);
			if (modelUploader.UploadSketchfab(token, inputFile, name, description, tags, ref viewerUrl))
			{
				Console.WriteLine(String.Format("Successfully upoaded file {0}", inputFile));
				if (modelOpenWebPage)
				{
					Console.WriteLine(String.Format("Viewer url = {0}", viewerUrl));
					System.Diagnostics.Process.Start(new ProcessStartInfo(viewerUrl) { UseShellExecute = true });
				}
				return true;
			}

			return false;
		}
		
		public sketchfabParameters sketchfabParameters {
			get {
				return this.sketchfabParametersField;
			}
			set {
				this.sketchfabParametersField = value;
			}
		}
	}
}
