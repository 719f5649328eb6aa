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
	public class Task_ZIP_TO_KLEE3D : TaskBase {
		
        private klee3dParameters klee3dParametersField;

        public override string Name
        {
            get
            {
                return "Upload fbx model to the Klee3d Web Site";
            }
        }
		
		public override bool ProcessSpecific(Job job) {
			var inputFile = job.PathString(this.Inputs[0].pathID);
			
			var username = Klee3dParameters.login;
			var password = Klee3dParameters.password;

			ModelUploader modelUploader = new ModelUploader(username, password);
			return modelUploader.UploadKlee3d(inputFile);
		}

		public klee3dParameters Klee3dParameters {
			get {
				return this.klee3dParametersField;
			}
			set {
				this.klee3dParametersField = value;
			}
		}
	}
}
