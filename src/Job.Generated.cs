using System;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;

namespace Pic3DExporter {
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.dorrevio.com/Pic3DExporter")]
	[XmlRootAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter", IsNullable=false)]
	public class Job {
		
		private PathItem[] pathsField;
		
		private TaskBase[] tasksField;
		
		private TaskRes[] resultsField;
		
		private bool verboseField;
		
		[XmlIgnoreAttribute()]
		public Dictionary<string, bool> _tasksSuccess = new Dictionary<string, bool>();
		
		[XmlIgnoreAttribute()]
		public int _successCount;
		
		[XmlIgnoreAttribute()]
		public int _failureCount;
		
		[XmlIgnoreAttribute()]
		public int _skippedCount;
		
		public Job() {
			this.verboseField = false;
		}
		
		public string PathString(string pathID) {
			return Array.Find(this.Paths, p => p.pathID == pathID).path;
		}
		
		public bool PathExists(string pathID) {
			PathItem item = Array.Find(this.Paths, p => p.pathID == pathID);
			return item.type == pathType.folder ? Directory.Exists(item.path) : File.Exists(item.path);
		}
		
		public void IncrementSuccess() {
			this._successCount++;
		}
		
		public void IncrementFailure() {
			this._failureCount++;
		}
		
		public void IncrementSkipped() {
			this._skippedCount++;
		}
		
		[XmlArrayItemAttribute(IsNullable=false)]
		public PathItem[] Paths {
			get {
				return this.pathsField;
			}
			set {
				this.pathsField = value;
			}
		}
		
		[XmlArrayItemAttribute("Task", IsNullable=false)]
		public TaskBase[] Tasks {
			get {
				return this.tasksField;
			}
			set {
				this.tasksField = value;
			}
		}
		
		[XmlArrayItemAttribute(IsNullable=false)]
		public TaskRes[] Results {
			get {
				return this.resultsField;
			}
			set {
				this.resultsField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		[DefaultValueAttribute(false)]
		public bool Verbose {
			get {
				return this.verboseField;
			}
			set {
				this.verboseField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public enum taskStatus {
		OK,
		FAILED,
		SKIPPED,
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public enum pathType {
		file,
		folder,
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public enum imgFormat {
		png,
		jpg,
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public enum units {
		mm,
		cm,
		m,
		inch,
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public enum buttonPositions {
		none,
		left,
		right,
		top,
		bottom,
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class Task_DES3_TO_U3DParameters {
		
		private material materialField;
		
		private qualities qualitiesField;
		
		private textures texturesField;
		
		public material Material {
			get {
				return this.materialField;
			}
			set {
				this.materialField = value;
			}
		}
		
		public qualities Qualities {
			get {
				return this.qualitiesField;
			}
			set {
				this.qualitiesField = value;
			}
		}
		
		public textures Textures {
			get {
				return this.texturesField;
			}
			set {
				this.texturesField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class Task_DES3_TO_PDF3DParameters {
		
		private textures texturesField;
		
		public textures Textures {
			get {
				return this.texturesField;
			}
			set {
				this.texturesField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class material {
		
		private float opacityField;
		
		private float reflectivityField;
		
		[XmlAttributeAttribute()]
		public float opacity {
			get {
				return this.opacityField;
			}
			set {
				this.opacityField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public float reflectivity {
			get {
				return this.reflectivityField;
			}
			set {
				this.reflectivityField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class qualities {
		
		private float meshDefaultField;
		
		private float meshPositionField;
		
		private int shaderQualityField;
		
		[XmlAttributeAttribute()]
		public float meshDefault {
			get {
				return this.meshDefaultField;
			}
			set {
				this.meshDefaultField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public float meshPosition {
			get {
				return this.meshPositionField;
			}
			set {
				this.meshPositionField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public int shaderQuality {
			get {
				return this.shaderQualityField;
			}
			set {
				this.shaderQualityField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class textures {
		
		private int sizeField;
		
		[XmlAttributeAttribute()]
		public int size {
			get {
				return this.sizeField;
			}
			set {
				this.sizeField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class PdfAnnotation {
		
		private viewNode[] viewNodesField;
		
		private pageLayout pageLayoutField;
		
		private bool autoplayField;
		
		private bool continuousField;
		
		private bool autorotateField;
		
		private float distanceNearPlaneField;
		
		private float distanceFarPlaneField;
		
		private string commentField;
		
		[XmlArrayItemAttribute("viewNode", IsNullable=false)]
		public viewNode[] ViewNodes {
			get {
				return this.viewNodesField;
			}
			set {
				this.viewNodesField = value;
			}
		}
		
		public pageLayout PageLayout {
			get {
				return this.pageLayoutField;
			}
			set {
				this.pageLayoutField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public bool autoplay {
			get {
				return this.autoplayField;
			}
			set {
				this.autoplayField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public bool continuous {
			get {
				return this.continuousField;
			}
			set {
				this.continuousField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public bool autorotate {
			get {
				return this.autorotateField;
			}
			set {
				this.autorotateField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public float distanceNearPlane {
			get {
				return this.distanceNearPlaneField;
			}
			set {
				this.distanceNearPlaneField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public float distanceFarPlane {
			get {
				return this.distanceFarPlaneField;
			}
			set {
				this.distanceFarPlaneField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string comment {
			get {
				return this.commentField;
			}
			set {
				this.commentField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class pageLayout {
		
		private int pageNumberField;
		
		private float[] positionField;
		
		private float[] dimensionsField;
		
		private buttonPositions buttonPositionsField;
		
		private bool showToolBarField;
		
		public pageLayout() {
			this.pageNumberField = 1;
			this.buttonPositionsField = buttonPositions.none;
		}
		
		[XmlAttributeAttribute()]
		[DefaultValueAttribute(1)]
		public int pageNumber {
			get {
				return this.pageNumberField;
			}
			set {
				this.pageNumberField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public float[] position {
			get {
				return this.positionField;
			}
			set {
				this.positionField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public float[] dimensions {
			get {
				return this.dimensionsField;
			}
			set {
				this.dimensionsField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		[DefaultValueAttribute(buttonPositions.none)]
		public buttonPositions buttonPositions {
			get {
				return this.buttonPositionsField;
			}
			set {
				this.buttonPositionsField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public bool showToolBar {
			get {
				return this.showToolBarField;
			}
			set {
				this.showToolBarField = value;
			}
		}
	}
}
