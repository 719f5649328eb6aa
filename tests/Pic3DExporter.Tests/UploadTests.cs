/*
 * Runs each upload task against a local HTTP server started from SiteStub.Sites, pointing the
 * program's per-site URL settings at it. The server stores what it receives under
 * uploads/<site>/<id>, and Uploaded checks that folder holds exactly one upload whose files match
 * the sent ones byte for byte. The tests also expect the printed output to hold a line with the id
 * and the fields sent. xUnit builds a new instance for each test, so each test gets its own
 * folder, server and settings, and Dispose stops the server.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using Xunit;
using static Pic3DExporter.Tests.Exporter;

namespace Pic3DExporter.Tests
{
	// The uploads, against the sites' stand-in on a free loopback port
	public class UploadTests : IDisposable
	{
		/// <summary>
		/// Initialised before the constructor body runs, so _uploads can be placed inside it.
		/// </summary>
		private readonly string _dir = NewFolder();
		private readonly string _uploads;
		private readonly WebApplication _sites;

		public UploadTests()
		{
			_uploads = Path.Combine(_dir, "uploads");
			// The first entry of Urls is the address the server actually listens on, and it is
			// read after Start.
			_sites = SiteStub.Sites.Start(0, _uploads);
			string url = _sites.Urls.First();
			// These settings are process-wide, which is why the assembly turns off parallel test
			// runs.
			Properties.Settings.Default["SketchfabUrl"] = url + "/sketchfab/";
			Properties.Settings.Default["AugmentUrl"] = url + "/augment/";
			Properties.Settings.Default["Klee3dUrl"] = url + "/klee3d/";
		}

		public void Dispose()
		{
			// Waits for the asynchronous shutdown so the next test starts with no server still
			// running.
			_sites.DisposeAsync().AsTask().Wait();
		}

		private (int exitCode, string output) Upload(string type, string parameters, params string[] files)
		{
			foreach (string file in files)
			{
				// Content is fixed bytes ending with the name's length, and it is written before
				// the job so it can be compared after the upload.
				File.WriteAllBytes(Path.Combine(_dir, file), new byte[] { 80, 75, 3, 4, 0, 255, 1, (byte)file.Length });
			}
			// Files get ids f0, f1, and so on, in argument order, and all of them become inputs of
			// one task with no outputs.
			string paths = string.Concat(files.Select((file, i) => Item("f" + i, Path.Combine(_dir, file))));
			return Run(_dir, paths, Task(type, "upload", string.Join(" ", files.Select((file, i) => "f" + i)), "", parameters));
		}

		// The one upload to that site: its id, after checking that the files arrived whole
		private string Uploaded(string site, params string[] files)
		{
			// Single fails if the site received no upload or more than one, and the folder's name
			// is the upload's id.
			string upload = Directory.GetDirectories(Path.Combine(_uploads, site)).Single();
			Assert.All(files, file => Assert.Equal(File.ReadAllBytes(Path.Combine(_dir, file)), File.ReadAllBytes(Path.Combine(upload, file))));
			return Path.GetFileName(upload);
		}

		[Fact]
		public void SketchfabUploadArrivesAndOpensTheViewer()
		{
			// The recording xdg-open script comes first on PATH, so opening the viewer writes to
			// the log instead.
			string log = RecordingTools(_dir, "xdg-open");

			var (exitCode, output) = Upload("Task_ZIP_TO_SKETCHFAB",
				"<sketchfabParameters token=\"secret\" modelName=\"Chair\" modelDescription=\"A chair\" tags=\"wood chair\" modelOpenWebPage=\"true\" />", "model.zip");

			Assert.True(exitCode == 0, output);
			string uid = Uploaded("sketchfab", "model.zip");
			// The space-separated tags wood chair are expected to be sent as wood,chair.
			Assert.Contains($"sketchfab: upload {uid} Authorization=Token secret name=Chair description=A chair tags=wood,chair modelFile=model.zip", output);
			// WaitForCall polls the log because the program starts the tool without waiting for
			// it.
			Assert.Contains("xdg-open https://sketchfab.com/models/" + uid, WaitForCall(log, uid));
		}

		[Fact]
		public void AugmentUploadArrivesWithItsThumbnailAndOpensTheViewer()
		{
			string log = RecordingTools(_dir, "xdg-open");

			var (exitCode, output) = Upload("Task_ZAE_TO_AUGMENT", "<augmentParameters userID=\"ann\" userPassword=\"pw\" webLink=\"http://example.com/chair\" modelName=\"Chair\""
				+ " modelDescription=\"A chair\" modelKeywords=\"wood\" modelProductSKU=\"C-1\" modelDimensions=\"10 20 30.5\" modelOpenWebPage=\"true\" />", "model.zae", "thumb.png");

			Assert.True(exitCode == 0, output);
			string guid = Uploaded("augment", "model.zae", "thumb.png");
			// modelDimensions 10 20 30.5 is split into width, height and length, in that order,
			// with the unit UNIT_MM.
			Assert.Contains($"augment: upload {guid} username=ann password=pw n=1 name=Chair description=A chair webLink=http://example.com/chair keywords=wood sku=C-1 unit=UNIT_MM width=10 height=20 length=30.5 file=model.zae", output);
			Assert.Contains("thumbnail=thumb.png", output);
			Assert.Contains("xdg-open http://agmt.it/" + guid, WaitForCall(log, guid));
		}

		[Fact]
		public void Klee3dUploadArrivesWithItsCredentials()
		{
			var (exitCode, output) = Upload("Task_ZIP_TO_KLEE3D", "<Klee3dParameters login=\"ann\" password=\"pw\" />", "model.zip");

			Assert.True(exitCode == 0, output);
			Assert.Contains($"klee3d: upload {Uploaded("klee3d", "model.zip")} username=ann password=pw file=model.zip", output);
		}

		[Fact]
		public void RefusedOrUnansweredUploadsFail()
		{
			// An empty token and missing passwords must each fail, and since none of them got
			// through, no uploads folder is created.
			Assert.Equal(1, Upload("Task_ZIP_TO_SKETCHFAB", "<sketchfabParameters token=\"\" modelName=\"Chair\" />", "model.zip").exitCode);
			Assert.Equal(1, Upload("Task_ZIP_TO_KLEE3D", "<Klee3dParameters login=\"ann\" />", "model.zip").exitCode);
			Assert.Equal(1, Upload("Task_ZAE_TO_AUGMENT", "<augmentParameters userID=\"ann\" modelDimensions=\"1 1 1\" />", "model.zae").exitCode);
			Assert.False(Directory.Exists(_uploads));

			// Binding port 0 yields a free port, and stopping the listener leaves nothing on it,
			// so the upload there finds no server.
			TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
			closed.Start();
			Properties.Settings.Default["AugmentUrl"] = $"http://127.0.0.1:{((IPEndPoint)closed.LocalEndpoint).Port}/";
			closed.Stop();
			var augment = Upload("Task_ZAE_TO_AUGMENT", "<augmentParameters userID=\"ann\" userPassword=\"pw\" modelDimensions=\"1 1 1\" />", "model.zae");
			Assert.Equal(1, augment.exitCode);
			Assert.Contains("seems unreachable", augment.output);
		}
	}
}
