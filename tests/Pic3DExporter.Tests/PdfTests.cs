/*
 * Checks that a Task_U3D_TO_PDF job embeds a U3D model as a 3D annotation in a PDF template, using
 * PdfSharp to build the template and read the result. RunU3DToPdf writes a fresh two-page template
 * and the model into the folder, describes two views and a page layout in the task's XML and runs
 * the job. The tests then open the output in Import mode and walk its dictionaries with
 * Annotations and Numbers. One test checks placement, activation, the embedded stream, the views
 * and the view buttons, and the other checks a page past the end and the autorotate script.
 */
using System.IO;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;
using static Pic3DExporter.Tests.Exporter;

namespace Pic3DExporter.Tests
{
	public class PdfTests
	{
		/// <summary>
		/// Written as the model file; the test only checks that they come back unchanged as the
		/// embedded stream's unfiltered value.
		/// </summary>
		private static readonly byte[] U3DBytes = { (byte)'U', (byte)'3', (byte)'D', 0, 1, 2, 250, 13, 10 };

		// Runs a Task_U3D_TO_PDF on a two-page template; returns the exit code, what it printed and the output's path
		private static (int exitCode, string output, string pdf) RunU3DToPdf(string dir, int pageNumber, bool autorotate)
		{
			// pageNumber counts from 1 against this template: 2 is its last page and 3 is past the
			// end.
			PdfDocument template = new PdfDocument();
			template.AddPage();
			template.AddPage();
			template.Save(Path.Combine(dir, "template.pdf"));
			File.WriteAllBytes(Path.Combine(dir, "model.u3d"), U3DBytes);
			// Position 100 200 with dimensions 300 250 is expected as the Rect 100 200 400 450,
			// and buttonPositions left puts the view buttons left of x = 100.
			string annotation = $"<pdfAnnotation autoplay=\"true\" continuous=\"true\" autorotate=\"{(autorotate ? "true" : "false")}\" distanceNearPlane=\"1\" distanceFarPlane=\"1000\" comment=\"A model\"><ViewNodes>"
				+ "<viewNode name=\"Front\" matrix=\"1 0 0 0 0 1 0 -1 0 0 -100 0\" CO=\"100\" lightingScheme=\"CAD\" backgroundColor=\"1 1 1\" />"
				+ "<viewNode name=\"Top\" matrix=\"1 0 0 0 1 0 0 0 1 0 0 100\" CO=\"100\" lightingScheme=\"Day\" backgroundColor=\"0 0 0\" /></ViewNodes>"
				+ $"<PageLayout pageNumber=\"{pageNumber}\" position=\"100 200\" dimensions=\"300 250\" buttonPositions=\"left\" showToolBar=\"true\" /></pdfAnnotation>";

			// u3d and template are both inputs, in that order, and pdf is the single output.
			var (exitCode, output) = Run(dir, Item("u3d", Path.Combine(dir, "model.u3d")) + Item("template", Path.Combine(dir, "template.pdf"))
				+ Item("pdf", Path.Combine(dir, "model.pdf")), Task("Task_U3D_TO_PDF", "pdf", "u3d template", "pdf", annotation));
			return (exitCode, output, Path.Combine(dir, "model.pdf"));
		}

		/// <summary>
		/// Call this only on a page that has an /Annots array; the page with none is checked
		/// directly with Assert.Null.
		/// </summary>
		private static PdfDictionary[] Annotations(PdfPage page)
		{
			PdfArray annots = page.Elements.GetArray("/Annots");
			return Enumerable.Range(0, annots.Elements.Count).Select(i => annots.Elements.GetDictionary(i)).ToArray();
		}

