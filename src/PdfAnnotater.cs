/*
 * Opens a PDF template for modification, builds one 3D stream holding the U3D bytes with one view
 * dictionary per U3DView, puts a 3D annotation showing it on the chosen page and, unless
 * buttonPosition is none, adds one link button per view that switches the annotation to that view,
 * then saves to outputPdf. Objects others refer to go through NewObject; the rest are nested
 * dictionaries from Dictionary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;

namespace Pic3DExporter
{
	public class U3DView
	{
		public string _name;
		/// <summary>
		/// _CO goes out as the view's /CO and _matrixArray as /C2W; only the first three
		/// _colorArray values are used, as the background colour.
		/// </summary>
		public float _CO;
		public float[] _matrixArray;
		public float[] _colorArray;
		public string _lightingScheme;

		public override string ToString()
		{
			return String.Format(CultureInfo.InvariantCulture, "{0} : CO = {1}, C2W = [{2}], background = [{3}], lighting = {4}",
				_name, _CO, string.Join(" ", _matrixArray), string.Join(" ", _colorArray), _lightingScheme);
		}
	}

	// Puts a U3D file into a page of a PDF template as a 3D annotation (PDF reference 1.7, section 13.6)
	public class PdfAnnotater
	{
		private const float ButtonWidth = 60, ButtonHeight = 14, ButtonGap = 4;

		private bool _verbose;

		public PdfAnnotater(bool verbose)
		{
			_verbose = verbose;
		}

		public bool Generate(string u3dFile, string templatePdf, string outputPdf, int pageNumber,
			float x, float y, float width, float height, int buttonPosition, bool showToolBar,
			bool autoplay, bool continuous, bool autorotate, float nearPlane, float farPlane,
			List<U3DView> views, string comment)
		{
			PdfDocument doc = PdfReader.Open(templatePdf, PdfDocumentOpenMode.Modify);
			// pageNumber is 1-based; an out-of-range page returns false before anything is saved.
			if (pageNumber < 1 || pageNumber > doc.PageCount)
			{
				Console.WriteLine(String.Format("The template {0} has no page {1}", templatePdf, pageNumber));
				return false;
			}
			PdfPage page = doc.Pages[pageNumber - 1];
			// Version 17 means PDF 1.7; Math.Max keeps a newer template's version.
			doc.Version = Math.Max(doc.Version, 17);

			// the 3D stream and its views
			PdfDictionary stream = NewObject(doc, "/Type", new PdfName("/3D"), "/Subtype", new PdfName("/U3D"));
			stream.CreateStream(File.ReadAllBytes(u3dFile));
			PdfArray viewArray = new PdfArray(doc);
			foreach (U3DView view in views)
			{
				// A null lighting scheme falls back to Artwork; the given clip planes (/XNF) are
				// used only when 0 < nearPlane < farPlane, so near 0 and far 100 gives /ANF.
				viewArray.Elements.Add(Dictionary(doc, "/Type", new PdfName("/3DView"), "/XN", new PdfString(view._name),
					"/IN", new PdfString(view._name), "/MS", new PdfName("/M"), "/C2W", Numbers(doc, view._matrixArray),
					"/CO", new PdfReal(view._CO),
					"/BG", Dictionary(doc, "/Type", new PdfName("/3DBG"), "/Subtype", new PdfName("/SC"), "/C", Numbers(doc, view._colorArray.Take(3))),
					"/LS", Dictionary(doc, "/Type", new PdfName("/3DLightingScheme"), "/Subtype", new PdfName("/" + (view._lightingScheme ?? "Artwork"))),
					"/P", Dictionary(doc, "/Subtype", new PdfName("/P"), "/FOV", new PdfReal(30),
						"/CS", new PdfName(nearPlane > 0 && farPlane > nearPlane ? "/XNF" : "/ANF"), "/N", new PdfReal(nearPlane), "/F", new PdfReal(farPlane))));
			}
			stream.Elements["/VA"] = viewArray;
			// /DV 0 makes the first view in /VA the default.
			stream.Elements["/DV"] = new PdfInteger(0);
			if (continuous)
			{
				// /PC -1 plays the linear animation without end.
				stream.Elements["/AN"] = Dictionary(doc, "/Type", new PdfName("/3DAnimationStyle"), "/Subtype", new PdfName("/Linear"), "/PC", new PdfInteger(-1));
			}
			if (autorotate)
			{
				string script = Path.ChangeExtension(u3dFile, "js");
				// The script is written beside the U3D file (model.u3d gives model.js) and read
				// back into a stream run on instantiation; each time event turns the first scene
				// node about Z.
				File.WriteAllText(script, "var turn = new TimeEventHandler();\nturn.onEvent = function(event) {\n\tscene.nodes.getByIndex(0).transform.rotateAboutZInPlace(event.deltaTime * 0.5);\n};\nruntime.addEventHandler(turn);\n");
				PdfDictionary js = NewObject(doc);
				js.CreateStream(File.ReadAllBytes(script));
				stream.Elements["/OnInstantiate"] = js;
			}

			// the 3D annotation
			PdfDictionary annot = NewObject(doc, "/Type", new PdfName("/Annot"), "/Subtype", new PdfName("/3D"),
				"/Rect", Numbers(doc, new[] { x, y, x + width, y + height }), "/Contents", new PdfString(comment ?? string.Empty),
				"/F", new PdfInteger(4), "/P", page, "/3DD", stream, "/3DV", new PdfInteger(0),
				"/3DA", Dictionary(doc, "/A", new PdfName(autoplay ? "/PO" : "/XA"), "/D", new PdfName("/PC"), "/TB", new PdfBoolean(showToolBar), "/NP", new PdfBoolean(false)));
			// The annotation's /Rect runs from x, y to x + width, y + height, so 100, 200, 300,
			// 150 gives [100 200 400 350]. A page without /Annots gets a new array, and entries
			// are added by reference.
			PdfArray annots = page.Elements.GetArray("/Annots");
			if (annots == null)
			{
				annots = new PdfArray(doc);
				page.Elements["/Annots"] = annots;
			}
			annots.Elements.Add(annot.Reference);

			// one button a view beside the 3D area
			for (int i = 0; buttonPosition != (int)buttonPositions.none && i < views.Count; i++)
			{
				// Left and right stack buttons downwards from the annotation's top edge, 18 apart:
				// with y 200 and height 150, button 0 spans 336 to 350 and button 1 318 to 332.
				// Top and bottom lay them in a row, 64 apart.
				float bx = x, by = y + height - (i + 1) * (ButtonHeight + ButtonGap) + ButtonGap;
				switch ((buttonPositions)buttonPosition)
				{
					case buttonPositions.left: bx = x - ButtonWidth - ButtonGap; break;
					case buttonPositions.right: bx = x + width + ButtonGap; break;
					case buttonPositions.top: bx = x + i * (ButtonWidth + ButtonGap); by = y + height + ButtonGap; break;
					case buttonPositions.bottom: bx = x + i * (ButtonWidth + ButtonGap); by = y - ButtonHeight - ButtonGap; break;
				}
				PdfDictionary appearance = NewObject(doc, "/Type", new PdfName("/XObject"), "/Subtype", new PdfName("/Form"),
					"/BBox", Numbers(doc, new[] { 0, 0, ButtonWidth, ButtonHeight }),
					"/Resources", Dictionary(doc, "/Font", Dictionary(doc, "/F1", Dictionary(doc, "/Type", new PdfName("/Font"), "/Subtype", new PdfName("/Type1"), "/BaseFont", new PdfName("/Helvetica")))));
				appearance.CreateStream(Encoding.ASCII.GetBytes(String.Format(CultureInfo.InvariantCulture,
					"0.9 g 0 0 {0} {1} re f 0 G 0.5 0.5 {2} {3} re S 0 g BT /F1 8 Tf 3 4 Td ({4}) Tj ET", ButtonWidth, ButtonHeight, ButtonWidth - 1, ButtonHeight - 1, views[i]._name)));
				// The GoTo3DView action targets the annotation and picks view i by its index in
				// /VA.
				PdfDictionary button = NewObject(doc, "/Type", new PdfName("/Annot"), "/Subtype", new PdfName("/Link"),
					"/Rect", Numbers(doc, new[] { bx, by, bx + ButtonWidth, by + ButtonHeight }), "/Contents", new PdfString(views[i]._name),
					"/Border", Numbers(doc, new float[] { 0, 0, 0 }), "/AP", Dictionary(doc, "/N", appearance),
					"/A", Dictionary(doc, "/S", new PdfName("/GoTo3DView"), "/TA", annot, "/V", new PdfInteger(i)));
				annots.Elements.Add(button.Reference);
			}

			doc.Save(outputPdf);
			if (_verbose)
			{
				Console.WriteLine(String.Format("3D annotation with {0} view(s) put on page {1} of {2}", views.Count, pageNumber, outputPdf));
			}
			return true;
		}

		private static PdfDictionary Dictionary(PdfDocument doc, params object[] keysAndValues)
		{
			PdfDictionary dictionary = new PdfDictionary(doc);
			for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
			{
				// Keys must be strings and values PdfItems, or the casts throw; a trailing key
				// without a value is skipped.
				dictionary.Elements[(string)keysAndValues[i]] = (PdfItem)keysAndValues[i + 1];
			}
			return dictionary;
		}

		// An indirect object, which other objects refer to
		private static PdfDictionary NewObject(PdfDocument doc, params object[] keysAndValues)
		{
			PdfDictionary dictionary = Dictionary(doc, keysAndValues);
			// Registering gives the dictionary an object number, so .Reference can point to it and
			// streams stay indirect.
			doc.Internals.AddObject(dictionary);
			return dictionary;
		}

		private static PdfArray Numbers(PdfDocument doc, IEnumerable<float> values)
		{
			return new PdfArray(doc, values.Select(v => (PdfItem)new PdfReal(v)).ToArray());
		}
	}
}
