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
	public class Task_ZAE_TO_AUGMENT : TaskBase {

        private AugmentParameters augmentParametersField;

        public override string Name
        {
            get
            {
                return "Upload collada model (ZAE) to the Augment Web Site";
            }
        }
		
		public override bool ProcessSpecific(Job job) {
			var inputFile = job.PathString(this.Inputs[0].pathID);
			var inputThumbnailFile = string.Empty;
			if (this.Inputs.Length > 1)
			{
				inputThumbnailFile = job.PathString(this.Inputs[1].pathID);
			}

			// check if web is reachable
			if (!Helpers.IsWebReachable)
				throw new Exception(string.Format("{0} seems unreachable from your computer!", "http://www.augmentedev.com/"));

			// login
			var username = augmentParameters.userID;
			var password = augmentParameters.userPassword;
			
			// properties
			var modelName = augmentParameters.modelName;
			var modelDescription = augmentParameters.modelDescription;
			var webLink = augmentParameters.webLink;
			var modelKeywords = augmentParameters.modelKeywords;
			var modelProductSKU = augmentParameters.modelProductSKU;
			var modelDimensionWidth = augmentParameters.modelDimensions[0];
			var modelDimensionHeight = augmentParameters.modelDimensions[1];
			var modelDimensionLength = augmentParameters.modelDimensions[2];
			var modelOpenWebPage = augmentParameters.modelOpenWebPage;

			// returned augment url
			var guid = Guid.Empty;

			ModelUploader modelUploader = new ModelUploader(username, password);
			if (modelUploader.UploadAugmenteDev(1, modelName, inputFile, modelDescription, inputThumbnailFile, webLink, modelKeywords, modelProductSKU, ModelUploader.Unit.UNIT_MM, modelDimensionWidth, modelDimensionHeight, modelDimensionLength, ref guid))
			{
				Console.WriteLine(String.Format("Successfully upoaded file {0}", inputFile));
				if (modelOpenWebPage)
				{
					var viewerUrl = "http://agmt.it/" + guid.ToString();
					Console.WriteLine("#######################################################################");
					Console.WriteLine("Use the following persistent URL to share with collaborators/customers: ");
					Console.WriteLine(viewerUrl);
					Console.WriteLine("#######################################################################");
					System.Diagnostics.Process.Start(new ProcessStartInfo(viewerUrl) { UseShellExecute = true });
				}
				return true;
			}
			return false;
		}
		
		public AugmentParameters augmentParameters {
			get {
				return this.augmentParametersField;
			}
			set {
				this.augmentParametersField = value;
			}
		}
	}
}
