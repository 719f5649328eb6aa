// Stand-in for the Sketchfab, Augment and Klee3d sites, which are servers that can't be had here. It listens on a
// loopback port and serves the three upload calls that ModelUploader makes, at <site>/models: it refuses (401) a call
// without a token or credentials, keeps each uploaded file whole under <folder>/<site>/<id>/, prints a line per upload
// and answers the id it made (Sketchfab: 201 with {"uid": ...}; Augment: the guid; Klee3d: the id).
// Point the settings SketchfabUrl, AugmentUrl and Klee3dUrl at http://127.0.0.1:<port>/sketchfab/ (/augment/, /klee3d/).
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace SiteStub
{
	public static class Sites
	{
		public static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.WriteLine("Usage: SiteStub <port> <folder>");
				return 1;
			}
			WebApplication app = Start(int.Parse(args[0]), args[1]);
			Console.WriteLine("Listening on " + app.Urls.First());
			app.WaitForShutdown();
			return 0;
		}

		// Port 0 takes a free one; app.Urls tells which
		public static WebApplication Start(int port, string folder)
		{
			WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
			builder.Logging.ClearProviders();
			builder.WebHost.UseUrls("http://127.0.0.1:" + port);
			WebApplication app = builder.Build();
			foreach (string site in new[] { "sketchfab", "augment", "klee3d" })
			{
				app.MapPost("/" + site + "/models", (HttpRequest request) => Upload(site, request, folder));
			}
			app.StartAsync().Wait();
			return app;
		}

		private static async Task<IResult> Upload(string site, HttpRequest request, string folder)
		{
			IFormCollection form = await request.ReadFormAsync();
			string authorization = request.Headers.Authorization.ToString();
			bool authorized = site == "sketchfab"
				? authorization.StartsWith("Token ") && authorization.Length > "Token ".Length
				: !string.IsNullOrEmpty(form["username"]) && !string.IsNullOrEmpty(form["password"]);
			if (!authorized)
			{
				Console.WriteLine(site + ": refused an upload without credentials");
				return Results.Unauthorized();
			}

			string id = Guid.NewGuid().ToString();
			string dir = Path.Combine(folder, site, id);
			Directory.CreateDirectory(dir);
			foreach (IFormFile file in form.Files)
			{
				using (FileStream fs = File.Create(Path.Combine(dir, Path.GetFileName(file.FileName))))
				{
					await file.CopyToAsync(fs);
				}
			}
			Console.WriteLine(site + ": upload " + id + (authorization.Length > 0 ? " Authorization=" + authorization : "")
				+ string.Concat(form.Select(field => " " + field.Key + "=" + field.Value))
				+ string.Concat(form.Files.Select(file => " " + file.Name + "=" + file.FileName + "(" + file.Length + ")")));
			return site == "sketchfab" ? Results.Text("{\"uid\":\"" + id + "\"}", "application/json", null, 201) : Results.Text(id);
		}
	}
}
