/*
 * Each upload builds a multipart form of text fields plus one file, posts it to a site's base URL
 * from the settings with models appended, and reads the answer. Post turns a refused status or any
 * exception into null after printing it, and each upload maps null to false. The username and
 * password given at construction go as form fields to two sites, while the Sketchfab upload sends
 * a Token authorization header instead.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace Pic3DExporter
{
	// Uploads a model to the Sketchfab, Augment and Klee3d sites, whose addresses are in the settings
	public class ModelUploader
	{
		public enum Unit
		{
			UNIT_MM,
			UNIT_CM,
			UNIT_M,
			UNIT_INCH,
		}

		private string _username;
		private string _password;

		public ModelUploader(string username, string password)
		{
			_username = username;
			_password = password;
		}

		// Sketchfab Data API v3: the site answers 201 with the new model's uid
		public bool UploadSketchfab(string token, string file, string name, string description, string tags, ref string viewerUrl)
		{
			using (MultipartFormDataContent form = Form("modelFile", file, "name", name, "description", description))
			{
				// Tags are split on spaces with empty pieces dropped, each sent as its own tags
				// field, so "wood  box" gives two fields.
				foreach (string tag in (tags ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries))
				{
					form.Add(new StringContent(tag), "tags");
				}
				string answer = Post(Properties.Settings.Default.SketchfabUrl + "models", form, "Token " + token);
				if (answer == null)
				{
					return false;
				}
				viewerUrl = "https://sketchfab.com/models/" + JsonDocument.Parse(answer).RootElement.GetProperty("uid").GetString();
				return true;
			}
		}

		// The site answers the new model's guid
		public bool UploadAugmenteDev(int n, string name, string file, string description, string thumbnail, string webLink, string keywords, string sku, Unit unit, float width, float height, float length, ref Guid guid)
		{
			// Numbers use the invariant culture so 1.5 is sent as 1.5 and never 1,5; the unit goes
			// by its enum name, such as UNIT_CM.
			using (MultipartFormDataContent form = Form("file", file,
				"username", _username, "password", _password, "n", n.ToString(CultureInfo.InvariantCulture),
				"name", name, "description", description, "webLink", webLink, "keywords", keywords, "sku", sku,
				"unit", unit.ToString(), "width", width.ToString(CultureInfo.InvariantCulture),
				"height", height.ToString(CultureInfo.InvariantCulture), "length", length.ToString(CultureInfo.InvariantCulture)))
			{
				if (!string.IsNullOrEmpty(thumbnail))
				{
					AddFile(form, "thumbnail", thumbnail);
				}
				string answer = Post(Properties.Settings.Default.AugmentUrl + "models", form, null);
				// The answer is trimmed before parsing; on a null answer guid keeps its value,
				// while an answer that is not a guid leaves Guid.Empty and returns false.
				return answer != null && Guid.TryParse(answer.Trim(), out guid);
			}
		}

		public bool UploadKlee3d(string file)
		{
			using (MultipartFormDataContent form = Form("file", file, "username", _username, "password", _password))
			{
				return Post(Properties.Settings.Default.Klee3dUrl + "models", form, null) != null;
			}
		}

		private static MultipartFormDataContent Form(string fileField, string file, params string[] namesAndValues)
		{
			MultipartFormDataContent form = new MultipartFormDataContent();
			// Arguments are name, value pairs; a trailing name without a value is skipped and a
			// null value is sent empty. The file part comes last, and the caller disposes the
			// form.
			for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
			{
				form.Add(new StringContent(namesAndValues[i + 1] ?? string.Empty), namesAndValues[i]);
			}
			AddFile(form, fileField, file);
			return form;
		}

		private static void AddFile(MultipartFormDataContent form, string field, string file)
		{
			form.Add(new StreamContent(File.OpenRead(file)), field, Path.GetFileName(file));
		}

		// The answer's text, or null (with a message) when the call is refused or fails
		private static string Post(string url, MultipartFormDataContent form, string authorization)
		{
			try
			{
				using (HttpClient client = new HttpClient())
				using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url) { Content = form })
				{
					if (authorization != null)
					{
						request.Headers.TryAddWithoutValidation("Authorization", authorization);
					}
					using (HttpResponseMessage response = client.SendAsync(request).Result)
					{
						// The body is read before the status check so that a refusal prints the
						// site's own message.
						string answer = response.Content.ReadAsStringAsync().Result;
						if (!response.IsSuccessStatusCode)
						{
							Console.WriteLine(String.Format("Upload to {0} refused : {1} {2}", url, (int)response.StatusCode, answer));
							return null;
						}
						return answer;
					}
				}
			}
			catch (Exception e)
			{
				// GetBaseException unwraps the AggregateException thrown by .Result down to its
				// innermost cause.
				Console.WriteLine(String.Format("Upload to {0} failed : {1}", url, e.GetBaseException().Message));
				return null;
			}
		}
	}
}
