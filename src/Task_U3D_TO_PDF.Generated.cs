using System;
using System.Diagnostics;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Resources;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace Pic3DExporter {
	[GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[DebuggerStepThroughAttribute()]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace="http://www.dorrevio.com/Pic3DExporter")]
    public class Task_U3D_TO_PDF : TaskBase
    {
        private PdfAnnotation pdfAnnotationField;

        public override string Name
        {
            get
            {
                return "Convert U3D file to 3D PDF file";
            }
        }
		
		public override bool ProcessSpecific(Job job) {
			var inputFile = job.PathString(this.Inputs[0].pathID);
			Console.WriteLine(String.Format(@"u3d = ""{0}""", inputFile));

			var templateFile = job.PathString(this.Inputs[1].pathID);
			Console.WriteLine(String.Format(@"pdf template = ""{0}""", templateFile));

			var outputFile = job.PathString(this.Outputs[0].pathID);
			Console.WriteLine(String.Format(@"output pdf = ""{0}""", outputFile));
			
			// engine
			PdfAnnotater pdf = new PdfAnnotater(false);

			// u3d
			var pdfAnnotation = this.pdfAnnotation;

			List<U3DView> views = new List<U3DView>();
			int count = 0;
			foreach (viewNode viewNode in pdfAnnotation.ViewNodes)
			{
				U3DView u3dView = new U3DView
				{
					_name = viewNode.name,
					_CO = viewNode.CO,
					_matrixArray = viewNode.matrix.ToArray(),
					_colorArray = viewNode.backgroundColor.ToArray(),
					_lightingScheme = viewNode.lightingScheme,
				};
				views.Add(u3dView);
				Console.WriteLine(String.Format("View {0} = {1}", count++, u3dView.ToString()));
			}

			// position
			if (pdfAnnotation.PageLayout.position.Length < 2)
				throw new Exception("Missing or invalid attribute ");
			Console.WriteLine(String.Format("Position : ({0}, {1})",
				pdfAnnotation.PageLayout.position[0], pdfAnnotation.PageLayout.position[1]));

			Console.WriteLine(String.Format("Dimensions : ({0}, {1})",
				pdfAnnotation.PageLayout.dimensions[0], pdfAnnotation.PageLayout.dimensions[1]));

			bool isOk = pdf.Generate(
				inputFile,
				templateFile,
				outputFile,
				pdfAnnotation.PageLayout.pageNumber,
				pdfAnnotation.PageLayout.position[0], pdfAnnotation.PageLayout.position[1],
				pdfAnnotation.PageLayout.dimensions[0], pdfAnnotation.PageLayout.dimensions[1],
				(int)pdfAnnotation.PageLayout.buttonPositions,
				pdfAnnotation.PageLayout.showToolBar,
				pdfAnnotation.autoplay, pdfAnnotation.continuous, pdfAnnotation.autorotate,
				pdfAnnotation.distanceNearPlane, pdfAnnotation.distanceFarPlane,
				views,
				pdfAnnotation.comment
				);
			// from here, u3d has no more use

			Helpers.TryAndDeleteFile(System.IO.Path.ChangeExtension(inputFile, "js"));
			
			return isOk;
		}
		
		public PdfAnnotation pdfAnnotation {
			get {
				return this.pdfAnnotationField;
			}
			set {
				this.pdfAnnotationField = value;
			}
		}
	}
}
