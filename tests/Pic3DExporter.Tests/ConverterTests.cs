/*
 * Runs the exporter on job files built from path items and one task in a fresh folder, through
 * Run, Item, Task and NewFolder from Exporter, and checks what it leaves on disk. The theory reads
 * back the command line each converter task passed to its program; the two zip tests open the
 * archive and check its entry names and contents.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using Xunit;
using static Pic3DExporter.Tests.Exporter;

namespace Pic3DExporter.Tests
{
	public class ConverterTests
	{
		// Each converter task hands its program the input and output; the stand-in writes its name and arguments there
		[Theory]
		[InlineData("Task_2D_TO_DES3", "PicAutoGenerator.exe", "-i {in} -o {out} -t 2 -f 0.5 -r 1 2 -m {in}|{in}",
			"<autoparameters thickness=\"2\" foldPosition=\"0.5\" pointRef=\"1 2\"><modelFiles><PathRef pathID=\"in\" /><PathRef pathID=\"in\" /></modelFiles></autoparameters>")]
		[InlineData("Task_DES3_EXTRACTTEXTURES", "PicMaterialReplacer.exe", "-i {in} -o {out}", "")]
		[InlineData("Task_DES3_REPLACETEXTURES", "PicMaterialReplacer.exe", "-g {in}", "")]
		[InlineData("Task_DES3_TO_COLLADA", "Pic3DToCollada.exe", "-i {in} -o {out} -t 1 -s 512 -q 0 --texformat png",
			"<TextureParameters textureSize=\"512\" textureFormat=\"png\" />")]
		[InlineData("Task_DES3_TO_U3D", "Pic3DTransform.exe", "-i {in} -a 3 -o {out} -t 256 -f -1 -d 15",
			"<Parameters><Material opacity=\"1\" reflectivity=\"0\" /><Qualities meshDefault=\"1\" meshPosition=\"1\" shaderQuality=\"1\" /><Textures size=\"256\" /></Parameters>", " assemblyId=\"3\"")]
		[InlineData("Task_DES3_TO_PDF3D", "Pic3DToPDF3D.exe", "--input {in} --output {out} --assembly 0 --texture 256 --freeze -1 --duration 15",
			"<Parameters><Textures size=\"256\" /></Parameters>")]
		[InlineData("Task_DES3_TO_FBX", "Pic3DToFBX.exe", "-i {in} -o {out} -a 0 -t 1 -s 1024", "<TextureParameters />")]
		[InlineData("Task_DES3_TO_OBJ", "Pic3DToOBJ.exe", "-i {in} -a 0 -o {out} -t 1 -s 1024", "<TextureParameters />")]
		[InlineData("Task_DES3_TO_STL", "Pic3DToSTL.exe", "-i {in} -a 0 -o {out} -t 1", "")]
		public void ConverterTaskRunsItsProgram(string type, string program, string arguments, string content, string attributes = "")
		{
			string dir = NewFolder();
			string input = Path.Combine(dir, "model.in"), output = Path.Combine(dir, "model.out");
			File.WriteAllText(input, "model");
			// The in-place texture task gets no output path, so its call is read back from the
			// input file.
			bool inPlace = type == "Task_DES3_REPLACETEXTURES";

			// attributes is spliced in after the task's id, such as assemblyId="3" for the U3D
			// row, which shows up as -a 3.
			var (exitCode, log) = Run(dir, Item("in", input) + Item("out", output),
				Task(type, "convert", "in", inPlace ? "" : "out", content).Replace("id=\"convert\"", "id=\"convert\"" + attributes));

			// The log is the failure message, so a failed run shows the exporter's output.
			Assert.True(exitCode == 0, log);
			string call = File.ReadAllText(inPlace ? input : output);
			// {in} and {out} become the two real paths, so the STL row expects Pic3DToSTL.exe -i,
			// the input path, -a 0 -o, the output path, -t 1; StartsWith lets the call carry more
			// after that.
			Assert.StartsWith(program + " " + arguments.Replace("{in}", input).Replace("{out}", output), call);
		}

		[Fact]
		public void ColladaToZaeZipsTheModelItsManifestAndItsResources()
		{
			string dir = NewFolder();
			File.WriteAllText(Path.Combine(dir, "model.dae"), "<COLLADA />");
			Directory.CreateDirectory(Path.Combine(dir, "model", "maps"));
			File.WriteAllText(Path.Combine(dir, "model", "maps", "wood.jpg"), "wood");

			var (exitCode, _) = Run(dir, Item("dae", Path.Combine(dir, "model.dae")) + Item("zae", Path.Combine(dir, "model.zae")),
				Task("Task_COLLADA_TO_ZAE", "zae", "dae", "zae"));

			Assert.Equal(0, exitCode);
			using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(dir, "model.zae")))
			{
				// Names are sorted so the write order doesn't matter; the folder named like the
				// .dae is zipped with its path kept from the folder holding the .dae.
				Assert.Equal(new[] { "manifest.xml", "model.dae", "model/maps/wood.jpg" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n));
				Assert.Contains("<dae_root>./model.dae</dae_root>", new StreamReader(zip.GetEntry("manifest.xml").Open()).ReadToEnd());
				Assert.Equal("wood", new StreamReader(zip.GetEntry("model/maps/wood.jpg").Open()).ReadToEnd());
			}
		}

		[Fact]
		public void FbxToZipZipsTheModelAndItsFolder()
		{
			string dir = NewFolder();
			File.WriteAllText(Path.Combine(dir, "model.fbx"), "fbx");
			Directory.CreateDirectory(Path.Combine(dir, "model"));
			File.WriteAllText(Path.Combine(dir, "model", "wood.jpg"), "wood");

			var (exitCode, _) = Run(dir, Item("fbx", Path.Combine(dir, "model.fbx")) + Item("zip", Path.Combine(dir, "model.zip")),
				Task("Task_FBX_TO_ZIP", "zip", "fbx", "zip"));

			Assert.Equal(0, exitCode);
			using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(dir, "model.zip")))
			{
				// The model folder beside the .fbx is zipped under its own name.
				Assert.Equal(new[] { "model.fbx", "model/wood.jpg" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n));
			}
		}
	}
}
