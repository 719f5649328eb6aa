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
	[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.dorrevio.com/Pic3DExporter")]
	[XmlRootAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter", IsNullable=false)]
	public class PathItem {
		
		private string pathIDField;
		
		private string pathField;
		
		private pathType typeField;
		
		[XmlAttributeAttribute(DataType="ID")]
		public string pathID {
			get {
				return this.pathIDField;
			}
			set {
				this.pathIDField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string path {
			get {
				return this.pathField;
			}
			set {
				this.pathField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public pathType type {
			get {
				return this.typeField;
			}
			set {
				this.typeField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class TaskRes {
		
		private string taskIdField;
		
		private taskStatus statusField;
		
		private System.DateTime timeStartField;
		
		private System.DateTime timeEndField;

		[XmlAttributeAttribute()]
		public string taskId
		{
			get
			{
				return this.taskIdField;
			}
			set
			{
				this.taskIdField = value;
			}
		}

		[XmlAttributeAttribute()]
		public taskStatus status {
			get {
				return this.statusField;
			}
			set {
				this.statusField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public System.DateTime timeStart {
			get {
				return this.timeStartField;
			}
			set {
				this.timeStartField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public System.DateTime timeEnd {
			get {
				return this.timeEndField;
			}
			set {
				this.timeEndField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class AutoParameters {
		
		private PathRef[] modelFilesField;
		
		private float thicknessField;
		
		private bool thicknessFieldSpecified;
		
		private float foldPositionField;
		
		private bool foldPositionFieldSpecified;
		
		private float[] pointRefField;
		
		[XmlArrayItemAttribute("PathRef", IsNullable=false)]
		public PathRef[] modelFiles {
			get {
				return this.modelFilesField;
			}
			set {
				this.modelFilesField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public float thickness {
			get {
				return this.thicknessField;
			}
			set {
				this.thicknessField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool thicknessSpecified {
			get {
				return this.thicknessFieldSpecified;
			}
			set {
				this.thicknessFieldSpecified = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public float foldPosition {
			get {
				return this.foldPositionField;
			}
			set {
				this.foldPositionField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool foldPositionSpecified {
			get {
				return this.foldPositionFieldSpecified;
			}
			set {
				this.foldPositionFieldSpecified = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public float[] pointRef {
			get {
				return this.pointRefField;
			}
			set {
				this.pointRefField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(AnonymousType=true, Namespace="http://www.dorrevio.com/Pic3DExporter")]
	[XmlRootAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter", IsNullable=false)]
	public class PathRef {
		
		private string pathIDField;
		
		private string roleField;
		
		private bool deleteAfterUsingField;
		
		public PathRef() {
			this.deleteAfterUsingField = false;
		}
		
		[XmlAttributeAttribute(DataType="IDREF")]
		public string pathID {
			get {
				return this.pathIDField;
			}
			set {
				this.pathIDField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string role {
			get {
				return this.roleField;
			}
			set {
				this.roleField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		[DefaultValueAttribute(false)]
		public bool deleteAfterUsing {
			get {
				return this.deleteAfterUsingField;
			}
			set {
				this.deleteAfterUsingField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class sketchfabParameters {
		
		private string tokenField;

		private string modelNameField;
		
		private string modelDescriptionField;
		
		private string tagsField;
		
		private bool modelOpenWebPageField;
		
		private bool modelOpenWebPageFieldSpecified;
		
		[XmlAttributeAttribute()]
		public string token {
			get {
				return this.tokenField;
			}
			set {
				this.tokenField = value;
			}
		}

		[XmlAttributeAttribute()]
		public string modelName {
			get {
				return this.modelNameField;
			}
			set {
				this.modelNameField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string modelDescription {
			get {
				return this.modelDescriptionField;
			}
			set {
				this.modelDescriptionField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string tags {
			get {
				return this.tagsField;
			}
			set {
				this.tagsField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public bool modelOpenWebPage {
			get {
				return this.modelOpenWebPageField;
			}
			set {
				this.modelOpenWebPageField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool modelOpenWebPageSpecified {
			get {
				return this.modelOpenWebPageFieldSpecified;
			}
			set {
				this.modelOpenWebPageFieldSpecified = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class klee3dParameters {
		
		private string loginField;

		private string passwordField;

		[XmlAttributeAttribute()]
		public string login {
			get {
				return this.loginField;
			}
			set {
				this.loginField = value;
			}
		}

		[XmlAttributeAttribute()]
		public string password {
			get {
				return this.passwordField;
			}
			set {
				this.passwordField = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class AugmentParameters {
		
		private string userIDField;
		private string userPasswordField;

		private string webLinkField;

		private string modelNameField;
		
		private string modelDescriptionField;
		
		private string modelKeywordsField;
		
		private string modelProductSKUField;

		private float[] modelDimensionsField;

		private units modelUnitField;

		private bool modelUnitFieldSpecified;

		private bool modelOpenWebPageField;
		
		private bool modelOpenWebPageFieldSpecified;
		
		[XmlAttributeAttribute()]
		public string userID {
			get {
				return this.userIDField;
			}
			set {
				this.userIDField = value;
			}
		}

		[XmlAttributeAttribute()]
		public string userPassword {
			get {
				return this.userPasswordField;
			}
			set {
				this.userPasswordField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string webLink {
			get {
				return this.webLinkField;
			}
			set {
				this.webLinkField = value;
			}
		}

		[XmlAttributeAttribute()]
		public string modelName {
			get {
				return this.modelNameField;
			}
			set {
				this.modelNameField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string modelDescription {
			get {
				return this.modelDescriptionField;
			}
			set {
				this.modelDescriptionField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string modelKeywords {
			get {
				return this.modelKeywordsField;
			}
			set {
				this.modelKeywordsField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public string modelProductSKU {
			get {
				return this.modelProductSKUField;
			}
			set {
				this.modelProductSKUField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public float[] modelDimensions {
			get {
				return this.modelDimensionsField;
			}
			set {
				this.modelDimensionsField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public units modelUnit {
			get {
				return this.modelUnitField;
			}
			set {
				this.modelUnitField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool modelUnitSpecified {
			get {
				return this.modelUnitFieldSpecified;
			}
			set {
				this.modelUnitFieldSpecified = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public bool modelOpenWebPage {
			get {
				return this.modelOpenWebPageField;
			}
			set {
				this.modelOpenWebPageField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool modelOpenWebPageSpecified {
			get {
				return this.modelOpenWebPageFieldSpecified;
			}
			set {
				this.modelOpenWebPageFieldSpecified = value;
			}
		}
	}
	
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class textureParameters {
		
		private int textureSizeField;
		
		private int textureQualityField;
		
		private imgFormat textureFormatField;
		
		public textureParameters() {
			this.textureSizeField = 1024;
			this.textureQualityField = 0;
			this.textureFormatField = imgFormat.jpg;
		}
		
		[XmlAttributeAttribute()]
		[DefaultValueAttribute(1024)]
		public int textureSize {
			get {
				return this.textureSizeField;
			}
			set {
				this.textureSizeField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		[DefaultValueAttribute(0)]
		public int textureQuality {
			get {
				return this.textureQualityField;
			}
			set {
				this.textureQualityField = value;
			}
		}

		[XmlAttributeAttribute()]
		[DefaultValueAttribute(imgFormat.jpg)]
		public imgFormat textureFormat {
			get {
				return this.textureFormatField;
			}
			set {
				this.textureFormatField = value;
			}
		}
	}

	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
	public class viewNode {
		
		private string nameField;
		
		private float[] matrixField;
		
		private float coField;
		
		private bool coFieldSpecified;
		
		private string lightingSchemeField;
		
		private float[] backgroundColorField;
		
		[XmlAttributeAttribute(DataType="NCName")]
		public string name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public float[] matrix {
			get {
				return this.matrixField;
			}
			set {
				this.matrixField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public float CO {
			get {
				return this.coField;
			}
			set {
				this.coField = value;
			}
		}
		
		[XmlIgnoreAttribute()]
		public bool COSpecified {
			get {
				return this.coFieldSpecified;
			}
			set {
				this.coFieldSpecified = value;
			}
		}
		
		[XmlAttributeAttribute(DataType="NCName")]
		public string lightingScheme {
			get {
				return this.lightingSchemeField;
			}
			set {
				this.lightingSchemeField = value;
			}
		}
		
		[XmlAttributeAttribute()]
		public float[] backgroundColor {
			get {
				return this.backgroundColorField;
			}
			set {
				this.backgroundColorField = value;
			}
		}
	}
}