		[Fact]
		public void U3DBecomesA3DAnnotationOnTheChosenPage()
		{
			var (exitCode, output, pdf) = RunU3DToPdf(NewFolder(), 2, false);

			// Passing output as the message shows what the program printed when the run fails.
			Assert.True(exitCode == 0, output);
			PdfDocument doc = PdfReader.Open(pdf, PdfDocumentOpenMode.Import);
			// Index 0 is page 1, so pageNumber 2 must leave it without annotations and put them on
			// Pages[1].
			Assert.Null(doc.Pages[0].Elements.GetArray("/Annots"));
			PdfDictionary[] annotations = Annotations(doc.Pages[1]);
			PdfDictionary annot = annotations.Single(a => a.Elements.GetName("/Subtype") == "/3D");
			// Worked out as x 100, y 200, then 100 + 300 = 400 and 200 + 250 = 450.
			Assert.Equal(new[] { 100.0, 200, 400, 450 }, Numbers(annot.Elements.GetArray("/Rect")));
			Assert.Equal("A model", annot.Elements.GetString("/Contents"));
			// /TB follows showToolBar="true", and with autoplay set the activation dictionary's /A
			// is /PO, which means activate when the page opens.
			Assert.True(annot.Elements.GetDictionary("/3DA").Elements.GetBoolean("/TB"));
			Assert.Equal("/PO", annot.Elements.GetDictionary("/3DA").Elements.GetName("/A"));

			PdfDictionary stream = annot.Elements.GetDictionary("/3DD");
			Assert.Equal("/U3D", stream.Elements.GetName("/Subtype"));
			Assert.Equal(U3DBytes, stream.Stream.UnfilteredValue);
			// continuous="true" shows up as an animation play count /PC of -1, which means repeat
			// without end.
			Assert.Equal(-1, stream.Elements.GetDictionary("/AN").Elements.GetInteger("/PC"));
			PdfArray views = stream.Elements.GetArray("/VA");
			Assert.Equal(2, views.Elements.Count);
			Assert.Equal("Front", views.Elements.GetDictionary(0).Elements.GetString("/XN"));
			// The view's camera-to-world matrix /C2W is the matrix attribute's twelve numbers in
			// the given order.
			Assert.Equal(new[] { 1.0, 0, 0, 0, 0, 1, 0, -1, 0, 0, -100, 0 }, Numbers(views.Elements.GetDictionary(0).Elements.GetArray("/C2W")));
			Assert.Equal("/Day", views.Elements.GetDictionary(1).Elements.GetDictionary("/LS").Elements.GetName("/Subtype"));

			// one button a view, left of the 3D area, each going to its view
			PdfDictionary[] buttons = annotations.Where(a => a.Elements.GetName("/Subtype") == "/Link").ToArray();
			// Each link's /V is the index of its view in /VA, so the buttons follow the view order
			// Front, Top.
			Assert.Equal(new[] { 0, 1 }, buttons.Select(b => b.Elements.GetDictionary("/A").Elements.GetInteger("/V")));
			Assert.All(buttons, b => Assert.Equal("/GoTo3DView", b.Elements.GetDictionary("/A").Elements.GetName("/S")));
			// Rect[2] is a button's right edge, and it must lie left of the 3D area's x of 100.
			Assert.All(buttons, b => Assert.True(Numbers(b.Elements.GetArray("/Rect"))[2] < 100));
		}

		[Fact]
		public void MissingPageFailsAndAutorotateEmbedsItsScript()
		{
			// Page 3 of a two-page template must fail, and the message must name the page.
			var missing = RunU3DToPdf(NewFolder(), 3, false);
			Assert.Equal(1, missing.exitCode);
			Assert.Contains("has no page 3", missing.output);

			string dir = NewFolder();
			var (exitCode, output, pdf) = RunU3DToPdf(dir, 1, true);
			Assert.True(exitCode == 0, output);
			// pageNumber 1 maps to Pages[0].
			PdfDictionary stream = Annotations(PdfReader.Open(pdf, PdfDocumentOpenMode.Import).Pages[0])
				.Single(a => a.Elements.GetName("/Subtype") == "/3D").Elements.GetDictionary("/3DD");
			// With autorotate, the 3D stream gets an /OnInstantiate script stream that contains
			// TimeEventHandler.
			Assert.Contains("TimeEventHandler", System.Text.Encoding.ASCII.GetString(stream.Elements.GetDictionary("/OnInstantiate").Stream.UnfilteredValue));
			// The script is embedded without a model.js being left in the job folder.
			Assert.False(File.Exists(Path.Combine(dir, "model.js")));
		}

		private static double[] Numbers(PdfArray array)
		{
			// GetReal reads each element as a double, so integer entries compare with the double
			// arrays in the asserts.
			return Enumerable.Range(0, array.Elements.Count).Select(i => array.Elements.GetReal(i)).ToArray();
		}
	}
}
