using System;
using System.Linq;
using System.IO;
using System.Xml;

using ICSharpCode.SharpZipLib.Zip;

namespace Pic3DExporter
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_OPEN_SHELLEXECUTE))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_OPEN_COLLADA_CHROME))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_OPEN_PDF_ADOBEREADER))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_DES3_REPLACETEXTURES))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_DES3_EXTRACTTEXTURES))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_2D_TO_DES3))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_ZIP_TO_SKETCHFAB))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_ZIP_TO_KLEE3D))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_ZAE_TO_AUGMENT))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_FBX_TO_ZIP))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_COLLADA_TO_ZAE))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_DES3_TO_COLLADA))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_DES3_TO_STL))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_DES3_TO_OBJ))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_DES3_TO_FBX))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_DES3_TO_PDF3D))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_U3D_TO_PDF))]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(Task_DES3_TO_U3D))]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dorrevio.com/Pic3DExporter")]
	public abstract class TaskBase
	{

		private string dependenciesField;

		private PathRef[] inputsField;

		private PathRef[] outputsField;

		private string idField;
		
		public abstract string Name { get; }

		public abstract bool ProcessSpecific(Job job);

		public bool VerifyTaskBegin(Job job)
		{
			if (!String.IsNullOrEmpty(this.Dependencies))
			{
				string[] parts = this.Dependencies.Split(' ');
				foreach(string part in parts)
				{
					if (!job._tasksSuccess.ContainsKey(part))
					{
						Console.WriteLine(String.Format("Task {0} cannot be processed.-> Its dependancy {1} was not processed or failed.",this.id,part));
						return false;
					}
					if (!job._tasksSuccess[part])
					{
						Console.WriteLine(String.Format("Task {0} cannot be processed.-> Its dependancy {1} was not processed or failed.", this.id, part));
						return false;
					}
				}
			}
			foreach (PathRef input in this.Inputs)
			{
				if (!job.PathExists(input.pathID))
				{
					Console.WriteLine(String.Format("Task {0} cannot be processed.-> Its input {1} does not exist", this.id, input.pathID));
					return false;
				}
			}
			return true;
		}

		public bool VerifyTaskEnd(Job job)
		{
			if (this.Outputs != null)
			{
				foreach (PathRef output in this.Outputs)
				{
					if (!job.PathExists(output.pathID))
					{
						Console.WriteLine(String.Format("Task {0} failed.\n-> Its output {1} is missing", this.id, output.pathID));
						return false;
					}
				}
			}
			if (this.Inputs != null)
			{
				foreach (PathRef input in this.Inputs)
				{
					if (input.deleteAfterUsing)
					{
						Helpers.TryAndDeleteFile(job.PathString(input.pathID));
					}
				}
			}
			job._tasksSuccess[this.id] = true;
			return true;
		}
		public bool Process(Job job, ref Job jobResults)
		{
			
			TaskRes trs = new TaskRes();
			trs.taskId = this.id;
			trs.timeStart = DateTime.Now;

			bool b_success = false;
			try
			{
				Console.WriteLine(String.Format("### Processing task {0} : {1}...", this.id, this.Name));
				b_success = VerifyTaskBegin(job);
				if (b_success)
				{	
					b_success = ProcessSpecific(job);
					if (b_success)
					{
						b_success = VerifyTaskEnd(job);
					}
					trs.status = (b_success ? taskStatus.OK : taskStatus.FAILED);
				}
				else
				{
					job.IncrementSkipped();
					trs.status = taskStatus.SKIPPED;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e.ToString());
				trs.status = taskStatus.FAILED;
				b_success = false;
			}

			if (b_success)
			{
				job.IncrementSuccess();
			}
			else if (trs.status == taskStatus.FAILED)
			{
				job.IncrementFailure();
			}
			trs.timeEnd = DateTime.Now;
			jobResults.Results = (jobResults.Results ?? new TaskRes[0]).Append(trs).ToArray();
			return b_success;
		}

		/// <remarks/>
		public string Dependencies
		{
			get
			{
				return this.dependenciesField;
			}
			set
			{
				this.dependenciesField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayItemAttribute("PathRef", IsNullable = false)]
		public PathRef[] Inputs
		{
			get
			{
				return this.inputsField;
			}
			set
			{
				this.inputsField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayItemAttribute("PathRef", IsNullable = false)]
		public PathRef[] Outputs
		{
			get
			{
				return this.outputsField;
			}
			set
			{
				this.outputsField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "ID")]
		public string id
		{
			get
			{
				return this.idField;
			}
			set
			{
				this.idField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dorrevio.com/Pic3DExporter")]
	public class Task_2D_TO_DES3 : TaskBase
	{

		private AutoParameters autoparametersField;
		
		public override string Name
		{
			get
			{
				return "Generating 3D model from 2D file";
			}
		}

		public override bool ProcessSpecific(Job job)
		{
			string input = job.PathString(Inputs[0].pathID);
			string output = job.PathString(Outputs[0].pathID);
			string modelFiles = string.Empty;
			foreach (PathRef pr in this.autoparameters.modelFiles)
			{
				if (!string.IsNullOrEmpty(modelFiles))
				{
					modelFiles += "|"; // hoping for no conflicting charset with this separator
				}

				modelFiles += job.PathString(pr.pathID);
			}

			

			string args = "-i \"" + input + 
				"\" -o \"" + output + 
				"\" -t " + this.autoparameters.thickness.ToString() + 
				" -f " + this.autoparameters.foldPosition.ToString() +
				" -r \"" + this.autoparameters.pointRef[0].ToString() + " " + this.autoparameters.pointRef[1].ToString() + "\"" + 
				" -m \"" + modelFiles + "\"";

			return Helpers.ExecuteLocal("PicAutoGenerator.exe", args,job.Verbose);
		}

		/// <remarks/>
		public AutoParameters autoparameters
		{
			get
			{
				return this.autoparametersField;
			}
			set
			{
				this.autoparametersField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dorrevio.com/Pic3DExporter")]
	public class Task_COLLADA_TO_ZAE : TaskBase
	{
		public override string Name
		{
			get
			{
				return "Converting Collada dae to zae";
			}
		}

		public override bool ProcessSpecific(Job job)
		{
			string source_dae_file = job.PathString(Inputs[0].pathID);
			string output_zae = job.PathString(Outputs[0].pathID);

			string sDirName = Path.GetDirectoryName(source_dae_file);
			string sFolderName = Path.Combine(sDirName, Path.GetFileNameWithoutExtension(source_dae_file));
			string target_manifest = Path.Combine(sDirName,"manifest.xml");

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(String.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?><dae_root>./{0}</dae_root>",Path.GetFileName(source_dae_file)));
			doc.Save(target_manifest);

			using (FileStream fsOut = new FileStream(output_zae, FileMode.Create, FileAccess.Write))
			{
				using (ZipOutputStream zipStream = new ZipOutputStream(fsOut))
				{
					// The collada dae itself
					Helpers.InsertFile(source_dae_file, zipStream);
					// Adding the manifest.xml file
					Helpers.InsertFile(target_manifest, zipStream);
					// Folder for resources
					int folderOffset = sDirName.Length + (sDirName.EndsWith("\\") ? 0 : 1);
					Helpers.CompressFolder(sFolderName, zipStream, folderOffset);

				}
			}
			
			return true;
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dorrevio.com/Pic3DExporter")]
	public class Task_FBX_TO_ZIP : TaskBase
	{
		public override string Name
		{
			get
			{
				return "Converting FBX to zip";
			}
		}

		public override bool ProcessSpecific(Job job)
		{
			string source_fbx_file = job.PathString(Inputs[0].pathID);
			string output_zip = job.PathString(Outputs[0].pathID);

			string sDirName = Path.GetDirectoryName(source_fbx_file);
			string sFolderName = Path.Combine(sDirName, Path.GetFileNameWithoutExtension(source_fbx_file));

			using (FileStream fsOut = new FileStream(output_zip, FileMode.Create, FileAccess.Write))
			{
				using (ZipOutputStream zipStream = new ZipOutputStream(fsOut))
				{
					// The fbx file itself
					Helpers.InsertFile(source_fbx_file, zipStream);
					// Folder for resources
					int folderOffset = sDirName.Length + (sDirName.EndsWith("\\") ? 0 : 1);
					Helpers.CompressFolder(sFolderName, zipStream, folderOffset);

				}
			}

			return true;
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dorrevio.com/Pic3DExporter")]
	public class Task_DES3_EXTRACTTEXTURES : TaskBase
	{

		private imgFormat imageFormatField;

		public Task_DES3_EXTRACTTEXTURES()
		{
			this.imageFormatField = imgFormat.png;
		}


		public override string Name
		{
			get
			{
				return "Extracting material and textures";
			}
		}

		public override bool ProcessSpecific(Job job)
		{
			string sInputA = job.PathString(Inputs[0].pathID);
			string sOutputA = job.PathString(Outputs[0].pathID);
			string argument = "-i \"" + sInputA + "\" -o \"" + sOutputA + "\"";

			return Helpers.ExecuteLocal("PicMaterialReplacer.exe", argument, job.Verbose);
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(imgFormat.png)]
		public imgFormat imageFormat
		{
			get
			{
				return this.imageFormatField;
			}
			set
			{
				this.imageFormatField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dorrevio.com/Pic3DExporter")]
	public class Task_DES3_REPLACETEXTURES : TaskBase
	{
		public override string Name
		{
			get
			{
				return "Replacing material and textures";
			}
		}

		public override bool ProcessSpecific(Job job)
		{
			string sInputA = job.PathString(Inputs[0].pathID);

			string argument = "-g \"" + sInputA + "\"";

			return Helpers.ExecuteLocal("PicMaterialReplacer.exe", argument, job.Verbose);
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dorrevio.com/Pic3DExporter")]
	public class Task_DES3_TO_COLLADA : TaskBase
	{
		private textureParameters textureParametersField;

		private int assemblyIdField;

		private float defaultTimeField;

		private int freezedAtStepField;

		private bool forAssimpField;

		private bool forC4DField;

		public Task_DES3_TO_COLLADA()
		{
			this.defaultTimeField = 1F;
			this.freezedAtStepField = -1;
			this.forAssimpField = false;
			this.forC4DField = false;
		}

		public override string Name
		{
			get
			{
				return "Converting 3D model to COLLADA file";
			}
		}
		public override bool ProcessSpecific(Job job)
		{
			string input = job.PathString(Inputs[0].pathID);
			string output = job.PathString(Outputs[0].pathID);

			int size = TextureParameters.textureSize;
			int quality = TextureParameters.textureQuality;
			string format = TextureParameters.textureFormat.ToString();
			
			

			string args = "-i \"" + input +
				"\" -o \"" + output +
				"\" -t " + defaultTime.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) +
				" -s " + size.ToString() +
				" -q " + quality.ToString() +
				" --texformat " + format +
				(freezedAtStep != -1 ? " -f " + freezedAtStep.ToString() : "") +
				(forAssimp ? " --assimp " : "") +
				(forC4D ? " --C4D " : "");

			return Helpers.ExecuteLocal("Pic3DToCollada.exe", args,job.Verbose);
		}

		/// <remarks/>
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

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int assemblyId
		{
			get
			{
				return this.assemblyIdField;
			}
			set
			{
				this.assemblyIdField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(1F)]
		public float defaultTime
		{
			get
			{
				return this.defaultTimeField;
			}
			set
			{
				this.defaultTimeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(-1)]
		public int freezedAtStep
		{
			get
			{
				return this.freezedAtStepField;
			}
			set
			{
				this.freezedAtStepField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool forAssimp
		{
			get
			{
				return this.forAssimpField;
			}
			set
			{
				this.forAssimpField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool forC4D
		{
			get
			{
				return this.forC4DField;
			}
			set
			{
				this.forC4DField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dorrevio.com/Pic3DExporter")]
	public class Task_DES3_TO_U3D : TaskBase
	{
		/// <remarks/>
		private Task_DES3_TO_U3DParameters parametersField;

		private int assemblyIdField;

		private int freezedAtStepField;

		private float durationField;

		public Task_DES3_TO_U3D()
		{
			this.freezedAtStepField = -1;
			this.durationField = 15F;
		}

		public override string Name
		{
			get
			{
				return "Converting 3D model to U3D file";
			}
		}

		public override bool ProcessSpecific(Job job)
		{
			if (this.Inputs.Length < 1)
			{
				throw new Exception("Missing input...");
			}
			if (this.Outputs.Length < 1)
			{
				throw new Exception("Missing output...");
			}
			string input = job.PathString(Inputs[0].pathID);
			string output = job.PathString(Outputs[0].pathID);

			float materialOpacity = this.Parameters.Material.opacity;
			float materialReflectivity = this.Parameters.Material.reflectivity;
			float qualitiesMeshDefault = this.Parameters.Qualities.meshDefault;
			float qualitiesMeshPosition = this.Parameters.Qualities.meshPosition;
			int qualitiesShaderQuality = this.Parameters.Qualities.shaderQuality;
			int texturesTextureSize = this.Parameters.Textures.size;

			string args = "-i \"" + input +
				"\" -a \"" + this.assemblyId.ToString() +
				"\" -o \"" + output +
				"\" -t \"" + texturesTextureSize.ToString() +
				"\" -f \"" + this.freezedAtStep.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) +
				"\" -d \"" + this.duration.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) +
				"\"";

			return Helpers.ExecuteLocal("Pic3DTransform.exe",args,job.Verbose);
		}

		/// <remarks/>
		public Task_DES3_TO_U3DParameters Parameters
		{
			get
			{
				return this.parametersField;
			}
			set
			{
				this.parametersField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int assemblyId
		{
			get
			{
				return this.assemblyIdField;
			}
			set
			{
				this.assemblyIdField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(-1)]
		public int freezedAtStep
		{
			get
			{
				return this.freezedAtStepField;
			}
			set
			{
				this.freezedAtStepField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(15.0F)]
		public float duration
		{
			get
			{
				return this.durationField;
			}
			set
			{
				this.durationField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dorrevio.com/Pic3DExporter")]
	public class Task_DES3_TO_PDF3D : TaskBase
	{
		/// <remarks/>
		private Task_DES3_TO_PDF3DParameters parametersField;

		private int assemblyIdField;

		private int freezedAtStepField;

		private float durationField;

		private float[] nearFarPlaneField;

		private float[] bgColorField;

		private float[] camPositionField;

		private float[] camLookDirField;

		private float[] camUpDirField;

		private float[] centerRotationField;

		private string lightingSchemeField;

		public Task_DES3_TO_PDF3D()
		{
			this.freezedAtStepField = -1;
			this.durationField = 15F;
			this.nearFarPlaneField = new float[] {
                        -1F,
                        -1F};
			this.bgColorField = new float[] {
                        1F,
                        1F,
                        1F,
                        1F,
                        1F,
                        1F};
			this.camPositionField = new float[] {
                        0F,
                        0F,
                        -1000F};
			this.camLookDirField = new float[] {
                        0F,
                        0F,
                        1F};
			this.camUpDirField = new float[] {
                        1F,
                        0F,
                        0F};
			this.centerRotationField = new float[3];
			this.lightingSchemeField = "CAD";
		}

		public override string Name
		{
			get
			{
				return "Converting 3D model to 3d.pdf file";
			}
		}
		public override bool ProcessSpecific(Job job)
		{
			if (this.Inputs.Length < 1)
			{
				throw new Exception("Missing input...");
			}
			if (this.Outputs.Length < 1)
			{
				throw new Exception("Missing output...");
			}
			string fileInput = job.PathString(Inputs[0].pathID);
			string fileOutput = job.PathString(Outputs[0].pathID);

			int textureSize = this.Parameters.Textures.size;

			string argsToPDF3D = " --input \"" + fileInput +
				"\" --output \"" + fileOutput +
				"\" --assembly \"" + this.assemblyId.ToString() +
				"\" --texture \"" + textureSize.ToString() +
				"\" --freeze \"" + this.freezedAtStep.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) +
				"\" --duration \"" + this.duration.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) +
				"\"" + (this.nearFarPlane != null ? (" --nearFarPlane \"" + FloatArrayToString(this.nearFarPlane) + "\"") : "") +
				(this.bgColor != null ? (" --bgColor \"" + FloatArrayToString(this.bgColor) + "\"") : "") +
				(this.camPosition != null ? (" --camPosition \"" + FloatArrayToString(this.camPosition) +
				"\" --camLookDir \"" + FloatArrayToString(this.camLookDir) +
				"\" --camUpDir \"" + FloatArrayToString(this.camUpDir) +
				"\" --centerRotation \"" + FloatArrayToString(this.centerRotation) + "\"") : "") +
				(this.lightingScheme != null ? (" --lightingScheme \"" + this.lightingScheme.Replace("\"", "\\\"")) + "\"" : "");

			return Helpers.ExecuteLocal("Pic3DToPDF3D.exe", argsToPDF3D, job.Verbose);
		}

		protected string FloatArrayToString(float[] fa)
		{
			return string.Join(" ", fa.Select(f => f.ToString(System.Globalization.NumberFormatInfo.InvariantInfo)).ToArray());
		}

		/// <remarks/>
		public Task_DES3_TO_PDF3DParameters Parameters
		{
			get
			{
				return this.parametersField;
			}
			set
			{
				this.parametersField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int assemblyId
		{
			get
			{
				return this.assemblyIdField;
			}
			set
			{
				this.assemblyIdField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(-1)]
		public int freezedAtStep
		{
			get
			{
				return this.freezedAtStepField;
			}
			set
			{
				this.freezedAtStepField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(15.0F)]
		public float duration
		{
			get
			{
				return this.durationField;
			}
			set
			{
				this.durationField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float[] nearFarPlane
		{
			get
			{
				return this.nearFarPlaneField;
			}
			set
			{
				this.nearFarPlaneField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float[] bgColor
		{
			get
			{
				return this.bgColorField;
			}
			set
			{
				this.bgColorField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float[] camPosition
		{
			get
			{
				return this.camPositionField;
			}
			set
			{
				this.camPositionField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float[] camLookDir
		{
			get
			{
				return this.camLookDirField;
			}
			set
			{
				this.camLookDirField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float[] camUpDir
		{
			get
			{
				return this.camUpDirField;
			}
			set
			{
				this.camUpDirField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public float[] centerRotation
		{
			get
			{
				return this.centerRotationField;
			}
			set
			{
				this.centerRotationField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute("CAD")]
		public string lightingScheme
		{
			get
			{
				return this.lightingSchemeField;
			}
			set
			{
				this.lightingSchemeField = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dorrevio.com/Pic3DExporter")]
	public class Task_DES3_TO_FBX : TaskBase
	{
		/// <remarks/>
		private textureParameters textureParametersField;

		private int assemblyIdField;

		private float defaultTimeField;

		private int freezedAtStepField;

		private int formatField;

		public Task_DES3_TO_FBX()
		{
			this.defaultTimeField = 1F;
			this.freezedAtStepField = -1;
			this.formatField = -1;
		}

		public override string Name
		{
			get
			{
				return "Converting 3D model to FBX file";
			}
		}

		public override bool ProcessSpecific(Job job)
		{
			if (this.Inputs.Length < 1)
			{
				throw new Exception("Missing input...");
			}
			if (this.Outputs.Length < 1)
			{
				throw new Exception("Missing output...");
			}
			string input = job.PathString(Inputs[0].pathID);
			string output = job.PathString(Outputs[0].pathID);

			int size = TextureParameters.textureSize;

			string argsFBX = "-i \"" + input +
				"\" -o \"" + output +
				"\" -a " + this.assemblyId.ToString() +
				" -t " + this.defaultTime.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) +
				" -s " + size.ToString() +
				(-1 != this.freezedAtStep ? (" -f " + this.freezedAtStep.ToString(System.Globalization.NumberFormatInfo.InvariantInfo)) : "") +
				(-1 != this.format ? (" -v " + this.format.ToString(System.Globalization.NumberFormatInfo.InvariantInfo)) : "");
			return Helpers.ExecuteLocal("Pic3DToFBX.exe", argsFBX, job.Verbose);
		}

		/// <remarks/>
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

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int assemblyId
		{
			get
			{
				return this.assemblyIdField;
			}
			set
			{
				this.assemblyIdField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(1F)]
		public float defaultTime
		{
			get
			{
				return this.defaultTimeField;
			}
			set
			{
				this.defaultTimeField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(-1)]
		public int freezedAtStep
		{
			get
			{
				return this.freezedAtStepField;
			}
			set
			{
				this.freezedAtStepField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(-1)]
		public int format
		{
			get
			{
				return this.formatField;
			}
			set
			{
				this.formatField = value;
			}
		}
	}
}
