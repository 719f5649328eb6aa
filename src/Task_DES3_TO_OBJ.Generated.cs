using System;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Pic3DExporter {
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class Task_DES3_TO_OBJ : TaskBase {
		
		private textureParameters textureParametersField;
		
		private int assemblyIdField;
		
		private float defaultTimeField;
		
		private int freezedAtStepField;
		
		
		public override string Name {
			get {
				return "Converting 3D model to OBJ file";
			}
		}
		
		public override bool ProcessSpecific(Job job) {
			if (this.Inputs.Length < 1) {
				throw new Exception("Missing input...");
			}

			if (this.Outputs.Length < 1) {
				throw new Exception("Missing output...");
			}

			var inputPath = job.PathString(this.Inputs[0].pathID);

			var outputPath = job.PathString(this.Outputs[0].pathID);

			int textureSize = this.TextureParameters.textureSize;

			var arguments =
				"-i \"" + inputPath + "\" -a \"" + this.assemblyId + "\" -o \"" + outputPath + "\" -t \"" + this.defaultTime.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "\" -s \"" + textureSize;
			
			if (-1 != this.freezedAtStep) {
				arguments += "\" -f \"" + this.freezedAtStep.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + "\"";
			}

			return Helpers.ExecuteLocal(
				"Pic3DToOBJ.exe",
				arguments,
				job.Verbose);
		}
		
		public Task_DES3_TO_OBJ() {
			this.defaultTimeField = 1F;
			this.freezedAtStepField = -1;
		}
		
		public textureParameters TextureParameters
		{
			get
			{
				return this.textureParametersField;
			}
			set
			{
				this.textureParametersField = value;
			}
		}


		[XmlAttributeAttribute()]
		public int assemblyId {
			get {
				return this.assemblyIdField;
			}
			set {
				this.assemblyIdField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		[DefaultValueAttribute(typeof(float), "1")]
		public float defaultTime {
			get {
				return this.defaultTimeField;
			}
			set {
				this.defaultTimeField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		[DefaultValueAttribute(-1)]
		public int freezedAtStep {
			get {
				return this.freezedAtStepField;
			}
			set {
				this.freezedAtStepField = value;
			}
		}
	}
}
